/*
 * Queues game-event popups for one player seat and shows them one at a time. Events come in from
 * the OnGameEvent binding, filtered by the seat Index, and from the seat's lucky-bet event. Show
 * orders the queue: jackpots jump to the front, and cash movements merge into one net entry.
 * StartPopup is called from Show and from a repeating loop. It dequeues only when no path is
 * running and no popup object is active. It then scales the controller for the player count, shows
 * the popup whose type matches, and logs the event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Translation;
using SolreTec.Common.GameComponents.Stats;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Tools.Indexing;
using UnityEngine;

namespace SolreTec.Common.GameComponents.GameEvent.Popup
{
    public class PlayerPopupController : Binder, IIndexed
    {
        [SerializeField] private List<APlayerPopup> popups;

        [SerializeField] private float _scaleMinimum = 0.85f;

        /// <summary>
        /// Pending popups, oldest first apart from jackpots. When the queue is reordered or merged
        /// it is replaced with a new queue rather than edited in place.
        /// </summary>
        private Queue<PopupMessage> _popups = new Queue<PopupMessage>();

        /// <summary>
        /// The seat number. It filters incoming game events, chooses the seat-specific lucky-bet
        /// event, and is passed to each popup and log call.
        /// </summary>
        public int Index { get; set; }

        public PlayerPopupController()
        {
            AddStart(StartThis);
            AddDisable(DisableThis);
            
            // This repeating call starts the next queued popup after the current one has
            // deactivated itself. Without it, a popup refused by StartPopup would only start when
            // the next event arrives.
            AddLoop(StartPopup, 0.1f, 0.1f, ""); 
        }

        private void StartThis()
        {
            // All popups start inactive, so the active check in StartPopup does not block the
            // first event.
            popups.ForEach(p => { p.gameObject.SetActive(false); });

            this.AutoBind<MwGameEvent>("OnGameEvent", OnGameEvent);
            AutoBind(Index.Event("OnLuckyBetEvent"), OnLuckyBetEvent);
        }

        public void Show(EGameEventType type, string title, long value)
        {
            // Events that arrive while the component is disabled are dropped, not queued.
            if (!isActiveAndEnabled) return;
            
            switch (type)
            {
                case EGameEventType.Jackpot:
                case EGameEventType.GlobalJackpot:
                {
                    // Puts the jackpot at the front and keeps older entries in their order behind
                    // it. For example, a queue of [CashIn, FinalBonus] becomes [Jackpot, CashIn,
                    // FinalBonus].
                    var ongoing = _popups.ToList();
                    _popups = new Queue<PopupMessage>();
                    _popups.Enqueue(new PopupMessage(type, title, value));

                    foreach (var p in ongoing)
                    {
                        _popups.Enqueue(p);
                    }

                    break;
                }
                case EGameEventType.CashIn:
                case EGameEventType.CashOut:
                    _popups.Enqueue(new PopupMessage(type, title, value));

                    RefreshSameCashEvents();
                    break;

                case EGameEventType.FinalBonus:
                    _popups.Enqueue(new PopupMessage(type, title, value));
                    break;
                case EGameEventType.LuckyBet:
                    _popups.Enqueue(new PopupMessage(type, title, value));
                    break;
            }

            // Tries to show at once. StartPopup still refuses while a popup object is active.
            if (!Path.IsPlaying)
            {
                StartPopup();
            }
        }

        public void StartPopup()
        {
            if (_popups.Count == 0)
                return;

            // A running path blocks the next popup.
            if (Path.IsPlaying) return;

            // Popups deactivate themselves on their own timers, so this check stops two popups
            // from overlapping.
            if (popups.Any(p => p.gameObject.activeSelf)) return;

            // The entry is removed even if no popup of its type is configured. In that case
            // nothing is shown, but the event is still logged.
            var data = _popups.Dequeue();

            Path
                .Action(() =>
                {
                    transform.localScale = GetScaleFactor();
                    var popup = popups.FirstOrDefault(p => p.PopupType == data.TypePopup);
                    
                    popup?.Show(data.Title, GameUtils.GetFormattedValueString(data.Value), Index);
                    var gameId = Model.GetLong("StateId");
                    
                    switch (data.TypePopup)
                    {
                        case EGameEventType.CashIn:
                            Model.EventManager.Invoke("OnLogEvent", Index, BetStatus.CashIn, gameId, data.Value);
                            break;
                        
                        case EGameEventType.GlobalJackpot:
                            Model.EventManager.Invoke("OnLogEvent", Index, BetStatus.GlobalJackpot, gameId, data.Value);
                            break;
                        
                        case EGameEventType.Jackpot:
                            Model.EventManager.Invoke("OnLogEvent", Index, BetStatus.Jackpot, gameId, data.Value);
                            break;
                        
                        case EGameEventType.FinalBonus:
                            Model.EventManager.Invoke("OnLogEvent", Index, BetStatus.FinalBonus, gameId, data.Value);
                            break;
                        
                        case EGameEventType.CashOut:
                            // The queued cash-out amount is positive, so it is negated for the
                            // log. LuckyBet has no log case.
                            Model.EventManager.Invoke("OnLogEvent", Index, BetStatus.CashOut, gameId, -data.Value);
                            break;
                    }
                });
        }

        private void OnLuckyBetEvent()
        {
            Show(EGameEventType.LuckyBet, Text.Get("app.game.lucky_bet"), 0);
        }

        private void OnGameEvent(MwGameEvent ev)
        {
            // Events for other seats are ignored.
            if (ev.Place != Index) return;

            switch (ev.Type)
            {
                case EGameEventType.CashIn:
                    Show(EGameEventType.CashIn, Text.Get("app.game.cash_in"), ev.Amount);
                    break;
                case EGameEventType.Jackpot:
                    Show(EGameEventType.Jackpot, ev.EventName, ev.Amount);
                    break;
                case EGameEventType.FinalBonus:
                    Show(EGameEventType.FinalBonus, Text.Get("app.game.final_bonus"), ev.Amount);
                    break;
                case EGameEventType.CashOut:
                    // The amount is made positive for display. Its sign is restored when the event
                    // is logged in StartPopup.
                    Show(EGameEventType.CashOut, Text.Get("app.game.cash_out"), Math.Abs(ev.Amount));
                    break;
                case EGameEventType.GlobalJackpot:
                    // A global jackpot is shown only when the event token equals this client's
                    // token service token.
                    if (ev.Token.Equals(org.ElvoMex.Tools.GlobalModelFields.Services.TokenService.Token))
                    {
                        Show(EGameEventType.GlobalJackpot, ev.EventName, ev.Amount);
                    }
                    break;
            }
        }

        private void RefreshSameCashEvents()
        {
            // Merging happens only when two or more cash entries are queued. All of them are
            // replaced by one net entry.
            var sameListCount = _popups.Where(p => p.TypePopup == EGameEventType.CashIn || p.TypePopup == EGameEventType.CashOut).Count();
            if (sameListCount > 1)
            {
                var sameList = _popups.ToList();

                var totalValue = 0L;

                sameList.ForEach(p =>
                {
                    if (p.TypePopup == EGameEventType.CashIn)
                    {
                        // Cash-ins add and cash-outs subtract. For example, CashIn 100 and CashOut
                        // 30 give 70, which is shown as a CashIn of 70. CashIn 50 and CashOut 80
                        // give -30, which is shown as a CashOut of 30.
                        totalValue += p.Value;
                    }
                    else if (p.TypePopup == EGameEventType.CashOut)
                    {
                        totalValue -= p.Value;
                    }
                });

                // The first queued entry in the net direction is reused, and its title is kept
                // while its Value is overwritten.
                var data = sameList.First(p =>
                    p.TypePopup == ((totalValue >= 0) ? EGameEventType.CashIn : EGameEventType.CashOut));

                data.Value = Math.Abs(totalValue);

                // Non-cash entries keep their relative order. The net entry goes to the back, and
                // is dropped when the net is zero.
                _popups = new Queue<PopupMessage>(sameList.Where(p =>
                    p.TypePopup != EGameEventType.CashIn && p.TypePopup != EGameEventType.CashOut));

                if (data.Value != 0)
                {
                    _popups.Enqueue(data);
                }
            }
        }

        private Vector3 GetScaleFactor()
        {
            var players = Model.GetInt("PlayersCount", 5);
            var totalPlayers = Model.GetInt("MaxPlayerCount", 8);
            var plNum = Mathf.Min(players, totalPlayers);
            // InverseLerp(8, 5, n) maps 8 or more players to 0 and 5 or fewer to 1. With the
            // defaults, 8 players give 0.85, 5 give 1, and 6 give 0.85 + 0.15 × 2/3 = 0.95. The
            // player count is capped at MaxPlayerCount first.
            return Vector3.one * Mathf.Lerp(_scaleMinimum, 1f, Mathf.InverseLerp(8, 5, plNum));
        }

        private void DisableThis()
        {
            foreach (var popup in popups)
            {
                popup.gameObject.SetActive(false);
            }
            
            // Disabling throws away every pending popup along with hiding the visible ones.
            _popups.Clear();
        }

        private class PopupMessage
        {
            public EGameEventType TypePopup { get; }
            public string Title { get; }
            /// <summary>
            /// Settable so that cash merging can overwrite the amount of the reused entry.
            /// </summary>
            public long Value { get; set; }

            public PopupMessage(EGameEventType typePopup, string title, long value)
            {
                Title = title;
                Value = value;
                TypePopup = typePopup;
            }
        }
    }
}
