/*
 * Hides its own GameObject when hideThrowBombHand is called.
 */
using UnityEngine;

public class bombHider : MonoBehaviour {

	void Start () {
	
	}

    public void hideThrowBombHand()
    {
        gameObject.SetActive(false);
    }

	void Update () {
	
	}
}
