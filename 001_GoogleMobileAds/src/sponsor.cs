/*
 * Checks internet reachability once at start; gotoGame fades in a black cover, shows a loading
 * object and loads scene index 1 after 1.2 seconds.
 */
using UnityEngine;

public class sponsor : MonoBehaviour {
	
	public GameObject spriteBlack;
	public GameObject nagloloadPa;

	public static bool isOnGame;
	
	public static sponsor instance;

	/// <summary>
	/// Static, so it keeps its value across scene loads; this class only ever sets it to true.
	/// </summary>
	public static bool hasInternetConnection;

	public GameObject nointernetTXT;
	
	
	void Start() {
		
		instance = FindObjectOfType(typeof(sponsor)) as sponsor;

		if (Application.internetReachability != NetworkReachability.NotReachable) {

			hasInternetConnection = true;

			Debug.Log ("Has Internet Connection...");

		}
		
	}
	
	void loadIntertial(){
		
		if (hasInternetConnection){
			

			
		}
		
	}
	
	void litawLod(){
		
		if (!hasInternetConnection){
			
			nointernetTXT.SetActive(true);
			
		}
		
	}
	
	public void gotoGame(){
		
		spriteBlack.SetActive(true);
		lorravelTools.fadeAlphaImage(spriteBlack, 0, 0);
		lorravelTools.fadeAlphaImage(spriteBlack, 0.2f, 1);
		Invoke("litawMaghin", 0.2f);
		
		CancelInvoke ("gotoGame");
		
		// Rescheduled rather than added, so repeated taps still give a single finalGo.
		CancelInvoke ("finalGo");
		Invoke ("finalGo", 1.2f);
		
		
	}
	
	void litawMaghin (){
		
		nagloloadPa.SetActive (true);
		
	}
	
	void finalGo(){
		
		// The static isOnGame lets LoadLevel run once per app run even if finalGo fires again.
		if (isOnGame){
			return;
		}
		
		isOnGame = true;

		Application.LoadLevel(1);
		
	}
	
	
	void Update(){
		
		
		
	}
	
}
