/*
 * Builds the two scenes through the engine's SceneBuilder hook: Start resets the engine, sets
 * network reachability from the offline flag, registers Build and loads level 0. Build makes the
 * intro for level 0 and the game scene for any other level, then FillPlaceholders gives each
 * still-null public Unity-object field of every MonoBehaviour a blank value. Objects come from
 * Obj, which sets parent, local position, tag and active state; Label, Body, Prefab, EnemyPrefab
 * and Pickup add components on top. PlayIntroClipEvent, called by Host.Step each frame, plays the
 * intro clip's closing animation event.
 */
extern alias Part2;
using System;
using System.Collections.Generic;
using System.Reflection;
using Sdkbox;
using UnityEngine;
using UnityEngine.UI;
using Gun = ShopManager.GunSpecs;
using Kind = ShopManager.KindOfUseWeapon;
using Ui = ShopManager.UiWeaponCounter;

/// <summary>Builds the two scenes with every object, name, tag and link the scripts look up.
/// Art-only fields get blank placeholders.</summary>
public static class Scenes
{
    /// <summary>
    /// Set once showItBaby has gone out, so PlayIntroClipEvent sends it at most once per Start.
    /// </summary>
    static bool introEventPlayed;
    /// <summary>
    /// Seconds counted only while the intro character is in the playAlong state; Start sets it back
    /// to 0.
    /// </summary>
    static float introClipTime;

    /// <summary>Clears the engine, then builds scene 0, the intro.</summary>
    public static void Start(bool offline)
    {
        Engine.Reset();
        // The offline flag chooses NotReachable; without it the game sees a local-network
        // connection.
        Application.internetReachability = offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
        // Set before LoadLevel(0) so the builder is in place for the first load.
        Engine.SceneBuilder = Build;
        // Both intro fields are cleared so a second Start plays the intro event again.
        introEventPlayed = false;
        introClipTime = 0;
        Engine.LoadLevel(0);
    }

    static void Build(int level)
    {
        if (level == 0) BuildIntro(); else BuildGame();
        FillPlaceholders();
    }

    /// <summary>The intro clip ends with its "showItBaby" animation event, 1.5 s into "playAlong".</summary>
    public static void PlayIntroClipEvent()
    {
        GameObject intro = GameObject.Find("ellerexIntro");
        // No time is counted until the intro exists and its character animator reports playAlong;
        // once the event has played, the method does nothing.
        if (introEventPlayed || intro == null || intro.GetComponent<ellerexIntro>().character.stateName != "playAlong") return;
        // With deltaTime at 1/60 s, the event fires on the 90th counted frame, when 90 × 1/60
        // reaches 1.5.
        introClipTime += Time.deltaTime;
        if (introClipTime < 1.5f) return;
        introEventPlayed = true;
        GameObject.Find("ellerexIntroInside").SendMessage("showItBaby");
    }

    static void BuildIntro()
    {
        sponsor sponsor = Obj("sponsor").AddComponent<sponsor>();
        sponsor.spriteBlack = Obj("spriteBlack", sponsor.gameObject, false);
        sponsor.spriteBlack.AddComponent<Image>();
        ellerexIntro intro = Obj("ellerexIntro", null, true, null, 8, 0).AddComponent<ellerexIntro>();
        intro.character = Obj("character", intro.gameObject).AddComponent<Animator>();
        ellerexIntroInside inside = Obj("ellerexIntroInside").AddComponent<ellerexIntroInside>();
        inside.gameObject.AddComponent<AudioSource>();
        inside.origPic = Obj("origPic", inside.gameObject);
        inside.origPic.AddComponent<SpriteRenderer>();
        inside.sendMessageContainer = sponsor.gameObject;
        inside.functionName = "gotoGame";
        GameObject music = Obj("music");
        music.AddComponent<AudioSource>();
        music.AddComponent<DontDestroyOnLoadLorravel>();
    }

