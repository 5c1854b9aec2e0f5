// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour (not Unity): the script lifecycle is driven
// by Host frames (see Host.cs); coroutines, Invoke and print.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { Engine.Check(this); return go; } }
        public Transform transform { get { Engine.Check(this); return go.tf; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        /// <summary>
        /// Any string is accepted and compared here. Unity rejects setting a tag that is not
        /// defined, and reports an error when CompareTag is given one.
        /// </summary>
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public bool CompareTag(string tag) { return go.tag == tag; }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour b && !destroyed && go.IsLive)
                {
                    if (value) Engine.Enable(b); else Engine.Disable(b);
                }
            }
        }
        public bool isActiveAndEnabled { get { return _enabled && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, isOn;
        internal long order;
        internal readonly List<Coroutine> routines = new List<Coroutine>();

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var routine = Engine.Call(this, methodName, value, false) as IEnumerator;
            if (routine == null) Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
            return routine == null ? null : Engine.StartRoutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in routines.ToArray()) if (c.methodName == methodName) Engine.Stop(c);
        }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in routines.ToArray()) if (c.routine == routine) Engine.Stop(c);
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) Engine.Stop(routine); }
        public void StopAllCoroutines() { foreach (Coroutine c in routines.ToArray()) Engine.Stop(c); }

        /// <summary>
        /// A method name that matches nothing is skipped silently when the timer fires, while Unity
        /// logs that the Invoke couldn't be called.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Engine.time + time });
        }
        public void CancelInvoke() { Engine.timers.RemoveAll(t => t.owner == this); }
        public void CancelInvoke(string methodName) { Engine.timers.RemoveAll(t => t.owner == this && t.method == methodName); }
    }
}
