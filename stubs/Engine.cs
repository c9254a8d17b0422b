// Stand-in for the game engine's own loop, for the host (example/): it builds scenes by the
// code registered for them, runs frames (Start, Update, LateUpdate, the physics step, delayed
// destruction, scene loading, quitting) and takes input and contacts from the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static string PrefsPath = "playerprefs.txt";
        public static readonly List<string> Heard = new List<string>();
        public static bool Over { get; private set; }
        public static bool Quitting { get; internal set; }
        internal static string loading;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject target, float seconds)> destroying = new List<(GameObject, float)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static void Register(string scene, Action build) => scenes[scene] = build;

        // A new run of the game: fresh input, time, prefs read again, then the scene.
        public static void Launch(string scene)
        {
            destroying.Clear();
            (Over, Quitting, loading, Time.timeScale, Time.deltaTime) = (false, false, null, 1, 0);
            Input.axes["Horizontal"] = 0;
            Input.released.Clear();
            Heard.Clear();
            PlayerPrefs.Reload();
            Load(scene);
        }

        // Every object of the running scene is destroyed and the scene is built again.
        static void Load(string scene)
        {
            foreach (var o in objects.ToList()) Kill(o);
            scenes[scene]();
        }

        // Takes the object and its children out of the running scene: never updated, never found.
        public static void Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (var child in prefab.transform.children) Prefab(child.gameObject);
        }

        public static List<GameObject> Active() => objects.Where(o => o.activeInHierarchy).ToList();
        public static GameObject Find(string name) => Active().FirstOrDefault(o => o.name == name);
        public static void Release(KeyCode key) => Input.released.Add(key);

        public static bool Hold(string axis, float value)
        {
            if (!Input.axes.ContainsKey(axis)) return false;
            Input.axes[axis] = value;
            return true;
        }

        public static void Step(float seconds)
        {
            Input.up.UnionWith(Input.released);
            Input.released.Clear();
            Time.deltaTime = seconds * Time.timeScale;
            var behaviours = Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (var message in new[] { "Update", "LateUpdate" })
                foreach (var b in behaviours.Where(b => b != null && b.gameObject.activeInHierarchy)) Send(b, message);
            if (Time.deltaTime > 0)
                foreach (var body in Active().SelectMany(o => o.components.OfType<Rigidbody>())) body.Step(Time.deltaTime);
            Input.up.Clear();

            for (int i = destroying.Count - 1; i >= 0; i--)
            {
                var (target, left) = destroying[i];
                destroying[i] = (target, left -= Time.deltaTime);
                if (left > 1e-4f) continue;
                destroying.RemoveAt(i);
                Kill(target);
            }
            if (loading != null)
            {
                var scene = loading;
                loading = null;
                Load(scene);
            }
            if (Quitting) Quit();
        }

        // OnApplicationQuit on every script, then the prefs are saved.
        public static void Quit()
        {
            foreach (var b in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList()) Send(b, "OnApplicationQuit");
            PlayerPrefs.Save();
            Over = true;
        }

        static void Kill(GameObject o)
        {
            foreach (var child in o.transform.children.ToList()) Kill(child.gameObject);
            o.transform.parent = null;
            o.destroyed = true;
            o.components.ForEach(c => c.destroyed = true);
            objects.Remove(o);
        }

        // A script's exception is printed and the game goes on, as in the engine.
        internal static void Send(MonoBehaviour b, string method, object arg = null)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        }
    }
}
