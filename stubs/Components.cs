// Stand-in for Unity's 2D physics, sprite, animation and audio components (Rigidbody2D, Collider2D,
// Collision2D, SpriteRenderer, Sprite, Animator, AudioSource, AudioClip, AudioListener). They store
// values only: nothing is simulated, rendered or played.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>Mass 1: an impulse changes the velocity by the force.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += mode == ForceMode2D.Impulse ? force : force * Time.deltaTime;
    }

    public class Collider2D : Component { }

    /// <summary>A contact, delivered as the physics engine would with SendMessage.</summary>
    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1f, 1f, 1f);
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Animator : Component
    {
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.GetValueOrDefault(name);
        /// <summary>A trigger stays set; it reads back true through GetBool.</summary>
        public void SetTrigger(string name) => parameters[name] = true;

        internal override Component Copy(GameObject to)
        {
            var copy = (Animator)base.Copy(to);
            copy.parameters = new Dictionary<string, bool>(parameters);
            return copy;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}
