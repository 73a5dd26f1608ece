using System;
using UnityEngine;

namespace SolreTec.Common.Internal.Client
{
    [Serializable]
    public class GameInternalData
    {
        [SerializeField]
        private string _webGameModule;
        [SerializeField]
        private string _webGameSlug;
        [SerializeField]
        private bool _isOldClient;

        public string WebGameModule => _webGameModule;
        public string WebGameSlug => _webGameSlug;
        public bool IsOldClient => _isOldClient;

        public GameInternalData()
        {
            
        }

        public GameInternalData(string webGameModule, string webGameSlug, bool isOldClient = false)
        {
            _webGameModule = webGameModule;
            _webGameSlug = webGameSlug;
            _isOldClient = isOldClient;
        }
    }
}
