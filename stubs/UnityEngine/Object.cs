// Stand-in for UnityEngine.Object (not Unity): names, "destroyed equals null", Destroy at the end of the frame,
// Instantiate as a deep copy of a hierarchy, DontDestroyOnLoad, FindObjectOfType.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        readonly int id = ++lastId;
        string _name = "";
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }
        public override string ToString() { return this ? name + " (" + GetType().FullName + ")" : "null"; }

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return id; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            if (t > 0) Engine.timers.Add(new Engine.Timer { target = obj, due = Engine.time + t });
            else if (!Engine.toDestroy.Contains(obj)) Engine.toDestroy.Add(obj);
        }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Engine.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.go;
            if (go != null) go.tf.root.go.dontDestroy = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (GameObject go in Engine.objects.ToArray())
                if (!go.isAsset && !go.destroyed && go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T t) list.Add(t);
            return list.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Clone(original, null, null, null);
        }
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Clone(original, parent, null, null);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Clone(original, null, position, rotation);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return Clone(original, parent, position, rotation);
        }

        // Copies the whole hierarchy: new component instances (constructors run), then Unity-serialized fields,
        // with references into the copied hierarchy pointed at the copies.
        static T Clone<T>(T original, Transform parent, Vector3? position, Quaternion? rotation) where T : Object
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.go;
            if (src == null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                Serializer.Copy(original, copy, new Dictionary<Object, Object>(), 0);
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            var map = new Dictionary<Object, Object>();
            var made = new List<GameObject>();
            GameObject root = CopyTree(src, map, made);
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform))
                {
                    Serializer.Copy(c, pair.Value, map, 0);
                    if (c is Behaviour b) ((Behaviour)pair.Value)._enabled = b._enabled;
                }
            root.name = src.name + "(Clone)";
            Transform t = root.tf, o = src.tf;
            if (parent == null && position == null)
            {
                t.localPosition = o.position; t.localRotation = o.rotation;
            }
            else if (position == null) t.SetParentRaw(parent);
            else
            {
                if (parent != null) t.SetParentRaw(parent);
                t.position = position.Value; t.rotation = rotation.Value;
            }
            foreach (GameObject go in made) Engine.Register(go);
            if (root.IsLive && root.activeInHierarchy) Engine.Activated(root);
            return original is GameObject ? (T)(Object)root : (T)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, List<GameObject> made)
        {
            var go = new GameObject(src.name, src.tf.GetType(), false);
            made.Add(go);
            go.tag = src.tag; go.layer = src.layer; go.activeSelf = src.activeSelf;
            map[src] = go; map[src.tf] = go.tf;
            go.tf.localPosition = src.tf.localPosition; go.tf.localRotation = src.tf.localRotation; go.tf.localScale = src.tf.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.go = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.tf.children)
                CopyTree(child.go, map, made).tf.SetParentRaw(go.tf);
            return go;
        }
    }
}
