// Stand-in for the Unity engine's frame (UnityEngine): what the engine does each frame, for the
// example and the tests. It is not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs frames: advances Time, calls Start once and then Update on each enabled behaviour in an
    /// active hierarchy, and steps the coroutines.
    /// </summary>
    public static class EngineLoop
    {
        private static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();

        public static void RunFrame(float deltaTime)
        {
            Time.time += deltaTime;
            foreach (MonoBehaviour behaviour in Running().Where(b => !b.m_started))
            {
                behaviour.m_started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Running().Where(b => b.m_started))
            {
                Call(behaviour, "Update");
            }
            foreach (Coroutine coroutine in s_coroutines.ToList())
            {
                coroutine.Step();
            }
            s_coroutines.RemoveAll(coroutine => coroutine.IsDone);
        }

        internal static void Register(MonoBehaviour behaviour)
        {
            if (behaviour != null)
            {
                s_behaviours.Add(behaviour);
            }
        }

        internal static void Unregister(MonoBehaviour behaviour)
        {
            s_behaviours.Remove(behaviour);
        }

        internal static void Register(Coroutine coroutine)
        {
            if (!coroutine.IsDone)
            {
                s_coroutines.Add(coroutine);
            }
        }

        /// <summary>
        /// Calls the named message method, whatever its visibility, as the engine does.
        /// </summary>
        internal static void Call(Behaviour behaviour, string message)
        {
            for (Type type = behaviour.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }

        private static List<MonoBehaviour> Running()
        {
            return s_behaviours.Where(b => b != null && b.enabled && b.gameObject.activeInHierarchy).ToList();
        }
    }
}
