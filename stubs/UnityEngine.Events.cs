// Stand-in for Unity's UnityEngine.Events (UnityAction, UnityEvent): plain replacement written from the calls in src/.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    // A list of listeners called in the order they were added.
    [Serializable]
    public class UnityEvent
    {
        internal List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            if (call != null) calls.Add(call);
        }

        public void Invoke()
        {
            // A copy, so listeners added while invoking wait for the next Invoke.
            foreach (UnityAction call in calls.ToArray()) call();
        }
    }
}
