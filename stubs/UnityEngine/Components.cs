// Stand-in for Unity's built-in components: Camera, Rigidbody (velocity and forces, no collision
// detection: the host delivers contacts), Collider, Collision, audio (prints each sound), Animator,
// Animation, and the blank Sprite and AudioClip assets.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                // Unity's Camera.main also requires the Camera component to be enabled. This stub
                // checks only that the object is active in its hierarchy.
                return Engine.objects.Where(o => o.activeInHierarchy && o.CompareTag("MainCamera"))
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
            }
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }
    }

    public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public bool useGravity = true;
        public bool isKinematic;
        public RigidbodyConstraints constraints;
        public Vector3 velocity;

        bool Frozen { get { return isKinematic || (constraints & RigidbodyConstraints.FreezePosition) == RigidbodyConstraints.FreezePosition; } }

        public void AddForce(Vector3 force)
        {
            if (!Frozen) velocity = velocity + force / mass * Time.fixedDeltaTime;
        }

        /// <summary>One fixed step: the body moves by its velocity.</summary>
        internal void Step()
        {
            // Unlike Unity, the body never gains velocity from gravity when useGravity is set. It
            // also freezes only when all three position axes are frozen, whereas Unity freezes
            // each axis separately.
            if (!Frozen) transform.position = transform.position + velocity * Time.fixedDeltaTime;
        }
    }

    public class Collider : Component { }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public readonly GameObject gameObject;
        public readonly Collider collider;
        public readonly ContactPoint[] contacts;

        /// <summary>A contact with other, at other's position.</summary>
        public Collision(GameObject other)
        {
            gameObject = other;
            collider = other.GetComponent<Collider>();
            contacts = new[] { new ContactPoint { point = other.transform.position } };
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            if (clip) Engine.Print("[audio] " + clip.name);
        }

        public void Pause() { isPlaying = false; }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (clip) Engine.Print("[audio] " + clip.name);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
        {
            if (clip) Engine.Print("[audio] " + clip.name);
        }
    }

    public class Animator : Behaviour { }

    public class AnimationState
    {
        public float speed = 1f, time, length = 1f;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get { return states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState(); }
        }

        public bool Play(string animation)
        {
            // This always returns true, because the indexer creates any missing state. Unity
            // returns false when no clip has that name.
            return this[animation] != null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Slider : MonoBehaviour
    {
        /// <summary>
        /// The value is stored unclamped, unlike Unity's Slider, which clamps it between minValue
        /// and maxValue.
        /// </summary>
        public float value;
    }

    public class Scrollbar : MonoBehaviour
    {
        public float value;
    }

    public class Dropdown : MonoBehaviour
    {
        int value_;
        /// <summary>Called with the new value whenever it changes, as the inspector wires it.</summary>
        public System.Action<int> onValueChanged;

        public int value
        {
            get { return value_; }
            set
            {
                if (value_ == value) return;
                value_ = value;
                onValueChanged?.Invoke(value);
            }
        }
    }
}
