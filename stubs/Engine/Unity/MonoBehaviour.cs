// Stand-in for the game engine's MonoBehaviour: lifecycle messages, Invoke and coroutines.
using System.Collections;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool enableSent;

        public void Invoke(string methodName, float time)
        {
            EngineHost.Invokes.Add(new EngineHost.Invocation(this, methodName, Time.time + time, -1));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.Invokes.Add(new EngineHost.Invocation(this, methodName, Time.time + time, repeatRate));
        }

        public void CancelInvoke(string methodName)
        {
            EngineHost.Invokes.RemoveAll(i => i.Target == this && i.Method == methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return EngineHost.Invokes.Exists(i => i.Target == this && i.Method == methodName);
        }

        /// <summary>
        /// Unity refuses to start a coroutine on an inactive object and logs an error; this stub
        /// starts it regardless.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            EngineHost.Coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        /// <summary>
        /// Calls a message method by name and argument count if this behaviour has one, public or not.
        /// </summary>
        internal void SendMessage(string methodName, params object[] args)
        {
            // Unlike Unity's SendMessage, this reaches only this behaviour and says nothing when
            // no method matches.
            System.Reflection.MethodInfo method = null;
            for (var type = GetType(); method == null && type != null; type = type.BaseType)
                method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            if (method != null)
                method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                SendMessage("Awake");
            }
            if (enabled && !destroyed && !enableSent)
            {
                enableSent = true;
                SendMessage("OnEnable");
            }
        }

        internal void ResetLifecycle()
        {
            awoken = false;
            started = false;
            enableSent = false;
        }
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour Owner;
        internal readonly IEnumerator Routine;
        internal object Waiting;
        internal bool Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            Routine = routine;
        }

        internal void Step()
        {
            if (Owner == null || !Routine.MoveNext())
            {
                Done = true;
                return;
            }
            Waiting = Routine.Current;
            if (Waiting is WaitForSeconds wait)
                wait.Until = Time.time + wait.Seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class WaitForSeconds
    {
        internal readonly float Seconds;
        internal float Until;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }
}
