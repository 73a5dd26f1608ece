using org.ElvoMex.Core;
using UnityEngine;

namespace org.ElvoMex.Tools.Lists
{
    // Moves its object to a new local position, eased over a time or at once.
    public class RectMoveableComponent : MonoBehaviourTool, IMoveableModule
    {
        [SerializeField] private float _moveTime = 0.3f;

        public void MoveTo(Vector3 localPosition, bool hard, int index)
        {
            Path.StopPath();
            if (hard || _moveTime <= 0f)
            {
                transform.localPosition = localPosition;
                return;
            }

            var from = transform.localPosition;
            Path.EasingQuadEaseOut(_moveTime, 0f, 1f, t => transform.localPosition = Vector3.Lerp(from, localPosition, t));
        }
    }
}
