// Stand-in for Unity's animation, sound, particles, renderers and cameras, kept as state only:
// Animation advances its playing clip's time; nothing is drawn or heard.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
        PingPong = 4,
        Default = 0,
        ClampForever = 8,
        Clamp = 1
    }

    public class AnimationClip : Object
    {
        public float length = 1f;
        public WrapMode wrapMode;
    }

    public class AnimationState
    {
        public AnimationClip clip;
        public string name;
        public float speed = 1f;
        public float time;
        public WrapMode wrapMode;
        public bool enabled;

        public float length
        {
            get { return clip.length; }
        }

        public float normalizedTime
        {
            get { return length > 0 ? time / length : 1f; }
            set { time = value * length; }
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        private readonly List<AnimationState> states = new List<AnimationState>();
        public AnimationClip clip;
        public WrapMode wrapMode;
        public bool playAutomatically = true;

        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState { clip = clip, name = newName, wrapMode = clip.wrapMode });
            if (this.clip == null)
                this.clip = clip;
        }

        public AnimationState this[string name]
        {
            get { return states.Find(s => s.name == name); }
        }

        public IEnumerator GetEnumerator()
        {
            return states.GetEnumerator();
        }

        public bool isPlaying
        {
            get { return states.Exists(s => s.enabled); }
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.enabled;
        }

        public bool Play()
        {
            return clip != null && Play(clip.name);
        }

        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (AnimationState s in states)
                s.enabled = false;
            state.enabled = true;
            state.time = 0;
            return true;
        }

        public void CrossFade(string animation, float fadeLength = 0.3f)
        {
            Play(animation);
        }

        public void Stop()
        {
            foreach (AnimationState s in states)
            {
                s.enabled = false;
                s.time = 0;
            }
        }

        public void Stop(string name)
        {
            AnimationState s = this[name];
            if (s != null)
            {
                s.enabled = false;
                s.time = 0;
            }
        }

        internal override void Tick()
        {
            foreach (AnimationState s in states)
            {
                if (!s.enabled)
                    continue;
                s.time += Time.deltaTime * s.speed;
                WrapMode mode = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
                if (s.time < s.length)
                    continue;
                if (mode == WrapMode.Loop || mode == WrapMode.PingPong)
                    s.time %= s.length > 0 ? s.length : 1;
                else if (mode == WrapMode.ClampForever)
                    s.time = s.length;
                else
                {
                    s.enabled = false;
                    s.time = 0;
                }
            }
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute, playOnAwake = true;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        // The delay counts in samples at 44.1 kHz; nothing is heard, so the source plays from the call on.
        public void Play(ulong delay)
        {
            Play();
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
        }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public bool loop = true, playOnAwake = true;
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public bool isStopped { get { return !isPlaying && !isPaused; } }
        internal bool hasParticles;

        // withChildren: the particle systems below this one follow it, as in Unity.
        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem p in Systems(withChildren))
            {
                p.isPlaying = true;
                p.isPaused = false;
                p.hasParticles |= p.enableEmission;
            }
        }

        public void Pause(bool withChildren = true)
        {
            foreach (ParticleSystem p in Systems(withChildren))
            {
                p.isPaused = p.isPlaying;
                p.isPlaying = false;
            }
        }

        // Removes the particles emitted so far; playing goes on.
        public void Clear(bool withChildren = true)
        {
            foreach (ParticleSystem p in Systems(withChildren))
                p.hasParticles = false;
        }

        private ParticleSystem[] Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new ParticleSystem[] { this };
        }

        public void Stop()
        {
            isPlaying = false;
            isPaused = false;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        private Material shared = new Material();
        private bool instanced;

        public Material sharedMaterial
        {
            get { return shared; }
            set
            {
                shared = value;
                instanced = false;
            }
        }

        public Material material
        {
            get
            {
                if (!instanced)
                {
                    shared = new Material(shared);
                    instanced = true;
                }
                return shared;
            }
            set { sharedMaterial = value; }
        }

        public Bounds bounds
        {
            get { return new Bounds(transform.position, transform.lossyScale); }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled)
                        return c;
                }
                return null;
            }
        }

        // Plain orthographic mapping: the screen's centre is the camera's position, its height 2 x orthographicSize.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = orthographicSize * 2 / Screen.height;
            return transform.position + transform.right * ((position.x - Screen.width / 2f) * unit)
                + transform.up * ((position.y - Screen.height / 2f) * unit) + transform.forward * position.z;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float unit = orthographicSize * 2 / Screen.height;
            Vector3 d = position - transform.position;
            return new Vector3(Vector3.Dot(d, transform.right) / unit + Screen.width / 2f,
                Vector3.Dot(d, transform.up) / unit + Screen.height / 2f, Vector3.Dot(d, transform.forward));
        }
    }
}
