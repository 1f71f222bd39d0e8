/*
 * Holds the singleton game state and UI: badge currency, ad and tutorial flags, HUD texts,
 * assorted screens and links to store pages. Awake sets the static instance and the SecurePrefs
 * keys, and Start then loads the saved badge count and flags. Each unpaused frame, Update
 * refreshes the ammo, kill and star texts. When the magazine is empty outside super-sayan and
 * while isHavingKameHameWave is false, it schedules genAnotherBonusWeapon after a delay worked out
 * from the current gun's shop magazine and then equips the handgun. updateDragonBallStat switches
 * to super-sayan once seven balls are collected.
 */
using UnityEngine;
using UnityEngine.UI;

using GoogleMobileAds.Api;

public class Manager : MonoBehaviour {


    public bool IS_IOS;
	public bool isAndroid;
    public static Manager instance = null;

	public int taposNaAngTutorial;

    public bool hasInternetConnection;

    public string isFirstTry = "yes";

	public GameObject INAPP_SCREEN;

    void Awake()
    {
        // Set in Awake so that Start methods, which Unity runs after the Awake calls of the loaded
        // scene, can already reach Manager.instance.
        instance = FindObjectOfType(typeof(Manager)) as Manager;
        
        // The keys must be in place before any SecurePrefs read, including the badge load in
        // Start.
        SecurePrefs.keys = new string[5]
        {
            "KEY_PLACEHOLDER_1",
            "KEY_PLACEHOLDER_2",
            "KEY_PLACEHOLDER_3",
            "KEY_PLACEHOLDER_4",
            "KEY_PLACEHOLDER_5"
        };

    }
    public Text ammoCountTxt;
    public Text killsCountTxt;
    public GameObject commercialBreak;
    public GameObject bonusWeapon;
    public GameObject bonusMiriam;
    public GameObject bonusBato;
    public GameObject bonusCayatano;
    public GameObject bigBoss;



    public Text versionText;

    public static bool isMute;
    public void updateDragonBallStat()
    {
        dragonBallStats.container.SetActive(true);


        // All balls are hidden first and then the first dragonballCount are shown; with a count of
        // 3 only balls[0] to balls[2] end up active.
        for (int l = 0; l <= dragonBallStats.balls.Length - 1; l++)
        {
            dragonBallStats.balls[l].SetActive(false);
        }
        for (int l = 0; l <= GameVars.instance.dragonballCount - 1; l++)
        {
            dragonBallStats.balls[l].SetActive(true);
        }
		if(GameVars.instance.dragonballCount >= 7)
		{
			turnOnSuperSayan();
		}
    }

	public void turnOnSuperSayan()
	{
		dragonBallStats.container.SetActive(false);

		// An active bonus weapon item is sent back through its BonusItem. The cancel methods on
		// GameVars and duterte run, and this Manager's own pending genAnotherBonusWeapon is
		// dropped, so no bonus weapon is left queued when super-sayan starts.
		GameObject bonusItemWeapon = GameObject.FindGameObjectWithTag ("bonusWeapon");


		if (bonusItemWeapon) {
			bonusItemWeapon.GetComponent<BonusItem>().balikSaPool();
		}
		GameVars.instance.cancelGenAnotherBonusWepon ();
		GameVars.instance.duterte.cancelGenBonusWeapon ();
		CancelInvoke ("genAnotherBonusWeapon");
		dragonBallStats.uiMeter.SetActive (true);
		// The meter starts full, and the UI meter is shrunk to 0.05 scale so the elastic tween can
		// grow it back.
		GameVars.instance.duterte.sayanMeter.fillAmount = 1;
		lorravelTools.setScaleXY (dragonBallStats.uiMeter, 0.05f, 0.05f);
		lorravelTools.tweenScale (dragonBallStats.uiMeter, 1.55f, 0.533f, 0.45f, 0.01f, "elastic", true);
	}

	void Start ()
	{
        // The badge balance is kept under a key prefixed with the save file name; addBadge and
        // UNLOCK_CAYATANO change it and then save through GameVars.saved_ellerexBadge.
        ELLEREX_BADGE = SecurePrefs.GetInt(GameVars.instance.saveFileName + "tataybadge" );
		print ("tataybadge " + ELLEREX_BADGE);

		// Checked only once per run, and nothing in this class sets hasInternetConnection back to
		// false.
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			hasInternetConnection = true;
			Debug.Log("Has Internet Connection...");
		}

		taposNaAngTutorial = PlayerPrefs.GetInt("tutotialFinish" + GameVars.instance.saveFileName);

		// Reads the flag that InAppPurchase.setToRemoveAds writes, so a past purchase keeps ads
		// off.
		if(PlayerPrefs.GetInt("SAVE_DATA_NO_ADS") == 1)
		{
			GAME_HAS_ADS = false;
		}

