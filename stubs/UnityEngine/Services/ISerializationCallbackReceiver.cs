// Stand-in for UnityEngine.ISerializationCallbackReceiver (JsonUtility calls it).
namespace UnityEngine
{
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();

        void OnAfterDeserialize();
    }
}
