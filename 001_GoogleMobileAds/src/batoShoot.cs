/*
 * Fires the boat gun. It hits each "enemy"-tagged motorcycle that is not on ice and whose x is at
 * or left of a threshold drawn from lorravelTools.randomDecimal(1.55, 2.25), then calls the
 * tutorial hook, plays the spark animation, spawns a pooled hit effect at pinPoint and plays the
 * sound.
 */
using UnityEngine;

public class batoShoot : MonoBehaviour
{
    public Animator gunSparkAnimator;
    public GameObject pinPoint;
    public AudioClip gunSound;

    void Start()
    {

    }

    public void shootBato()
    {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");

        for (int i = 0; i <= enemies.Length - 1; i++)
        {
            // Every object tagged "enemy" must carry an Enemy component, since the result is used
            // without a check.
            Enemy enemy = enemies[i].GetComponent<Enemy>();

            // The threshold is drawn again for each enemy, so one near the edge may be hit or
            // missed from shot to shot.
            if (enemy.transform.position.x <= lorravelTools.randomDecimal(1.55f, 2.25f) && enemy.isMotorCycle && !enemy.isOnIce)
            {
                enemy.minusLife(gameObject, false, false, false, true);
            }
        }
        tutorial1st.instance.addAddtionalEnemiesForBatoForTutorial();
        gunSparkAnimator.Play("gunSpark", -1, 0);
        ObjectPool.instance.GetObjectForType("bulletHitBato", true, new Vector2(pinPoint.transform.position.x, pinPoint.transform.position.y));
        SoundSystem.instance.playAudioClip(gunSound, 1, false);
    }


    void Update()
    {

    }
}
