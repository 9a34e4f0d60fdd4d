// Stand-in for the Unity player: what the engine does around the scripts (scenes, frames, key
// presses, coroutines, messages), as calls for the start and the tests. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The player's part: scenes registered by name as code that builds them, frames run on demand.
    /// </summary>
    public static class Host
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();

        /// <summary>
        /// The name of the scene loaded last.
        /// </summary>
        public static string scene { get; internal set; }

        /// <summary>
        /// Every live object, active or not, in the order they were made.
        /// </summary>
        public static IEnumerable<GameObject> objects
        {
            get { return GameObject.live; }
        }

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// Takes a new object out of the scene, as an asset that only Instantiate copies into it.
        /// </summary>
        public static GameObject Prefab(GameObject go)
        {
            GameObject.live.Remove(go);
            return go;
        }

        /// <summary>
        /// Input.GetKeyDown answers true for this key during the next frame only.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            Input.key = key;
        }

        /// <summary>
        /// One frame: game time grows by seconds times Time.timeScale; each component of an active
        /// object gets Start once, then Update; coroutines whose wait is over go on.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.time += seconds * Time.timeScale;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b)
                    Call(b, "Update", null);
            foreach (Routine r in routines.ToArray())
                if (!r.owner)
                    routines.Remove(r);
                else if (Time.time >= r.until)
                    Step(r);
            Input.key = KeyCode.None;
        }

        /// <summary>
        /// Calls the named method, of any access, on each component of go that has it; true if any
        /// had it.
        /// </summary>
        public static bool Send(GameObject go, string method, object value = null)
        {
            bool taken = false;
            foreach (Component c in go.components)
                taken |= Call(c, method, value);
            return taken;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
        }

        static MonoBehaviour[] Behaviours()
        {
            return GameObject.live.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
        }

        static bool Call(Component c, string method, object value)
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            return m != null;
        }

        /// <summary>
        /// Runs a coroutine to its next yield; a WaitForSeconds holds it for that much game time.
        /// </summary>
        static void Step(Routine r)
        {
            if (r.steps.MoveNext())
                r.until = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0f);
            else
                routines.Remove(r);
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float until;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Destroys every live root object that DontDestroyOnLoad did not keep, then builds the
        /// scene registered under that name.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject go in GameObject.live.ToArray())
                if (go.transform.parent == null && !go.kept)
                    Object.Destroy(go);
            Host.scene = sceneName;
            Host.scenes[sceneName]();
        }
    }
}
