/*
 * Base for tests that run a game scene against the local web server with startup marked as done.
 * The constructor saves the global flags and internal data, switches on the local server, marks
 * startup finished, sets the current game data and adds a token and a client service when they are
 * missing. Objects made through Root are tracked, so Dispose destroys them, along with any client
 * service this instance created, and then restores the saved globals.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Google.Protobuf;
using org.ElvoMex.Tools;
using SolreTec;
using SolreTec.Common;
using SolreTec.Common.CustomPlatform;
using SolreTec.Common.Internal.Client;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Tests
{
    // A game scene set up as the start leaves it, playing against the code's local web server.
    public abstract class LocalServerGame : IDisposable
    {
        protected readonly List<GameObject> _roots = new List<GameObject>();
        /// <summary>
        /// Field initializers run before the constructor body, so these values are taken before
        /// World.Reset and the overrides below change them.
        /// </summary>
        private readonly bool _localServerWas = GlobalModelFields.LocalServerEnable;
        private readonly bool _initializedWas = Startup.IsInitializedAll;
        private readonly GameInternalData _internalDataWas = GlobalModelFields.Internal.CurrentInternalData;
        private readonly GameObject _clientService;

        protected LocalServerGame(string module, string slug)
        {
            World.Reset();
            // An existing folder is kept, so this only fills the folder in when none is set yet.
            Cfg.PathInfoFolder ??= Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));
            GlobalModelFields.LocalServerEnable = true;
            Startup.IsLightInitialized = Startup.IsInitializedAll = true;
            GlobalModelFields.Internal.CurrentInternalData = new GameInternalData(module, slug, false);
            GlobalModelFields.Services.TokenService ??= new TokenService(ByteString.CopyFrom(Guid.NewGuid().ToByteArray()));
            // A client service is created only when none exists, and only one made here is stored
            // in _clientService, so Dispose never destroys one it does not own.
            if (GlobalModelFields.Services.GameClientService == null)
            {
                _clientService = new GameObject("--GameClientService");
                GlobalModelFields.Services.GameClientService = _clientService.AddComponent<GameClientService>();
            }
        }

        protected GameObject Root(string name)
        {
            var go = new GameObject(name);
            _roots.Add(go);
            return go;
        }

        public void Dispose()
        {
            foreach (var root in _roots)
                Object.DestroyImmediate(root);
            if (_clientService != null)
                Object.DestroyImmediate(_clientService);
            // Restoring the values saved at construction keeps the overrides from leaking into the
            // tests that run next.
            GlobalModelFields.LocalServerEnable = _localServerWas;
            Startup.IsInitializedAll = _initializedWas;
            GlobalModelFields.Internal.CurrentInternalData = _internalDataWas;
        }
    }
}
