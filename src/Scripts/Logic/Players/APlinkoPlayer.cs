/*
 * Sets up one Plinko player. It builds the player's state machine with init, play, bet-request and
 * error states, stores a per-player PlayerContextPlinko in the model, and wraps that context in
 * the stats context. Game events and default-bet changes reach the machine through Fsm.Invoke.
 * Children implementing IIndexed are collected once in Awake, including inactive ones, and receive
 * the player's index whenever it is set. Enabling and disabling the panel writes a per-index
 * PlayerPanelVisual flag, and disabling also reports the player as disconnected to the machine.
 */
using System;
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using SolreTec.Common.Internal;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SingleGames;
using SolreTec.Common.Tools.Indexing;
using SolreTec.Common.Utils;
using SolreTec.SingleGameCommon.Players;
using ZalmeNo.Internal.Proto.Stellar;
using SolreTec.Common;
using SolreTec.Plinko._SRC.Internal;

namespace SolreTec.Plinko.Players
{
    using System;
    using System.Collections.Generic;
    using org.ElvoMex.Core.Model;
    using Common.Device;
    using org.ElvoMex.Core.FiniteStateMachine;
    using SolreTec.SingleGameCommon.Players;

    public abstract class APlinkoPlayer : PlayerMain
    {
        /// <summary>
        /// -1 marks that no default bet has been read yet.
        /// </summary>
        protected int _lastBetDefault = -1;

        /// <summary>
        /// Filled once in Awake, so only children present at that point receive the index.
        /// </summary>
        private List<IIndexed> _indexedSubscribers = new List<IIndexed>();
        
        public APlinkoPlayer()
        {
            AddAwake(SetupIndexed);
            AddEnable(OnPanelEnabled);
            AddDisable(OnPanelDisabled);
        }

        protected override void BindOnStart()
        {
            base.BindOnStart();
            AutoBind<MwGameEvent>("OnGameEvent", OnGameEvent);
            AutoBind("OnBetDefaultChanged", OnBetDefaultChanged);
        }

        protected override FSM CreatePlayerFsm(int playerIndex)
        {
            var fsm = new FSM();
            fsm.Add(new SPPlinkoInit(playerIndex, Settings.Model));
            fsm.Add(new SPPlinkoPlay(playerIndex, Settings.Model));
            fsm.Add(new SPPlinkoRequestBet(playerIndex, Settings.Model));
            fsm.Add(new SPPlinkoError(playerIndex, Settings.Model));
            return fsm;
        }

        protected override PlayerContextStats CreatePlayerContextStats(int playerIndex, DynamicModel model, PlayerContextCash cash, FSM fsm)
        {
            // Reads the Plinko context stored under this player's indexed field, so it must
            // already be stored there when this runs.
            return new PlayerContextStatsPlinko(playerIndex, model, cash, Model.Get<PlayerContextPlinko>(CommonUtils.Field(playerIndex, nameof(PlayerContextPlinko))), fsm);
        }

        protected override void CreateContexts(int playerIndex, DynamicModel model, FSM fsm)
        {
            // Stored before calling base, so the per-player Plinko context is in the model while
            // the base setup continues.
            model.Set(CommonUtils.Field(playerIndex, nameof(PlayerContextPlinko)), new PlayerContextPlinko(playerIndex, model));
            base.CreateContexts(playerIndex, model, fsm);
        }

        private void SetupIndexed()
        {
            GetComponentsInChildren(includeInactive: true, _indexedSubscribers);
        }

        protected override void SetIndexToComponents()
        {
            foreach (var indexed in _indexedSubscribers) indexed.Index = Index;
            // Setting the index also sets the panel-visible flag, which covers the case where
            // OnPanelEnabled skipped it because no positive index had been set yet.
            UpdatePanelVisualModelData();
        }

        protected void OnGameEvent(MwGameEvent ev)
        {
            Fsm?.Invoke("OnGameEvent", ev);
        }

        protected void OnBetDefaultChanged()
        {
            var betDefault = Model.GetInt("BetDefault");
            // Only a change of value is handled, the first read only records it, and the machine
            // is told only when the value moves away from 0. For example, -1→5 records, 5→0
            // records, 0→10 invokes OnBetDefaultChanged, and 10→10 does nothing.
            if (betDefault != _lastBetDefault)
            {
                if (_lastBetDefault == -1)
                {
                    _lastBetDefault = betDefault;
                    return;
                }
                if (_lastBetDefault == 0)
                {
                    Fsm?.Invoke("OnBetDefaultChanged");
                }

                _lastBetDefault = betDefault;
            }
        }

        private void OnPanelEnabled()
        {
            // Indexes of zero or below do not set the flag here.
            if (Index <= 0) return;
            UpdatePanelVisualModelData();
        }

        protected void UpdatePanelVisualModelData()
        {
            Model.Set(CommonUtils.Field(Index, "PlayerPanelVisual"), true);
        }
        
        private void OnPanelDisabled()
        {
            // Unlike OnPanelEnabled, this path writes the flag without an index check, then tells
            // the machine the player disconnected.
            Model.Set(CommonUtils.Field(Index, "PlayerPanelVisual"), false);
            Fsm?.Invoke("OnPlayerDisconnected");
        }
    }

}
