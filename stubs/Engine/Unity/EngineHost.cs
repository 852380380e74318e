// Stand-in for the game engine's player loop: the host program steps frames and sends
// application messages through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal class Invocation
        {
            public readonly MonoBehaviour Target;
            public readonly string Method;
            public float Due;
            public readonly float Repeat;

            public Invocation(MonoBehaviour target, string method, float due, float repeat)
            {
                Target = target;
                Method = method;
                Due = due;
                Repeat = repeat;
            }
        }

        internal static readonly List<GameObject> Roots = new List<GameObject>();
        internal static readonly List<Object> PendingDestroy = new List<Object>();
        internal static readonly List<Invocation> Invokes = new List<Invocation>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static bool LoadingScene;
        internal static string PendingScene;

        private static readonly List<Action> MainThreadQueue = new List<Action>();

        /// <summary>
        /// Queues work from another thread to run on the next frame, as engine callbacks do.
        /// </summary>
        public static void RunOnMainThread(Action action)
        {
            lock (MainThreadQueue)
                MainThreadQueue.Add(action);
        }

        /// <summary>
        /// Runs one frame of deltaTime seconds: Start, Update, invokes, coroutines, queued callbacks,
        /// end-of-frame coroutines, destroys and scene loads.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;

            foreach (var behaviour in ActiveBehaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.SendMessage("Start");
            }
            // Only Start and Update are sent, so no behaviour ever gets FixedUpdate or LateUpdate
            // here, unlike Unity, which calls both every frame.
            foreach (var behaviour in ActiveBehaviours().Where(b => b.started))
                behaviour.SendMessage("Update");

            foreach (var invocation in Invokes.Where(i => i.Due <= Time.time).ToList())
            {
                if (invocation.Repeat > 0)
                    invocation.Due += invocation.Repeat;
                else
                    Invokes.Remove(invocation);
                if (invocation.Target == null)
                    Invokes.Remove(invocation);
                else
                    invocation.Target.SendMessage(invocation.Method);
            }

            ResumeCoroutines(c => c.Waiting == null || (c.Waiting is WaitForSeconds w && w.Until <= Time.time));

            List<Action> queued;
            lock (MainThreadQueue)
            {
                queued = MainThreadQueue.ToList();
                MainThreadQueue.Clear();
            }
            queued.ForEach(a => a());

            ResumeCoroutines(c => c.Waiting is WaitForEndOfFrame);

            foreach (var obj in PendingDestroy.ToList())
                obj.DestroyNow();
            PendingDestroy.Clear();

            if (PendingScene != null)
                LoadNow();
        }

        /// <summary>
        /// Sends an application message (OnApplicationPause, OnApplicationFocus, OnApplicationQuit)
        /// to every active behaviour.
        /// </summary>
        public static void SendApplicationMessage(string methodName, params object[] args)
        {
            foreach (var behaviour in ActiveBehaviours().ToList())
                behaviour.SendMessage(methodName, args);
        }

        private static void ResumeCoroutines(Func<Coroutine, bool> ready)
        {
            foreach (var coroutine in Coroutines.Where(ready).ToList())
                coroutine.Step();
            Coroutines.RemoveAll(c => c.Done || c.Owner == null);
        }

        private static List<MonoBehaviour> ActiveBehaviours()
        {
            var result = new List<MonoBehaviour>();
            foreach (var root in Roots.ToList())
                Collect(root, result);
            return result;
        }

        private static void Collect(GameObject obj, List<MonoBehaviour> result)
        {
            if (!obj.activeSelf)
                return;
            result.AddRange(obj.components.OfType<MonoBehaviour>().Where(b => b.enabled && b.awoken));
            foreach (var child in obj.transform.children.ToList())
                Collect(child.gameObject, result);
        }

        internal static void LoadNow()
        {
            var scene = PendingScene;
            PendingScene = null;
            foreach (var root in Roots.ToList())
                root.DestroyNow();
            Invokes.Clear();
            Coroutines.Clear();
            LoadingScene = true;
            try
            {
                SceneManagement.SceneManager.Builders[scene]();
            }
            finally
            {
                LoadingScene = false;
            }
            foreach (var root in Roots.ToList())
                root.AwakeTree();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The host registers a builder per scene name; it stands in for the engine's scene files.
        /// </summary>
        public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();

        /// <summary>
        /// Loads at the end of the current frame, replacing every object of the scene before.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            EngineHost.PendingScene = sceneName;
        }
    }
}
