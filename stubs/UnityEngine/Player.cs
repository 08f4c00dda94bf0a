// The engine stand-in's own frame loop (not a Unity API): the host and the tests move time only
// through it. One frame is 0.1 s of game time; scaled time follows Time.timeScale.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Player
    {
        public const float FrameSeconds = 0.1f;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();

        public static int frameCount { get; private set; }

        /// <summary>Runs one frame: Start where due, Update, coroutines, then the destroys asked for.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = FrameSeconds * Time.timeScale;
            Time.scaledTime += Time.deltaTime;
            Time.realTime += FrameSeconds;

            var behaviours = new List<MonoBehaviour>();
            foreach (var root in roots.ToArray()) Collect(root, behaviours);
            foreach (var mb in behaviours)
            {
                if (Live(mb) && !mb.startSent)
                {
                    mb.startSent = true;
                    Messages.Call(mb, "Start");
                }
            }
            foreach (var mb in behaviours)
            {
                if (Live(mb) && mb.startSent) Messages.Call(mb, "Update");
            }

            foreach (var co in coroutines.ToArray())
            {
                if (co.done || !Live(co.owner)) co.done = true;
                else if (co.Ready && !co.Step()) co.done = true;
            }
            coroutines.RemoveAll(co => co.done);

            var destroys = pendingDestroy.ToArray();
            pendingDestroy.Clear();
            foreach (var obj in destroys) Object.DestroyImmediate(obj);
        }

        /// <summary>Lets that much game time pass, a frame at a time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameSeconds);
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>Wipes the scene and the clock without sending messages, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (var root in roots) Wipe(root);
            roots.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            frameCount = 0;
            Time.scaledTime = 0;
            Time.realTime = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1f;
        }

        static void Wipe(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            foreach (var child in go.transform.children) Wipe(child.gameObject);
        }

        static bool Live(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        static void Collect(GameObject go, List<MonoBehaviour> into)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components)
            {
                if (c is MonoBehaviour mb && mb.enabled) into.Add(mb);
            }
            foreach (var child in go.transform.children) Collect(child.gameObject, into);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var co in coroutines)
            {
                if (co.owner == (object)owner) co.done = true;
            }
        }
    }
}
