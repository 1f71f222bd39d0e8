using UnityEngine;

public class MoveX : MonoBehaviour {


	public float mainSpeed;
	
	private Transform myTransform;
	
	void Start () {
	
		myTransform = transform;
		
	}
	
	void Update () {
	}
	
	void FixedUpdate(){
		
		// New x is x + mainSpeed * groundSpeed: x 2, mainSpeed 0.1, groundSpeed 1 gives 2.1.
		// Assigning a Vector2 sets z to 0.
		myTransform.position = new Vector2(
			myTransform.position.x + mainSpeed * GameVars.instance.groundSpeed ,  myTransform.position.y
		);
		
	}

}