    static void BuildGame()
    {
        SoundSystem sound = Obj("SoundSystem").AddComponent<SoundSystem>();
        sound.gameObject.AddComponent<AudioSource>();
        // Five music sources, each on a child named after its track; mySounds follows the music
        // array, so index 1 is gameplayMusic and 4 mainMenuMusic.
        sound.mySounds = new AudioSource[5];
        string[] music = { "wreckingBallMusic", "gameplayMusic", "shopMusic", "bigBossMusic", "mainMenuMusic" };
        for (int i = 0; i < 5; i++) sound.mySounds[i] = Obj(music[i], sound.gameObject).AddComponent<AudioSource>();
        // Clips makes blank clips named by index, so duterteVoice gives duterteVoice0 to
        // duterteVoice3.
        sound.DuterteVoice = Clips("duterteVoice", 4);
        sound.galitSaDroga = Clips("galitSaDroga", 4);
        sound.soundHitFlesh = Clips("hitFlesh", 2);
        sound.batoLines = Clips("batoLine", 3);

        GameObject canvas = Obj("Canvas");
        Manager manager = Obj("Manager").AddComponent<Manager>();
        GameVars vars = Obj("GameVars").AddComponent<GameVars>();
        ShopManager shop = Obj("ShopManager").AddComponent<ShopManager>();
        ObjectPool pool = Obj("ObjectPool").AddComponent<ObjectPool>();
        GoogleMobileAdsDemoScript adMob = Obj("AdMob").AddComponent<GoogleMobileAdsDemoScript>();
        Obj("UnityAds").AddComponent<UnityAds>();
        Obj("VungleAds").AddComponent<VungleAds>();

        // Duterte, his weapons and their animators; GunSounds takes the shooting animation events.
        GameObject duterteObject = Obj("Duterte", null, true, "Player", -1, -100);
        // A trigger collider, so any touch involving Duterte is delivered by Host.Touch as
        // OnTriggerEnter2D, never as a collision.
        Body(duterteObject, true);
        Duterte duterte = duterteObject.AddComponent<Duterte>();
        duterte.mySpriteAnimation = duterteObject.AddComponent<Animator>();
        duterte.moveSpeed = 0.08f;
        GunSounds gunSounds = duterteObject.AddComponent<GunSounds>();
        gunSounds.gunSpark = Obj("gunSpark");
        gunSounds.gunSparkAnimator = gunSounds.gunSpark.AddComponent<Animator>();
        // The weapon animators start as inactive children of Duterte; bombAnim also carries
        // bombHider.
        duterte.handgunAnimator = Obj("handgunAnim", duterteObject, false).AddComponent<Animator>();
        duterte.rifleLowAnimator = Obj("rifleLowAnim", duterteObject, false).AddComponent<Animator>();
        duterte.rifleHighAnimator = Obj("rifleHighAnim", duterteObject, false).AddComponent<Animator>();
        duterte.bombAnimator = Obj("bombAnim", duterteObject, false).AddComponent<Animator>();
        duterte.bombAnimator.gameObject.AddComponent<bombHider>();
        duterte.oneShootAnimator = Obj("oneShootAnim", duterteObject, false).AddComponent<Animator>();
        duterte.emptyAnimator = Obj("emptyAnim", duterteObject, false).AddComponent<Animator>();
        // The wave parts sit under an inactive waveContainer, so activating it brings all three
        // into the hierarchy; only waveHead has a tag and a trigger collider.
        duterte.waveContainer = Obj("waveContainer", duterteObject, false);
        duterte.waveCirc = Obj("waveCirc", duterte.waveContainer);
        duterte.waveLong = Obj("waveLong", duterte.waveContainer);
        duterte.waveHead = Obj("waveHead", duterte.waveContainer, true, "kameHameWave");
        Body(duterte.waveHead, true);
        Obj("bulletPinPoint", duterteObject, true, "bulletPinPoint", 0.3f, 0.2f);
        Obj("bulletPinPointUzi", duterteObject, true, "bulletPinPointUzi", 0.3f, 0.2f);
        // This one weaponPoint at (1.5, 1.2) is given to every gun as both wpnPntGen and
        // wpnPntCap.
        GameObject weaponPoint = Obj("weaponPoint", duterteObject, true, null, 1.5f, 1.2f);

        vars.adMob = adMob;
        vars.duterte = duterte;
        vars.canvas = canvas;
        vars.mainMenuScreen = Obj("mainMenuScreen", canvas);
        vars.mainMenuGameObject = Obj("mainMenuGameObject", canvas);
        vars.fbAndCreditsButton = Obj("fbAndCreditsButton", canvas);
        vars.loadingScreen = Obj("loadingScreen", canvas);
        // The ground is tagged land at y -2.5 with a solid collider, so Host.Touch reports its
        // contacts as OnCollisionEnter2D unless the other object is a trigger.
        vars.background = Obj("BACKGROUNDS", null, true, "land", 0, -2.5f);
        Body(vars.background, false);
        vars.txtStats = new Text[9];
        vars.statscreen = Obj("statscreen", canvas, false);
        // Nine labels, stat0 to stat8, fill txtStats in order under the inactive statscreen.
        for (int i = 0; i < 9; i++) vars.txtStats[i] = Label("stat" + i, vars.statscreen);
        // The game-over screen is created inline as scoreText's parent; the next line takes it
        // back from the label's transform.
        vars.scoreText = Label("scoreText", Obj("gameOverUIscreen", canvas, false));
        vars.gameOverUIscreen = vars.scoreText.transform.parent.gameObject;
        vars.newBestText = Label("newBestText", vars.gameOverUIscreen);
        vars.bestText = Label("bestText", vars.gameOverUIscreen);
        vars.adsTrainToGen = Obj("adsTrainToGen", vars.gameOverUIscreen);
        vars.gameOverScreen = Obj("gameOverScreen", canvas, false);
        vars.alingDionisya = Obj("alingDionisya", vars.gameOverScreen);
        vars.whiteFlash = Obj("whiteFlash", canvas, false);
        vars.whiteFlash.AddComponent<SpriteRenderer>();

        manager.isAndroid = true;
        manager.hasGameplayStar = true;
        manager.gameIsPaused = true;
        vars.gameStatGameObject = Obj("gameStat", canvas, false);
        manager.ammoCountTxt = Label("ammoCount", vars.gameStatGameObject);
        manager.killsCountTxt = Label("killsCount", vars.gameStatGameObject);
        manager.starText = Label("starCount", vars.gameStatGameObject);
        manager.meterTxt = Label("meters", vars.gameStatGameObject);
        manager.versionText = Label("version", vars.mainMenuScreen);
        vars.controlsGameObject = Obj("controls", canvas, false);
        // Each public field of Manager.UIWaeponCounter receives an inactive object named after it
        // plus Counter, so a field added there gets its object with no change here.
        foreach (FieldInfo counter in typeof(Manager.UIWaeponCounter).GetFields())
            counter.SetValue(manager.uiweaponCounter, Obj(counter.Name + "Counter", vars.gameStatGameObject, false));
        manager.buttonBatoDelarosa = Obj("buttonBato", vars.controlsGameObject, false);
        manager.buttonMiriamJutsu = Obj("buttonMiriam", vars.controlsGameObject, false);
        manager.buttonCayatano = Obj("buttonCayatano", vars.controlsGameObject, false);
        // Pickups start inactive at (12, -1.5), tagged with their own names; bonusWeapon carries
        // BonusItem and the other three BonusHelpcall, whose OnEnable moves them to that same
        // spot.
        manager.bonusWeapon = Pickup<BonusItem>("bonusWeapon");
        manager.bonusBato = Pickup<BonusHelpcall>("bonusBato");
        manager.bonusMiriam = Pickup<BonusHelpcall>("bonusMiriam");
        manager.bonusCayatano = Pickup<BonusHelpcall>("bonusCayatano");
        manager.dragonBallStats.balls = new GameObject[7];
        manager.dragonBallStats.container = Obj("dragonBallStats", canvas, false);
        // Seven inactive balls named ball1 to ball7 go into indices 0 to 6.
        for (int i = 0; i < 7; i++) manager.dragonBallStats.balls[i] = Obj("ball" + (i + 1), manager.dragonBallStats.container, false);
        manager.bigBossSettings.bigBossStats = Obj("bigBossStats", canvas, false);
        manager.bigBossSettings.bigbossLevelTxt = Label("bigBossLevel", manager.bigBossSettings.bigBossStats);
        manager.bigBossSettings.healthBarFill = Obj("healthBarFill", manager.bigBossSettings.bigBossStats).AddComponent<Image>();
        manager.bigBossSettings.bigBossNameTxt = Label("bigBossName", manager.bigBossSettings.bigBossStats).gameObject;
        manager.bigBossSettings.bigbossUILine = Obj("bigbossUILine", manager.bigBossSettings.bigBossStats);
        manager.INAPP_SCREEN = Obj("inAppScreen", canvas, false);
        manager.exitGameScreen = Obj("exitGameScreen", canvas, false);

        // the help-call screen runs its own OnEnable each time it is shown
        helpCallScreen helpCalls = Obj("helpCallScreen", canvas, false).AddComponent<helpCallScreen>();
        manager.helpCallScreen = helpCalls.gameObject;
        // The three price images follow the help-call order: price1 Bato, price2 Miriam, price3
        // Cayatano.
        helpCalls.price1 = Obj("priceBato", helpCalls.gameObject).AddComponent<Image>();
        helpCalls.price2 = Obj("priceMiriam", helpCalls.gameObject).AddComponent<Image>();
        helpCalls.price3 = Obj("priceCayatano", helpCalls.gameObject).AddComponent<Image>();

        shop.shopScreen = Obj("shopScreen", canvas, false);
        shop.ELLEREX_BADGE = Label("shopBadges", shop.shopScreen);
        shop.warningNotEnoughBadge = Obj("warningNotEnoughBadge", canvas);
        shop.warningNotEnoughBadge.AddComponent<Animator>();
        shop.plusBadge = Obj("plusBadge", canvas);
        shop.plusBadge.AddComponent<Animator>();
        // Prefabs must run first: Bomb looks up each bomb gun's prefab by name in
        // pool.objectPrefabs, and Array.Find throws on a null array.
        Prefabs(pool);
        shop.guns = Guns(shop, duterteObject, weaponPoint, pool);

        InAppPurchase inApp = Obj("InAppPurchase").AddComponent<InAppPurchase>();
        inApp.rewardNotifyContainer = Obj("rewardNotify", canvas, false);
        inApp.rewardNotifyContainer.AddComponent<Animator>();
        inApp.rewardText = Label("rewardText", inApp.rewardNotifyContainer);
        IAP iap = Obj("IAP").AddComponent<IAP>();
        iap.products = new[]
        {
            new ProductDescription { name = "badge750", id = "buy_badge_750", consumable = true },
            new ProductDescription { name = "badge3000", id = "buy_badge_3000", consumable = true },
            new ProductDescription { name = "badge15000", id = "buy_badge_15000", consumable = true },
        };
        // IAP's callbacks are wired to the InAppPurchase members of the same names, so results
        // reach inApp's handlers.
        iap.onFailure = inApp.onFailure;
        iap.onRestoreComplete = inApp.onRestoreComplete;
        iap.onProductRequestSuccess = inApp.onProductRequestSuccess;

        // the big boss is a scene object, not a pooled one
        GameObject boss = Obj("bigBoss", null, false, "enemy", 12, -1.45f);
        Body(boss, false);
        Enemy bossEnemy = boss.AddComponent<Enemy>();
        // Boss flags on the shared Enemy script; its speed of -0.005 is a tenth of the -0.05 that
        // EnemyPrefab gives pooled enemies.
        bossEnemy.isBoss = true;
        bossEnemy.isGafAnimation = true;
        bossEnemy.noHeadShot = true;
        bossEnemy.speed = -0.005f;
        // The boss animates through a GAFMovieClip on a child, matching isGafAnimation, while
        // pooled enemies use an Animator.
        bossEnemy.bigBossGafAnim = Obj("bossGaf", boss).AddComponent<GAF.Core.GAFMovieClip>();
        manager.bigBoss = boss;

        ronaldBato bato = Obj("ronaldBato").AddComponent<ronaldBato>();
        bato.bodySprite = Obj("batoBody", bato.gameObject, false).AddComponent<Animator>();
        bato.armSprite = Obj("batoShoot", bato.gameObject, false).AddComponent<Animator>();
        bato.armSprite.gameObject.AddComponent<batoShoot>();
        bato.lubed = Obj("lubed", bato.gameObject, false);
        // Miriam's fireball object is active at (-2, -1.5) while her seal and body start inactive;
        // ronaldBato holds it in miriamFireBall.
        MiriamFireball miriam = Obj("MiriamFireball", null, true, null, -2, -1.5f).AddComponent<MiriamFireball>();
        miriam.seal = Obj("seal", miriam.gameObject, false);
        miriam.seal.AddComponent<SpriteRenderer>();
        miriam.miriam = Obj("miriam", Obj("miriamBody", miriam.gameObject, false)).AddComponent<Animator>();
        bato.miriamFireBall = miriam;
        CayatanoLaser cayatano = Obj("CayatanoLaser").AddComponent<CayatanoLaser>();
        // The laser starts inactive with a trigger collider and the tag laser;
        // CayatanoLaser.fireLaser shows it and balikNaCayatano hides it.
        cayatano.laser = Obj("laser", cayatano.gameObject, false, "laser");
        Body(cayatano.laser, true);

        Obj("tutorial1st").AddComponent<tutorial1st>();
        Obj("flagBestScore", null, true, null, 12, 0).AddComponent<flagBestScore>();
        MainMenu menu = Obj("MainMenu").AddComponent<MainMenu>();
        menu.pointBullet = Obj("pointBullet", menu.gameObject, true, null, 0, 1);

        // scene helpers
        sideScrollGameObj cloud = Obj("sideScrollGameObj", null, true, null, 5, 3).AddComponent<sideScrollGameObj>();
        cloud.mainSpeed = -0.5f;
        cloud.maximumX = -15;
        cloud.goBacktoX = 15;
        Obj("MoveX", null, true, null, 1, 0).AddComponent<MoveX>().mainSpeed = 0.1f;
        Obj("MoveY", null, true, null, 0, 0).AddComponent<MoveY>().mainSpeed = 0.05f;
        Obj("moveY1", canvas).AddComponent<moveY1>().speed = 20;
        Obj("rotateMe").AddComponent<rotateMe>().speed = 3;
        Obj("wiggleAnim").AddComponent<wiggleAnim>();
        Obj("blinking").AddComponent<blinking>();
        DisableOnSeconds disable = Obj("DisableOnSeconds", canvas).AddComponent<DisableOnSeconds>();
        disable.sec = 2;
        // Part2:: picks MoveY and CheckInternet from the Part2 extern alias, kept apart from the
        // MoveY used above.
        Obj("part2MoveY", canvas).AddComponent<Part2::MoveY>().speed = 20;
        // CheckInternet's internetText is a TextMesh on its own root object named internetText.
        Obj("CheckInternet").AddComponent<Part2::CheckInternet>().internetText = Obj("internetText").AddComponent<TextMesh>();
    }

