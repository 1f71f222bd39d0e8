/*
 * Plays runs through Play commands and animation events: start, movement bounds, firing each
 * weapon kind, kills by bullet, explosion, fire and ice, and an enemy attack through game over.
 * Active counts live objects by name, so the asserts read how many shots, explosions or pickups
 * are out.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Start a run, move, fire, hit and kill, the enemy's attack and game over.</summary>
public class RunTests
{
    static int Active(string name) { return Engine.Objects.Count(o => o.name == name && o.activeInHierarchy); }

    [Fact]
    public void FirstRunCountsMetersSpawnsEnemiesStarsAndTutorialBonuses()
    {
        // With no badges the help call screen is skipped and the run starts at once.
        string output = Play.StartRun();
        Assert.Contains("START_NOW!!!", output);
        Assert.False(Manager.instance.helpCallScreen.activeSelf);
        Play.Run("wait 2.5");
        Assert.True(Manager.instance.bonusBato.activeSelf);
        Assert.True(Manager.instance.bonusMiriam.activeSelf);
        // About 11 seconds in, meters is between 10 and 12 and the label shows it after meters:.
        Play.Run("wait 8");
        Assert.InRange(GameVars.instance.meters, 10, 12);
        Assert.Equal("meters: " + GameVars.instance.meters, Manager.instance.meterTxt.text);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("enemy"));
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("star"));
    }

    [Fact]
    public void WithBadgesTheHelpCallScreenWaitsUntilSkipped()
    {
        Play.Launch();
        // Any badges hold startNow on the help call screen until it is skipped.
        Manager.instance.ELLEREX_BADGE = 5;
        string output = Play.Run("send GameVars startNow", "wait 0.5");
        Assert.DoesNotContain("START_NOW!!!", output);
        Assert.True(Manager.instance.helpCallScreen.activeSelf);
        output = Play.Run("send Manager skipHelpCallScreen", "wait 0.5");
        Assert.Contains("START_NOW!!!", output);
        Assert.False(Manager.instance.helpCallScreen.activeSelf);
    }

    [Fact]
    public void DragonBallsAppearWhenTheWaveIsUnlocked()
    {
        Play.Launch();
        // Weapon 27 is unlocked before starting; within 70 seconds a dragon ball must have been
        // counted or be live left of x 9.8.
        ShopManager.instance.guns[27].isUnlocked = true;
        Play.Run("send GameVars startNow", "wait 70");
        Assert.True(GameVars.instance.dragonballCount > 0 || Engine.Objects.Any(o => o.name == "dragonbull" && o.activeInHierarchy && o.transform.position.x < 9.8f));
    }

    [Fact]
    public void DuterteMovesAndStaysOnScreen()
    {
        Play.StartRun();
        // Three seconds forward stop at x 4.5 and three back at -1.55.
        Play.Run("send Duterte moveForward", "wait 3");
        Assert.Equal(4.5f, Play.Find("Duterte").transform.position.x);
        Play.Run("send Duterte gotoStop", "send Duterte moveBackward", "wait 3");
        Assert.Equal(-1.55f, Play.Find("Duterte").transform.position.x);
    }

    [Theory]
    [InlineData(0, "FIRE_WEAPON_GUN", "bulletHit")]
    [InlineData(4, "FIRE_WEAPON_GUN", "bulletHitShotgun2")]
    [InlineData(6, "FIRE_WEAPON_GUN", "bulletHit2")]
    [InlineData(7, "FIRE_WEAPON_GUN", "rocket")]
    [InlineData(8, "FIRE_WEAPON_GUN", "iceBullet")]
    [InlineData(2, "THROW_BOMB", "grenade")]
    public void EachWeaponKindFiresItsShotAndUsesAmmo(int weapon, string animationEvent, string shot)
    {
        Play.StartRun();
        // Firing runs as the animation would: button down, the weapon's event, button up; exactly
        // one shot of that kind is live, and only kind 0 keeps a full magazine.
        Play.Run("send Duterte setWeaponPropertiesAndEquipWpn " + weapon, "send Duterte fireGunDown", "send Duterte " + animationEvent, "send Duterte fireGunUp");
        Assert.Equal(1, Active(shot));
        int full = ShopManager.instance.guns[weapon].magazine;
        Assert.Equal(weapon == 0 ? full : full - 1, GameVars.instance.magazine);
    }

    [Fact]
    public void ARocketThatHitsAnEnemyGoesBackToThePoolOnce()
    {
        Play.StartRun();
        Play.Run("send GameVars generateEnemyThief", "wait 3", "send Duterte setWeaponPropertiesAndEquipWpn 7", "send Duterte fireGunDown", "send Duterte FIRE_WEAPON_GUN");
        GameObject rocket = GameObject.Find("rocket");
        Play.Run("touch rocket enemyThief");
        // A rocket that hits must be back in the pool exactly once and leave one explosion.
        Assert.Single(ObjectPool.instance.pooledObjects.SelectMany(pool => pool), pooled => pooled == rocket);
        Assert.Equal(1, Active("explotion"));
    }

    [Fact]
    public void OutOfAmmoTheHandgunReturnsAndTheNextBonusWeaponComes()
    {
        Play.StartRun();
        Play.Run("send Duterte cancelGenBonusWeapon", "send Duterte setWeaponPropertiesAndEquipWpn 1", "wait 0.1");
        // Weapon 1 loads 60 rounds; firing its last one brings the handgun back with the infinite
        // sign, and the next pickup comes 12.5 to 13.5 seconds later.
        Assert.Equal("60", Manager.instance.ammoCountTxt.text);
        GameVars.instance.magazine = 1;
        Play.Run("send Duterte fireGunDown", "send Duterte FIRE_WEAPON_GUN", "send Duterte fireGunUp", "wait 0.1");
        Assert.True(GameVars.instance.isUsingMainHandgun);
        Assert.Equal("∞", Manager.instance.ammoCountTxt.text);
        Manager.instance.bonusWeapon.SetActive(false);
        Play.Run("wait 12.5");
        Assert.False(Manager.instance.bonusWeapon.activeSelf);
        Play.Run("wait 1");
        Assert.True(Manager.instance.bonusWeapon.activeSelf);
    }

    [Fact]
    public void BulletsExplosionsFireAndIceKillEnemies()
    {
        Play.StartRun();
        Play.Run("send GameVars generateEnemyThief", "wait 3", "send Duterte fireGunDown");
        // Three handgun hits kill a thief.
        for (int i = 0; i < 3; i++) Play.Run("send Duterte FIRE_WEAPON_GUN", "touch bulletHit enemyThief");
        Assert.Equal(1, GameVars.instance.kills);

        // Each block resets the previous thief's sprite, spawns a new thief and throws a bomb onto
        // the background; the grenade's explosion gives the second kill and sets st_naGranada to
        // 1.
        Play.Run("send Duterte backToWalkHandgun", "send enemyThiefSprite reset", "send GameVars generateEnemyThief", "wait 3", "send Duterte setWeaponPropertiesAndEquipWpn 2", "send Duterte THROW_BOMB", "touch grenade BACKGROUNDS", "wait 1");
        Play.Run("touch explotion enemyThief");
        Assert.Equal(2, GameVars.instance.kills);
        Assert.Equal(1, GameVars.instance.st_naGranada);

        // Weapon 10 throws a fire bomb whose wave kills the third thief, and weapon 9's ice wave
        // kills the fourth.
        Play.Run("send Duterte backToWalk", "send enemyThiefBlown reset", "send GameVars generateEnemyThief", "wait 3", "send Duterte setWeaponPropertiesAndEquipWpn 10", "send Duterte THROW_BOMB", "touch fireBomb BACKGROUNDS", "wait 0.5", "touch fireWave enemyThief", "wait 1.5");
        Assert.Equal(3, GameVars.instance.kills);

        Play.Run("send Duterte backToWalk", "send enemyThiefSprite reset", "send GameVars generateEnemyThief", "wait 3", "send Duterte setWeaponPropertiesAndEquipWpn 9", "send Duterte THROW_BOMB", "touch iceBomb BACKGROUNDS", "wait 0.5", "touch iceWave enemyThief");
        Assert.Equal(4, GameVars.instance.kills);
    }

    [Fact]
    public void AnEnemyAttackKillsDuterteAndGameOverScoresSavesAndGoesBackToTheMenu()
    {
        Play.StartRun();
        Play.Run("send GameVars generateEnemyThief", "send Duterte fireGunDown");
        for (int i = 0; i < 3; i++) Play.Run("send Duterte FIRE_WEAPON_GUN", "touch bulletHit enemyThief");
        // After one kill an Adict touches the player; six seconds later the game is over with
        // score 1, a saved best of 1 with new-best text, one saved kill and one ov_nasuntok entry,
        // and the interstitial call printed.
        Play.Run("send GameVars generateEnemyAdict", "wait 0.1");
        string output = Play.Run("touch Duterte enemyAdict", "wait 6");
        Assert.True(GameVars.instance.duterte.isDead);
        Assert.True(GameVars.instance.isGameOver);
        Assert.Equal(1, GameVars.gameOverCount);
        Assert.Equal("1", GameVars.instance.scoreText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("highScoresave1"));
        Assert.True(GameVars.instance.newBestText.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("ov_killssave1"));
        Assert.Equal(1, PlayerPrefs.GetInt("ov_nasuntoksave1"));
        Assert.Contains("show admob inter ads", output);
        // Restarting returns to the main menu with no enemies left.
        Play.Run("send GameVars restartGame", "wait 0.5");
        Assert.True(GameVars.instance.mainMenuScreen.activeSelf);
        Assert.Empty(GameObject.FindGameObjectsWithTag("enemy"));
    }
}
