/*
 * At start, passes this object's transform to Model.Set under the key held in the serialized
 * _field.
 */
using org.ElvoMex.Core;
using UnityEngine;

namespace SolreTec.Common.Tools
{
    public class TransformModelSetter : Binder
    {
        [SerializeField] private string _field;

        public TransformModelSetter()
        {
            AddStart(StartThis);
        }

        private void StartThis()
        {
            Model.Set(_field, transform);
        }
    }
}
