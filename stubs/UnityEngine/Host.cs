// Stand-in for the Unity engine, written for this project: the host's side that Unity's player does
// (the scene's objects, this frame's input, the frame loop and its messages). Only the tests and the
// example call Host; the game's scripts never do.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // This frame's input, cleared after the frame.
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        public static readonly HashSet<string> Buttons = new HashSet<string>();
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static Vector2 Scroll;

        public static float DeltaTime = 0.02f;
        // The scene that a script asked for, and whether it asked to quit.
        public static string Scene;
        public static bool QuitAsked;

        public static void Frame()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject each in objects)
            {
                if (each.activeInHierarchy)
                {
                    live.AddRange(each.components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c));
                }
            }
            foreach (MonoBehaviour each in live)
            {
                if (!each.awoken && !each.destroyed)
                {
                    each.awoken = true;
                    Send(each, "Awake");
                }
            }
            foreach (MonoBehaviour each in live)
            {
                if (!each.started && each.enabled && !each.destroyed)
                {
                    each.started = true;
                    Send(each, "Start");
                }
            }
            SendAll(live, "FixedUpdate");
            Triggers();
            SendAll(live, "Update");
            SendAll(live, "LateUpdate");
            Keys.Clear();
            Buttons.Clear();
            Axes.Clear();
            Scroll = Vector2.zero;
        }

        // Sets a field as the scene loader would, private [SerializeField] fields included.
        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        public static void Clear()
        {
            objects.Clear();
            touching.Clear();
            Keys.Clear();
            Buttons.Clear();
            Axes.Clear();
            Scroll = Vector2.zero;
            DeltaTime = 0.02f;
            Scene = null;
            QuitAsked = false;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }

        internal static List<Collider> Colliders()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject each in objects)
            {
                if (each.activeInHierarchy)
                {
                    colliders.AddRange(each.components.FindAll(c => c is Collider).ConvertAll(c => (Collider)c));
                }
            }
            return colliders;
        }

        internal static void Send(Component target, string message, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static void SendAll(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour each in behaviours)
            {
                if (each.started && each.enabled && !each.destroyed)
                {
                    Send(each, message);
                }
            }
        }

        // Enter on the first overlapping frame, Stay on each, Exit on the first frame apart; a destroyed
        // collider sends none.
        static void Triggers()
        {
            List<Collider> colliders = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && a.Overlaps(b))
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                        {
                            SendPair(a, b, "OnTriggerEnter");
                        }
                        SendPair(a, b, "OnTriggerStay");
                    }
                }
            }
            foreach ((Collider a, Collider b) in touching)
            {
                if (!now.Contains((a, b)))
                {
                    SendPair(a, b, "OnTriggerExit");
                }
            }
            touching = now;
        }

        static void SendPair(Collider a, Collider b, string message)
        {
            SendTo(a.gameObject, message, b);
            SendTo(b.gameObject, message, a);
        }

        static void SendTo(GameObject target, string message, Collider other)
        {
            foreach (Component each in target.components.ToArray())
            {
                if (each is MonoBehaviour behaviour && behaviour.enabled && !behaviour.destroyed && !other.destroyed)
                {
                    Send(behaviour, message, other);
                }
            }
        }
    }
}
