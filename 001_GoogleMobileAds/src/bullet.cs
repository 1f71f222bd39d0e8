/*
 * A pooled ejected shell. On each enable it is pushed up and left with force scaled by GameVars
 * blowBackBulletStrength and is scheduled to return to the pool after 5 seconds through
 * balikSaPool. It drifts left while ground movement runs. Non-shotgun shells play one of three
 * shell sounds on their first collision; shotgun shells stay silent.
 */
using UnityEngine;

public class bullet : MonoBehaviour
{
    Rigidbody2D rigidBody;
    Transform myTransform;
    public bool isShotgunShell;
    /// <summary>
    /// Cleared on each enable so a reused shell can play its sound again.
    /// </summary>
    bool isDone;

    void Start()
    {

    }

    void OnEnable()
    {
        rigidBody = GetComponent<Rigidbody2D>();
        myTransform = transform;

        // The bounds scale with the strength. With a strength of 2, the upward range is 200 to
        // 1000 and the leftward range 50 to 300.
        rigidBody.AddForce(Vector2.up * lorravelTools.randomDecimal(100 * GameVars.instance.blowBackBulletStrength, 500 * GameVars.instance.blowBackBulletStrength));
        rigidBody.AddForce(Vector2.left * lorravelTools.randomDecimal(25 * GameVars.instance.blowBackBulletStrength, 150 * GameVars.instance.blowBackBulletStrength));
        isDone = false;
        Invoke("balikSaPool", 5);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (isShotgunShell)
        {
            return;
        }
        if (!isDone)
        {
            switch (lorravelTools.randomInt(1, 3))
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

    public void balikSaPool()
    {
        ObjectPool.instance.PoolObject(gameObject);
    }

    void FixedUpdate()
    {
        if (GameVars.instance.stopGroundSpeed)
        {
            return;
        }
        GameVars.instance.globalMoveX(myTransform, -0.33f);
    }

}
