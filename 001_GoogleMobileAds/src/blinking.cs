/*
 * Blinks the object by toggling its local x/y scale between zero and the scale saved in Start,
 * each time a per-physics-step counter reaches sec.
 */
using UnityEngine;

public class blinking : MonoBehaviour {

		bool isLitaw;
		public float sec=0.7f;
		float tym;
		Vector2 origScale;
	// Use this for initialization
	void Start () {
				isLitaw = false;



				origScale.x = this.gameObject.transform.localScale.x;
				origScale.y = this.gameObject.transform.localScale.y;
	}

		void check(){
				

		}
	void FixedUpdate () {
				// Adds 0.01 per fixed step, not real time, so sec 0.7 toggles roughly every 70
				// steps.
				tym+=0.01f;
				if (tym >= sec) {
						tym=0;
						if (isLitaw) {
								lorravelTools.setScaleXY (this.gameObject,0,0);
								isLitaw=false;
						}else{
				lorravelTools.setScaleXY (this.gameObject,origScale.x,origScale.y);
								isLitaw=true;
						}
				}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
