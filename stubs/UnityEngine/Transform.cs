// Stand-in for UnityEngine.Transform and RectTransform (not Unity). Positions compose plainly:
// world = parent world + parent lossyScale * local (rotation is kept but not applied to child positions).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 _localPosition;
        Quaternion _localRotation = Quaternion.identity;
        Vector3 _localScale = Vector3.one;

        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
        public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
        public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }
        public Vector3 localEulerAngles { get { return _localRotation.eulerAngles; } set { _localRotation = Quaternion.Euler(value); } }

        public Vector3 lossyScale { get { return parentT == null ? _localScale : Vector3.Scale(parentT.lossyScale, _localScale); } }
        public Vector3 position
        {
            get { return parentT == null ? _localPosition : parentT.position + Vector3.Scale(parentT.lossyScale, _localPosition); }
            set
            {
                if (parentT == null) { _localPosition = value; return; }
                Vector3 s = parentT.lossyScale, d = value - parentT.position;
                _localPosition = new Vector3(Div(d.x, s.x, _localPosition.x), Div(d.y, s.y, _localPosition.y), Div(d.z, s.z, _localPosition.z));
            }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? _localRotation : parentT.rotation * _localRotation; }
            set { _localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        static float Div(float a, float b, float keep) { return b == 0 ? keep : a / b; }

        public void Rotate(Vector3 eulers) { _localRotation = _localRotation * Quaternion.Euler(eulers); }
        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

        public Transform parent { get { return parentT; } set { SetParent(value, true); } }
        public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool was = go.activeInHierarchy;
            SetParentRaw(p);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                Vector3 s = p == null ? Vector3.one : p.lossyScale;
                _localScale = new Vector3(Div(scale.x, s.x, _localScale.x), Div(scale.y, s.y, _localScale.y), Div(scale.z, s.z, _localScale.z));
            }
            if (go.IsLive && was != go.activeInHierarchy)
            {
                if (was) Engine.Deactivated(go); else Engine.Activated(go);
            }
        }
        internal void SetParentRaw(Transform p)
        {
            if (parentT != null) parentT.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);
        }

        // "a/b": a direct child named a, then its direct child named b; inactive children too.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children) if (c.go.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        // AddComponent<RectTransform>() on a plain object swaps its Transform, as in Unity.
        internal Transform ReplaceWith(Type type)
        {
            var t = (Transform)Activator.CreateInstance(type, true);
            t.go = go;
            t._localPosition = _localPosition; t._localRotation = _localRotation; t._localScale = _localScale;
            t.parentT = parentT;
            if (parentT != null) parentT.children[parentT.children.IndexOf(this)] = t;
            foreach (Transform c in children) { c.parentT = t; t.children.Add(c); }
            go.components[go.components.IndexOf(this)] = t;
            return t;
        }
    }

    public class RectTransform : Transform { }
}
