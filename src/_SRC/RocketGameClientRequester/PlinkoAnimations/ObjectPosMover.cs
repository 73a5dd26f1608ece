/*
 * Slides this object's local position between two inspector points whenever the bool event named
 * by _eventName fires.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace SolreTec.Plinko
{
    public class ObjectPosMover : Binder
    {
        [SerializeField]
        private string _eventName;

        [SerializeField]
        private Vector3 _startPosition;

        [SerializeField]
        private Vector3 _finishPosition;

        [SerializeField]
        private float _animationDuration;

        protected override void BindOnStart()
        {
            AutoBind<bool>(_eventName, MoveObject);
        }

        /// <summary>
        /// True animates from start to finish and false from finish to start. Each move begins at
        /// an endpoint rather than the current position, so interrupting a move makes the object
        /// jump before it replays.
        /// </summary>
        private void MoveObject(bool value)
        {
            Vector3 startPos = value ? _startPosition : _finishPosition;
            Vector3 finishPos = value ? _finishPosition : _startPosition;

            Path.StopPath();

            EasingPath
                .EasingLinear(Path, _animationDuration, 0, 1, (newPos) =>
                {
                    transform.localPosition = Vector3.Lerp(startPos, finishPos, newPos);
                });
        }
    }
}