		versionText.text = "v" + Application.version;

		instance.IS_IOS = false;
	}
	public void UNLOCK_CAYATANO()
	{
		// The unlock costs 300 badges. With fewer, a warning shows and nothing is spent; with 450,
		// the balance drops to 150 and the unlock flag is saved.
		if(ELLEREX_BADGE < 300)
		{
			print("walang pera cayatano buy... ");
			ShopManager.instance.showWarning();
			return;
		}
		ELLEREX_BADGE -= 300;
		GameVars.instance.saved_ellerexBadge();
		PlayerPrefs.SetInt(GameVars.instance.saveFileName + "cayatanoUnlocked", 1);
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_buyShop, 1f, false);
		cayatanoLockScreen.SetActive(false);
	}
    public void showHelpCallScreen()
    {
        helpCallScreen.SetActive(true);
    }
    public void skipHelpCallScreen()
    {
        GameVars.instance.startNow(true);
        helpCallScreen.SetActive(false);
    }

    void Update()
    {
	    // Escape, which Unity also reports for the Android back button, opens the exit screen even
	    // while paused because the pause check comes after it.
	    if (Input.GetKeyDown(KeyCode.Escape))
	    {
                exitGameScreen.SetActive(true);
	    }
        

        

		if(gameIsPaused)return;
        string tempAmmoString = "";
        // Infinite magazines show ∞, but super-sayan blanks the ammo text whatever the count is.
        if(GameVars.instance.isInfiniteMagazine)
        {
            tempAmmoString = "∞";
        }else
        {
            tempAmmoString = string.Empty + GameVars.instance.magazine;

        }

        ammoCountTxt.text = tempAmmoString;
		if(GameVars.instance.IS_SUPER_SAYAN)
		{
			ammoCountTxt.text = string.Empty;

		}

        killsCountTxt.text = string.Empty + GameVars.instance.kills;
		starText.text = string.Empty + GameVars.instance.starCount;

        if(GameVars.instance.magazine <= 0 && GameVars.instance.isInfiniteMagazine == false
		   && !GameVars.instance.IS_SUPER_SAYAN && !GameVars.instance.duterte.isHavingKameHameWave)
        {
            // During a boss fight the bonus weapon is spawned at once. Otherwise a delay is worked
            // out and any earlier pending genAnotherBonusWeapon is replaced by a new one.
            if (GameVars.instance.BIG_BOSS_IS_ON)
            {
                genAnotherBonusWeapon();
            }
            else
            {
			float newMagazine;
			// The base delay in seconds is a fraction of the current gun's shop magazine; a
			// 40-round gun at 0.25 gives 10.
			if(GameVars.instance.magazine >= 100)
			{
				newMagazine = ShopManager.instance.guns[GameVars.instance.weaponKind].magazine 
					*  0.33f;
			}else
			{
				newMagazine = ShopManager.instance.guns[GameVars.instance.weaponKind].magazine 
				* 0.25f;
			}

			if(GameVars.instance.magazine >= 120)
			{
				newMagazine = 70f;

			}

			
			// Floors raise short delays: at least 10 for automatic or one-shot guns and from 45
			// meters on, at least 12 from 250 meters on.
			if(GameVars.instance.isAutomaticRifle || GameVars.instance.isOneShoot)
			{
                if (newMagazine < 10)
                {
                    newMagazine = 10f;
                }
			}

			
			if(GameVars.instance.meters >= 45)
			{
                if (newMagazine < 10)
                {
					newMagazine = 10f;
                }
			}
            if (GameVars.instance.meters >= 250)
            {
                if (newMagazine < 12)
                {
                    newMagazine = 12f;
                }
            }

			// These overrides run in order and the last match wins: ice gun 23, a handgun other
			// than the main one 0, bomb 10, bazooka 45, sniper 45.
			if(GameVars.instance.isIceGun)
			{
					newMagazine = 23f;
			}
			if(GameVars.instance.isUsingMainHandgun == false && GameVars.instance.isHandgun)
			{
				newMagazine = 0;
			}
			if(GameVars.instance.isWeaponBomb)
			{
					newMagazine = 10f;
			}

            if (GameVars.instance.isBazooka)
            {
                    newMagazine = 45f;
            }
            if (GameVars.instance.isSniper)
            {
                    newMagazine = 45f;
            }
            
            cancelGenBonusWeapon();
            // The Invoke delay is one second less than the computed value, so 10 waits 9 s and 45
            // waits 44 s.
            Invoke("genAnotherBonusWeapon", newMagazine - 1);
            }

            // Runs on every frame this empty-magazine condition holds, whichever branch ran above.
            GameVars.instance.duterte.equipedHandGun();
        }
    }
    
    public void exitApp()
    {
        Application.Quit();
        print("app exit...");
    }
    public void hideExitScreen()
    {
        exitGameScreen.SetActive(false);
    }

    public void cancelGenBonusWeapon()
    {
        CancelInvoke("genAnotherBonusWeapon");
    }
    public void genAnotherBonusWeapon()
    {
		GameVars.instance.duterte.genAnotherBonusWeapon();
    }

    public void reset()
    {
        CancelInvoke("genAnotherBonusWeapon");
    }

    public void showMananangalAds()
    {
        // Skipped for good once gotoMananggalAppSite has saved this flag as 1.
        if (PlayerPrefs.GetInt(GameVars.instance.saveFileName + "_manananggalAds") == 1) return;
        manananggalAdsScreen.SetActive(true);
		lorravelTools.setGameObjectY (manananggalAdsScreen, 500);
        lorravelTools.tweenPosition(manananggalAdsScreen, 0.33f, manananggalAdsScreen.transform.localPosition.x, 
			0, 0, "expo", true, true, "none");
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_punch);
    }
    public void closeMananagalAds()
    {
        manananggalAdsScreen.SetActive(false);
    }

    public void gotoMananggalAppSite()
    {
        PlayerPrefs.SetInt(GameVars.instance.saveFileName + "_manananggalAds", 1);
        Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.nightcreaturegame");
        closeMananagalAds();
    }

    public void gotoProVersion()
    {
        Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.shootergameAdFree");
    }

    public void openEllerexPage()
    {
        Application.OpenURL("http://www.facebook.com/example-games-page/");
    }

    public void hideBannerAds()
    {
        print("bannerAdHide");
    }

    public void moregames()
    {
		if(isAndroid){
	        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.traingame");
		}else
		{
			Application.OpenURL("https://itunes.apple.com/ph/developer/example-developer/id000000000");
		}
    }

    public void watchAdsReward()
    {
        // Adds 3 badges in memory; unlike addBadge, no save through GameVars follows.
        instance.ELLEREX_BADGE += 3;
    }
    
    [System.Serializable]
    public class BigBossSettings
    {
        public GameObject bigBossStats;
        public GameObject bigBossNameTxt;
        public Text bigbossLevelTxt;
        public GameObject bigbossUILine;
        public Image healthBarFill;
        public GameObject healthBar;
    }

    [System.Serializable]
    public class DragonBallStat
    {
        public GameObject[] balls;
        public GameObject container;
        public GameObject uiMeter;
    }
    [System.Serializable]
    public class UIWaeponCounter
    {
        public GameObject littleBullet;
        public GameObject rifleBullet;
        public GameObject shotgunBullet;
        public GameObject bazookaRocket;
        public GameObject grenade;
        public GameObject iceBomb;
        public GameObject fireBomb;
    }

    public UIWaeponCounter uiweaponCounter;
    public Text meterTxt;

	public void gotoTrainToGensan()
	{
		Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.traingame");
		PlayerPrefs.SetInt(GameVars.instance.saveFileName + "napindutNaAdsTTG", 1);
	}

	public void addBadge(int val)
	{
        // Each badge change is saved right away through GameVars.
        ELLEREX_BADGE += val;
        GameVars.instance.saved_ellerexBadge();
	}


	public void showInAppScreen()
	{
		INAPP_SCREEN.SetActive(true);
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_buyShop, 1f, false);
		// The banner ad is hidden while this screen opens; closeInAppScreen does not show it
		// again.
		GameVars.instance.adMob.hideBannerAds();
	}
	public void closeInAppScreen()
	{
        
			INAPP_SCREEN.SetActive(false);
	}

	public void showNoInternet()
	{
		noInternetScreen.SetActive(true);
	}

    public bool gameIsPaused;
    
    public Text starText;
    public bool hasGameplayStar;
	public int ELLEREX_BADGE;
    public GameObject buttonMiriamJutsu;
    public GameObject buttonBatoDelarosa;
    public GameObject buttonCayatano;

    public GameObject wholeButtonCayatano;
    public GameObject wholeButtonMiriam;
    public GameObject wholeButtonBato;
    public BigBossSettings bigBossSettings;

    public bool MIRIAM_IS_ON;
    public bool BATO_IS_ON;
    public bool CAYATANO_IS_ON;


    public GameObject uiBato;
    public GameObject uiMiriam;
    public GameObject uiCayatano;

	public GameObject helpCallScreen;
	public GameObject exitGameScreen;
    public DragonBallStat dragonBallStats;
	bool isAtFirst = false;
	public GameObject cayatanoLockScreen;

	public GameObject manananggalAdsScreen;

	public GameObject noInternetScreen;

	/// <summary>
	/// Starts true on every run; Start clears it when the saved no-ads flag is 1, and
	/// setToRemoveAds clears it right after a purchase.
	/// </summary>
	public bool GAME_HAS_ADS = true;
}