    static Gun[] Guns(ShopManager shop, GameObject duterte, GameObject weaponPoint, ObjectPool pool)
    {
        // Twenty-eight guns, indices 0 to 27; the loop gives each one defaults, Set below
        // overrides guns 0 to 12 and 27, and guns 13 to 26 keep the defaults.
        Gun[] guns = new Gun[28];
        for (int i = 0; i < guns.Length; i++)
        {
            Gun gun = guns[i] = new Gun();
            gun.index = i;
            gun.name = "gun" + i;
            gun.shopSlot = Obj("slot" + i, shop.shopScreen);
            // Prices rise by 20 per index: gun 0 shows 20, gun 13 shows 280, and gun 27 would show
            // 560 until its label is set to 300.
            gun.price = Label("price" + i, gun.shopSlot, (20 + 20 * i).ToString());
            gun.sold = Obj("sold" + i, gun.shopSlot, false);
            gun.unlockedButton = Obj("buy" + i, gun.shopSlot);
            gun.notify = Obj("notify" + i, gun.shopSlot, false);
            gun.weaponSprite = Obj("weaponSprite" + i, duterte, false);
            gun.wpnWalkSprite = Obj("wpnWalkSprite" + i, duterte, false);
            gun.wpnPntGen = weaponPoint;
            gun.wpnPntCap = weaponPoint;
            gun.weaponSounds = new AudioClip("gunSound" + i);
            // The default kind alternates by index: gun 14 is rifleHigh, gun 15 rifleLow.
            gun.kindOfUseWeapon = i % 2 == 0 ? Kind.rifleHigh : Kind.rifleLow;
            gun.uiWeaponCounter = Ui.rifleBullet;
            gun.isAutomaticRifle = true;
            gun.accuracy = ShopManager.accuracyChoices.average;
        }
        // Gun 0 is the main handgun with an infinite magazine; the callback clears the
        // isAutomaticRifle that the loop set.
        Set(guns[0], Kind.handgun, Ui.littleBullet, 1, 1, g => { g.isMainHandgun = true; g.isHandgun = true; g.isInfinitMagazing = true; g.isAutomaticRifle = false; });
        Set(guns[1], Kind.rifleLow, Ui.rifleBullet, 60, 1, null);
        Set(guns[2], Kind.bomb, Ui.grenade, 6, 6, g => Bomb(g, pool, "grenade"));
        Set(guns[3], Kind.handgun, Ui.littleBullet, 30, 3, g => g.isHandgun = true);
        Set(guns[4], Kind.oneShoot, Ui.shotgunBullet, 20, 2, g => { g.isShotgunShell = true; g.isOneShoot = true; g.isAutomaticRifle = false; });
        Set(guns[5], Kind.oneShoot, Ui.shotgunBullet, 30, 2, g => { g.isShotgunShell = true; g.isOneShoot = true; });
        Set(guns[6], Kind.oneShoot, Ui.rifleBullet, 12, 12, g => { g.isSniper = true; g.isOneShoot = true; g.isAutomaticRifle = false; });
        Set(guns[7], Kind.oneShoot, Ui.bazookaRocket, 8, 10, g => { g.isBazooka = true; g.isOneShoot = true; g.isAutomaticRifle = false; });
        Set(guns[8], Kind.rifleLow, Ui.iceBomb, 40, 1, g => g.isIceGun = true);
        Set(guns[9], Kind.bomb, Ui.iceBomb, 6, 1, g => Bomb(g, pool, "iceBomb"));
        Set(guns[10], Kind.bomb, Ui.fireBomb, 6, 1, g => { Bomb(g, pool, "fireBomb"); g.isFireWeapon = true; });
        Set(guns[11], Kind.bomb, Ui.fireBomb, 4, 1, g => { Bomb(g, pool, "fireDrum"); g.isFireWeapon = true; g.needsHugeEnemies = true; });
        Set(guns[12], Kind.bomb, Ui.grenade, 4, 1, g => { Bomb(g, pool, "timeBomb"); g.needsFewEnemies = true; });
        // Gun 27 is the only gun marked IS_SUPER_SAYAN, so BonusItem.canShowOnGame never offers
        // it, as it never offers gun 0.
        Set(guns[27], Kind.sayan, Ui.saiyan, 300, 5, g => { g.IS_SUPER_SAYAN = true; g.isAutomaticRifle = false; });
        guns[27].price.text = "300";
        return guns;
    }

