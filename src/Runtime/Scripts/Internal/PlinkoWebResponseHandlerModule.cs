/*
 * Records jackpot, global jackpot and final-bonus events in the per-place last-bets list kept in
 * the model. Other event types, and places with no list in the model, are skipped. Each entry goes
 * to the front with zero bet and payout and the event amount as profit. The list is trimmed to 20
 * entries, and the model field is refreshed.
 */
using System;
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using SolreTec.Common.GameComponents.GameEvent;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Plinko.Data;

namespace SolreTec.Plinko.Internal {
    public class PlinkoWebResponseHandlerModule : AResponseHandlerModule {
        public PlinkoWebResponseHandlerModule(DynamicModel model, int order) : base(model, order) { }

        public override void ResponseHandle(MwResponse clientResponse) {
            HandleEvents(clientResponse.GameEvents);
        }
        
        protected virtual void HandleEvents(List<MwGameEvent> gameEvent) {
            if(gameEvent == null) { return; }
            foreach (var evt in gameEvent) {
                if (evt.Type == EGameEventType.Jackpot 
                    || evt.Type == EGameEventType.GlobalJackpot 
                    || evt.Type == EGameEventType.FinalBonus) {
                    // The model key combines the event's place with "LastBets", so each place
                    // keeps its own list.
                    List<LastBetStatisticalData> lastBets = Model.Get<List<LastBetStatisticalData>>(CommonUtils.Field(evt.Place, "LastBets"));
                    if (lastBets != null) {
                        LastBetStatisticalData data = new() {
                            Guid = Guid.NewGuid(),
                            Time = DateTime.Now,
                            Type = evt.Type switch {
                                EGameEventType.Jackpot => ELastBetDataType.JP,
                                EGameEventType.GlobalJackpot => ELastBetDataType.GLOBAL_JP,
                                EGameEventType.FinalBonus => ELastBetDataType.FINAL,
                                _ => ELastBetDataType.BET,
                            },
                            Bet = 0,
                            OnEnd = false,
                            PayKf = 0,
                            Profit = evt.Amount,
                        };
                            
                        // Newest entries come first. For example, a full list of 20 grows to 21
                        // here, and the loop then removes the last, oldest entry.
                        lastBets.Insert(0, data);
                        while (lastBets.Count > 20) {
                            lastBets.RemoveAt(lastBets.Count-1);
                        }
                            
                        // The list is changed in place rather than replaced, so Refresh is what
                        // tells the model that this field changed.
                        Model.Refresh(CommonUtils.Field(evt.Place, "LastBets"));
                    }
                }
            }
        }
    }
}
