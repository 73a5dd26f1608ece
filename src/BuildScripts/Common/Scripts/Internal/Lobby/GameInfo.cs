/*
 * A ScriptableObject asset that describes one game for the lobby: its type, scene, internal client
 * data, player limit, an optional external app path, and the lobby icon and logo layout. Values
 * are set in the inspector through serialized private fields and exposed read-only.
 */
using System;
using System.IO;
using SolreTec.Common.Internal.Client;
using UnityEngine;

namespace SolreTec.Lobby {
    [CreateAssetMenu(menuName = "Stellar/GameInfo", fileName = "GameInfo")]
    public class GameInfo : ScriptableObject {
        [SerializeField] private EGameType _gameType;
        [SerializeField] private string _sceneName;
        [SerializeField] private GameInternalData _internalData = new GameInternalData();
        [SerializeField] private int _maxPlayers;
        [SerializeField] private bool _isExternalApp;
        [SerializeField] private string _externalPathApp;
        [SerializeField] private GameLobbyData _lobbyData = new GameLobbyData();

        public EGameType GameType => _gameType;
        public string SceneName => _sceneName;
        public GameInternalData InternalData => _internalData;
        // 0 or less: any number of players.
        public int MaxPlayers => _maxPlayers;
        public bool IsExternalApp => _isExternalApp;
        public string ExternalPathApp => _externalPathApp;
        /// <summary>
        /// Checks the disk on every read. It is false when the path is empty or the file is
        /// missing.
        /// </summary>
        public bool IsExternalAppAvailable => File.Exists(_externalPathApp);
        public GameLobbyData LobbyData => _lobbyData;

        [Serializable]
        public class GameLobbyData {
            [SerializeField] private Sprite _icon;
            [SerializeField] private Sprite _logo;
            /// <summary>
            /// Defaults to scale one, so a new asset shows the logo at its own size.
            /// </summary>
            [SerializeField] private Vector3 _logoScale = Vector3.one;
            [SerializeField] private Vector3 _logoLocalPosition;

            public Sprite Icon => _icon;
            public Sprite Logo => _logo;
            public Vector3 LogoScale => _logoScale;
            public Vector3 LogoLocalPosition => _logoLocalPosition;
        }
    }
}
