// Stand-in for Unity's frame loop, which the host program calls: it is not Unity. A scene is built
// by creating GameObjects and setting their fields; the first Frame then wakes and starts them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float at, rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        internal static readonly List<(Object target, float at)> destroys = new List<(Object, float)>();

        // Where the scripts' print goes: Unity's log.
        public static TextWriter log = Console.Out;

        // One frame, in Unity's order: time moves on, new scripts wake and start, Update of every script
        // on an active object, due invokes and coroutines, OnGUI, then due destroys.
        public static void Frame(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            GUI.drawn.Clear();
            foreach (var b in Behaviours().Where(b => !b.awoken)) { b.awoken = true; Call(b, "Awake", null); }
            foreach (var b in Behaviours().Where(b => !b.started)) { b.started = true; Call(b, "Start", null); }
            foreach (var b in Behaviours()) Call(b, "Update", null);
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                if (!invokes.Contains(i) || !i.owner) { invokes.Remove(i); continue; }
                if (i.rate < 0) invokes.Remove(i); else i.at = Time.time + i.rate;
                Call(i.owner, i.method, null);
            }
            foreach (var r in routines.Where(r => r.at <= Time.time).ToList())
            {
                routines.Remove(r);
                if (r.owner) Resume(r.owner, r.routine);
            }
            foreach (var b in Behaviours()) Call(b, "OnGUI", null);
            foreach (var d in destroys.Where(d => d.at <= Time.time).ToList())
            {
                destroys.Remove(d);
                Remove(d.target);
            }
        }

        static void Remove(Object target)
        {
            target.destroyed = true;
            if (target is GameObject go)
            {
                go.components.ForEach(c => c.destroyed = true);
                objects.Remove(go);
            }
        }

        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (float end = Time.time + seconds - deltaTime / 2; Time.time < end;)
                Frame(deltaTime);
        }

        // A new run of the game: no objects, stored settings or records left from the last one.
        public static void Reset()
        {
            objects.ToList().ForEach(Remove);
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
            Time.time = 0;
            PlayerPrefs.DeleteAll();
            AudioListener.pause = false;
            Application.Reset();
            Handheld.activityIndicatorStyle = AndroidActivityIndicatorStyle.DontShow;
            Handheld.activityIndicatorShown = false;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o && o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b).ToList();
        }

        internal static object Call(Component target, string methodName, object value)
        {
            if (!target) return null;
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return null;
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
        }
    }
}
