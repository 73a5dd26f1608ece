/*
 * Builds and drives one fruit-slot player seat. The constructor hooks lifecycle callbacks,
 * CreatePlayerFsm registers the seat's game states and risk mini-game states, and model events are
 * forwarded into them. Game status changes from the model are passed to the state machine by name.
 * Changes to the seat's PlayerStatus field are fanned out to the status subscribers collected on
 * Awake. Enabling and disabling the seat toggles its win tooltip and publishes its visibility
 * through the model and an event, so other components learn when a seat appears or disappears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FruitSlots._SRC.Data;
using FruitSlots._SRC.FSM_PlayerFruit.MiniGame;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Dissolves;
using org.ElvoMex.Core.FiniteStateMachine;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools;
using SolreTec.Common.Animations;
using SolreTec.Common.Device;
using SolreTec;
using SolreTec.SingleGameCommon.Players;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace FruitSlots._SRC.FSM_PlayerFruit
{
    public class FruitsPlayerMain : PlayerMain
    {
        [SerializeField] private RectTransform winTarget;
        [SerializeField] private TooltipsList _tooltipsList;
        /// <summary>
        /// Null until a state machine exists, so callers can read it before the seat is set up.
        /// </summary>
        public string StateName => Fsm?.CurrentStateName;

        private List<IFruitPlayerStatusSubscriber> _statusSubscribers;

        public FruitsPlayerMain()
        {
            // Subscribers are gathered on Awake so the list exists before OnPlayerStatusChanged
            // can fire after Bind.
            AddAwake(GetStateSubscribes);
            AddEnable(ActivateTooltip);
            AddDisable(DisableThis);
        }

        protected void GetStateSubscribes()
        {
            // Passing true includes inactive children, so hidden status widgets still receive
            // updates.
            _statusSubscribers = GetComponentsInChildren<IFruitPlayerStatusSubscriber>(true).ToList();
            _statusSubscribers.AddRange(GetComponents<IFruitPlayerStatusSubscriber>());
        }

        protected override void BindOnStart()
        {
            base.BindOnStart();
            
            this.AutoBind<EFruitGameStatus>("OnGameStatusChanged", OnGameStatusChanged);
        }

        protected override FSM CreatePlayerFsm(int playerIndex)
        {
            // Every state gets the same player index and shared model. The names they report
            // through StateName are the strings other states pass to Parent.Change, so a state is
            // reachable only if it is added here.
            FSM fsm = new FSM();

            fsm.Add(new SPInitFruit(playerIndex, org.ElvoMex.Core.Settings.Model));
            fsm.Add(new SPReadyFruit(playerIndex, org.ElvoMex.Core.Settings.Model));
            fsm.Add(new SPErrorFruit(playerIndex, org.ElvoMex.Core.Settings.Model));
            fsm.Add(new SPBetReadyFruit(playerIndex, org.ElvoMex.Core.Settings.Model));
            fsm.Add(new SPBetRoundNext(playerIndex, org.ElvoMex.Core.Settings.Model));
            fsm.Add(new SPPlayFruit(playerIndex, org.ElvoMex.Core.Settings.Model));
            fsm.Add(new SPLoseFruit(playerIndex, org.ElvoMex.Core.Settings.Model));
            fsm.Add(new SPWin(playerIndex, org.ElvoMex.Core.Settings.Model));
            //мини-игра
            fsm.Add(new SPRiskReady(playerIndex, org.ElvoMex.Core.Settings.Model));
            fsm.Add(new SPRiskWait(playerIndex, org.ElvoMex.Core.Settings.Model));
            fsm.Add(new SPRiskResult(playerIndex, org.ElvoMex.Core.Settings.Model));
            fsm.Add(new SPRiskLose(playerIndex, org.ElvoMex.Core.Settings.Model));
            fsm.Add(new SPRiskWin(playerIndex, org.ElvoMex.Core.Settings.Model));

            return fsm;
        }

        protected override void SetIndexToComponents()
        {
            base.SetIndexToComponents();

            // Runs again once the index is assigned, because on enable the index may still be zero
            // and ActivateTooltip would have returned early.
            ActivateTooltip();
        }

        protected override void Bind()
        {
            base.Bind();

            // The subscription key is built from the seat index, and Unbind must build the
            // identical key to remove it.
            Model.EventManager.Bind(Constants.OnChanged(CommonUtils.Field(Index, "PlayerStatus")), OnPlayerStatusChanged);
        }

        protected override void Unbind()
        {
            base.Unbind();

            Model.EventManager.UnBind(Constants.OnChanged(CommonUtils.Field(Index, "PlayerStatus")), OnPlayerStatusChanged);
        }

        private void OnGameStatusChanged(EFruitGameStatus fruitGameStatus)
        {
            Fsm.Invoke("OnGameStatusChanged", fruitGameStatus);
        }

        private void OnPlayerStatusChanged()
        {
            // Falls back to Unknown when the field has not been set yet.
            var status = Model.Get(CommonUtils.Field(Index, "PlayerStatus"), EFruitPlayerStatus.Unknown);
            _statusSubscribers.ForEach(s =>
            {
                s.SetPlayerStatus(status);
            });
        }

        private void ActivateTooltip()
        {
            // A seat without a positive index gets no tooltip and no visibility entry.
            if (Index <= 0)
            {
                return;
            }

            _tooltipsList.GetTooltip(Index).Initialize(Index, winTarget);
            _tooltipsList.RefreshList();

            // For index 3 this writes P3PlayerVisible, the same key that DisableThis sets to
            // false.
            Model.Set(string.Format("P{0}PlayerVisible", Index), true);
            Model.EventManager.Invoke("OnChangePlayerVisible", Index, true);
        }

        private void DisableThis()
        {
            _tooltipsList.GetTooltip(Index).Disable();
            _tooltipsList.RefreshList();
            
            Model.Set(string.Format("P{0}PlayerVisible", Index), false);
            Model.EventManager.Invoke("OnChangePlayerVisible", Index, false);

        }
    }
}
