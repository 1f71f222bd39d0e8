/*
 * Plays the game's sounds: named clips play as one-shots on this component's own AudioSource, and
 * the mySounds array holds separate music sources. Other scripts reach it through the static
 * instance set in Start. playRandomDuterteSound is rationed by GameVars.instance.canDuterteVoice,
 * which each accepted call clears and setToFaslCanDut sets again 12 seconds later unless reset
 * cancels that. DuterteVoice is passed once to lorravelTools.RandomizeAudioClip in Start and then
 * played in turn through the shared cntDut counter.
 */
using UnityEngine;

public class SoundSystem : MonoBehaviour {

	/// <summary>
	/// Static fields start out null, and this one is assigned only in Start, so calls made through
	/// it before any Start has run find nothing.
	/// </summary>
	public static	SoundSystem			instance;
	
	/// <summary>
	/// Index 0 is used by playWreckingballMusic, 1 by playGameplayMusic, 2 by playShopMusicSound, 3
	/// by playBigBossMusic and 4 by playMainMenuMusic.
	/// </summary>
	public	AudioSource[]	mySounds;
	
	public	AudioClip[]		DuterteVoice;
	public	AudioClip		hulingXmas;
	public	AudioClip		talagangBully;
	
	
	// boss 
	public AudioClip		dragunBul;
	
	public AudioClip gokuAngry;
	
	public AudioClip soundGokuTransform;
	public AudioClip soundBigBossEat;
	
	public AudioClip	bigbossDead;
	public AudioClip	motorCycle;
	
	
	public AudioClip		soundGameplayMusic;
	public AudioClip		soundIceBeem;
	public AudioClip		soundBadge;

	public AudioClip		timeBomb;
	public AudioClip		setOnIce;
	
	public AudioClip		bounce;
	public AudioClip		soundHaloBlaks;
	public AudioClip		soundKnife;
	
	public AudioClip		sound_punch;
	public AudioClip		sound_go;
	
	public AudioClip		soundDead1;
	public AudioClip		soundDead2;
	public AudioClip		soundDead3;
	public AudioClip		soundFootsteps;
	
	public AudioClip		sound_killerAngry;
	public AudioClip		sound_killerAngry2;
	public AudioClip		sound_killerDead;
	
	
	public AudioClip		sound_thiefAngry;
	public AudioClip		sound_thiefAngry2;
	
	
	public AudioClip		sound_adictAngry;
	public AudioClip		sound_adictAngry2;
	
	public AudioClip		sound_enemyNotice;
	
	public AudioClip		sound_buyShop;
	
	
	public AudioClip	soundAttack;
	public AudioClip 	soundGunRifle;		// 0
	public AudioClip	soundGunUzi;		// 1
	public AudioClip	soundGunHandgun;	// 2
	
	public AudioClip	soundIceBomb;
	public AudioClip	bulletShell1;
	public AudioClip	bulletShell2;
	public AudioClip	bulletShell3;
	
	
	// grenade
	public AudioClip	explotion;
	public AudioClip	hugeExplotion;
	
	public AudioClip	bounceGrenade;
	public AudioClip 	getWeapon;
	public AudioClip	soundFireIgnite;
	public AudioClip	dionisyaWreckingBall;
	public AudioClip	soundHeadshot;
	
	public AudioClip[]  	soundHitFlesh;
	
	public			AudioClip[]		galitSaDroga;
	public			AudioClip		ediMalgayaAko;
	public			AudioClip		batoVoiceLine;
	public			AudioClip		batoBringItOn;
	
	// biog boss
	public 			AudioClip 		bigBossFoot1;
	public 			AudioClip 		bigBossFoot2;
	public			AudioClip		bigBossBreath;
	public			AudioClip		bigBossAttack;
	public			AudioClip		bigBossApear;
	
	public			AudioClip		soundBonusGet;
	
	
	// bato voices 
	public			AudioClip[]		batoLines;
	
	public			AudioClip 		batoMenu1;
	public			AudioClip 		batoMenu2;
	
	public			AudioClip		fireWave;
	
	/// <summary>
	/// The next DuterteVoice index, shared by both Duterte methods and wrapped back to 0 before use
	/// once it passes the end.
	/// </summary>
	private int cntDut;
	
	/// <summary>
	/// While this is true, the talagangBully branch is skipped.
	/// </summary>
	public	bool	nasabiNaAngBUlly;
	
	public void playHulingMeryXmas(){
		playAudioClip(hulingXmas);	
	}
	
