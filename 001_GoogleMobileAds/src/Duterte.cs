/*
 * Drives the player character: input callbacks (fireGunDown/fireGunUp,
 * moveForward/moveBackward/gotoStop) choose sprite animations, FixedUpdate moves and clamps the
 * object horizontally, and weapon state is written into the shared GameVars singleton.
 * setWeaponPropertiesAndEquipWpn copies one ShopManager.guns entry into GameVars and picks the
 * animator and animation names that the walk and shoot methods later play, so it must run before
 * them. reset restores the starting state and schedules bonus weapon spawns with Invoke. While
 * IS_SUPER_SAYAN is set, firing starts a timed wave effect, FixedUpdate drains the magazine every
 * step, and updateSayanMeter ends the mode once the meter reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Duterte : MonoBehaviour
{
	public Animator mySpriteAnimation; //use to store animator in a new variable

	public float moveSpeed; //use for duterte walk speed

	/// <summary>
	/// Set by moveForward/moveBackward and cleared by gotoStop and reset; FixedUpdate applies them
	/// only while the fire button is up, and if both are true the two moves cancel out.
	/// </summary>
	public bool movingForward = false;
	public bool movingBackward = false;
	public bool isGrenade = false;
	public bool isDead = false;
	public bool isWalking = false;
	/// <summary>
	/// Read only in playShootAnimation: when true, the walking weapon sprite is hidden as the main
	/// handgun's shoot animation starts.
	/// </summary>
	public bool shootingHandgunOrigIsOnTheFirstFrame = true;
	public Animator handgunAnimator;
	public Animator rifleLowAnimator;
	public Animator rifleHighAnimator;
	public Animator bombAnimator;
	public Animator oneShootAnimator;
	public Animator emptyAnimator;


	//SAYANS EFFECT
	public GameObject lightningEffect;

	//METER HOLDER
	public Image sayanMeter;

	//WAVE SAYAN
	public AudioClip kamehameWaveSound;
	/// <summary>
	/// Left limit for x that FixedUpdate clamps to, assigned in reset (-1.09 on iOS, -1.55
	/// elsewhere); the right limit is fixed at 4.5.
	/// </summary>
	public float MAX_LESSTHAN_X;
	//END

	void Start(){
		mySpriteAnimation.Play ("shootHandgun");
	}

	public void duterteVoice(){
		if (Manager.instance.gameIsPaused == true) {
			return;
		}

		SoundSystem.instance.playRandomDuterteSound (false);
	}

	/// <summary>
	/// Restores the start-of-run state. Equipping gun 0 must come before playWalkDefaultAnim, which
	/// reads the walk animation name and walking sprite that the equip step writes into GameVars.
	/// </summary>
	public void reset(){
		movingForward = false;
		movingBackward = false;

		GameVars.instance.isUsingMainHandgun = true;
		GameVars.instance.isWeaponBomb = false;
		isDead = false;
		isWalking = true;

		isMouseDown = false;

		lorravelTools.setGameObjectY (this.gameObject, -2.2f, false);
		lorravelTools.setGameObjectX (this.gameObject, -1f, false);

		if(Manager.instance.IS_IOS == true){
			MAX_LESSTHAN_X = -1.09f;
		}else{
			MAX_LESSTHAN_X = -1.55f;
		}

		lightningEffect.SetActive(false);


		setWeaponPropertiesAndEquipWpn (0);

		// Cancelling first keeps repeated resets from stacking spawn timers; after at least one
		// game over the first bonus weapon comes after a random 1 to 12 s, otherwise after 15 s.
		CancelInvoke ("genAnotherBonusWeapon");
		if (GameVars.gameOverCount >= 1) {
			Invoke ("genAnotherBonusWeapon", lorravelTools.randomDecimal(1f, 12f));
		} else {
			Invoke ("genAnotherBonusWeapon", 15f);
		}


		playWalkDefaultAnim ();

		// Drops any pending wave end from KAME_HAME_WAVE; the flag is then cleared directly, so
		// deactiavateWave does not run and no handgun re-equip happens.
		CancelInvoke ("resetDpaTapsWave");

		isHavingKameHameWave = false;

	}
		
	public void cancelGenBonusWeapon(){
		CancelInvoke ("genAnotherBonusWeapon");
	}


	public void genAnotherBonusWeapon(){
		GameVars.instance.genAnotherBonusWeapon ();
	}


	public void OnEnable(){
	}

	//REGARDING WEAPON SPRITESS ON WALK ANIMATION;
	public void resetWalkAnimationForWeapon(){
		GameVars.instance.weaponAnimator.gameObject.SetActive (false);

		if (isHavingKameHameWave == false) {
			GameVars.instance.wpnWalkSprite.gameObject.SetActive (true);
		}



	}
	//END

	public void playWalkAnimation(){
		if (isDead == true) {
			return;
		}

		resetWalkAnimationForWeapon ();

		if (isHavingKameHameWave == true) {
			if (GameVars.instance.bigBossNotOnScene == false) {
				CancelInvoke ("deactiavateWave");
				Invoke ("deactiavateWave", 1.55f);
				return;
			}
		}

		// With a boss or help call attacking and no movement input, the character idles in place
		// and the handgun is re-enabled; otherwise it walks.
		if ((GameVars.instance.BIG_BOSS_IS_ON == true || GameVars.instance.HELP_CALL_IS_ATTACKING == true) && movingForward == false && movingBackward == false) {
			playStandingIdleAnim ();
			canShootHandgun = true;
		} else {
			playWalkDefaultAnim ();
		}


		// The ground is released unless both BIG_BOSS_IS_ON and HELP_CALL_IS_ATTACKING are true.
		if (GameVars.instance.BIG_BOSS_IS_ON == false || GameVars.instance.HELP_CALL_IS_ATTACKING == false) {
			GameVars.instance.stopGroundSpeed = false;
		}

		isWalking = true;
	}
		
	//WAVE METER
	public void updateSayanMeter(){
		float myMeter = 0f;

		float currentValue = GameVars.instance.magazine;
		float maxValue = ShopManager.instance.guns [kindIndex].magazine;

		myMeter = currentValue / maxValue;

		sayanMeter.fillAmount = myMeter;

		if (myMeter <= 0) {
			SUPER_SAYAN_END ();
		}
	}

	/// <summary>
	/// Hides the meter, calls generate3DragonBall(true), schedules the next bonus weapon (1 s with
	/// a boss, else a random 15 to 33 s) and clears IS_SUPER_SAYAN. The weapon itself is swapped
	/// back to the handgun later, by deactiavateWave.
	/// </summary>
	public void SUPER_SAYAN_END(){
		Manager.instance.dragonBallStats.uiMeter.SetActive (false);

		GameVars.instance.generate3DragonBall (true);

		//generate bonus weapon
		if (GameVars.instance.BIG_BOSS_IS_ON == true) {
			Invoke ("genAnotherBonusWeapon", 1f);
		} else {
			Invoke ("genAnotherBonusWeapon", lorravelTools.randomDecimal(15f, 33f));
		}

		GameVars.instance.IS_SUPER_SAYAN = false;
	}
	//END


	public void playStandingIdleAnim(){
		if (isDead == true) {
			return;
		}

		//SAYAN FEATURES
		if (GameVars.instance.IS_SUPER_SAYAN == true) {
			mySpriteAnimation.Play ("idleGoku");

			lightningEffect.SetActive (true);
		} else {
			mySpriteAnimation.Play ("standingIdle");
		}
		//END

		if (GameVars.instance.wpnWalkSprite != null && GameVars.instance.IS_SUPER_SAYAN == false && isHavingKameHameWave == false) {
			GameVars.instance.wpnWalkSprite.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Plays whichever walk animation the last equip chose; unlike the other play methods it has no
	/// isDead check.
	/// </summary>
	public void playWalkDefaultAnim(){
		mySpriteAnimation.Play (GameVars.instance.duterteWalkAnimationName);

		lightningEffect.SetActive (false);

		if (GameVars.instance.isUsingMainHandgun == true) {
			GameVars.instance.wpnWalkSprite.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Picks the firing pose by weapon type; called from fireGunDown, and sets stopGroundSpeed,
	/// which Update clears again once isWalking is true.
	/// </summary>
	public void playShootAnimation(){
	
		if (GameVars.instance.isHandgun == true) {
			
			if (GameVars.instance.isUsingMainHandgun == true) {
				mySpriteAnimation.Play ("shootHandgunOrig");
				if (shootingHandgunOrigIsOnTheFirstFrame == true) {
					GameVars.instance.wpnWalkSprite.gameObject.SetActive (false);
				}
			} else {
				GameVars.instance.weaponAnimator.gameObject.SetActive (true);
				GameVars.instance.wpnWalkSprite.gameObject.SetActive (false);
				// Layer -1 with normalized time 0 restarts the clip from its first frame, so every
				// tap replays the shot even if the clip is still running.
				mySpriteAnimation.Play (GameVars.instance.duterteFireAnimationName, -1, 0f);
				GameVars.instance.weaponAnimator.Play ("handgunsAnim", -1, 0f);
			}




			// The equip step skips damage for the main handgun, so it is taken from the shop entry
			// here on each shot.
			if(GameVars.instance.isUsingMainHandgun == true){
				GameVars.instance.weaponDamage = ShopManager.instance.guns[kindIndex].damage;
			}


		} else {
			mySpriteAnimation.Play (GameVars.instance.duterteFireAnimationName);

			GameVars.instance.wpnWalkSprite.gameObject.SetActive (false);

			// In sayan mode firing starts the wave instead of showing a weapon animator.
			if (GameVars.instance.IS_SUPER_SAYAN == true) {
				KAME_HAME_WAVE ();
			} else {
				GameVars.instance.weaponAnimator.gameObject.SetActive (true);
			}

		}


		GameVars.instance.stopGroundSpeed = true;
	}

	//REGARDING WEAPON SPRITESS ON WALK ANIMATION;
	public void playShootFrame1Animation(){

		GameVars.instance.wpnWalkSprite.gameObject.SetActive (false);

		GameVars.instance.weaponAnimator.gameObject.SetActive (true);
		mySpriteAnimation.Play (GameVars.instance.duterteFireAnimationName, -1, 0f);
		GameVars.instance.stopGroundSpeed = true;
	}
	//END

	public void moveForward(){
		if (isDead == true || isHavingKameHameWave == true) {
			return;
		}

		if (GameVars.instance.BIG_BOSS_IS_ON == true && isMouseDown == true || GameVars.instance.HELP_CALL_IS_ATTACKING == true && isMouseDown == true) {
			return;
		}

		// Switches from the idle pose used during boss or help-call fights back to walking.
		if (GameVars.instance.BIG_BOSS_IS_ON == true || GameVars.instance.HELP_CALL_IS_ATTACKING == true) {
			playWalkDefaultAnim ();
		}



		movingForward = true;
	}

	public void moveBackward(){
		if (isDead == true || isHavingKameHameWave == true) {
			return;
		}

		if (GameVars.instance.BIG_BOSS_IS_ON == true && isMouseDown == true || GameVars.instance.HELP_CALL_IS_ATTACKING == true && isMouseDown == true) {
			return;
		}

		// The earlier return already covers a held button, so this reduces to the boss or
		// help-call check, as in moveForward.
		if (GameVars.instance.BIG_BOSS_IS_ON == true && isMouseDown == false || GameVars.instance.HELP_CALL_IS_ATTACKING == true && isMouseDown == false) {
			playWalkDefaultAnim ();
		}


		movingBackward = true;
	}

	/// <summary>
	/// Stops both directions unless fire is held during a boss or help call; in those fights the
	/// idle pose is restored.
	/// </summary>
	public void gotoStop(){
		if (GameVars.instance.BIG_BOSS_IS_ON == true && isMouseDown == true || GameVars.instance.HELP_CALL_IS_ATTACKING == true && isMouseDown == true) {
			return;
		}

		movingForward = false;
		movingBackward = false;

		if (GameVars.instance.BIG_BOSS_IS_ON == true || GameVars.instance.HELP_CALL_IS_ATTACKING == true) {
			playStandingIdleAnim ();
		}

	}

	/// <summary>
	/// Does nothing if the main handgun is already equipped; otherwise equips it, plays the pickup
	/// sound and returns to walking.
	/// </summary>
	public void equipedHandGun(){
		if (GameVars.instance.isUsingMainHandgun == true) {
			return;
		}

		//the first weapon in ShopManager is the handgun
		setWeaponPropertiesAndEquipWpn (0);
		SoundSystem.instance.playAudioClip (SoundSystem.instance.getWeapon, 1f, false);

		playWalkAnimation ();
	}



	public void fireGunUp(){
		// Cleared before the dead check so that movement input is never left blocked.
		isMouseDown = false;

		if (isDead == true)
			return;

		if (isHavingKameHameWave == true) {
			return;
		}


		// Automatic one-shot weapons wait briefly before returning to walking.
		if (GameVars.instance.isAutomaticRifle == true && GameVars.instance.isOneShoot == true) {
			forAutoShougunButtonUp ();
			return;
		}

		// Handguns, bombs and non-automatic one-shot weapons do nothing more on release.
		if (GameVars.instance.isHandgun == true || GameVars.instance.isWeaponBomb == true || (GameVars.instance.isOneShoot == true && GameVars.instance.isAutomaticRifle == false))
			return;

		

		playWalkAnimation ();
	}

	/// <summary>
	/// Cancelling first means only the last release in a burst counts: walking resumes 0.18 s after
	/// it.
	/// </summary>
	public void forAutoShougunButtonUp(){
		CancelInvoke ("playWalkAnimation");
		Invoke ("playWalkAnimation", 0.18f);
	}


	/// <summary>
	/// Marks the button as held, which blocks FixedUpdate movement, then plays the firing pose
	/// unless dead.
	/// </summary>
	public void fireGunDown(){
		isMouseDown = true;

		if (isDead == true)
			return;

		isWalking = false;
		playShootAnimation ();
	}


	//GOTO DEAD
	public void gotoAnimationDead(){
		if (isDead == true) {
			return;
		}

		isWalking = false;
		mySpriteAnimation.Play ("duterteDead");
		GameVars.instance.stopGroundSpeed = true;
		isDead = true;

		ShopManager.instance.guns [kindIndex].weaponSprite.SetActive (false);
		ShopManager.instance.guns [kindIndex].wpnWalkSprite.SetActive (false);

		Invoke("callGameOver", 1.2f);
	}

	void callGameOver(){
		GameVars.instance.callGameOver ();
	}

	/// <summary>
	/// Handles pickups by tag; dragon balls are matched by object name instead. Nothing is
	/// collected after death.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collision) {
		if (isDead == true) {
			return;
		}

		if (collision.gameObject.tag == "bonusWeapon") {
			collision.gameObject.GetComponent<BonusItem> ().equipWeapon ();
		}

		if (collision.gameObject.tag == "bonusBato") {
			Manager.instance.buttonBatoDelarosa.SetActive (true);
			Manager.instance.bonusBato.GetComponent<BonusHelpcall> ().balikSaPool ();
			SoundSystem.instance.playAudioClip (SoundSystem.instance.soundBonusGet, 1f, false);
		}

		if (collision.gameObject.tag == "bonusMiriam") {
			tutorial1st.instance.setActiveTutorialArrow ();

			Manager.instance.buttonMiriamJutsu.SetActive (true);
			Manager.instance.bonusMiriam.GetComponent<BonusHelpcall> ().balikSaPool ();
			SoundSystem.instance.playAudioClip (SoundSystem.instance.soundBonusGet, 1f, false);
		}

		if (collision.gameObject.tag == "bonusCayatano") {
			Manager.instance.buttonCayatano.SetActive (true);
			Manager.instance.bonusCayatano.GetComponent<BonusHelpcall> ().balikSaPool ();
			SoundSystem.instance.playAudioClip (SoundSystem.instance.soundBonusGet, 1f, false);
		}

		if (collision.gameObject.tag == "star") {
			collision.gameObject.GetComponent<star>().getIt();
		}


		if(collision.gameObject.name == "dragonbull"){
			collision.gameObject.GetComponent<dragonball>().getIt();

			//call function
			Manager.instance.updateDragonBallStat();


			// Collecting the seventh ball equips gun 27, returns to walking and resets the count,
			// so the next set starts from zero.
			if (GameVars.instance.dragonballCount == 7) {
				GameVars.instance.duterte.setWeaponPropertiesAndEquipWpn (27);
				GameVars.instance.duterte.playWalkAnimation ();

				GameVars.instance.dragonballCount = 0;

				SoundSystem.instance.playAudioClip (SoundSystem.instance.soundGokuTransform, 1f, false);
			}
		}
	}

	/// <summary>
	/// Copies the gun's settings from ShopManager.guns into GameVars and records its index in
	/// kindIndex, which the meter, shooting and death code use later.
	/// </summary>
	public void setWeaponPropertiesAndEquipWpn(int weaponNumKind){
		GameVars.instance.weaponKind = weaponNumKind;

		kindIndex = weaponNumKind;

		// Main handgun damage is left alone here; playShootAnimation sets it when firing.
		if (ShopManager.instance.guns [kindIndex].isMainHandgun == false) {
			GameVars.instance.weaponDamage = ShopManager.instance.guns [kindIndex].damage;
		}
		GameVars.instance.magazine = ShopManager.instance.guns[kindIndex].magazine;
		GameVars.instance.blowBackBulletStrength = ShopManager.instance.guns[kindIndex].blowBackBulletStrength;
		GameVars.instance.isWeaponBomb = ShopManager.instance.guns[kindIndex].isBomb;
		GameVars.instance.isInfiniteMagazine = ShopManager.instance.guns[kindIndex].isInfinitMagazing;
		GameVars.instance.isUsingMainHandgun = ShopManager.instance.guns[kindIndex].isMainHandgun;
		GameVars.instance.weaponSounds = ShopManager.instance.guns [kindIndex].weaponSounds;
		GameVars.instance.bombPrefab = ShopManager.instance.guns [kindIndex].bombPrefab;
		GameVars.instance.weaponPointCap = ShopManager.instance.guns [kindIndex].wpnPntCap;
		GameVars.instance.weaponPointGen = ShopManager.instance.guns [kindIndex].wpnPntGen;
		GameVars.instance.isAutomaticRifle = ShopManager.instance.guns [kindIndex].isAutomaticRifle;
		GameVars.instance.isHandgun = ShopManager.instance.guns [kindIndex].isHandgun;
		GameVars.instance.wpnWalkSprite = ShopManager.instance.guns [kindIndex].wpnWalkSprite;

		GameVars.instance.isShotgunShell = ShopManager.instance.guns [kindIndex].isShotgunShell;

		GameVars.instance.isOneShoot = ShopManager.instance.guns [kindIndex].isOneShoot;

		GameVars.instance.isBazooka = ShopManager.instance.guns [kindIndex].isBazooka;

		GameVars.instance.isSniper = ShopManager.instance.guns [kindIndex].isSniper;

		GameVars.instance.isIceGun = ShopManager.instance.guns [kindIndex].isIceGun;


		GameVars.instance.needsFewEnemy = ShopManager.instance.guns [kindIndex].needsFewEnemies;

		GameVars.instance.needHugeEnemy = ShopManager.instance.guns [kindIndex].needsHugeEnemies;


		GameVars.instance.IS_SUPER_SAYAN = ShopManager.instance.guns [kindIndex].IS_SUPER_SAYAN;


		// During a boss fight a bomb weapon gets a magazine of 1.
		if (GameVars.instance.BIG_BOSS_IS_ON == true && GameVars.instance.isWeaponBomb == true)
			GameVars.instance.magazine = 1;

		canShootHandgun = true;




		//set accuracy strength
		string accuracyWord = ShopManager.instance.guns [kindIndex].accuracy.ToString();

		// An accuracy word not listed keeps the previous accuracyStrength.
		switch(accuracyWord){
		case "great":
			GameVars.instance.accuracyStrength = 40f;
			break;
		case "good":
			GameVars.instance.accuracyStrength = 185f;
			break;
		case "average":
			GameVars.instance.accuracyStrength = 360f;
			break;
		case "low":
			GameVars.instance.accuracyStrength = 610f;
			break;
		}




		//change uiWeaponCounter
		Manager.instance.uiweaponCounter.littleBullet.SetActive(false);
		Manager.instance.uiweaponCounter.rifleBullet.SetActive(false);
		Manager.instance.uiweaponCounter.shotgunBullet.SetActive(false);
		Manager.instance.uiweaponCounter.bazookaRocket.SetActive(false);
		Manager.instance.uiweaponCounter.grenade.SetActive(false);
		Manager.instance.uiweaponCounter.iceBomb.SetActive(false);
		Manager.instance.uiweaponCounter.fireBomb.SetActive(false);




		// All counter icons were hidden above, so at most one is shown; an unlisted value leaves
		// none visible.
		switch(ShopManager.instance.guns[kindIndex].uiWeaponCounter.ToString()){
		case "littleBullet":
			Manager.instance.uiweaponCounter.littleBullet.SetActive(true);
			break;
		case "rifleBullet":
			Manager.instance.uiweaponCounter.rifleBullet.SetActive(true);
			break;
		case "shotgunBullet":
			Manager.instance.uiweaponCounter.shotgunBullet.SetActive(true);
			break;
		case "bazookaRocket":
			Manager.instance.uiweaponCounter.bazookaRocket.SetActive(true);
			break;
		case "grenade":
			Manager.instance.uiweaponCounter.grenade.SetActive(true);
			break;
		case "iceBomb":
			Manager.instance.uiweaponCounter.iceBomb.SetActive(true);
			break;
		case "fireBomb":
			Manager.instance.uiweaponCounter.fireBomb.SetActive(true);
			break;
		}
		




		//change animator
		handgunAnimator.gameObject.SetActive(false);
		rifleLowAnimator.gameObject.SetActive(false);
		oneShootAnimator.gameObject.SetActive(false);


		string animKind = ShopManager.instance.guns [kindIndex].kindOfUseWeapon.ToString();

		// rifleHigh reuses the rifleLow animator with a different firing pose, and an unlisted
		// kind keeps the previous animator and names.
		switch(animKind){
		case "handgun":
			GameVars.instance.weaponAnimator = handgunAnimator;
			GameVars.instance.weaponAnimatorName = "handgunsAnim";
			GameVars.instance.duterteFireAnimationName = "shootHandgun";
			GameVars.instance.duterteWalkAnimationName = "walkUzi";
			break;
		case "rifleLow":
			GameVars.instance.weaponAnimator = rifleLowAnimator;
			GameVars.instance.weaponAnimatorName = "rifleBelow";
			GameVars.instance.duterteFireAnimationName = "shootUzi";
			GameVars.instance.duterteWalkAnimationName = "walkUzi";
			break;
		case "rifleHigh":
			GameVars.instance.weaponAnimator = rifleLowAnimator;
			GameVars.instance.weaponAnimatorName = "rifleBelow";
			GameVars.instance.duterteFireAnimationName = "shootRifle";
			GameVars.instance.duterteWalkAnimationName = "walkUzi";
			break;
		case "oneShoot":
			GameVars.instance.weaponAnimator = oneShootAnimator;
			GameVars.instance.weaponAnimatorName = "onshotStyle";
			GameVars.instance.duterteFireAnimationName = "oneShoot";
			GameVars.instance.duterteWalkAnimationName = "walkUzi";
			break;
		case "bomb":
			GameVars.instance.weaponAnimator = bombAnimator;
			GameVars.instance.weaponAnimatorName = "bombGrenadeThrow";
			GameVars.instance.duterteFireAnimationName = "throwGrenade";
			GameVars.instance.duterteWalkAnimationName = "walkUzi";
			break;
		case "sayan":
			GameVars.instance.weaponAnimator = emptyAnimator;
			GameVars.instance.weaponAnimatorName = "none";
			GameVars.instance.duterteFireAnimationName = "gokuWave";
			GameVars.instance.duterteWalkAnimationName = "gokuWalk";

			break;	
		}

		//SetEverythingIntoFalse
		for (int i = 0; i <= ShopManager.instance.guns.Length - 1; i++) {
			// Hides the sprites of every gun that has a weaponSprite before the equipped one is
			// shown again; entries without one are skipped.
			if (ShopManager.instance.guns [i].weaponSprite != null) {
				ShopManager.instance.guns [i].weaponSprite.gameObject.SetActive (false);
				ShopManager.instance.guns [i].wpnWalkSprite.SetActive (false);
			}
		}
		//END

		if (GameVars.instance.IS_SUPER_SAYAN == false) {
			ShopManager.instance.guns[kindIndex].weaponSprite.SetActive (true);
			ShopManager.instance.guns [kindIndex].wpnWalkSprite.SetActive (true);
		} else {
			//REGARDING DUTERTE GOKU
			ShopManager.instance.guns[kindIndex].weaponSprite.SetActive (false);
			ShopManager.instance.guns [kindIndex].wpnWalkSprite.SetActive (false);
		}

	}

	/// <summary>
	/// Re-entry is ignored while a wave runs. The circle and rectangle are reset to fixed scales
	/// and tweened, and the head is placed at x 6 and tweened away; durations are multiples of
	/// mySpeed, e.g. 0.7 × 0.5 = 0.35 s for the circle scale.
	/// </summary>
	public void KAME_HAME_WAVE(){
		if (isHavingKameHameWave == true) {
			return;
		}

		SoundSystem.instance.playAudioClip (SoundSystem.instance.gokuAngry, 1f, false);
		isHavingKameHameWave = true;

		//RESET CIRCLE
		waveContainer.SetActive (true);
		float mySpeed = 0.7f;

		lorravelTools.fadeAlpha (waveCirc, 0f, 0f, 0f);
		lorravelTools.setScaleXY (waveCirc, 1.55f, 1.55f);

		lorravelTools.tweenScale (waveCirc, mySpeed * 0.5f, 3.23f, 3.23f, 0f, "circ", true);
		lorravelTools.fadeAlpha (waveCirc, mySpeed, 1f, 0f);


		//RESET RECTANGLE
		lorravelTools.setScaleXY (waveLong, 0.33f, 1.2f);
		lorravelTools.tweenScale (waveLong, mySpeed * 1.55f, 2.63f, 1f, 0f, "circ", true);

		//END


		//HEAD
		lorravelTools.setGameObjectX (waveHead, 6f, true);
		lorravelTools.tweenPosition (waveHead, mySpeed * 1.72f, 22.1f, -2.74f, 0f, "expo", true, true, "none");


		//END
		lightningEffect.SetActive(true);

		SoundSystem.instance.playAudioClip (kamehameWaveSound, 1f, false);

		// The wave ends after 1.55 s, the same delay playWalkAnimation uses to extend it.
		Invoke("resetDpaTapsWave", 1.55f);
	}

	void resetDpaTapsWave(){
		CancelInvoke ("resetDpaTapsWave");
		deactiavateWave ();
	}

	/// <summary>
	/// The flag is cleared before playWalkAnimation, otherwise that call would just postpone the
	/// end again. When the meter is empty the main handgun is re-equipped.
	/// </summary>
	public void deactiavateWave(){
		waveContainer.SetActive (false);
		isHavingKameHameWave = false;
		playWalkAnimation ();

		if (sayanMeter.fillAmount <= 0f) {
			//RESET EVERYTHING
			GameVars.instance.duterte.equipedHandGun();
		}
	}


	//END
	public bool canShootHandgun = false;

	/// <summary>
	/// True from KAME_HAME_WAVE until deactiavateWave or reset; while set, it blocks movement and
	/// fire release and keeps the walking weapon sprite hidden.
	/// </summary>
	public bool isHavingKameHameWave = false;


	public GameObject waveCirc, waveLong, waveHead, waveContainer;

	/// <summary>
	/// Each frame the ground is released while walking, so the stop set by firing only lasts until
	/// isWalking is true again.
	/// </summary>
	void Update(){

		if (isWalking == true) {
			GameVars.instance.stopGroundSpeed = false;
		}

	}


	/// <summary>
	/// True between fireGunDown and fireGunUp; FixedUpdate does not move the character while it is
	/// set.
	/// </summary>
	bool isMouseDown = false;

	/// <summary>
	/// Index into ShopManager.guns of the equipped weapon, set only by
	/// setWeaponPropertiesAndEquipWpn.
	/// </summary>
	private int kindIndex = 0;


	void FixedUpdate() {
		if (isDead == true) {
			return;
		}
	
		if (movingForward == true && isMouseDown == false) {
			lorravelTools.moveGameObjectX (this.gameObject, moveSpeed);
		}

		if (movingBackward == true && isMouseDown == false) {
			lorravelTools.moveGameObjectX (this.gameObject, -moveSpeed);
		}

		// Keeps x within the fixed right edge 4.5 and the platform-dependent left edge.
		if (this.gameObject.transform.position.x >= 4.5f) {
			lorravelTools.setGameObjectX (this.gameObject, 4.5f, false);
		}

		if (this.gameObject.transform.position.x <= MAX_LESSTHAN_X) {
			lorravelTools.setGameObjectX (this.gameObject, MAX_LESSTHAN_X, false);
		}


		// Follows movingForward even while fire is held, though the character itself does not move
		// then.
		if (movingForward == true) {
			GameVars.instance.canMoveGround = true;
		} else {
			GameVars.instance.canMoveGround = false;
		}
			

		//WAVE KAMEHAME
		if(GameVars.instance.IS_SUPER_SAYAN == true && isHavingKameHameWave == true){
			GameVars.instance.magazine -= 1;

			updateSayanMeter();
		}

	}
}
