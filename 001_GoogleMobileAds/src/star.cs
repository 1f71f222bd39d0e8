/*
 * Each physics step, GameVars.globalMoveX moves the star unless the ground speed is stopped. Once
 * getIt collects it, it rises and goes back to ObjectPool after 1.55 seconds. Boss stars are
 * thrown with a random force on each enable and turn kinematic when they touch an object tagged
 * land.
 */
using UnityEngine;

public class star : MonoBehaviour {
	
	private Transform myTransform;
	public bool isGeted;
	
	public bool isBossStar;
	private Rigidbody2D rigidBody;
	
	void Start () {
		myTransform = transform;
	}
	
	void FixedUpdate () {
		
		// This check comes before the stop check, so a collected star keeps rising while the
		// ground is stopped.
		if(isGeted){
			lorravelTools.moveTransformY(myTransform, 1.25f);
		}
		
		if(GameVars.instance.stopGroundSpeed){
			return;
		}
		GameVars.instance.globalMoveX(myTransform, -.4125f);
			
	}
	
	public void OnEnable() {
			
		// Pooled stars are reused, so the collected flag is cleared on every enable.
		isGeted = false;
		if(isBossStar){
			rigidBody = GetComponent<Rigidbody2D>();
			rigidBody.isKinematic = false;
			rigidBody.AddForce( new Vector2( lorravelTools.randomDecimal(-120f, 420f), lorravelTools.randomDecimal(550, 800) )  );
		}
		
	}
	
	void OnCollisionEnter2D(Collision2D collision){
		if(collision.gameObject.tag == "land"){
			rigidBody.isKinematic = true;	
		}
	}
	
	public void getIt(){
		SoundSystem.instance.playAudioClip( SoundSystem.instance.soundBadge );
		GameVars.instance.starCount ++;
		Manager.instance.ELLEREX_BADGE ++;
		isGeted = true;
		Invoke("poolIt", 1.55f);
	}
	
	public void poolIt(){
		ObjectPool.instance.PoolObject(gameObject);
	}
	
}
