/*
 * Runs a timed helper attack: attackNow slows the ground and lowers a rope object, and 2.2 seconds
 * later barilBato swaps it for the attacking sprites. stopBato, due at 15 seconds, waits until
 * fewer than 4 enemies remain, then raises the rope, restores walking and drops three grenades;
 * resetBato cancels a running attack.
 */
using UnityEngine;

public class ronaldBato : MonoBehaviour {
	
	public Animator armSprite;
	public Animator bodySprite;
	
	public GameObject lubed;
	public GameObject BATO_GAMEOBJECT;
	
	public static ronaldBato instance;
	
	public GameObject grenadePnt; 
	
	public MiriamFireball miriamFireBall;
	
	public int sec;
	
	public bool batoIsAttacking;
	
	private bool isDone;
	

	void Start () {
	
		instance = FindObjectOfType(typeof(ronaldBato)) as ronaldBato;
	
	}
	
	public void attackNow(){
		
		// Only one help call attacks at a time, and none while CAYATANO_IS_ON or once
		// GameVars.duterte is dead.
		if (GameVars.instance.HELP_CALL_IS_ATTACKING || Manager.instance.CAYATANO_IS_ON){
			return;
		}
		
		if (GameVars.instance.duterte.isDead){
			return;
		}
		
		Invoke("playBatoLineVoice", 0.4f);
		
		isDone = false;
		
		Manager.instance.buttonBatoDelarosa.SetActive(false);
		
		// Writing 0 frees this slot on the help-call screen, which covers it only when the key is
		// 1.
		SecurePrefs.SetInt("batoUsed" + GameVars.instance.saveFileName, 0);
		GameVars.instance.HELP_CALL_IS_ATTACKING = true;
		
		// sus sagpit nlng ang update speed
		GameVars.instance.groundSpeed = 0.0005f;
		
		// idle ang ellerex sa ubos
		GameVars.instance.duterte.playStandingIdleAnim();
		
		
		sec = 0;
		downRope();
		
		// Cancelled first so a repeated attack doesn't count two seconds per second; sec counts
		// whole seconds since the attack began.
		CancelInvoke("addSec");
		InvokeRepeating("addSec", 1f, 1f);
		
		GameVars.instance.katataposLngNgHelpCall = false;
		
	}
	
	public void katatapusLngFalse (){
		GameVars.instance.katataposLngNgHelpCall = false;
	}
	
	void playBatoLineVoice(){
		SoundSystem.instance.playBatoVoice ();
	}
	
	void addSec(){
		sec++;
	}
	
	public void downRope (){
		
		bodySprite.gameObject.SetActive(false);
		armSprite.gameObject.SetActive(false);
		
		lubed.SetActive(true);
		
		lorravelTools.setGameObjectY(lubed, 15, true);
		

		// Tagged "bato", the name resetBato passes to iTween.StopByName.
		lorravelTools.tweenPosition (lubed, 1.2f, lubed.transform.localPosition.x, 5.5f, 1, "circ", true, true, "bato");
		Invoke("barilBato", 2.2f);
		Invoke("stopBato", 15f);
		
		
		print ("BATOOOOOOOOOOO " + lubed.transform.localPosition.y);
		
	}
	
	public void unDone (){
		isDone = false;
		stopBato();
	}
	
	public void stopBato (){
		
		// Does nothing before barilBato has set batoIsAttacking, so an early call is ignored.
		if (!batoIsAttacking){
			return;
		}
		
		// kung may 4 ka enemy sa screen, ayaw lng kuha unta........pfyyyyyti tinood
		if (GameVars.instance.enemyCount >= 4){
			
			// isDone keeps one retry queued; unDone clears it and calls stopBato again 0.33
			// seconds later, so with 5 enemies at 15 seconds the checks repeat at 15.33, 15.66 and
			// on until fewer than 4 remain.
			if (!isDone){
				Invoke("unDone", 0.33f);
				isDone = true;
			}
			
			return;
		}
		
		
		batoIsAttacking = false;
		bodySprite.gameObject.SetActive(false);
		armSprite.gameObject.SetActive(false);
		lubed.SetActive(true);
		lorravelTools.tweenPosition(lubed, 0.55f, lubed.transform.localPosition.x, 23f, 0.33f, "expo", false, true, "bato");
		
		GameVars.instance.HELP_CALL_IS_ATTACKING = false;
		
		CancelInvoke("addSec");
		
		SoundSystem.instance.playAudioClip (SoundSystem.instance.batoBringItOn, 1, false);
		
		GameVars.instance.getBackToWalkDuterte();
		//carry on ang ubos
		
		GameVars.instance.katataposLngNgHelpCall = true;
		// katataposLngNgHelpCall stays true for 7.7 seconds after the attack ends.
		Invoke ("katatapusLngFalse", 7.7f);
		
		Invoke("generateGrenade", 0.5f);
		
		Invoke("generateGrenade", 0.75f);
		Invoke("generateGrenade", 0.8f);
		// grenade is fled on the scene here!!!
		
	}
	
	
	
	
	public void barilBato(){
		
		lubed.SetActive(false);
		
		bodySprite.gameObject.SetActive(true);
		armSprite.gameObject.SetActive(true);
		
		batoIsAttacking = true;
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
		
		for (int i = 0; i <= enemies.Length - 1; i++){
			
			
			Enemy enemyScriptComponent = enemies[i].GetComponent<Enemy>();
			
			// The alert is skipped while a big boss is on, but enemies at or left of x 1.12 are
			// still pushed right by a random 0.55 to 0.7.
			if (!GameVars.instance.BIG_BOSS_IS_ON){
				enemyScriptComponent.activateAlertBato ();
			}
			
			if (enemyScriptComponent.transform.position.x <= 1.12f){
				lorravelTools.moveGameObjectX (enemyScriptComponent.gameObject, lorravelTools.randomDecimal(0.55f, 0.7f));
			}
			
			
			
		}
	}
	
	public void resetBato (){
		
		if (!batoIsAttacking){
			return;
		}
		
		isDone = false;
		
		// Pending barilBato and stopBato are cancelled so the attack can't resume after the rope
		// is reset to y 15 and hidden.
		iTween.StopByName("bato");
		CancelInvoke("barilBato");
		CancelInvoke("stopBato");
		
		lorravelTools.setGameObjectY(lubed, 15, true);
		
		bodySprite.gameObject.SetActive(false);
		armSprite.gameObject.SetActive(false);
		
		lubed.SetActive(false);
		
		iTween.StopByName("bato");
		
	}
	
	public void generateGrenade(){
		
		ObjectPool.instance.GetObjectForType("grenade2", true, new Vector2(grenadePnt.transform.position.x, grenadePnt.transform.position.y), 1);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
}
