// Stand-in for the Unity engine, written for this project: the host's side that Unity's player does
// (the scene's objects, this frame's input, the frame loop and its messages). Only the tests and the
// example call Host; the game's scripts never do.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static readonly List<Object> doomed = new List<Object>();

        // This frame's input, cleared after the frame.
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        public static readonly HashSet<string> Buttons = new HashSet<string>();
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static Vector2 Scroll;

        public static float DeltaTime = 0.02f;
        // The scene that a script asked for, and whether one asked to quit.
        public static string Scene;
        public static bool QuitAsked;

        // A frame runs this many physics steps (FixedUpdate, then the trigger messages) before Update.
        public static void Frame(int steps = 1)
        {
            List<MonoBehaviour> live = Live<MonoBehaviour>();
            foreach (MonoBehaviour each in live.FindAll(b => !b.awoken))
            {
                each.awoken = true;
                Send(each, "Awake");
            }
            foreach (MonoBehaviour each in live.FindAll(b => !b.started && b.enabled && !b.destroyed))
            {
                each.started = true;
                Send(each, "Start");
            }
            for (int step = 0; step < steps; step++)
            {
                SendAll(live, "FixedUpdate");
                Triggers();
            }
            SendAll(live, "Update");
            SendAll(live, "LateUpdate");
            doomed.ForEach(Object.DestroyNow);
            doomed.Clear();
            ClearInput();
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
            doomed.Clear();
            ClearInput();
            DeltaTime = 0.02f;
            Scene = null;
            QuitAsked = false;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }

        static void ClearInput()
        {
            Keys.Clear();
            Buttons.Clear();
            Axes.Clear();
            Scroll = Vector2.zero;
        }

        // The components of type T on active objects.
        internal static List<T> Live<T>() => objects.FindAll(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        internal static void Send(Component target, string message, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static void SendAll(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour each in behaviours.FindAll(b => b.started && b.enabled && !b.destroyed))
            {
                Send(each, message);
            }
        }

        // Enter on the first overlapping step, Stay on each, Exit on the first step apart; a destroyed
        // collider sends none.
        static void Triggers()
        {
            List<Collider> colliders = Live<Collider>();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    (Collider a, Collider b) = (colliders[i], colliders[j]);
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
            foreach ((Collider a, Collider b) in touching.Except(now))
            {
                SendPair(a, b, "OnTriggerExit");
            }
            touching = now;
        }

        static void SendPair(Collider a, Collider b, string message)
        {
            foreach ((Collider to, Collider other) in new[] { (a, b), (b, a) })
            {
                foreach (MonoBehaviour each in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (each.enabled && !each.destroyed && !other.destroyed)
                    {
                        Send(each, message, other);
                    }
                }
            }
        }
    }
}