	public void playRandomDuterteSound( bool isAdik = false ){
		
		if( Manager.instance.CAYATANO_IS_ON ){
			return;
		}
		
		
		if( !GameVars.instance.canDuterteVoice ){
			return;
		}
		
		// The cooldown starts before any clip is chosen, so the bully and isAdik branches also
		// start it.
		GameVars.instance.canDuterteVoice = false;
		Invoke("setToFaslCanDut", 12);
		
		if( !nasabiNaAngBUlly ){
		
			// On a first try with no game overs, the bully line always plays. With no game overs
			// but not a first try, it plays only when randomInt(1, 2) returns 1.
			if( Manager.instance.isFirstTry == "yes" && GameVars.gameOverCount == 0) {	
				instance.playAudioClip(talagangBully);
				nasabiNaAngBUlly = true;
				return;
			}
			
			if(  GameVars.gameOverCount == 0 && lorravelTools.randomInt(1, 2) == 1  ) {	
				instance.playAudioClip(talagangBully);
				nasabiNaAngBUlly = true;
				return;
			}	
		
		}
		
		
		if( isAdik ){
			// The index comes from randomInt(0,3), so galitSaDroga must have an entry for the
			// largest value that call can return.
			instance.playAudioClip( galitSaDroga[ lorravelTools.randomInt(0,3)]);
			return;
		}
		
		// The wrap check runs before indexing. With 3 clips, cntDut 3 becomes 0, so the clips play
		// in the order 0, 1, 2, 0.
		if(cntDut > DuterteVoice.Length - 1){
			cntDut = 0;
		}
		playAudioClip(DuterteVoice[cntDut]);
		
		cntDut ++;

	}
	
	public void playBatoVoice(){
		// The upper bound is Length - 1, so with 4 lines the call is randomInt(0, 3).
		playAudioClip( batoLines[  lorravelTools.randomInt(0, (batoLines.Length - 1)  )  ] );
	}
	
	void setToFaslCanDut(){
		GameVars.instance.canDuterteVoice = true;
	}
	
	/// <summary>
	/// Only the pending release is cancelled, and canDuterteVoice keeps the value it has.
	/// </summary>
	public void reset(){
		CancelInvoke("setToFaslCanDut");
	}
	
	public void playFireWave(){
		playAudioClip(fireWave, 2f);
	}
	
	public void playRandomDuterteMainMenu(){
		
		
		if(cntDut > DuterteVoice.Length - 1){
			cntDut = 0;
		}
		playAudioClip(DuterteVoice[cntDut]);
		
		
		cntDut ++;
		
	}
	
	void Start(){
		// The scene's SoundSystem is looked up rather than taken from this, and DuterteVoice is
		// reordered once, before the rotation first uses it.
		instance = FindObjectOfType(typeof(SoundSystem)) as SoundSystem;
		lorravelTools.RandomizeAudioClip(DuterteVoice);
	}
	
	public void playEdiMaligayaAko(){
		instance.playAudioClip(ediMalgayaAko);	
	}
	
	/// <summary>
	/// PlayOneShot lets several clips overlap on the one AudioSource, and volume scales only the
	/// clip being started.
	/// </summary>
	public void playAudioClip(AudioClip aClip, float volume = 1, bool isLoop = false){
		GetComponent<AudioSource>().loop = isLoop;
        GetComponent<AudioSource>().PlayOneShot(aClip, volume);
    }
	
	
	public void playSoundDie(){

		// Each value of randomInt(0, 2) maps to one death clip, and any value outside 0 to 2 plays
		// nothing.
		switch( lorravelTools.randomInt(0, 2)){
		
			case 0: instance.playAudioClip( instance.soundDead1 ); break;
			case 1: instance.playAudioClip( instance.soundDead2 ); break;
			case 2: instance.playAudioClip( instance.soundDead3 ); break;
		
		}

	}
	
	/// <summary>
	/// The global AudioListener volume silences every source in the scene, not only mySounds, and
	/// unMuteAll sets it back to 1.
	/// </summary>
	public void muteAll(){
		
		AudioListener.volume = 0;
	
	}
	
	public void unMuteAll(){
		AudioListener.volume = 1;	
	}
	
	public void playShopMusicSound(){
		mySounds[2].Play();
	}
	
	/// <summary>
	/// Unlike playAudioClip, this plays the given source itself and sets its loop and volume before
	/// Play.
	/// </summary>
	public void playSound(AudioSource adSource, bool isLoop = false, float _volume = 1){
		adSource.loop = isLoop;
		adSource.volume = _volume;
		adSource.Play();
	}
	
	public void playRandomHit(){
		 // The index comes from randomInt(0, 1) into soundHitFlesh.
		 playAudioClip(soundHitFlesh[ lorravelTools.randomInt(0, 1)]  );
	}
	
	public void playGameplayMusic(){
		// Plays only when this slot holds a source, and Unity's null check also treats a destroyed
		// source as empty.
		if( mySounds[1] ){
			mySounds[1].Play();
		}
	}
	
	public void playMainMenuMusic(){
		if( mySounds[4]  ){
			mySounds[4].Play();
		}
	}
	
	public void playWreckingballMusic(){
		mySounds[0].Play();
	}
	
	public void playBigBossMusic(){
		mySounds[3].Play();
	}
	
	public void stopSound(AudioSource adSource){
		adSource.Stop();
	}
	
	/// <summary>
	/// One-shots playing on this component's own AudioSource are not in mySounds, so they are not
	/// stopped here.
	/// </summary>
	public void StopAllSounds(){
		
		foreach (AudioSource lorravelAudioSource in mySounds)
        {
            lorravelAudioSource.Stop();;
        }
	}
	
	void Update () {
	}
}
