/*
 * Converts between the middleware request and response models and the protobuf messages of the web
 * module protocol. ToRequest encodes the transaction id as a GUID string and the token as a key
 * string, and fills in place data. ToResponse decodes the transaction id, status code, game info,
 * jackpots and balances. EventToResponse turns pushed web events into middleware game events. The
 * public methods are virtual so game-specific subclasses can extend them, and the private helpers
 * each convert one message type, with place 0 treated as place 1 throughout.
 */
using SolreTec.Common.Internal.Middleware;
using SolreTec.Internal.Proto.GalleNo;
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Google.Protobuf.Collections;
using org.ElvoMex.Tools;
using SolreTec.Common.GameComponents.GameEvent;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Client
{
    public class MiddlewareWebConverter
    {
        public virtual PWebModuleRequest ToRequest(MwRequest request)
        {
            var result = new PWebModuleRequest();

            if (request.Trx != null)
            {
                // The byte form of the transaction id is read as a GUID and sent as its string
                // form; ToResponse parses it back the same way.
                result.Trx = new Guid(request.Trx.ToByteArray()).ToString();
            }

            if (request.Token != null)
            {
                result.Token = KeyGenUtils.ToKeyString(request.Token);
            }

            // A PlayersCount of -1 means the count is not set, so PlaceCount is left out.
            if (request.PlayersCount != -1)
            {
                result.PlaceCount = (uint)request.PlayersCount;
            }

            result.Place = (uint)request.PlaceId;

            // Method is only filled in when it is still null or empty, so the base default is
            // "init"; an override can assign another method after calling this.
            if (string.IsNullOrEmpty(result.Method))
            {
                result.Method = "init";
            }

            return result;
        }

        public virtual MwResponse ToResponse(PWebModuleResponse response, PWebModuleRequest request = null)
        {
            var clientResponse = new MwResponse();
            clientResponse.GameInfo = ConvertInfo(response.Info);
            clientResponse.LobbyState = response.LobbyModuleState;

            // Guid.Parse throws a FormatException when the reply's Trx is not a valid GUID string.
            clientResponse.Trx = ByteString.CopyFrom(Guid.Parse(response.Trx).ToByteArray());
            // Only code 200 counts as success; every other code maps to Error, while the raw code
            // is kept in ResponseCode.
            clientResponse.Status = response.Code == 200 ? MwResponseGameStatus.Ok : MwResponseGameStatus.Error;
            clientResponse.ResponseCode = (int)response.Code;
            clientResponse.StatusDescription = response.Error;
            clientResponse.Pin = response.Pin;

            clientResponse.Jackpots = ConvertWebJackpots(response.LocalJackpots);

            // Balances always starts as an empty list, so callers never see null even when the
            // reply has no balance data.
            clientResponse.Balances = new RepeatedField<PBalance>();

            // A multi-hand list with exactly one entry at place 0 is treated as a single balance
            // and falls through to the Balance branch. For example, one entry at place 0 plus a
            // Balance at place 0 gives one balance at place 1. If Balance is null in that case,
            // the list stays empty.
            if (response.MultiHandBalances != null && !(response.MultiHandBalances.Balances.Count == 1 && response.MultiHandBalances.Balances[0].Place == 0))
            {
                // Currency is taken from the first hand; an empty multi-hand list adds nothing and
                // leaves Currency unset.
                if (response.MultiHandBalances.Balances.Count > 0)
                {
                    clientResponse.Currency = response.MultiHandBalances.Balances[0].Currency;
                }

                clientResponse.Balances.Add(response.MultiHandBalances.Balances.Select(ConvertBalanceFromWeb));
            }
            else if (response.Balance != null)
            {
                clientResponse.Currency = response.Balance.Currency;
                var balance = ConvertBalanceFromWeb(response.Balance);
                // Place 0 is mapped to 1, matching the event converters, so a single balance
                // always lands on a real place.
                balance.Place = balance.Place == 0 ? 1u : balance.Place;
                clientResponse.Balances.Add(balance);
            }

            return clientResponse;
        }

        /// <summary>
        /// Every event starts with Ok status. Each event kind present in the message adds one entry
        /// to GameEvents, in the order billing, jackpot, community, restart. GameEvents stays null
        /// when the message carries none of them.
        /// </summary>
        public virtual MwResponse EventToResponse(PWebModuleEvent response)
        {
            var clientResponse = new MwResponse { Status = MwResponseGameStatus.Ok };

            clientResponse.Balances = new RepeatedField<PBalance>();

            InsertBillingEventFromWeb(clientResponse, response.BillingEvent, response.Place);
            InsertJackpotEventFromWeb(clientResponse, response.JackpotEvent, response.Place);
            InsertCjpEventFromWeb(clientResponse, response.CommunityEvent, response.Place);

            // A restart carries no amount or place, only the event type.
            if (response.RestartEvent != null)
            {
                (clientResponse.GameEvents ?? (clientResponse.GameEvents = new List<MwGameEvent>())).Add(new MwGameEvent { Type = EGameEventType.Restart });
            }

            return clientResponse;
        }

        /// <summary>
        /// Credits is cast to ulong for the balance value; the place and currency are copied as
        /// they are.
        /// </summary>
        private PBalance ConvertBalanceFromWeb(PWebBalance balance)
        {
            return new PBalance { Place = balance.Place, Currency = balance.Currency, Value = (ulong)balance.Credits };
        }

        private void InsertBillingEventFromWeb(MwResponse clientResponse, PBillingWebEvent billingWebEvent, uint place)
        {
            if (billingWebEvent == null)
            {
                return;
            }

            (clientResponse.GameEvents ?? (clientResponse.GameEvents = new List<MwGameEvent>())).Add(ConvertGameEventFromWeb(billingWebEvent, place));
        }

        private void InsertJackpotEventFromWeb(MwResponse clientResponse, PJackpotWebEvent jackpotWebEvent, uint place)
        {
            if (jackpotWebEvent == null)
            {
                return;
            }

            (clientResponse.GameEvents ?? (clientResponse.GameEvents = new List<MwGameEvent>())).Add(ConvertGameEventFromWeb(jackpotWebEvent, place));
        }

        private void InsertCjpEventFromWeb(MwResponse clientResponse, PCommunityWebEvent jackpotWebEvent, uint place)
        {
            if (jackpotWebEvent == null)
            {
                return;
            }

            (clientResponse.GameEvents ?? (clientResponse.GameEvents = new List<MwGameEvent>())).Add(ConvertGameEventFromWeb(jackpotWebEvent, place));
        }

        /// <summary>
        /// Only cash-in, cash-out and final-bonus operations get a type; any other operation gives
        /// an Unspecified event that still carries its amount.
        /// </summary>
        private MwGameEvent ConvertGameEventFromWeb(PBillingWebEvent billingWebEvent, uint place)
        {
            var eventType = EGameEventType.Unspecified;

            switch (billingWebEvent.Type)
            {
                case PBillingOperationTypes.PBillingOperationTypeCashIn:
                    eventType = EGameEventType.CashIn;
                    break;
                case PBillingOperationTypes.PBillingOperationTypeCashOut:
                    eventType = EGameEventType.CashOut;
                    break;
                case PBillingOperationTypes.PBillingOperationTypeFinalBonus:
                    eventType = EGameEventType.FinalBonus;
                    break;
            }

            return new MwGameEvent { Place = (int)(place == 0 ? 1 : place), Type = eventType, Amount = billingWebEvent.Amount };
        }

        private MwGameEvent ConvertGameEventFromWeb(PJackpotWebEvent jackpotWebEvent, uint place)
        {
            return new MwGameEvent { Place = (int)(place == 0 ? 1 : place), Type = EGameEventType.Jackpot, Amount = jackpotWebEvent.Amount, AdditionalId = (int)jackpotWebEvent.Id };
        }

        private MwGameEvent ConvertGameEventFromWeb(PCommunityWebEvent jackpotWebEvent, uint place)
        {
            var cjp = new MwCjp { TotalWin = jackpotWebEvent.Amount };

            // The total is split evenly over the listed places; for example, 300 over places 2, 3
            // and 5 gives each player 300 / 3. With no list, a positive single Place receives the
            // whole total.
            if (jackpotWebEvent.Places != null && jackpotWebEvent.Places.Count > 0)
            {
                var localCount = jackpotWebEvent.Places.Count;
                cjp.Players = jackpotWebEvent.Places.Select(j => new MwCjpPlayer { Place = (int)j, Win = cjp.TotalWin / localCount }).ToList();
            }
            else if (jackpotWebEvent.Place > 0)
            {
                cjp.Players = new List<MwCjpPlayer> { new MwCjpPlayer { Place = (int)jackpotWebEvent.Place, Win = cjp.TotalWin } };
            }

            // The returned event carries the community jackpot's amount and id under the
            // normalized place.
            return new MwGameEvent { Place = (int)(place == 0 ? 1 : place), Type = EGameEventType.CommunityJackpot, Amount = jackpotWebEvent.Amount, AdditionalId = (int)jackpotWebEvent.Id };
        }

        /// <summary>
        /// A missing jackpot block yields null; otherwise each local jackpot is converted in its
        /// original order.
        /// </summary>
        private PEventJackpots ConvertWebJackpots(PLocalJackpots jackpots)
        {
            if (jackpots == null)
            {
                return null;
            }

            var webJackpots = new PEventJackpots();
            webJackpots.Jackpots.AddRange(jackpots.Jackpots.Select(ConvertWebJackpot));
            return webJackpots;
        }

        private PEventJackpot ConvertWebJackpot(PLocalJackpot jackpot)
        {
            return new PEventJackpot
            {
                JackpotId = jackpot.Id,
                JackpotName = jackpot.Name,
                Accumulate = jackpot.Accumulate,
                Order = (uint)jackpot.Order,
                MinBet = (ulong)jackpot.MinBet,
            };
        }

        private MwGameInfo ConvertInfo(PWebInfo infoWeb)
        {
            if (infoWeb == null)
            {
                return null;
            }

            return new MwGameInfo
            {
                AvailableBets = infoWeb.Bets.Select(b => (int)b).ToArray(),
                ValueFormat = infoWeb.CreditsFormat.Replace("credits", "Value").Replace("currency", "Cur"),
                Language = string.IsNullOrEmpty(infoWeb.Language) ? "en" : infoWeb.Language,
                LogoUrl = infoWeb.LogoUrl,
                BannerUrl = infoWeb.BannerUrl,
                Flags = ConvertClientFlags(infoWeb.Flags),
                Referrer = long.TryParse(infoWeb.Rerefer, out var referer) ? referer : 0,
                DefaultBet = (int)infoWeb.DefaultBet,
            };
        }

        /// <summary>
        /// Copies each flag's key and value pair into a new list, keeping the order.
        /// </summary>
        private List<PClientFlag> ConvertClientFlags(RepeatedField<Flags> flagsList)
        {
            return flagsList.Select(f => new PClientFlag { Key = f.Key, Value = f.Value }).ToList();
        }
    }
}
