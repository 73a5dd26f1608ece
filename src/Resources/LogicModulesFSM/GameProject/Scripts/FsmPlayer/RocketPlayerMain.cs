/*
 * Wires one rocket-game player into the shared player framework. It builds the player's state
 * machine from the SPRocket* states, stores the rocket-specific context objects in the shared
 * DynamicModel under per-player keys, and forwards model events into the FSM through Fsm.Invoke.
 * States switch to one another by name through Parent.Change, so the strings the states return
 * from StateName are the links between them.
 */
using log4net;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Extensions;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using RocketGame.UI.Players;
using SolreTec;
using SolreTec.Audio;
using SolreTec.Common;
using SolreTec.Common.Device;
using SolreTec.Common.Internal;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SingleGames;
using SolreTec.FsmPlayer;
using SolreTec.GameStats;
using SolreTec.RocketGame.AutoSettings;
using SolreTec.RocketGame.Menu;
using SolreTec.RocketGame.Stake;
using SolreTec.SingleGameCommon.Helpers;
using SolreTec.SingleGameCommon.Players;
using SolreTec.UI.Circles;
using SolreTec.UI.Info;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace RocketGame.FsmPlayer
{
    public class RocketPlayerMain : PlayerMain
    {
        [SerializeField]
        private ARocketPlayer _rocketPlayer;
        /// <summary>
        /// Null until the FSM exists, because of the null-conditional access.
        /// </summary>
        public string StateName => Fsm?.CurrentStateName;
        /// <summary>
        /// Read from the model under this player's index-qualified key, and null when Model is not
        /// set or holds nothing there.
        /// </summary>
        public AutoPlayData AutoPlayData => Model?.Get<AutoPlayData>(Index.Field("AutoPlayData"));

        protected override void BindOnStart()
        {
            base.BindOnStart();
            // Base bindings are made first, and the three added here route game, bet-default and
            // lucky-bet events into this player's FSM.
            AutoBind<MwGameEvent>("OnGameEvent", OnGameEvent);
            AutoBind("OnBetDefaultChanged", OnBetDefaultChanged);
            AutoBind<int>("OnLuckyBetEnd", OnLuckyBetEnd);
        }

        protected override FSM CreatePlayerFsm(int playerIndex)
        {
            // Every state is registered with an empty second argument and is reached only through
            // its StateName string, so a new state must be added here and targeted by that name.
            var fsm = new FSM();
            fsm.Add(new SPRocketInit(playerIndex, Model), "");
            fsm.Add(new SPRocketReady(playerIndex, Model), "");
            fsm.Add(new SPRocketWait(playerIndex, Model), "");
            fsm.Add(new SPRocketBetWait(playerIndex, Model), "");
            fsm.Add(new SPRocketBet(playerIndex, Model), "");
            fsm.Add(new SPRocketCancelBet(playerIndex, Model), "");
            fsm.Add(new SPRocketPlay(playerIndex, Model), "");
            fsm.Add(new SPRocketTakeWait(playerIndex, Model), "");
            fsm.Add(new SPRocketTakeWin(playerIndex, Model), "");
            fsm.Add(new SPRocketLose(playerIndex, Model), "");
            fsm.Add(new SPRocketError(playerIndex, Model), "");

            fsm.Add(new SPRocketTakeAuto(playerIndex, Model), "");
            return fsm;
        }

        protected override PlayerContextStats CreatePlayerContextStats(int playerIndex, DynamicModel model, PlayerContextCash cash, FSM fsm)
        {
            // Takes the rocket context that CreateContexts stored under this player's key instead
            // of building a new one.
            return new PlayerContextStatsRocket(playerIndex, model, cash, Model.Get<PlayerContextRocket>(playerIndex.Field("PlayerContextRocket")), fsm);
        }

        protected override void CreateContexts(int playerIndex, DynamicModel model, FSM fsm)
        {
            // Stored before the base call, so it is already in the model for whatever the base
            // creates.
            model.Set(playerIndex.Field("PlayerContextRocket"), new PlayerContextRocket(playerIndex, model));
            base.CreateContexts(playerIndex, model, fsm);
            // Created after the base call because it reads PlayerContextCash from the model, which
            // must be stored by then.
            model.Set(playerIndex.Field("PlayerContextRocketWeb"), new PlayerContextRocketWeb(playerIndex, model, Model.Get<PlayerContextCash>(playerIndex.Field("PlayerContextCash"))));
        }

        protected void OnGameEvent(MwGameEvent ev)
        {
            Fsm.Invoke("OnGameEvent", ev);
        }

        public override void SetBorderSettings(int all, int current, float areaWidth)
        {
            base.SetBorderSettings(all, current, areaWidth);
            // _rocketPlayer is assigned in the inspector, and if it is left empty this call throws
            // NullReferenceException.
            _rocketPlayer.SetBorderSettings(all, current, areaWidth);
        }
        /// <summary>
        /// -1 means no bet default has been seen yet.
        /// </summary>
        private int _lastBetDefault = -1;
        /// <summary>
        /// Raises the FSM event only when the default changes away from 0. For example, the values
        /// 5, 0, 10 give no event for 5 because the first value is only recorded, none for 0
        /// because the previous value was 5, and one for 10 because the previous value was 0.
        /// Repeating the same value does nothing.
        /// </summary>
        protected void OnBetDefaultChanged()
        {
            var betDefault = Model.GetInt("BetDefault");
            if (betDefault != _lastBetDefault)
            {
                if (_lastBetDefault == -1)
                {
                    _lastBetDefault = betDefault;
                    return;
                }
                if (_lastBetDefault == 0)
                {
                    Fsm.Invoke("OnBetDefaultChanged");
                }
                _lastBetDefault = betDefault;
            }
        }

        protected void OnLuckyBetEnd(int playerIndex)
        {
            // The event carries a player index, and only the player whose index matches passes it
            // on.
            if (playerIndex == Index)
            {
                Fsm.Invoke("OnLuckyBetEnd");
            }
        }
    }
}
