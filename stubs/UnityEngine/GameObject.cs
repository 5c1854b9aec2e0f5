// Stand-in for UnityEngine.GameObject (not Unity): components, activation with OnEnable / OnDisable, tags,
// Find over active scene objects, SendMessage by method name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tf;
        internal bool isAsset, pending, dontDestroy;
        /// <summary>
        /// Any string can be stored here, unlike Unity, which throws when the tag is not defined.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, typeof(Transform), true) { }
        internal GameObject(string name, Type transformType, bool register)
        {
            this.name = name;
            tf = (Transform)Activator.CreateInstance(transformType, true);
            tf.go = this;
            components.Add(tf);
            if (register) Engine.Register(this);
        }

        internal bool IsLive { get { return !isAsset && !pending && !destroyed; } }
        public Transform transform { get { Engine.Check(this); return tf; } }
        public bool activeInHierarchy { get { return activeSelf && (tf.parentT == null || tf.parentT.go.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            Engine.Check(this);
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!IsLive || was == activeInHierarchy) return;
            if (value) Engine.Activated(this); else Engine.Deactivated(this);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Engine.Check(this);
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (!type.IsInstanceOfType(tf)) tf = tf.ReplaceWith(type);
                return tf;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            Serializer.Init(c, 0);
            if (c is MonoBehaviour b)
            {
                b.order = ++Engine.seq;
                if (!isAsset) Engine.behaviours.Add(b);
                if (IsLive && activeInHierarchy) { Engine.Wake(b); Engine.Enable(b); }
            }
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            Engine.Check(this);
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        /// <summary>
        /// A message that no script handles is dropped silently. Unity's default SendMessage logs
        /// an error when there is no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            Engine.Check(this);
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed) Engine.Call(b, methodName, value, false);
        }

        public static GameObject Find(string name)
        {
            string[] path = name.TrimStart('/').Split('/');
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.isAsset || go.destroyed || go.name != path[0] || !go.activeInHierarchy) continue;
                if (name.StartsWith("/") && go.tf.parentT != null) continue;
                if (path.Length == 1) return go;
                Transform found = go.tf.Find(string.Join("/", path, 1, path.Length - 1));
                if (found != null && found.go.activeInHierarchy) return found.go;
            }
            return null;
        }
    }
}
