/*
 * Applies each rocket response to the shared model: game state, the player's current bets, round
 * history and other players' round bets. HandleState keeps whichever state is newest by
 * CurrentTime. It also sets NeedGameSubscribe when a reply with a transaction reports some status
 * other than Bet, Win or Lose more than 1.5 seconds after the timer was last reset. Expired
 * responses do not update current bets. Otherwise the bets are published both raw and as bot
 * entries merged per round.
 */
using System;
using System.Linq;
using org.ElvoMex.Core.Games.Common;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Tools.CacheDeviceNames;
using SolreTec.RocketGame.RocketInternal;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.RocketGame._SRC.RocketInternal
{
    public class RocketResponseHandlerModule : AResponseHandlerModule
    {
        private int _stateWithErrorSame;

        /// <summary>
        /// Records when the last Bet, Win or Lose state, or the last response without a
        /// transaction, was seen. It drives the resubscribe check.
        /// </summary>
        private DateTime _subscribeCheckTimer;

        private RocketBetInfoRoundList _betInfoRoundListLocal = new RocketBetInfoRoundList();

        public RocketResponseHandlerModule(DynamicModel model, int order) : base(model, order)
        {
            _subscribeCheckTimer = DateTime.Now;
        }

        public override void ResponseHandle(MwResponse res)
        {
            if(res.ResponseRocket != null)
            {
                HandleState(res.ResponseRocket.GameState, res.Trx == null || res.Trx.IsEmpty);
                HandleCurrentBets(res.ResponseRocket.CurrentBets, res.ResponseRocket.GameState, res.IsExpired);
                HandleHistory(res.ResponseRocket.History);
                if (res.ResponseRocket.RoundBets != null)
                {
                    // Each round bet becomes a Bots entry named from DeviceNamesCache by its
                    // client and device id.
                    var names = Model.Get<DeviceNamesCache>("DeviceNamesCache");
                    Model.Set("Bots", res.ResponseRocket.RoundBets.Select(b => b.BotToRocketBetInfo(names.GetName(b.ClientId, b.DeviceId))).ToList());
                }
            }
        }

        private void HandleState(MwGameState state, bool isNoTrxResponse)
        {
            if(state == null)
            {
                return;
            }

            // The incoming state is also the default, so when nothing is saved the comparison
            // keeps it. A state with an older CurrentTime than the saved one gives way to the
            // saved state, and equal times keep the incoming state.
            MwGameState savedState = Model?.Get("State", state);
            MwGameState actualState = savedState == null
                || state.CurrentTime >= savedState.CurrentTime ? state : savedState;

            // TickTime is updated only by positive intervals.
            if (actualState.TickInterval > 0)
            {
                Model?.Set("TickTime", actualState.TickInterval);
            }

            switch (actualState.Status)
            {
                case PEventGameState.Bet:
                case PEventGameState.Win:
                case PEventGameState.Lose:
                    {
                        _subscribeCheckTimer = DateTime.Now;
                        break;
                    }
            }

            // Responses with a transaction count toward resubscribing, while responses without one
            // only reset the timer. For example, such a reply arriving 2 s after the last Bet
            // state, with another status, sets NeedGameSubscribe and restarts the window.
            if (!isNoTrxResponse)
            {
                switch (actualState.Status)
                {
                    case PEventGameState.Bet:
                    case PEventGameState.Win:
                    case PEventGameState.Lose:
                        {
                            _subscribeCheckTimer = DateTime.Now;
                            break;
                        }
                    default:
                        if ((DateTime.Now.Subtract(_subscribeCheckTimer).TotalSeconds) > 1.5f)
                        {
                            Model?.Set("NeedGameSubscribe", true);
                            _subscribeCheckTimer = DateTime.Now;
                            Log.Debug("Set NeedGameSubscribe true");
                        }

                        break;
                }
            }
            else
            {
                _subscribeCheckTimer = DateTime.Now;
            }

            // Both keys are written from actualState, so a stale response writes back the state
            // that was already saved.
            Model?.Set("RTP", actualState.StateName);
            Model?.Set("State", actualState);
        }

        private void HandleCurrentBets(MwBet[] bets, MwGameState state, bool isExpired)
        {
            if (bets == null)
            {
                return;
            }

            // Falls back to the saved state, and with no state at all the bets are not applied.
            if (state == null)
            {
                state = Model.Get("State", (MwGameState)null);
            }

            if(state == null)
            {
                return;
            }

            if ((isExpired))
            {
                Log.Warn($"Current bets is not updated (expired request) = {bets}");
                return;
            }

            // BotsLocal merges the bets under the state's UniqueId through _betInfoRoundListLocal.
            // PilotPlayerBets keeps the raw list, which RocketBackToLobbyLocker reads.
            Model.Set("BotsLocal", _betInfoRoundListLocal.UpdateList(state.UniqueId, bets.Select(b => RocketUtils.CreatePlayerBot(b)).ToList()));
            Model.Set("PilotPlayerBets", bets.ToList());
        }

        private void HandleHistory(long[] history)
        {
            // A null or empty history keeps the previous History list.
            if (history != null && history.Length > 0)
            {
                Model.Set("History", history.ToList());
            }        
        }
    }
}
