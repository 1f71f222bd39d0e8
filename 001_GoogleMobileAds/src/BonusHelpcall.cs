using UnityEngine;

/// <summary>
/// A help-call pickup (bonusBato, bonusMiriam, bonusCayatano). It comes in at the right edge on the
/// ground and drifts left with the ground; past the left edge it goes back.
/// </summary>
public class BonusHelpcall : MonoBehaviour {
	
	protected Transform myTransform;
	
	public void OnEnable() {
		myTransform = transform;
		lorravelTools.setGameObjectXY(gameObject, 12, -1.5f);
	}
	
	void FixedUpdate () {
		
		if(GameVars.instance.stopGroundSpeed){
			return;
		}
		GameVars.instance.globalMoveX(myTransform, -.4125f);
		
		if(myTransform.position.x <= -11){
			balikSaPool();
		}
	}
	
	// These are scene objects, not pooled ones, so going back means hiding.
	public void balikSaPool(){
		gameObject.SetActive(false);
	}
	
}
