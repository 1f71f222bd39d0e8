/*
 * Fires a rocket that speeds up each physics step and leaves a smoke trail; on hitting an enemy it
 * plays an explosion sound and spawns an explotion ahead of itself, and any collision or passing x
 * 8.4 pools it.
 */
using UnityEngine;

public class rocket : MonoBehaviour {

	
	private Rigidbody2D rigidBody;
	private Transform myTransform;

	private float speed;
	
	void Start () {
	
	}
	
	void OnEnable(){
		
		rigidBody = GetComponent<Rigidbody2D>();
		myTransform = transform;
		
		// reset the bullet rotation
		transform.rotation = Quaternion.Euler(new Vector2(0,0));
		
		speed = 0.0f;
		
		// Cancelled before restarting so re-enabling never runs two trails; a puff appears 1.5
		// units behind every 0.025 seconds.
		CancelInvoke("genSmk");
		InvokeRepeating("genSmk", 0.025f, 0.025f);

	}
	
	void OnDisable(){
		CancelInvoke("genSmk");
	}
	
	void genSmk(){
		ObjectPool.instance.GetObjectForType("smoke", true, new Vector2(transform.position.x - 1.5f, transform.position.y), 1);
	}
	
	void OnCollisionEnter2D (Collision2D collision){

		if (collision.gameObject.tag == "enemy"){
			
			Enemy enemyScriptComponent = (Enemy)collision.gameObject.GetComponent("Enemy");
			
			SoundSystem.instance.playAudioClip (SoundSystem.instance.explotion, 1, false);

			ObjectPool.instance.GetObjectForType("explotion", true, new Vector2(myTransform.position.x + 1.5f, myTransform.position.y), 1);
			
			ObjectPool.instance.PoolObject (gameObject);
			return;

		}
		
		balikSaPool ();

	}
	
	public void balikSaPool (){
		
		ObjectPool.instance.PoolObject(gameObject);
		
	}
	
	void FixedUpdate (){

		if (transform.position.x >= 8.4f){
			balikSaPool ();
		}
		
		// Speed grows 0.015 per step, so the tenth step moves 0.15 units.
		speed += 0.015f;

		lorravelTools.moveGameObjectX (gameObject, speed);		
		
	}
	
	
	void Update () {
		
	}

	
	
}
