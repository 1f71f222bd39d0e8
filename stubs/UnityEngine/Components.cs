// Stand-in for Unity's built-in components. No sound, rendering or physics: each keeps the state
// it is given (AudioSource remembers what it plays, Animator the state it was told to play).
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public AudioClip lastOneShot { get; private set; }

        public void Play() { }
        public void Stop() { }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) { lastOneShot = clip; }
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        public string stateName { get; private set; } = "";

        public void Play(string stateName, int layer = -1, float normalizedTime = 0) { this.stateName = stateName; }

        public void StopPlayback() { }

        /// <summary>
        /// normalizedTime is always 0 here, whereas Unity's grows as the state plays.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;

        /// <summary>
        /// Mass is ignored here (as if 1) and the velocity never moves the body; Unity divides by
        /// mass and integrates the motion.
        /// </summary>
        public void AddForce(Vector2 force) { velocity = velocity + force * Time.fixedDeltaTime; }
        public void AddTorque(float torque) { }
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public Collision2D(Collider2D collider) { this.collider = collider; }
        public Collider2D collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }
}
