// Stand-in for the Unity engine: Unity's field rules, used to give serialized fields their defaults and to copy objects for Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class FieldRules
    {
        const int MaxDepth = 10;
        static readonly object Skip = new object();
        static readonly Dictionary<Type, FieldInfo[]> s_Serialized = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, FieldInfo[]> s_Copied = new Dictionary<Type, FieldInfo[]>();
        static readonly HashSet<Type> s_EngineBases = new HashSet<Type>
        {
            typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(ScriptableObject),
            typeof(Transform), typeof(RectTransform), typeof(GameObject), typeof(UnityEventBase), typeof(object), typeof(ValueType),
        };

        // A type Unity would write: primitives, enums, strings, engine object references, [Serializable]
        // classes and structs of the game or the engine, and one-dimensional arrays and List<T> of those.
        internal static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsElementType(t.GetElementType());
            if (IsList(t)) return IsElementType(t.GetGenericArguments()[0]);
            return IsSerializableClassOrStruct(t);
        }

        static bool IsElementType(Type t) => !t.IsArray && !IsList(t) && IsSerializableType(t);

        internal static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        internal static bool IsSerializableClassOrStruct(Type t) =>
            !t.IsAbstract && !t.IsInterface && !t.IsPointer && !t.ContainsGenericParameters && t.IsDefined(typeof(SerializableAttribute), false) &&
            !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");

        // Unity's rule: public or [SerializeField], not static, const, readonly or [NonSerialized], of a serializable type.
        internal static FieldInfo[] SerializedFields(Type type)
        {
            lock (s_Serialized)
            {
                if (s_Serialized.TryGetValue(type, out var cached)) return cached;
                var list = new List<FieldInfo>();
                foreach (var f in DeclaredFields(type))
                    if (IsSerialized(f)) list.Add(f);
                return s_Serialized[type] = list.ToArray();
            }
        }

        static bool IsSerialized(FieldInfo f) =>
            !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && IsSerializableType(f.FieldType);

        // What Instantiate copies: of the game's classes the fields Unity's serializer keeps (a prefab's state that Init set, such
        // as an ability's _init and counts, stays behind); of a stand-in's (or the player's) own classes every instance field that
        // is not [NonSerialized], as they hold what the engine keeps natively.
        static FieldInfo[] CopiedFields(Type type)
        {
            lock (s_Copied)
            {
                if (s_Copied.TryGetValue(type, out var cached)) return cached;
                var list = new List<FieldInfo>();
                foreach (var f in DeclaredFields(type))
                    if (f.DeclaringType.Assembly.GetName().Name == "Assembly-CSharp" ? IsSerialized(f) : !f.IsDefined(typeof(NonSerializedAttribute), false)) list.Add(f);
                return s_Copied[type] = list.ToArray();
            }
        }

        static IEnumerable<FieldInfo> DeclaredFields(Type type)
        {
            var chain = new List<Type>();
            for (Type t = type; t != null && !s_EngineBases.Contains(t); t = t.BaseType) chain.Add(t);
            chain.Reverse();
            foreach (var t in chain)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        internal static object New(Type t)
        {
            if (t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(t, true);
            return RuntimeHelpers.GetUninitializedObject(t);
        }

        // Serialized fields that are null get what Unity's serializer gives them: "" for strings, empty arrays
        // and lists, and a new instance of a [Serializable] class (UnityEvent too).
        internal static void FillDefaults(object obj) => FillDefaults(obj, 0);

        static void FillDefaults(object obj, int depth)
        {
            if (depth >= MaxDepth) return;
            foreach (var f in SerializedFields(obj.GetType()))
            {
                Type t = f.FieldType;
                if (t.IsValueType || typeof(Object).IsAssignableFrom(t)) continue;
                object value = f.GetValue(obj);
                if (value == null)
                {
                    if (t == typeof(string)) value = "";
                    else if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
                    else if (IsList(t)) value = Activator.CreateInstance(t);
                    else if (depth + 1 < MaxDepth) value = New(t);
                    else continue;
                    f.SetValue(obj, value);
                }
                if (!t.IsArray && !IsList(t) && t != typeof(string)) FillDefaults(value, depth + 1);
            }
        }

        // Copies the fields of one object onto another of the same type; references to engine objects in
        // the map (the copied tree) are pointed at their copies.
        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map) => CopyFields(from, to, map, 0);

        static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            foreach (var f in CopiedFields(from.GetType()))
            {
                object value = CloneValue(f.FieldType, f.GetValue(from), map, depth);
                if (value != Skip) f.SetValue(to, value);
            }
        }

        static object CloneValue(Type declared, object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null) return IsSerializableType(declared) ? null : Skip;
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string || value is decimal) return value;
            if (!IsSerializableType(declared) || depth >= MaxDepth) return Skip;
            if (value is UnityEventBase ev)
            {
                var copy = (UnityEventBase)New(t);
                CopyFields(ev, copy, map, depth + 1);
                copy.CopyListenersFrom(ev, x => map.TryGetValue(x, out var m) ? m : x);
                return copy;
            }
            if (t.IsArray)
            {
                var src = (Array)value;
                Type element = t.GetElementType();
                if (element.IsPrimitive || element.IsEnum || element == typeof(string)) return src.Clone();
                var dst = Array.CreateInstance(element, src.Length);
                for (int i = 0; i < src.Length; i++)
                {
                    object item = CloneValue(element, src.GetValue(i), map, depth + 1);
                    if (item != Skip) dst.SetValue(item, i);
                }
                return dst;
            }
            if (IsList(t))
            {
                Type element = t.GetGenericArguments()[0];
                if (element.IsPrimitive || element.IsEnum || element == typeof(string)) return Activator.CreateInstance(t, value);
                var dst = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)value)
                {
                    object item = CloneValue(element, e, map, depth + 1);
                    dst.Add(item == Skip ? null : item);
                }
                return dst;
            }
            if (!IsSerializableClassOrStruct(t)) return Skip;
            // As Unity's serializer does, a class that keeps its data in another form is told before it is read and after it is written.
            (value as ISerializationCallbackReceiver)?.OnBeforeSerialize();
            object clone = t.IsValueType ? RuntimeHelpers.GetUninitializedObject(t) : New(t);
            foreach (var f in CopiedFields(t))
            {
                object fieldValue = f.GetValue(value);
                object copied = CloneValue(f.FieldType, fieldValue, map, depth + 1);
                f.SetValue(clone, copied == Skip && t.IsValueType ? fieldValue : copied == Skip ? f.GetValue(clone) : copied);
            }
            (clone as ISerializationCallbackReceiver)?.OnAfterDeserialize();
            return clone;
        }
    }
}
