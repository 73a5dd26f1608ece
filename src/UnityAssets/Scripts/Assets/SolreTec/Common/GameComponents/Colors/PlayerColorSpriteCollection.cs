/*
 * ScriptableObject asset that maps player colors to sprites. Awake fills a missing or empty list
 * with one null-sprite entry per color, with None last, and leaves a populated list untouched.
 * Lookups turn a player index into a color through DeviceUtils and return the first matching
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using SolreTec.Common.Device;

namespace SolreTec.Common.GameComponents.Colors
{
    [CreateAssetMenu(menuName = "ZalmeNo/Players/PlayerColorSpriteCollection", fileName = "PlayerColorSpriteCollection")]
    public class PlayerColorSpriteCollection : ScriptableObject
    {
        [SerializeField] private List<PlayerColorData<Sprite>> _items;

        public void Awake()
        {
            if (_items is { Count: > 0 })
                return;

            _items = new List<PlayerColorData<Sprite>>();
            foreach (var value in Enum.GetValues(typeof(EPlayerColor)))
            {
                var color = (EPlayerColor) value;
                if (color == EPlayerColor.None)
                    continue;
                _items.Add(new PlayerColorData<Sprite>(color, null));
            }
            _items.Add(new PlayerColorData<Sprite>(EPlayerColor.None, null));
        }

        public Sprite GetSprite(int playerIndex)
        {
            var result = _items.FirstOrDefault(c => c.Type == DeviceUtils.GetPlayerColorAtIndex(playerIndex));
            // Null when no entry matches or the matching entry has no sprite.
            return result?.Data;
        }

        public Sprite GetSprite(APlayerDevice device, Sprite def = null)
        {
            if (device != null)
            {
                return GetSprite(device.PlayerIndex);
            }

            // def is used only for a null device, not when a device's lookup finds nothing.
            return def;
        }
    }
}
