/*
 * Applies Piggy game responses to the shared model. A response with a Piggy payload is split into
 * settings, state, bet places, single bet, bank break and big win, handled in that order, and each
 * handler returns early when its part is null. State handling keeps the newer of the incoming and
 * stored server state. It also resets a timer on Bet, Win or Lose and on responses without a
 * transaction. It raises "NeedGameSubscribe" when a response with a transaction reports another
 * status more than 1.5 seconds after the last reset. Exceptions are logged, not rethrown.
 */
using org.ElvoMex.Tools.EventSystem;
using UnityEngine;
using ZalmeNo.Internal.Proto.Stellar;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Piggy.Utils;
using SolreTec.Common.Internal.Middleware.Data;
using SolreTec.Piggy.Models;
using org.ElvoMex.Core.Model;
using System;
using System.Linq;
using Google.Protobuf;
using org.ElvoMex.Core;
using ZalmeNo.Internal.Proto;

namespace SolreTec.Piggy.Internal
{
    public class PiggyResponseHandlerModule : AResponseHandlerModule
    {
        private int _stateWithErrorSame;
        /// <summary>
        /// Holds the time of the last reset, which happens on Bet/Win/Lose states, on
        /// no-transaction responses, and right after the resubscribe flag is raised.
        /// </summary>
        private DateTime _subscribeCheckTimer;
        
        public PiggyResponseHandlerModule(DynamicModel model, int order) : base(model, order)
        {
            _subscribeCheckTimer = DateTime.Now;
        }
        
        public override void ResponseHandle(MwResponse res )
        {
            try
            {
                if ( res.ResponsePiggy != null )
                {
                    HandleSetting(res.ResponsePiggy.GameSettings);
                    // A null or empty Trx marks a pushed update, which resets the resubscribe
                    // timer instead of checking it.
                    HandleState( res.ResponsePiggy.GameState,  res.Trx == null || res.Trx.IsEmpty  );
                    // The raw response state is passed here and may be null; HandlePlaces then
                    // falls back to the model's "State".
                    HandlePlaces( res.ResponsePiggy.Places, res.ResponsePiggy.GameState, res.IsExpired );
                    HandlePlace(res.ResponsePiggy.Bet);
                    HandleBankBreak( res.ResponsePiggy.BankBreak );
                    HandleBigWin( res.ResponsePiggy.BigWin );
                }
            }
            catch (Exception e)
            {
                Log.Error( $"Response Handle Error: {e}, stackTrace: {e.StackTrace}");
            }
        }

        void HandleSetting(MwGamePiggySettings settings)
        {
            PiggyUtils.ApplySettings(Model, settings);
        }

        void HandleState( MwGameState state, bool isNoTrxResponse )
        {
            if ( state == null ) return;

            const string currentState = "ServerState";
            const string key = "State";
            
            // The incoming state is the default, so with nothing stored yet it is compared with
            // itself and accepted.
            var serverState = Model?.Get< MwGameState >( currentState, state );
            MwGameState newState;
            
            // The newer-or-equal CurrentTime wins. For example, stored 100 and incoming 90 keeps
            // the stored state and reapplies it.
            if(serverState == null || state.CurrentTime >= serverState.CurrentTime)
            {
                newState = state;
            }
            else
            {
                newState = serverState;
            }
            var gameState = newState;
            // TickTime only changes for a positive interval.
            if ( gameState.TickInterval > 0 ) Model?.Set( "TickTime", gameState.TickInterval );

            DateTime now = DateTime.Now;
            switch (gameState.Status)
            {
                case PEventGameState.Bet:
                case PEventGameState.Win:
                case PEventGameState.Lose:
                    _subscribeCheckTimer = now;
                    break;
            }

            if (isNoTrxResponse)
            {
                _subscribeCheckTimer = now;
            }   
            else
            {
                switch (gameState.Status)
                {
                    case PEventGameState.Bet:
                    case PEventGameState.Win:
                    case PEventGameState.Lose:
                        _subscribeCheckTimer = now;
                        break;
                    default:
                        // For example, with the last reset at 0s and an Idle-like status arriving
                        // with a Trx at 2s, the flag is set and the timer restarts. This limits
                        // the flag to once per 1.5-second window.
                        if (now.Subtract(_subscribeCheckTimer).TotalSeconds > 1.5d)
                        {
                            Model?.Set("NeedGameSubscribe", true);
                            _subscribeCheckTimer = now;
                            Log.Debug("Set NeedGameSubscribe true");
                        }
                        break;
                }
            }
            
            Model?.Set("RTP", gameState.StateName );
            // ServerState is updated even while publishing to "State" is blocked below.
            Model?.Set( currentState, gameState );

            if (Model != null)
            {
                // Until UtcNow passes StateUpdateBlockTimeUtc, "State" is left unchanged.
                // ServerState still tracks the latest state, so the first response after the block
                // publishes it.
                if (Model.ContainsKey("StateUpdateBlockTimeUtc"))
                {
                    DateTime now1 = DateTime.UtcNow;
                    DateTime stopTimeUtc = Model.Get<DateTime>("StateUpdateBlockTimeUtc");
                    TimeSpan diff = now1.Subtract(stopTimeUtc);

                    if (diff.TotalSeconds <= 0)
                        return;
                }
                Model.Set( key, gameState );
            }
                
        }

        void HandleBankBreak( MwBankBreak bankBreak )
        {
            if ( bankBreak == null ) return;
            
            Model.Set("BankBreak", bankBreak );
            Model.Set( "GameReward", bankBreak.TotalWin );
        }

        void HandlePlaces( MwPiggyBetPlace[] betPlaces, MwGameState state, bool isExpired )
        {
            if ( betPlaces == null ) return;
            
            state = state ?? Model.Get<MwGameState>( "State", null );
            // Places are ignored when neither the response nor the model supplies a state.
            if ( state == null ) return;
            
            // For expired responses the bets are not applied; only a warning is logged.
            if ( !isExpired )
            {
                for ( int i = 0; i < betPlaces.Length; i++ )
                {
                    HandlePlace( betPlaces[ i ] );
                }

                // The full bet list replaces "PiggyPlayerBets" after the per-place star counts are
                // written.
                Model.Set( "PiggyPlayerBets", betPlaces.ToList() );
            }
            else
            {
                 Log.Warn( $"Current bets is not updated (expired request) = { betPlaces }" );
            }
        }

        void HandlePlace( MwPiggyBetPlace betPlace )
        {
            if ( betPlace == null ) return;
            
	        int place = betPlace.Place;
	        // Star counts are stored under a key derived from the place number, one entry per
	        // place.
	        Model.Set(place.Field( "Stars" ), betPlace.StarsCountPerBet );
        }

        protected void HandleBigWin(MwIconPlaceData bigWin)
        {
	        if (bigWin == null) return;
            
	        // Forwards big-win icon data to listeners of "OnNewIconData" with a true flag.
	        Model?.EventManager.Invoke("OnNewIconData", bigWin, true);
        }
    }
}
