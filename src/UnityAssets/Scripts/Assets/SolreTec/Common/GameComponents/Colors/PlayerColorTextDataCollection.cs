/*
 * ScriptableObject asset that maps player colors to text, looked up by color, player index or
 * device. There is no Awake filling here, so entries come only from the asset.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using SolreTec.Common.Device;

namespace SolreTec.Common.GameComponents.Colors
{
    [CreateAssetMenu(menuName = "ZalmeNo/Players/PlayerColorTextDataCollection", fileName = "PlayerColorTextDataCollection")]
    public class PlayerColorTextDataCollection : ScriptableObject
    {
        [SerializeField] private List<PlayerColorData<string>> _items;

        public string GetText(EPlayerColor colorType)
        {
        	var result = _items.FirstOrDefault(c => c.Type == colorType);
        	// A missing entry and a null text both come back as an empty string, as does a null
        	// device.
        	return result?.Data ?? string.Empty;
        }
        
        public string GetText(int playerIndex)
        {
            return GetText(DeviceUtils.GetPlayerColorAtIndex(playerIndex));
        }
        
        public string GetText(APlayerDevice device)
        {
            if (device != null)
            {
                return GetText(device.PlayerIndex);
            }

            return string.Empty;
        }
    }
}
