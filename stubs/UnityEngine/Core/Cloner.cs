// Part of the headless engine stand-in: Object.Instantiate of a GameObject or component clones
// the object tree, copies the serialized fields and remaps the references that point inside the
// tree to their clones, as Unity's Instantiate does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object CloneTree(Object original, Transform parent, bool worldPositionStays)
        {
            var sourceRoot = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var clone = CreateTree(sourceRoot, map);
            clone.name = sourceRoot.name + "(Clone)";
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component source)
                    CopyFields(source, pair.Value, map);
            }
            clone.transform.SetParent(parent, worldPositionStays);
            if (clone.activeInHierarchy)
            {
                foreach (var go in clone.SelfAndDescendants().Where(g => g.activeInHierarchy).ToList())
                {
                    foreach (var component in go.Components.ToList())
                        Lifecycle.Awaken(component);
                }
            }
            return map[original];
        }

        private static GameObject CreateTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            copy.SetActiveSilently(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var component in source.Components.Where(c => !(c is Transform) && !c.Destroyed))
            {
                var componentCopy = copy.CreateComponent(component.GetType());
                if (component is Behaviour behaviour)
                    ((Behaviour)componentCopy).enabled = behaviour.enabled;
                map[component] = componentCopy;
            }
            foreach (var child in source.transform.Children)
            {
                var childCopy = CreateTree(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        private static void CopyFields(Component source, Object target, Dictionary<Object, Object> map)
        {
            var fields = source is Transform
                ? ValueFields(source.GetType())
                : SerializedWiring.SerializedFields(source.GetType());
            foreach (var field in fields)
                field.SetValue(target, Copy(field.GetValue(source), map, 0));
        }

        // The position, rotation, scale and layout values of a transform.
        private static IEnumerable<FieldInfo> ValueFields(Type type)
        {
            for (var t = type; t != typeof(Component); t = t.BaseType)
            {
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (field.FieldType.IsValueType && !field.IsInitOnly)
                        yield return field;
                }
            }
        }

        private static object Copy(object value, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _:
                    return value;
                case Array array:
                    var arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (var i = 0; i < array.Length; i++)
                        arrayCopy.SetValue(Copy(array.GetValue(i), map, depth + 1), i);
                    return arrayCopy;
                case IList list when value.GetType().IsGenericType:
                    var listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list)
                        listCopy.Add(Copy(item, map, depth + 1));
                    return listCopy;
            }
            var type = value.GetType();
            // A struct is returned whole, so Object references inside it keep pointing at the
            // originals, and a class without [Serializable] is shared with the clone. Unity remaps
            // references inside serialized structs, and it does not serialize such a class,
            // leaving the clone's field as its initializer sets it.
            if (type.IsValueType || depth > 8 || !type.IsDefined(typeof(SerializableAttribute), false) || type.GetConstructor(Type.EmptyTypes) == null)
                return value;
            var copy = Activator.CreateInstance(type);
            foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsInitOnly))
                field.SetValue(copy, Copy(field.GetValue(value), map, depth + 1));
            return copy;
        }
    }
}
