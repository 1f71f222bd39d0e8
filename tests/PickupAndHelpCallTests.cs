/*
 * Tests the bonus weapon pickup and the help calls: buying them with badges on the help call
 * screen, picking up their bonus objects in a run and firing them. The asserted balances give the
 * prices: Miriam 7, Bato 12, Cayatano 20 after a 300 badge unlock. Uses are saved in SecurePrefs
 * under save-slot keys, and the screen closes and the run starts once no other help call is
 * affordable or two are bought.
 */
using UnityEngine;
using Xunit;

/// <summary>The bonus weapon pickup, and buying, picking up and using help calls.</summary>
public class PickupAndHelpCallTests
{
    /// <summary>
    /// GameObject.Find only returns active objects, so this reports whether a named object is live.
    /// </summary>
    static bool Active(string name) { return GameObject.Find(name) != null; }

    [Fact]
    public void ABonusWeaponAppearsAndTouchedEquipsAWeaponFromTheShopLists()
    {
        Play.StartRun();
        // The pickup is timed from the run start: still hidden 13 seconds later, shown one second
        // after that.
        Play.Run("wait 13");
        Assert.False(Manager.instance.bonusWeapon.activeSelf);
        Play.Run("wait 1");
        Assert.True(Manager.instance.bonusWeapon.activeSelf);
        // Touching it equips weapon kind 1 or 2, puts that gun's magazine size in the ammo text
        // and hides the pickup.
        Play.Run("touch bonusWeapon Duterte", "wait 0.1");
        int weapon = GameVars.instance.weaponKind;
        Assert.Contains(weapon, new[] { 1, 2 });
        Assert.Equal(ShopManager.instance.guns[weapon].magazine.ToString(), Manager.instance.ammoCountTxt.text);
        Assert.False(Manager.instance.bonusWeapon.activeSelf);
    }

    [Fact]
    public void BonusWeaponsComeLastBuyFirstThenNewestThenTheInGameList()
    {
        Play.Launch();
        // 420 badges buy weapons 27 and 5, and skipping the help call screen starts the run.
        Manager.instance.addBadge(420);
        Play.Run("send GameVars showShopScreen", "send ShopManager BUY_WEAPON 27", "send ShopManager BUY_WEAPON 5", "send ShopManager closeShopScreen", "send GameVars startNow", "send Manager skipHelpCallScreen");
        BonusItem pickup = Manager.instance.bonusWeapon.GetComponent<BonusItem>();
        int[] order = new int[5];
        for (int i = 0; i < order.Length; i++)
        {
            // Taking the pickup hides it, so it is shown again before each direct equipWeapon
            // call.
            Manager.instance.bonusWeapon.SetActive(true);
            pickup.equipWeapon();
            order[i] = GameVars.instance.weaponKind;
        }
        int[] shown = ShopManager.instance.unlockedWeaponsShownOnGame.FindAll(weapon => weapon != 27).ToArray(); // the wave never
        // The last buy, 5, comes twice, then the first three weapons of the in-game list without
        // 27; afterwards ilangBesesLumitawUngLastBuy and top3DoneNa are both 1.
        Assert.Equal(new[] { 5, 5, shown[0], shown[1], shown[2] }, order);
        Assert.Equal(1, ShopManager.instance.ilangBesesLumitawUngLastBuy);
        Assert.Equal(1, GameVars.instance.top3DoneNa);
    }

    [Fact]
    public void HelpCallsAreBoughtOnTheScreenWithTheirPrices()
    {
        Play.Launch();
        Manager.instance.addBadge(50);
        // From 50 badges Miriam leaves 43; the screen stays because Bato is still affordable, and
        // buying Bato too leaves 31 and starts the run.
        Play.Run("send GameVars startNow", "send helpCallScreen BUY_MIRIAM_JUTSU");
        Assert.Equal(43, Manager.instance.ELLEREX_BADGE);
        Assert.True(Manager.instance.helpCallScreen.activeSelf);
        string output = Play.Run("send helpCallScreen BUY_BATO_DELAROSA", "wait 0.1");
        Assert.Contains("START_NOW!!!", output);
        Assert.Equal(31, SecurePrefs.GetInt("save1tataybadge"));
        Assert.True(Manager.instance.uiBato.activeSelf && Manager.instance.uiMiriam.activeSelf);
        Assert.False(Manager.instance.wholeButtonCayatano.activeSelf);
        Play.Run("wait 12");
        // The bought Miriam pickup comes some time into the run, so the test polls for up to 20
        // more seconds.
        Assert.True(Play.WaitFor(() => Manager.instance.bonusMiriam.activeSelf, 20));
    }

