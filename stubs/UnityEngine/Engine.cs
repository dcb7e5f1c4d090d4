// Stands in for the Unity engine: the frame loop, the messages it sends by name, and a plain
// trigger physics for circles.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>The host's side of the engine: it plays frames and lists the scene's objects.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();
        static int frames;

        public static IEnumerable<GameObject> Objects => objects;

        /// <summary>Drops every object and pending call, and starts the clock again.</summary>
        public static void Reset()
        {
            foreach (var o in objects) Mark(o);
            objects.Clear();
            kept.Clear();
            invokes.Clear();
            touching.Clear();
            frames = 0;
            Time.time = 0;
            Screen.fullScreen = false;
        }

        /// <summary>One frame, with these keys going down (and held) in it.</summary>
        public static void Frame(params KeyCode[] down)
        {
            keys.Clear();
            keys.UnionWith(down);
            foreach (var m in Behaviours())
            {
                if (m.awake || !m.gameObject.Active) continue;
                // A script added by AddComponent or Instantiate wakes here, at the next frame;
                // Unity wakes active scripts at once.
                m.awake = true;
                Send(m, "Awake");
                if (Running(m)) Send(m, "OnEnable");
            }
            foreach (var m in Behaviours().Where(m => !m.started && Running(m)))
            {
                m.started = true;
                Send(m, "Start");
            }
            foreach (var m in Behaviours()) if (Running(m)) Send(m, "Update");
            // Physics, and with it every trigger message, runs after Update here. In Unity the
            // physics step comes before Update.
            Physics();
            foreach (var call in invokes.Where(i => i.due <= Time.time + 0.001f).ToList())
            {
                invokes.Remove(call);
                if (call.target) Send(call.target, call.method);
            }
            foreach (var m in Behaviours()) if (Running(m)) Send(m, "OnGUI");
            Time.time = ++frames * Time.deltaTime;
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        static bool Running(MonoBehaviour m) => m.awake && m.enabled && m.gameObject.Active;

        /// <summary>Calls the named method, whatever its access, as Unity sends a message.</summary>
        internal static void Send(MonoBehaviour m, string name, params object[] args)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = m.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(name, all);
                if (method == null) continue;
                try { method.Invoke(m, args); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                return;
            }
        }

        static void SendAll(GameObject o, string name)
        {
            foreach (var m in o.components.OfType<MonoBehaviour>().ToList()) if (m.awake && m.enabled) Send(m, name);
        }

        internal static void SetActive(GameObject target, bool value)
        {
            var before = objects.Where(o => o.Active).ToList();
            target.activeSelf = value;
            foreach (var o in objects.ToList()) if (before.Contains(o) != o.Active) SendAll(o, o.Active ? "OnEnable" : "OnDisable");
        }

        internal static void Destroy(GameObject target)
        {
            if (target == null) return;
            var gone = objects.Where(o => Under(o.transform, target.transform)).ToList();
            foreach (var o in gone) if (o.Active) SendAll(o, "OnDisable");
            foreach (var o in gone)
            {
                objects.Remove(o);
                Mark(o);
            }
        }

        static bool Under(Transform t, Transform ancestor) => t != null && (t == ancestor || Under(t.parent, ancestor));

        static void Mark(GameObject o)
        {
            o.destroyed = true;
            foreach (var c in o.components) c.destroyed = true;
        }

        static void Physics()
        {
            // Bodies move by velocity alone, with no gravity and isKinematic ignored. Unity's
            // dynamic Rigidbody2D falls under gravity.
            foreach (var body in objects.Where(o => o.Active).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList())
                if (body.constraints != RigidbodyConstraints2D.FreezeAll)
                    body.transform.position += (Vector3)body.velocity * Time.deltaTime;

            var circles = objects.Where(o => o.Active).SelectMany(o => o.components.OfType<CircleCollider2D>()).ToList();
            var now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            for (int i = 0; i < circles.Count; i++)
                for (int j = i + 1; j < circles.Count; j++)
                    if (circles[i].transform.root != circles[j].transform.root && circles[i].Overlaps(circles[j]))
                        now.Add((circles[i], circles[j]));
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList()) Touch(pair, "OnTriggerExit2D");
            foreach (var pair in now)
            {
                if (!touching.Contains(pair)) Touch(pair, "OnTriggerEnter2D");
                Touch(pair, "OnTriggerStay2D");
            }
            touching = now;
        }

        /// <summary>Sends the message to the scripts of both objects, each with the other's collider.</summary>
        static void Touch((CircleCollider2D a, CircleCollider2D b) pair, string message)
        {
            foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
                if (self.gameObject.Active)
                    foreach (var m in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                        if (m.awake) Send(m, message, other);
        }
    }
}
