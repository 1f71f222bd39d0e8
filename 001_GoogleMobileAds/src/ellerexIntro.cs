/*
 * Starts a two-second tweenPosition toward x -0.2 at the current y, then plays the character's
 * playAlong state at 2.33 seconds.
 */
using UnityEngine;

public class ellerexIntro : MonoBehaviour 
{
	public Animator character;

	void Start () 
	{
		float pauseTime = 2;
		
		lorravelTools.tweenPosition(gameObject, pauseTime, -.2f, gameObject.transform.position.y, .12f, "none", true, false);
		Invoke("playAlong", pauseTime+.33f);

	}
	
	private void playAlong()
	{
		character.Play("playAlong");	

	}

	void Update () 
	{
	
	}
}
