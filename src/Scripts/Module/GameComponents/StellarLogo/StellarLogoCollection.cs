/*
 * Asset that maps game types to logo sprites through a serialized list of pairs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SolreTec.Common.GameComponents.StellarLogo
{
    [CreateAssetMenu(menuName = "Stellar/LogoCollection", fileName = "LogoCollection")]
    public class StellarLogoCollection : ScriptableObject
    {
        [SerializeField]
        private List<StellarLogoData> _logoCollection;

        public Sprite GetLogo(EGameType gameType)
        {
            // The first entry with the game type wins; when none is found the sprite is null.
            return _logoCollection.FirstOrDefault(data => data.GameType == gameType)?.GameLogo;
        }
    }

    /// <summary>
    /// One inspector-edited entry pairing a game type with its logo.
    /// </summary>
    [System.Serializable]
    public class StellarLogoData
    {
        [SerializeField]
        private EGameType _gameType;
        public EGameType GameType => _gameType;

        [SerializeField]
        private Sprite _gameLogo;
        public Sprite GameLogo => _gameLogo;
    }
}
