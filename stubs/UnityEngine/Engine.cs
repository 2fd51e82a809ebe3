// Stand-in for the Unity engine's scene objects and frame loop, the part the host drives: objects and
// their components, coroutines, touches, and a frame of Start, FixedUpdate with 2D gravity and
// contacts, Update and the end of the frame, at 60 frames a second.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every object of the scene, shown or hidden, in the order they were made.
        /// </summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        static HashSet<(CircleCollider2D, CircleCollider2D)> contacts = new HashSet<(CircleCollider2D, CircleCollider2D)>();
        static GameObject touched;
        static double fixedTime;
        /// <summary>
        /// Every frame here lasts exactly a sixtieth of a second, whereas in Unity the frame time
        /// follows the device.
        /// </summary>
        const double FrameTime = 1.0 / 60;
        const double FixedStep = 0.02;

        /// <summary>
        /// Empties the scene and the time, for tests.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            destroyed.Clear();
            contacts.Clear();
            touched = null;
            fixedTime = 0;
            Time.scaled = 0;
            Time.timeScale = 1;
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// A touch on the object, delivered in one frame, after the Starts and before the Updates.
        /// </summary>
        public static void Tap(GameObject gameObject)
        {
            touched = gameObject;
            Frame();
        }

        public static void Frame()
        {
            // Start is the only setup message sent; Unity also sends Awake and OnEnable, which
            // never reach the scripts here.
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && b.enabled))
            {
                b.started = true;
                Send(b, "Start");
            }
            double frame = FrameTime * Time.timeScale;
            while (fixedTime + FixedStep <= Time.scaled + frame + 1e-9)
            {
                fixedTime += FixedStep;
                Time.deltaTime = (float)FixedStep;
                Call("FixedUpdate");
                Physics();
            }
            // OnMouseDown reaches the object with or without a collider, while Unity sends it only
            // to a collider under the touch.
            if (touched != null && touched.activeInHierarchy)
            {
                Send(touched, "OnMouseDown");
            }
            touched = null;
            Time.scaled += frame;
            Time.deltaTime = (float)frame;
            Call("Update");
            Resume(false);
            Resume(true);
            foreach (GameObject gameObject in destroyed)
            {
                gameObject.destroyed = true;
                objects.Remove(gameObject);
            }
            destroyed.Clear();
            StopInactive();
        }

        internal static void StopInactive()
        {
            coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
        }

        internal static List<T> Active<T>()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToList();
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return Active<MonoBehaviour>().Where(b => b.gameObject.activeInHierarchy);
        }

        static void Call(string message)
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started && b.enabled))
            {
                Send(b, message);
            }
        }

        static void Send(GameObject gameObject, string message, params object[] args)
        {
            foreach (MonoBehaviour b in gameObject.GetComponents<MonoBehaviour>())
            {
                Send(b, message, args);
            }
        }

        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }

        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                // A coroutine started during Update whose wait ends at once, such as a null yield,
                // steps again in this same frame, whereas Unity resumes it in the next.
                if (c.endOfFrame == endOfFrame && Time.scaled >= c.until - 1e-6 && coroutines.Contains(c) && !c.Step())
                {
                    coroutines.Remove(c);
                }
            }
        }

        /// <summary>
        /// Gravity moves the bodies that are not kinematic; two circles that start to touch, one of
        /// them with a body, tell the behaviours of both.
        /// </summary>
        static void Physics()
        {
            foreach (Rigidbody2D body in Active<Rigidbody2D>())
            {
                // Circles that meet are never pushed apart here, unlike Unity's bodies that are
                // not kinematic.
                body.fall = body.isKinematic ? 0 : body.fall + 9.81f * body.gravityScale * Time.deltaTime;
                Vector3 position = body.transform.position;
                position.y -= body.fall * Time.deltaTime;
                body.transform.position = position;
            }
            List<CircleCollider2D> colliders = Active<CircleCollider2D>();
            HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    CircleCollider2D a = colliders[i];
                    CircleCollider2D b = colliders[j];
                    float dx = a.transform.position.x - b.transform.position.x;
                    float dy = a.transform.position.y - b.transform.position.y;
                    float reach = a.radius + b.radius;
                    // Pairs of kinematic bodies, or of a kinematic body and a bare circle, are
                    // reported too, which Unity by default does not do.
                    if ((a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && dx * dx + dy * dy <= reach * reach)
                    {
                        touching.Add((a, b));
                    }
                }
            }
            foreach ((CircleCollider2D a, CircleCollider2D b) in touching.Except(contacts).ToList())
            {
                Send(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject));
                Send(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject));
            }
            contacts = touching;
        }
    }

    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Copies the object with its components and their public field values, as a prefab is copied.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Only public fields are copied and children are left behind, whereas Unity also
            // copies serialized private fields and the whole hierarchy under the object.
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            foreach (Component component in original.GetComponents<Component>())
            {
                Component made = component is Transform ? copy.transform : copy.AddComponent(component.GetType());
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    field.SetValue(made, field.GetValue(component));
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// The object leaves the scene at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Only a whole object can be destroyed here; a component passed in throws on the cast,
            // while Unity removes just that component.
            Engine.destroyed.Add((GameObject)obj);
        }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.Active<Component>().FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public sealed class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>
        /// Hiding an object stops the coroutines of every behaviour that is no longer shown.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.StopInactive();
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// A Transform added, such as a RectTransform, takes the place of the one the object had.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            if (component is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs the routine at once to its first yield, then on from the frames that end its waits.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            if (coroutine.Step())
            {
                Engine.coroutines.Add(coroutine);
            }
            return coroutine;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double until;
        internal bool endOfFrame;

        internal bool Step()
        {
            if (!routine.MoveNext())
            {
                return false;
            }
            endOfFrame = routine.Current is WaitForEndOfFrame;
            // Any other yield, such as a nested coroutine, waits no longer than a null yield here,
            // while Unity waits for a nested coroutine to finish.
            until = Time.scaled + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }

    /// <summary>
    /// Positions are world positions; the parent shows and hides its children.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get; set; }

        public Quaternion localRotation
        {
            get => rotation;
            set => rotation = value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public void Rotate(Vector3 eulers)
        {
            eulerAngles += eulers;
        }
    }

    /// <summary>
    /// With no canvas here, the anchored position is the position.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => position;
            set => position = value;
        }
    }
}
