// Part of the headless engine stand-in, in place of the editor's scene and prefab data (there are
// none): when a component or ScriptableObject is created, each null serialized field whose type is
// a concrete UnityEngine.Object type gets a blank object of that type (components and GameObjects
// on a child GameObject named after the field), recursively, with a guard against cycles. As Unity's
// serializer never leaves a field of a [Serializable] class null, such a field gets a new instance,
// whose fields are wired the same way. Value fields keep their initialisers; arrays and lists stay
// as declared.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class SerializedWiring
    {
        [ThreadStatic]
        private static HashSet<Type> _wiring;

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType)
            {
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), false))
                        continue;
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField), false))
                        yield return field;
                }
            }
        }

        internal static void Wire(Object target) => Wire(target, target);

        private static void Wire(object target, Object owner)
        {
            var type = target.GetType();
            var outermost = _wiring == null;
            _wiring ??= new HashSet<Type>();
            if (!_wiring.Add(type))
                return;
            try
            {
                foreach (var field in SerializedFields(type))
                {
                    var value = field.GetValue(target);
                    if (value == null && Wireable(field.FieldType))
                        field.SetValue(target, Blank(field.FieldType, field.Name, owner));
                    else if (Nested(field.FieldType))
                    {
                        value ??= Activator.CreateInstance(field.FieldType, true);
                        field.SetValue(target, value);
                        Wire(value, owner);
                    }
                }
            }
            finally
            {
                _wiring.Remove(type);
                if (outermost)
                    _wiring = null;
            }
        }

        private static bool Wireable(Type type)
        {
            return typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && !type.ContainsGenericParameters
                && type != typeof(Object) && type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour)
                && !_wiring.Contains(type);
        }

        private static bool Nested(Type type)
        {
            return type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters && !typeof(Object).IsAssignableFrom(type)
                && type.IsDefined(typeof(SerializableAttribute), false) && type.Namespace?.StartsWith("System") != true
                && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                && !_wiring.Contains(type);
        }

        private static Object Blank(Type type, string name, Object owner)
        {
            var ownerTransform = (owner as Component)?.transform;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var child = new GameObject(name);
                child.transform.SetParent(ownerTransform, false);
                if (type == typeof(GameObject))
                    return child;
                return child.AddComponent(type);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
                return ScriptableObject.CreateInstance(type);
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                return null;
            var blank = (Object)Activator.CreateInstance(type, true);
            blank.name = name;
            return blank;
        }
    }
}
