// Stand-in for Unity's serializer: public (and [SerializeField]) fields are never left null
// (arrays and lists empty, [Serializable] classes instanced, strings ""), and Instantiate copies
// an object with its children and components, pointing references into the copied hierarchy at
// the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Serializer
    {
        static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

        static List<FieldInfo> Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out List<FieldInfo> list)) return list;
            list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsNotSerialized && Serializable(f.FieldType))
                        list.Add(f);
            fieldCache[type] = list;
            return list;
        }

        static bool Serializable(Type type)
        {
            if (type.IsArray) return type.GetArrayRank() == 1 && Element(type.GetElementType());
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Element(type.GetGenericArguments()[0]);
            return Element(type);
        }

        static bool Element(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
                || (type.IsDefined(typeof(SerializableAttribute), false) && !typeof(IEnumerable).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type));
        }

        static bool PlainClass(Type type)
        {
            return type.IsClass && type != typeof(string) && !typeof(Object).IsAssignableFrom(type) && !type.IsArray
                && !(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>));
        }

        /// <summary>Fills null serialized fields as Unity's serializer would.</summary>
        internal static void FillDefaults(object target)
        {
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                Type type = f.FieldType;
                object value = f.GetValue(target);
                if (value != null)
                {
                    if (PlainClass(type)) FillDefaults(value);
                    continue;
                }
                if (type == typeof(string)) f.SetValue(target, "");
                else if (type.IsArray) f.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
                else if (type.IsGenericType) f.SetValue(target, Activator.CreateInstance(type));
                else if (PlainClass(type))
                {
                    object instance = Activator.CreateInstance(type, true);
                    FillDefaults(instance);
                    f.SetValue(target, instance);
                }
            }
        }

        internal static GameObject CloneTree(GameObject original)
        {
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<(Component from, Component to)> pairs = new List<(Component, Component)>();
            GameObject copy = CreateCopies(original, null, map, pairs);
            copy.name = original.name + "(Clone)";
            foreach ((Component from, Component to) in pairs)
                foreach (FieldInfo f in Fields(from.GetType()))
                    f.SetValue(to, Copy(f.GetValue(from), map));
            List<GameObject> created = new List<GameObject>();
            Register(copy.transform, created);
            if (!Engine.Building && copy.activeInHierarchy)
            {
                foreach (GameObject go in created)
                    foreach (Component c in new List<Component>(go.Components))
                        if (c is MonoBehaviour mb && go.activeInHierarchy) Engine.Wake(mb);
            }
            return copy;
        }

        static void Register(Transform t, List<GameObject> created)
        {
            Engine.Register(t.gameObject);
            created.Add(t.gameObject);
            foreach (Transform child in t.children) Register(child, created);
        }

        static GameObject CreateCopies(GameObject source, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.SetActiveSilently(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            pairs.Add((source.transform, copy.transform));
            if (parent != null) copy.transform.parent = parent;
            foreach (Component c in source.Components)
            {
                if (c is Transform) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(cc);
                map[c] = cc;
                pairs.Add((c, cc));
            }
            foreach (Transform child in source.transform.children.ToArray())
                CreateCopies(child.gameObject, copy.transform, map, pairs);
            return copy;
        }

        static object Copy(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string) return value;
            if (value is Array array)
            {
                Array result = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) result.SetValue(Copy(array.GetValue(i), map), i);
                return result;
            }
            if (value is IList list)
            {
                IList result = (IList)Activator.CreateInstance(type);
                foreach (object item in list) result.Add(Copy(item, map));
                return result;
            }
            object instance = type.IsValueType ? value : Activator.CreateInstance(type, true);
            if (type.IsValueType && Fields(type).Count == 0) return value;
            foreach (FieldInfo f in Fields(type)) f.SetValue(instance, Copy(f.GetValue(value), map));
            return instance;
        }
    }
}
