/*
 * Checks game rules on live objects: enemy tables and spawn limits, a retried generator, the
 * shuffle helpers, bonus weapon timing, damage by hit kind, headshots, scoring and the object
 * pool. Most tests start a run, then call GameVars, Enemy or ObjectPool methods and set their
 * fields directly instead of playing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>The rules that a run, its weapons, its enemies and game over rest on.</summary>
public class RuleTests
{
    /// <summary>
    /// Takes an enemy from the pool on the ground line at x, waits a frame and sets it back at x,
    /// so hits are measured from a known distance.
    /// </summary>
    static Enemy Spawn(string name, float x)
    {
        GameObject go = ObjectPool.instance.GetObjectForType(name, true, new Vector2(x, -1.3f), 1, false);
        Play.Run("wait 0.1");
        go.transform.position = new Vector2(x, -1.3f);
        return go.GetComponent<Enemy>();
    }

    [Fact]
    public void EnemyMixFollowsTheMeterTablesAndSpawnLimits()
    {
        Play.StartRun();
        GameVars vars = GameVars.instance;
        // A new run's table holds two thieves and one Adict; genEnemySet1 replaces it with 6, 1,
        // 3, 7 and 0 of the five generator kinds.
        Assert.Equal(2, vars.ENEMY_ARRAY.Count(e => e == "generateEnemyThief"));
        Assert.Equal(1, vars.ENEMY_ARRAY.Count(e => e == "generateEnemyAdict"));
        vars.genEnemySet1();
        Assert.Equal(new[] { 6, 1, 3, 7, 0 }, new[] { "generateEnemyThief", "generateMatobato", "generateEnemyAdict", "generateEnemyKillerOneAtATime", "generateEnemyMotorAtATime" }
            .Select(kind => vars.ENEMY_ARRAY.Count(e => e == kind)).ToArray());

        Play.Run("send GameVars generateEnemyThief");
        // With one thief out at 5 meters, generateEnemies adds none within 2 seconds; with
        // enemyCount at 33, generateEnemyKiller adds none either.
        vars.meters = 5;
        vars.generateEnemies();
        Play.Run("wait 2");
        Assert.Single(GameObject.FindGameObjectsWithTag("enemy"));

        vars.enemyCount = 33;
        vars.generateEnemyKiller();
        Assert.Single(GameObject.FindGameObjectsWithTag("enemy"));
    }

    [Fact]
    public async Task AGeneratorWaitingForItsTimerIsMetAgainNextFrame()
    {
        Play.StartRun();
        GameVars vars = GameVars.instance;
        vars.SET_ENEMY_ARRAY(0, 0, 0, 0, 1);
        vars.generateEnemyMotorAtATime(); // the motorcycle comes; the next one waits for canMotor
        // Runs on a task with a 30 second limit, so a generator that never returns fails the test
        // instead of hanging it.
        Task<string> wait = Task.Run(() => Play.Run("send GameVars generateEnemyMotorAtATime", "wait 1"));
        Assert.Same(wait, await Task.WhenAny(wait, Task.Delay(TimeSpan.FromSeconds(30))));
        // Each retry prints a line starting False with GENE MOTOR; 55 to 65 of them in one waited
        // second shows the waiting call is retried rather than dropped.
        Assert.InRange((await wait).Split('\n').Count(line => line.StartsWith("False") && line.Contains("GENE MOTOR!!!")), 55, 65);
    }

    [Fact]
    public void ShufflesSometimesLeaveAnItemInItsPlace()
    {
        // Seed 7 fixes the sequence; over 40 two-item shuffles each helper must both keep and move
        // the first item at least once.
        UnityEngine.Random.InitState(7);
        AudioClip clip = new AudioClip("first");
        int[] kept = new int[5];
        for (int i = 0; i < 40; i++)
        {
            string[] strings = { "a", "b" };
            List<int> intList = new List<int> { 1, 2 };
            List<string> stringList = new List<string> { "a", "b" };
            int[] ints = { 1, 2 };
            AudioClip[] clips = { clip, new AudioClip("second") };
            lorravelTools.RandomizeStringArray(strings);
            lorravelTools.RandomizeIntArrayList(intList);
            lorravelTools.RandomizeStringArrayList(stringList);
            lorravelTools.RandomizeIntArray(ints);
            lorravelTools.RandomizeAudioClip(clips);
            kept[0] += strings[0] == "a" ? 1 : 0;
            kept[1] += intList[0] == 1 ? 1 : 0;
            kept[2] += stringList[0] == "a" ? 1 : 0;
            kept[3] += ints[0] == 1 ? 1 : 0;
            kept[4] += clips[0] == clip ? 1 : 0;
        }
        Assert.All(kept, count => Assert.InRange(count, 1, 39));
    }

    [Fact]
    public void MagazineRefillTimesTheNextBonusWeaponByWeaponKind()
    {
        Play.StartRun();
        Play.Run("send Duterte cancelGenBonusWeapon", "send Duterte setWeaponPropertiesAndEquipWpn 2");
        // An emptied weapon 2 brings the next pickup between 8 and 8.5 seconds later, while an
        // emptied weapon 3 brings it within 0.1 seconds and returns the handgun.
        GameVars.instance.magazine = 0;
        Play.Run("wait 8");
        Assert.False(Manager.instance.bonusWeapon.activeSelf);
        Play.Run("wait 0.5");
        Assert.True(Manager.instance.bonusWeapon.activeSelf);

        Manager.instance.bonusWeapon.SetActive(false);
        Play.Run("send Duterte setWeaponPropertiesAndEquipWpn 3");
        GameVars.instance.magazine = 0;
        Play.Run("wait 0.1");
        Assert.True(Manager.instance.bonusWeapon.activeSelf);
        Assert.True(GameVars.instance.isUsingMainHandgun);
    }

    [Fact]
    public void MinusLifeTakesEachHitKindsDamage()
    {
        Play.StartRun();
        GameObject shot = new GameObject("shot");
        shot.transform.position = new Vector2(0, -2);

        Enemy near = Spawn("enemyKiller", 5);
        // With the second argument true the enemy at x 5 drops to -1 while the one at x 8 keeps 4;
        // the third argument then takes the far one to -2 and kills it.
        near.minusLife(shot, true);
        Assert.Equal(-1, near.life);

        Enemy far = Spawn("enemyKiller", 8);
        far.minusLife(shot, true);
        Assert.Equal(4, far.life);
        far.minusLife(shot, false, true);
        Assert.Equal(-2, far.life);
        Assert.True(far.isDead);

        Enemy boss = Manager.instance.bigBoss.GetComponent<Enemy>();
        Manager.instance.bigBoss.SetActive(true);
        float life = boss.life;
        // A shot tagged laser takes 25 from the big boss, and the boss's own object with all flags
        // set takes 24 more.
        shot.tag = "laser";
        boss.minusLife(shot);
        Assert.Equal(life - 25, boss.life);
        boss.minusLife(boss.gameObject, false, true, true);
        Assert.Equal(life - 25 - 24, boss.life);

        // While BIG_BOSS_IS_ON, an enemy hit by the boss object dies.
        GameVars.instance.BIG_BOSS_IS_ON = true;
        Enemy during = Spawn("enemyMato", 8);
        during.minusLife(boss.gameObject);
        Assert.True(during.isDead);
    }

    [Fact]
    public void HeadshotsDropAHeadWhenTheShotIsHigh()
    {
        Play.StartRun();
        GameObject shot = new GameObject("shot");
        // The shot is at y -1, above the -2 used for body hits; thieves are spawned, hit and
        // pooled up to 30 times until a head_thief is active, since one hit need not drop it.
        shot.transform.position = new Vector2(0, -1);
        for (int i = 0; i < 30 && !Engine.Objects.Any(o => o.name == "head_thief" && o.activeInHierarchy); i++)
        {
            Enemy thief = Spawn("enemyThief", 5);
            thief.minusLife(shot, true);
            thief.poolMe();
        }
        Assert.Contains(Engine.Objects, o => o.name == "head_thief" && o.activeInHierarchy);
    }

    [Fact]
    public void GameOverScoresKillsTimesBossLevelAndKeepsAHigherBest()
    {
        Play.StartRun();
        GameVars vars = GameVars.instance;
        vars.highscore = 100;
        vars.kills = 4;
        vars.BIG_BOSS_LEVEL = 3;
        // 4 kills times boss level 3 scores 12, below the best of 100, so the best stays with no
        // new-best text; a repeated callGameOver leaves gameOverCount at 1.
        Play.Run("send GameVars callGameOver", "wait 4");
        Assert.Equal(12, vars.score);
        Assert.Equal(100, vars.highscore);
        Assert.False(vars.newBestText.gameObject.activeSelf);
        Assert.Equal("BEST IS 100", vars.bestText.text);
        Play.Run("send GameVars callGameOver");
        Assert.Equal(1, GameVars.gameOverCount);
    }

    [Fact]
    public void ObjectPoolMatchesPrefabsByNameAndBuffersByTheirAmounts()
    {
        Engine.Reset();
        ObjectPool pool = null;
        // After Engine.Reset the pool is built alone from two inactive prefabs, with a buffer
        // amount given for the first only.
        Engine.BuildScene(() =>
        {
            GameObject a = new GameObject("a"), b = new GameObject("b");
            a.SetActive(false);
            b.SetActive(false);
            pool = new GameObject("pool").AddComponent<ObjectPool>();
            pool.objectPrefabs = new[] { a, b };
            pool.amountToBuffer = new[] { 2 };
        });
        // Prefab a buffers the 2 given, and b, with no entry, gets 3.
        Assert.Equal(2, pool.pooledObjects[0].Count);
        Assert.Equal(3, pool.pooledObjects[1].Count);

        // With true only buffered copies come back, placed at the position and tagged bullet2 by
        // the fourth argument; once both are out it gives null, false makes a new clone, and an
        // unknown name gives null.
        GameObject first = pool.GetObjectForType("a", true, new Vector2(1, 2), 2);
        Assert.Equal("a", first.name);
        Assert.True(first.activeSelf);
        Assert.Equal("bullet2", first.tag);
        Assert.Equal(1f, first.transform.position.x);
        pool.GetObjectForType("a");
        Assert.Null(pool.GetObjectForType("a"));
        Assert.Equal("a(Clone)", pool.GetObjectForType("a", false).name);
        Assert.Null(pool.GetObjectForType("c", false));

        // PoolObject deactivates the copy, and the next request returns that same object.
        pool.PoolObject(first);
        Assert.False(first.activeSelf);
        Assert.Same(first, pool.GetObjectForType("a"));
    }
}
