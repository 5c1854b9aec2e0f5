// Stand-in for the part of Unity's serializer the scripts rely on (not Unity). Serialized fields: public or
// [SerializeField], not static / readonly / [NonSerialized], of a serializable type (primitive, enum, string,
// UnityEngine.Object reference, [Serializable] class or struct, array or List<T> of those; not dictionaries,
// delegates or interfaces). Init makes such null fields non-null; Copy is Instantiate's deep copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Serializer
    {
        const int MaxDepth = 7;
        static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();
        static readonly Type[] stops = { typeof(object), typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(ScriptableObject), typeof(ValueType) };

        static FieldInfo[] Fields(Type type)
        {
            if (cache.TryGetValue(type, out FieldInfo[] found)) return found;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && Array.IndexOf(stops, t) < 0; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Serializable(f.FieldType, false))
                        list.Add(f);
            return cache[type] = list.ToArray();
        }

        // With no parameterless constructor Unity makes the object without running one; so does this.
        static object New(Type t)
        {
            bool hasCtor = t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
            return hasCtor ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
        }

        static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }
        static bool IsCustom(Type t)
        {
            return !t.IsAbstract && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false)
                && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t);
        }
        static bool Serializable(Type t, bool element)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return !element && t.GetArrayRank() == 1 && Serializable(t.GetElementType(), true);
            if (IsList(t)) return !element && Serializable(t.GetGenericArguments()[0], true);
            return IsCustom(t);
        }

        static object NewValue(Type t, int depth)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (IsList(t)) return Activator.CreateInstance(t);
            if (IsCustom(t) && !t.IsValueType && depth < MaxDepth)
            {
                object o = New(t);
                Init(o, depth + 1);
                return o;
            }
            return null;
        }

        // Null serialized fields start non-null (lists and arrays empty, [Serializable] classes new, strings "").
        internal static void Init(object target, int depth)
        {
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                object v = f.GetValue(target);
                if (v == null) { v = NewValue(f.FieldType, depth); if (v != null) f.SetValue(target, v); }
                else if (IsCustom(f.FieldType) && !f.FieldType.IsValueType && depth < MaxDepth) Init(v, depth + 1);
            }
        }

        // Copies src's serialized fields into dst; references found in map are pointed at their copies.
        internal static void Copy(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in Fields(src.GetType()))
                f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map, depth));
        }

        static object CopyValue(object v, Type t, Dictionary<Object, Object> map, int depth)
        {
            if (typeof(Object).IsAssignableFrom(t))
                return v is Object o && map.TryGetValue(o, out Object copy) ? copy : v;
            if (v == null) return NewValue(t, depth);
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || (t.IsValueType && t.Assembly == typeof(Object).Assembly)) return v;
            if (t.IsArray)
            {
                var a = (Array)v;
                var r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), t.GetElementType(), map, depth), i);
                return r;
            }
            if (IsList(t))
            {
                var r = (IList)Activator.CreateInstance(t);
                Type e = t.GetGenericArguments()[0];
                foreach (object item in (IList)v) r.Add(CopyValue(item, e, map, depth));
                return r;
            }
            if (depth >= MaxDepth) return t.IsValueType ? v : null;
            object n = New(t);
            Copy(v, n, map, depth + 1);
            return n;
        }
    }
}
