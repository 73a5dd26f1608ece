/*
 * Play phase of a running round. Entry loops the idle engine sound and plays the start sound. Each
 * "OnStateTick" settles local fake bots whose target coefficient the live value has reached. A Bet
 * or Win status moves to Lose. On a turbo tick, when the FSM has a PlayTurbo state, every
 * still-open fake bot is paid out first and then the state switches there, since PlayTurbo does no
 * bot settlement of its own.
 */
using System;
using UniRx;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Games.Common;
using org.ElvoMex.Core.Model;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;

namespace RocketGame.FsmMain
{
    public class SRocketPlay : ARocketGameBaseState
    {
        public override string StateName { get; } = "Play";

        public SRocketPlay(DynamicModel model) : base(model)
        {
            AddEnter(SendEvent);
            AddEnter(CheckModeSpecificSounds);
            AddOne(OnStateChanged, 0.1f);
            Bind("OnStateChanged", OnStateChanged);
            Bind<MwGameState>("OnStateTick", OnStateTick);
        }

        protected void SendEvent()
        {
            PlaySounds();
            LogState("play");
        }

        protected virtual void PlaySounds()
        {
            Model.EventManager.Invoke("OnSoundManagerLoop", "rocket_idle");
            Model.EventManager.Invoke("OnSoundManagerPlay", "start");
        }

        private void CheckModeSpecificSounds()
        {
            Model.EventManager.Invoke("OnSoundManagerStop", "xmas_bg_bet");
        }

        private void RefreshBet()
        {
            if (State.IsTurbo)
            {
                Parent.Change("PlayTurbo");
                return;
            }

            if (State.Status != PEventGameState.Play)
                return;
            Client.Request(new MwRocketRequest
                {
                    RequestState = true,
                    RequestCurrentBets = true
                })
                .ObserveOnMainThread()
                .Subscribe(res =>
                {
                    InvokeAllPlayers("OnPlayerBetRefresh");
                });
        }

        private void OnStateChanged()
        {
            switch (State.Status)
            {
                case PEventGameState.Bet:
                case PEventGameState.Win:
                    Parent.Change("Lose");
                    break;
            }
        }

        private void TakeBots(bool allTake)
        {
            // Settlement only happens while the status is Play and there is at least one fake bot.
            if (BotsFakeLocal == null ||
                BotsFakeLocal.Count == 0 ||
                State.Status != PEventGameState.Play)
                return;
            foreach (var bot in BotsFakeLocal)
            {
                // TimeWin of 0 marks a bot that has not cashed out; setting it below keeps each
                // bot from being paid twice.
                if (bot.TimeWin == 0)
                {
                    // A bot cashes out once the live coefficient reaches its TargetWinKf, unless a
                    // connection problem is flagged; allTake bypasses both checks.
                    var condition = bot.TargetWinKf <= State?.KfValue && !Model.GetBool("ConnectionProblem");
                    var turboCondition = allTake;
                    if (condition || turboCondition)
                    {
                        // Integer arithmetic: KfValue 250 with Bet 40 gives Win 100, and fractions
                        // are truncated.
                        bot.Win = State.KfValue * bot.Bet / 100;
                        bot.TimeWin = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                        Model.Refresh("BotsFakeLocal");
                        Model.EventManager.Invoke("OnManDropEvent", bot.Win, "", bot.Name);
                    }
                }
            }
        }

        protected virtual void OnStateTick(MwGameState state)
        {
            // Turbo is followed only if a PlayTurbo state is registered; otherwise ticks keep
            // settling bots normally here.
            if (Parent.ContainsState("PlayTurbo") && state.IsTurbo)
            {
                TakeBots(true);
                Parent.Change("PlayTurbo");
                return;
            }

            TakeBots(false);
        }
    }
}
