/*
 * Base component that advances its path each frame by delta time scaled by SpeedRate, so 2 runs
 * twice as fast and 0 pauses; a null path does nothing.
 */
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace org.ElvoMex.Tools.Anims.AnimCore {
    public abstract class AxBaseAnim : MonoBehaviour {
        public float SpeedRate { get; set; } = 1f;
        protected CPath Path;

        protected CPath CPathCreate() => CPath.Create();

        protected virtual void Awake() { }
        protected virtual void Start() { }

        protected virtual void OnDestroy() { }

        protected virtual void Update() {
            Path?.DoUpdate(Time.deltaTime * SpeedRate);
        }
    }
}