    [Theory]
    [InlineData("BUY_MIRIAM_JUTSU", 26, true)] // 19 left: Bato yes, Cayatano no
    [InlineData("BUY_BATO_DELAROSA", 24, true)] // 12 left: Miriam yes, Cayatano no
    [InlineData("BUY_CAYATANO_LASER", 28, true)] // 8 left: Miriam yes, Bato no
    [InlineData("BUY_MIRIAM_JUTSU", 18, false)] // 11 left: neither
    public void AfterOneBuyTheScreenStaysWhileAnotherHelpCallIsAffordable(string buy, int badges, bool stays)
    {
        // The first 300 badges go on unlocking Cayatano, so the balance before the buy is exactly
        // the row's badges.
        Play.Launch();
        Manager.instance.addBadge(300);
        Play.Run("send Manager UNLOCK_CAYATANO");
        Manager.instance.addBadge(badges);
        string output = Play.Run("send GameVars startNow", "send helpCallScreen " + buy);
        Assert.Equal(stays, Manager.instance.helpCallScreen.activeSelf);
        Assert.Equal(!stays, output.Contains("START_NOW!!!"));
    }

    [Fact]
    public void NotEnoughBadgesWarnsAndCayatanoUnlocksFor300()
    {
        Play.Launch();
        Manager.instance.addBadge(5);
        Play.Run("send GameVars startNow", "send helpCallScreen BUY_BATO_DELAROSA");
        // Five badges are short of Bato's 12: the warning shows, nothing is marked used, and the
        // warning hides within 1.5 seconds.
        Assert.True(ShopManager.instance.warningNotEnoughBadge.activeSelf);
        Assert.Equal(0, SecurePrefs.GetInt("batoUsedsave1"));
        Play.Run("wait 1.5");
        Assert.False(ShopManager.instance.warningNotEnoughBadge.activeSelf);

        // 5 plus 294 is 299, one short of the 300 unlock, so the lock screen stays; one more badge
        // unlocks it, saves the flag and leaves 0.
        Manager.instance.addBadge(294);
        Play.Run("send Manager UNLOCK_CAYATANO");
        Assert.True(Manager.instance.cayatanoLockScreen.activeSelf);
        Manager.instance.addBadge(1);
        Play.Run("send Manager UNLOCK_CAYATANO");
        Assert.False(Manager.instance.cayatanoLockScreen.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("save1cayatanoUnlocked"));
        Assert.Equal(0, Manager.instance.ELLEREX_BADGE);
    }

    [Fact]
    public void TheHelpCallScreenShowsUsedSlotsAndSkipsWhenTwoAreBought()
    {
        Play.Launch();
        Manager.instance.addBadge(40);
        // A saved Miriam use marks slot 2 as taken: its bar shows, its price hides and selectedInt
        // is 1.
        SecurePrefs.SetInt("miriamUsedsave1", 1);
        Play.Run("send GameVars startNow");
        helpCallScreen screen = Manager.instance.helpCallScreen.GetComponent<helpCallScreen>();
        Assert.True(screen.harangSlot2.activeSelf);
        Assert.False(screen.price2.gameObject.activeSelf);
        Assert.True(screen.price1.gameObject.activeSelf);
        Assert.Equal(1, screen.selectedInt);
        Play.Run("send Manager skipHelpCallScreen", "send GameVars restartGame");

        // With Bato also marked, two help calls are bought, so startNow skips the screen and
        // starts the run at once.
        SecurePrefs.SetInt("batoUsedsave1", 1);
        string output = Play.Run("send GameVars startNow");
        Assert.Contains("START_NOW!!!", output);
        Assert.False(Manager.instance.helpCallScreen.activeSelf);
    }

