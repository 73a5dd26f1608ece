/*
 * Passes each middleware response through an ordered list of handler modules that share one model.
 * The constructor builds the list once. The built-in modules get orders 0, 1 and 2, and the
 * caller's modules are appended. The whole list is then sorted by Order, so a caller module with
 * an Order below 2 runs before some built-ins.
 */
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core.Model;
using SolreTec.Common.Internal.Middleware;

namespace SolreTec.Common.Internal.Client
{
    public class ResponseHandler
    {
        private readonly DynamicModel _model;
        private readonly List<AResponseHandlerModule> _modules = new List<AResponseHandlerModule>();

        // The lobby's games config is always handled (the launcher picks the lobby or a game from it);
        // withCommonModules adds balances and game events.
        public ResponseHandler(DynamicModel model, bool withCommonModules = false, List<AResponseHandlerModule> modules = null)
        {
            _model = model;

            if (withCommonModules)
            {
                _modules.Add(new BalanceResponseHandlerModule(model, 0));
                _modules.Add(new EventResponseHandlerModule(model, 1));
            }

            _modules.Add(new GamesConfigResponseHandlerModule(model, 2));

            if (modules != null)
            {
                _modules.AddRange(modules);
            }

            // OrderBy is a stable sort, so modules with equal Order keep the order they were added
            // in.
            _modules = _modules.OrderBy(m => m.Order).ToList();
        }

        public void ResponseHandle(MwResponse response)
        {
            // Jackpots are written to the model before any module runs.
            if (response.Jackpots != null)
            {
                _model.Set("Jackpots", response.Jackpots.Jackpots.ToList());
            }

            foreach (var module in _modules)
            {
                module.ResponseHandle(response);
            }
        }
    }
}
