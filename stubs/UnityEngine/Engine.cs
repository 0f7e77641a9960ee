// Stands in for Unity's engine, which can't run here: the frame loop that the host drives, with
// Start/Update, invokes, coroutines, triggers, Destroy and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's driver. The host registers scene builders, holds keys, sets the mouse axes and
    /// runs frames of 1/60 s; the state is static, so one game runs at a time.
    /// </summary>
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        public static float MouseX, MouseY;
        public static bool Quit;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        /// <summary>
        /// Values kept here last only while the program runs, and Reset empties them; Unity's
        /// PlayerPrefs are stored on disk between runs.
        /// </summary>
        public static readonly SortedDictionary<string, int> Prefs = new SortedDictionary<string, int>();

        internal static string pendingScene;
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static double now;
        static int frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string method;
            public double at;
            public float rate;
            public int afterFrame;
        }

        /// <summary>
        /// Empties the scene and sets time, input, PlayerPrefs and the cursor back to a fresh start.
        /// </summary>
        public static void Reset()
        {
            Clear();
            Prefs.Clear();
            Held.Clear();
            Input.now.Clear();
            Input.last.Clear();
            MouseX = MouseY = 0;
            Quit = false;
            pendingScene = null;
            Time.timeScale = 1;
            Time.time = 0;
            now = 0;
            Screen.lockCursor = false;
        }

        static void Clear()
        {
            foreach (var o in Objects)
            {
                o.destroyed = true;
            }
            Objects.Clear();
            destroyed.Clear();
            routines.Clear();
            touching.Clear();
        }

        /// <summary>
        /// One frame: time, input, then beforeUpdates (a host's button click), Start and Update,
        /// invokes and coroutines, triggers, and at the end Destroy and a pending scene load.
        /// </summary>
        public static void Frame(Action beforeUpdates = null)
        {
            frame++;
            // Every frame lasts exactly 1/60 s times timeScale, unlike Unity, where deltaTime is
            // the measured frame time and smoothDeltaTime a smoothed one.
            Time.deltaTime = Time.smoothDeltaTime = Time.timeScale / 60f;
            now += Time.deltaTime;
            Time.time = (float)now;
            Input.last = Input.now;
            Input.now = new HashSet<KeyCode>(Held);
            Input.mouseX = MouseX;
            Input.mouseY = MouseY;
            beforeUpdates?.Invoke();

            var behaviours = Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours)
            {
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (var b in behaviours)
            {
                if (b.started && b.isActiveAndEnabled)
                {
                    Call(b, "Update");
                }
            }

            RunRoutines();
            // Trigger messages come after Update and coroutines here, while Unity sends them in
            // its physics step before Update.
            Triggers();

            foreach (var o in destroyed)
            {
                MarkDestroyed(o.transform);
            }
            destroyed.Clear();
            Objects.RemoveAll(o => o.destroyed);
            if (pendingScene != null)
            {
                var name = pendingScene;
                pendingScene = null;
                Clear();
                Scenes[name]();
            }
        }

        static void MarkDestroyed(Transform t)
        {
            t.gameObject.destroyed = true;
            foreach (var child in t.children)
            {
                MarkDestroyed(child);
            }
        }

        /// <summary>
        /// Calls a method found by name, private too. An exception is logged and the frame goes on,
        /// as in Unity's console.
        /// </summary>
        static void Call(MonoBehaviour target, string name, params object[] args)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
            {
                method = methods[key] = target.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            }
            try
            {
                method?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time, float repeatRate)
        {
            routines.Add(new Routine { owner = owner, method = method, at = now + time, rate = repeatRate });
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        // Runs a coroutine to its next yield: WaitForSeconds waits on scaled time, anything else
        // until the next frame.
        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.afterFrame = frame;
            routine.at = now + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        static void RunRoutines()
        {
            foreach (var routine in routines.ToList())
            {
                var owner = routine.owner.gameObject;
                if (!owner || (routine.body != null && !owner.activeInHierarchy))
                {
                    routines.Remove(routine);
                }
                else if (routine.body == null)
                {
                    while (now + 1e-6 >= routine.at && routines.Contains(routine))
                    {
                        routine.at += routine.rate;
                        Call(routine.owner, routine.method);
                    }
                }
                else if (frame > routine.afterFrame && now + 1e-6 >= routine.at)
                {
                    Step(routine);
                }
            }
        }

        static IEnumerable<BoxCollider> Boxes()
        {
            return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<BoxCollider>().Where(b => b.enabled);
        }

        // Pairs of overlapping boxes, at least one a trigger, get OnTriggerEnter when they start to
        // overlap and OnTriggerExit when they stop or one goes.
        static void Triggers()
        {
            // Only enabled BoxColliders are tested here, while Unity checks every collider shape.
            var boxes = Boxes().ToList();
            var overlapping = new HashSet<(Collider, Collider)>();
            foreach (var trigger in boxes.Where(b => b.isTrigger))
            {
                foreach (var box in boxes)
                {
                    if (box.gameObject != trigger.gameObject && !overlapping.Contains((box, trigger)) && Overlap(trigger, box))
                    {
                        overlapping.Add((trigger, box));
                    }
                }
            }
            foreach (var pair in overlapping.Except(touching))
            {
                Send(pair.Item1, "OnTriggerEnter", pair.Item2);
                Send(pair.Item2, "OnTriggerEnter", pair.Item1);
            }
            foreach (var pair in touching.Except(overlapping))
            {
                Send(pair.Item1, "OnTriggerExit", pair.Item2);
                Send(pair.Item2, "OnTriggerExit", pair.Item1);
            }
            touching = overlapping;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            for (int i = 0; i < 3; i++)
            {
                if (a.min[i] >= b.max[i] || b.min[i] >= a.max[i])
                {
                    return false;
                }
            }
            return true;
        }

        static void Send(Collider to, string message, Collider other)
        {
            if (to.gameObject)
            {
                foreach (var b in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    Call(b, message, other);
                }
            }
        }

        /// <summary>
        /// The nearest hit of the ray on a box outside layer 2 ("Ignore Raycast"), skipping boxes
        /// that hold the ray's origin.
        /// </summary>
        internal static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            // Only BoxColliders can be hit and only hit.point is filled, unlike Unity's
            // Physics.Raycast, which tests every collider and also reports the collider, normal
            // and distance.
            hit = default;
            float best = maxDistance;
            bool found = false;
            foreach (var box in Boxes().Where(b => b.gameObject.layer != 2))
            {
                float near = 0, far = best;
                bool inside = true;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float o = ray.origin[i], d = ray.direction[i], min = box.min[i], max = box.max[i];
                    inside &= o > min && o < max;
                    if (Math.Abs(d) < 1e-9f)
                    {
                        if (o < min || o > max)
                        {
                            far = -1;
                        }
                        continue;
                    }
                    float t1 = (min - o) / d, t2 = (max - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far)
                {
                    best = near;
                    found = true;
                }
            }
            if (found)
            {
                hit.point = ray.origin + ray.direction * best;
            }
            return found;
        }

        /// <summary>
        /// The top of the highest solid box straight below a point, if there is one.
        /// </summary>
        internal static float? GroundBelow(Vector3 p, GameObject self)
        {
            float? top = null;
            foreach (var box in Boxes().Where(b => !b.isTrigger && b.gameObject != self))
            {
                Vector3 min = box.min, max = box.max;
                if (p.x >= min.x && p.x <= max.x && p.z >= min.z && p.z <= max.z && max.y <= p.y + 0.01f && (top == null || max.y > top))
                {
                    top = max.y;
                }
            }
            return top;
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>();
            var clone = Copy(original, map, position - original.transform.position);
            clone.name = original.name + "(Clone)";
            clone.transform.rotation = rotation;
            foreach (var pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    // Only public fields are copied, while Unity's Instantiate also copies private
                    // fields marked SerializeField.
                    foreach (var field in pair.Key.GetType().GetFields())
                    {
                        field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                    }
                }
            }
            return clone;
        }

        static GameObject Copy(GameObject original, Dictionary<object, object> map, Vector3 offset)
        {
            var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            copy.SetActive(original.activeSelf);
            copy.transform.position = original.transform.position + offset;
            copy.transform.rotation = original.transform.rotation;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                map[c] = copy.AddComponent(c.GetType());
            }
            foreach (var child in original.transform.children)
            {
                Copy(child.gameObject, map, offset).transform.parent = copy.transform;
            }
            return copy;
        }

        // References to objects inside the original point at their clones; arrays are copied.
        static object Remap(object value, Dictionary<object, object> map)
        {
            // Arrays of other element types, and lists, stay shared between the original and the
            // clone, while Unity gives a clone its own copies.
            if (value is Array array && value is Object[])
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            return value is Object && map.TryGetValue(value, out var clone) ? clone : value;
        }
    }
}
