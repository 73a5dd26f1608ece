/*
 * Forwards game events from a response to the model's event manager as OnGameEvent, one call per
 * event in list order. Jackpot and GlobalJackpot events are not forwarded at all, and a null event
 * list does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core.Model;
using SolreTec.Common.GameComponents.GameEvent;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Internal.Models;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Client
{
    public class EventResponseHandlerModule : AResponseHandlerModule
    {
        public EventResponseHandlerModule(DynamicModel model, int order) : base(model, order)
        {
        }
        
        public override void ResponseHandle(MwResponse clientResponse)
        {
            HandleEvents(clientResponse.GameEvents);
        }

        protected virtual void HandleEvents(List<MwGameEvent> gameEvent)
        {
            if (gameEvent == null)
            {
                return;
            }

            foreach (var ev in gameEvent)
            {
                if(ev.Type != EGameEventType.Jackpot &&
                   ev.Type != EGameEventType.GlobalJackpot)
                {
                    // TakeEvent is left out of the info log but is still forwarded below.
                    if (ev.Type != EGameEventType.TakeEvent)
                    {
                        Log.Info($"<color=green>OnEventGame:</color> {ev}");
                    }

                    if (ev.Type == EGameEventType.Jackpot ||
                        ev.Type == EGameEventType.GlobalJackpot)
                    {
                        if (string.IsNullOrEmpty(ev.EventName))
                        {
                            var jackpots = Model.Get<List<PEventJackpot>>("Jackpots", null);
                            if (jackpots != null)
                            {
                                var jp = jackpots.FirstOrDefault(x => (long)x.JackpotId == ev.AdditionalId);
                                if (jp != null && jp != null) ev.EventName = jp.JackpotName;
                            }
                        }
                    }

                    // Listeners registered under OnGameEvent receive the event object itself.
                    Model.EventManager.Invoke("OnGameEvent", ev);
                }
            }
        }
    }
}
