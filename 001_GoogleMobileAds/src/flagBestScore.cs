/*
 * Every 1.55 seconds compares a score built from kills with the saved highscore, and the first
 * time it is beaten sends this flag scrolling left with the ground until x -14; reset re-arms it
 * and parks it at x 12.
 */
using UnityEngine;

public class flagBestScore : MonoBehaviour {
	
	private Transform myTransform;
	
	public static flagBestScore instance;
	
	public int score;
	private bool canMove;
	
	public bool isDone;

	void Start () {
		instance = FindObjectOfType(typeof(flagBestScore)) as flagBestScore;
		
		myTransform = transform;
		
		InvokeRepeating("checkIfNaHighscore", 1.55f, 1.55f);
	}
	
	void checkIfNaHighscore(){
	
		if (isDone){
			return;
		}
		
		if (GameVars.instance.highscore <= 0){
			return;
		}
		
		// With 10 kills and BIG_BOSS_LEVEL 3 this gives 25, which shows the flag when the saved
		// highscore is 1 to 24.
		score = (GameVars.instance.kills * GameVars.instance.BIG_BOSS_LEVEL) - 5;
		
		if (score > GameVars.instance.highscore){
			startShow ();
			
			isDone = true;
		}
	
	}
	
	public void startShow (){
		canMove = true;
	}

	public void reset (){
		isDone = false;
		canMove = false;
		lorravelTools.setGameObjectX (gameObject, 12, false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void FixedUpdate () {
		
		if (GameVars.instance.stopGroundSpeed || !canMove){
			return;
		}
		
		if (myTransform.position.x <= -14){ 
			return;
		}
		
		GameVars.instance.globalMoveX (myTransform, -0.33f);
		
	}
}
