/*
 * Player drop that flies to an anchor, lands with an idle animation, sounds and a coin burst,
 * holds on the anchor, then shrinks and sinks before reporting to EndAction. The curve bends
 * through a left or a right control point, depending on which side the anchor lies. A win counter
 * is set from the value and, 2.75 s later, is animated again with 0 and a time derived from the
 * value. SetPlayerIndex binds to that player's deactivation event, which can cut the sequence
 * short with a quick shrink.
 */
using System;
using RocketGame.UI;
using SolreTec;
using SolreTec.Common.GameComponents.Colors;
using SolreTec.Common.Tools;
using UnityEngine;
using UnityEngine.UI;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Anims.AnimCore;

namespace RocketGame.Drop
{
    public class RocketDropPlayer : ARocketDrop
    {
        [SerializeField] private TextAnimCounterMP tWin;
        [SerializeField] private Image playerIcon;
        [SerializeField] private PlayerColorSpriteCollection colors;
        [SerializeField] private Transform scaledObj;

        [SerializeField] private Transform bezierR;
        [SerializeField] private Transform bezierL;

        [SerializeField] private AxAnim animWinIdle;
        [SerializeField] private ParticleSystem _coinsEffect;

        public Action<RocketDropPlayer> EndAction;
        private long _value;
        private int _index;
        /// <summary>
        /// Set once the shrink phase has begun, so that a deactivation event cannot start a second
        /// hide.
        /// </summary>
        private bool _hideStarted;

        public override float MoveTime => 1.25f;

        public void SetSkin(int player)
        {
            playerIcon.sprite = colors.GetSprite(player);
        }

        public void SetPlayerIndex(int playerIndex)
        {
            _index = playerIndex;
            // The handler stays bound until HideDropPlayer unbinds it.
            Model.EventManager.Bind(CommonUtils.Event(_index, "PlayerDeactivated"), OnPlayerPanelHide);
        }

        public override void SetMove(Transform anchor)
        {
            // An anchor to the right uses bezierL, and an anchor at the same x or to the left uses
            // bezierR.
            PlayMoveAnim(anchor, anchor.position.x > transform.position.x ? bezierL : bezierR);
        }

        public override void SetValue(long num, string playerName, string currency = null)
        {
            tWin.SetTextAnim(0, num, currency);
            CreateNewPath(false).Wait(2.75f).Action(() => { tWin.SetTextAnim(RocketCfg.GetTimeCounterFromValue(num), 0); });
        }

        protected override void PlayMoveAnim(Transform anchor, Transform bezier)
        {
            // Reset so that a player deactivation during the flight or the landing can still
            // trigger the quick hide.
            _hideStarted = false;
            base.PlayMoveAnim(anchor, bezier);
            Path
                .Action(() =>
                {
                    animWinIdle.Play();
                    Model.EventManager.Invoke("OnSoundManagerPlay", "spaceman_land");
                    Model.EventManager.Invoke("OnSoundManagerPlay", "spaceman_coins");
                    _coinsEffect.Play();
                })
                .EasingLinear(2.07f, 0f, 1f, (f) => { transform.position = anchor.position; })
                .Action(() => _hideStarted = true)
                .EasingLinear(0.8f, 1f, 0f, (f) =>
                {
                    scaledObj.localScale = new Vector3(f, f, f);
                    transform.position = anchor.position - Vector3.up * Mathf.Lerp(1f, 0f, f);
                })
                .Wait(2f)
                .Action(HideDropPlayer);
        }

        private void BouncePath(Transform anchor, float time, float distance)
        {
            Path
                .EasingCubicEaseOut(time, 0f, distance, (f) =>
                {
                    transform.position = anchor.position + Vector3.up * f;
                })
                .Wait(time * 0.1f)
                .EasingCircEaseIn(time, distance, 0f, (f) =>
                {
                    transform.position = anchor.position + Vector3.up * f;
                });
        }

        private void OnPlayerPanelHide()
        {
            // Ignored for an index of 0 or below, or once hiding has begun.
            if (_index <= 0 || _hideStarted) return;
            _hideStarted = true;
            // Replaces the queued landing sequence with a 0.3 s shrink, a 2 s wait and the hide.
            Path.StopPath();
            Path.EasingLinear(0.3f, 1, 0, (scale) => { scaledObj.localScale = new Vector3(scale, scale, scale); })
                .Wait(2f)
                .Action(HideDropPlayer);
        }

        private void HideDropPlayer()
        {
            // Unbinds the deactivation handler for positive indices, stops the path and hands this
            // object to EndAction.
            if (_index > 0) Model.EventManager.UnBind(CommonUtils.Event(_index, "PlayerDeactivated"), OnPlayerPanelHide);
            Path.StopPath();
            EndAction?.Invoke(this);
        }
    }
}
