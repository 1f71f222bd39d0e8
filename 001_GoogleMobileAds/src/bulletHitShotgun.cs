/*
 * Moves a shotgun pellet 0.88 right per physics step, with bulletKind choosing a vertical drift,
 * damages the first tagged enemy it hits and hands itself to ObjectPool on that hit or once past x
 * 8.4.
 */
using UnityEngine;

public class bulletHitShotgun : MonoBehaviour {

	private Transform myTransform;
	public int bulletKind;

	void Start () {
		myTransform = transform;
	}
	

	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.tag == "enemy"){
			
			Enemy enemyScriptComponent = (Enemy)collision.gameObject.GetComponent("Enemy");
			
			enemyScriptComponent.minusLife (gameObject, false, false, false, false);
			
			balikSaPool ();

			return;
			
		}
	}
	
	void FixedUpdate (){
		lorravelTools.moveGameObjectX (gameObject, 0.88f);
		
		// Kind 1 drifts down 0.15 per step and kind 3 up 0.15; kind 2 and any other value fly
		// level.
		switch (bulletKind){
			
		case 1:
			lorravelTools.moveGameObjectY (gameObject, -0.15f);				
			break;
			
		case 2:
			break;
			
		case 3:
			lorravelTools.moveGameObjectY (gameObject, 0.15f);					
			break;
			
		}
		
		if (transform.position.x >= 8.4f){
			balikSaPool ();
		}
		
	}
	
		public void balikSaPool(){
		
		ObjectPool.instance.PoolObject(gameObject);
		
	}
	
	
	
	
	
}
