/*
 * ScriptableObject asset that maps player colors to UI particle components. When the list is
 * missing or empty, Awake fills it with a null entry for every color, with None last. A player
 * index or device is turned into a color through DeviceUtils, and the first matching entry is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Coffee.UIExtensions;

using SolreTec.Common.Device;

namespace SolreTec.Common.GameComponents.Colors
{
    [CreateAssetMenu(menuName = "ZalmeNo/Players/PlayerColorUIParticlesCollection", fileName = "PlayerColorUIParticlesCollection")]
    public class PlayerColorUIParticlesCollection : ScriptableObject
    {
        [SerializeField] private List<PlayerColorData<UIParticle>> _items;

        public void Awake()
        {
            if (_items is { Count: > 0 })
                return;

            _items = new List<PlayerColorData<UIParticle>>();
            foreach (var value in Enum.GetValues(typeof(EPlayerColor)))
            {
                var color = (EPlayerColor) value;
                if (color == EPlayerColor.None)
                    continue;
                _items.Add(new PlayerColorData<UIParticle>(color, null));
            }
            _items.Add(new PlayerColorData<UIParticle>(EPlayerColor.None, null));
        }

        public UIParticle GetParticle(int playerIndex)
        {
            return GetParticle(DeviceUtils.GetPlayerColorAtIndex(playerIndex));
        }

        public UIParticle GetParticle(EPlayerColor playerColor)
        {
            // Returns null when no entry has this color or the entry holds no particle.
            return _items.FirstOrDefault(c => c.Type == playerColor )?.Data;
        }

        public UIParticle GetParticle(APlayerDevice device, UIParticle def = null)
        {
            if (device != null)
            {
                return GetParticle(device.PlayerIndex);
            }

            // def covers only a null device; a device whose color has no particle still gets null.
            return def;
        }
    }
}
