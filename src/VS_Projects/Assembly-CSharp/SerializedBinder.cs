/*
 * Routes Unity's serialization callbacks through the Sirenix UnitySerializationUtility, which
 * writes the object's data into the hidden serializationData field and restores it from there;
 * subclasses get hooks around that work.
 */
using org.ElvoMex.Core;
using Sirenix.Serialization;
using Sirenix.Utilities;
using UnityEngine;

namespace org.ElvoMex.Tools
{
    public abstract class SerializedBinder : Binder, ISerializationCallbackReceiver, ISupportsPrefabSerialization
    {
        [SerializeField, HideInInspector]
        private SerializationData serializationData;

        SerializationData ISupportsPrefabSerialization.SerializationData
        {
            get { return this.serializationData; }
            set { this.serializationData = value; }
        }

        void ISerializationCallbackReceiver.OnAfterDeserialize()
        {
            // Objects that SafeIsUnityNull reports as null are skipped, so neither the utility nor
            // the hook runs on them.
            if (this.SafeIsUnityNull())
            {
                return;
            }
            UnitySerializationUtility.DeserializeUnityObject(this, ref this.serializationData);
            this.OnAfterDeserialize();
        }

        void ISerializationCallbackReceiver.OnBeforeSerialize()
        {
            if (this.SafeIsUnityNull())
            {
                return;
            }
            // The hook runs before writing so any state it prepares is saved.
            this.OnBeforeSerialize();
            UnitySerializationUtility.SerializeUnityObject(this, ref this.serializationData);
        }
        protected virtual void OnAfterDeserialize()
        {
        }

        protected virtual void OnBeforeSerialize()
        {
        }
    }
}
