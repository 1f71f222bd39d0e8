/*
 * Keeps its game object alive across scene loads, from its first Start call onward.
 */
using UnityEngine;

public class DontDestroyOnLoadLorravel : MonoBehaviour {


	void Start () {
	
		DontDestroyOnLoad(gameObject);
		
	}
	
	void Update () {
		
	}
}
