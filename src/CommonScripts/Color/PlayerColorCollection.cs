/*
 * Keeps an editable table that pairs each player colour slot with a Unity Color, and looks up
 * colours by slot, by player index or by device. Awake fills the table with white entries only
 * when it is empty. Every lookup returns white when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;
using SolreTec.Common.Device;
using UnityEngine;

namespace SolreTec.Common.GameComponents.Colors
{
    [CreateAssetMenu(menuName = "ZalmeNo/Players/PlayerColorCollection", fileName = "PlayerColorCollection")]
    public class PlayerColorCollection : ScriptableObject
    {
        [SerializeField] private List<PlayerColorData<Color>> _items;

        public void Awake()
        {
            // A list that already has entries, such as values saved in the asset, is kept as it
            // is. Only a null or empty list is rebuilt.
            if (_items != null && _items.Count > 0)
            {
                return;
            }

            _items = new List<PlayerColorData<Color>>();

            foreach (var enumValue in System.Enum.GetValues(typeof(EPlayerColor)))
            {
                if ((EPlayerColor)enumValue == EPlayerColor.None) continue;
                
                _items.Add(new PlayerColorData<Color>((EPlayerColor) enumValue, Color.white));
            }
            
            // None is skipped inside the loop and added here instead, so in a freshly built list
            // it is the last entry.
            _items.Add(new PlayerColorData<Color>(EPlayerColor.None, Color.white));
        }

        public Color GetColor(EPlayerColor colorType)
        {
            // The first entry with a matching slot wins, so a later duplicate of that slot is
            // never read. If no entry matches, the result is white.
            return _items.FirstOrDefault(c => c.Type == colorType)?.Data ?? Color.white;
        }

        public Color GetColor(int playerIndex)
        {
            return GetColor(DeviceUtils.GetPlayerColorAtIndex(playerIndex));
        }

        public Color GetColor(APlayerDevice device)
        {
            // A null device gives white without asking DeviceUtils for a slot.
            return device != null ? GetColor(device.PlayerIndex) : Color.white;
        }
    }
}
