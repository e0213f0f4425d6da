// A stand-in for the Unity engine, not the engine: the part that Unity's player does for a game,
// for its host alone (example/ and the tests): the build list of scenes, prefabs outside the scene,
// the frame with its messages, timers and 2D contacts, the player's finger and button clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
        }

        static readonly Dictionary<int, (string name, Action build)> buildList = new Dictionary<int, (string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Timer> timers = new List<Timer>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static KeyValuePair<int, (string name, Action build)>? next;
        static double clock;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        internal static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
        internal static string active;
        internal static Touch? finger;
        /// <summary>Set by Application.Quit: the run ends.</summary>
        public static bool quit;

        /// <summary>The active scene's objects.</summary>
        public static IReadOnlyList<GameObject> Objects => scene;

        public static void AddScene(int buildIndex, string name, Action build) => buildList[buildIndex] = (name, build);

        /// <summary>Loads a scene of the build list now.</summary>
        public static void Load(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
            EndFrame();
        }

        /// <summary>A prefab: it stands outside the scene, gets no messages and is not found.</summary>
        public static GameObject Prefab(string name, string tag)
        {
            var prefab = new GameObject(name) { tag = tag };
            scene.Remove(prefab);
            return prefab;
        }

        public static void Down(Vector2 position) => finger = new Touch { position = position, phase = TouchPhase.Began };

        public static void Move(Vector2 position) =>
            finger = new Touch { position = position, phase = finger?.phase == TouchPhase.Began ? TouchPhase.Began : TouchPhase.Moved };

        /// <summary>
        /// Dropping the touch at once differs from Unity, which reports a lifted finger for one
        /// more frame with phase Ended; TouchPhase here has no Ended.
        /// </summary>
        public static void Lift() => finger = null;

        public static void Click(Button button)
        {
            if (button.enabled)
                button.onClick.Invoke();
        }

        /// <summary>Runs one frame of the given length in seconds of real time.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            foreach (var behaviour in Behaviours().Where(b => b.enabled && !b.started).ToList())
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            // Bodies move and contacts are found once per rendered frame, by the scaled frame
            // length. Unity, by default, steps 2D physics on its own fixed timestep instead.
            Contacts();
            foreach (var behaviour in Behaviours().Where(b => b.enabled && b.started).ToList())
                Send(behaviour, "Update");
            foreach (var timer in timers.Where(t => t.due <= clock).ToList())
            {
                timers.Remove(timer);
                if (timer.routine != null)
                    Resume(timer.owner, timer.routine);
                else
                    Send(timer.owner, timer.method);
            }
            if (finger is Touch touch)
                finger = new Touch { position = touch.position, phase = TouchPhase.Stationary };
            EndFrame();
        }

        static void EndFrame()
        {
            scene.RemoveAll(destroyed.Contains);
            timers.RemoveAll(t => destroyed.Contains(t.owner.gameObject));
            destroyed.Clear();
            if (next is { } load)
            {
                next = null;
                scene.Clear();
                timers.Clear();
                touching.Clear();
                ignored.Clear();
                active = load.Value.name;
                load.Value.build();
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours() => scene.SelectMany(o => o.components.OfType<MonoBehaviour>());

        /// <summary>Moves each body by its velocity, then sends the messages of the contacts that begin.</summary>
        static void Contacts()
        {
            foreach (var body in scene.SelectMany(o => o.components.OfType<Rigidbody2D>()))
                body.transform.Translate(body.velocity.x * Time.deltaTime, body.velocity.y * Time.deltaTime, 0);
            var colliders = scene.SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            var begun = new List<(Collider2D a, Collider2D b)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var pair = (colliders[i], colliders[j]);
                    if (colliders[i].Overlaps(colliders[j]) && !ignored.Contains(pair) && now.Add(pair) && !touching.Contains(pair))
                        begun.Add(pair);
                }
            touching = now;
            foreach (var (a, b) in begun)
            {
                bool trigger = a.isTrigger || b.isTrigger;
                // Enter messages go to any newly overlapping pair of enabled boxes, even when
                // neither object has a Rigidbody2D. Unity sends them only when at least one side
                // has a Rigidbody2D. Pairs that stay together or part get no message here.
                SendAll(a.gameObject, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? b : new Collision2D { gameObject = b.gameObject });
                SendAll(b.gameObject, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? a : new Collision2D { gameObject = a.gameObject });
            }
        }

        static void SendAll(GameObject target, string message, object argument)
        {
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList())
                Send(behaviour, message, argument);
        }

        internal static object Send(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            var key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        /// <summary>Runs a coroutine to its next yield; WaitForSeconds waits on scaled game time.</summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                Later(owner, null, routine, (routine.Current as WaitForSeconds)?.seconds ?? 0);
        }

        internal static void Later(MonoBehaviour owner, string method, IEnumerator routine, float time) =>
            timers.Add(new Timer { owner = owner, method = method, routine = routine, due = clock + time });

        internal static void Queue(Func<KeyValuePair<int, (string name, Action build)>, bool> match, string scene)
        {
            var found = buildList.Where(match).ToList();
            if (found.Count == 0)
                Console.WriteLine($"Scene '{scene}' couldn't be loaded: it is not in the build list");
            else
                next = found[0];
        }
    }
}
