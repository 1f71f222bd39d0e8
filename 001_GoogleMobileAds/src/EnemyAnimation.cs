/*
 * Animation event hooks for an enemy that play sounds through the shared SoundSystem, return the
 * enemy to its pool, and show its thrown stone.
 */
using UnityEngine;

public class EnemyAnimation : MonoBehaviour {
	public Enemy enemy;
	public GameObject matobatoStone;
	// Use this for initialization
	void Start () {
	
	}

	//this function will be called fromthe animation of the  Haloblak
	public void reset() {
		enemy.poolMe ();
	}
	public void knifeSound() {
		SoundSystem.instance.playAudioClip (SoundSystem.instance.soundKnife, 1f);
		}
	public void haloblaksSound() {
		SoundSystem.instance.playAudioClip (SoundSystem.instance.soundHaloBlaks, 1f);
	}

	public void punch() {
		SoundSystem.instance.playAudioClip (SoundSystem.instance.sound_punch, 1f);
	}

	public void throwSound() {
	}
	public void OnEnable() {
		// Hides the stone on each enable, when assigned, so a reused enemy starts without one.
		if (matobatoStone) {
			matobatoStone.SetActive (false);
			}
	}
	public void throwStone() {
		// Turning it off first makes SetActive(true) re-run its enable logic even when the stone
		// was already active.
		matobatoStone.SetActive (false);
		matobatoStone.SetActive (true);
	}
	public void callGameOver() {
	}
	void Update () {
	
	}
}
