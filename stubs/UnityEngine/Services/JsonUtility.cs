// Stand-in for UnityEngine.JsonUtility with Unity's serializer rules: public fields and
// [SerializeField] private fields of the object, of its base classes and of nested [Serializable]
// classes and structs, arrays and List<T> of those; no properties, no dictionaries, no
// UnityEngine.Object references; enums as numbers; null strings, objects and lists written as
// empty ones; at most ten levels of nested objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private const int MaxDepth = 10;

        public static string ToJson(object obj)
        {
            // Unity's ToJson also throws an ArgumentException for a UnityEngine.Object that is
            // neither a MonoBehaviour nor a ScriptableObject. This stub has no such check and
            // writes whatever fields such an object has.
            if (obj == null)
                return "";
            using (var stream = new MemoryStream())
            {
                var options = new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
                using (var writer = new Utf8JsonWriter(stream, options))
                    WriteObject(writer, obj, 0);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public static T FromJson<T>(string json)
        {
            // Unity raises this same ArgumentException for abstract types too. This stub checks
            // only for Object types, so an abstract T gets past this point.
            if (typeof(Object).IsAssignableFrom(typeof(T)))
                throw new ArgumentException($"Cannot deserialize JSON to new instances of type '{typeof(T).Name}.'");
            JsonDocument document;
            try
            {
                // Unity does not parse a null or empty string: it returns null for a class type.
                // Here such a string is parsed as "", which fails, so the call ends in an
                // ArgumentException.
                document = JsonDocument.Parse(json ?? "");
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message);
            }
            using (document)
            {
                if (document.RootElement.ValueKind != JsonValueKind.Object)
                    throw new ArgumentException("JSON must represent an object type.");
                return (T)ReadObject(document.RootElement, typeof(T), null, 0);
            }
        }

        private static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            var chain = new List<Type>();
            for (var t = type; t != null && t != typeof(object) && !IsEngineObject(t); t = t.BaseType)
                chain.Insert(0, t);
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            return chain.SelectMany(t => t.GetFields(flags)).Where(f =>
                (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly
                && !f.IsDefined(typeof(NonSerializedAttribute)) && IsSerializable(f.FieldType));
        }

        // The engine's own base classes (Object, Component, MonoBehaviour, ...) hold no serialized data.
        private static bool IsEngineObject(Type type) => type.Assembly == typeof(Object).Assembly && typeof(Object).IsAssignableFrom(type);

        private static bool IsList(Type type) => type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);

        private static Type ElementType(Type list) => list.IsArray ? list.GetElementType() : list.GetGenericArguments()[0];

        private static bool IsValue(Type type) => type.IsPrimitive || type.IsEnum || type == typeof(string);

        private static bool IsSerializable(Type type)
        {
            if (IsList(type))
                return (!type.IsArray || type.GetArrayRank() == 1) && !IsList(ElementType(type)) && IsSerializable(ElementType(type));
            if (IsValue(type))
                return true;
            if (type.IsAbstract || type.IsInterface || typeof(Delegate).IsAssignableFrom(type) || typeof(Object).IsAssignableFrom(type))
                return false;
            return type.IsDefined(typeof(SerializableAttribute), false) && type.Namespace?.StartsWith("System") != true;
        }

        // Whether a field holds nested objects, which the depth limit cuts off.
        private static bool IsNested(Type type) => !IsValue(IsList(type) ? ElementType(type) : type);

        private static void WriteObject(Utf8JsonWriter writer, object obj, int depth)
        {
            (obj as ISerializationCallbackReceiver)?.OnBeforeSerialize();
            writer.WriteStartObject();
            foreach (var field in SerializedFields(obj.GetType()))
            {
                if (IsNested(field.FieldType) && depth >= MaxDepth)
                    continue;
                writer.WritePropertyName(field.Name);
                WriteValue(writer, field.FieldType, field.GetValue(obj), depth);
            }
            writer.WriteEndObject();
        }

        private static void WriteValue(Utf8JsonWriter writer, Type type, object value, int depth)
        {
            if (type == typeof(string))
                writer.WriteStringValue((string)value ?? "");
            else if (type == typeof(bool))
                writer.WriteBooleanValue((bool)value);
            else if (type == typeof(float))
                writer.WriteNumberValue((float)value);
            else if (type == typeof(double))
                writer.WriteNumberValue((double)value);
            else if (type == typeof(ulong))
                writer.WriteNumberValue((ulong)value);
            else if (IsValue(type))
                writer.WriteNumberValue(Convert.ToInt64(value));
            else if (IsList(type))
            {
                writer.WriteStartArray();
                foreach (var item in (IEnumerable)value ?? Array.Empty<object>())
                    WriteValue(writer, ElementType(type), item, depth);
                writer.WriteEndArray();
            }
            else
                WriteObject(writer, value ?? Create(type), depth + 1);
        }

        private static object Create(Type type)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            if (type.IsValueType || type.GetConstructor(flags, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            return RuntimeHelpers.GetUninitializedObject(type);
        }

        private static object ReadObject(JsonElement element, Type type, object target, int depth)
        {
            target ??= Create(type);
            foreach (var field in SerializedFields(type))
            {
                if (IsNested(field.FieldType) && depth >= MaxDepth)
                    continue;
                if (element.TryGetProperty(field.Name, out var value))
                    field.SetValue(target, ReadValue(value, field.FieldType, field.GetValue(target), depth));
            }
            (target as ISerializationCallbackReceiver)?.OnAfterDeserialize();
            return target;
        }

        // A JSON value of the wrong kind leaves the field as it was.
        private static object ReadValue(JsonElement element, Type type, object current, int depth)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.String when type == typeof(string):
                    return element.GetString();
                case JsonValueKind.True when type == typeof(bool):
                case JsonValueKind.False when type == typeof(bool):
                    return element.GetBoolean();
                case JsonValueKind.Number when type.IsEnum:
                    return Enum.ToObject(type, element.TryGetInt64(out var enumValue) ? enumValue : (long)element.GetDouble());
                case JsonValueKind.Number when type.IsPrimitive && type != typeof(bool):
                    if (type == typeof(ulong) && element.TryGetUInt64(out var unsigned))
                        return unsigned;
                    if (type != typeof(float) && type != typeof(double) && element.TryGetInt64(out var integer))
                        return Convert.ChangeType(integer, type);
                    return Convert.ChangeType(element.GetDouble(), type);
                case JsonValueKind.Array when IsList(type):
                    return ReadList(element, type, depth);
                case JsonValueKind.Object when !IsValue(type) && !IsList(type):
                    return ReadObject(element, type, current, depth + 1);
                default:
                    return current;
            }
        }

        private static object ReadList(JsonElement element, Type type, int depth)
        {
            var elementType = ElementType(type);
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
            foreach (var item in element.EnumerateArray())
            {
                var empty = elementType == typeof(string) ? "" : elementType.IsValueType ? Activator.CreateInstance(elementType) : null;
                list.Add(ReadValue(item, elementType, empty, depth));
            }
            if (!type.IsArray)
                return list;
            var array = Array.CreateInstance(elementType, list.Count);
            list.CopyTo(array, 0);
            return array;
        }
    }
}
