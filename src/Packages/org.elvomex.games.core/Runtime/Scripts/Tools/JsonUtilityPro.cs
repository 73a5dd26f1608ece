using System;
using System.Collections.Generic;
using UnityEngine;

namespace org.ElvoMex.Tools
{
    // JsonUtility for any serializable type: JsonUtility reads and writes only objects, so values,
    // arrays and lists travel inside a wrapper object.
    public static class JsonUtilityPro
    {
        [Serializable]
        private class Wrapper<T>
        {
            public T Value;
        }

        public static string Serialize<T>(T obj)
        {
            return IsWrapped(typeof(T)) ? JsonUtility.ToJson(new Wrapper<T> { Value = obj }) : JsonUtility.ToJson(obj);
        }

        public static T Deserialize<T>(string json)
        {
            return IsWrapped(typeof(T)) ? JsonUtility.FromJson<Wrapper<T>>(json).Value : JsonUtility.FromJson<T>(json);
        }

        private static bool IsWrapped(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type.IsArray
                || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
        }
    }
}
