// Stand-in for Unity's UnityEngine.MonoBehaviour: coroutines and Invoke, run by EngineLoop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> Coroutines = new List<Coroutine>();

        internal bool Started { get; set; }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The routine starts even when the object is inactive, unlike Unity, which refuses
            // with an error.
            var coroutine = new Coroutine(this, routine);
            Coroutines.Add(coroutine);
            coroutine.Advance();
            if (coroutine.Done)
                Coroutines.Remove(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null)
                return;
            routine.Done = true;
            Coroutines.Remove(routine);
        }

        public void StopCoroutine(IEnumerator routine) => StopCoroutine(Coroutines.Find(c => c.Routine == routine));

        public void StopAllCoroutines()
        {
            foreach (var coroutine in Coroutines)
                coroutine.Done = true;
            Coroutines.Clear();
        }

        public void Invoke(string methodName, float time) => EngineLoop.ScheduleInvoke(this, methodName, time);

        public void CancelInvoke() => EngineLoop.CancelInvokes(this);
    }
}
