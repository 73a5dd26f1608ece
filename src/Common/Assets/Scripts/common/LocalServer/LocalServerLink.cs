using System;

namespace SolreTec.Common.Internal.LocalServer
{
    // The local server of the scene that a local client talks to, with the client's handler
    // attached to its pushes; it follows the server when the scene's server object changes.
    internal sealed class LocalServerLink<TServer, TEvent> where TServer : ALocalServer<TEvent>
    {
        private readonly Action<TEvent> _onEvent;
        private TServer _server;

        public LocalServerLink(Action<TEvent> onEvent)
        {
            _onEvent = onEvent;
        }

        public TServer Find()
        {
            // Looked up on every call, so a server object replaced in the scene is picked up and
            // the handler moves from the old one to it.
            Set(UnityEngine.Object.FindObjectOfType<TServer>());
            return _server;
        }

        /// <summary>
        /// Detaches the handler from the current server so it gets no more pushes.
        /// </summary>
        public void Release() => Set(null);

        private void Set(TServer server)
        {
            // Same server: returning here keeps the handler from being attached twice.
            if (server == _server)
            {
                return;
            }

            if (_server != null)
            {
                _server.OnReceiveEvent -= _onEvent;
            }

            _server = server;

            if (_server != null)
            {
                _server.OnReceiveEvent += _onEvent;
            }
        }
    }
}
