/*
 * Runs the third help call. fireLaser does nothing while another help call attacks, Cayatano is
 * already on, or Duterte is dead; otherwise it stores 0 under the save file's cayatanoUsed key,
 * hides the button, shows the laser and schedules balikNaCayatano five seconds later to undo it.
 */
using UnityEngine;

/// <summary>
/// The third help call: Cayatano's laser sweeps the screen for a few seconds while Duterte stands.
/// </summary>
public class CayatanoLaser : MonoBehaviour {
	
	public GameObject laser;
	
	public static CayatanoLaser instance;
	
	void Start () {
		instance = FindObjectOfType(typeof(CayatanoLaser)) as CayatanoLaser;
	}
	
	public void fireLaser(){
		
		if (GameVars.instance.HELP_CALL_IS_ATTACKING || Manager.instance.CAYATANO_IS_ON){
			return;
		}
		
		if (GameVars.instance.duterte.isDead){
			return;
		}
		
		SecurePrefs.SetInt("cayatanoUsed" + GameVars.instance.saveFileName, 0);
		Manager.instance.buttonCayatano.SetActive(false);
		Manager.instance.CAYATANO_IS_ON = true;
		
		laser.SetActive(true);
		GameVars.instance.duterte.playStandingIdleAnim();
		
		Invoke("balikNaCayatano", 5f);
	}
	
	public void balikNaCayatano(){
		
		if (!Manager.instance.CAYATANO_IS_ON){
			return;
		}
		
		// Cancels the pending timer when called early, so it cannot end a later laser.
		CancelInvoke("balikNaCayatano");
		laser.SetActive(false);
		Manager.instance.CAYATANO_IS_ON = false;
		GameVars.instance.getBackToWalkDuterte();
	}
}
