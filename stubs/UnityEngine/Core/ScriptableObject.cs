// Stand-in for Unity's UnityEngine.ScriptableObject: created blank (no assets here), wired like a
// component, with Awake and OnEnable called on creation.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            var instance = (ScriptableObject)Activator.CreateInstance(type, true);
            instance.name = type.Name;
            SerializedWiring.Wire(instance);
            Lifecycle.Send(instance, "Awake");
            Lifecycle.Send(instance, "OnEnable");
            return instance;
        }
    }
}
