/*
 * Plays the clips of an intro sequence through its own AudioSource, with one public method per
 * clip at a fixed volume, and then reveals origPic before handing control on. Start leaves origPic
 * active but at zero scale and zero alpha, so it stays invisible until showItBaby sets its scale
 * and fades it in. 1.77 seconds after that, callBack sends functionName to sendMessageContainer.
 */
using UnityEngine;

public class ellerexIntroInside : MonoBehaviour 
{
	public GameObject origPic;

	public GameObject sendMessageContainer;
	public string functionName;
	
	
	public AudioClip soundFootsteps;
	public AudioClip soundStick;
	public AudioClip awBack;
	public AudioClip oldmanBack;
	
	public AudioClip soundPoink;
	public AudioClip soundHit;
	
	
	public AudioClip soundWoop;
	public AudioClip soundController;
	
	public AudioClip soundSit;
	public AudioClip soundChalk;
	
	
	void Start () 
	{
		origPic.SetActive(true);
		lorravelTools.setScaleXY(origPic, 0, 0);
		lorravelTools.fadeAlpha(origPic, 0, 0, 0);
		

	}
	
	public void play_sound_sit()
	{
		playAudioClip(soundSit, .33f);
	}
	
	public void play_sound_chalk()
	{
		playAudioClip(soundChalk, .090f);	
	}
	
	public void play_sound_woop()
	{
		playAudioClip(soundWoop, 1.2f);
	}
	
	public void play_sound_controller()
	{
		playAudioClip(soundController, .7f);	
	}
	
	public void play_sound_hitHead()
	{
		playAudioClip(soundPoink);
		// Both clips start together as overlapping one-shots.
		playAudioClip(soundHit);
	}
	
	public void play_sound_oldmanBack()
	{
		playAudioClip(oldmanBack,.120f);
	}
	
	public void play_sound_awBackScratch()
	{
		playAudioClip(awBack, .7f);
	}
	public void play_sound_footsteps()
	{
		playAudioClip(soundFootsteps);	
	}
	
	public void play_sound_stick()
	{
		playAudioClip(soundStick, .55f);	
	}
		
	public void playAudioClip(AudioClip aClip, float volume = 1, bool isLoop = false)
	{
		GetComponent<AudioSource>().loop = isLoop;
        GetComponent<AudioSource>().PlayOneShot(aClip, volume);
	}	
	
	
	public void showItBaby()
	{
		origPic.SetActive(true);
		lorravelTools.setScaleXY(origPic, 0.5974f, 0.5974f);
		lorravelTools.fadeAlpha(origPic, 1.7f, 1, 0);
		// This fires 0.07 seconds after the 1.7 passed to fadeAlpha.
		Invoke("callBack", 1.77f);
		
	}
	
	private void callBack()
	{
		// functionName must name a method on a component of sendMessageContainer, or else Unity's
		// default SendMessage option logs an error.
		sendMessageContainer.SendMessage(functionName);
	
	}
	
	void Update () 
	{
	
	}
}
