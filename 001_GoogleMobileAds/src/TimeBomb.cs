/*
 * A pooled bomb that, on each enable, is pushed with random force, spin and rotation. Its first
 * collision plays the timer sound and schedules genExplotion 2 seconds later, which spawns a
 * pooled "bigExplotion" 2.33 units above it, returns the bomb to the pool and flashes the screen.
 * While ground movement runs, it drifts left with the world.
 */
using UnityEngine;

public class TimeBomb : MonoBehaviour
{
    Rigidbody2D rigidBody;
    Transform myTransform;
    bool isDone;

    void OnEnable()
    {
        rigidBody = GetComponent<Rigidbody2D>();
        myTransform = transform;

        rigidBody.AddForce(Vector2.up * lorravelTools.randomDecimal(-25, -60));
        rigidBody.AddForce(Vector2.right * lorravelTools.randomDecimal(350, 400));
        rigidBody.AddTorque(lorravelTools.randomDecimal(-10, 10));
        lorravelTools.rotate2d(lorravelTools.randomInt(-360, 360), gameObject);
        // Cleared on every enable so a reused pooled bomb can arm again.
        isDone = false;
    }

    public void genExplotion()
    {
        SoundSystem.instance.playAudioClip(SoundSystem.instance.hugeExplotion, 3, false);
        ObjectPool.instance.GetObjectForType("bigExplotion", true, new Vector2(myTransform.position.x, myTransform.position.y + 2.33f));
        ObjectPool.instance.PoolObject(gameObject);
        GameVars.instance.whiteFlashNow();
    }

    /// <summary>
    /// isDone keeps later bounces from scheduling more explosions.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (!isDone)
        {
            SoundSystem.instance.playAudioClip(SoundSystem.instance.timeBomb, 3, false);
            Invoke("genExplotion", 2); // ito yung nagpaputok ng explotion
            isDone = true;
        }
    }

    void Start()
    {

    }

    void FixedUpdate()
    {
        if (GameVars.instance.stopGroundSpeed)
        {
            return;
        }
        GameVars.instance.globalMoveX(transform, -0.33f);
    }
}
