/*
 * Runs the weapon shop. At Start it reads which guns from index 3 upward are unlocked, using
 * SecurePrefs keys made from the save file name, "slot" and the slot object's name, and builds the
 * list of weapons used in play. BUY_WEAPON checks the gun's price text against
 * Manager.instance.ELLEREX_BADGE, takes the cost, saves the balance and unlock, and writes the
 * purchase into the three-slot ring top3NewWeapons, with cntBuy as the write position, stored in
 * PlayerPrefs. Opening and closing the shop swaps music, sets GameVars stopGroundSpeed to pause or
 * resume ground movement, and hides or shows the AdMob banner. Prices are read with int.Parse, so
 * each price Text must hold a plain integer.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
    /// <summary>
    /// Set in Start through FindObjectOfType; other scripts such as UnityAds call through it, so it
    /// is null until this Start has run.
    /// </summary>
    public static ShopManager instance;
    public GameObject shopScreen;
    public GameObject warningNotEnoughBadge;
    public GameObject plusBadge;
    public Text ELLEREX_BADGE;
    public GameObject shopNotify;
    public GameObject shopNotifyGameOver;
    public GameObject buttonPlusBadge;



    /// <summary>
    /// Every loop here starts at index 3, so entries 0 to 2 are never priced, sold or unlocked by
    /// this class; Start adds 1 and 2 to the in-game list unconditionally.
    /// </summary>
    public GunSpecs[] guns;

    /// <summary>
    /// Per-weapon settings edited in the inspector; price is the UI Text whose content is parsed as
    /// the cost.
    /// </summary>
    [Serializable]
    public class GunSpecs
    {
        public GameObject shopSlot;
        public float damage = 1;
        public string name;
        public int magazine = 40;
        public bool isMainHandgun;
        public int index = 1;
        public bool isBomb;
        public bool IS_SUPER_SAYAN;
        public GameObject bombPrefab;
        public bool isAutomaticRifle;
        public bool isHandgun;
        public bool isInfinitMagazing;
        public AudioClip weaponSounds;
        public GameObject wpnPntGen;
        public GameObject wpnPntCap;
        public bool isShotgunShell;
        public Text price;
        public GameObject sold;
        public GameObject unlockedButton;
        public GameObject notify;
        public float blowBackBulletStrength = 1;
        public bool isUnlocked;
        public GameObject weaponSprite;
        public GameObject wpnWalkSprite;
        public bool isOneShoot;
        public KindOfUseWeapon kindOfUseWeapon;
        public accuracyChoices accuracy;
        public bool isBazooka;
        public bool isSniper;
        public bool isIceGun;
        public bool isFireWeapon;
        public UiWeaponCounter uiWeaponCounter;
        public bool needsFewEnemies;
        public bool needsHugeEnemies;
    }

    public string[] gunNames = new string[20];
    /// <summary>
    /// Indices of weapons available in play; reset shuffles it in place.
    /// </summary>
    public List<int> unlockedWeaponsShownOnGame = new List<int>();
    /// <summary>
    /// Ring of the last three purchases, indexed by cntBuy, which stays within 0 to 2.
    /// </summary>
    public int[] top3NewWeapons = new int[3];
    public int ilangBesesLumitawUngLastBuy;
    public bool isDoneLastBuy;
    public int bonusWeaponCounter;
    public int cntBuy;
    public int top3cnt;
    public int lastBuy;
    /// <summary>
    /// BUY_WEAPON sets this to 0 and reset adds one, so it counts resets since the last purchase.
    /// </summary>
    public int lastBuyCnt;
    /// <summary>
    /// Used as a 0/1 flag and mirrored to the PlayerPrefs key "itigilNaAngLitawPagLastBuy".
    /// </summary>
    public int nakalitawNaNg3BesesAngLastBuy;

    [Serializable]
    public class GunShop
    {
        public string name;
        public bool isLock;
        public int damage = 1;
        public int magazine = 40;
    }

    public enum accuracyChoices
    {
        great, good, average, low
    }

    public enum KindOfUseWeapon
    {
        handgun, rifleLow, rifleHigh, oneShoot, bomb, sayan
    }

    public enum UiWeaponCounter
    {
        littleBullet, rifleBullet, shotgunBullet, bazookaRocket, grenade, iceBomb, fireBomb, saiyan
    }

    /// <summary>
    /// instance is assigned first so that code reacting to this setup can already reach it.
    /// </summary>
    void Start()
    {
        instance = FindObjectOfType(typeof(ShopManager)) as ShopManager;
        plusBadge.SetActive(false);
        warningNotEnoughBadge.SetActive(false);
        unlockedWeaponsShownOnGame.Add(1);
        unlockedWeaponsShownOnGame.Add(2);
        for (int i = 3; i <= guns.Length - 1; i++)
        {
            // A saved unlock adds the gun to the in-game list only when it is not IS_SUPER_SAYAN;
            // the next check still marks such guns as unlocked. For example, gun 5 saved as 1 with
            // IS_SUPER_SAYAN false is added and flagged, while a saved IS_SUPER_SAYAN gun is only
            // flagged.
            if (SecurePrefs.GetInt(GameVars.instance.saveFileName + "slot" + guns[i].shopSlot.name) == 1 && !guns[i].IS_SUPER_SAYAN)
            {
                unlockedWeaponsShownOnGame.Add(i);
            }

            if (SecurePrefs.GetInt(GameVars.instance.saveFileName + "slot" + guns[i].shopSlot.name) == 1)
            {
                guns[i].isUnlocked = true;
            }

        }
        // Restores the purchase ring and counters after the unlock scan.
        loadTop3weapons();

    }

    /// <summary>
    /// Turns both shop notifiers on if any gun from index 3 up costs no more than the balance,
    /// whether it is bought or not. It only switches them on; showShopScreen clears them.
    /// </summary>
    public void checkIfHasNEWonShop()
    {
        bool hasAffordableGun = false;
        for (int i = 3; i <= guns.Length - 1; i++)
        {
            int GUN_COST = int.Parse(guns[i].price.text);
            if (GUN_COST <= Manager.instance.ELLEREX_BADGE)
            {
                hasAffordableGun = true;
            }
        }

        if (hasAffordableGun)
        {
            shopNotify.SetActive(true);
            shopNotifyGameOver.SetActive(true);
        }
    }

    /// <summary>
    /// Shuffles both weapon lists and clears the per-round counters.
    /// </summary>
    public void reset()
    {
        lorravelTools.RandomizeIntArrayList(unlockedWeaponsShownOnGame);
        lorravelTools.RandomizeIntArray(top3NewWeapons);
        bonusWeaponCounter = 0;
        top3cnt = 0;
        isDoneLastBuy = false;
        lastBuyCnt++;
    }

    public void getRandomWeaponForBonusItem()
    {
    }

    /// <summary>
    /// The music and ground-speed restore happen only when notOnMainMenu is false. In either case
    /// the screen is hidden and the banner is shown again.
    /// </summary>
    public void closeShopScreen()
    {
        if (!GameVars.instance.notOnMainMenu)
        {
            SoundSystem.instance.StopAllSounds();
            SoundSystem.instance.playMainMenuMusic();
            GameVars.instance.stopGroundSpeed = false;
        }
        else 
        {

        }
        shopScreen.SetActive(false);
        GameVars.instance.adMob.showBannerAds();
    }


    /// <summary>
    /// Keys put the index before the save file name, such as "top3weapons0" plus the name.
    /// loadTop3weapons reads the same keys.
    /// </summary>
    public void saveTop3weapons()
    {
        for (int i = 0; i <= 2; i++)
        {
            PlayerPrefs.SetInt("top3weapons" + i + GameVars.instance.saveFileName, top3NewWeapons[i]);
        }
        PlayerPrefs.SetInt("cntBuy" + GameVars.instance.saveFileName, cntBuy);
        PlayerPrefs.SetInt("lastBuy" + GameVars.instance.saveFileName, lastBuy);
    }

    /// <summary>
    /// Once the flag is 1 it returns at once. Otherwise, when the counter reaches 2, it stores the
    /// flag both in PlayerPrefs and in memory. BUY_WEAPON sets it back to 0.
    /// </summary>
    public void checkIf3TimesNaLumitawAngLastBuy()
    {
        if (nakalitawNaNg3BesesAngLastBuy == 1)
        {
            return;
        }

        if (ilangBesesLumitawUngLastBuy >= 2)
        {
            PlayerPrefs.SetInt("itigilNaAngLitawPagLastBuy" + GameVars.instance.saveFileName, 1);
            nakalitawNaNg3BesesAngLastBuy = 1;
        }
    }

    /// <summary>
    /// Keys that were never saved read as PlayerPrefs' default of 0, so a fresh save starts with
    /// cntBuy 0 and a ring of zeros.
    /// </summary>
    public void loadTop3weapons()
    {
        for (int i = 0; i <= 2; i++)
        {
            top3NewWeapons[i] = PlayerPrefs.GetInt("top3weapons" + i + GameVars.instance.saveFileName);
        }
        cntBuy = PlayerPrefs.GetInt("cntBuy" + GameVars.instance.saveFileName);
        lastBuy = PlayerPrefs.GetInt("lastBuy" + GameVars.instance.saveFileName);
        nakalitawNaNg3BesesAngLastBuy = PlayerPrefs.GetInt("itigilNaAngLitawPagLastBuy" + GameVars.instance.saveFileName);
    }

    /// <summary>
    /// When the cost is too high, it only shows the warning and nothing is changed or saved.
    /// </summary>
    public void BUY_WEAPON(int index)
    {
        int GUN_COST = int.Parse(guns[index].price.text);
        if (Manager.instance.ELLEREX_BADGE < GUN_COST)
        {
            print("walang pera... " + GUN_COST);
            showWarning();
            return;
        }

        Manager.instance.ELLEREX_BADGE -= GUN_COST;
        ELLEREX_BADGE.text = "" + Manager.instance.ELLEREX_BADGE;
        GameVars.instance.saved_ellerexBadge();
        guns[index].sold.SetActive(true);
        guns[index].isUnlocked = true;
        guns[index].unlockedButton.SetActive(false);
        SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_buyShop, 1, false);
        unlockedWeaponsShownOnGame.Add(index);
        GameVars.instance.top3DoneNa = 0;
        // cntBuy is the slot for this purchase. If cntBuy is 2, the index goes to slot 2, cntBuy
        // becomes 3 and then wraps to 0, so the fourth purchase overwrites slot 0.
        top3NewWeapons[cntBuy] = index;
        lastBuy = index;
        lastBuyCnt = 0;
        cntBuy++;
        PlayerPrefs.SetInt("itigilNaAngLitawPagLastBuy" + GameVars.instance.saveFileName, 0);
        nakalitawNaNg3BesesAngLastBuy = 0;

        // The wrap must happen before saveTop3weapons so the stored cntBuy is always a valid array
        // index when it is loaded again.
        if (cntBuy >= 3)
        {
            cntBuy = 0;
        }

        saveTop3weapons();
        SecurePrefs.SetInt(GameVars.instance.saveFileName + "slot" + guns[index].shopSlot.name, 1);
        // Recomputes per-gun notifiers against the reduced balance.
        checkNotify();
    }

    public void showShopScreen()
    {
        shopScreen.SetActive(true);
        ELLEREX_BADGE.text = "" + Manager.instance.ELLEREX_BADGE;
        SoundSystem.instance.StopAllSounds();
        SoundSystem.instance.playShopMusicSound();
        GameVars.instance.stopGroundSpeed = true;
        // Marks as sold every slot whose unlock is saved, so purchases from earlier sessions show
        // correctly.
        for (int i = 3; i <= guns.Length - 1; i++)
        {
            if (SecurePrefs.GetInt(GameVars.instance.saveFileName + "slot" + guns[i].shopSlot.name) == 1)
            {
                guns[i].sold.SetActive(true);
                guns[i].unlockedButton.SetActive(false);
            }
        }

        // The plus-badge button, which grants reward-video credit, is shown only when Unity Ads
        // reports an ad ready.
        if (!UnityAds.instance.adsIsReady())
        {
            buttonPlusBadge.SetActive(false);
        }
        else
        {
            buttonPlusBadge.SetActive(true);
        }

        // Even when an ad is ready, the button is hidden if the game has no ads and the balance is
        // at least 20.
        if (!Manager.instance.GAME_HAS_ADS && Manager.instance.ELLEREX_BADGE >= 20)
        {
            buttonPlusBadge.SetActive(false);
        }

        SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_punch, 1, false);
        checkNotify();
        shopNotify.SetActive(false);
        shopNotifyGameOver.SetActive(false);

        GameVars.instance.adMob.hideBannerAds();
    }

    /// <summary>
    /// A gun's notifier is lit only when its price is at most the balance and it is not yet
    /// unlocked. For example, with price 30 and balance 50, it is on if locked but off if unlocked,
    /// because the unlocked check runs last and overrides.
    /// </summary>
    void checkNotify()
    {
        for (int i = 3; i <= guns.Length - 1; i++)
        {
            int GUN_COST = int.Parse(guns[i].price.text);
            if (GUN_COST <= Manager.instance.ELLEREX_BADGE)
            {
                guns[i].notify.SetActive(true);
            }
            else
            {
                guns[i].notify.SetActive(false);
            }

            if (guns[i].isUnlocked)
            {
                guns[i].notify.SetActive(false);
            }

        }

    }

    void Update()
    {

    }

    /// <summary>
    /// CancelInvoke first, so a repeated tap restarts the 1.33-second timer instead of an earlier
    /// timer hiding the new warning early. The animation restarts from time 0.
    /// </summary>
    public void showWarning()
    {
        CancelInvoke("disableNotEnoghBadge");
        warningNotEnoughBadge.SetActive(true);
        warningNotEnoughBadge.GetComponent<Animator>().Play("notEnoughBadgeAnim", -1, 0);
        Invoke("disableNotEnoghBadge", 1.33f);
    }

    /// <summary>
    /// Reward path reached from UnityAds when a rewarded video finishes: it adds 10 to the balance,
    /// saves it and refreshes the label.
    /// </summary>
    public void showplusBadge()
    {
        plusBadge.SetActive(true);
        plusBadge.GetComponent<Animator>().Play("plusBadgeAnim", -1, 0);
        Invoke("disableplusBadge", 2.552f);
        Manager.instance.ELLEREX_BADGE += 10;
        GameVars.instance.saved_ellerexBadge();
        ELLEREX_BADGE.text = "" + Manager.instance.ELLEREX_BADGE;
        // The help call screen's price colour depends on the balance, so it is rechecked while
        // that screen is open.
        if (Manager.instance.helpCallScreen.activeSelf)
        {
            helpCallScreen.instance.checkIfPriceIsRed();
        }
    }

    void disableNotEnoghBadge()
    {
        warningNotEnoughBadge.SetActive(false);
    }

    void disableplusBadge()
    {
        plusBadge.SetActive(false);
    }

    /// <summary>
    /// Refreshes the balance label only while the shop is visible.
    /// </summary>
    public void updateEllerexBadgeTextOnShop()
    {
        if (!shopScreen.activeSelf)
        {
            return;
        }
        ELLEREX_BADGE.text = "" + Manager.instance.ELLEREX_BADGE;
    }
}
