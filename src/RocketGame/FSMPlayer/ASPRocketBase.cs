/*
 * Base for rocket-game player state objects built on a shared DynamicModel. The constructor binds
 * model events to handlers. On a state change, the handler reads the round state from the
 * per-player rocket context, passes it to StateChanged, then dispatches to the Bet, Play or Win
 * hook. Properties read and write per-player model entries under Field keys, while the client and
 * lobby settings use global keys. The class also tracks which players block the lobby button and
 * resets the lucky bet balance offset when that bet ends.
 */
using SolreTec.Common;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SingleGames;
using ZalmeNo.Common;
using SolreTec.RocketGame;
using SolreTec.RocketGame.DemoInternal;
using SolreTec.RocketGame.RocketInternal;
using ZalmeNo.Internal.Proto.Stellar;
using org.ElvoMex.Common.Input;
using RocketGame.Storage;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Core.FiniteStateMachine;

using CommonUtils = SolreTec.CommonUtils;
using System.Linq;
using System.Collections.Generic;
using org.ElvoMex.Core.Utils;
using SolreTec.RocketGame.AutoSettings;
using SolreTec.RocketGame.PilotCommon.Data;

namespace RocketGame.FsmPlayer
{
    public abstract class ASPRocketBase : AStatePlayerBase
    {
        /// <summary>
        /// Seconds passed to the animated balance offset reset after a lucky bet ends.
        /// </summary>
        private const float LUCKY_BET_BALANCE_ANIM_TIME = 0.5f;

        protected ASPRocketBase(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            Bind("OnStateChanged", OnStateChanged);
            Bind("OnBetDefaultChanged", () => { BetControl.OnBetDefaultChanged(); });
            Bind("OnLuckyBetEnd", OnLuckyBetEnd);
        }

        protected PlayerContextRocket Rocket
        {
            // Defaults to null when the model holds no rocket context under this player's field.
            get => Model.Get<PlayerContextRocket>(Field("PlayerContextRocket"), null);
            set => Model.Set(Field("PlayerContextRocket"), value);
        }

        protected PlayerContextRocketWeb RocketWeb
        {
            get => Model.Get<PlayerContextRocketWeb>(Field("PlayerContextRocketWeb"), null);
            set => Model.Set(Field("PlayerContextRocketWeb"), value);
        }

        protected RocketGameClientRequester Client => Model.Get<RocketGameClientRequester>("RocketGameClient");
        public AutoPlayData AutoPlayData { get => Model.Get<AutoPlayData>(Field("AutoPlayData")); set => Model.Set(Field("AutoPlayData"), value); }


        public void OnStateChanged()
        {
            // A missing round state ends handling before any hook runs.
            var gameState = Rocket.State;
            if (gameState == null)
                return;

            // StateChanged runs for every state, before the status-specific hook.
            StateChanged(gameState);

            switch (gameState.Status)
            {
                case PEventGameState.Bet:
                    SetBetState();
                    return;
                case PEventGameState.Play:
                    SetPlayState();
                    return;
                // Win status is routed to SetLoseState; any other status reaches only
                // StateChanged.
                case PEventGameState.Win:
                    SetLoseState();
                    return;
            }
        }

        protected virtual void SetBetState()
        {
        }

        protected virtual void SetPlayState()
        {
        }

        protected virtual void SetLoseState()
        {
        }

        protected virtual void StateChanged(MwGameState state)
        {
        }

        protected virtual string ReturnState()
        {
            // Returns "Ready" during betting and "Wait" for any other status.
            return Rocket.State.Status == PEventGameState.Bet ? "Ready" : "Wait";
        }

        protected bool TryFindPlayerBet(out MwBet bet)
        {
            // The first bet wins whose seat equals PlayerIndex, whose state id equals the round's
            // UniqueId and which is not cancelled; with none, bet is null and the method returns
            // false.
            bet = Rocket.CurrentPilotBets.FirstOrDefault(b =>
                b.Place == PlayerIndex
                && b.StateId == Rocket.State.UniqueId
                && (b.Status != MwBetStatus.Cancel));

            return bet != null;
        }

        /// <summary>
        /// Builds a balance request for the configured player count with SkipFormats set.
        /// </summary>
        protected MwRequest GetBalanceRequest() => new MwRequest() { PlayersCount = Model.GetInt("PlayersCount"), SkipFormats = true };

        private void OnLuckyBetEnd()
        {
            // In offset mode the reset is handed to an animated event; otherwise the offset is
            // reset directly and a balance-up animation event fires.
            if (CommonUtils.BalanceOffsetMode)
            {
                Model.EventManager.Invoke(EventBalance("OnAnimateBalanceOffsetReset"), ERocketBalanceOffset.LuckyBet, PlayerIndex, LUCKY_BET_BALANCE_ANIM_TIME);
            }
            else
            {
                // The block flag is held only across the offset reset and the animation event,
                // then cleared.
                Cash.BalanceUpdateBlock = true;
                Cash.BalanceOffsetStorage.Reset((int)ERocketBalanceOffset.LuckyBet, PlayerIndex);
                Model.EventManager.Invoke(Event("BalanceUpAnim"));
                Cash.BalanceUpdateBlock = false;
            }
        }

        protected void SetLobbyButtonBlock(bool block)
        {
            var opts = Model.Get<Dictionary<int, bool>>("LobbyButtonBlockOpts");

            // An unchanged value for this player returns early without recomputing the button
            // state.
            if (opts.TryGetValue(PlayerIndex, out var b))
            {
                if (b == block)
                    return;
            }

            opts[PlayerIndex] = block;

            UpdateLobbyButtonBlock();
        }

        protected void UpdateLobbyButtonBlock()
        {
            var opts = Model.Get<Dictionary<int, bool>>("LobbyButtonBlockOpts");
            // The lobby button is enabled only when no player has a true entry; an empty
            // dictionary enables it.
            Model.Set("BtnLobbyButtonEnable", !opts.Values.Any(x => x));
        }
    }
}
