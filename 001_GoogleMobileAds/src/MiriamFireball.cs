/*
 * Runs a timed summon attack through chained Invoke calls. summon refuses to run while a help call
 * is already attacking or CAYATANO_IS_ON is set. Otherwise it zeroes the saved miriamUsed value,
 * hides its button, shows the seal, alerts active enemies outside boss fights and almost stops the
 * ground. One second later smoke spawns; at +0.33 s the figure appears and at +1.55 s the fireball
 * fires. A further 2.5 s on, stopJutsu hides everything, clears HELP_CALL_IS_ATTACKING and holds
 * katataposLngNgHelpCall true for 6.3 s.
 */
using UnityEngine;

public class MiriamFireball : MonoBehaviour
{

    public GameObject seal;
    public AudioClip sound;
    public AudioClip milagro;
    public AudioClip smoke;
    public AudioClip fireBallSound;
    public Animator miriam;
    
	void Start () 
	{
	
	}

    public void summon()
    {
		if(GameVars.instance.HELP_CALL_IS_ATTACKING)
		return;
		if(Manager.instance.CAYATANO_IS_ON)return;
		SecurePrefs.SetInt ("miriamUsed" + GameVars.instance.saveFileName, 0); 
		Manager.instance.buttonMiriamJutsu.SetActive(false); 

        seal.SetActive(true);
        lorravelTools.fadeAlpha(seal, 0f, 1f, 0f);
        lorravelTools.setScaleXY(seal, 0f, 0f);
        lorravelTools.tweenScale(seal, 0.33f, 1.9f, 1.55f, 0.12f, "circ");
        SoundSystem.instance.playAudioClip(sound, 1f, false);
		tutorial1st.instance.addAddtionalEnemiesForMiriamForTutorial();

		if(GameVars.instance.BIG_BOSS_IS_ON == false)
		{
        GameObject[] enemiesToFreeze = GameObject.FindGameObjectsWithTag("enemy");
        for (int u = 0; u <= enemiesToFreeze.Length - 1; u++)
        {
			// Each active enemy tagged enemy must carry an Enemy component, or GetComponent
			// returns null here.
			if(!enemiesToFreeze[u].activeSelf)continue;
				enemiesToFreeze[u].GetComponent<Enemy>().activateAlertForDelayFireJutsu();
        }
		}
        Invoke("summonWithSmoke", 1f);

		// Set before any of the scheduled steps fire, so a second summon in the meantime returns
		// at the first check.
		GameVars.instance.HELP_CALL_IS_ATTACKING = true; 
		GameVars.instance.groundSpeed = 0.00055f;
		GameVars.instance.duterte.playStandingIdleAnim ();
		GameVars.instance.katataposLngNgHelpCall = false;

    }
	public void katatapusLngFalse()
	{
		GameVars.instance.katataposLngNgHelpCall = false;
	}
    void summonWithSmoke()
    {
        SoundSystem.instance.playAudioClip(smoke, 1f, false);
        // Sixteen smoke puffs, x from 0 to 15, one millisecond apart; stopJutsu spawns eleven the
        // same way.
        for (int x = 0; x <= 15; x++)
        {
            Invoke("genSmk", x * 0.001f);
        }
        Invoke("litawMiriam", 0.33f);
        Invoke("buga", 1.55f);
        Invoke("milagroNatoVoice", 1f);
    }
    void milagroNatoVoice()
    {
        SoundSystem.instance.playAudioClip(this.milagro, 1f, false);
    }
    void litawMiriam()
    {
        this.miriam.gameObject.transform.parent.gameObject.SetActive(true); 
    }

    void buga()
    {
        generateFireBall();
        this.miriam.Play("miriamFireball");
        SoundSystem.instance.playAudioClip(fireBallSound, 1f, false);
        Invoke("stopJutsu", 2.5f);
    }

	public void stopJutsu()
	{
		for (int x = 0; x <= 10; x++)
		{
			Invoke("genSmk", x * 0.001f);
		}
	    this.miriam.gameObject.transform.parent.gameObject.SetActive(false);
		SoundSystem.instance.playAudioClip(smoke, 1f, false);
		lorravelTools.fadeAlpha(seal, 1f, 0f, 0f);
		GameVars.instance.HELP_CALL_IS_ATTACKING = false;
        GameVars.instance.getBackToWalkDuterte();
		GameVars.instance.katataposLngNgHelpCall = true;
		Invoke("katatapusLngFalse", 6.3f);
	}

    public void generateFireBall()
    {
		ObjectPool.instance.GetObjectForType("fireBall", true, 
		                                     new Vector2(transform.position.x + 0.9f, transform.position.y + 1.33f));
    }

    void genSmk()
    {
		// Each puff lands near a point 0.9 right and 0.55 up from this object, offset by
		// randomDecimal with bounds -1 to 1 on x and -1.72 to 2.33 on y.
		ObjectPool.instance.GetObjectForType("smokeWhite", true, new Vector2(transform.position.x + 0.9f + lorravelTools.randomDecimal(-1f, 1f), transform.position.y + 0.55f + lorravelTools.randomDecimal(-1.72f, 2.33f)));
    }
    // Update is called once per frame
    void Update()
    {

    }
}
