/*
 * Unity component that advances its main Path and its pooled paths every frame by Time.deltaTime.
 * Paths from CreateNewPath start updating on the next frame and are recycled once they stop
 * playing.
 */
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace org.ElvoMex.Core
{
    public class MonoBehaviourPath : MonoBehaviour
    {
        private CPath _path = CPath.Create();
        private PathCollection _pathCollection = new();

        public CPath Path
        {
            get => _path;
            // Unlike SimpleBehaviourTool, null is stored as is; UpdatePaths then skips the main
            // path.
            set => _path = value;
        }


        protected virtual void Update()
        {
            UpdatePaths(UnityEngine.Time.deltaTime);
        }

        protected CPath CreateNewPath(bool loop = false)
        {
            return _pathCollection.GetFreePath(loop);
        }

        private void UpdatePaths(float time)
        {
            _path?.DoUpdate(time);
            _pathCollection.UpdatePaths(time);
        }
    }
}
