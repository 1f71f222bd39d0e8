using UnityEngine;

public class head : MonoBehaviour {
	private Rigidbody2D rigidBody;
	private Transform myTransform;
	
	void Start () {
	
	}

	public void OnEnable(){
		
		rigidBody = GetComponent<Rigidbody2D>();
		myTransform = transform;
		
		// reset the bullet rotation
		transform.rotation = Quaternion.Euler(new Vector2(0,0));
		
		// set nita ang velocity sa bullet
		rigidBody.velocity = new Vector2(0,0);
		
		// random na ang aim nito galing sa current position
		rigidBody.AddForce (Vector2.up * lorravelTools.randomDecimal(77, 330));

		rigidBody.AddForce (Vector2.right * lorravelTools.randomDecimal(-200, 200));
		rigidBody.AddTorque (lorravelTools.randomDecimal(-50, 50));
		
		Invoke("balikSaPool", 3.3f);
		
	}
	

	void OnCollisionEnter2D (Collision2D collision){
		
		SoundSystem.instance.playAudioClip(SoundSystem.instance.bounce, 0.2f, false);
		
	}
	
	
	
	public void balikSaPool (){
		
		ObjectPool.instance.PoolObject(gameObject);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
