/*
 * Player panel that owns a per-player FSM and routes that player's button events into it. On an
 * index change, UpdateDeviceData unbinds the old input event and creates or reuses the FSM for the
 * new index. It then resets the game stats, hands the index to indexed child components and binds
 * the new input event. On every call it writes the player's disconnected flag. The FSM is ticked
 * each frame and started through Path once its contexts exist.
 */
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools;
using SolreTec.Common.Device;
using SolreTec.Common.SingleGames;
using SolreTec.Common.Tools.Indexing;
using SolreTec.GameStats;
using UnityEngine;

namespace SolreTec.SingleGameCommon.Players
{
    public abstract class PlayerMain : APlayerMainBase
    {
        protected abstract FSM CreatePlayerFsm(int playerIndex);
        private FSM _fsm;
        protected override FSM Fsm => _fsm; 

        protected PlayerMain()
        {
            AddUpdate(UpdateFsm);
            AddDestroy(DestroyThis);
        }

        protected void UpdateFsm()
        {
            // Null until the first index change creates the FSM.
            _fsm?.DoUpdate(Time.deltaTime);
        }

        protected void DestroyThis()
        {
            Unbind();
        }

        public override void UpdateDeviceData(int index, APlayerDevice device = null)
        {
            // Index starts at 0, so the first call with a positive index sets the panel up; a call
            // with index 0 changes nothing here.
            if (index != Index)
            {
                // Unbind runs before Index changes, so it removes the handler registered under the
                // old index.
                Unbind();

                InitFsm(index);
                Model.Set(CommonUtils.Field(index, "GameStats"), new SolreTec.GameStats.GameStats());
                Index = index;
                SetIndexToComponents();
                Bind();
            }

            // A missing device counts as connected: null gives false, and a device with
            // IsConnected false gives true.
            Model.Set(CommonUtils.Field(index, "PlayerDisconnected"), !(device?.IsConnected ?? true));
        }

        protected virtual void InitFsm(int playerIndex)
        {
            List<FSM> fsm = Model.GetList("playerfsms", new List<FSM>());
            // Takes this panel's previous FSM out of the shared list before adding the new one.
            fsm.Remove(_fsm);

            // CreatePlayerFsm runs even when an FSM is already stored for this index, because the
            // fallback argument is evaluated before Get.
            _fsm = Model.Get(CommonUtils.Field(playerIndex, "PlayerFsm"), CreatePlayerFsm(playerIndex));
            _fsm.Name = $"Player{playerIndex}";
            fsm.Add(_fsm);

            Model.Set(CommonUtils.Field(playerIndex, "PlayerFsm"), _fsm);
            // The shared list is changed in place, so it is refreshed after being stored.
            Model.SilentSet("playerfsms", fsm);
            Model.Refresh("playerfsms");
            
            CreateContexts(playerIndex, Model, _fsm);
            // Stops the current Path and queues StartFsm, which starts the FSM in "Init".
            Path.StopPath();
            Path.Action(StartFsm);
        }

        protected virtual void CreateContexts(int playerIndex, DynamicModel model, FSM fsm)
        {
            // The cash and input contexts are built first because the stats and bet-control
            // contexts take them.
            var cashContext = CreatePlayerContextCash(playerIndex, model);
            var inputContext = CreatePlayerContextInput(playerIndex, model);
            
            // Set contexts contexts
            model.Set(CommonUtils.Field(playerIndex, "PlayerContextCash"), cashContext);
            model.Set(CommonUtils.Field(playerIndex, "PlayerContextInput"), inputContext);
            
            model.Set(CommonUtils.Field(playerIndex, "PlayerContextStats"), CreatePlayerContextStats(playerIndex, model, cashContext, fsm));
            model.Set(CommonUtils.Field(playerIndex, "PlayerContextBetControl"), CreatePlayerContextBetControl(playerIndex, model, cashContext, inputContext));
        }

        protected virtual PlayerContextCash CreatePlayerContextCash(int playerIndex, DynamicModel model)
        {
            return new PlayerContextCash(playerIndex, model, false);
        }
        
        protected virtual PlayerContextInput CreatePlayerContextInput(int playerIndex, DynamicModel model)
        {
            return new PlayerContextInput(playerIndex, model, false);
        }

        protected virtual PlayerContextStats CreatePlayerContextStats(int playerIndex, DynamicModel model, PlayerContextCash cash, FSM fsm)
        {
            return new PlayerContextStats(playerIndex, model, cash, false);
        }
        
        protected virtual PlayerContextBetControl CreatePlayerContextBetControl(int playerIndex, DynamicModel model, PlayerContextCash cash, PlayerContextInput input)
        {
            return new PlayerContextBetControl(playerIndex, model, cash, input, false);
        }

        protected virtual void StartFsm()
        {
            _fsm.Start("Init");
        }

        protected virtual void Unbind()
        {
            if (Index <= 0)
                return;
            
            // The event name uses the index, for example "OnP3DeviceBtn" for index 3; an index of
            // 0 or below binds nothing.
            Model.EventManager.UnBind<ECustomInputCode, bool>(string.Format("OnP{0}DeviceBtn", Index), OnDeviceEvent);
        }

        protected virtual void Bind()
        {
            if (Index <= 0)
                return;

           Model.EventManager.Bind<ECustomInputCode, bool>(string.Format("OnP{0}DeviceBtn", Index), OnDeviceEvent);
        }

        protected virtual void SetIndexToComponents()
        {
            // Includes inactive children.
            foreach (var component in GetComponentsInChildren(typeof(IIndexed), true))
            {
                IIndexed indexed = component as IIndexed;
                if (indexed != null)
                    indexed.Index = Index;
            }
        }

        private void OnDeviceEvent(ECustomInputCode key, bool value)
        {
            _fsm.Invoke("OnDeviceEvent", key, value);
        }
    }
}
