using UnityEngine;

public class bulletHit : MonoBehaviour {
	
	private Rigidbody2D rigidBody;
	private Transform myTransform;

	public bool isBatoBullet;
	public bool isIceBullet;

	void Start () {
	
	}

	void OnEnable(){
		
		rigidBody = GetComponent<Rigidbody2D>();
		myTransform = transform;

		// reset the bullet rotation
		transform.rotation = Quaternion.Euler(new Vector2(0,0));
		
		// set nita ang velocity sa bullet
		rigidBody.velocity = new Vector2(0,0);
		
		// random na ang aim nito galing sa current position
		rigidBody.AddForce (Vector2.up * lorravelTools.randomDecimal(-GameVars.instance.accuracyStrength, GameVars.instance.accuracyStrength));
		
		if (isIceBullet){
			rigidBody.AddForce (Vector2.right * 1200);
		}else{
			rigidBody.AddForce (Vector2.right * 3300);
		}
		
		

	}
	
	public void balikSaPool (){		
		ObjectPool.instance.PoolObject(gameObject);		
	}
	
	void OnCollisionEnter2D (Collision2D collision){
		
		// IF naghitabo ang bullet sa kadsum nga may TAG na "enemy"	
		if (collision.gameObject.tag == "enemy"){

			Enemy enemyScriptComponent = (Enemy)collision.gameObject.GetComponent("Enemy");

			if (isIceBullet){
				enemyScriptComponent.setOnIce();
			}else{
				enemyScriptComponent.minusLife (gameObject, isBatoBullet, false, false, false);
			}

			ObjectPool.instance.PoolObject (gameObject);
			
			
		}else if (collision.gameObject.tag == "star"){
			
			return;
			
		}else{
			balikSaPool ();
		}

						 		
	}
	

	
	void FixedUpdate (){
		
		if (transform.position.x >= 8.4f){
			balikSaPool ();
		}
		
	}
	
	
	
	
}
