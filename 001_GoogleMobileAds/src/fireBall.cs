/*
 * Grows a fireball from scale 0.1, slides it 0.09 right each physics step and pools it once x
 * reaches 9.25.
 */
using UnityEngine;

public class fireBall : MonoBehaviour {
	
	void Start () {
		
	}
	
	void OnEnable(){
		lorravelTools.setScaleXY (gameObject, 0.1f, 0.1f);
		lorravelTools.tweenScale(gameObject, 2.5f, 1.7f, 1.77f, 0.1f, "expo", true);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void FixedUpdate (){
		// move it
		lorravelTools.moveGameObjectX (gameObject, 0.09f);	
		
		if (transform.position.x >= 9.25f){
			balikSaPool ();
		}
	}
	
	public void balikSaPool (){
		ObjectPool.instance.PoolObject(gameObject);
	}
	
	
	

	
	
	
}
