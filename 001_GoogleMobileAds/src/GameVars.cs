/*
 * Runs one round of the game from the main menu to game over, and holds the shared state that
 * other scripts read through the static instance. startNow arms the round's timers: meters tick
 * once a second, generateEnemies fires every 3.3 s and picks spawn methods by name from
 * ENEMY_ARRAY, and the genEnemySet timers swap that list's weighted mix as the round goes on. The
 * big boss, the helper bonuses and the dragon balls each run on their own delays. callGameOver
 * cancels those timers, adds the round's counters to the lifetime totals saved under keys that end
 * in saveFileName, and uses gameOverCount to decide which ad calls to make. restartGame then
 * returns pooled objects and brings back the main menu. Most methods are reached by string through
 * Invoke, InvokeRepeating or CancelInvoke, so renaming one breaks its timer without a compile
 * error.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Scene singleton: Awake stores the GameVars found in the scene in instance, and both these
/// methods and outside callers reach the round state through GameVars.instance.
/// </summary>
public class GameVars : MonoBehaviour
{
    public GoogleMobileAdsDemoScript adMob;
    /// <summary>
    /// Checked against GENERATE_LIMIT by each pool-spawning helper before it pulls an enemy;
    /// resetEnemyCount sets it back to 0.
    /// </summary>
    public int enemyCount;
    /// <summary>
    /// Read by generateEnemyAdict to turn an addict spawn into another enemy type once enough
    /// addicts are in play; zeroed together with enemyCount.
    /// </summary>
    public int adictOnGame;
    public GameObject canvas;
    public Text newBestText;
    public Text bestText;
    /// <summary>
    /// Static, so it is shared by every GameVars and kept across rounds. It goes up once per
    /// callGameOver and is not written to PlayerPrefs here. It drives the ad cadence, the starting
    /// enemy mix in reset, the boss delay and the motorcycle timing in startNow.
    /// </summary>
    static public int gameOverCount;
    public int score;
    public int highscore;
    public int kills;
    public bool isGameOver;

    public GameObject gameOverUIscreen;
    public GameObject gameOverScreen;
    public GameObject adsTrainToGen;
    public bool stopGroundSpeed;
    public GameObject whiteFlash;

    public GameObject dimBoss;
    public int meters;
    /// <summary>
    /// Ground scroll multiplier used by globalMoveX: 0.1 while walking, 0.00055 while the big boss
    /// is up.
    /// </summary>
    public float groundSpeed;
    public bool canMoveGround;
    public Duterte duterte;
    public bool BIG_BOSS_ON_FIRE;
    /// <summary>
    /// While true, generateEnemies spawns nothing once 3 or more enemies are tagged in the scene;
    /// startNow clears it.
    /// </summary>
    public bool katataposLngNgHelpCall;
    public int top3DoneNa;
    public bool isFireDrumWave;
    public bool isInfiniteMagazine;
    public bool isUsingMainHandgun;
    public bool isHandgun;
    public float accuracyStrength;
    public bool isWeaponBomb;
    public string duterteFireAnimationName;
    public string duterteWalkAnimationName;
    public AudioClip weaponSounds;
    public GameObject weaponPointGen;
    public GameObject weaponPointCap;
    public GameObject bombPrefab;
    public bool isAutomaticRifle;
    public Animator weaponAnimator;
    public GameObject wpnWalkSprite;
    public string weaponAnimatorName;
    public bool isShotgunShell;
    public bool isOneShoot;
    public bool isBazooka;
    public bool isSniper;
    public bool isIceGun;
    public string uiWeaponCounter;
    public bool isFireWeapon;

    public int GameBadgeCnt;
    public Image sideBlackUp;
    public Image sideBlackDown;
    public bool killerIsAlive;
    public bool motorIsAlive;
    public GameObject alingDionisya;
    public Text scoreText;
    public GameObject mainMenuScreen;
    public int weaponKind = 1;
    public float weaponDamage = 1f;
    public int magazine = 1;
    public float blowBackBulletStrength = 1f;
    public bool canDuterteVoice = true;
    private bool isOnce;
    private bool isDoneCallingNewHighScore;
    private string AppURL;
    /// <summary>
    /// Hard cap on enemyCount: at 33 or more, every generate helper returns without spawning.
    /// </summary>
    private const int GENERATE_LIMIT = 33;

    /// <summary>
    /// Set in Awake; all cross-script access goes through this field.
    /// </summary>
    static public GameVars instance = null;
    private string AppName = "Duterte Fighting Crime";
    private string AppID = "YOUR_FACEBOOK_APP_ID";
    private string ImageFB = "http://images.example/share.png"; //not required
    private string freeAppLink = "http://itunes.apple.com/us/app/example-game/id0000000000?ls=1&mt=8";
    /// <summary>
    /// The field initializer for saveFileName has already run when Awake reads it, so the high
    /// score comes from the current slot.
    /// </summary>
    void Awake()
    {
        instance = FindObjectOfType(typeof(GameVars)) as GameVars;
        // A timeScale of 1.092 makes every Invoke delay and scaled motion run slightly faster than
        // real time. The pause methods later restore other values: 1.09 in unPauseNow, 1 in
        // gotoYes and gotoNo.
        Application.targetFrameRate = 55;
        Time.timeScale = 1.092f;

        // The saved score replaces the Inspector value only when it is positive, so a slot with no
        // saved score keeps whatever highscore already holds.
        if (PlayerPrefs.GetInt("highScore"+saveFileName)>0)
        {
        highscore = PlayerPrefs.GetInt("highScore"+saveFileName);
        }
        Invoke("checkIfFirstTry", 0.25f);
        Invoke("disableLoadingScreen", 3.3f);
        // checkIfUnityEditor at 0.1 s switches the boss object on, and disableBossAtFirst at 2 s
        // switches it off again, so the boss is active only during that window at scene start.
        Invoke("checkIfUnityEditor", 0.1f);

        Invoke("disableBossAtFirst",2);
    }
    /// <summary>
    /// Appended to every PlayerPrefs key and placed in every SecurePrefs key, so separate slots
    /// such as "save1" never share stats, flags or scores.
    /// </summary>
    public string saveFileName = "save1";

    void disableBossAtFirst()
    {
        Manager.instance.bigBoss.SetActive(false);
    }

    public void checkIfUnityEditor()
    {
        Manager.instance.bigBoss.SetActive(true);
    }

    void hulingXmas()
    {
        SoundSystem.instance.playHulingMeryXmas();
    }

    void disableLoadingScreen()
    {
        loadingScreen.SetActive(false);
    }

    /// <summary>
    /// Merges the saved first-try flag into Manager. A stored "no" marks a returning player. If the
    /// flag is still "yes", "no" is saved so that the next launch takes the returning path, while
    /// this session stays in first-try mode and suppresses the main-menu banner.
    /// </summary>
    public void checkIfFirstTry()
    {
        if (PlayerPrefs.GetString("isFirstTry"+saveFileName) == "no") //this means dating user
        {
            Manager.instance.isFirstTry = "no";
        }

        if (Manager.instance.isFirstTry == "yes")
        {
            PlayerPrefs.SetString("isFirstTry"+saveFileName,"no");
        }

        if (Manager.instance.isFirstTry == "yes") { dontShowBannerInMainMenu = true; }
        if (Manager.instance.isFirstTry == "no") {}
       
    }

    /// <summary>
    /// Multiplies kills into the final score and is shown on the boss level label; reset() puts it
    /// back to 1.
    /// </summary>
    public int BIG_BOSS_LEVEL = 1;
    /// <summary>
    /// Runs after Awake, so the saved stats and the high score are already tied to saveFileName.
    /// </summary>
    void Start()
    {
        // Without the gameplay star feature, the star counter and the badge UI are hidden for the
        // whole session.
        if (!Manager.instance.hasGameplayStar)
        {
      Manager.instance.starText.gameObject.SetActive(false);
            badgeUi.gameObject.SetActive(false);
        }
        // A duration of 0 makes the letterbox bars invisible at once; generateBigBoss fades them
        // to 1 and bigBossDead and callGameOver fade them back out.
        sideBlackUp.CrossFadeAlpha(0.0f, 0.0f, false);
        sideBlackDown.CrossFadeAlpha(0.0f, 0.0f, false);

        loadAllStats();

        // The interstitial is requested up front so that callGameOver can show it later without
        // waiting for a load.
        adMob.requestInterAds();
        adMob.RequestBanner();
    }

    /// <summary>
    /// Reloads lifetime totals from the current slot; keys that have never been saved read as 0.
    /// overAllBestScore comes from the same key that apearGameOver writes the high score to.
    /// </summary>
    public void loadAllStats()
    {
        overAllKills = PlayerPrefs.GetInt("ov_kills"+saveFileName);
        overAllBadges = PlayerPrefs.GetInt("ov_badges"+saveFileName);
        overAllNasaksak = PlayerPrefs.GetInt("ov_nasaksak"+saveFileName);
        overAllNasuntok = PlayerPrefs.GetInt("ov_nasuntok"+saveFileName);
        overAllNahaloblaks = PlayerPrefs.GetInt("ov_nahaloblaks"+saveFileName);
        overAllNasagasaan = PlayerPrefs.GetInt("ov_nasagasaan"+saveFileName);
        overAllNabato = PlayerPrefs.GetInt("ov_nabato"+saveFileName);
        overAllBigBossBest = PlayerPrefs.GetInt("ov_bigBossBest"+saveFileName);
        overAllBestScore = PlayerPrefs.GetInt("highScore"+saveFileName);
    }

    /// <summary>
    /// Writes every lifetime total except the best score, which apearGameOver saves on its own; the
    /// boss best is also written directly in generateBigBoss.
    /// </summary>
    public void saveAllStats()
    {
        PlayerPrefs.SetInt("ov_kills"+saveFileName, overAllKills);
        PlayerPrefs.SetInt("ov_badges"+saveFileName, overAllBadges);
        PlayerPrefs.SetInt("ov_nasaksak"+saveFileName, overAllNasaksak);
        PlayerPrefs.SetInt("ov_nasuntok"+saveFileName, overAllNasuntok);
        PlayerPrefs.SetInt("ov_nahaloblaks"+saveFileName, overAllNahaloblaks);
        PlayerPrefs.SetInt("ov_nasagasaan"+saveFileName, overAllNasagasaan);
        PlayerPrefs.SetInt("ov_nabato"+saveFileName, overAllNabato);
        PlayerPrefs.SetInt("ov_bigBossBest"+saveFileName, overAllBigBossBest);
    }

    /// <summary>
    /// Lifetime totals for the slot; callGameOver adds each round's counters to them before
    /// saveAllStats.
    /// </summary>
    public int overAllKills, overAllBadges, overAllNasaksak, overAllNasuntok, overAllNahaloblaks,overAllNasagasaan, overAllNabato, overAllBestScore, overAllBigBossBest;
    /// <summary>
    /// Per-round counters, zeroed in reset() and added to the matching lifetime totals at game
    /// over; st_naGranada goes into overAllBadges.
    /// </summary>
    public int st_naGranada, st_nasaksak, st_nasuntok, st_nahaloblaks, st_nasagasaan, st_nabato;

    public bool HELP_CALL_IS_ATTACKING;

    /// <summary>
    /// Repeats every 20 s from startNow; a paused or ended round skips the spawn, and each star
    /// appears at the fixed point (12, -1.5).
    /// </summary>
    public void genStar()
    {
        if (Manager.instance.gameIsPaused) { return; }

        ObjectPool.instance.GetObjectForType("star", true, new Vector2(12, -1.5f),1,false);
    }

    void Update()
    {
    }

    public void StartGame()
    {

    }

    public bool dontShowBannerInMainMenu;
    public GameObject pauseScreen;
    /// <summary>
    /// Freezes scaled time and shows the pause screen, but unlike showPauseMenu it leaves
    /// Manager.instance.gameIsPaused untouched.
    /// </summary>
    public void pauseNow()
    {
        Time.timeScale = 0;
        pauseScreen.gameObject.SetActive(true);
        SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_punch, 1, false);
    }
    public void unPauseNow()
    {
        Time.timeScale = 1.09f;
        pauseScreen.gameObject.SetActive(false);
    }

    /// <summary>
    /// Cancelling by name stops every pending genAnotherBonusWeapon Invoke on this component.
    /// </summary>
    public void cancelGenAnotherBonusWepon()
    {
        CancelInvoke("genAnotherBonusWeapon");
    }

    /// <summary>
    /// Activates the single bonusWeapon object in the scene instead of pooling a new one; calls
    /// made while paused do nothing.
    /// </summary>
    public void genAnotherBonusWeapon()
    {
        if (Manager.instance.gameIsPaused) { return;}

        Manager.instance.bonusWeapon.SetActive(true);
    }

    public bool BIG_BOSS_IS_ON;

    /// <summary>
    /// Starts a boss fight: the music switches, the player idles, the screen dims, the boss UI and
    /// letterbox fade in and ground scrolling nearly stops. It is called by name from startNow (40
    /// to 100 s in) and again from bigBossDead 180 to 200 s after each boss falls, and callGameOver
    /// cancels it.
    /// </summary>
    public void generateBigBoss()
    {
        SoundSystem.instance.StopAllSounds();
        SoundSystem.instance.playBigBossMusic();
        instance.duterte.playStandingIdleAnim();
        dimBoss.SetActive(true);
    
        Manager.instance.bigBossSettings.bigBossStats.SetActive(true);
        sideBlackUp.CrossFadeAlpha(1f, 1f, false);
        sideBlackDown.CrossFadeAlpha(1f, 1f, false);
        Manager.instance.bigBossSettings.healthBarFill.fillAmount = 1;
        lorravelTools.changeColorImage(new Color(118, 113, 141, 255), Manager.instance.bigBossSettings.healthBarFill);

        // The line and the name text start at a y scale of 0, and the two pairs of tweens bring
        // them in and take them away again; the later pair carries the larger delay argument.
        lorravelTools.setScaleY(Manager.instance.bigBossSettings.bigbossUILine, 0.0f);
        lorravelTools.setScaleY(Manager.instance.bigBossSettings.bigBossNameTxt.gameObject, 0.0f);
        lorravelTools.tweenScale(Manager.instance.bigBossSettings.bigbossUILine, 2.0f, 1, 1.2f, 0, "elastic", true);
        lorravelTools.tweenScale(Manager.instance.bigBossSettings.bigBossNameTxt.gameObject, 2.0f, 1, 1.2f, 0.33f, "elastic", true);

        lorravelTools.tweenScale(Manager.instance.bigBossSettings.bigbossUILine, 1, 1, 0, 2.33f, "expo", false);
        lorravelTools.tweenScale(Manager.instance.bigBossSettings.bigBossNameTxt.gameObject, 1, 1, 0, 2f, "expo", false);

        Manager.instance.bigBossSettings.bigbossLevelTxt.text = "LEVEL "+instance.BIG_BOSS_LEVEL;
        // At 0.00055 the value multiplied in globalMoveX almost freezes the scroll, while
        // globalMoveXForWalkTalikodEnemy uses 0.1 during the fight so those enemies keep moving.
        groundSpeed = 0.00055f; 

        SoundSystem.instance.playAudioClip(SoundSystem.instance.bigBossApear, 1, false);
        Manager.instance.bigBoss.SetActive(true);
        // generateEnemies and the one-at-a-time spawners check BIG_BOSS_IS_ON and stop spawning
        // during the fight.
        BIG_BOSS_IS_ON = true;
        bigBossNotOnScene = false;
        cancelAllBonusWeaponGen();

        // Compared with the saved value rather than overAllBigBossBest, so the slot's best boss
        // level only rises; for example, reaching level 4 with 3 stored saves 4.
        if (BIG_BOSS_LEVEL > PlayerPrefs.GetInt("ov_bigBossBest"+saveFileName))
        {
            PlayerPrefs.SetInt("ov_bigBossBest"+saveFileName, BIG_BOSS_LEVEL);
            overAllBigBossBest = PlayerPrefs.GetInt("ov_bigBossBest"+saveFileName);
        }

        // A player still on the main handgun, and not in the IS_SUPER_SAYAN state, gets a bonus
        // weapon at once, but only when no bonusWeapon-tagged object exists, so two never appear
        // together.
        if (instance.isUsingMainHandgun && !IS_SUPER_SAYAN)
        {
            GameObject[] bonusWeaponsGameObjects = GameObject.FindGameObjectsWithTag("bonusWeapon");

            if (bonusWeaponsGameObjects.Length <= 0)
            {
                genAnotherBonusWeapon();
            }
        }
    }
    
    /// <summary>
    /// Pending bonus-weapon spawns live in three places (here, on duterte and on Manager), and each
    /// one has to be cancelled so none appears during the boss fight.
    /// </summary>
    public void cancelAllBonusWeaponGen()
    {
        CancelInvoke("genAnotherBonusWeapon");
        instance.duterte.cancelGenBonusWeapon(); // cayatano bato miriam button
        Manager.instance.cancelGenBonusWeapon();
    }

    /// <summary>
    /// BIG_BOSS_IS_ON is cleared first because getBackToWalkDuterte returns early while it is true;
    /// if the order were swapped, the player would stay idle and the ground would stay nearly
    /// stopped.
    /// </summary>
    public void bigBossDead()
    {
        instance.BIG_BOSS_IS_ON = false;
        dimBoss.SetActive(false);
        SoundSystem.instance.StopAllSounds();
        SoundSystem.instance.playGameplayMusic();
        getBackToWalkDuterte();
        sideBlackUp.CrossFadeAlpha(0.0f, 1f, false);
        sideBlackDown.CrossFadeAlpha(0.0f, 1f, false);
        Manager.instance.bigBossSettings.bigBossStats.SetActive(false);
        // Schedules the next boss 180 to 200 s later; this method does not change BIG_BOSS_LEVEL.
        Invoke("generateBigBoss", lorravelTools.randomInt(180, 200));
    }

    /// <summary>
    /// Resumes normal scrolling at 0.1 and the walk animation, except during a boss, a helper
    /// attack or after the player's death, when groundSpeed is left as it is.
    /// </summary>
    public void getBackToWalkDuterte()
    {
        if (instance.BIG_BOSS_IS_ON || instance.HELP_CALL_IS_ATTACKING || instance.duterte.isDead)
        {
            return;
        }

        instance.groundSpeed = 0.1f;
        instance.duterte.playWalkAnimation();
    }

    /// <summary>
    /// Runs every 3.3 s after startNow. It first gives up when the round is paused, a boss is up or
    /// the scene already holds too many enemies for the current distance. It then picks a spawn
    /// count from meters and calls random ENEMY_ARRAY methods by name with staggered delays, and
    /// may add a wave of extra spawns when needHugeEnemy or needsFewEnemy is set.
    /// </summary>
    public void generateEnemies()
    {
        if (Manager.instance.gameIsPaused || BIG_BOSS_IS_ON) { return; }
        int howManyToGenerate = 1;
        // All caps below count enemy-tagged objects in the scene, not enemyCount, so objects that
        // have just been pooled out are not counted.
        GameObject[] allEnemy = GameObject.FindGameObjectsWithTag("enemy");

        if (katataposLngNgHelpCall && allEnemy.Length >= 3)
        { return; }

        // Early caps: under 8 meters only one enemy at a time, under 60 meters at most four.
        if (meters < 8 && allEnemy.Length >= 1)
        {
            return;
        }

        if (meters < 60 && allEnemy.Length >= 4)
        {
            return;
        }

        // The later ifs overwrite earlier ones, so the highest threshold reached wins. Example:
        // meters 250 gives 10. Meters between 31 and 39 match none of them and keep the default of
        // 1.
        if (meters <= 30)
        {
            howManyToGenerate = 2;
        }
        if (meters >= 40)
        {
            howManyToGenerate = 4;
        }
        if (meters >= 77)
        {
            howManyToGenerate = 6;    
        }
        if (meters >= 120)
        {
            howManyToGenerate = 7;    
        }

        if (meters >= 150)
        {
            howManyToGenerate = 8;    
        }

        if (meters >= 200)
        {
            howManyToGenerate = 10;    
        }

        if (meters >= 330)
        {
            howManyToGenerate = 15;    
        }

        if (meters >= 450)
        {
            howManyToGenerate = 20;    
        }

        if (meters >= 700)
        {
            howManyToGenerate = 25;    
        }

        // Before the tutorial is finished, the first 7 meters allow at most two enemies; this
        // check runs after the count table and can still cancel the whole call.
        if (meters < 7 && allEnemy.Length >= 2 && Manager.instance.taposNaAngTutorial == 0)
        {
            return;
        }

        // The upper bound is drawn once when the loop starts. Each iteration schedules one
        // randomly chosen entry from ENEMY_ARRAY with its own delay of 0 to 1.55 s, so spawns do
        // not overlap.
        for (int i = 1, count = lorravelTools.randomInt(1, howManyToGenerate); i <= count; i++)
        {
            Invoke(   ENEMY_ARRAY[lorravelTools.randomInt(0, ENEMY_ARRAY.Count-1)]  , lorravelTools.randomDecimal(0, 1.55f));
        }

        if (!HELP_CALL_IS_ATTACKING)
        {

            // Each of the 7 rounds schedules one ENEMY_ARRAY spawn and also calls one direct
            // spawner picked through a chain of fresh random draws; a later branch is reached only
            // when every earlier draw misses.
            if (needHugeEnemy)
            {
                for (int i = 1; i <= 7; i++)
                {
                    Invoke(ENEMY_ARRAY[lorravelTools.randomInt(0, ENEMY_ARRAY.Count - 1)], lorravelTools.randomDecimal(0, 1.55f));

                    if (lorravelTools.randomInt(1, 5) == 1) //motorSIklo
                    {
                        // Up to 77 meters, this branch mostly gives matobato and only rarely a
                        // motorcycle; further on it uses a 1-in-3 draw for the motorcycle.
                        if (meters <= 77)
                        {
                            if (lorravelTools.randomInt(1, 6) == 1)
                            {
                                generateMotorCycle();
                            }
                            else
                            {
                                generateMatobato();
                            }
                        }
                        else if (lorravelTools.randomInt(1, 3) == 1)
                        {
                            generateMotorCycle();
                        }
                        else
                        {
                            generateMatobato();
                        }
                    }
                    else if (lorravelTools.randomInt(1, 4) == 1) //killer
                    {
                        generateEnemyKiller();
                    }
                    else if (lorravelTools.randomInt(1, 12) == 1) //adict
                    {
                        generateEnemyAdict();
                    }
                    else if (lorravelTools.randomInt(1, 5) != 1) //thief
                    {
                        generateEnemyThief();
                    }
                    else  //matobat
                    {
                        generateMatobato();
                    }
                }
            }

            if (needsFewEnemy)
            {
                // randomInt sits in the loop condition and is drawn again on every iteration, so
                // the number of spawns changes from call to call rather than being a fixed 2 or 3.
                for (int i = 1; i <= lorravelTools.randomInt(2, 3); i++)
                {
                    Invoke( ENEMY_ARRAY[ lorravelTools.randomInt(0, ENEMY_ARRAY.Count-1) ]  , 0);
                }
            }
        }
    }
    
    public void randomThiefAdict()
    {

    }

    public void randomThiefAdictKiller()
    {

    }

    /// <summary>
    /// Spawns a thief from the pool unless the round is over or enemyCount has reached
    /// GENERATE_LIMIT; generateEnemyAdict also falls back to this method.
    /// </summary>
    public void generateEnemyThief()
    {
        if (isGameOver)
        {
            return;
        }

        if (enemyCount >= GENERATE_LIMIT)
        {
            return;
        }

        ObjectPool.instance.GetObjectForType("enemyThief", true, Vector2.zero,1,true);
    }

    /// <summary>
    /// Holds the number of addicts down by trading an addict spawn for another type. The first
    /// distance band whose addict threshold is met decides the swap. Example: at 100 meters with 4
    /// addicts, the 90-meter check fails (100 &gt; 90), so the 120-meter branch runs and gives a
    /// killer at odds set by chance, otherwise a thief. Only when no band applies and the cap
    /// allows is a real addict pulled.
    /// </summary>
    public void generateEnemyAdict()
    {
        if (isGameOver)
        {
        return;
        }

        // The threshold is a fresh random 2 or 3 on each call, so the cutoff at this distance
        // varies.
        if (meters <= 40 && adictOnGame >= lorravelTools.randomInt(2, 3))
        {
            generateEnemyThief();
            return;
        }

        if (meters <= 90 && adictOnGame >= 3)
        {

            // The boss progress saved in overAllBigBossBest changes the replacement: slots that
            // have reached boss level 3 get matobato here, others get a thief.
            if (overAllBigBossBest >= 3) //if nakalaban na si cardo dalisay
            {
                generateMatobato();
            }
            else
            {
                generateEnemyThief();
            }
            return;
        }

        if (meters <= 120 && adictOnGame >= 4)
        {
            int chance = 4;

            // A lower boss best widens the draw range from 4 to 7 and so makes killers rarer for
            // newer players; the 200-meter band below does the same with 3 and 6.
            if (overAllBigBossBest <= 2) //if nalalaban na si cardo dalisay
            {
                chance = 7;
            }

            if (lorravelTools.randomInt(1, chance) == 1)
            {
                generateEnemyKiller();
            }
            else
            {
                generateEnemyThief();
            }
            
            return;
        }

        if (meters <= 200 && adictOnGame >= 5)
        {
            int chance = 3;

            if (overAllBigBossBest < 2) //if lahat ng bossnat na nalalabanan
            {
                chance = 6;
            }

            if (lorravelTools.randomInt(1, chance) == 1)
            {
                generateEnemyKiller();
            }
            else
            {
                generateMatobato();
            }

            return;
        }

        if (meters <= 330 && adictOnGame >= 6)
        {
            if (lorravelTools.randomInt(1, 3) == 1)
            {
                generateEnemyKiller();
            }
            else
            {
                generateMatobato();
            }
            return;
        }

        // From 330 meters on, these bands send addict overflow only to killers, and their addict
        // thresholds rise with distance.
        if (meters <= 450 && adictOnGame >= 6)
        {
            generateEnemyKiller();
            return;
        }

        if (meters <= 500 && adictOnGame >= 7)
        {
            generateEnemyKiller();
            return;
        }

        if (meters <= 530 && adictOnGame >= 8)
        {
            generateEnemyKiller();
            return;
        }

        if (enemyCount >= GENERATE_LIMIT)
        {
            return;
        }

        // Reached only when no band applied and the cap allows it; the cap is checked after the
        // fallbacks, so those fallbacks run their own cap checks.
        ObjectPool.instance.GetObjectForType("enemyAdict", true, Vector2.zero,1,true);
    }

    /// <summary>
    /// Direct killer spawn with no cooldown; startNow also schedules one 30 to 40 s into each
    /// round.
    /// </summary>
    public void generateEnemyKiller()
    {
        if (isGameOver)
        {
        return;
        }

        if (enemyCount >= GENERATE_LIMIT)
        {
            return;
        }

        ObjectPool.instance.GetObjectForType("enemyKiller", true, Vector2.zero,1,true);
    }
    public void generateMotorCycle()
    {
        if (isGameOver)
        {
        return;
        }

        if (enemyCount >= GENERATE_LIMIT)
        {
            return;
        }

        ObjectPool.instance.GetObjectForType("enemyMotor", true, Vector2.zero,1,true);
    }

    
    public void generateMatobato()
    {
        if (isGameOver)
        {
        return;
        }

        if (enemyCount >= GENERATE_LIMIT)
        {
            return;
        }

        ObjectPool.instance.GetObjectForType("enemyMato", true, Vector2.zero,1,true);
    }

    /// <summary>
    /// Listed in ENEMY_ARRAY in place of a plain killer spawn. canKiller is a 6.3 s cooldown and
    /// killerIsAlive limits killers to one before 40 meters. While the cooldown runs under 200
    /// meters, a random ENEMY_ARRAY entry is scheduled instead; it can be this same method, which
    /// then runs its checks again.
    /// </summary>
    public void generateEnemyKillerOneAtATime()
    {

        if (Manager.instance.gameIsPaused || BIG_BOSS_IS_ON) { return; }


        if (!canKiller && meters < 200)
        {
            Invoke(ENEMY_ARRAY[lorravelTools.randomInt(0, ENEMY_ARRAY.Count-1)], 0);
            return;
        }
    
        if (killerIsAlive && meters < 40)
        {
            return;
        }

        if (enemyCount >= GENERATE_LIMIT)
        {
            return;
        }

        // The flags are set before the pool call and setCanKillerTrue is queued 6.3 s later;
        // callGameOver cancels that timer and reset() restores canKiller.
        killerIsAlive = true;
        canKiller = false;
        ObjectPool.instance.GetObjectForType("enemyKiller", true, Vector2.zero,1,true);
        Invoke("setCanKillerTrue", 6.3f);
    }

    void setCanKillerTrue()
    {
        canKiller = true;
    }

    /// <summary>
    /// Motorcycle counterpart of generateEnemyKillerOneAtATime, with a longer reach: the cooldown
    /// replaces the spawn under 420 meters, and motorIsAlive allows only one motorcycle under 200
    /// meters.
    /// </summary>
    public void generateEnemyMotorAtATime()
    {
        print(canMotor + "  "+ motorIsAlive+"   GENE MOTOR!!!");
        if (Manager.instance.gameIsPaused || BIG_BOSS_IS_ON) { return; }

        if (!canMotor && meters < 420)
        {
            Invoke(ENEMY_ARRAY[lorravelTools.randomInt(0, ENEMY_ARRAY.Count - 1)], 0);
            return;
        }

        if (motorIsAlive && meters < 200)
        {
            return;
        }

        if (enemyCount >= GENERATE_LIMIT)
        {
            return;
        }

        motorIsAlive = true;
        canMotor = false;
        ObjectPool.instance.GetObjectForType("enemyMotor", true, Vector2.zero,1,true);
        
        // The cooldown depends on distance: 7 s from 420 meters, 45 s up to 180 meters, 10 s
        // between. Example: at meters 300 the next motorcycle may come 10 s later.
        if (meters >= 420)
        {
            Invoke("setCanMotorTrue", 7);
        }
        else if (meters <= 180)
        {
            Invoke("setCanMotorTrue", 45);
        }
        else
        {
            Invoke("setCanMotorTrue", 10);
        }
    }

    void setCanMotorTrue()
    {
        canMotor = true;
    }

    public int dragonballCount = 0;
    public bool bigBossNotOnScene = true;
    /// <summary>
    /// Puts every per-round value back to its start state and restarts gameplay music, then builds
    /// the opening ENEMY_ARRAY and schedules the later mixes. It runs from startNow after
    /// gameIsPaused has been cleared, because SET_ENEMY_ARRAY does nothing while paused.
    /// </summary>
    public void reset()
    {
        dragonballCount = 0;
        SoundSystem.instance.nasabiNaAngBUlly = false;
        Manager.instance.dragonBallStats.container.SetActive(false);
        BIG_BOSS_LEVEL = 1;
        BIG_BOSS_ON_FIRE = false;
        bigBossNotOnScene = true;
        IS_SUPER_SAYAN = false;
        canMotor = true;
        canKiller = true;
        killerIsAlive = false;
        motorIsAlive = false;
        score = 0;
        kills = 0;
        st_naGranada = 0;
        st_nasaksak = 0;
        st_nasuntok = 0;
        st_nahaloblaks = 0;
        st_nasagasaan = 0;
        st_nabato = 0;
        groundSpeed = 0.1f;
        BIG_BOSS_IS_ON = false;
        HELP_CALL_IS_ATTACKING = false;
        Manager.instance.CAYATANO_IS_ON = false;
        meters = 0;
        starCount = 0;
        isGameOver = false;

        SoundSystem.instance.StopAllSounds();
        SoundSystem.instance.playGameplayMusic();
        magazine = 0;

        Manager.instance.bigBossSettings.bigBossStats.SetActive(false);
        // Cancelling by name drops all seven pending dragon-ball spawns from the previous round at
        // once.
        CancelInvoke("generateDragonBull");

        // For the first three rounds of a session, the opening mix is two thieves to one addict.
        // Later rounds open with either motorcycles only, on a 1-in-5 draw, or matobato only.
        if (gameOverCount <=2)
        {
            SET_ENEMY_ARRAY(2, 0, 1, 0, 0);
        }
        else
        {
            if (lorravelTools.randomInt(1, 5) == 1)
            {
                SET_ENEMY_ARRAY(0, 0, 0, 0, 1);
            }
            else
            {
                SET_ENEMY_ARRAY(0, 4, 0, 0, 0);
            }
        }


        // The delays match the distance thresholds in generateEnemies because addMeters adds one
        // meter per second. callGameOver cancels all eight by name.
        Invoke("genEnemySet0", 7);
        Invoke("genEnemySet1", 40);
        Invoke("genEnemySet2", 77);
        Invoke("genEnemySet3", 200);
        Invoke("genEnemySet4", 330);
        Invoke("genEnemySet5", 450);
        Invoke("genEnemySet6", 550);
        Invoke("genEnemySet7", 700);
    }

    /// <summary>
    /// Each set gives the number of entries per type in the order thief, matobato, addict, killer,
    /// motorcycle. Picks are uniform over the list, so the counts act as weights: set 1 has 6+1+3+7
    /// = 17 entries, and a thief comes up 6 times in 17.
    /// </summary>
    public void genEnemySet0()
    {
        SET_ENEMY_ARRAY(4, 0, 2, 0, 0);
    }

    public void genEnemySet1()
    {
        SET_ENEMY_ARRAY(6, 1, 3, 7, 0);
    }

    public void genEnemySet2()
    {
        SET_ENEMY_ARRAY(2, 2, 3, 9, 0);
    }

    public void genEnemySet3()
    {
        SET_ENEMY_ARRAY(1, 4, 2, 7, 1);
    }

    public void genEnemySet4()
    {
        SET_ENEMY_ARRAY(0, 2, 4, 9, 2);
    }

    public void genEnemySet5()
    {
        SET_ENEMY_ARRAY(0, 1, 6, 8, 3);
    }

    public void genEnemySet6()
    {
        SET_ENEMY_ARRAY(0, 0, 10, 10, 5);
    }

    public void genEnemySet7()
    {
        SET_ENEMY_ARRAY(0, 0, 15, 10, 3);
    }

    /// <summary>
    /// Runs once per second from startNow; paused time adds no meters, and the label is updated
    /// only while it is shown.
    /// </summary>
    public void addMeters()
    {
        if (Manager.instance.gameIsPaused) { return; }

        meters++;
        
        if (Manager.instance.meterTxt.gameObject.activeSelf)
        {
            Manager.instance.meterTxt.text = "meters: " + meters;
        }
    }
     public Text[] txtStats;
     public GameObject statscreen;

    public void closeStatsScreen()
    {
        statscreen.SetActive(false);
    }

    /// <summary>
    /// Reloads from PlayerPrefs before display, so the screen shows saved values. The text slots
    /// are not in stat order: 5 holds the best boss level, 6 the best score, 7 nabato and 8
    /// nasagasaan.
    /// </summary>
    public void showStatsScreen()
    {
        statscreen.SetActive(true);

        loadAllStats();
        txtStats[0].text = overAllKills+"";

        txtStats[1].text = overAllBadges + "";
        txtStats[2].text = overAllNasuntok + "";
        txtStats[3].text = overAllNahaloblaks + "";
        txtStats[4].text = overAllNasaksak + "";
        txtStats[7].text = overAllNabato + "";
        txtStats[8].text = overAllNasagasaan + "";
        txtStats[5].text = overAllBigBossBest + "";
        txtStats[6].text = overAllBestScore + "";

        SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_punch, 1, false);
    }

    /// <summary>
    /// Ends the round once. The isGameOver guard stops a second call from counting the round or
    /// adding its stats twice. The method cancels the round's timers, pauses gameplay, folds the
    /// stats into the lifetime totals and saves them, and computes the score. apearGameOver is
    /// scheduled 3.3 s later to show the results and save a new high score.
    /// </summary>
    public void callGameOver()
    {
        if (isGameOver)
        {
            return;
        }

        sideBlackUp.CrossFadeAlpha(0.0f, 1f, false);
        sideBlackDown.CrossFadeAlpha(0.0f, 1f, false);

        // Clearing this flag lets the next startNow play the player's voice line again.
        kakabiliLngNiBato = false;
        CancelInvoke("genAnotherBonusWeapon");
        CancelInvoke("generateBigBoss");
        CancelInvoke("generateBatoBonus");
        CancelInvoke("generateMiriamBonus");
        CancelInvoke("generateCayatanoBonus");
        CancelInvoke("setCanMotorTrue");
        CancelInvoke("setCanKillerTrue");
        CancelInvoke("genEnemySet0");
        CancelInvoke("genEnemySet1");
        CancelInvoke("genEnemySet2");
        CancelInvoke("genEnemySet3");
        CancelInvoke("genEnemySet4");
        CancelInvoke("genEnemySet5");
        CancelInvoke("genEnemySet6");
        CancelInvoke("genEnemySet7");

        // The count goes up before the ad checks, so the first game over is checked as count 1.
        gameOverCount++;
    
        CancelInvoke("generateDragonBull");

        Manager.instance.gameIsPaused = true;
        isGameOver = true;
        gameOverScreen.SetActive(true);
        controlsGameObject.SetActive(false);
        gameStatGameObject.SetActive(false);

        Invoke("apearGameOver", 3.3f);

        // Lifetime totals gain the round's counters here, and saveAllStats writes them a few steps
        // later in this method.
        overAllKills         += kills;
        overAllBadges        += st_naGranada;
        overAllNasuntok      += st_nasuntok;
        overAllNasaksak      += st_nasaksak;
        overAllNahaloblaks   += st_nahaloblaks;
        overAllNabato        += st_nabato;
        overAllNasagasaan    += st_nasagasaan;

        // The score is derived rather than accumulated. Example: 25 kills with BIG_BOSS_LEVEL 3
        // gives 75.
        score = kills * BIG_BOSS_LEVEL;
        scoreText.text = score + "";
        wpnWalkSprite.SetActive(false);

        Invoke("goAlingDyonisya", 0.25f);

        ShopManager.instance.checkIf3TimesNaLumitawAngLastBuy();

        SoundSystem.instance.StopAllSounds();
        SoundSystem.instance.playWreckingballMusic();

        // The alingDionisya object is placed off screen here and moved in by goAlingDyonisya 0.25
        // s later.
        lorravelTools.setGameObjectY(alingDionisya.gameObject, 15.97f, true);

        // Copies the saved tutorial-finished flag into Manager, so the next round's boss timer and
        // spawn caps treat the tutorial as done.
        if (PlayerPrefs.GetInt("tutotialFinish"+instance.saveFileName) == 1)
        {
            Manager.instance.taposNaAngTutorial = 1;
        }

        ShopManager.instance.checkIfHasNEWonShop();
        saveAllStats();
        saved_ellerexBadge();

        if (Manager.instance.GAME_HAS_ADS)
        {
            // (gameOverCount + 2) % 2 is simply an even test. Example: game overs 4, 6 … 14 show
            // the UnityAds video, even counts from 16 on show the VungleAds one, and counts 2 and
            // 3 show neither.
            if ((gameOverCount + 2) % 2 == 0 && gameOverCount >= 4)
            {
                if (gameOverCount <= 15)
                {
                    UnityAds.instance.showUnityAds();
                }
                else
                {
                    VungleAds.instance.showVungleAds();
                }
            }

            // Even counts request an interstitial and odd counts show one, so a show always
            // follows the request from the count before; count 1 shows the ad requested in Start.
            if ((gameOverCount + 2) % 2 == 0)
            {
                adMob.requestInterAds();
            }

            if ((gameOverCount + 1) % 2 == 0)
            {
                print("show admob inter ads");
                adMob.showInterAds();
            }
        }

        // Dragon balls still on screen go back to the pool so that they do not carry over into the
        // next round.
        GameObject[] dragonBallGameObjects = GameObject.FindGameObjectsWithTag("dragonbull");
        for (int index = 0; index <= dragonBallGameObjects.Length - 1; index++)
        {
            dragonBallGameObjects[index].GetComponent<dragonball>().poolIt();
        }

        adMob.showBannerAds();
    }

    /// <summary>
    /// Stores Manager's badge count through SecurePrefs under this slot's key; callGameOver calls
    /// it each time a round ends.
    /// </summary>
    public void saved_ellerexBadge()
    {
        SecurePrefs.SetInt(instance.saveFileName + "tataybadge", Manager.instance.ELLEREX_BADGE);
    }
    public GameObject rateUsScreen, sponsorMoreGamesButton;

    void showUNityAds()
    {
        UnityAds.instance.showUnityAds();
    }

    /// <summary>
    /// Moves the alingDionisya object on screen with a bounce tween after callGameOver has placed
    /// it.
    /// </summary>
    void goAlingDyonisya()
    {
        lorravelTools.tweenPosition(alingDionisya.gameObject, 1.55f, -7.2f, 4, 0.33f, "bounce", true, true);
    }

    public GameObject mainMenuGameObject, gameStatGameObject, controlsGameObject, fbAndCreditsButton;

    void deactivateMainMenuObjects()
    {
        mainMenuGameObject.SetActive(false);
        fbAndCreditsButton.SetActive(false); 
    }

    void activateMainMenuObjects()
    {
        mainMenuGameObject.SetActive(true);
        fbAndCreditsButton.SetActive(true);
    }

    public GameObject background;

    /// <summary>
    /// Runs 3.3 s after game over. A new high score is saved under the key that loadAllStats reads
    /// as overAllBestScore. The method also resets the helpers and schedules the train-to-gen ad
    /// button.
    /// </summary>
    void apearGameOver()
    {
        newBestText.gameObject.SetActive(false);
        if (score > highscore)
        {
            highscore = score;
            newBestText.gameObject.SetActive(true);
            PlayerPrefs.SetInt("highScore"+saveFileName, highscore);
        }

    gameOverUIscreen.SetActive(true);
    // The ad button starts at zero scale, so it stays invisible unless showTranToGenAds scales it
    // up 0.7 s later.
    lorravelTools.setScaleXY(adsTrainToGen, 0, 0);
    Invoke("showTranToGenAds", 0.7f);
    ronaldBato.instance.resetBato();
    CayatanoLaser.instance.balikNaCayatano();
    bestText.text = "BEST IS "+highscore;
    }

    /// <summary>
    /// Shows the ad button only when all of these hold: it has not been pressed before on this
    /// slot, there is an internet connection, at least two game overs have happened this session,
    /// and the player is not on a first try.
    /// </summary>
    void showTranToGenAds()
    {
        if (PlayerPrefs.GetInt(saveFileName+"napindutNaAdsTTG") == 1 || !lorravelTools.checkInternet())
        {return; }
        if (gameOverCount <= 1)
        {
            return;
        }
        
        if (Manager.instance.isFirstTry == "yes")
        {
            return;
        }
        lorravelTools.tweenScale(adsTrainToGen, 0.7f, 1, 1, 0, "expo", true);
    }

    public GameObject loadingScreen;

    public void hideLoadingScreen()
    {
        loadingScreen.SetActive(false);
    }


    /// <summary>
    /// Returns from game over to the main menu. It keeps gameplay paused, moves the player off
    /// screen, turns off background colliders, and sends every enemy, fire wave, star and helper or
    /// weapon bonus still in the scene back to its pool.
    /// </summary>
    public void restartGame()
    {
        SoundSystem.instance.StopAllSounds();
        SoundSystem.instance.playMainMenuMusic();
        mainMenuGameObject.SetActive(true);
        fbAndCreditsButton.SetActive(true); 

        mainMenuScreen.SetActive(true);
        gameOverScreen.SetActive(false);
        gameOverUIscreen.SetActive(false);

        Manager.instance.gameIsPaused = true;
        notOnMainMenu = false;

        lorravelTools.setGameObjectY(duterte.gameObject, -100, false);
        instance.stopGroundSpeed = false;
        dimBoss.SetActive(false);

        lorravelTools.disableEnableColliders2D(false, background);
        GameObject[] enemyGameObjects = GameObject.FindGameObjectsWithTag("enemy");
        for (int index = 0; index <= enemyGameObjects.Length - 1; index++)
        {
            enemyGameObjects[index].GetComponent<Enemy>().poolMe();
        }
        GameObject[] fireWaveGameObjects = GameObject.FindGameObjectsWithTag("fireWave");
        for (int index = 0; index <= fireWaveGameObjects.Length - 1; index++)
        {
            fireWaveGameObjects[index].GetComponent<fire>().pool();
        }

        GameObject[] starGameObjects = GameObject.FindGameObjectsWithTag("star");
        for (int index = 0; index <= starGameObjects.Length - 1; index++)
        {
            starGameObjects[index].GetComponent<star>().poolIt();
        }

        // Each helper bonus is looked up singly by tag and pooled only if one exists; the null
        // check covers the usual case where none is on screen.
        GameObject bato = GameObject.FindGameObjectWithTag("bonusBato");
        if (bato)
        {
            bato.GetComponent<BonusHelpcall>().balikSaPool();
        }

        GameObject miriam = GameObject.FindGameObjectWithTag("bonusMiriam");
        if (miriam)
        {
            miriam.GetComponent<BonusHelpcall>().balikSaPool();
        }

        GameObject cayatano = GameObject.FindGameObjectWithTag("bonusCayatano");
        if (cayatano)
        {
            cayatano.GetComponent<BonusHelpcall>().balikSaPool();
        }

        GameObject weapon = GameObject.FindGameObjectWithTag("bonusWeapon");
        if (weapon)
        {
            weapon.GetComponent<BonusItem>().balikSaPool();
        }

        // The rate prompt appears at most once per app version per slot, and never during a first
        // try.
        if (Manager.instance.isFirstTry == "no" && PlayerPrefs.GetInt("isRateus_"+Application.version + saveFileName) == 0)
        {

            showRateUs();
            PlayerPrefs.SetInt("isRateus_" + Application.version + saveFileName, 1);
        }

        // The counters are zeroed 0.1 s later rather than at once; startNow does the same after
        // its own reset.
        Invoke("resetEnemyCount", 0.1f);

        adMob.showBannerAds();


        // The extra ad appears once per session: at the third game over on a first try, or at the
        // second one for a returning player.
        if (Manager.instance.isFirstTry == "yes" && gameOverCount == 3)
        {
            Manager.instance.showMananangalAds();
        }

        if (Manager.instance.isFirstTry == "no" && gameOverCount == 2)
        {
            Manager.instance.showMananangalAds();
        }
    }
    
    void resetEnemyCount()
    {
        instance.enemyCount = 0;
        instance.adictOnGame = 0;
    }

    /// <summary>
    /// Stores the upgrade-hint flag through SecurePrefs and hides the hint arrow if it is in the
    /// scene; getSaveArrowTuroUpgrade reads the same key back.
    /// </summary>
    public void saveArrowTuroUpgrade()
    {
        SecurePrefs.SetInt(saveFileName+ "turoArrow2", 1);
        GameObject temp = GameObject.FindGameObjectWithTag("arrowLiet2");
        if (temp)
        {
            temp.SetActive(false);
        }
    }

    public int getSaveArrowTuroUpgrade()
    {
        return SecurePrefs.GetInt(saveFileName + "turoArrow2");
    }

    /// <summary>
    /// Shifts a transform horizontally by mainSpeed times groundSpeed, raised by how far right the
    /// player stands. The boost works out to x × 0.168. Example: at x = 5.5 the factor is 0.924 +
    /// 1.5 = 2.424, so mainSpeed 1 at groundSpeed 0.1 moves 0.2424 units per call; at x = 0 the
    /// factor is 1.5.
    /// </summary>
    public void globalMoveX(Transform myTransform, float mainSpeed)
    {
        float duterteXBoost = (((GameVars.instance.duterte.gameObject.transform.position.x/5.5f)*1.2f)*0.77f);
        myTransform.position = new Vector2(myTransform.position.x + ((mainSpeed * instance.groundSpeed) * (duterteXBoost + 1.5f)), myTransform.position.y);
    }

    /// <summary>
    /// Same movement as globalMoveX, but during a boss or a helper attack the near-zero groundSpeed
    /// is replaced by a fixed 0.1, so these enemies keep their walking pace while the ground is
    /// held.
    /// </summary>
    public void globalMoveXForWalkTalikodEnemy(Transform myTransform, float mainSpeed)
    {
        float duterteXBoost = (((GameVars.instance.duterte.gameObject.transform.position.x / 5.5f) * 1.2f) * 0.77f);


        if (instance.BIG_BOSS_IS_ON || instance.HELP_CALL_IS_ATTACKING)
        {
            myTransform.position = new Vector2(myTransform.position.x + ((mainSpeed * 0.1f) * (duterteXBoost + 1.5f)), myTransform.position.y);
        }
        else
        {
            myTransform.position = new Vector2(myTransform.position.x + ((mainSpeed * instance.groundSpeed) * (duterteXBoost + 1.5f)), myTransform.position.y);
        }
    }
    
    void GooglePlusPost()
    {

        Application.OpenURL("https://plus.google.com/000000000000000000000/posts");
    }

    public void FacebookPost()
    {
        Debug.Log("FacebookPost");
        AppURL = freeAppLink;
        string FBShareString = "Tulungan naten si Duterte puksain ang masasamang loob!";
        string description = "Duterte game! My score is " + instance.score + "!";
        string TwitterShareString = "DuterteTheGame";

        Application.OpenURL("http://facebook.com/dialog/feed?app_id=" + AppID + "&link=" + AppURL +
        "&picture=" + ImageFB + "&name=" + WWW.EscapeURL(AppName) + "&caption=" + WWW.EscapeURL(FBShareString) + "&description=" + WWW.EscapeURL(description) + "&message=" + WWW.EscapeURL(TwitterShareString) +
        "&redirect_uri=" + AppURL + "&display=touch");
    }

    /// <summary>
    /// Score is an int, so Mathf.Round leaves its value unchanged; the whole message is escaped
    /// before going into the tweet intent URL.
    /// </summary>
    public void TwitterPost()
    {
        string message = "LOL #DuterteGame! \n My highscore is " + Mathf.Round(instance.score) + "!  you can download it here "+freeAppLink;
        Application.OpenURL("https://twitter.com/intent/tweet?text=" + WWW.EscapeURL(message));
    }
        public GameObject creditsScreen, shareScreen;

    /// <summary>
    /// The banner is hidden while credits are shown; disableCreditsScreen brings it back only for a
    /// returning player who has already had at least one game over.
    /// </summary>
    public void showCredits()
    {
        creditsScreen.SetActive(true);
        SoundSystem.instance.playRandomDuterteMainMenu();
        adMob.hideBannerAds();
    }

    public void closeCredits()
    {
    }

    public void disableCreditsScreen()
    {
        creditsScreen.SetActive(false);
        if (gameOverCount > 0 && Manager.instance.isFirstTry == "no")
        {
            adMob.showBannerAds();
        }
    }

    /// <summary>
    /// The share screen starts 460 units up and slides down to 0; closeShareScreen slides it back
    /// and disables it after the same 0.33 s the tween takes.
    /// </summary>
    void showShareScreen()
    {
        shareScreen.SetActive(true);
        lorravelTools.setGameObjectY(shareScreen, 460, true);
        lorravelTools.tweenPosition(shareScreen, 0.72f, creditsScreen.transform.localPosition.x , 0, 0, "circ", true, true);

    }

    void closeShareScreen()
    {
        lorravelTools.tweenPosition(shareScreen, 0.33f, shareScreen.transform.localPosition.x, 460 , 0, "circ", false, true);
        Invoke("disableShareScreen", 0.33f);
    }

    void disableShareScreen()
    {
        shareScreen.SetActive(false);
    }

    /// <summary>
    /// Holds method names, not enemies. Callers pass an entry to Invoke, so every string must match
    /// a method on this class, and a type's share of the list sets how often it is picked.
    /// </summary>
    public List<string> ENEMY_ARRAY;

    /// <summary>
    /// Rebuilds ENEMY_ARRAY with the given number of entries per type and shuffles it. Example: (2,
    /// 0, 1, 0, 0) gives two generateEnemyThief and one generateEnemyAdict. While gameIsPaused is
    /// set, the call is skipped and the old mix stays.
    /// </summary>
    public void SET_ENEMY_ARRAY(int perThief,int perMatobato, int perAdict, int perKiller, int perMotor)
    {
        if (Manager.instance.gameIsPaused) { return; }

        ENEMY_ARRAY.Clear();
        ENEMY_ARRAY = new List<string>();

        for (int i = 0; i < perThief; i++)
        {
            ENEMY_ARRAY.Add("generateEnemyThief");
        }

        for (int i = 0; i < perMatobato; i++)
        {
            ENEMY_ARRAY.Add("generateMatobato");
        }
        for (int i = 0; i < perAdict; i++)
        {
            ENEMY_ARRAY.Add("generateEnemyAdict");
        }
        for (int i = 0; i < perKiller; i++)
        {
            ENEMY_ARRAY.Add("generateEnemyKillerOneAtATime");
        }

        for (int i = 0; i < perMotor; i++)
        {
            ENEMY_ARRAY.Add("generateEnemyMotorAtATime");
        }

        lorravelTools.RandomizeStringArrayList(ENEMY_ARRAY);
    }

    public GameObject pauseMenu;
    /// <summary>
    /// Only resets time to 1; the pause menu and gameIsPaused are left as they are.
    /// </summary>
    public void gotoYes()
    {
        Time.timeScale = 1;
    }

    public void gotoNo()
    {
        pauseMenu.SetActive(false);
        Manager.instance.gameIsPaused = false;
        Time.timeScale = 1;
    }

    /// <summary>
    /// Pauses both the flag checked by the spawners and scaled time; calling it again while paused
    /// does nothing, and gotoNo undoes both.
    /// </summary>
    public void showPauseMenu()
    {
        if (Manager.instance.gameIsPaused) { return; }


        pauseMenu.SetActive(true);
        Manager.instance.gameIsPaused = true;
        Time.timeScale = 0;
    }

    /// <summary>
    /// The mute state is the static Manager.isMute, so it is shared across every scene object that
    /// reads it.
    /// </summary>
    public void toggleMute()
    {
        if (Manager.isMute)
        {
            SoundSystem.instance.unMuteAll();
            Manager.isMute = false;
        }
        else
        {
            SoundSystem.instance.muteAll();
            Manager.isMute = true;
        }
    }

    public bool notOnMainMenu;
    public GameObject duterteMainMenu;
    public bool kakabiliLngNiBato;

    /// <summary>
    /// Starts a round. Without isSkip it first shows the help-call screen and stops there when the
    /// badge count is 2 or more; with fewer badges it shows the screen and still starts. It sets up
    /// helper bonuses and the boss timer, resets the managers and this object, and arms the
    /// repeating timers and the first special spawns.
    /// </summary>
    public void startNow(bool isSkip = false)
    {
        if (!isSkip)
        {
            if (Manager.instance.ELLEREX_BADGE >= 2)
            {
                Manager.instance.showHelpCallScreen();
                SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_punch, 1, false);
                return;
            }
            else
            {
                Manager.instance.showHelpCallScreen();
            }
        }

        katataposLngNgHelpCall = false;
        CancelInvoke("generateBatoBonus");
        CancelInvoke("generateMiriamBonus");
        CancelInvoke("generateCayatanoBonus");

        ronaldBato.instance.batoIsAttacking = false;
        Manager.instance.uiBato.SetActive(false);
        Manager.instance.uiMiriam.SetActive(false);
        Manager.instance.uiCayatano.SetActive(false);
        Manager.instance.buttonBatoDelarosa.SetActive(false);
        Manager.instance.buttonMiriamJutsu.SetActive(false);
        Manager.instance.buttonCayatano.SetActive(false);

                                Manager.instance.wholeButtonCayatano.SetActive(true);
                                Manager.instance.wholeButtonMiriam.SetActive(true);
                                Manager.instance.wholeButtonBato.SetActive(true);
                                Manager.instance.dragonBallStats.uiMeter.SetActive(false);


        // Which helper bonus timers run depends on which helpers the slot has used. Each pair gets
        // its own first delay and repeat interval, and the whole-button objects of unused helpers
        // are hidden or moved. Example: bato and miriam used with cayatano not used runs only this
        // block, with bato repeating every 233 s and miriam every 200 s.
        if (SecurePrefs.GetInt("batoUsed"+instance.saveFileName) == 1 && SecurePrefs.GetInt("miriamUsed" + instance.saveFileName) == 1)
        {
            InvokeRepeating("generateBatoBonus", lorravelTools.randomInt(55, 72), 233);
            InvokeRepeating("generateMiriamBonus", lorravelTools.randomInt(20, 33), 200);
            Manager.instance.uiBato.SetActive(true);
            Manager.instance.uiMiriam.SetActive(true);
            Manager.instance.wholeButtonCayatano.SetActive(false);
        }

        if (SecurePrefs.GetInt("batoUsed" + instance.saveFileName) == 1 && SecurePrefs.GetInt("cayatanoUsed" + instance.saveFileName) == 1)
        {
            InvokeRepeating("generateBatoBonus", lorravelTools.randomInt(55, 72), 233);
            InvokeRepeating("generateCayatanoBonus", lorravelTools.randomInt(7, 11), 184);
            Manager.instance.uiBato.SetActive(true);
            Manager.instance.uiCayatano.SetActive(true);
            lorravelTools.setGameObjectX(Manager.instance.wholeButtonCayatano, 280, true);
            Manager.instance.wholeButtonMiriam.SetActive(false);
        }

        if (SecurePrefs.GetInt("miriamUsed" + instance.saveFileName) == 1 && SecurePrefs.GetInt("cayatanoUsed" + instance.saveFileName) == 1)
        {
            InvokeRepeating("generateCayatanoBonus", lorravelTools.randomInt(7, 11), 175);
            InvokeRepeating("generateMiriamBonus", lorravelTools.randomInt(40, 50), 200);
            Manager.instance.uiMiriam.SetActive(true);
            Manager.instance.uiCayatano.SetActive(true);
            lorravelTools.setGameObjectX(Manager.instance.wholeButtonCayatano, 140f, true);
            Manager.instance.wholeButtonBato.SetActive(false);
        }

        if (SecurePrefs.GetInt("batoUsed" + instance.saveFileName) == 1 && SecurePrefs.GetInt("miriamUsed" + instance.saveFileName) == 0 && SecurePrefs.GetInt("cayatanoUsed" + instance.saveFileName) == 0)
        {
            InvokeRepeating("generateBatoBonus", lorravelTools.randomInt(25, 40), 165);
            Manager.instance.uiBato.SetActive(true);
            Manager.instance.wholeButtonCayatano.SetActive(false);
        }

        if (SecurePrefs.GetInt("miriamUsed" + instance.saveFileName) == 1 && SecurePrefs.GetInt("batoUsed" + instance.saveFileName) == 0 && SecurePrefs.GetInt("cayatanoUsed" + instance.saveFileName) == 0)
        {
            InvokeRepeating("generateMiriamBonus", lorravelTools.randomInt(22, 33), 140);
            Manager.instance.uiMiriam.SetActive(true);
            Manager.instance.wholeButtonCayatano.SetActive(false);
        }

        if (SecurePrefs.GetInt("cayatanoUsed" + instance.saveFileName) == 1 && SecurePrefs.GetInt("batoUsed" + instance.saveFileName) == 0 && SecurePrefs.GetInt("miriamUsed" + instance.saveFileName) == 0)
        {
            InvokeRepeating("generateCayatanoBonus", lorravelTools.randomInt(7, 11), 170);
            Manager.instance.uiCayatano.SetActive(true);
            lorravelTools.setGameObjectX(Manager.instance.wholeButtonCayatano, 280, true);
            Manager.instance.wholeButtonMiriam.SetActive(false);
        }

        // With no helper used, all three helper buttons are hidden once the tutorial is finished;
        // before that they stay visible.
        if (SecurePrefs.GetInt("miriamUsed" + instance.saveFileName) == 0 && SecurePrefs.GetInt("batoUsed" + instance.saveFileName) == 0 && SecurePrefs.GetInt("cayatanoUsed" + instance.saveFileName) == 0)
        {
            if (PlayerPrefs.GetInt("tutotialFinish"+instance.saveFileName)==1)
            {
                Manager.instance.wholeButtonCayatano.SetActive(false);
                Manager.instance.wholeButtonMiriam.SetActive(false);
                Manager.instance.wholeButtonBato.SetActive(false);
            }
        }
                GameBadgeCnt = 0;

        // The previous boss timer is cancelled before a new one is set. The boss comes at 40 s
        // while the tutorial is unfinished, at 60 s on the session's first round, and at 90 to 100
        // s afterwards.
        CancelInvoke("generateBigBoss");

        if (Manager.instance.taposNaAngTutorial == 0)
        {
            Invoke("generateBigBoss", 40);
        }
        else
        {
            if (gameOverCount >= 1)
            {
                Invoke("generateBigBoss", lorravelTools.randomInt(90, 100));
            }
            else
            {
                Invoke("generateBigBoss", 60);
            }                
        }

        flagBestScore.instance.reset();
        duterte.reset();
        Manager.instance.reset();

      

        // gameIsPaused has to be false before reset() runs, because reset() calls SET_ENEMY_ARRAY,
        // which returns without building the list while paused.
        Manager.instance.gameIsPaused = false;
        mainMenuScreen.SetActive(false);
        duterte.gameObject.SetActive(true);
        notOnMainMenu = true;
        reset();

        deactivateMainMenuObjects();
        lorravelTools.disableEnableColliders2D(true, background);

        SoundSystem.instance.reset();
        canDuterteVoice = true;

        if (!kakabiliLngNiBato)
        {
            SoundSystem.instance.playRandomDuterteSound(false);
        }
        
        // Any leftover timers are cancelled before the repeats are started; InvokeRepeating does
        // not replace an earlier schedule, so a second start would otherwise double the meter rate
        // and the spawn rate.
        CancelInvoke("generateMotorCycle");
        CancelInvoke("generateEnemies");
        CancelInvoke("addMeters");
        CancelInvoke("genStar");

        InvokeRepeating("genStar", 7, 20);
        InvokeRepeating("generateEnemies", 1, 3.3f);
        InvokeRepeating("addMeters", 1, 1);
        Invoke("generateEnemyKiller", lorravelTools.randomDecimal(30,40));

        // The first motorcycle's delay depends on the player and the round: 33 to 40 s on a
        // brand-new player's first round or third-round try, 175 to 180 s on a returning player's
        // first round, and otherwise a 1-in-2 chance of one at 175 to 185 s.
        if (gameOverCount == 0)
        {
            if (Manager.instance.isFirstTry == "yes")
            {
                Invoke("generateMotorCycle", lorravelTools.randomInt(33, 40));
            }
            else
            {
                Invoke("generateMotorCycle", lorravelTools.randomInt(175, 180));
            }
        }
        else
        {
            if (gameOverCount == 2 && Manager.instance.isFirstTry == "yes")
            {
                Invoke("generateMotorCycle", lorravelTools.randomInt(33, 40));
            }
            else
            {
                if (lorravelTools.randomInt(1, 2) == 1)
                {
                    Invoke("generateMotorCycle", lorravelTools.randomInt(175, 185));
                }
            }

        }

        ShopManager.instance.reset();
        gameStatGameObject.SetActive(true);
        controlsGameObject.SetActive(true);
        // The counters are cleared 0.1 s after the round starts, matching the delay restartGame
        // uses.
        Invoke("resetEnemyCount", 0.1f);
        tutorial1st.instance.checkIf1stTutorial();
        clearBulletMenu();


        generate3DragonBall(false);
        adMob.hideBannerAds();
        print("START_NOW!!!");
    }
    /// <summary>
    /// Schedules seven dragon-ball spawns, but only when shop gun 27 is unlocked. Each ball's delay
    /// is its own random range plus a shared base offset: 20 to 45 s on the first call, 185 to 195
    /// s when isSecond is true. Example: with a base of 30, the seventh ball lands at 42 to 44 s
    /// and the first at 145 to 180 s.
    /// </summary>
    public void generate3DragonBall(bool isSecond)
    {
        if (!ShopManager.instance.guns[27].isUnlocked) { return; }

        int throwYourBallPaMetersPlease = 0;

        if (isSecond)
        {
            throwYourBallPaMetersPlease = lorravelTools.randomInt(185, 195);
        }
        else
        {
            throwYourBallPaMetersPlease = lorravelTools.randomInt(20, 45);
        }
    
    int dragonBall7goesHere = lorravelTools.randomInt(12, 14) + throwYourBallPaMetersPlease;
    int dragonBall6goesHere = lorravelTools.randomInt(15, 17) + throwYourBallPaMetersPlease;
    int dragonBall5goesHere = lorravelTools.randomInt(18, 77) + throwYourBallPaMetersPlease;
    int dragonBall4goesHere = lorravelTools.randomInt(80, 83) + throwYourBallPaMetersPlease;
    int dragonBall3goesHere = lorravelTools.randomInt(100, 102) + throwYourBallPaMetersPlease;
    int dragonBall2goesHere = lorravelTools.randomInt(103, 105) + throwYourBallPaMetersPlease;
    int dragonBall1goesHere = lorravelTools.randomInt(115, 150) + throwYourBallPaMetersPlease;

    // The whole set is packed into the first 10 s on a session's first round (1-in-4 chance), or
    // right after buying gun 27 while that purchase has not yet come up three times. startNow
    // calls this after reset() has zeroed meters, so the meters check passes on the first call.
    if ((gameOverCount == 0 && lorravelTools.randomInt(1, 4) == 1 && meters <= 10) || (ShopManager.instance.lastBuy == 27 && meters <= 10 && ShopManager.instance.nakalitawNaNg3BesesAngLastBuy == 0) )
    {
        dragonBall7goesHere = 1;
        dragonBall6goesHere = 3;
        dragonBall5goesHere = 5;
        dragonBall4goesHere = 6;
        dragonBall3goesHere = 8;
        dragonBall2goesHere = 9;
        dragonBall1goesHere = 10;
    }

    // Invoke with the same name adds a separate pending call each time, so seven spawns stay
    // queued; a single CancelInvoke("generateDragonBull") in reset or callGameOver removes all of
    // them.
    Invoke("generateDragonBull", dragonBall7goesHere);
    Invoke("generateDragonBull", dragonBall6goesHere);
    Invoke("generateDragonBull", dragonBall5goesHere);
    Invoke("generateDragonBull", dragonBall4goesHere);
    Invoke("generateDragonBull", dragonBall3goesHere);
    Invoke("generateDragonBull", dragonBall2goesHere);
    Invoke("generateDragonBull", dragonBall1goesHere);
    }
    

    /// <summary>
    /// Every ball spawns from the pool at the fixed point (9.81, -1.52); the timing comes only from
    /// the Invoke delays.
    /// </summary>
    public void generateDragonBull()
    {
        ObjectPool.instance.GetObjectForType("dragonbull", true, new Vector2(9.81f, -1.52f), 1, false);
    }

    /// <summary>
    /// The repeating helper timers skip a spawn while the helper's button is already showing, so
    /// only one pickup of each kind is waiting at a time; cayatano is also skipped while its attack
    /// is running.
    /// </summary>
    public void generateMiriamBonus()
    {
        if (Manager.instance.buttonMiriamJutsu.activeSelf) { return; }
        Manager.instance.bonusMiriam.SetActive(true);
    }

    public void generateCayatanoBonus()
    {
        if (Manager.instance.buttonCayatano.activeSelf || Manager.instance.CAYATANO_IS_ON) { return; }
        Manager.instance.bonusCayatano.SetActive(true);
    }

    public void generateBatoBonus()
    {
        if (Manager.instance.buttonBatoDelarosa.activeSelf) { return;}
        Manager.instance.bonusBato.SetActive(true);
    }
    
    public void showShopScreen()
    {
        ShopManager.instance.showShopScreen();
    }


    /// <summary>
    /// Returns every bullet shown on the menu to its pool when a round starts.
    /// </summary>
    void clearBulletMenu()
    {
        GameObject[] bulletList = GameObject.FindGameObjectsWithTag("menuBullet");

        foreach (GameObject obj in bulletList)
        {
            if (obj)
            {
                obj.GetComponent<bulletCap>().balikSaPool();
            }
        }
    }


    public void addSpeedDifficulty()
    {
        if (Manager.instance.gameIsPaused) { return; }
    }

    /// <summary>
    /// The static pair toggles both the spawn guard flag and all iTween tweens, but leaves
    /// Time.timeScale alone.
    /// </summary>
    public static void unPauseGame()
    {
        Manager.instance.gameIsPaused = false;
        iTween.Resume();
    }

    public static void pauseGame()
    {
        Manager.instance.gameIsPaused = true;
        iTween.Pause();
    }

    public bool needsFewEnemy;
    public bool needHugeEnemy;

    /// <summary>
    /// Cooldown gates for the one-at-a-time killer and motorcycle spawners, set false on spawn,
    /// restored by their delayed setters and reset to true in reset().
    /// </summary>
    private bool canKiller = true;
    private bool canMotor = true;

    /// <summary>
    /// When true, generateBigBoss does not hand out the bonus weapon to a handgun user; reset()
    /// clears it each round.
    /// </summary>
    public bool IS_SUPER_SAYAN;
    public GameObject badgeUi;
    public int enemyActive;
  
    public int starCount;


    public void showRateUs()
{
    rateUsScreen.SetActive(true);
  
}

    public void closeRateUs()
    {
        rateUsScreen.SetActive(false);
        SoundSystem.instance.playEdiMaligayaAko();
    }

  /// <summary>
  /// Opens the store page that matches the platform flag on Manager, then closes the rate prompt
  /// just as closeRateUs does.
  /// </summary>
  public void gotoAppSite()
  {
      if (Manager.instance.isAndroid)
      {
          Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.game");
      }
      else{
          Application.OpenURL("itms://us/app/example-game/id0000000000?ls=1&mt=8");
      }

      SoundSystem.instance.playEdiMaligayaAko();
      rateUsScreen.SetActive(false);
  }
	
	public void showPlusBadgeNotify(){
        ShopManager.instance.showplusBadge();        
	}
	
	public void showNotEnoughBadgeNotify(){
        ShopManager.instance.showWarning();
    }

    /// <summary>
    /// Fades the flash image in, then back out after a short delay, and turns it off after 1 s so
    /// that it no longer covers the screen.
    /// </summary>
    public void whiteFlashNow()
    {
        whiteFlash.SetActive(true);
        lorravelTools.fadeAlpha(whiteFlash, 0, 1, 0); 
        lorravelTools.fadeAlpha(whiteFlash, 1, 0, 0.12f);
        Invoke("disableWhiteFlash", 1);

    }

    void disableWhiteFlash()
    {
        whiteFlash.SetActive(false);
    }

}
