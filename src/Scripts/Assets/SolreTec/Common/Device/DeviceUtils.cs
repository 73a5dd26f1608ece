/*
 * Shared table from player index to color. It must be assigned before any lookup, and an index
 * missing from it yields the enum's default value.
 */
using System.Collections.Generic;

namespace SolreTec.Common.Device
{
    public static class DeviceUtils
    {
        public static Dictionary<int, EPlayerColor> PlayerColors { get; set; }

        public static EPlayerColor GetPlayerColorAtIndex(int playerIndex)
        {
            PlayerColors.TryGetValue(playerIndex, out var eType);
            return eType;
        }
    }
}