    /// <summary>
    /// Sets the four common values, then runs the optional callback last so it can override the
    /// loop's defaults; a null callback is skipped.
    /// </summary>
    static void Set(Gun gun, Kind kind, Ui ui, int magazine, float damage, Action<Gun> more)
    {
        gun.kindOfUseWeapon = kind;
        gun.uiWeaponCounter = ui;
        gun.magazine = magazine;
        gun.damage = damage;
        more?.Invoke(gun);
    }

    /// <summary>
    /// Marks a bomb gun and looks its prefab up by exact name among the pool prefabs; with no
    /// match, Array.Find leaves bombPrefab null.
    /// </summary>
    static void Bomb(Gun gun, ObjectPool pool, string prefab)
    {
        gun.isBomb = true;
        gun.isAutomaticRifle = false;
        gun.bombPrefab = Array.Find(pool.objectPrefabs, p => p.name == prefab);
    }

    /// <summary>Pool prefabs are assets: kept inactive, so nothing finds or runs them until the
    /// pool's copies are handed out.</summary>
    static void Prefabs(ObjectPool pool)
    {
        // Prefabs and their buffer counts are kept in two lists at matching indices; the local Add
        // appends to both, so they stay aligned.
        List<GameObject> prefabs = new List<GameObject>();
        List<int> amounts = new List<int>();
        void Add(GameObject prefab, int amount) { prefabs.Add(prefab); amounts.Add(amount); }

        // EnemyPrefab takes name, life, the addict flag and the motorcycle flag; enemyMotor, for
        // example, has life 8, no head shots and 4 copies.
        Add(EnemyPrefab("enemyThief", 3, false, false), 10);
        Add(EnemyPrefab("enemyAdict", 4, true, false), 10);
        Add(EnemyPrefab("enemyKiller", 5, false, false), 8);
        Add(EnemyPrefab("enemyMato", 4, false, false), 8);
        Add(EnemyPrefab("enemyMotor", 8, false, true), 4);
        // Four head prefabs, each with a Rigidbody2D, a solid collider and 3 copies.
        foreach (string head in new[] { "head_killer", "head_thief", "head_drug", "head_mato" })
            Add(Prefab<head>(head, null, false, true), 3);
        Add(Prefab<star>("star", "star", false, true), 5);
        // The boss star reuses the star script with isBossStar set and gets 20 copies, four times
        // the plain star's 5.
        star bossStar = Prefab<star>("bossStar", "star", false, true).GetComponent<star>();
        bossStar.isBossStar = true;
        Add(bossStar.gameObject, 20);
        Add(Prefab<dragonball>("dragonbull", "dragonbull", false, false), 7);
        Add(Prefab<explotion>("explotion", null, true, false), 5);
        Add(Prefab<explotion>("bigExplotion", null, true, false), 3);
        Add(Prefab<explotion>("explotion2", null, true, false), 3);
        Add(Prefab<fire>("fireWave", "fireWave", true, false), 6);
        Add(Prefab<iceWave>("iceWave", null, true, false), 3);
        Add(Prefab<fireBall>("fireBall", "fireBall", true, false), 2);
        Add(Prefab<bulletHit>("bulletHit", null, false, true), 15);
        GameObject iceBullet = Prefab<bulletHit>("iceBullet", null, false, true);
        iceBullet.GetComponent<bulletHit>().isIceBullet = true;
        Add(iceBullet, 10);
        Add(Prefab<bulletHit2>("bulletHit2", null, false, false), 5);
        // Three shotgun hit prefabs, bulletHitShotgun1 to 3, each with bulletKind equal to its
        // number and 6 copies.
        for (int kind = 1; kind <= 3; kind++)
        {
            GameObject shell = Prefab<bulletHitShotgun>("bulletHitShotgun" + kind, null, false, false);
            shell.GetComponent<bulletHitShotgun>().bulletKind = kind;
            Add(shell, 6);
        }
        GameObject batoBullet = Prefab<bulletHit>("bulletHitBato", null, false, true);
        batoBullet.GetComponent<bulletHit>().isBatoBullet = true;
        Add(batoBullet, 5);
        Add(Prefab<rocket>("rocket", null, false, true), 4);
        Add(Prefab<smoke>("smoke", null, false, false), 30);
        GameObject smokeWhite = Prefab<smoke>("smokeWhite", null, false, false);
        smokeWhite.GetComponent<smoke>().isBig = true;
        Add(smokeWhite, 30);
        Add(Prefab<bulletCap>("bulletCapMenu", "menuBullet", false, true), 12);
        Add(Prefab<bullet>("bullet", null, false, true), 15);
        GameObject shotgunShell = Prefab<bullet>("shotgunShell", null, false, true);
        shotgunShell.GetComponent<bullet>().isShotgunShell = true;
        Add(shotgunShell, 10);
        Add(Prefab<Grenade>("grenade", null, false, true), 6);
        GameObject batoGrenade = Prefab<Grenade>("grenade2", null, false, true);
        batoGrenade.GetComponent<Grenade>().fromBato = true;
        Add(batoGrenade, 3);
        Add(Prefab<iceBomb>("iceBomb", null, false, true), 4);
        Add(Prefab<fireBomb>("fireBomb", null, false, true), 4);
        GameObject fireDrum = Prefab<fireBomb>("fireDrum", null, false, true);
        fireDrum.GetComponent<fireBomb>().isFireDrum = true;
        Add(fireDrum, 3);
        Add(Prefab<TimeBomb>("timeBomb", null, false, true), 3);
        // Both arrays are assigned from the lists together, so objectPrefabs[i] pairs with
        // amountToBuffer[i].
        pool.objectPrefabs = prefabs.ToArray();
        pool.amountToBuffer = amounts.ToArray();
    }

