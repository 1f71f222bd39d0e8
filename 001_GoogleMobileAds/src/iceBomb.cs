/*
 * Throws a bomb with random upward and rightward force; 0.15 seconds after it first touches the
 * object named BACKGROUNDS it plays a sound, requests an iceWave from ObjectPool at its position
 * and pools itself.
 */
using UnityEngine;

public class iceBomb : MonoBehaviour {

	private Rigidbody2D rigidBody;
	private Transform myTransform;
	
	private bool isFirstTym;
	private bool isDone;
	
	
	void Start () {
	
	}
	
	void OnEnable() {
		
		rigidBody = GetComponent<Rigidbody2D>();
		myTransform = transform;
	
		rigidBody.AddForce (Vector2.up * lorravelTools.randomDecimal(360, 450));
		rigidBody.AddForce (Vector2.right * lorravelTools.randomDecimal(390, 420));
		
		isFirstTym = false;
		isDone = false;
		
	}
	
	public void genExplotion(){
		
		SoundSystem.instance.playAudioClip(SoundSystem.instance.soundIceBomb, 2, false);
		// gentot na ang fire effect sa ice bomb
		ObjectPool.instance.GetObjectForType("iceWave", true, new Vector2(myTransform.position.x, myTransform.position.y), 1);
		

		ObjectPool.instance.PoolObject(gameObject);
		
	}
	
	void OnCollisionEnter2D (Collision2D collision){
		
		if (!isDone){
			// get gameobject with BACKGROUNDS sprite name
			if (collision.gameObject.name == "BACKGROUNDS"){
				Invoke ("genExplotion",0.15f);
				// Set once so later bounces can't schedule a second explosion before the first one
				// pools the bomb.
				isDone = true;
			}

		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
