/*
 * Single-player container that publishes a player count of one and the active index list [1]. It
 * then polls the global "PlayersDevices" list and passes the device with player index 1 to its
 * panel.
 */
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using SolreTec.Common.Device;
using UnityEngine;

namespace SolreTec.SingleGameCommon.Players
{
    public class PlayerContainerSingle : MonoBehaviourTool
    {
        [SerializeField] private PlayerMain _player;

        private const int PLAYER_INDEX = 1;
        
        private List<int> _activePlayerIndexes;

        public PlayerContainerSingle()
        {
            _activePlayerIndexes = new List<int> { PLAYER_INDEX };
            AddStart(StartThis);
            AddLoop(OnPlayersDevicesChanged, 0.5f, 0.2f);
        }

        private void StartThis()
        {
            // The count is written to both the local and the global model.
            Model.Set("PlayersCount", 1);
            Settings.GlobalModel.Set("PlayersCount", 1);
            
            Model.Set("ActivePlayerIndexes", _activePlayerIndexes);
            Model.Set("PlayersCountActive", _activePlayerIndexes.Count);
        }

        public void OnPlayersDevicesChanged()
        {
            APlayerDevice device = 
                Settings.GlobalModel.Get<List<APlayerDevice>>("PlayersDevices", new List<APlayerDevice>())
                .FirstOrDefault(x => x.PlayerIndex == PLAYER_INDEX);

            // Without a matching device the panel keeps its last data and is not reset.
            if (device == null)
            {
                return;
            }
            
            _player.UpdateDeviceData(device.PlayerIndex, device);
        }
    }
}
