/*
 * Small Unity behaviours for a scrolling game. Most are movers run on each physics step that loop
 * an object's Y or X position, spin it, or pulse its scale. A tutorial controller chains timed
 * Invoke calls to activate bonus objects and show an arrow, spawns pooled enemies while the
 * tutorial is unfinished, and stores completion in PlayerPrefs. Movement and scaling go through
 * lorravelTools helpers and the GameVars and Manager singletons shared across the scene.
 */
using UnityEngine;
using GAF;
using GAF.Assets;
using GAF.Core;
using GAF.Elements;
using GAF.Events;
using GAF.Masks;
using GAF.MovieClips;
using GAF.Objects;
using GAF.Utils;
using UnityEngine;
using UnityEngine.UI;

public class moveY1 : MonoBehaviour
{
    public float speed;
    
    /// <summary>
    /// Y is reset to 171.7 each time the object is enabled, so a pooled or re-enabled object
    /// restarts from the same height.
    /// </summary>
    void OnEnable() {
        lorravelTools.setGameObjectY(gameObject,171.7f,true);
    }
    
	// Use this for initialization
	void Start ()
    {        
       
    }
	
	void FixedUpdate ()
    {
        lorravelTools.moveGameObjectY(gameObject , speed);
        
        // This wraps the object around: once local Y reaches 1080 it jumps to -90, then keeps
        // climbing by speed each step if speed is positive.
        if(this.transform.localPosition.y >= 1080) 
        {
             lorravelTools.setGameObjectY(gameObject , -90,true);
        }
        
     }
}
public class rotateMe : MonoBehaviour
{
    public float speed;
    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        // Turns about Z by speed degrees on every fixed step, so the rate follows the physics
        // timestep rather than the frame rate.
        transform.Rotate(Vector3.forward * speed);
    }
}

public class sideScrollGameObj : MonoBehaviour
{
    public float maximumX;
    public float goBacktoX;
    public float mainSpeed;
    private Transform myTransform;
    // Use this for initialization
    void Start()
    {
        myTransform = transform;
    }

    void FixedUpdate()
    {
        // While stopGroundSpeed is set, the object freezes completely, and the wrap check below is
        // skipped too.
        if(GameVars.instance.stopGroundSpeed) {
              return;                 
        }   

        GameVars.instance.globalMoveX(myTransform , mainSpeed);
        
        // Compares world x, then snaps the object to goBacktoX. For example, with maximumX -20 and
        // goBacktoX 20, the object is recycled once it passes -20.
        if(myTransform.position.x < maximumX)  
        {
            lorravelTools.setGameObjectX(gameObject, goBacktoX);
        }
       
    }
}
public class wiggleAnim : MonoBehaviour
{
    private float maxSize;
    public float wiggleSpeed = 0.0033f;
    public float max_size=1.2f;
    Vector2 origScale;
    Vector2 changingScale;
    // Use this for initialization
    void Start()
    {
        origScale.x = gameObject.transform.localScale.x;
        origScale.y = gameObject.transform.localScale.y;
        changingScale = origScale;
        // The peak is derived from x alone: with scale (1,1) and max_size 1.2, maxSize is 1.2.
        maxSize = origScale.x * max_size;
    }


    void OnEnable()
    {
    }

    void FixedUpdate()
    {
        changingScale.x += wiggleSpeed;
        changingScale.y += wiggleSpeed;
       

        // The bounds are checked after adding, so the applied scale can overshoot by one step:
        // from 1.1988 the step gives 1.2021, which is applied before shrinking starts. Y takes the
        // same additive step as x, so non-square objects change proportion slightly.
        if (changingScale.x >= (maxSize))
        {           
            wiggleSpeed *= -1;
        }


        if (changingScale.x < origScale.x )
        {        
            wiggleSpeed *= -1;
        }

        lorravelTools.setScaleXY(gameObject, changingScale.x, changingScale.y);
    }
}

