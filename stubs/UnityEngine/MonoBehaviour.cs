// Stand-in for the Unity engine: scripts, coroutines and repeated calls, run by EngineHost's frames.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// StartCoroutine returns nothing in this stub, unlike Unity, which returns a Coroutine
        /// handle.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            EngineHost.StartRoutine(this, methodName, (IEnumerator)EngineHost.Call(this, methodName));
        }

        public void StartCoroutine(IEnumerator routine) { EngineHost.StartRoutine(this, null, routine); }

        public void StopCoroutine(string methodName) { EngineHost.StopRoutines(this, methodName); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.AddRepeat(this, methodName, time, repeatRate);
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
