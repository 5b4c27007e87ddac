// Stand-in for Unity's engine (part: Behaviour, MonoBehaviour, coroutines, Invoke), so the game's scripts run without Unity.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set { if (on == value) return; on = value; if (this is MonoBehaviour m) Host.Sync(m); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live; // live: OnEnable ran and OnDisable has not

        // Runs on scaled time, also while the object is inactive.
        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));

        // Runs at once up to its first yield. Unity refuses to start one on an inactive object (a warning, null).
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogWarning("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = this };
            co.stack.Push(routine);
            Host.Step(co);
            if (!co.done) Host.coroutines.Add(co);
            return co;
        }

        public void StopAllCoroutines() { foreach (var co in Host.coroutines) if (co.owner == this) co.done = true; }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal int frame;
        internal float until, realUntil;
        internal Coroutine waitFor;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }
}