    [Fact]
    public void MiriamAndBatoArePickedUpAndUsed()
    {
        Play.StartRun();
        // By 2.5 seconds the tutorial pickups are out, and touching them with the player adds both
        // buttons.
        Play.Run("wait 2.5", "touch bonusMiriam Duterte", "touch bonusBato Duterte");
        Assert.True(Active("buttonMiriam") && Active("buttonBato"));
        Assert.False(Manager.instance.bonusMiriam.activeSelf);

        // Miriam's summon sets the attacking flag and shows the fireball; Bato's attackNow during
        // it leaves his button in place, and the flag clears 3 seconds later.
        Play.Run("send MiriamFireball summon", "wait 2.5");
        Assert.True(GameVars.instance.HELP_CALL_IS_ATTACKING);
        Assert.True(Active("fireBall"));
        Play.Run("send ronaldBato attackNow");
        Assert.True(Active("buttonBato"));
        Play.Run("wait 3");
        Assert.False(GameVars.instance.HELP_CALL_IS_ATTACKING);

        Play.Run("send ronaldBato attackNow", "wait 2.5");
        Assert.True(ronaldBato.instance.batoIsAttacking);
        // The motor is taken from the pool and set back at the same point after a frame, so
        // shootBato meets it at a known place.
        GameObject motor = ObjectPool.instance.GetObjectForType("enemyMotor", true, new Vector2(1, -1.3f));
        Play.Run("wait 0.1");
        motor.transform.position = new Vector2(1, -1.3f);
        Play.Run("send batoShoot shootBato");
        Assert.True(motor.GetComponent<Enemy>().isDead);
        Assert.True(Active("bulletHitBato"));
        // With the enemy count cleared, both attack flags are off 14 seconds later.
        GameVars.instance.enemyCount = 0;
        Play.Run("wait 14");
        Assert.False(GameVars.instance.HELP_CALL_IS_ATTACKING);
        Assert.False(ronaldBato.instance.batoIsAttacking);
    }

    [Fact]
    public void TheCayatanoLaserKillsEndsByItselfAndAtGameOver()
    {
        Play.Launch();
        Manager.instance.addBadge(320);
        // 320 badges pay 300 for the unlock and 20 for the laser, and its pickup is out 11 seconds
        // into the run.
        Play.Run("send Manager UNLOCK_CAYATANO", "send GameVars startNow", "send helpCallScreen BUY_CAYATANO_LASER", "send Manager skipHelpCallScreen", "wait 11");
        Assert.True(Manager.instance.bonusCayatano.activeSelf);
        Play.Run("touch bonusCayatano Duterte", "send GameVars generateEnemyKiller", "wait 0.1");
        Assert.True(Active("buttonCayatano"));

        // Firing turns the laser on and hides the button without marking Cayatano used; an enemy
        // moved to x 6 dies on contact, and the laser ends by itself within 5 seconds.
        Play.Run("send CayatanoLaser fireLaser");
        Assert.True(Manager.instance.CAYATANO_IS_ON);
        Assert.False(Active("buttonCayatano"));
        Assert.Equal(0, SecurePrefs.GetInt("cayatanoUsedsave1"));
        GameObject.Find("enemyKiller").transform.position = new Vector2(6, -1.3f);
        Play.Run("touch laser enemyKiller");
        Assert.True(GameObject.Find("enemyKiller").GetComponent<Enemy>().isDead);
        Play.Run("wait 5");
        Assert.False(Manager.instance.CAYATANO_IS_ON);
        Assert.False(Active("laser"));

        // Game over during the laser also switches it off and removes it.
        Play.Run("send CayatanoLaser fireLaser", "send GameVars callGameOver", "wait 4");
        Assert.False(Manager.instance.CAYATANO_IS_ON);
        Assert.False(Active("laser"));
    }
}
