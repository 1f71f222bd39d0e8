/*
 * Grows a fire from zero scale, keeps it 12 seconds during a fire drum wave or 5.5 otherwise, then
 * shrinks it and pools it 2.25 seconds later.
 */
using UnityEngine;

public class fire : MonoBehaviour {
	
	
	void Start () {
		
	}
	
	void OnEnable(){
		
		lorravelTools.setScaleXY (gameObject, 0, 0);
		lorravelTools.tweenScale (gameObject, 1.55f, 1.55f, 1.55f, 0, "elastic", true);


		if (GameVars.instance.isFireDrumWave){
			Invoke("fadeNow", 12);
		}else{
			Invoke("fadeNow", 5.5f);
		}
		
	}
	
	void OnDisable(){
		// Drops pending timers so a pooled fire reused later starts fresh.
		CancelInvoke("fadeNow");
		CancelInvoke("pool");
	}
	
	void fadeNow (){
		
		if (!gameObject.activeSelf){
			return;
		}
		
		lorravelTools.tweenScale (gameObject, 2.25f, 0.5f, 0.5f, 0, "expo", false);
		
		Invoke("pool", 2.25f);
		
	}
	
	public void pool (){
		
		if (!gameObject.activeSelf){
			return;
		}
		
		ObjectPool.instance.PoolObject(gameObject);
		
	}
	
	
	void FixedUpdate () {

	}
}
