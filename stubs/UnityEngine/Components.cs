// Stand-in for Unity's engine (UnityEngine), so that the game's scripts run without Unity.
// This file: audio (played sounds are printed), physics as plain data, the editor's attributes and Gizmos.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        float sourceVolume = 1;
        bool muted;
        // Running: enabled on an active object; playing: its clip runs (from startedAt), heard or not; heard: audible
        // when last looked at.
        bool running, playing, heard;
        double startedAt;

        /// <summary>As in Unity: the clip starts playing when the source wakes or is enabled on an active object.</summary>
        public bool playOnAwake { get; set; } = true;

        public float volume
        {
            get { return sourceVolume; }
            set { sourceVolume = Mathf.Clamp01(value); Refresh(); }
        }

        public bool mute
        {
            get { return muted; }
            set { muted = value; Refresh(); }
        }

        public AudioClip clip { get; set; }

        /// <summary>A looping clip plays until stopped; any other ends after its length.</summary>
        public bool loop { get; set; }

        /// <summary>Starts the clip from its beginning: heard at once when audible.</summary>
        public void Play()
        {
            playing = running;
            startedAt = Time.now;
            heard = false;
            Refresh();
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (running && Audible(clip))
            {
                Console.WriteLine("Sound: " + clip.name);
            }
        }

        /// <summary>Follows the source's state: starting to run plays the clip when playOnAwake, stopping stops it,
        /// and a playing clip prints "Sound: " and its name each time it becomes audible.</summary>
        internal override void Refresh()
        {
            if (Engine.Asleep && !running)
            {
                return;
            }
            bool run = enabled && gameObject.activeInHierarchy;
            if (run != running)
            {
                running = run;
                playing = run && playOnAwake;
                startedAt = Time.now;
            }
            bool audible = playing && Audible(clip) && (loop || Time.now < startedAt + clip.length);
            if (audible && !heard)
            {
                Console.WriteLine("Sound: " + clip.name);
            }
            heard = audible;
        }

        /// <summary>Refreshes every source on an active object.</summary>
        internal static void RefreshAll()
        {
            foreach (AudioSource source in Object.FindObjectsOfType(typeof(AudioSource)))
            {
                source.Refresh();
            }
        }

        bool Audible(AudioClip played) => played != null && !mute && volume > 0 && AudioListener.volume > 0;
    }

    public sealed class AudioClip : Object
    {
        /// <summary>Seconds.</summary>
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public sealed class AudioListener : Behaviour
    {
        static float listenerVolume = 1;

        /// <summary>The volume of everything heard (1 at start).</summary>
        public static float volume
        {
            get { return listenerVolume; }
            set
            {
                listenerVolume = value;
                AudioSource.RefreshAll();
            }
        }
    }

    /// <summary>Physics as data: each frame the engine moves the transform by velocity and turns it by
    /// angularVelocity (degrees per second, as Euler angles).</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
    }

    /// <summary>A collider's settings; the host reports contacts with SendMessage, as the physics engine would.</summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Collision
    {
        public Collision(GameObject gameObject, Vector3 relativeVelocity)
        {
            this.gameObject = gameObject;
            this.relativeVelocity = relativeVelocity;
        }

        public GameObject gameObject { get; }
        public Vector3 relativeVelocity { get; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>Editor drawing: does nothing here.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class MultilineAttribute : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    /// <summary>Marks the namespace, so that "using UnityEngine.UI;" compiles.</summary>
    internal static class UINamespace
    {
    }
}
