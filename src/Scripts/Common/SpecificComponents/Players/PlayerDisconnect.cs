/*
 * Per-player binder that shows the disconnect message when the model field for its index marks the
 * player disconnected. Bind publishes the message object under the indexed
 * "PlayerComponentDisconnect" field, where PlayerList reads it. It also listens for changes to the
 * indexed "PlayerDisconnected" field, which PlayerMain.UpdateDeviceData writes.
 */
using org.ElvoMex.Tools;
using SolreTec.Common.Tools.Indexing;
using UnityEngine;

namespace SolreTec.SingleGameCommon.Players
{
    public class PlayerDisconnect : AIndexedBinder
    {
        [SerializeField] private PlayerDisconnectMessage _disconnectMessage;
        
        public PlayerDisconnectMessage DisconnectMessage => _disconnectMessage;
        
        public PlayerDisconnect()
        {
            AddAwake(AwakeThis);
        }
        
        protected void AwakeThis()
        {
            // Starts hidden until the first change arrives.
            DisconnectMessage.SetDisconnect(false);
        }
        
        protected override void Bind()
        {
            base.Bind();
            
            Model.Set(CommonUtils.Field(Index, "PlayerComponentDisconnect"), _disconnectMessage);
            _disconnectMessage.Init(Index);
            
            Model.EventManager.Bind(Constants.OnChanged(CommonUtils.Field(Index, "PlayerDisconnected")), OnPlayerDisconnectedChanged);
        }
        
        protected override void Unbind()
        {
            base.Unbind();
            // Unbinds using the same indexed name, so it must run while Index still holds the
            // bound value.
            Model.EventManager.UnBind(Constants.OnChanged(CommonUtils.Field(Index, "PlayerDisconnected")), OnPlayerDisconnectedChanged);
        }
        
        private void OnPlayerDisconnectedChanged()
        {
            bool disconnected = Model.GetBool(CommonUtils.Field(Index, "PlayerDisconnected"), false);
            DisconnectMessage.SetDisconnect(disconnected);
        }
    }
}
