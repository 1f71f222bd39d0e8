/*
 * Drives a bullet that moves one unit right each physics step, calls minusLife on every tagged
 * enemy it hits without leaving play, and hands itself to ObjectPool once past x 8.4.
 */
using UnityEngine;

public class bulletHit2 : MonoBehaviour {

	private Transform myTransform;
	
	void Start () {
		myTransform = transform;
	}
	

	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.tag == "enemy"){
			
			Enemy enemyScriptComponent = (Enemy)collision.gameObject.GetComponent("Enemy");
			
			enemyScriptComponent.minusLife (gameObject, false, false, false, false);
			

			return;
			
		}
	}
	
	void FixedUpdate (){

		lorravelTools.moveGameObjectX (gameObject, 1);
		
		if (transform.position.x >= 8.4f){
			balikSaPool ();
		}
		
	}
	
		public void balikSaPool(){
		
		ObjectPool.instance.PoolObject(gameObject);
		
	}
	
	
	
	
	
}
