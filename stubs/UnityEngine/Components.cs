// Stand-in for Unity's engine (UnityEngine), so that the game's scripts run without Unity.
// This file: audio (played sounds are printed), physics as plain data, the editor's attributes and Gizmos.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        float sourceVolume = 1;

        public float volume
        {
            get { return sourceVolume; }
            set { sourceVolume = Mathf.Clamp01(value); }
        }

        public bool mute { get; set; }
        public AudioClip clip { get; set; }

        public void Play() => Sound(clip, volume);
        public void PlayOneShot(AudioClip clip) => Sound(clip, volume);
        public void PlayOneShot(AudioClip clip, float volumeScale) => Sound(clip, volume * volumeScale);

        /// <summary>An audible sound prints "Sound: " and the clip's name.</summary>
        void Sound(AudioClip played, float loudness)
        {
            if (played != null && !mute && enabled && gameObject.activeInHierarchy && loudness > 0 && AudioListener.volume > 0)
            {
                Console.WriteLine("Sound: " + played.name);
            }
        }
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
        /// <summary>The volume of everything heard (1 at start).</summary>
        public static float volume { get; set; } = 1;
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
        public bool isTrigger { get; set; }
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
        public readonly string tooltip;

        public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header) { this.header = header; }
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
