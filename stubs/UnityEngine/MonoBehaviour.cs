// A stand-in for the Unity engine, not Unity: scripts, coroutines and what they wait for.
using System;
using System.Collections;

namespace UnityEngine
{
    /// <summary>Host.Frame sends Awake, Start and Update to scripts and runs their coroutines and Invokes.</summary>
    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add((this, methodName, Host.time + time));
        }

        public void CancelInvoke(string methodName)
        {
            Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        }

        /// <summary>Runs the routine to its first yield at once, as Unity does.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.Start(new Coroutine(this, routine, null));
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return Host.Start(new Coroutine(this, (IEnumerator)Host.Find(GetType(), methodName).Invoke(this, null), methodName));
        }

        /// <summary>Stops every coroutine of this script started under that name.</summary>
        public void StopCoroutine(string methodName)
        {
            Host.coroutines.RemoveAll(c => c.owner == this && c.name == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string name;
        readonly IEnumerator routine;
        internal Func<bool> ready;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            this.owner = owner;
            this.routine = routine;
            this.name = name;
        }

        /// <summary>Runs to the next yield; false when the routine has ended or thrown.</summary>
        internal bool Step()
        {
            int frame = Host.frame;
            try
            {
                if (!routine.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return false;
            }
            object wait = routine.Current;
            float until = wait is WaitForSeconds seconds ? Host.time + seconds.seconds : 0;
            ready = () => Host.frame > frame && Host.time >= until
                && !(wait is CustomYieldInstruction custom && custom.keepWaiting)
                && !(wait is AsyncOperation operation && !operation.isDone);
            return true;
        }
    }

    public class YieldInstruction
    {
    }

    /// <summary>Waits in game time, which Host.Frame advances.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public class AsyncOperation : YieldInstruction
    {
        readonly Func<bool> done;

        internal AsyncOperation(Func<bool> done)
        {
            this.done = done;
        }

        public bool isDone
        {
            get { return done(); }
        }
    }
}
