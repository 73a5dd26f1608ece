/*
 * Stores the latest Plinko game state in the shared model and decides when to ask for a fresh game
 * subscription. A state whose CurrentTime is earlier than the stored one is dropped in favour of
 * the stored state. A timer resets whenever the status is Bet, Win or Lose, or the response has no
 * transaction. A transaction response in any other status arriving more than 1.5 seconds after the
 * last reset sets NeedGameSubscribe. Exceptions are logged, not rethrown.
 */
using System;
using org.ElvoMex.Core.Model;
using ZalmeNo.Internal.Proto.Stellar;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;

namespace SolreTec.Plinko.Internal {
    public class PlinkoResponseHandlerModule : AResponseHandlerModule {
        private DateTime _subscribeCheckTimer;
        
        public PlinkoResponseHandlerModule(DynamicModel model, int order) : base(model, order) {
            _subscribeCheckTimer = DateTime.Now;
        }
        
        public override void ResponseHandle(MwResponse res) {
            try {
                if (res.ResponsePlinko != null) {
                    HandleState(res.ResponsePlinko.GameState, res.Trx == null || res.Trx.IsEmpty);
                }
            }
            catch (Exception ex) {
                Log.Error($"Response Handle Error: {ex}, stackTrace: {ex.StackTrace}");
            }
        }

        private void HandleState(MwGameState state, bool isNoTrxResponse) {
            if (state == null) return;

            MwGameState oldState = Model?.Get<MwGameState>("State", state);
            MwGameState newState;
            // Out-of-order responses cannot roll the state back. For example, with 120 stored and
            // 100 incoming, the state at 120 is kept and written again.
            if (oldState != null && state.CurrentTime < oldState.CurrentTime) {
                newState = oldState;
            }
            else {
                newState = state;
            }

            // Only a positive tick interval overwrites TickTime, so zero keeps the previous value.
            if (newState.TickInterval > 0) {
                Model?.Set("TickTime", newState.TickInterval);
            }

            DateTime now = DateTime.Now;
            switch (newState.Status) {
                case PEventGameState.Bet:
                case PEventGameState.Win:
                case PEventGameState.Lose:
                    _subscribeCheckTimer = now;
                    break;
            }

            if (!isNoTrxResponse) {
                switch (newState.Status) {
                    case PEventGameState.Bet:
                    case PEventGameState.Win:
                    case PEventGameState.Lose:
                        _subscribeCheckTimer = now;
                        break;
                    default:
                        // For example, if the last reset was at t and a transaction response in
                        // another status arrives at t+2s, the flag is set and the timer resets.
                        // That allows at most one flag per 1.5-second window.
                        if ((now.Subtract(_subscribeCheckTimer)).TotalSeconds > 1.5) {
                            Model?.Set("NeedGameSubscribe", true);
                            _subscribeCheckTimer = now;
                            Log.Debug("Set NeedGameSubscribe true");
                        }

                        break;
                }
            }
            else {
                // Responses without a transaction only restart the timer and never raise the flag.
                _subscribeCheckTimer = now;
            }
            
            // RTP receives the state name, and the chosen state is stored last.
            Model?.Set("RTP", newState.StateName);
            Model?.Set("State", newState);
        }
    }
}
