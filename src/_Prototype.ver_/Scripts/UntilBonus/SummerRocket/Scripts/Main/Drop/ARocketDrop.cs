/*
 * Base for a drop that flies from a start point to an anchor along a quadratic Bezier curve and
 * then plays a rotation animation. A subclass sets the start with SetPosition, fills its display
 * through SetValue and starts the flight through SetMove, which calls one of the PlayMoveAnim
 * overloads. Those overloads stop the shared Path, position the object at the lowered start, and
 * queue an eased run of BezierMove over MoveTime. The current, anchor and control positions are
 * kept in fields so that the flight can be retargeted while it runs.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Anims;
using org.ElvoMex.Tools.Anims.AnimCore;
using SolreTec;
using UnityEngine;

namespace RocketGame.Drop
{
    public abstract class ARocketDrop : MonoBehaviourTool
    {
        public AxAnim rotateAnim;
        
        /// <summary>
        /// Chooses the easing function that maps elapsed MoveTime onto the 0..1 curve parameter.
        /// </summary>
        [SerializeField] private EEasingType _moveEasingType;

        [SerializeField] private string _startSound = "spaceman_launch";
        /// <summary>
        /// When false, DestroyMe leaves the object alive.
        /// </summary>
        [SerializeField] private bool _destroyOnEnd = true;

        protected Vector3 _startPos;
        /// <summary>
        /// The flight's real starting point, which is _startPos shifted vertically by offsetY.
        /// </summary>
        protected Vector3 _currentPos;
        protected Vector3 _anchorPos;
        protected Vector3 _bezierPos;

        protected ARocketDrop()
        {
            AddEnable(EnableThis);
            AddOne(DestroyMe, 5, "");
        }

        /// <summary>
        /// Sends _startSound to the sound manager through the event system, and skips it when the
        /// name is null or empty.
        /// </summary>
        private void EnableThis()
        {
            if (!string.IsNullOrEmpty(_startSound))
                Model.EventManager.Invoke("OnSoundManagerPlay", _startSound);
        }

        public void DestroyMe()
        {
            if (_destroyOnEnd)
                Destroy(gameObject);
        }

        public abstract void SetValue(long num, string playerName, string currency = null);

        public void SetPosition(Vector3 position)
        {
            _startPos = position;
            transform.position = position;
        }

        public abstract void SetMove(Transform anchor);

        /// <summary>
        /// Reads both transforms once here, but the eased callback reads anchor.position again on
        /// every step, so an anchor that moves during the flight is still followed.
        /// </summary>
        protected virtual void PlayMoveAnim(Transform anchor, Transform bezier)
        {
            _anchorPos = anchor.position;
            _bezierPos = bezier.position;
            _currentPos = _startPos + Vector3.up * offsetY;
            // When start and anchor lie within 100 units horizontally, the control point takes the
            // anchor's x so the arc does not swing sideways; for example, start x 0 and anchor x
            // 40 give a control point at x 40.
            if (Mathf.Abs(_anchorPos.x - _startPos.x) < 100f)
            {
                _bezierPos.x = _anchorPos.x;
            }
            // Evaluating at f = 0 puts the object on _currentPos at once, before any queued step
            // runs.
            BezierMove(0f, _bezierPos, _anchorPos, _currentPos);
            
            // Stopping first drops any earlier queued steps, so the new flight does not interleave
            // with an old one.
            Path.StopPath();
            Path.Action(() =>
            {
                transform.position = _currentPos;
                rotateAnim.Play();
            });
            _moveEasingType
                .GetEasingFunc()
                .Invoke(Path, MoveTime, 0f, 1f, (f) => BezierMove(f, _bezierPos, anchor.position, _currentPos));
        }

        protected void PlayMoveAnim(Vector3 anchorPos, Vector3 bezierPoint)
        {
            _currentPos = _startPos + Vector3.up * offsetY;
            _anchorPos = anchorPos;
            _bezierPos = bezierPoint;
            if (Mathf.Abs(_anchorPos.x - _startPos.x) < 100f)
            {
                _bezierPos.x = _anchorPos.x;
            }
            BezierMove(0f, _bezierPos, _anchorPos, _currentPos);
            
            Path.StopPath();
            Path.Action(() =>
            {
                transform.position = _currentPos;
                rotateAnim.Play();
            });
            _moveEasingType
                .GetEasingFunc()
                .Invoke(Path, MoveTime, 0f, 1f, (f) => BezierMove(f, _bezierPos, _anchorPos, _currentPos));
        }

        public void UpdateMoveValues(Vector3 startPos, Vector3 anchorPos, Vector3 bezierPoint)
        {
            _startPos = startPos;
            // Recomputes the lowered start the same way PlayMoveAnim does, so the two stay
            // consistent.
            _currentPos = _startPos + Vector3.up * offsetY;
            _anchorPos = anchorPos;
            _bezierPos = bezierPoint;
        }
        
        protected virtual void BezierMove(float f, Vector3 bezierPoint, Vector3 targetPos, Vector3 currentPos)
        {
            var t = 1 - f;

            // Standard quadratic Bezier: f = 0 gives currentPos, f = 1 gives targetPos, and f =
            // 0.5 gives 0.25·currentPos + 0.5·bezierPoint + 0.25·targetPos.
            transform.position = Mathf.Pow(t, 2) * currentPos + 2 * t * f * bezierPoint + Mathf.Pow(f, 2) * targetPos;
        }
        
        public abstract float MoveTime { get; }
        /// <summary>
        /// Vertical shift added to the start position; the default of -1 starts the flight one unit
        /// below it.
        /// </summary>
        public float offsetY = -1f;
    }
}
