/*
 * Scrolls a collectible left with the ground unless ground speed is stopped; getIt counts it,
 * plays a sound, makes it rise 1.33 per step and pools it 1.55 seconds later.
 */
using UnityEngine;

public class dragonball : MonoBehaviour {

	private Transform myTransform;
	public bool isGeted;
	
	void Start () {
		myTransform = transform;
	}
	
	void FixedUpdate () {

		if (isGeted){
			lorravelTools.moveTransformY (myTransform, 1.33f);
		}
		
		if (GameVars.instance.stopGroundSpeed){
			return;
		}
		
		GameVars.instance.globalMoveX (myTransform, -0.41250002f);
		
		
	}
	
	public void OnEnable(){
		// Cleared on each activation so a reused object starts uncollected.
		isGeted = false;
	}
	
	public void getIt(){
		GameVars.instance.dragonballCount++;
		
		SoundSystem.instance.playAudioClip (SoundSystem.instance.dragunBul, 1, false);
		
		isGeted = true;
		
		Invoke("poolIt", 1.55f);
		
	}
	
	public void poolIt(){
		ObjectPool.instance.PoolObject(gameObject);
	}
	
	
}
