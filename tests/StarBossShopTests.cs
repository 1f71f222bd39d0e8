/*
 * Exercises the game through the Play helpers, which start a run or relaunch it and then feed
 * scripted touch, send and wait commands. Afterwards the tests assert on the shared GameVars,
 * Manager and ShopManager singletons and on saved preferences. The cases cover stars and dragon
 * balls leading to Super Saiyan, the wave draining its meter, the big boss timer and level-up, and
 * shop buys kept across a relaunch. Each test calls StartRun or Launch first, so the singletons it
 * reads belong to a fresh game.
 */
using UnityEngine;
using Xunit;

/// <summary>Stars, badges and Super Saiyan; the big boss; the shop and saved data.</summary>
public class StarBossShopTests
{
    /// <summary>
    /// Each pass spawns one dragon ball, touches it, then waits 1.6 seconds before the next spawn.
    /// </summary>
    static void TouchDragonBalls(int count)
    {
        for (int i = 0; i < count; i++)
        {
            GameVars.instance.generateDragonBull();
            Play.Run("touch Duterte dragonbull", "wait 1.6");
        }
    }

    [Fact]
    public void StarsGiveBadgesAndSevenDragonBallsMakeSuperSaiyan()
    {
        Play.StartRun();
        Play.Run("wait 6.5", "touch Duterte star", "wait 0.1");
        Assert.Equal("1", Manager.instance.starText.text);
        Assert.Equal(1, Manager.instance.ELLEREX_BADGE);

        // Six balls light indexes 0 to 5, leaving index 6 dark until the seventh touch.
        TouchDragonBalls(6);
        Assert.True(Manager.instance.dragonBallStats.balls[5].activeSelf);
        Assert.False(Manager.instance.dragonBallStats.balls[6].activeSelf);
        TouchDragonBalls(1);
        // The seventh ball turns on Super Saiyan, switches to weapon 27, shows the meter and
        // resets the ball count to 0.
        Assert.True(GameVars.instance.IS_SUPER_SAYAN);
        Assert.Equal(27, GameVars.instance.weaponKind);
        Assert.True(Manager.instance.dragonBallStats.uiMeter.activeSelf);
        Assert.Equal(0, GameVars.instance.dragonballCount);
    }

    [Fact]
    public void TheWaveRunsTheMeterDownThenTheHandgunReturns()
    {
        Play.StartRun();
        Play.Run("send Duterte setWeaponPropertiesAndEquipWpn 27", "send Duterte fireGunDown", "wait 1");
        Assert.True(GameVars.instance.duterte.isHavingKameHameWave);
        Assert.True(GameVars.instance.duterte.waveContainer.activeSelf);
        float meter = GameVars.instance.duterte.sayanMeter.fillAmount;
        // After one second of firing, the meter should sit partly drained, between 0.1 and 0.99.
        Assert.InRange(meter, 0.1f, 0.99f);
        // Keeps firing for up to six more 1.6 second rounds and stops early as soon as Super
        // Saiyan ends.
        for (int i = 0; i < 6 && GameVars.instance.IS_SUPER_SAYAN; i++) Play.Run("send Duterte fireGunDown", "wait 1.6");
        Assert.False(GameVars.instance.IS_SUPER_SAYAN);
        Assert.False(Manager.instance.dragonBallStats.uiMeter.activeSelf);
        Assert.True(GameVars.instance.isUsingMainHandgun);
    }

