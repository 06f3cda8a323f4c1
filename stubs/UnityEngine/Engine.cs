// Stand-in for the Unity engine, which can't be had here: it plays the engine's part for the
// scripts in src/ (frames, messages, coroutines, Invoke, collisions). The example and the tests
// drive it; it is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // The scene: every GameObject made and not destroyed, in the order they were made.
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour behaviour, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        // Game time in seconds, and the number of frames run.
        public static double time;
        internal static int frame;

        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            PlayerPrefs.values.Clear();
            time = 0;
            frame = 0;
        }

        // One frame: Awake, then Start, then Update, then due Invokes and coroutines, then LateUpdate.
        public static void Frame(float deltaTime)
        {
            time += deltaTime;
            frame++;
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours())
                if (!behaviour.awoken && behaviour.gameObject.activeSelf)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.awoken && !behaviour.started && Runs(behaviour))
                {
                    behaviour.started = true;
                    if (Send(behaviour, "Start") is IEnumerator routine)
                        behaviour.StartCoroutine(routine);
                }
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.started && Runs(behaviour))
                    Send(behaviour, "Update");
            foreach (var invoke in invokes.ToList())
                if (invoke.due <= time + 1e-6)
                {
                    invokes.Remove(invoke);
                    Send(invoke.behaviour, invoke.method);
                }
            foreach (Coroutine coroutine in coroutines.ToList())
                if (coroutine.Due())
                    coroutine.Step();
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.started && Runs(behaviour))
                    Send(behaviour, "LateUpdate");
        }

        // OnCollisionEnter on each behaviour of self, with other as the Collision's gameObject.
        public static void Collide(GameObject self, GameObject other)
        {
            foreach (MonoBehaviour behaviour in self.components.OfType<MonoBehaviour>().ToList())
                Send(behaviour, "OnCollisionEnter", new Collision(other));
        }

        // Calls a script's method by name, as the engine sends a message, and gives back what it
        // returns; an exception is printed and ends only that call.
        public static object Send(MonoBehaviour behaviour, string method, params object[] args)
        {
            MethodInfo info = Method(behaviour, method);
            if (info == null)
                return null;
            try
            {
                return info.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        // A script's own method of that name, public or not.
        internal static MethodInfo Method(MonoBehaviour behaviour, string method)
        {
            return behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        internal static void Report(Exception e)
        {
            Console.WriteLine(e);
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeSelf;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }
    }

    public class Coroutine
    {
        readonly IEnumerator routine;
        double resumeAt;
        int resumeFrame;
        bool done;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        // Due from the next frame on, once its wait is over and a coroutine that it yielded has ended.
        internal bool Due()
        {
            return Engine.frame >= resumeFrame && Engine.time + 1e-6 >= resumeAt && !(routine.Current is Coroutine waited && !waited.done);
        }

        // Runs the coroutine up to its next yield.
        internal void Step()
        {
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Engine.Report(e);
                more = false;
            }
            if (!more)
            {
                done = true;
                Engine.coroutines.Remove(this);
                return;
            }
            resumeFrame = Engine.frame + 1;
            resumeAt = Engine.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
