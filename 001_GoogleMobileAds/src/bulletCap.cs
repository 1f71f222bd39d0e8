/*
 * A pooled cap launched upward with a random sideways push, returned to the pool after 12 seconds.
 * Outside the main menu it goes back on its first contact. On the main menu it stays and plays a
 * shell sound once.
 */
using UnityEngine;

public class bulletCap : MonoBehaviour
{
    Rigidbody2D rigidBody;
    Transform myTransform;
    bool isDone;
    void OnEnable()
    {
        rigidBody = GetComponent<Rigidbody2D>();
        myTransform = transform;

        rigidBody.AddForce(Vector2.up * lorravelTools.randomDecimal(1200, 2500));
        rigidBody.AddForce(Vector2.left * lorravelTools.randomDecimal(-1200, 1200));
        // Cancelling first stops a timer left over from an earlier enable from pooling the object
        // early.
        CancelInvoke("balikSaPool");
        Invoke("balikSaPool", 12);
        isDone = false;
    }

    public void balikSaPool()
    {
        ObjectPool.instance.PoolObject(gameObject);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // In gameplay the cap is returned on any contact.
        if (GameVars.instance.notOnMainMenu)
        {
            ObjectPool.instance.PoolObject(gameObject);
        }

        if (!isDone)
        {
            // Only results 1 to 3 have a case; any other result plays no sound.
            switch (lorravelTools.randomInt(1, 5))
            {
                case 1:
                    SoundSystem.instance.playAudioClip(SoundSystem.instance.bulletShell1, 1, false);
                    break;
                case 2:
                    SoundSystem.instance.playAudioClip(SoundSystem.instance.bulletShell2, 1, false);
                    break;
                case 3:
                    SoundSystem.instance.playAudioClip(SoundSystem.instance.bulletShell3, 1, false);
                    break;
            }

            isDone = true;
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }

}