    [Fact]
    public void TheBigBossComesOnItsTimerAndItsDeathLevelsUp()
    {
        Play.StartRun();
        Play.Run("wait 37");
        Assert.True(GameVars.instance.BIG_BOSS_IS_ON);
        Assert.Equal("LEVEL 1", Manager.instance.bigBossSettings.bigbossLevelTxt.text);
        Enemy boss = Manager.instance.bigBoss.GetComponent<Enemy>();
        Assert.Equal(125, boss.life);
        Play.Run("send Duterte setWeaponPropertiesAndEquipWpn 6", "send Duterte fireGunDown", "send Duterte FIRE_WEAPON_GUN", "touch bulletHit2 bigBoss", "wait 0.1");
        // A single hit takes the boss from 125 to 113 life, so the bar reads 113/125 = 0.904 to
        // three decimals.
        Assert.Equal(113f / 125f, Manager.instance.bigBossSettings.healthBarFill.fillAmount, 3);
        // At 12 damage a hit, ten more hits remove 120 of the remaining 113 life, so the boss
        // dies.
        for (int i = 0; i < 10; i++) Play.Run("touch bulletHit2 bigBoss");
        Play.Run("wait 2");
        Assert.False(GameVars.instance.BIG_BOSS_IS_ON);
        Assert.Equal(2, GameVars.instance.BIG_BOSS_LEVEL);
        Assert.Contains(Engine.Objects, o => o.name == "bossStar" && o.activeInHierarchy);
        Play.Run("wait 1");
        Assert.False(Manager.instance.bigBoss.activeSelf);
        // Polls until the boss timer brings the next boss back.
        Assert.True(Play.WaitFor(() => GameVars.instance.BIG_BOSS_IS_ON, 200));
        Assert.Equal(175, boss.life); // 100 a level, 25 more at level 1 and 25 less after
    }

    [Fact]
    public void TheShopSellsByThePriceLabelAndTheUnlockSurvivesARestart()
    {
        Play.Launch();
        Manager.instance.addBadge(130);
        Play.Run("send GameVars callGameOver");
        Assert.True(ShopManager.instance.shopNotify.activeSelf);
        Play.Run("send GameVars restartGame", "send GameVars showShopScreen");
        Assert.Equal("130", ShopManager.instance.ELLEREX_BADGE.text);
        Assert.True(ShopManager.instance.guns[5].notify.activeSelf);
        Assert.False(ShopManager.instance.guns[6].notify.activeSelf);
        Assert.False(ShopManager.instance.shopNotify.activeSelf);

        Play.Run("send ShopManager BUY_WEAPON 6");
        Assert.True(ShopManager.instance.warningNotEnoughBadge.activeSelf);
        Play.Run("send ShopManager BUY_WEAPON 5");
        // Buying gun 5 leaves 10 of 130 badges, so its price is 120.
        Assert.Equal("10", ShopManager.instance.ELLEREX_BADGE.text);
        Assert.True(ShopManager.instance.guns[5].sold.activeSelf);
        Assert.Contains(5, ShopManager.instance.unlockedWeaponsShownOnGame);
        Play.Run("send ShopManager closeShopScreen");
        Assert.False(ShopManager.instance.shopScreen.activeSelf);

        // Relaunching with saves kept reloads the badge count, the unlock, the shown list and the
        // last buy.
        Play.Launch(keepSaves: true);
        Assert.Equal(10, Manager.instance.ELLEREX_BADGE);
        Assert.True(ShopManager.instance.guns[5].isUnlocked);
        Assert.Contains(5, ShopManager.instance.unlockedWeaponsShownOnGame);
        Assert.Equal(5, ShopManager.instance.lastBuy);
    }

    [Fact]
    public void TheLastBuyRingKeepsTheThreeNewestWeapons()
    {
        Play.Launch();
        Manager.instance.addBadge(2000);
        foreach (int gun in new[] { 5, 7, 9, 11 }) ShopManager.instance.BUY_WEAPON(gun);
        // The fourth buy wraps around and overwrites slot 0 with 11, leaving the write position at
        // 1.
        Assert.Equal(new[] { 11, 7, 9 }, ShopManager.instance.top3NewWeapons);
        Assert.Equal(1, ShopManager.instance.cntBuy);
        Assert.Equal(11, PlayerPrefs.GetInt("top3weapons0save1"));
    }

    [Fact]
    public void ASavedValueEditedByHandReadsAsZero()
    {
        Play.Launch();
        SecurePrefs.SetInt("save1tataybadge", 40);
        Assert.Equal(40, SecurePrefs.GetInt("save1tataybadge"));
        // A raw PlayerPrefs write to the same key fails SecurePrefs' check, so it reads back 0,
        // just like a key that was never set.
        PlayerPrefs.SetInt("save1tataybadge", 4000);
        Assert.Equal(0, SecurePrefs.GetInt("save1tataybadge"));
        Assert.Equal(0, SecurePrefs.GetInt("neverSet"));
    }
}
