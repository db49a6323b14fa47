// Stand-in for the Unity engine, not Unity itself: scripts, coroutines and the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool awoken, enabledNow, started;
        internal List<Coroutine> routines = new List<Coroutine>();

        /// <summary>
        /// Runs the body at once up to its first yield.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(routine);
            routines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.done = true;
            }
        }

        internal void StopAll()
        {
            foreach (Coroutine c in routines)
            {
                c.done = true;
            }
            routines.Clear();
        }

        /// <summary>
        /// Calls a lifecycle method found by name, whatever its access; an IEnumerator one runs as
        /// a coroutine. An exception is printed, as in Unity's console.
        /// </summary>
        internal void Call(string method)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null)
            {
                return;
            }
            try
            {
                var routine = m.Invoke(this, null) as IEnumerator;
                if (routine != null)
                {
                    StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }

    public class Coroutine
    {
        IEnumerator routine;
        internal bool done;
        int resumeFrame;
        double resumeTime;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        internal bool Ready
        {
            get { return !done && PlayerLoop.frame >= resumeFrame && PlayerLoop.time >= resumeTime - 1e-4; }
        }

        internal void Step()
        {
            try
            {
                if (!routine.MoveNext())
                {
                    done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                done = true;
                return;
            }
            // Only WaitForSeconds delays a coroutine beyond one frame in this stub, and any other
            // yielded value resumes it on the next frame; Unity instead waits until a yielded
            // Coroutine has finished.
            var wait = routine.Current as WaitForSeconds;
            resumeFrame = PlayerLoop.frame + 1;
            resumeTime = wait == null ? 0 : PlayerLoop.time + wait.seconds;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// What Unity's player runs: frames at a fixed time step (Start, Update, coroutines, then the
    /// objects destroyed in the frame), scene loading and quitting.
    /// </summary>
    public static class PlayerLoop
    {
        /// <summary>
        /// This stub's clock moves by exactly this step every frame, so waits end on whole frames;
        /// Unity's frame time varies from frame to frame.
        /// </summary>
        public const float frameTime = 0.02f;
        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<GameObject> toDestroy = new List<GameObject>();
        internal static int frame;
        internal static double time;
        static bool loading;

        /// <summary>
        /// Empties the scene and forgets time, PlayerPrefs and engine settings, as a new start of
        /// the player does.
        /// </summary>
        public static void Reset()
        {
            roots.Clear();
            behaviours.Clear();
            toDestroy.Clear();
            frame = 0;
            time = 0;
            PlayerPrefs.Reload();
            QualitySettings.level = 0;
            Advertisement.initialized = false;
        }

        /// <summary>
        /// Builds a scene as Unity loads one: fields are set before any Awake, then Awake and
        /// OnEnable run for the active scripts in the order they were created.
        /// </summary>
        public static void Load(Action build)
        {
            loading = true;
            try
            {
                build();
            }
            finally
            {
                loading = false;
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                Sync(mb);
            }
        }

        /// <summary>
        /// An object kept outside the scene, for Instantiate: Find never sees it, and its scripts
        /// never run.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name);
            roots.Remove(go);
            return go;
        }

        internal static bool Live(GameObject go)
        {
            return !go.destroyed && go.activeInHierarchy;
        }

        internal static void Sync(MonoBehaviour mb)
        {
            if (loading)
            {
                return;
            }
            bool live = Live(mb.gameObject);
            if (live && !mb.awoken)
            {
                mb.awoken = true;
                mb.Call("Awake");
            }
            if (live && !mb.enabledNow)
            {
                mb.enabledNow = true;
                mb.Call("OnEnable");
            }
            if (!live && mb.enabledNow)
            {
                mb.enabledNow = false;
                mb.StopAll();
                mb.Call("OnDisable");
            }
        }

        internal static void Refresh(GameObject go)
        {
            foreach (MonoBehaviour mb in Behaviours(go))
            {
                Sync(mb);
            }
        }

        static List<MonoBehaviour> Behaviours(GameObject go)
        {
            var found = new List<MonoBehaviour>();
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour)
                {
                    found.Add((MonoBehaviour)c);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                found.AddRange(Behaviours(child.gameObject));
            }
            return found;
        }

        /// <summary>
        /// Every active object of the scene, in hierarchy order.
        /// </summary>
        public static List<GameObject> ActiveObjects()
        {
            var found = new List<GameObject>();
            foreach (GameObject root in roots.ToArray())
            {
                AddActive(root, found);
            }
            return found;
        }

        static void AddActive(GameObject go, List<GameObject> found)
        {
            if (go.active && !go.destroyed)
            {
                found.Add(go);
                foreach (Transform child in go.transform.children.ToArray())
                {
                    AddActive(child.gameObject, found);
                }
            }
        }

        /// <summary>
        /// A frame here calls only Start, Update and coroutines, while Unity also calls FixedUpdate
        /// and LateUpdate.
        /// </summary>
        public static void Frame()
        {
            frame++;
            time = frame * (double)frameTime;
            MonoBehaviour[] now = behaviours.ToArray();
            foreach (MonoBehaviour mb in now)
            {
                if (mb.enabledNow && !mb.started)
                {
                    mb.started = true;
                    mb.Call("Start");
                }
            }
            foreach (MonoBehaviour mb in now)
            {
                if (mb.enabledNow && mb.started)
                {
                    mb.Call("Update");
                }
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                foreach (Coroutine c in mb.routines.ToArray())
                {
                    if (c.Ready)
                    {
                        c.Step();
                    }
                }
                mb.routines.RemoveAll(c => c.done);
            }
            DestroyPending();
        }

        /// <summary>
        /// Runs as many frames as the seconds take.
        /// </summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / frameTime);
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// Closes the game as Unity does on quit: every object is destroyed, then PlayerPrefs are
        /// written.
        /// </summary>
        public static void Quit()
        {
            // Unlike Unity, no OnApplicationQuit message is sent before the objects are destroyed,
            // so only OnDisable and OnDestroy run on quit.
            toDestroy.AddRange(roots);
            DestroyPending();
            PlayerPrefs.Save();
        }

        static void DestroyPending()
        {
            while (toDestroy.Count > 0)
            {
                GameObject[] now = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (GameObject go in now)
                {
                    if (go.destroyed)
                    {
                        continue;
                    }
                    foreach (MonoBehaviour mb in Behaviours(go))
                    {
                        mb.StopAll();
                        if (mb.enabledNow)
                        {
                            mb.enabledNow = false;
                            mb.Call("OnDisable");
                        }
                        if (mb.awoken)
                        {
                            mb.Call("OnDestroy");
                        }
                        behaviours.Remove(mb);
                    }
                    MarkDestroyed(go);
                    if (go.transform.parent != null)
                    {
                        go.transform.parent.children.Remove(go.transform);
                    }
                    roots.Remove(go);
                }
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }
    }
}