public class tutorial1st : MonoBehaviour
{
    public GameObject tutorialArrow;

    /// <summary>
    /// A static handle set in Start through FindObjectOfType, so it stays null until a tutorial1st
    /// has started.
    /// </summary>
    public static tutorial1st instance;

    void Start() {
      instance = FindObjectOfType(typeof(tutorial1st)) as tutorial1st;      
    }

    public void checkIf1stTutorial() {
      if(Manager.instance.taposNaAngTutorial == 1) {
        return;
      }

      // Invoke finds methods by string name, so renaming genHelpCalTtutorial or genMiriam breaks
      // this chain: bonusBato activates 0.33 s later, and bonusMiriam 2 s after that.
      Invoke("genHelpCalTtutorial" , 0.33f);
    }


    public void genHelpCalTtutorial() {
         Manager.instance.bonusBato.SetActive(true);

         Invoke("genMiriam" , 2.0f);
    }

    public void genMiriam() {
        Manager.instance.bonusMiriam.SetActive(true);

    }

    public void setActiveTutorialArrow() {
        if(Manager.instance.taposNaAngTutorial == 1) {
            return;
        }

        tutorialArrow.SetActive(true);

        // The arrow stays visible for 2.5 s. Hiding it is also what writes the tutorial-finished
        // flag.
        Invoke("deactiveTutorialArrow"   , 2.5f);
    }

    private void deactiveTutorialArrow() {            
            saveTUTORIAL_IS_DONE();
            
            tutorialArrow.SetActive(false);
    }
    private int cnt=0;
    public void addAddtionalEnemiesForBatoForTutorial() {

        if(Manager.instance.taposNaAngTutorial == 1) {
             return;
        }
        
        // cnt caps these extra spawns at 20 for the component's lifetime, and it only rises when
        // the first roll returns 1.
        if(cnt >= 20) {
            return;
        }

        if(GameVars.instance.BIG_BOSS_IS_ON) {
           return;
        }

        if(lorravelTools.randomInt(1 , 3) == 1) {     
           cnt++;     
           switch(lorravelTools.randomInt(1 , 3)) {
               case 1:
                    ObjectPool.instance.GetObjectForType("enemyThief" , true , Vector2.zero , 1 , true);
               break;
               case 2:
                    ObjectPool.instance.GetObjectForType("enemyAdict" , true , Vector2.zero , 1 , true);
               break;
               case 3:
                    ObjectPool.instance.GetObjectForType("enemyKiller" , true , Vector2.zero , 1 , true);
               break;
           }
        }
    }


    public void addAddtionalEnemiesForMiriamForTutorial() {
        if(Manager.instance.taposNaAngTutorial == 1) {
             return;
        }

         if(GameVars.instance.BIG_BOSS_IS_ON) {
           return;
        }          
        
        // Runs for i = 0 through 7, spawning eight pooled enemies per call with no cap, unlike the
        // Bato variant.
        for(int i=0;i<=7;i++) {
           switch(lorravelTools.randomInt(1 , 3)) {
               case 1:
                    ObjectPool.instance.GetObjectForType("enemyThief" , true , Vector2.zero , 1 , true);
               break;
               case 2:
                    ObjectPool.instance.GetObjectForType("enemyAdict" , true , Vector2.zero , 1 , true);
               break;
               case 3:
                    ObjectPool.instance.GetObjectForType("enemyKiller" , true , Vector2.zero , 1 , true);
               break;
           }            
        }
    }


    public void saveTUTORIAL_IS_DONE() {
        // The key is the fixed prefix plus saveFileName, so each save file keeps its own flag.
        PlayerPrefs.SetInt("tutotialFinish"+GameVars.instance.saveFileName , 1);
    }

    // Update is called once per frame
    void Update()
    {

    }

}
public class wife : MonoBehaviour
{

    void Start() {
    }

    void Update () {
    }
   
}

internal class EmptyMarker
{
}
