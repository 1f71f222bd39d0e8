/*
 * Animates one smoke puff from the pool: it fades in, pops to size, drifts at a random speed and
 * scrolls with the ground, then fades out and returns to the pool. isBig picks larger puffs that
 * grow more and drift faster.
 */
using UnityEngine;

public class smoke : MonoBehaviour {
	
	private Transform myTransform;
	
	public bool isBig;

	private float speedX;
	private float speedY;
	
	void Start () {
		
	}
	
	void OnEnable(){
		
		if (isBig){
			myTransform = transform;
			
			lorravelTools.fadeAlpha (gameObject, 0, 0.77f, 0);
			lorravelTools.fadeAlpha (gameObject, 1.2f, 1, 0.1f);
			
			float randomScale = lorravelTools.randomDecimal(0.23f, 0.33f);
			lorravelTools.setScaleXY (gameObject, randomScale, randomScale);
			// The target scale is 2.5 times the start, so a start of 0.3 grows to 0.75.
			lorravelTools.tweenScale (gameObject, lorravelTools.randomDecimal(1.2f, 2), randomScale*2.5f, randomScale*2.5f, 0f, "elastic", true);
			
			speedX = lorravelTools.randomDecimal(-0.025f, 0.025f);
			speedY = lorravelTools.randomDecimal(-0.0055f, 0.015f);
			
			// Cancelled before rescheduling so a reused puff never carries an old fade timer.
			CancelInvoke ("removeIt");
			Invoke ("removeIt", 1);
		}else{
			myTransform = transform;
			
			lorravelTools.fadeAlpha (gameObject, 0, 0.77f, 0);
			lorravelTools.fadeAlpha (gameObject, 1.2f, 1, 0.1f);
			lorravelTools.setScaleXY (gameObject, 0.12f, 0.12f);
			lorravelTools.tweenScale (gameObject, lorravelTools.randomDecimal(0.77f, 1.2f), 0.55f, 0.55f, 0f, "elastic", true);
			
			speedX = lorravelTools.randomDecimal(-0.0015f, 0.0015f);
			speedY = lorravelTools.randomDecimal(-0.0077f, 0.0077f);
			
			CancelInvoke ("removeIt");
			Invoke ("removeIt", 1.2f);
		}
		
		
	}
	
	void OnDisable(){
		
		CancelInvoke ("removeIt");
		
	}

	void removeIt(){
		
		if (isBig){
			lorravelTools.fadeAlpha (gameObject, 1, 0, 0.1f);
			
			// Pooled after the fade: 1 plus 1.2 seconds in all for big puffs, and 1.2 plus 0.77
			// for small ones.
			Invoke("poolIt", 1.2f);
		}else{
			lorravelTools.fadeAlpha (gameObject, 0.77f, 0, 0.1f);
			
			Invoke("poolIt", 0.77f);
		}
		
		
	}
	
	void poolIt(){
		
		ObjectPool.instance.PoolObject(gameObject);
		
	}
	
	void FixedUpdate () {
		
		// move it
		lorravelTools.moveGameObjectX (gameObject, speedX);	
		
		lorravelTools.moveGameObjectY (gameObject, speedY);	

		// The drift above always applies; only the ground scroll stops with stopGroundSpeed.
		if (GameVars.instance.stopGroundSpeed){
			return;
		}
		
		GameVars.instance.globalMoveX (myTransform, -0.33f);
		
	}
}