    /// <summary>
    /// Builds an inactive root, tagged only when a tag is given, with a collider, an optional
    /// Rigidbody2D, a SpriteRenderer and then the script T, in that order.
    /// </summary>
    static GameObject Prefab<T>(string name, string tag, bool trigger, bool rigidbody) where T : Component
    {
        GameObject prefab = Obj(name, null, false, tag);
        Body(prefab, trigger);
        if (rigidbody) prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<SpriteRenderer>();
        prefab.AddComponent<T>();
        return prefab;
    }

    static GameObject EnemyPrefab(string name, float life, bool adict, bool motor)
    {
        // Enemies start inactive at (14, -1.3), tagged enemy, with a solid collider and speed
        // -0.05.
        GameObject prefab = Obj(name, null, false, "enemy", 14, -1.3f);
        Body(prefab, false);
        Enemy enemy = prefab.AddComponent<Enemy>();
        enemy.life = life;
        enemy.speed = -0.05f;
        enemy.isAdictEnemy = adict;
        enemy.isMotorCycle = motor;
        enemy.noHeadShot = motor;
        // Motorcycles get an extra motor child that holds the sprite and the motor parts; other
        // enemies hang them directly on the prefab.
        GameObject spriteParent = motor ? Obj("motor", prefab) : prefab;
        GameObject sprite = Obj(name + "Sprite", spriteParent);
        enemy.mySpriteAnimation = sprite.AddComponent<Animator>();
        sprite.AddComponent<SpriteRenderer>();
        sprite.AddComponent<EnemyAnimation>().enemy = enemy;
        enemy.nagranade = Obj(name + "Blown", prefab, false);
        enemy.nagranade.AddComponent<Animator>();
        enemy.nagranade.AddComponent<EnemyAnimation>().enemy = enemy;
        enemy.headPnt = Obj("headPnt", prefab, true, null, 0, 0.8f);
        enemy.deadHeadAnim = Obj("deadHead", prefab, false).AddComponent<Animator>();
        // Every enemy, motorcycle or not, gets body, wheel1, wheel2 and ice SpriteRenderers, set
        // by reflection on the Enemy.MotorSprite fields of the same names.
        foreach (string part in new[] { "body", "wheel1", "wheel2", "ice" })
            typeof(Enemy.MotorSprite).GetField(part).SetValue(enemy.motorSprite, Obj(part, spriteParent).AddComponent<SpriteRenderer>());
        return prefab;
    }

