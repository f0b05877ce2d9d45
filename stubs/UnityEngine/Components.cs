// Stand-in for Unity's built-in components. They only hold state: nothing is drawn, played,
// simulated or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class AnimationState
    {
        public float speed = 1;
    }

    /// <summary>Keeps the clip last played and the clips queued after it.</summary>
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states;
        public string playing;
        public List<string> queued = new List<string>();

        public AnimationState this[string name]
        {
            get
            {
                states ??= new Dictionary<string, AnimationState>();
                if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState();
                return s;
            }
        }

        public bool Play(string animation) { playing = animation; queued = new List<string>(); return true; }
        public void CrossFade(string animation, float fadeLength = 0.3f) => Play(animation);
        // A new list each time, so a copy made by Instantiate never shares its original's queue.
        public void PlayQueued(string animation) => queued = queued.Append(animation).ToList();
        public void CrossFadeQueued(string animation) => PlayQueued(animation);
        public void Stop() { playing = null; queued = new List<string>(); }
        public bool IsPlaying(string name) => playing == name;
    }

    /// <summary>Keeps the parameters the scripts set.</summary>
    public class Animator : Behaviour
    {
        internal Dictionary<string, object> parameters;
        Dictionary<string, object> p => parameters ??= new Dictionary<string, object>();
        public void SetFloat(string name, float value) => p[name] = value;
        public void SetInteger(string name, int value) => p[name] = value;
        public void SetBool(string name, bool value) => p[name] = value;
        public float GetFloat(string name) => p.TryGetValue(name, out var v) && v is float f ? f : 0;
        public int GetInteger(string name) => p.TryGetValue(name, out var v) && v is int i ? i : 0;
        public bool GetBool(string name) => p.TryGetValue(name, out var v) && v is bool b && b;
        public override string ToString() => string.Join(", ", p.Select(kv => kv.Key + " " + kv.Value));
    }

    public class AudioClip : Object { }

    /// <summary>Keeps the clip it is playing.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip, playing;
        public float volume = 1;
        public bool loop;
        public bool isPlaying => playing != null;
        public void Play() => playing = clip;
        public void PlayOneShot(AudioClip clip) => playing = clip;
        public void Stop() => playing = null;
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class Material : Object
    {
        public Texture mainTexture;
        public Material(Material source) { name = source.name; mainTexture = source.mainTexture; }
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        bool own;
        /// <summary>The material it wears: shared with other renderers until material is first used.</summary>
        public Material sharedMaterial;
        public bool enabled { get => on; set => on = value; }
        /// <summary>This renderer's own copy of its material, made on first use and worn from then on.</summary>
        public Material material
        {
            get
            {
                if (!own) sharedMaterial = sharedMaterial == null ? new Material("material") : new Material(sharedMaterial);
                own = true;
                return sharedMaterial;
            }
        }
    }

    public class TrailRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Collider : Component
    {
        public bool enabled { get => on; set => on = value; }
    }

    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class Rigidbody : Component { }
}
