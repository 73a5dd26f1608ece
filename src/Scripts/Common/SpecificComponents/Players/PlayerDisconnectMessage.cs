/*
 * Holds a player's disconnect overlay and text, tracks whether it is shown, and records the local
 * time of each call that marks the player connected.
 */
using System;
using org.ElvoMex.Core.Translation;
using SolreTec.Common.Device;
using UnityEngine;

namespace SolreTec.SingleGameCommon.Players
{
    [Serializable]
    public class PlayerDisconnectMessage
    {
        [SerializeField] private GameObject _disconnectMessage;
        [SerializeField] private TMPro.TMP_Text _tDisconnectMessage;
        private bool _disconnected;

        public DateTime LastConnectTime { get; protected set; }
        public bool DisconnectVisible => _disconnected;

        public void Init(int index)
        {
            // The text is the translated "app.game.unplugged" entry formatted with the player
            // index.
            _tDisconnectMessage.text = Text.Get("app.game.unplugged", index);
        }

        public void PlayerDeviceUpdate(APlayerDevice device)
        {
            SetDisconnect(!device.IsConnected);
        }

        public void SetDisconnect(bool active)
        {
            _disconnected = active;
            _disconnectMessage.SetActive(active);
            
            // PlayerList compares this time with its hide delay to decide when to hide the panel.
            if (_disconnected == false)
                LastConnectTime = DateTime.Now;
        }
    }
}
