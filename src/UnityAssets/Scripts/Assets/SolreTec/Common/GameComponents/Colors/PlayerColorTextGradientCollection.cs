/*
 * ScriptableObject asset that maps player colors to TextMeshPro vertex gradients. Awake fills a
 * missing or empty list with an all-white gradient for every color, with None last. Lookups turn
 * the player index into a color through DeviceUtils.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using TMPro;
using SolreTec.Common.Device;

namespace SolreTec.Common.GameComponents.Colors
{
    [CreateAssetMenu(menuName = "ZalmeNo/Players/PlayerColorTextGradientCollection", fileName = "PlayerColorTextGradientCollection")]
    public class PlayerColorTextGradientCollection : ScriptableObject
    {
        [SerializeField] private List<PlayerColorData<VertexGradient>> _items;

        /// <summary>
        /// Field initializers run before Awake, so this all-white gradient is ready for filling the
        /// list and also serves as the fallback.
        /// </summary>
        private VertexGradient _defaultGradient = new VertexGradient(Color.white, Color.white, Color.white, Color.white);

        public void Awake()
        {
            if (_items is { Count: > 0 })
                return;

            _items = new List<PlayerColorData<VertexGradient>>();
            foreach (var value in Enum.GetValues(typeof(EPlayerColor)))
            {
                var color = (EPlayerColor) value;
                if (color == EPlayerColor.None)
                    continue;
                _items.Add(new PlayerColorData<VertexGradient>(color, _defaultGradient));
            }
            _items.Add(new PlayerColorData<VertexGradient>(EPlayerColor.None, _defaultGradient));
        }

        public VertexGradient GetGradient(int playerIndex)
        {
        	var result = _items.FirstOrDefault(c => c.Type == DeviceUtils.GetPlayerColorAtIndex(playerIndex));
        	// Falls back to all white when no entry matches the player's color.
        	return result?.Data ?? _defaultGradient;
        }
    }
}
