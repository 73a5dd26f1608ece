/*
 * Every frame, moves this object to the target's world position and copies the target's local
 * scale, capped per axis by _maxScale.
 */
using UnityEngine;

namespace SolreTec.RocketGame._SRC.PilotCommon.Components
{
    public class TransformCopier : MonoBehaviour
    {
        [SerializeField]
        private Transform _target;

        [SerializeField]
        private Vector3 _maxScale = new Vector3(1, 1, 1);

        private Transform _transform;

        public void Start()
        {
            _transform = transform;
        }

        private void Update()
        {
            _transform.position = _target.position;

            // Vector3.Min works per component, so a target scale of (2, 0.5, 1) with a cap of (1,
            // 1, 1) gives (1, 0.5, 1).
            _transform.localScale = Vector3.Min(_target.localScale, _maxScale);
        }
    }
}
