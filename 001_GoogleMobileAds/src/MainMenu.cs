/*
 * Spawns menu casings in bursts: genBullet runs every 0.12 s from 2 s on but spawns only while
 * canGen is true, which trueGenBul and falseGenBul keep alternating as 1.2 s on and 5.55 s off,
 * and never while notOnMainMenu is set.
 */
using UnityEngine;
public class MainMenu : MonoBehaviour {

    public GameObject pointBullet;
    public GameObject boomCircle;
    bool canGen;
    // Use this for initialization

   
	void Start () 
	{
        InvokeRepeating("genBullet", 2f, 0.12f);
        Invoke("trueGenBul", 2f);
	
	}

    void trueGenBul()
    {
        canGen = true;
        Invoke("falseGenBul", 1.2f);
    }
    void falseGenBul()
    {
        canGen = false;
        Invoke("trueGenBul", 5.55f);
    }

    void genBullet()
	{
		if(canGen == false || GameVars.instance.notOnMainMenu)return;
        ObjectPool.instance.GetObjectForType("bulletCapMenu", true, pointBullet.transform.position);
	}
    // Update is called once per frame
    void Update () {
	
	}
}
