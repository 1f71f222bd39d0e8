/*
 * Throws a bomb with random force and spin; 0.15 seconds after it first touches the object named
 * BACKGROUNDS it plays an ignite sound, requests fireWave objects from ObjectPool and pools
 * itself.
 */
using UnityEngine;

public class fireBomb : MonoBehaviour {

	private Rigidbody2D rigidBody;
	private Transform myTransform;
	
	private bool isFirstTym;
	
	public bool isFireDrum;
	
	private bool isDone;
	
	void Start () {
	
	}
	
	void OnEnable(){
		
		rigidBody = GetComponent<Rigidbody2D>();
		myTransform = transform;

		// Also sets the shared isFireDrumWave flag that fire reads on activation to pick a 12 or
		// 5.5 second life, so the last bomb enabled decides it for fires made afterwards.
		if (isFireDrum){
			
			GameVars.instance.isFireDrumWave = true;
			
			rigidBody.AddForce (Vector2.up * lorravelTools.randomDecimal(360, 450));
			rigidBody.AddForce (Vector2.right * lorravelTools.randomDecimal(450, 520));
			rigidBody.AddTorque (lorravelTools.randomDecimal(-20, 20));
			
		}else{
			
			GameVars.instance.isFireDrumWave = false;
			
			rigidBody.AddForce (Vector2.up * lorravelTools.randomDecimal(400, 550));
			rigidBody.AddForce (Vector2.right * lorravelTools.randomDecimal(360, 433));
			rigidBody.AddTorque (lorravelTools.randomDecimal(-120, -120));
			
		}


		isFirstTym = false;
		isDone = false;
	}
	
	public void genFireWave(){
		
		SoundSystem.instance.playAudioClip (SoundSystem.instance.soundFireIgnite, 2, false);
		
		createFire (new Vector2(myTransform.position.x, myTransform.position.y));
		
		ObjectPool.instance.PoolObject(gameObject);
		
	}
	
	public void genWildFireWave(){
		
		SoundSystem.instance.playAudioClip (SoundSystem.instance.soundFireIgnite, 3.3f, false);

		float[] posX = new float[3];
		
		posX[0] = myTransform.position.x - 2;
		posX[1] = myTransform.position.x;
		posX[2] = myTransform.position.x + 2;
		
		// Three fires spaced 2 apart and shifted 0.77 right: a bomb at x 1 lights fires at -0.23,
		// 1.77 and 3.77.
		for (int i = 0; i <= 2; i++){
			createFire (new Vector2(posX[i] + 0.77f, myTransform.position.y));
		}
		
		ObjectPool.instance.PoolObject(gameObject);
		
	}
	
	private void createFire (Vector2 pos){
		ObjectPool.instance.GetObjectForType("fireWave", true, pos, 1);
		
	}
	
	
	void OnCollisionEnter2D (Collision2D collision){
		
		if (!isDone){
			// get gameobject with BACKGROUNDS sprite name
			if (collision.gameObject.name == "BACKGROUNDS"){
				if (isFireDrum){
					Invoke ("genWildFireWave",0.15f);	
				}else{
					Invoke ("genFireWave",0.15f);				
				}

				// Set once so further bounces on the ground don't schedule more waves.
				isDone = true;
			}
			
		}
		
	}
	
	void Update () {
	
	}
}
