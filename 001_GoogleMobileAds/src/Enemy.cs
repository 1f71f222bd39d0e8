/*
 * Controls one pooled enemy in a side-scrolling game: it moves the object along X, notices the
 * player, charges, attacks, and dies from bullets, fire, ice, explosions or special attacks. Start
 * maps the GameObject's name to animator state names. OnEnable calls reset, which restores life,
 * speed and flags and rolls a new spawn X and drift speed, so the object can be reused. Much of
 * the behaviour runs on timers scheduled with Invoke and InvokeRepeating (fire damage tick, alert
 * polling, flashing the notice marker). Shared counters in GameVars.instance, such as enemyCount,
 * adictOnGame and kills, go up in reset and are adjusted when the enemy dies or freezes.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	public Animator mySpriteAnimation;
	Transform myTransform;

	public float speed;
	/// <summary>
	/// Speed that unIce restores. reset overwrites it for the listed enemy names, and setOrigSpeed
	/// copies speed into it 0.1 s after Start.
	/// </summary>
	public float origSpeed;
	public float life;
	public GAF.Core.GAFMovieClip bigBossGafAnim;
	public bool isGafAnimation;
	/// <summary>
	/// Read from the inspector in Awake. For the boss, reset recomputes it from BIG_BOSS_LEVEL, and
	/// updateBigBossHealth divides by it.
	/// </summary>
	float origLife;
	public bool noHeadShot;
	public bool isMotorCycle;
	public bool isAttacking;
	public GameObject nagranade;
	public string kindOfEnemy;
	string deadNameAnim;
	string attackNameAnim;
	string walkNameAnim;
	public bool isAdictEnemy;
	bool isKiller;
	public GameObject gulatGmObj;
	public bool isDead;
	Renderer myRender;
	/// <summary>
	/// Per-spawn drift value rolled in reset (negative ranges). It is zeroed by setOnIce, and unIce
	/// does not restore it, so it stays 0 until the next reset.
	/// </summary>
	float speedOnTalikod;

	public GameObject fireSelf;
	public GameObject iceSelf;

	public bool isBoss;
	/// <summary>
	/// Number of boss hits counted by bigbossHitBadge; reset sets it back to 0.
	/// </summary>
	int bigBossHit  = 0;
	/// <summary>
	/// Groups the motorcycle's extra renderers so their sorting orders can be lowered when frozen
	/// and restored when thawed.
	/// </summary>
	[System.Serializable]
	public class MotorSprite{
		public SpriteRenderer body;
		public SpriteRenderer wheel1;
		public SpriteRenderer wheel2; 
		public SpriteRenderer ice;
	}
	public GameObject headPnt;

	string headName;
	public Animator deadHeadAnim;
	public MotorSprite motorSprite;
	public GameObject bossLaughContainer;
	public GameObject bulletXForHit;
	public GameObject bulletXForHitFront;
	/// <summary>
	/// isGulat is the current visibility of the notice marker, and cnt counts toggleGulat calls.
	/// gatcha becomes true once the enemy has been alerted, so later alert calls return early.
	/// isNaGranadaNa stops a second grenade death from triggers.
	/// </summary>
	bool isGulat;
	int cnt;
	bool gatcha;
	public bool sugodMgaKapatid;
	bool isNaGranadaNa;
	bool isIdle;
	/// <summary>
	/// Names not listed in the switch leave the animation strings null. The boss block then
	/// replaces the walk, dead and attack names whatever the name was.
	/// </summary>
	void Start () {
		this.myTransform = this.transform;
		switch (this.gameObject.name) {
		case "enemyKiller":
			walkNameAnim = "killerWalk";
			deadNameAnim = "killerDead";
			attackNameAnim = "killerAttack";
			isKiller =  true;
			headName = "head_killer";
			break;
		case "enemyThief":
			walkNameAnim = "thiefWalk";
			deadNameAnim = "thiefDead";
			attackNameAnim = "thiefAttak";
			headName = "head_thief";
			break;
		case "enemyAdict":
			walkNameAnim = "adictWalk";
			deadNameAnim = "adictDead";
			attackNameAnim = "adictAttack";
			headName = "head_drug";
			break;
		case "enemyMato":
			walkNameAnim = "matobato";
			deadNameAnim = "matobatoDead";
			attackNameAnim = "matobatoAttack";
			headName = "head_mato";
			break;
		case "enemyMotor":
			walkNameAnim = "manMotor";
			deadNameAnim = "motorDead";
			attackNameAnim = "motorAttack";
			headName = "none";
			break;
		}
		if (isBoss) {
			walkNameAnim = "bigBossWalk";
			deadNameAnim = "bossDead";
			attackNameAnim = "bigBossAttack";
		}
		if (isAdictEnemy) {
			gotoAnimationIdleAdict ();
		}
		// Unity runs OnEnable, and so reset, before Start. The copy 0.1 s later therefore captures
		// speed as reset left it, unless something such as setOnFire has scaled it in between.
		Invoke ("setOrigSpeed", 0.1f);
	}
	void setOrigSpeed(){
		origSpeed = speed;
	} 
	/// <summary>
	/// Only these three callbacks are cancelled here; reset separately cancels toggleGulat.
	/// </summary>
	public void OnDisable(){
		CancelInvoke ("minusLifeFire");
		CancelInvoke ("activateAlert");
		CancelInvoke ("checkIfLessThanXBato");
	}
	/// <summary>
	/// Fire damage tick, repeated every 0.25 s from reset; it does nothing unless isOnFire. A
	/// fireball-ignited enemy at x &lt;= 6.3 loses 4 per tick (16 per second). Elsewhere the loss
	/// is 1 per tick, or 1.5 during a fire drum wave.
	/// </summary>
	void minusLifeFire(){
		if (!isOnFire || !this.gameObject.activeSelf || life <= 0 || GameVars.instance.isGameOver) {
			return;
		}
		if(lakasFireDamageFireball){
			if(this.gameObject.transform.position.x <= 6.3f){
				life -= 4;
			}else{
				if(GameVars.instance.isFireDrumWave){
					life -= 1.5f;
				}else{
					life -= 1;
				}
			}
		}else{
			if(GameVars.instance.isFireDrumWave){
				life -= 1.5f;
			}else{
				life -= 1;
			}
		}
		
		// A motorcycle at zero life takes the grenade death. Other enemies die only if they are
		// not attacking, so an attacking enemy keeps life <= 0 and stays alive here.
		if (life <= 0) {
			if(isMotorCycle){
				gotoAnimationGrenade();
				generateExplotionForMotorDead();
			}else{
				if(!isAttacking){
					gotoAnimationDead(false);
				}

			}
		}
		if (isBoss) {
			updateBigBossHealth ();
		}
	}
	
	/// <summary>
	/// Captures the inspector values before OnEnable's reset reads origLife.
	/// </summary>
	void Awake () {
		origLife = life;
		origSpeed = speed;
	}
	public void gulatNow(){
		if(isDead || isBoss){
			return;
		}
		// During a help call, each sound is skipped when randomInt(1, 3) returns 1, and the delays
		// are randomised so a group of enemies does not react in unison.
		if(GameVars.instance.HELP_CALL_IS_ATTACKING){
			if(lorravelTools.randomInt(1, 3) != 1){
				Invoke ("soundGulat",lorravelTools.randomDecimal(0.12f, 0.33f));
			}
			if(lorravelTools.randomInt(1, 3) != 1){
				Invoke ("angrySound",lorravelTools.randomDecimal(0.55f, 0.77f));
			}
		}else{
			Invoke ("angrySound",0.77f);
			SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_enemyNotice);
		}

		// Flashes gulatGmObj every 0.15 s; toggleGulat stops the repetition itself.
		InvokeRepeating ("toggleGulat", 0.15f, 0.15f);
	}
	void soundGulat(){
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_enemyNotice);
	}
	public void angrySound(){
		if(isDead){
			return;
		}
		// Names not listed play no sound. For the thief and addict, a roll of 3, if randomInt can
		// return it, also plays nothing.
		switch (this.gameObject.name) {
		case "enemyKiller":
			switch(lorravelTools.randomInt(1, 2)){
				case 1:
					SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_killerAngry);
				break;
				case 2:
					SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_killerAngry2);
				break;
			}
			break;
		case "enemyThief":
			switch(lorravelTools.randomInt(1, 3)){
			case 1:
				SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_thiefAngry);
				break;
			case 2:
				SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_thiefAngry2);
				break;
			}
			
			break;
		case "enemyAdict":
			switch(lorravelTools.randomInt(1, 3)){
			case 1:
				SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_adictAngry);
				break;
			case 2:
				SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_adictAngry2);
				break;
			}
			
			break;
		}
	}
	/// <summary>
	/// Trace with cnt starting at 0 and the marker hidden: calls 1 to 5 show, hide, show, hide,
	/// show while cnt rises to 5. Call 6 hides the marker, cancels the repetition and sets cnt to
	/// 0. The increment after it then leaves cnt at 1, not 0; reset puts it back to 0.
	/// </summary>
	public void toggleGulat(){
		if(isDead){
			gulatGmObj.SetActive(false);
			return;
		}
		if(isGulat){
			gulatGmObj.SetActive(false);
			isGulat = false;
		}else{
			gulatGmObj.SetActive(true);
			isGulat = true;
		}
		if(cnt >= 5){
			cnt = 0;
			CancelInvoke("toggleGulat");
		}
		cnt++;
	} 

	/// <summary>
	/// Pooled objects are re-enabled rather than re-created, so every activation restarts the enemy
	/// from reset.
	/// </summary>
	void OnEnable(){
		reset ();
		checkIfBatoShooting ();
	}
	public void checkIfBatoShooting(){
		// While paused no polling is started, and nothing here starts it later except a new call.
		if (Manager.instance.gameIsPaused) {
			return;
		}
		InvokeRepeating ("checkIfLessThanXBato", 0.25f, 0.25f);
	}
	/// <summary>
	/// Runs every 0.25 s. While ronaldBato is attacking, it alerts the enemy and, if it is at x
	/// &lt;= 1.12, pushes it 0.77 to 1.2 units each tick until it leaves that zone.
	/// </summary>
	void checkIfLessThanXBato(){
		if(ronaldBato.instance.batoIsAttacking){
			activateAlertBato ();
			if(this.transform.position.x <= 1.12f && !isBoss && !GameVars.instance.duterte.isDead && !isOnIce){
				lorravelTools.moveGameObjectX(this.gameObject, lorravelTools.randomDecimal(0.77f, 1.2f));
			}
		}
	}
	/// <summary>
	/// Differs from activateAlert: it has no isDead check and no motorcycle sound, and it first
	/// pulls far enemies (x &gt;= 11) to a random X from 11 to 15.5.
	/// </summary>
	public void activateAlertBato(){
		if (isOnIce || isBoss || gatcha) {
			return;
		}
		if (this.gameObject.transform.position.x >= 11) {
			lorravelTools.setGameObjectX(this.gameObject, lorravelTools.randomDecimal(11, 15.5f));
		}
		Invoke ("sugod", 0.77f); 
		gulatNow ();
		gatcha = true;
	}
	/// <summary>
	/// Spawns the pooled head object named by headName at headPnt, then rolls for bonus stars. The
	/// rolls are independent: one when randomInt(1, 18) returns 1 (plus a second on a further
	/// 1-in-10 roll), one more beyond 200 meters and one more beyond 330 meters, so up to four
	/// stars can appear.
	/// </summary>
	public void genHeadShot(){ 
		if(noHeadShot){
			return;
		} 
		ObjectPool.instance.GetObjectForType (headName, true, new Vector2 (headPnt.transform.position.x, headPnt.transform.position.y), 1);
		SoundSystem.instance.playAudioClip(SoundSystem.instance.soundHeadshot);

		if(lorravelTools.randomInt(1, 18) == 1){
			ObjectPool.instance.GetObjectForType ("bossStar", true, new Vector2 (headPnt.transform.position.x, headPnt.transform.position.y), 1);
			if(lorravelTools.randomInt(1, 10) == 1){
				ObjectPool.instance.GetObjectForType ("bossStar", true, new Vector2 (headPnt.transform.position.x, headPnt.transform.position.y), 1);
			}
		}
		if (GameVars.instance.meters >= 200 &&  lorravelTools.randomInt(1, 9) == 1) {
			ObjectPool.instance.GetObjectForType ("bossStar", true, new Vector2 (headPnt.transform.position.x, headPnt.transform.position.y), 1);
		}
		if (GameVars.instance.meters >= 330 &&  lorravelTools.randomInt(1, 7) == 1) {
			ObjectPool.instance.GetObjectForType ("bossStar", true, new Vector2 (headPnt.transform.position.x, headPnt.transform.position.y), 1);
		}
	}
	/// <summary>
	/// A living boss that is not attacking only moves by speed and returns before the scroll code
	/// below.
	/// </summary>
	void FixedUpdate () {
		if(isBoss && !isDead && !isAttacking){ 
			lorravelTools.moveGameObjectX(this.gameObject, speed);
			return;
		}else if((GameVars.instance.stopGroundSpeed && !isAdictEnemy && ! sugodMgaKapatid  && !isDead) || 
		         (GameVars.instance.BIG_BOSS_IS_ON && !isAdictEnemy && ! sugodMgaKapatid  && !isDead) || 
		        (GameVars.instance.HELP_CALL_IS_ATTACKING && !isAdictEnemy && ! sugodMgaKapatid  && !isDead)){

			// While the ground is stopped, the big boss is on or a help call is running, a living
			// enemy that is neither an addict nor charging drifts by |speedOnTalikod × 0.1|. For
			// example, -0.2 gives 0.02 per step.
			lorravelTools.moveGameObjectX(this.gameObject, Mathf.Abs(speedOnTalikod * 0.1f)); 

		}else if(sugodMgaKapatid && !isDead && !isAttacking){ 
			// A charging enemy moves by its own speed here and still gets the scroll movement
			// below in the same step.
			lorravelTools.moveGameObjectX(this.gameObject, speed);
		}

		// Attacking enemies and a stopped ground get no scroll movement.
		if (GameVars.instance.stopGroundSpeed || isAttacking) {
			return;
		}

		// A frozen enemy moves with a fixed -0.33 instead of its own drift.
		if(isOnIce){
			GameVars.instance.globalMoveX(myTransform, -0.33f);
			return;
		}

		GameVars.instance.globalMoveX (myTransform, speedOnTalikod);
	}
	void Update () {
		// Clamps X, alerts when within 5.6 units of the player, and returns the object to the pool
		// past x = -11. The later clamps to 14, or 12 from 300 meters on, override the 15 cap in
		// the same frame.
		if (myTransform.position.x >= 15) {
			lorravelTools.setTransformX(myTransform, 15);
		}
		
		if (!gatcha) {
			float dist = Vector3.Distance ((GameVars.instance.duterte).gameObject.transform.position, this.gameObject.transform.position);
			if(dist <= 5.6f){
				activateAlert();
			}
		}
		// Turns the boss health bar red once life is 50 or less.
		if (isBoss && life <= 50) {
			Manager.instance.bigBossSettings.healthBarFill.color = Color.red;
		}


		if (myTransform.position.x <= -11) {
			ObjectPool.instance.PoolObject (this.gameObject);
		}

		if (GameVars.instance.meters >= 300) {
			if (myTransform.position.x >= 12) {
				lorravelTools.setTransformX(myTransform, 12);
			}
		}else{
			if (myTransform.position.x >= 14) {
				lorravelTools.setTransformX(myTransform, 14);
			}
		}
	}
	/// <summary>
	/// Pulls far enemies into X 11 to 14, then alerts them after a random delay: 1.2 to 1.75 s for
	/// motorcycles and 0 to 0.33 s for others.
	/// </summary>
	public void activateAlertForDelayFireJutsu(){
		if (this.gameObject.transform.position.x >= 11) {
			lorravelTools.setGameObjectX(this.gameObject, lorravelTools.randomDecimal(11, 14));
		}
		if(isMotorCycle){
			Invoke ("activateAlert", lorravelTools.randomDecimal(1.2f, 1.75f));
		}else{
			Invoke ("activateAlert", lorravelTools.randomDecimal(0, 0.33f));
		}
		
	}
	/// <summary>
	/// Runs once per life, because gatcha blocks repeats. The charge starts 0.77 s later, after the
	/// notice marker has begun flashing.
	/// </summary>
	public void activateAlert(){
		if (isOnIce || isBoss || gatcha || isDead) {
			return;
		}
		Invoke ("sugod", 0.77f);
		gulatNow ();
		gatcha = true;
		if (isMotorCycle) {
			Invoke ("playMotorCycleSound", 0.15f);
		}
	}
	void playMotorCycleSound(){
		if (isDead) {
			return;
		}
		SoundSystem.instance.playAudioClip (SoundSystem.instance.motorCycle);
	}
	/// <summary>
	/// Flipping the X scale turns the enemy around. reset restores the absolute scale, and
	/// sugodMgaKapatid switches FixedUpdate to movement by speed.
	/// </summary>
	void sugod(){
		if (isDead || isOnIce) {
			return;
		}
		float origXLocalScale = this.gameObject.transform.localScale.x;
		lorravelTools.setScaleX (this.gameObject, origXLocalScale * -1);
		sugodMgaKapatid = true;
		gotoAnimationWalk ();
	}

	/// <summary>
	/// The checks below are independent, so one collider can match several of them. For example, an
	/// explosion hitting the boss goes through both the x &lt; 14 block (skipped for the boss) and
	/// the boss damage block.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider){
		if (collider.gameObject.name == "Duterte" && !isOnIce) {
			gotoAnimationAttack ();
		}
		if (myTransform.position.x < 14) {
			if (collider.gameObject.name == "explotion" || collider.gameObject.name == "bigExplotion") {
				if (!isNaGranadaNa && !isBoss) {
					isNaGranadaNa = true;
					gotoAnimationGrenade ();
				}
			}
		}
		// Lasers and kameHameWave only act below x = 10.55. The boss takes damage (25 for the
		// laser tag, weapon damage for the wave), while other enemies take the grenade death.
		if (collider.gameObject.tag == "laser" && !isNaGranadaNa) {
			if(myTransform.position.x < 10.55f) {
				if (isBoss) {
					minusLife (collider.gameObject);
				} else {
					isNaGranadaNa = true;
					gotoAnimationGrenade ();
				}
			}
		}
		if (collider.gameObject.tag == "kameHameWave" && !isNaGranadaNa) {
			if(myTransform.position.x < 10.55f) {
				if (isBoss) {
					minusLife (collider.gameObject);
				} else {
					isNaGranadaNa = true;
					gotoAnimationGrenade ();
				}
			}
		}
		if(collider.gameObject.name == "explotion" && isBoss) {
			// Passes the enemy's own object as the bullet, so the explosion branch of minusLife
			// applies unless this object carries the laser tag.
			minusLife(this.gameObject, false, true);
			bigbossHitBadge();
		}
		if(collider.gameObject.name == "bigExplotion" && isBoss) {
			minusLife(this.gameObject, false, true, true);
			bigbossHitBadge();
		}
		if(collider.gameObject.tag == "fireWave" && !isOnFire ){
			setOnFire();
			bigbossHitBadge();
		}
		if(collider.gameObject.tag == "fireBall" && !isOnFire ){
			// Set before setOnFire so that the fireball uses the 0.55 slowdown factor instead of
			// 0.055.
			lakasFireDamageFireball = true;
			setOnFire();
			bigbossHitBadge();
		}
		if(collider.gameObject.name == "iceWave" && !isOnIce ){
			setOnIce();
			bigbossHitBadge();
		}
	}
	/// <summary>
	/// Spawns a star every 17th boss hit up to 250 meters and every 12th after. The counter is
	/// shared, so a boss at 24 hits that passes 250 meters gives a star on that hit (24 % 12 == 0).
	/// </summary>
	public void bigbossHitBadge(){
		if (!isBoss) {
			return;
		}
		bigBossHit ++;
		int hitToBadge;
		if (GameVars.instance.meters <= 250) {
			hitToBadge = 17;
		} else {
			hitToBadge = 12;
		}
		if (bigBossHit % hitToBadge == 0) {
			ObjectPool.instance.GetObjectForType ("bossStar", true, new Vector2 (this.gameObject.transform.position.x, this.gameObject.transform.position.y), 1);
		}
	}
	/// <summary>
	/// Gates the fire tick and blocks repeat ignition; reset clears it.
	/// </summary>
	bool isOnFire;
	public void setOnFire(){
		fireSelf.SetActive (true);

		// Example for a thief with speed -0.058: a fireball leaves -0.0319, while a fire wave
		// leaves -0.00319.
		if (!isBoss) {
			if(lakasFireDamageFireball){
				speed *= 0.55f;
			}else{
				speed *= 0.055f;
			}
		}

		if (isBoss) {
			GameVars.instance.BIG_BOSS_ON_FIRE = true;
		}
		SoundSystem.instance.playFireWave ();
		if (!gatcha) {
			activateAlert();
		}
		// Set after activateAlert, which does not read it.
		isOnFire = true;
	}
	public bool isOnIce;
	/// <summary>
	/// A burning enemy never freezes; the boss only takes a hit. A boss that is already frozen
	/// takes a hit only while the ice gun is active.
	/// </summary>
	public void setOnIce(){
		if(isOnFire){
			if(isBoss){
				minusLife(this.gameObject);
			}
			return;
		}
		if(isOnIce && GameVars.instance.isIceGun && isBoss){
			minusLife(this.gameObject);
			return;
		}
		if(isOnIce){
			return;
		}
		if(!isGafAnimation){
			mySpriteAnimation.enabled = false;
		}else{
			bigBossGafAnim.pause();
		}

		iceSelf.SetActive (true);
		speed = 0;
		speedOnTalikod = 0;
		isOnIce = true;
		
		lorravelTools.disableEnableColliders2D (false, this.gameObject);
		if (!isBoss) {
			GameVars.instance.enemyCount--;
			if(isAdictEnemy){
				GameVars.instance.adictOnGame --;
			}
		}
		// Sorting order 5 puts the frozen sprite below the normal orders (9, or 10 to 15 for
		// motorcycle parts).
		if(!isGafAnimation && !isMotorCycle){
			mySpriteAnimation.GetComponent<SpriteRenderer>().sortingOrder = 5;
		}
		if(isMotorCycle){
			mySpriteAnimation.GetComponent<SpriteRenderer>().sortingOrder = 5;
			motorSprite.body.sortingOrder = 5;
			motorSprite.wheel1.sortingOrder = 5;
			motorSprite.wheel2.sortingOrder = 5;
			motorSprite.ice.sortingOrder = 6;
		}
		SoundSystem.instance.playAudioClip (SoundSystem.instance.setOnIce);
		// The boss takes a hit and keeps its colliders so it can be damaged while frozen. It thaws
		// after 20 s with the ice gun or 3.3 s otherwise.
		if(isBoss){
			minusLife(this.gameObject);
			lorravelTools.disableEnableColliders2D(true, this.gameObject);
			if(GameVars.instance.isIceGun){
				Invoke ("unIce", 20f);
			}else{ 
				Invoke ("unIce", 3.3f);
			}
		}else{
			GameVars.instance.kills ++;
		}
	}
	
	/// <summary>
	/// Restores speed from origSpeed and the normal sorting orders, which match those set in reset.
	/// </summary>
	public void unIce () {
		iceSelf.SetActive (false);
		if (!isGafAnimation) {
			mySpriteAnimation.enabled = true;
		}

		lorravelTools.disableEnableColliders2D (true, this.gameObject);
		speed = origSpeed;
		isOnIce = false;

		if(!isGafAnimation && !isMotorCycle){
			mySpriteAnimation.GetComponent<SpriteRenderer>().sortingOrder = 9;
		}else{
			bigBossGafAnim.play();
		}
		if(isMotorCycle){
			mySpriteAnimation.GetComponent<SpriteRenderer>().sortingOrder = 12;
			motorSprite.body.sortingOrder = 11;
			motorSprite.wheel1.sortingOrder = 10;
			motorSprite.wheel2.sortingOrder = 10;
			motorSprite.ice.sortingOrder = 15;
		}
	}
	void setScaleForBoss(){ 
		lorravelTools.setScaleXY (bigBossGafAnim.gameObject, 1.08f, 1.08f);
	}
	/// <summary>
	/// Reinitialises every per-life field. It is called from OnEnable, so it must leave the enemy
	/// ready to walk in from the right.
	/// </summary>
	public void reset(){
		isAttacking = false;

		if (isBoss) {
			// Boss life for level 1 is 100 + 25 = 125, for level 2 it is 200 - 25 = 175, and for
			// level 3 it is 300 - 25 = 275.
			origLife = 100 * GameVars.instance.BIG_BOSS_LEVEL ;	
			if(GameVars.instance.BIG_BOSS_LEVEL == 1){
				origLife += 25;	
			}else{
				origLife -= 25;
			}
			GameVars.instance.BIG_BOSS_ON_FIRE = false;
		}
		// Enemy names missing from these tables keep their previous origSpeed. For the addict, the
		// later checks override the earlier ones: at 120 meters -0.058, at 200 meters -0.06, and
		// at 800 meters -0.063.
		if (GameVars.instance.overAllBigBossBest <=1) {
			if(this.gameObject.name == "enemyAdict"){
				origSpeed = -0.0459f;
			}
			if(this.gameObject.name == "enemyKiller"){
				origSpeed = -0.05355f;
			}
			if(this.gameObject.name == "enemyThief"){
				origSpeed = -0.0493f;
			}
		} else {
			if(this.gameObject.name == "enemyKiller"){
				origSpeed = -0.063f;
			}
			if(this.gameObject.name == "enemyThief"){
				origSpeed = -0.058f;
			}
			
			if(this.gameObject.name == "enemyAdict"){
				if(GameVars.instance.meters <= 100){
					origSpeed = -0.054f;
				}
				if(GameVars.instance.meters > 100){
					origSpeed = -0.058f;
				}
				if(GameVars.instance.meters >= 155){
					origSpeed = -0.06f;
				}
				if(GameVars.instance.meters >= 777){
					origSpeed = -0.063f;
				}
			}
		}

		life = origLife;
		speed = origSpeed;
		lakasFireDamageFireball = false;

		gulatGmObj.SetActive (false); 
		isDead = false;
		if (isAdictEnemy) {
			gotoAnimationIdleAdict ();
		} else {
			gotoAnimationWalk ();
		}

		if (!noHeadShot) {
			deadHeadAnim.gameObject.SetActive (false);
		}

		bigBossHit = 0;

		if (!isBoss) {
			// Later assignments win. At BIG_BOSS_LEVEL 10 or higher the range is -0.233 to -0.3,
			// motorcycles override the level, and addicts are fixed at -0.33.
			speedOnTalikod = lorravelTools.randomDecimal (-0.15f, -0.25f);
			if (GameVars.instance.BIG_BOSS_LEVEL >= 3) {
				speedOnTalikod = lorravelTools.randomDecimal (-0.17f, -0.3f);
			}
			if (GameVars.instance.BIG_BOSS_LEVEL >= 10) {
				speedOnTalikod = lorravelTools.randomDecimal (-0.233f, -0.3f);
			}
			if (isMotorCycle) {
				speedOnTalikod = lorravelTools.randomDecimal(-0.233f, -0.33f);
			}
		}
		if (isAdictEnemy) {
			speedOnTalikod = -0.33f;
		}
		CancelInvoke("toggleGulat");
		isOnFire = false;
		isOnIce = false;
		if (!isGafAnimation) {
			mySpriteAnimation.enabled = true;
		}

		lorravelTools.disableEnableColliders2D (true, this.gameObject);
		if (isBoss) {
			lorravelTools.setGameObjectX (this.gameObject, 12);
			lorravelTools.tweenPosition (this.gameObject, 3.3f, 5.5f, -1.45f, 1f, "circ", true, false, "none");
			lorravelTools.setScaleXY(this.gameObject, 1f, 1f);
			if (GameVars.instance.notOnMainMenu) {
				bossLaughContainer.SetActive(true);
			}
		}

		if (!isBoss) {
			// Non-boss spawn X is 12 to 18. Update then clamps anything at 14 or more (12 or more
			// from 300 meters) on the next frame.
			lorravelTools.setGameObjectX (this.gameObject, lorravelTools.randomDecimal(12f, 18f));
		}
		cnt = 0;
		isGulat = false;
		nagranade.SetActive (false);
		if (!isGafAnimation) {
			mySpriteAnimation.gameObject.SetActive (true);
		}
		if(isMotorCycle) {
			mySpriteAnimation.gameObject.transform.parent.gameObject.SetActive (true);
		}
		isNaGranadaNa = false;
		gatcha = false;
		sugodMgaKapatid = false;
		isIdle = false;
		// Undoes any flip left by sugod, so every spawn faces the original way.
		lorravelTools.setScaleX (this.gameObject, Mathf.Abs(this.gameObject.transform.localScale.x));

			fireSelf.SetActive (false);
			iceSelf.SetActive (false);
			// Pairs with the decrements in setOnIce, gotoAnimationGrenade and gotoAnimationDead.
			if (!isBoss) {
				GameVars.instance.enemyCount++;
			}
			if(isAdictEnemy){
				GameVars.instance.adictOnGame++;
			}

			if(!isGafAnimation && !isMotorCycle){
				mySpriteAnimation.GetComponent<SpriteRenderer>().sortingOrder = 9;
			}
			if(isMotorCycle){
				mySpriteAnimation.GetComponent<SpriteRenderer>().sortingOrder = 12;
				motorSprite.body.sortingOrder = 11;
				motorSprite.wheel1.sortingOrder = 10;
				motorSprite.wheel2.sortingOrder = 10;
				motorSprite.ice.sortingOrder = 15;
			}
		// Starts the fire tick for this life. OnDisable cancels it, so disabling and re-enabling
		// the object does not stack a second one.
		InvokeRepeating ("minusLifeFire", 0.25f, 0.25f);	
	}
	public void generateExplotionForMotorDead(){
		SoundSystem.instance.playAudioClip(SoundSystem.instance.explotion);
		// Plays the sound and spawns the pooled explosion offset by (-0.5, -2.5) from the enemy.
		ObjectPool.instance.GetObjectForType ("explotion2", true, new UnityEngine.Vector2 (myTransform.position.x - 0.5f, myTransform.position.y - 2.5f), 1);
	}
	/// <summary>
	/// The boss is deactivated and flagged as gone instead of being pooled; other enemies are
	/// returned to the pool.
	/// </summary>
	public void poolMe(){
		if (isBoss) {
			GameVars.instance.bigBossNotOnScene = true;
			this.gameObject.SetActive(false);
		} else {
			ObjectPool.instance.PoolObject (this.gameObject);
		}
	}
	/// <summary>
	/// Set on fireball contact and cleared in reset. It raises the fire tick near the player and
	/// softens the slowdown.
	/// </summary>
	bool lakasFireDamageFireball;
	/// <summary>
	/// Damage source precedence: bato bullet, then laser tag, then explosion, then the current
	/// weapon damage. For a bato bullet, a non-boss enemy at x &lt;= 5.55 loses 6; farther away a
	/// motorcycle loses 8 and others lose 1.
	/// </summary>
	public void minusLife(GameObject bulletPnt, bool isBatoBullet = false, bool isExplotion = false, bool isBigExplotion = false, bool forMotorcycleHit = false){
		if (isDead) {
			return;
		}
		bool laserIsHit = false;
		if(bulletPnt.gameObject.tag == "laser"){
			laserIsHit = true;
		}
		if (isBatoBullet) {
			if(!isBoss){
				if(this.gameObject.transform.position.x <= 5.55f){
					life -= 6;
				}else{
					if(isMotorCycle){
						life -= 8;
					}else{
						life -= 1;
					}
				}
			}else{
				life -= 6;
			}
		} else if (laserIsHit) {
			life -= 25;
			print ("LASER MINUS LIFE");
		} else if (isExplotion) {
			if (isBigExplotion) {
				// Explosion damage comes from shop gun slot 2, multiplied by 4 for the big
				// explosion.
				life -= ShopManager.instance.guns [2].damage * 4;
			} else {
				life -= ShopManager.instance.guns [2].damage ;
			}
		} else {
			life -= GameVars.instance.weaponDamage;
		}

		// While the big boss is on, any hit kills an ordinary enemy.
		if (GameVars.instance.BIG_BOSS_IS_ON && !isBoss) {
			life = 0;
		}
		if (!gatcha) {
			activateAlert ();
		}
		// A charging enemy that is not attacking is knocked back 0.12 to 0.33 units per hit.
		if (!isAttacking) {
			if (sugodMgaKapatid) {
				lorravelTools.moveGameObjectX (this.gameObject, lorravelTools.randomDecimal (0.12f, 0.33f));
			}
		}
		SoundSystem.instance.playRandomHit ();
		if (forMotorcycleHit) {
			life = 0;
		}

		if (life <= 0) {
			if(!isBoss){
				if(isMotorCycle){
					gotoAnimationGrenade();
					generateExplotionForMotorDead();
				}else{
					// Only hits at y >= -1.12 can be headshots, and only when randomInt(1, 3)
					// returns 1. Laser kills on that roll still use the plain death.
					if (bulletPnt.transform.position.y >= -1.12f) {
						if (lorravelTools.randomInt (1, 3) == 1) 
						{
							if (!laserIsHit) {
								genHeadShot ();
								gotoAnimationDead (true);
							} else {
								gotoAnimationDead (false);
							}
						} else {
							gotoAnimationDead (false);
						}
					}else{
						gotoAnimationDead (false);
					}
				}
			}else{
				// Thaws a frozen boss first, so its animation and colliders are running when the
				// death animation starts.
				if(isOnIce){
					unIce();
				}
				gotoAnimationDead(false);
			}
				
		}
		// The killing hit also counts toward the boss star badge.
		bigbossHitBadge ();
		if (isDead) {
			return;
		}
		if (!isGafAnimation) {
			mySpriteAnimation.GetComponent<SpriteRenderer>().color = Color.white;
		}

		// The red tint overrides the white set just above, and resetColor clears it 0.072 s later.
		if (!isGafAnimation) {
			mySpriteAnimation.GetComponent<SpriteRenderer>().color = Color.red;
		}
		if (isBoss) {
			updateBigBossHealth();
		}
		Invoke ("resetColor", 0.072f);
	}
	public void updateBigBossHealth(){
		// Example: life 60 out of origLife 125 gives a fill of 0.48.
		Manager.instance.bigBossSettings.healthBarFill.fillAmount = life / origLife;

	}
	void resetColor(){
		if (!isGafAnimation) {
			mySpriteAnimation.GetComponent<SpriteRenderer>().color = Color.white;
		}
	}
	void gotoAnimationIdleAdict () {
		isIdle = true;
		mySpriteAnimation.Play ("idle");
		
	}
	/// <summary>
	/// Refused while the enemy is attacking. Otherwise it marks the enemy dead, hides its sprite (a
	/// motorcycle hides the parent that holds the body and wheels), shows nagranade and disables
	/// the colliders.
	/// </summary>
	void gotoAnimationGrenade () {
		if (isAttacking) {
			return;
		}
		isDead = true;
		GameVars.instance.kills ++;
		GameVars.instance.st_naGranada ++;
		if (isKiller) {
			GameVars.instance.killerIsAlive = false;
		}
		if(isMotorCycle) {
			GameVars.instance.motorIsAlive = false;
		}
		SoundSystem.instance.playRandomDuterteSound(false);
		nagranade.SetActive (true);
		if (!isGafAnimation) {
			if (isMotorCycle) {
				mySpriteAnimation.gameObject.transform.parent.gameObject.SetActive (false);
			} else {
				mySpriteAnimation.gameObject.SetActive (false);
			}
		}
		lorravelTools.disableEnableColliders2D (false, this.gameObject);
		if (!isBoss) {
			GameVars.instance.enemyCount--;
			if(isAdictEnemy){
				GameVars.instance.adictOnGame --;
			}
		}
	}
	/// <summary>
	/// The isDead guard makes repeat calls do nothing. An attacking enemy is only marked dead and
	/// counted as a kill, with no animation or counter change.
	/// </summary>
	void gotoAnimationDead (bool isHeadShot) {
		if (isDead) {
			return;
		}
		isDead = true;
		if (isAttacking) {
			GameVars.instance.kills ++;
			return;
		}
		if (!isBoss) {
			GameVars.instance.enemyCount--;
			if(isAdictEnemy){
				GameVars.instance.adictOnGame --;
			}
		}
		if (isGafAnimation) {
			bigBossGafAnim.gotoAnimationByName ("dead", false);
		} else {
			mySpriteAnimation.Play (deadNameAnim);
		}
		
		// The separate falling-head animation shows only when no headshot head was spawned.
		if (!isHeadShot && !noHeadShot) {
			deadHeadAnim.gameObject.SetActive(true);
		}
		// The boss level rises before the star loop, so a level 1 kill makes the level 2 and gives
		// 11 stars, at 1.2, 1.7, … 6.2 s. poolMe runs at 2.55 s.
		if (isBoss) {
			GameVars.instance.bigBossDead();
			lorravelTools.tweenScale(this.gameObject, 2.33f, 0, 0, 0, "elastic", false);
			GameVars.instance.BIG_BOSS_LEVEL ++;
			Invoke("poolMe", 2.55f);
			for (int a = 0; a < GameVars.instance.BIG_BOSS_LEVEL + 9; a++) {
				Invoke ("genBossStar", ((0.5f) * (a+1)) + 0.7f);
			}
			bossLaughContainer.SetActive(false);
			SoundSystem.instance.playAudioClip(SoundSystem.instance.bigbossDead);
		}
		GameVars.instance.kills ++;
		if (isKiller) {
			GameVars.instance.killerIsAlive = false;
		}
		if(isMotorCycle){ 
			GameVars.instance.motorIsAlive = false;
		}
		if (!isKiller) {
			SoundSystem.instance.playSoundDie();
		} else {
			SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_killerDead);
		}
		lorravelTools.disableEnableColliders2D (false, this.gameObject);
		if(isAdictEnemy){
			if(lorravelTools.randomInt(1, 2) == 1){
				SoundSystem.instance.playRandomDuterteSound(true);
			}else{
				SoundSystem.instance.playRandomDuterteSound(false);
			}
		}else{
			SoundSystem.instance.playRandomDuterteSound(false);
		}
	}

	void genBossStar(){
		ObjectPool.instance.GetObjectForType ("bossStar", true, new Vector2 (this.gameObject.transform.position.x, this.gameObject.transform.position.y), 1);
	}
	void bigBossWalk(){
	}
	void gotoAnimationWalk () {
		if (isDead) {
			return;
		}
		isIdle = false;
		if (isGafAnimation) {
			bigBossGafAnim.gotoAnimationByName ("walk", true);
		} else {
			mySpriteAnimation.Play (walkNameAnim);
		}
	}
	/// <summary>
	/// Setting isAttacking stops movement in FixedUpdate and blocks grenade deaths. Each time the
	/// trigger fires, the attack statistic for the enemy's name is incremented.
	/// </summary>
	void gotoAnimationAttack () {
		if (isDead) {
			return;
		}
		if (isGafAnimation) {
			bigBossGafAnim.gotoAnimationByName ("attack", false);
		} else {
			mySpriteAnimation.Play (attackNameAnim);
		}
		if (isBoss) {
			SoundSystem.instance.playAudioClip(SoundSystem.instance.soundBigBossEat);
		} else {
			SoundSystem.instance.playAudioClip(SoundSystem.instance.soundAttack);
		}

		isAttacking = true;
		if (this.gameObject.name == "enemyKiller") {
			GameVars.instance.st_nasaksak ++;
		} else if (this.gameObject.name == "enemyThief") {
			GameVars.instance.st_nahaloblaks ++;
		} else if (this.gameObject.name == "enemyAdict") {
			GameVars.instance.st_nasuntok ++;
		} else if (this.gameObject.name == "enemyMato") {
			GameVars.instance.st_nabato ++;
		} else if (this.gameObject.name == "enemyMotor") {
			GameVars.instance.st_nasagasaan ++;
		}
		if (GameVars.instance.duterte.isDead) {
			return;
		}
		// If the player is alive, it kills them now and stops the ground scroll 0.88 s later.
		Invoke ("stopGround", 0.88f);
		GameVars.instance.duterte.gotoAnimationDead ();
	}
	void setIsAttacking(){
	}
	/// <summary>
	/// Stops the ground scroll and the player's animator playback once the attack has played out.
	/// </summary>
	void stopGround(){
		GameVars.instance.stopGroundSpeed = true;
		GameVars.instance.duterte.mySpriteAnimation.StopPlayback ();
	}
}
