// Stand-in for the Unity engine, not the engine: the player's side, which no script calls. The frame loop,
// the level and prefab registries and the input setters, for the example (the start) and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const float FixedStep = 0.02f;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static int pendingLevel = -1;
        static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<string> pressed = new HashSet<string>();
        static readonly HashSet<string> logged = new HashSet<string>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static double fixedTime;
        static int frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double wakeAt;
            public int startFrame;
        }

        public static int Level { get; private set; } = -1;
        public static bool QuitRequested { get; internal set; }
        public static IEnumerable<GameObject> Objects => scene.ToList();
        public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.All.OrderBy(pair => pair.Key);

        public static void RegisterLevel(int index, Action build) => levels[index] = build;

        // The prefab leaves the level: Resources.Load finds it by name and Instantiate copies it in.
        public static GameObject RegisterPrefab(string name, GameObject prefab)
        {
            foreach (var part in Tree(prefab)) scene.Remove(part);
            prefabs[name] = prefab;
            return prefab;
        }

        // An axis or button keeps this value until changed.
        public static void Hold(string name, float value) => Input.values[name] = value;

        // A key or button goes down for the next frame.
        public static void Press(string name)
        {
            Input.values[name] = 1;
            pressed.Add(name);
        }

        // A fresh start for a test: no objects, no saved preferences, time and input back to their first values.
        public static void Reset()
        {
            scene.Clear();
            destroyQueue.Clear();
            routines.Clear();
            touching.Clear();
            pressed.Clear();
            Input.values.Clear();
            Input.lastFrame.Clear();
            PlayerPrefs.All = new Dictionary<string, object>();
            Time.now = fixedTime = 0;
            Time.timeScale = 1;
            Application.targetFrameRate = -1;
            Screen.lockCursor = false;
            QuitRequested = false;
            pendingLevel = -1;
        }

        public static void LoadLevel(int index)
        {
            foreach (var gameObject in scene) gameObject.destroyed = true;
            scene.Clear();
            routines.Clear();
            touching.Clear();
            logged.Clear();
            pendingLevel = -1;
            Level = index;
            levels[index]();
        }

        // One frame: fixed steps of scaled time with physics, Update, coroutines, then deferred Destroys and level load.
        public static void Frame(float seconds = 1f / 60)
        {
            frame++;
            Time.now += seconds * Time.timeScale;
            // There is no cap on catch-up steps here, so one long frame runs every fixed step it
            // covers. Unity limits these steps with its maximum allowed timestep.
            while (fixedTime + FixedStep <= Time.now + 1e-6)
            {
                fixedTime += FixedStep;
                Time.deltaTime = FixedStep;
                Call("FixedUpdate");
                Physics();
            }
            Time.deltaTime = seconds * Time.timeScale;
            Call("Update");
            foreach (var routine in routines.ToList())
            {
                if (!routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
                else if (routine.startFrame < frame && Time.now >= routine.wakeAt) Step(routine);
            }
            Input.lastFrame = new Dictionary<string, float>(Input.values);
            foreach (var name in pressed) Input.values[name] = 0;
            pressed.Clear();
            foreach (var gameObject in destroyQueue.ToList())
            {
                foreach (var part in Tree(gameObject))
                {
                    part.destroyed = true;
                    scene.Remove(part);
                }
                gameObject.transform.parent = null;
            }
            destroyQueue.Clear();
            if (pendingLevel >= 0) LoadLevel(pendingLevel);
        }

        static IEnumerable<GameObject> Tree(GameObject root) => new[] { root }.Concat(root.transform.children.SelectMany(child => Tree(child.gameObject)));

        static bool Live(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        // Start once on each active behaviour that has not had it, then the method on every active one.
        static void Call(string method)
        {
            // The loop only ever calls Start, FixedUpdate, Update and OnTriggerEnter2D; Unity also
            // calls Awake and OnEnable.
            var behaviours = scene.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(Live).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started && Live(b)))
            {
                behaviour.started = true;
                Invoke(behaviour, "Start", new object[0]);
            }
            foreach (var behaviour in behaviours.Where(b => b.started && Live(b))) Invoke(behaviour, method, new object[0]);
        }

        // Calls the named method, private ones too, with the arguments it takes; false when the behaviour has none.
        static bool Invoke(MonoBehaviour behaviour, string method, object[] arguments)
        {
            var key = (behaviour.GetType(), method, arguments.Length);
            if (!methods.TryGetValue(key, out var found))
                methods[key] = found = key.Item1.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= arguments.Length);
            if (found == null) return false;
            try
            {
                found.Invoke(behaviour, arguments.Take(found.GetParameters().Length).ToArray());
            }
            catch (TargetInvocationException e)
            {
                Log($"{e.InnerException.GetType().Name}: {e.InnerException.Message} in {behaviour.GetType().Name}.{method}");
            }
            catch (ArgumentException e)
            {
                Log($"{e.GetType().Name}: {e.Message} in {behaviour.GetType().Name}.{method}");
            }
            return true;
        }

        internal static void Broadcast(GameObject target, string method, object[] arguments)
        {
            bool received = false;
            foreach (var part in Tree(target).Where(o => o.activeInHierarchy).ToList())
                foreach (var behaviour in part.components.OfType<MonoBehaviour>().ToList())
                    received |= Invoke(behaviour, method, arguments);
            if (!received) Log($"BroadcastMessage {method} has no receiver!");
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps, startFrame = frame };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            try
            {
                if (routine.steps.MoveNext())
                {
                    routine.wakeAt = Time.now + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
                    return;
                }
            }
            catch (Exception e)
            {
                Log($"{e.GetType().Name}: {e.Message} in {routine.owner.GetType().Name} coroutine");
            }
            routines.Remove(routine);
        }

        // Bodies move by velocity; colliders that begin to overlap each get OnTriggerEnter2D(the other).
        static void Physics()
        {
            var active = scene.Where(o => o.activeInHierarchy).ToList();
            foreach (var body in active.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null)) body.transform.position += body.velocity * FixedStep;
            // Sorted by their lowest point, each collider meets only those that start below its top.
            var colliders = active.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null && c.enabled).OrderBy(c => c.transform.position.y - c.radius).ToList();
            var overlapping = new HashSet<(Collider2D, Collider2D)>();
            var entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                Collider2D a = colliders[i];
                float top = a.transform.position.y + a.radius;
                for (int j = i + 1; j < colliders.Count && colliders[j].transform.position.y - colliders[j].radius < top; j++)
                {
                    Collider2D b = colliders[j];
                    float dx = a.transform.position.x - b.transform.position.x, dy = a.transform.position.y - b.transform.position.y, reach = a.radius + b.radius;
                    if (dx * dx + dy * dy >= reach * reach) continue;
                    overlapping.Add((a, b));
                    overlapping.Add((b, a));
                    if (!touching.Contains((a, b))) entered.Add((a, b));
                }
            }
            // Pairs that stop overlapping just drop out of the set without any call; Unity would
            // send OnTriggerExit2D when they separate.
            touching = overlapping;
            foreach (var (a, b) in entered)
            {
                foreach (var behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Invoke(behaviour, "OnTriggerEnter2D", new object[] { b });
                foreach (var behaviour in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Invoke(behaviour, "OnTriggerEnter2D", new object[] { a });
            }
        }

        // Standard error, as Unity's log; a line already written since the level loaded is not repeated (the console's Collapse).
        internal static void Log(string message)
        {
            if (logged.Add(message)) Console.Error.WriteLine(message);
        }
    }
}
