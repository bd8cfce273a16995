// Stand-in for the Unity engine (a host program, not rebuilt here): the frame loop of the stand-in's
// own, not Unity API. Each frame it sets Time.deltaTime, calls Start once and then Update on each
// enabled behaviour whose object is active, runs due Invokes, advances a scene load, steps coroutines
// and carries out due Destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class FrameLoop
    {
        public const float FrameTime = 0.05f;

        // Game time since the scene started, in seconds.
        static float time;

        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
        static readonly Dictionary<Object, float> destroys = new Dictionary<Object, float>();

        // Starts a new, empty scene.
        public static void NewScene()
        {
            behaviours.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            time = 0;
            Time.timeScale = 1f;
            Application.isQuitRequested = false;
            SceneManager.NewScene();
        }

        // Runs frames for that much game time, at least one.
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames; i++)
                Step();
        }

        public static void Step()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;

            List<MonoBehaviour> running = behaviours.Where(Runs).ToList();
            foreach (MonoBehaviour behaviour in running.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in running.Where(Runs))
                Call(behaviour, "Update");

            foreach (var invoke in invokes.Where(i => i.due <= time).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.owner)
                    Call(invoke.owner, invoke.method);
            }

            SceneManager.Step();

            foreach (IEnumerator routine in coroutines.ToList())
                if (!routine.MoveNext())
                    coroutines.Remove(routine);

            foreach (Object obj in destroys.Where(d => d.Value <= time).Select(d => d.Key).ToList())
            {
                destroys.Remove(obj);
                obj.destroyed = true;
            }
        }

        internal static void Register(MonoBehaviour behaviour) => behaviours.Add(behaviour);

        internal static void Invoke(MonoBehaviour owner, string method, float seconds) => invokes.Add((owner, method, time + seconds));

        internal static void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add(routine);
        }

        internal static void MarkForDestroy(Object obj, float seconds) => destroys.TryAdd(obj, time + seconds);

        static bool Runs(MonoBehaviour b) => b && b.gameObject && b.gameObject.activeSelf && b.enabled;

        static void Call(MonoBehaviour behaviour, string name)
        {
            MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
