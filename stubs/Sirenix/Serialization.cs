// Stand-in for Odin's Sirenix.Serialization (editor serialization; nothing to do headless).
using System;

namespace Sirenix.Serialization
{
    [Serializable]
    public struct SerializationData
    {
    }

    public interface ISupportsPrefabSerialization
    {
        SerializationData SerializationData { get; set; }
    }

    public static class UnitySerializationUtility
    {
        public static void SerializeUnityObject(UnityEngine.Object unityObject, ref SerializationData data)
        {
        }

        /// <summary>
        /// Restores nothing; Odin fills the object from data.
        /// </summary>
        public static void DeserializeUnityObject(UnityEngine.Object unityObject, ref SerializationData data)
        {
        }
    }
}
