/*
 * Sets up a WebGL build in which InitLight, InitAll and InitGameSettings do nothing. The text
 * service is the web one, seeded with the inspector's debug language, and the token service starts
 * with an empty token.
 */
using System;
using Google.Protobuf;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.CustomPlatform;
using org.ElvoMex.Tools.TextLang;
using SolreTec.Common.RenriVio;
using UnityEngine;

namespace SolreTec.Common.CustomPlatform
{
    // The start of a WebGL build: the language from the page address; the token comes with the
    // debug token or later through HardSetToken (DebugDataWeb2).
    [Serializable]
    public class StartupWebModule : IStartupModule
    {
        /// <summary>
        /// Set in the inspector and handed to InitTextServiceWeb.
        /// </summary>
        [SerializeField] private string _debugLang;

        [SerializeField] private GamePrefabsHolder _gamePrefabsHolder = new GamePrefabsHolder();

        public InitTextService CreateInitTextService()
        {
            return new InitTextServiceWeb(_debugLang);
        }

        public void InitLight()
        {
        }

        public GamePrefabsHolder GetGamePrefabsHolder()
        {
            return _gamePrefabsHolder;
        }

        public void InitAll()
        {
        }

        public void InitGameSettings()
        {
        }

        public ITokenService GetTokenService(string debugToken)
        {
            // Unlike the desktop module there is no device key here, so a null or empty debug
            // token leaves the token empty.
            var tokenService = new TokenService(ByteString.Empty);
            if (!string.IsNullOrEmpty(debugToken))
            {
                tokenService.HardSetToken(debugToken);
            }
            return tokenService;
        }
    }
}
