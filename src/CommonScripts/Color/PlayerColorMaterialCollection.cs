/*
 * Works like the colour table, but maps each slot to a Material. Awake fills an empty table with
 * null materials, so a slot that was never assigned returns null. Lookups turn a player index into
 * a slot through DeviceUtils. The device overload falls back to player 0's material.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using SolreTec.Common.Device;
using UnityEngine;

namespace SolreTec.Common.GameComponents.Colors
{
    [CreateAssetMenu(menuName = "ZalmeNo/Players/PlayerColorMaterialCollection", fileName = "PlayerColorMaterialCollection")]
    public class PlayerColorMaterialCollection : ScriptableObject
    {
        [SerializeField] private List<PlayerColorData<Material>> _items;

        public void Awake()
        {
            if (_items != null && _items.Count > 0)
            {
                return;
            }

            _items = new List<PlayerColorData<Material>>();
            foreach (var enumValue in System.Enum.GetValues(typeof(EPlayerColor)))
            {
                if ((EPlayerColor)enumValue == EPlayerColor.None) continue;
                
                _items.Add(new PlayerColorData<Material>((EPlayerColor) enumValue, null));
            }
            
            _items.Add(new PlayerColorData<Material>(EPlayerColor.None, null));
        }

        [CanBeNull]
        public Material GetMaterial(int playerIndex)
        {
            // The slot for playerIndex is worked out again for each entry that is compared. Null
            // comes back when no entry matches or when the matching entry has no material
            // assigned.
            return _items.FirstOrDefault(c => c.Type == DeviceUtils.GetPlayerColorAtIndex(playerIndex))?.Data;
        }

        public Material GetMaterial(APlayerDevice device)
        {
            // A null device counts as player 0. If that player's material is null, player 0's
            // material is tried instead, and it can also be null.
            var material = GetMaterial(device?.PlayerIndex ?? 0);
            return material ?? GetMaterial(0);
        }
    }
}
