/*
 * Drives menu, pause, share, purchase and ad commands through Play and checks screen objects,
 * saved prefs and printed output. Each test starts with Play.Launch or Play.StartRun, which reset
 * the saves, gameOverCount and mute flag before the scenes start. Output is checked with Contains,
 * so each assertion depends on the exact text the game prints.
 */
using Sdkbox;
using UnityEngine;
using Xunit;

/// <summary>Pause, mute, screens, links, in-app purchases and ads.</summary>
public class MenuAndAdsTests
{
    [Fact]
    public void BothPausePathsStopAndResumeTheGame()
    {
        Play.StartRun();
        // pauseNow freezes time, so timeScale reads 0; meters is sampled before unPauseNow and
        // must have grown two seconds later, which shows the run really resumed.
        Play.Run("send GameVars pauseNow", "wait 2");
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameVars.instance.pauseScreen.activeSelf);
        int meters = GameVars.instance.meters;
        Play.Run("send GameVars unPauseNow", "wait 2");
        Assert.True(GameVars.instance.meters > meters);
        Assert.False(GameVars.instance.pauseScreen.activeSelf);

        // The second path goes through the pause menu and Manager.gameIsPaused; gotoNo, sent after
        // showPauseMenu reopens the menu, clears the flag and lets meters grow again.
        Play.Run("send GameVars showPauseMenu", "wait 2");
        Assert.True(Manager.instance.gameIsPaused);
        Assert.True(GameVars.instance.pauseMenu.activeSelf);
        meters = GameVars.instance.meters;
        Play.Run("send GameVars showPauseMenu", "send GameVars gotoNo", "wait 2");
        Assert.False(Manager.instance.gameIsPaused);
        Assert.True(GameVars.instance.meters > meters);
    }

    [Fact]
    public void MuteTogglesTheListenerAndScreensOpenAndClose()
    {
        Play.Launch();
        Play.Run("send GameVars toggleMute");
        Assert.Equal(0, AudioListener.volume);
        Play.Run("send GameVars toggleMute");
        Assert.Equal(1, AudioListener.volume);

        // The stats screen reads the kill total from the save-slot key, so the value written here
        // must appear as the first stats text.
        PlayerPrefs.SetInt("ov_killssave1", 17);
        Play.Run("send GameVars showStatsScreen");
        Assert.Equal("17", GameVars.instance.txtStats[0].text);
        Play.Run("send GameVars closeStatsScreen");
        Assert.False(GameVars.instance.statscreen.activeSelf);

        // Opening credits or share hides the banner, and both screens can be open at once.
        string output = Play.Run("send GameVars showCredits", "send GameVars showShareScreen", "wait 1");
        Assert.Contains("AdMob: banner hidden", output);
        Assert.True(GameVars.instance.creditsScreen.activeSelf && GameVars.instance.shareScreen.activeSelf);
        Play.Run("send GameVars closeShareScreen", "send GameVars disableCreditsScreen", "wait 0.5");
        Assert.False(GameVars.instance.creditsScreen.activeSelf || GameVars.instance.shareScreen.activeSelf);

        Play.Run("send GameVars showRateUs");
        // gotoAppSite opens the store page and also closes the rate-us screen.
        output = Play.Run("send GameVars gotoAppSite");
        Assert.Contains("OpenURL: http://play.google.com/store/apps/details?id=com.example.game", output);
        Assert.False(GameVars.instance.rateUsScreen.activeSelf);
    }

    [Fact]
    public void TheBackKeyOpensTheExitScreenAndExitQuits()
    {
        Play.Launch();
        // Escape acts as the back key; exitApp, sent while the exit screen is open, both prints
        // and sets Engine.QuitRequested.
        Play.Run("key Escape");
        Assert.True(Manager.instance.exitGameScreen.activeSelf);
        Play.Run("send Manager hideExitScreen");
        Assert.False(Manager.instance.exitGameScreen.activeSelf);
        string output = Play.Run("key Escape", "send Manager exitApp");
        Assert.True(Engine.QuitRequested);
        Assert.Contains("app exit...", output);
    }

    [Fact]
    public void LinksOpenTheShareStoreAndPromotionPages()
    {
        Play.StartRun();
        // The score is set before the posts so both share URLs carry 42, with spaces encoded as
        // plus signs.
        GameVars.instance.score = 42;
        string output = Play.Run("send GameVars FacebookPost", "send GameVars TwitterPost", "send Manager moregames", "send Manager gotoProVersion",
            "send Manager openEllerexPage", "send Manager gotoMananggalAppSite", "send Manager gotoTrainToGensan");
        Assert.Contains("OpenURL: http://facebook.com/dialog/feed?", output);
        Assert.Contains("My+score+is+42", output);
        Assert.Contains("OpenURL: https://twitter.com/intent/tweet?text=", output);
        Assert.Contains("highscore+is+42", output);
        Assert.Contains("id=com.example.traingame", output);
        Assert.Contains("id=com.example.shootergameAdFree", output);
        Assert.Contains("facebook.com/example-games-page", output);
        Assert.Contains("id=com.example.nightcreaturegame", output);
        // The two promotion links also record a 1 under save-slot keys in PlayerPrefs.
        Assert.Equal(1, PlayerPrefs.GetInt("save1_manananggalAds"));
        Assert.Equal(1, PlayerPrefs.GetInt("save1napindutNaAdsTTG"));
    }

    [Fact]
    public void CrossPromotionAdsShowByGameOverCount()
    {
        // The first launch clears the saves and the second keeps what the first wrote, so this is
        // a later launch with gameOverCount back at 0.
        Play.Launch();
        Play.Launch(keepSaves: true);
        Play.Run("send GameVars startNow", "send GameVars callGameOver", "wait 5");
        // After the first game over the adsTrainToGen sign stays at scale 0 and the restart shows
        // rate-us; after the second it grows to 1 and the restart shows manananggalAdsScreen.
        Assert.Equal(0f, GameVars.instance.adsTrainToGen.transform.localScale.x);
        Play.Run("send GameVars restartGame");
        Assert.False(Manager.instance.manananggalAdsScreen.activeSelf);
        Assert.True(GameVars.instance.rateUsScreen.activeSelf);
        Play.Run("send GameVars startNow", "send GameVars callGameOver", "wait 5");
        Assert.Equal(1f, GameVars.instance.adsTrainToGen.transform.localScale.x, 2);
        Play.Run("send GameVars restartGame");
        Assert.True(Manager.instance.manananggalAdsScreen.activeSelf);
    }

    [Fact]
    public void OfflineAPurchaseShowsTheNoInternetScreen()
    {
        Play.Launch(offline: true);
        // Offline, Purchase shows the no-internet screen and never reaches the call that prints
        // About to purchase.
        string output = Play.Run("send Manager showInAppScreen", "send InAppPurchase Purchase badge750");
        Assert.True(Manager.instance.noInternetScreen.activeSelf);
        Assert.DoesNotContain("About to purchase", output);
    }

    [Fact]
    public void OnlineTheBillingStandInRefusesAndRestoreAndProductsAnswer()
    {
        Play.Launch();
        InAppPurchase inApp = Play.Get<InAppPurchase>();
        string output = Play.Run("send Manager showInAppScreen", "send InAppPurchase Purchase badge750");
        // Online, the loading screen shows until the store answers; a second later the failure
        // callback hides it and badges stay at 0.
        Assert.True(inApp.loadingScreen.activeSelf);
        output += Play.Run("wait 1");
        Assert.Contains("PurchaseHandler.onFailure", output);
        Assert.False(inApp.loadingScreen.activeSelf);
        Assert.Equal(0, Manager.instance.ELLEREX_BADGE);
        output = Play.Run("send InAppPurchase Restore", "send InAppPurchase getProducts");
        Assert.Contains("PurchaseHandler.onRestoreComplete", output);
        Assert.Contains("Product: badge3000", output);
    }

    [Fact]
    public void APaidPurchaseAddsBadgesAndRemovesAds()
    {
        Play.Launch();
        // The billing stand-in never pays; this test plays the store's success callback itself.
        Play.Get<InAppPurchase>().onSuccess(new Product { name = "badge750", id = "buy_badge_750" });
        // The 1.5 second wait lets the reward finish: 750 badges saved under the slot key, ads
        // turned off and the reward text set.
        Play.Run("wait 1.5");
        Assert.Equal(750, SecurePrefs.GetInt("save1tataybadge"));
        Assert.False(Manager.instance.GAME_HAS_ADS);
        Assert.Equal("+750 DUCKS!", Play.Get<InAppPurchase>().rewardText.text);
    }

    [Fact]
    public void AdsShowByScreenAndGameOverCountWithRewardsAndFallbacks()
    {
        Play.StartRun();
        string output = Play.Run("send GameVars callGameOver", "wait 4");
        // The first game over shows both the interstitial and the banner; a second game over right
        // after a restart must not show the interstitial.
        Assert.Contains("AdMob: interstitial shown", output);
        Assert.Contains("AdMob: banner shown", output);
        output = Play.Run("send GameVars restartGame", "send GameVars startNow", "send GameVars callGameOver", "wait 4");
        Assert.DoesNotContain("interstitial shown", output);

        output = Play.Run("send UnityAds showRewardVideoAds", "wait 0.1");
        // A finished reward video grants 10 badges and shows the plus marker; watchAdsReward then
        // adds 3, giving 13.
        Assert.Equal(10, Manager.instance.ELLEREX_BADGE);
        Assert.True(ShopManager.instance.plusBadge.activeSelf);
        Play.Run("send Manager watchAdsReward");
        Assert.Equal(13, Manager.instance.ELLEREX_BADGE);
    }

    [Fact]
    public void OfflineVungleTakesOverAndStaysQuiet()
    {
        Play.StartRun(offline: true);
        // Offline, the interstitial reports not ready and neither Vungle nor the banner is used;
        // once reachability is set to local network, showInterAds turns to Vungle.
        string output = Play.Run("send GameVars callGameOver", "wait 4");
        Assert.Contains("Interstitial is not ready yet.", output);
        Assert.DoesNotContain("Vungle", output);
        Assert.DoesNotContain("banner shown", output);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        output = Play.Run("send AdMob showInterAds");
        Assert.Contains("Vungle: playAd", output);
    }
}
