/*
 * Pairs a GameInfo with internal data that starts as the asset's own. SetInternalData can replace
 * that data later without touching the asset.
 */
using SolreTec.Common.Internal.Client;

namespace SolreTec.Lobby {
    public class GameServiceData {
        public GameInfo GameInfo { get; }

        public GameInternalData InternalData { get; private set; }

        // As GamesService looks games up from the lobby state: "{module}_{old}".
        public string Key => $"{GameInfo.InternalData.WebGameModule}_{GameInfo.InternalData.IsOldClient}";

        public GameServiceData(GameInfo gameInfo) {
            GameInfo = gameInfo;
            InternalData = gameInfo.InternalData;
        }

        /// <summary>
        /// Key still reads the asset's InternalData, so replacing the data here does not change the
        /// key.
        /// </summary>
        public void SetInternalData(GameInternalData internalData) {
            InternalData = internalData;
        }
    }
}
