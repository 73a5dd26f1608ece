/*
 * Unity player component for the piggy game that builds each player's state machine and per-player
 * model contexts, then turns lifecycle and model notifications into named FSM events. BindOnStart
 * routes game events and default-bet changes to the FSM, while enable and disable toggle the
 * player's panel-visual flag. Child IIndexed components are gathered at awake and receive this
 * player's Index whenever it is assigned.
 */
using System;
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using UnityEngine;

using SolreTec.Piggy.Internal;
using SolreTec.Common.Internal;
using SolreTec.Common.Internal.Animation;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Device;
using SolreTec.Common.Utils;
using SolreTec.Common.Device.Connection;
using SolreTec.Common.SingleGames;
using SolreTec.Common.Tools.Indexing;
using SolreTec.SingleGameCommon.Players;
using org.ElvoMex.Core.Model;

namespace SolreTec.Piggy.Players
{
    public abstract class APiggyPlayer : PlayerMain
    {
        /// <summary>
        /// Filled once in SetupIndexed and stays empty until awake has run, so SetIndexToComponents
        /// called before then only updates the panel flag.
        /// </summary>
        private List<IIndexed> _indexedSubscribers = new List<IIndexed>();

        /// <summary>
        /// -1 marks that no default bet has been read yet, so the first OnBetDefaultChanged only
        /// records the value.
        /// </summary>
        protected int _lastBetDefault = -1;


        public APiggyPlayer()
        {
            AddAwake(SetupIndexed);
            AddEnable(OnPanelEnabled);
            AddDisable(OnPanelDisabled);
        }

        #region Bind/Unbind

        protected override void BindOnStart()
        {
            base.BindOnStart();
            this.AutoBind<MwGameEvent>(nameof(OnGameEvent), OnGameEvent);
            AutoBind(nameof(OnBetDefaultChanged), OnBetDefaultChanged);
        }

        #endregion Bind/Unbind

        /// <summary>
        /// All six states share the same player index and Settings.Model.
        /// </summary>
        protected override FSM CreatePlayerFsm(int playerIndex)
        {
            FSM fsm = new FSM();

            fsm.Add(new SPPiggyInit(playerIndex, Settings.Model));
            fsm.Add(new SPPiggyPlay(playerIndex, Settings.Model));
            fsm.Add(new SPPiggyRequestHit(playerIndex, Settings.Model));
            fsm.Add(new SPPiggyRequestTakeBankBreak(playerIndex, Settings.Model));
            fsm.Add(new SPPiggyEndGame(playerIndex, Settings.Model));
            fsm.Add(new SPPiggyError(playerIndex, Settings.Model));

            return fsm;
        }

        protected override PlayerContextStats CreatePlayerContextStats(int playerIndex, DynamicModel model, PlayerContextCash cash, FSM fsm)
        {
            return new PlayerContextStatsPiggy(playerIndex, model, cash, Model.Get<PlayerContextPiggy>(CommonUtils.Field(playerIndex, "PlayerContextPiggy")), fsm);
        }

        protected override void CreateContexts(int playerIndex, DynamicModel model, FSM fsm)
        {
            // Stored before the base call so the lookup of this same field in
            // CreatePlayerContextStats can find it if the base creates the stats.
            model.Set(CommonUtils.Field(playerIndex, "PlayerContextPiggy"), new PlayerContextPiggy(playerIndex, model));
            base.CreateContexts(playerIndex, model, fsm);
        }

        #region IIndexed

        private void SetupIndexed()
        {
            // The true argument includes inactive children, and Unity fills the existing list
            // instead of returning a new one.
            GetComponentsInChildren<IIndexed>(true, _indexedSubscribers);
        }

        protected override void SetIndexToComponents()
        {
            foreach (var indexed in _indexedSubscribers)
            {
                indexed.Index = Index;
            }
            UpdatePanelVisualModelData();
        }

        #endregion IIndexed

        #region Events

        protected void OnGameEvent(MwGameEvent ev)
        {
            Fsm?.Invoke(nameof(OnGameEvent), ev);
        }

        protected void OnBetDefaultChanged()
        {
            int TestBetDefault = Model.GetInt("BetDefault", 0);

            // Example: stored 0 and model now 5 raises the FSM event and stores 5; stored 5 and
            // model now 0 only stores 0; equal values do nothing.
            if (TestBetDefault != _lastBetDefault)
            {
                if (_lastBetDefault == -1)
                {
                    _lastBetDefault = TestBetDefault;
                    return;
                }
                // Only a change away from 0 is forwarded to the FSM; changes between non-zero
                // values are just recorded.
                if (_lastBetDefault == 0)
                {
                    Fsm?.Invoke(nameof(OnBetDefaultChanged));
                }

                _lastBetDefault = TestBetDefault;
            }
        }

        #region PanelVisual

        private void OnPanelEnabled()
        {
            // Skips non-positive indexes; the flag is then set only when SetIndexToComponents
            // runs.
            if (Index <= 0)
            {
                return;
            }
            UpdatePanelVisualModelData();
        }

        protected void UpdatePanelVisualModelData()
        {
            Model.Set(CommonUtils.Field(Index, "PlayerPanelVisual"), true);
        }

        private void OnPanelDisabled()
        {
            Model.Set(CommonUtils.Field(Index, "PlayerPanelVisual"), false);
            // Unlike enabling, disabling has no index check: the flag is cleared and the FSM gets
            // "OnPlayerDisconnected" for any Index.
            Fsm?.Invoke("OnPlayerDisconnected");
        }

        #endregion PanelVisual

        #endregion Events
    }
}