    static GameObject Pickup<T>(string name) where T : BonusHelpcall
    {
        // The pickup is inactive, tagged with its own name, at (12, -1.5), so its
        // BonusHelpcall.OnEnable runs only once it is activated.
        GameObject pickup = Obj(name, null, false, name, 12, -1.5f);
        Body(pickup, false);
        pickup.AddComponent<T>();
        return pickup;
    }

    static AudioClip[] Clips(string name, int count)
    {
        AudioClip[] clips = new AudioClip[count];
        // Clip names are the name plus the index: Clips("batoLine", 3) gives batoLine0, batoLine1
        // and batoLine2.
        for (int i = 0; i < count; i++) clips[i] = new AudioClip(name + i);
        return clips;
    }

    /// <summary>
    /// The defaults make an active, untagged root object at the origin; the parent is set before
    /// localPosition, so x and y are relative to the parent.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        if (tag != null) go.tag = tag;
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static void Body(GameObject go, bool trigger)
    {
        // One Collider2D per object; its trigger flag decides whether Host.Touch sends trigger or
        // collision messages.
        go.AddComponent<Collider2D>().isTrigger = trigger;
    }

    /// <summary>Art-only fields still null get blank placeholders: a child object (inactive, as
    /// screens start) or a child carrying the component, and a blank clip for sounds.</summary>
    static void FillPlaceholders()
    {
        // Walks a copy of Engine.Objects because Fill creates new objects during the loop; the
        // placeholders made here are not visited themselves.
        foreach (GameObject go in new List<GameObject>(Engine.Objects))
            foreach (Component c in go.GetComponents(typeof(MonoBehaviour)))
                Fill(c, go);
    }

