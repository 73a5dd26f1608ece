/*
 * Base behaviour for one indexed player slot. It turns the slot's model Status into a player state
 * and pushes it to every IPlayerStateSubscriber below it. The Status, PilotBet and JackpotShow
 * fields are read under the slot's Index, and their handlers are bound and unbound in pairs. A Win
 * status runs a timed win sequence that later writes WinInfo back to the model. While a jackpot is
 * shown, incoming statuses are held and then restored when it hides.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Anims.AnimCore;
using SolreTec;
using SolreTec.Common.Tools.Indexing;
using SolreTec.RocketGame.PilotCommon.Data;
using ZalmeNo.Internal.Proto.Stellar;
using SolreTec.Common.Internal.Middleware;
using System.Collections.Generic;
using System.Linq;
using SolreTec.Common.Internal.Scripts.Model;
using UnityEngine;
using UnityEngine.UI;
using DEventMethod = org.ElvoMex.Core.DEventMethod<System.Int32>;
using DEventMethodBool = org.ElvoMex.Core.DEventMethod<bool>;
using RocketGame.Game;

namespace RocketGame.UI.Players
{
    public abstract class ARocketPlayer : AIndexedBinder
    {
        protected EPilotPlayerStateType _pilotStatus;
        protected EPilotPlayerStateType _cacheStatus;
        /// <summary>
        /// Reads this slot's bet from the model on each access, so it may be null.
        /// </summary>
        protected MwBet PilotBet =>
            Model.Get<MwBet>(CommonUtils.Field(Index, "PilotBet"));

        /// <summary>
        /// True while a jackpot is shown; status changes then only update _cacheStatus.
        /// </summary>
        protected bool _isCachingStatus;
        protected List<IPlayerStateSubscriber> _playerStateSubscribers;

        #region Base Impl

        public ARocketPlayer()
        {
            AddAwake(AwakeThis);
        }

        private void AwakeThis()
        {
            // Includes inactive children, so hidden subscribers still receive states. This must
            // run before SetState, which uses the list.
            _playerStateSubscribers = GetComponentsInChildren<IPlayerStateSubscriber>(true).ToList();
            OnPlayerStatusChanged();
        }

        protected override void Bind()
        {
            base.Bind();
            Model.EventManager.Bind(Constants.OnChanged(CommonUtils.Field(Index,
                    "Status")),
                OnPlayerStatusChanged);
            Model.EventManager.Bind(Constants.OnChanged(CommonUtils.Field(Index, "PilotBet")),
                OnPilotBetChanged);
            Model.EventManager.Bind<bool>(Constants.OnChanged(CommonUtils.Field(Index,
                    "JackpotShow")),
                OnJackpotShowChanged);
        }

        protected override void Unbind()
        {
            base.Unbind();
            Model.EventManager.UnBind(Constants.OnChanged(CommonUtils.Field(Index,
                    "Status")),
                OnPlayerStatusChanged);
            Model.EventManager.UnBind(Constants.OnChanged(CommonUtils.Field(Index, "PilotBet")),
                OnPilotBetChanged);
            Model.EventManager.UnBind<bool>(Constants.OnChanged(CommonUtils.Field(Index,
                    "JackpotShow")),
                OnJackpotShowChanged);
        }

        #endregion

        public virtual void SetBorderSettings(int playerAll, int indexThis, float areaWidth)
        {
        }

        protected virtual void ShowWinAnim()
        {
            MwBet bet = PilotBet;
            // A Win status without a winning bet falls back to Ready and logs an error instead of
            // animating.
            if (bet == null || bet.Status != MwBetStatus.Win)
            {
                SetState(EPilotPlayerStateType.Ready);
                Log.Error(
                    $"Player {Index} win event fail. NULL={bet == null}, Status={bet?.Status}");
                return;
            }

            Model.EventManager.Invoke(
                "OnSoundManagerPlay",
                "you_win");

            SetState(EPilotPlayerStateType.Win);
            // The counter time for the won amount is used both for the balance animation and to
            // lengthen the final wait.
            float txtPlayerRaceTime = RocketCfg.GetTimeCounterFromValue(bet.Win);
            if (CommonUtils.BalanceOffsetMode)
            {
                Model.EventManager.Invoke(CommonUtils.EventBalance(Index, "OnAnimateBalanceOffsetResetWithDelay"), ERocketBalanceOffset.TakeWin, Index, txtPlayerRaceTime, 2.75F);
            }
            else
            {
                Model.EventManager.Invoke(CommonUtils.EventBalance(Index, "BalanceAnimCounterWithDelay"), 2.75F, txtPlayerRaceTime);
            }
            Path.StopPath();
            // Timeline: StartWinAnim runs at 0.25 s and WinInfo is written at 1.25 s. EndWinAnim
            // runs at 2.75 s plus the counter time, and 2.75 s is also the delay passed to the
            // balance event.
            Path.Wait(.25f)
                .Action(StartWinAnim)
                .Wait(1)
                .Action(() =>
                {
                    // Writing WinInfo goes back through OnPlayerStatusChanged, which applies it
                    // through the default branch unless a jackpot is showing.
                    Model.Set(CommonUtils.Field(Index, "Status"),
                        EPilotPlayerStateType.WinInfo);
                })
                .Wait(1.5f + txtPlayerRaceTime)
                .Action(EndWinAnim);
        }

        protected virtual void StartWinAnim()
        {
        }

        protected virtual void EndWinAnim()
        {
        }

        protected void SetState(EPilotPlayerStateType playerState, bool hard = false)
        {
            // The same state is not re-sent unless hard is set.
            if (_pilotStatus == playerState && !hard)
            {
                return;
            }

            _pilotStatus = playerState;
            _playerStateSubscribers.ForEach(p => p.SetState(_pilotStatus));

            ApplyNewPlayerState(playerState);
        }

        protected virtual void ApplyNewPlayerState(EPilotPlayerStateType playerState)
        {
        }

        protected virtual void OnJackpotShowChanged(bool show)
        {
            _isCachingStatus = show;
            if (show)
            {
                _cacheStatus = _pilotStatus;
                SetState(EPilotPlayerStateType.Jp);
            }
            else
            {
                // A cached Win is restored as WinInfo.
                if (_cacheStatus == EPilotPlayerStateType.Win)
                {
                    SetState(EPilotPlayerStateType.WinInfo);
                }
                else
                {
                    SetState(_cacheStatus);
                }
            }
        }

        private void OnPlayerStatusChanged()
        {
            EPilotPlayerStateType state =
                Model.Get<EPilotPlayerStateType>(CommonUtils.Field(Index,
                    "Status"), EPilotPlayerStateType.Empty);
            // While a jackpot shows, only the latest status is kept, to be applied when the
            // jackpot hides.
            if (_isCachingStatus)
            {
                _cacheStatus = state;
                return;
            }

            switch (state)
            {
                case EPilotPlayerStateType.Ready:
                    // Ready is always re-sent, even when the slot is already Ready.
                    SetState(state, true);
                    break;
                case EPilotPlayerStateType.Win:
                    // Re-entering Win does not restart the win sequence.
                    if (_pilotStatus != EPilotPlayerStateType.Win)
                    {
                        ShowWinAnim();
                    }
                    break;
                default:
                    SetState(state);
                    break;
            }
        }

        private void OnPilotBetChanged()
        {
            if (PilotBet != null)
            {
                Log.Info($"player {Index} BET={PilotBet}");
            }
        }
    }
}
