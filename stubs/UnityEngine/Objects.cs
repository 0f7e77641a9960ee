// Stands in for Unity's engine, which can't run here: objects, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        internal virtual bool Gone => destroyed;

        // False for null and for destroyed objects, as Unity's "if (obj)".
        public static implicit operator bool(Object o) => o is not null && !o.Gone;

        /// <summary>
        /// Takes effect at the end of the frame, children with their parent.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            Engine.destroyed.Add(obj);
        }

        public static GameObject Instantiate(GameObject original)
        {
            return Engine.Clone(original, original.transform.position, original.transform.rotation);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return Engine.Clone(original, position, rotation);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// A new object joins the current scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool active
        {
            get => activeSelf;
            set => activeSelf = value;
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        internal override bool Gone => gameObject.destroyed;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// World position and rotation; parent serves only activeInHierarchy and Instantiate.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Quaternion localRotation
        {
            get => rotation;
            set => rotation = value;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Invoke(this, methodName, time, repeatRate);
        }

        /// <summary>
        /// Runs to the first yield at once; ends with its object or when the object is deactivated.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
    }

    /// <summary>
    /// A box of size around position + center, with no rotation or scale.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 min => transform.position + center - size * 0.5f;

        internal Vector3 max => transform.position + center + size * 0.5f;
    }

    // Nothing falls: the component only marks a placed piece.
    public class Rigidbody : Component
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public float pitch = 1;
    }

    /// <summary>
    /// Remembers the state last played.
    /// </summary>
    public class Animator : Behaviour
    {
        public string state;
        public float speed = 1;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.Objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

        // The cursor is locked to the centre, so the ray goes from the camera along its forward.
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.position, transform.rotation * Vector3.forward);
        }
    }

    /// <summary>
    /// Moves its object and keeps it 1 unit above the top of the first solid box below its feet.
    /// </summary>
    public class CharacterController : Component
    {
        public bool isGrounded;

        public void Move(Vector3 motion)
        {
            float feet = transform.position.y - 1;
            var p = transform.position + motion;
            float? top = Engine.GroundBelow(new Vector3(p.x, feet, p.z), gameObject);
            isGrounded = top != null && p.y - 1 <= top;
            if (isGrounded)
            {
                p.y = top.Value + 1;
            }
            transform.position = p;
        }
    }
}
