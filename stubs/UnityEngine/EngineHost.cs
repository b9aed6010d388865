// Stand-in for the Unity engine: the player loop that Unity runs and does not expose, for a host
// that builds scenes in code, runs frames and delivers clicks and triggers as messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>
        /// Every frame here advances by this fixed 1/60 s, scaled by Time.timeScale, whereas
        /// Unity's deltaTime follows the real length of each frame.
        /// </summary>
        public const float FrameTime = 1f / 60f;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static string LoadedScene;
        public static bool HasQuit;

        internal static bool building;
        internal static string pendingScene;
        static double scaledTime;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Repeat> repeats = new List<Repeat>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Routine { public MonoBehaviour owner; public string name; public IEnumerator steps; public double wakeAt; }
        class Repeat { public MonoBehaviour owner; public string name; public double next; public float rate; }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>The old scene's objects go, but those kept with DontDestroyOnLoad; the new one is built, then woken.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject old in Objects.Where(o => !Root(o).kept).ToList()) Destroy(old);
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            LoadedScene = name;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken && b.gameObject.activeInHierarchy)) Wake(behaviour);
            StartPending();
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count && !HasQuit; i++) Frame();
        }

        /// <summary>Calls a method of each of the object's scripts by name, as Unity's SendMessage does.</summary>
        public static void SendMessage(GameObject target, string methodName, object value = null)
        {
            // When no script has the method, nothing happens and nothing is logged, whereas
            // Unity's SendMessage, with its default RequireReceiver option, logs an error.
            foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>().ToList()) Call(behaviour, methodName, value);
        }

        public static void Reset()
        {
            foreach (GameObject o in Objects.ToList()) Destroy(o);
            scenes.Clear();
            PlayerPrefs.values.Clear();
            Time.timeScale = 1;
            AudioListener.volume = 1;
            AudioListener.pause = false;
            LoadedScene = pendingScene = null;
            HasQuit = false;
            scaledTime = 0;
        }

        static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            scaledTime += Time.deltaTime;
            StartPending();
            foreach (MonoBehaviour behaviour in Running()) Call(behaviour, "Update");
            foreach (Repeat repeat in repeats.ToList())
                for (; repeat.next <= scaledTime + 1e-6; repeat.next += repeat.rate) Call(repeat.owner, repeat.name);
            foreach (Routine routine in routines.ToList())
                if (routines.Contains(routine) && scaledTime + 1e-6 >= routine.wakeAt) Step(routine);
            foreach (MonoBehaviour behaviour in Running()) Call(behaviour, "LateUpdate");
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        static GameObject Root(GameObject o) { return o.transform.parent == null ? o : Root(o.transform.parent.gameObject); }

        internal static void Destroy(GameObject o)
        {
            o.destroyed = true;
            foreach (Component c in o.components) c.destroyed = true;
            Objects.Remove(o);
            routines.RemoveAll(r => r.owner.gameObject == o);
            repeats.RemoveAll(r => r.owner.gameObject == o);
        }

        static IEnumerable<MonoBehaviour> Behaviours() { return Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList(); }

        static IEnumerable<MonoBehaviour> Running()
        {
            return Behaviours().Where(b => b.started && b.enabled && b.gameObject.activeInHierarchy);
        }

        static void StartPending()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started && b.enabled && b.gameObject.activeInHierarchy))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
        }

        internal static void Activated(GameObject o)
        {
            if (building) return;
            foreach (MonoBehaviour behaviour in o.GetComponents<MonoBehaviour>().ToList()) Wake(behaviour);
            foreach (Transform child in o.transform.children.ToList())
                if (child.gameObject.activeSelf) Activated(child.gameObject);
        }

        /// <summary>Awake once, then OnEnable while the script is enabled.</summary>
        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            if (behaviour.enabled) Call(behaviour, "OnEnable");
        }

        internal static object Call(MonoBehaviour behaviour, string methodName, object value = null)
        {
            Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, methodName), out MethodInfo method))
                methods[(type, methodName)] = method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return null;
            return method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        internal static void StartRoutine(MonoBehaviour owner, string name, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, name = name, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        internal static void StopRoutines(MonoBehaviour owner, string name)
        {
            routines.RemoveAll(r => r.owner == owner && r.name == name);
        }

        static void Step(Routine routine)
        {
            // Only WaitForSeconds delays a routine here; any other yielded value, a nested
            // coroutine included, adds no wait, whereas Unity waits for a yielded coroutine to
            // finish.
            if (!routine.steps.MoveNext()) routines.Remove(routine);
            else routine.wakeAt = scaledTime + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
        }

        internal static void AddRepeat(MonoBehaviour owner, string name, float time, float rate)
        {
            repeats.Add(new Repeat { owner = owner, name = name, next = scaledTime + time, rate = rate });
        }
    }
}
