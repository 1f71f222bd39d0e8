/*
 * Checks the launch path: a clean launch writes the save slot, then a launch that keeps saves must
 * load the stored high score and badges, load both ad kinds, reach level 1 and show the menu.
 */
using UnityEngine;
using Xunit;

public class LaunchTests
{
    [Fact]
    public void IntroLoadsTheGameWithSavedDataVersionAndAds()
    {
        Play.Launch();
        PlayerPrefs.SetInt("highScore" + "save1", 40);
        SecurePrefs.SetInt("save1tataybadge", 55);
        string output = Play.Launch(keepSaves: true);

        Assert.Equal(1, Engine.LoadedLevel);
        Assert.Contains("tataybadge 55", output);
        Assert.Contains("HandleInterstitialLoaded", output);
        Assert.Contains("HandleAdLoaded", output);
        Assert.Equal(40, GameVars.instance.highscore);
        Assert.Equal("v1.0", Manager.instance.versionText.text);
        Assert.False(GameVars.instance.loadingScreen.activeSelf);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("menuBullet"));
    }
}