    static void Fill(object target, GameObject owner)
    {
        // Only public instance fields are considered, on the component and, by recursion, on
        // nested serializable class values, with new objects placed under the component's owner.
        foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            object value = field.GetValue(target);
            // Array fields are never replaced: null arrays stay null, and non-null items are
            // recursed into only when the element type is a serializable class.
            if (value is Array array)
            {
                foreach (object item in array)
                    if (item != null && type.GetElementType().IsDefined(typeof(SerializableAttribute), false) && type.GetElementType().IsClass) Fill(item, owner);
            }
            else if (value != null && type.IsClass && type.IsDefined(typeof(SerializableAttribute), false)) Fill(value, owner);
            // Fields already set, and fields whose type is not a UnityEngine.Object, such as
            // strings and numbers, are left alone.
            if (value != null || !typeof(UnityEngine.Object).IsAssignableFrom(type)) continue;
            // A null AudioClip becomes a clip named after the field, a GameObject an inactive
            // child of the owner, and a concrete component type an active child carrying that
            // component; abstract component types and other Unity object types stay null.
            if (type == typeof(AudioClip)) field.SetValue(target, new AudioClip(field.Name));
            else if (type == typeof(GameObject)) field.SetValue(target, Obj(field.Name, owner, false));
            else if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) field.SetValue(target, Obj(field.Name, owner).AddComponent(type));
        }
    }
}
