/*
 * Launches a pooled grenade when it is enabled and blows it up after its first collision. OnEnable
 * pushes it up and right and adds spin, with a much smaller upward push when fromBato is set. The
 * first hit schedules genExplotion 0.72 s later, which plays a sound, spawns an explosion 1.33
 * above the grenade and returns it to ObjectPool.
 */
using UnityEngine;

public class Grenade : MonoBehaviour {

	Rigidbody2D rigidBody;
	Transform myTransform;
	bool isFirstTym = false;
	public bool fromBato;
	
	void OnEnable ()
	{
		rigidBody = GetComponent<Rigidbody2D>();
		myTransform = transform;

		if(fromBato)
		{
			rigidBody.AddForce(Vector2.up * 40);
			rigidBody.AddForce(Vector2.right * lorravelTools.randomDecimal(255, 377));
			rigidBody.AddTorque(lorravelTools.randomDecimal(-20, -20));
		}
		else
		{
			rigidBody.AddForce(Vector2.up * lorravelTools.randomDecimal(440, 580 ));
			rigidBody.AddForce(Vector2.right * lorravelTools.randomDecimal(295, 330));
			rigidBody.AddTorque(lorravelTools.randomDecimal(-20, -55));
		}
		// Reset on each enable because pooled grenades are reused; a stale true would stop a
		// recycled grenade from ever scheduling its explosion.
		isDone = false;
		isFirstTym = false;
	}
	bool isDone = false;
	public void genExplotion()
	{
		SoundSystem.instance.playAudioClip(SoundSystem.instance.explotion, 1f, false);
		ObjectPool.instance.GetObjectForType("explotion", true, new Vector2(myTransform.position.x, myTransform.position.y + 1.33f));
		ObjectPool.instance.PoolObject( gameObject );
	}
	void OnCollisionEnter2D(Collision2D collision)
	{
		// The bounce sound plays on every collision, but only the first one schedules the
		// explosion.
		SoundSystem.instance.playAudioClip(SoundSystem.instance.bounceGrenade, 1f, false);
		if(isDone == false)
		{
			Invoke("genExplotion", 0.72f);
			isDone = true;
		}
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}



}
