// Stand-in for the Unity engine's MonoBehaviour (a host program, not rebuilt here): the frame loop
// calls its Start and Update; Invoke and StartCoroutine hand work to that loop.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => FrameLoop.Invoke(this, methodName, time);

        // Runs the routine up to its first yield now, then one step a frame.
        public void StartCoroutine(IEnumerator routine) => FrameLoop.StartCoroutine(routine);

        // The engine's log: standard error here, so that standard output shows the screen.
        public static void print(object message) => Console.Error.WriteLine(message);
    }
}
