/*
 * Base for classes that send requests through a game client. It stores the model and client passed
 * to its constructor and exposes them to subclasses, together with a shared "Internal" logger.
 */
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools;
using SolreTec.Common.Internal.Middleware;
using UnityEngine;
using log4net;
using UniRx;

namespace SolreTec.Common.Internal.Client
{
    public abstract class AGameClientRequester
    {
        private readonly ILog _log = LogManager.GetLogger("Internal");
        private IGameClient _gameClient;
        private DynamicModel _model;
        
        protected IGameClient Client => _gameClient;
        protected ILog Log => _log;
        protected DynamicModel Model => _model;
        
        public AGameClientRequester(DynamicModel model, IGameClient gameClient)
        {
            _model = model;
            _gameClient = gameClient;
        }
    }
}
