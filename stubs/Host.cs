// Host side of the Unity stand-in: plays the editor's part for the start and the tests (the scene
// registry, the frame loop in simulated time, finding objects, setting serialized fields, reset).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(double time, Object target)> destroys = new List<(double, Object)>();
        internal static string activeScene;
        internal static string pendingScene;
        internal static bool building;
        internal static double time;

        // Builds the scene at once; Awake runs once its serialized fields are set.
        public static void Load(string scene)
        {
            foreach (var o in objects.Where(o => o.transform.parent is null && !o.keep).ToList())
            {
                Object.Destroy(o);
            }
            activeScene = scene;
            building = true;
            scenes[scene]();
            building = false;
            foreach (var o in objects.Where(o => o.activeInHierarchy).ToList())
            {
                o.Wake();
            }
            Console.WriteLine("scene " + scene + " loaded");
        }

        public static void Run(float seconds)
        {
            for (int frame = (int)Math.Round(seconds / Time.deltaTime); frame > 0; frame--)
            {
                Frame();
            }
        }

        public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

        public static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

        public static void Reset()
        {
            objects.ToList().ForEach(Object.Destroy);
            coroutines.Clear();
            destroys.Clear();
            Input.axes.Clear();
            pendingScene = null;
        }

        private static void Frame()
        {
            time += Time.deltaTime;
            if (pendingScene != null)
            {
                var scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
            var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            Call(behaviours, "Start");
            // FixedUpdate runs exactly once a frame here, unlike Unity, which runs it zero or more
            // times a frame to keep a fixed step.
            Call(behaviours, "FixedUpdate");
            foreach (var body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Rigidbody2D>())
            {
                body.Step();
            }
            Call(behaviours, "Update");
            foreach (var coroutine in coroutines.ToList().Where(c => !c.Step()))
            {
                coroutines.Remove(coroutine);
            }
            foreach (var due in destroys.Where(d => d.time <= time + 1e-6).ToList())
            {
                destroys.Remove(due);
                Object.Destroy(due.target);
            }
        }

        // Only scripts that are awake, active and enabled; Start once, the updates only after it.
        private static void Call(List<MonoBehaviour> behaviours, string method)
        {
            bool start = method == "Start";
            foreach (var b in behaviours.Where(b => !b.destroyed && b.awake && b.enabled && b.gameObject.activeInHierarchy && b.started != start))
            {
                b.started = true;
                b.Call(method);
            }
        }
    }
}
