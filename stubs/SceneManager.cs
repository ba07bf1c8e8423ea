// Stand-in for the Unity engine: the player loop of one scene. It calls the scripts' Awake, Start
// and Update as the engine does; it is not Unity's SceneManager.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        internal static void Add(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
        }

        /// <summary>Drops the previous scene, lets build create the new one with its inspector fields
        /// set, then runs its first frame.</summary>
        public static void LoadScene(Action build)
        {
            behaviours.Clear();
            build();
            Update(0);
        }

        /// <summary>One frame: every pending Awake, then every pending Start, then Update.</summary>
        public static void Update(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (var b in behaviours.ToArray())
            {
                if (!b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            }
            foreach (var b in behaviours.ToArray())
            {
                if (b.awoken && !b.started && b.enabled)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (var b in behaviours.ToArray())
            {
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    Call(b, "Update");
                }
            }
        }

        private static void Call(MonoBehaviour behaviour, string message)
        {
            for (var type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }
}
