// Stand-in for the Unity engine's values and components that the scripts use: vectors, rotations
// kept as Euler angles, colours, random numbers, time, the screen, 2D bodies and circles, and the
// renderers, sounds and particles, which draw and play nothing here.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x;
            float dy = target.y - current.y;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy);
            if (distance <= maxDistanceDelta || distance == 0)
            {
                return target;
            }
            return new Vector2(current.x + dx / distance * maxDistanceDelta, current.y + dy / distance * maxDistanceDelta);
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        /// <summary>
        /// Rotations keep the Euler angles exactly as given, so adding 10 to 355 degrees reads back
        /// as 365, where Unity would report 5.
        /// </summary>
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();

        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
        public static Quaternion Euler(float x, float y, float z) => Euler(new Vector3(x, y, z));
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// From min to max, whichever is the higher.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

        /// <summary>
        /// From min, included, to max, left out, also when max is the lower.
        /// </summary>
        public static int Range(int min, int max) => min + (int)Math.Floor(random.NextDouble() * (max - min));
    }

    public static class Time
    {
        internal static double scaled;
        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }
        public static float time => (float)scaled;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is always 1280 by 720 here, whatever the device.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public float gravityScale = 1;
        internal float fall;
    }

    public class CircleCollider2D : Component
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public Collision2D(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true once Play is called, whereas Unity sets it back to false when
            // the clip ends.
            isPlaying = true;
        }

        /// <summary>
        /// Plays a clip apart from any scene object; there is no sound device here, so nothing is heard.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
        }
    }

    public class ParticleSystem : Component
    {
        public float startSize;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Any active camera is returned, with no check for the MainCamera tag that Unity requires.
        /// </summary>
        public static Camera main => (Camera)FindObjectOfType(typeof(Camera));
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
