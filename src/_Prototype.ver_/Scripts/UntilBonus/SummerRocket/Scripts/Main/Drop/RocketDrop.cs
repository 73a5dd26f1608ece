/*
 * Value drop that shows a formatted amount and an optional player name, flies to an anchor using
 * its own bezier transform as the curve's control point, and schedules a close animation. After
 * the close animation it reports to EndAction.
 */
using SolreTec;
using SolreTec.Common.Tools;
using UnityEngine;
using System;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Anims.AnimCore;
using TMPro;

namespace RocketGame.Drop
{
    public class RocketDrop : ARocketDrop
    {
        public TMP_Text tValue;
        [SerializeField] private TMP_Text _playerName;
        [SerializeField] private GameObject _playerNameContainer;
        public Transform bezier;
        public AxAnim closeAnim;
        /// <summary>
        /// Backs MoveTime, which is the length of the Bezier flight in the base class.
        /// </summary>
        public float moveTime;
        public float scaleAnimDelay;

        public Action<RocketDrop> EndAction;
        
        public override float MoveTime => moveTime;

        public override void SetValue(long num, string playerName, string currency = null)
        {
            tValue.text = GameUtils.GetFormattedValueString(num, currency);
            if (_playerNameContainer != null)
            {
                _playerName.text = playerName;
                // The name row is only handled when its container is assigned, and it is hidden
                // when the name is null or empty.
                _playerNameContainer.SetActive(!string.IsNullOrEmpty(playerName));
            }
        }

        public override void SetMove(Transform anchor)
        {
            SetMove(anchor.position);
        }

        public void SetMove(Vector3 anchorPos)
        {
            // Timeline on a new path: closeAnim plays after scaleAnimDelay and EndAction fires 1.5
            // s later, so with a delay of 0.5 the end comes at 2.0 s.
            CreateNewPath(false)
                .Wait(scaleAnimDelay)
                .Action(() =>
                {
                    closeAnim.Play();
                })
                .Wait(1.5f)
                .Action(()=>{ EndAction?.Invoke(this);});
            PlayMoveAnim(anchorPos, bezier.position);
        }

        public void UpdateMoveValues(Vector3 startPos, Vector3 anchorPos)
        {
            // Keeps the control point at the same offset from the start that bezier currently has
            // from this object; a bezier 2 units above and a start of (5,0,0) give a control point
            // of (5,2,0).
            var delta = bezier.position - transform.position;
            UpdateMoveValues(startPos, anchorPos, startPos + delta);
        }
    }
}
