/*
 * Moves its object up by mainSpeed each physics step, in local or world space as isLocal says, and
 * holds it still while Manager reports the game paused.
 */
using UnityEngine;

public class MoveY : MonoBehaviour {


	public float mainSpeed;
	private Transform myTransform;
	
	public bool isLocal;
	
	void Start () {
	
		myTransform = transform;
		
	}
	
	void Update () {
		
		
	}
	
	void FixedUpdate(){
		
		if( Manager.instance.gameIsPaused ){
			return;
		}
		
		
		// Assigning a Vector2 resets z to 0, and mainSpeed is added per step without being scaled
		// by time.
		if(isLocal){
			myTransform.localPosition = new Vector2(
				myTransform.localPosition.x,  
				myTransform.localPosition.y + mainSpeed
			);
		}else{
			myTransform.position = new Vector2(
				myTransform.position.x,  
				myTransform.position.y + mainSpeed
			);
		}
		
		
	}

}
