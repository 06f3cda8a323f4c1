// Stand-in for the Unity engine: the components and assets that the scripts in src/ use, holding
// what they are given. Not Unity's code.
using System;
using System.Buffers.Binary;

namespace UnityEngine
{
    /// <summary>
    /// Each flag here is half its value in Unity, where FreezePositionX is 2 and FreezeAll is 126.
    /// Only the names printed by "show" agree.
    /// </summary>
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezePositionZ = 4,
        FreezeRotationX = 8,
        FreezeRotationY = 16,
        FreezeRotationZ = 32,
        FreezeAll = 63
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        internal Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class Animation : Behaviour
    {
        // The clip last played.
        public string playing { get; private set; }

        public void Play(string animation)
        {
            playing = animation;
        }
    }

    public class Animator : Behaviour
    {
        // The state last played.
        public string playing { get; private set; }

        public void Play(string stateName)
        {
            playing = stateName;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    // Keeps the bytes; width and height are read from a PNG header, else 0.
    public class Texture2D : Object
    {
        public readonly byte[] bytes;
        public int width, height;

        internal Texture2D(byte[] bytes)
        {
            this.bytes = bytes;
            if (bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G')
            {
                width = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16));
                height = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20));
            }
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        /// <summary>
        /// The pivot argument is ignored here, while a Unity sprite keeps it as its pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }

    // A scene load: loading is at once, and the activation prints one line, once.
    public class AsyncOperation
    {
        readonly string sceneName;
        bool allowed, activated;

        internal AsyncOperation(string sceneName)
        {
            this.sceneName = sceneName;
        }

        public bool allowSceneActivation
        {
            get { return allowed; }
            set
            {
                allowed = value;
                if (allowed && !activated)
                {
                    activated = true;
                    Console.WriteLine("Scene activated: " + sceneName + " (at " + Engine.time.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " s)");
                }
            }
        }
    }
}
