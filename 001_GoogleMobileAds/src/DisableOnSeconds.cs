/*
 * Deactivates its game object sec seconds after Start when onStart is set, and sec seconds after
 * each enable when onEnableGameObject is set.
 */
using UnityEngine;

public class DisableOnSeconds : MonoBehaviour {
	
	public float sec;
	public bool onStart;
	public bool onEnableGameObject = true;

	void Start () {
		
		if(onStart){
			
			Invoke("disableMe", sec);
			
		}
		
	}
	
	void OnEnable(){
		
		if(onEnableGameObject){
			
			Invoke("disableMe", sec);
			
		}
	}

		private void disableMe(){
		
		gameObject.SetActive(false);
		
	}
		
	void Update () {
	}
}
