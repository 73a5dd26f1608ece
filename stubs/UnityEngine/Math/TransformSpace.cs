// Stand-in for Unity's UnityEngine (math): Transform's position, rotation and scale.
namespace UnityEngine
{
    // World values go through the parent chain: world = parent's world TRS * local TRS.
    public partial class Transform
    {
        /// <summary>
        /// Unity's Transform also has TransformDirection, InverseTransformDirection,
        /// InverseTransformVector, Translate, LookAt and RotateAround, none of which this stub
        /// provides.
        /// </summary>
        private Vector3 _localPosition;
        private Quaternion _localRotation = Quaternion.identity;
        private Vector3 _localScale = Vector3.one;

        public Vector3 localPosition
        {
            get { return ReadLocalPosition(); }
            set { WriteLocalPosition(value); }
        }

        public Quaternion localRotation
        {
            get { return _localRotation; }
            set { _localRotation = Quaternion.Normalize(value); }
        }

        public Vector3 localScale
        {
            get { return _localScale; }
            set { _localScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return _localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get
            {
                Transform p = parent;
                return ReferenceEquals(p, null) ? localPosition : p.TransformPoint(localPosition);
            }
            set
            {
                Transform p = parent;
                localPosition = ReferenceEquals(p, null) ? value : p.InverseTransformPoint(value);
            }
        }

        public Quaternion rotation
        {
            get
            {
                Transform p = parent;
                return ReferenceEquals(p, null) ? _localRotation : p.rotation * _localRotation;
            }
            set
            {
                Transform p = parent;
                localRotation = ReferenceEquals(p, null) ? value : Quaternion.Inverse(p.rotation) * value;
            }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        // The world scale seen along this transform's own axes (exact without skew).
        public Vector3 lossyScale
        {
            get
            {
                Quaternion worldRotation = rotation;
                return new Vector3(
                    Vector3.Dot(worldRotation * Vector3.right, TransformVector(Vector3.right)),
                    Vector3.Dot(worldRotation * Vector3.up, TransformVector(Vector3.up)),
                    Vector3.Dot(worldRotation * Vector3.forward, TransformVector(Vector3.forward)));
            }
        }

        /// <summary>
        /// In Unity right can also be set, as FromToRotation from Vector3.right, but here it is
        /// read-only.
        /// </summary>
        public Vector3 right
        {
            get { return rotation * Vector3.right; }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
            set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
        }

        /// <summary>
        /// In Unity forward can also be set, as LookRotation of the value, but here it is
        /// read-only.
        /// </summary>
        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        // Turns by the Euler angles (degrees) about the transform's own axes.
        public void Rotate(Vector3 eulers)
        {
            // Unity also has Rotate overloads that take a Space, separate angles or an axis and
            // angle, but this stub has only this one, which turns in local space as Unity's
            // default Space.Self does.
            localRotation = _localRotation * Quaternion.Euler(eulers);
        }

        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 local = localPosition + _localRotation * Vector3.Scale(_localScale, position);
            Transform p = parent;
            return ReferenceEquals(p, null) ? local : p.TransformPoint(local);
        }

        // A zero scale component maps to 0 on that axis, as in Unity.
        public Vector3 InverseTransformPoint(Vector3 position)
        {
            Transform p = parent;
            Vector3 inParent = ReferenceEquals(p, null) ? position : p.InverseTransformPoint(position);
            Vector3 unrotated = Quaternion.Inverse(_localRotation) * (inParent - localPosition);
            return new Vector3(
                unrotated.x * InverseSafe(_localScale.x),
                unrotated.y * InverseSafe(_localScale.y),
                unrotated.z * InverseSafe(_localScale.z));
        }

        // The local position as stored; RectTransform derives x and y from its anchors.
        internal virtual Vector3 ReadLocalPosition()
        {
            return _localPosition;
        }

        internal virtual void WriteLocalPosition(Vector3 value)
        {
            _localPosition = value;
        }

        // A vector (no translation) from local space to world space, scale included.
        private Vector3 TransformVector(Vector3 vector)
        {
            // Unity's TransformVector is public, but this stub's is private, so code outside the
            // class cannot call it.
            Vector3 local = _localRotation * Vector3.Scale(_localScale, vector);
            Transform p = parent;
            return ReferenceEquals(p, null) ? local : p.TransformVector(local);
        }

        private static float InverseSafe(float f)
        {
            return Mathf.Abs(f) > Vector3.kEpsilon ? 1f / f : 0f;
        }
    }
}
