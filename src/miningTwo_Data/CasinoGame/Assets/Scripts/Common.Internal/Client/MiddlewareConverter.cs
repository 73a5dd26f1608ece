/*
 * Translates between the middleware types and the protobuf client messages. ToRequest copies an
 * MwRequest into a PClientRequest. ToResponse first rejects a failed double-game part by throwing,
 * then copies the common fields and, when a Piggy part is present, lets it set the status and game
 * info. Private helpers turn each proto piece into its middleware form, and those taking a message
 * return null for a null input, so a missing part stays missing. Both public methods are virtual,
 * so a game-specific converter can replace either direction.
 */
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.GameComponents.GameEvent;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Client
{
    public class MiddlewareConverter
    {
        public MiddlewareWebConverter MwWebConverter { get; set; } = new MiddlewareWebConverter();

        public virtual PClientRequest ToRequest(MwRequest request)
        {
            // Trx and Token fall back to ByteString.Empty because generated protobuf bytes fields
            // reject null.
            var result = new PClientRequest
            {
                Trx = request.Trx ?? ByteString.Empty,
                Token = request.Token ?? ByteString.Empty,
                Auth = request.Auth,
                Connection = request.Connection,
                ConnectionReport = request.ConnectionReport,
                Ping = request.Ping,
                DeviceNames = request.Names,
                Referrer = (ulong)request.Referrer,
                Piggy = ConvertPiggyRequest(request.RequestPiggy),
                InstantFruitSlot = request.RequestFruitSlot,
                DoubleGame = request.RequestDouble
            };

            // A value of -1 means no count, and the PlayersCount message is then left unset. Any
            // other value is cast to uint, so 4 becomes PlayerCount 4.
            if (request.PlayersCount != -1)
            {
                result.PlayersCount = new PPlayersCount { PlayerCount = (uint)request.PlayersCount };
            }

            return result;
        }

        public virtual MwResponse ToResponse(PClientResponse response)
        {
            // This check comes first, so a double-game part with any status but Ok stops the
            // conversion before an MwResponse is built.
            if (response.DoubleGame != null && response.DoubleGame.Status != PDoubleGameStatus.Ok)
            {
                // The risk game (SPRiskWait) tells its failures apart by this status.
                throw new GameTcpException<PDoubleGameStatus>(response.DoubleGame.Status);
            }

            // Currency comes from the first balance, or is null when there are no balances.
            // DeviceId falls back to 0 and Pin to null when the device or its pin is missing.
            var result = new MwResponse
            {
                RawResponse = response,
                Status = ConvertStatus(response.Status),
                StatusDescription = response.StatusDescription,
                Trx = response.Trx,
                Connection = response.Connection,
                Ping = response.Ping,
                Balances = response.Balances,
                Currency = response.Balances.Count > 0 ? response.Balances[0].Currency : null,
                DeviceId = response.Device?.Id ?? 0,
                Pin = response.Device?.Pin?.Pin,
                DeviceNames = response.DeviceNames,
                GameEvents = ConvertGameEvents(response.Event),
                ResponseFruit = response.InstantFruitSlot,
                ResponseDouble = response.DoubleGame
            };

            // A Piggy part overrides the general Status with the Piggy status and is the only
            // source of GameInfo. Without a Piggy part, GameInfo stays null.
            if (response.Piggy != null)
            {
                result.Status = ConvertPiggyStatus(response.Piggy.Status);
                result.GameInfo = ConvertPiggyInfo(response.Piggy.Info);
                result.ResponsePiggy = new MwPiggyResponse
                {
                    GameState = ConvertPiggyState(response.Piggy.State),
                    Bet = ConvertPiggyBet(response.Piggy.Hit?.Bet)
                };
            }

            return result;
        }

        /// <summary>
        /// Only Ok and Error map across; every other PStatus becomes Unspecified.
        /// </summary>
        private MwResponseGameStatus ConvertStatus(PStatus status)
        {
            switch (status)
            {
                case PStatus.Ok:
                    return MwResponseGameStatus.Ok;
                case PStatus.Error:
                    return MwResponseGameStatus.Error;
                default:
                    return MwResponseGameStatus.Unspecified;
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when the response has no event. Otherwise each part
        /// that is set adds entries in a fixed order: balance, jackpot, global jackpot, community
        /// jackpots, final bonus, restart, referrer change, take bet.
        /// </summary>
        private List<MwGameEvent> ConvertGameEvents(PGameEvent gameEvent)
        {
            if (gameEvent == null)
            {
                return null;
            }

            var result = new List<MwGameEvent>();

            if (gameEvent.Balance != null)
            {
                // The sign of the amount picks the type: zero or more is CashIn, and a negative
                // amount is CashOut. For example, -500 gives CashOut with Amount -500.
                result.Add(new MwGameEvent
                {
                    Type = gameEvent.Balance.Amount >= 0 ? EGameEventType.CashIn : EGameEventType.CashOut,
                    Place = (int)gameEvent.Balance.Place,
                    Amount = gameEvent.Balance.Amount
                });
            }

            if (gameEvent.Jackpot != null)
            {
                // A jackpot without its descriptor gets id 0 and a null name.
                result.Add(new MwGameEvent
                {
                    Type = EGameEventType.Jackpot,
                    Place = (int)gameEvent.Jackpot.Place,
                    Amount = gameEvent.Jackpot.Amount,
                    AdditionalId = (long)(gameEvent.Jackpot.Jackpot?.JackpotId ?? 0),
                    EventName = gameEvent.Jackpot.Jackpot?.JackpotName
                });
            }

            if (gameEvent.GlobalJackpot != null)
            {
                result.Add(new MwGameEvent
                {
                    Type = EGameEventType.GlobalJackpot,
                    Place = (int)gameEvent.GlobalJackpot.Place,
                    Amount = gameEvent.GlobalJackpot.Amount,
                    AdditionalId = (long)(gameEvent.GlobalJackpot.Jackpot?.JackpotId ?? 0),
                    EventName = gameEvent.GlobalJackpot.Jackpot?.JackpotName,
                    ShopName = gameEvent.GlobalJackpot.ShopName,
                    Token = gameEvent.GlobalJackpot.Token,
                    ClientId = gameEvent.GlobalJackpot.ClientId,
                    DeviceId = gameEvent.GlobalJackpot.DeviceId
                });
            }

            if (gameEvent.CommunityJackpots != null)
            {
                // Adds one CommunityJackpot event per entry; an empty list adds none.
                result.AddRange(gameEvent.CommunityJackpots.Jackpots.Select(j => new MwGameEvent
                {
                    Type = EGameEventType.CommunityJackpot,
                    Place = (int)j.Place,
                    Amount = j.Amount,
                    Token = j.Token,
                    ClientId = j.Client,
                    DeviceId = j.DeviceId
                }));
            }

            if (gameEvent.FinalBonus != null)
            {
                result.Add(new MwGameEvent
                {
                    Type = EGameEventType.FinalBonus,
                    Place = (int)gameEvent.FinalBonus.Place,
                    Amount = gameEvent.FinalBonus.Amount
                });
            }

            if (gameEvent.Restart != null)
            {
                result.Add(new MwGameEvent { Type = EGameEventType.Restart });
            }

            if (gameEvent.ReferrerChanged != null)
            {
                // The referrer is carried in Amount, cast to long.
                result.Add(new MwGameEvent { Type = EGameEventType.ReferrerChanged, Amount = (long)gameEvent.ReferrerChanged.Referrer });
            }

            if (gameEvent.TakeBet != null)
            {
                // The take-bet win goes into Amount, and Place is not set, so it stays 0.
                result.Add(new MwGameEvent
                {
                    Type = EGameEventType.TakeEvent,
                    Amount = gameEvent.TakeBet.Win,
                    ClientId = gameEvent.TakeBet.Client,
                    DeviceId = gameEvent.TakeBet.DeviceId
                });
            }

            return result;
        }

        private PPiggyGameRequest ConvertPiggyRequest(MwPiggyRequest request)
        {
            // A null piggy request leaves the Piggy part of the client request unset.
            if (request == null)
            {
                return null;
            }

            // A Hit is sent only when HitBet is set, with its place and bet cast to unsigned.
            return new PPiggyGameRequest
            {
                // The state poll (PiggyGameUpdater) is the request that carries the game's bets and formats.
                Info = request.RequestState,
                Hit = request.HitBet != null
                    ? new PPiggyHit { Bet = new PPiggyBet { PlaceId = (uint)request.HitBet.Place, Bet = (ulong)request.HitBet.Bet } }
                    : null
            };
        }

        private MwResponseGameStatus ConvertPiggyStatus(PPiggyStatus status)
        {
            // Each named Piggy status maps to its own MwResponseGameStatus; anything else becomes
            // Unspecified.
            switch (status)
            {
                case PPiggyStatus.Ok:
                    return MwResponseGameStatus.Ok;
                case PPiggyStatus.Error:
                    return MwResponseGameStatus.Error;
                case PPiggyStatus.InsufficientBalance:
                    return MwResponseGameStatus.ErrorInsufficientBalance;
                case PPiggyStatus.WrongState:
                    return MwResponseGameStatus.ErrorWrongState;
                case PPiggyStatus.WrongBetState:
                    return MwResponseGameStatus.ErrorWrongBetState;
                default:
                    return MwResponseGameStatus.Unspecified;
            }
        }

        private MwGameInfo ConvertPiggyInfo(PPiggyInfo info)
        {
            if (info == null)
            {
                return null;
            }

            // Only bets, value format and language are filled, with each bet cast to int. The
            // other MwGameInfo fields keep their defaults, such as DefaultBet 0.
            return new MwGameInfo
            {
                AvailableBets = info.Bets.Select(b => (int)b).ToArray(),
                ValueFormat = info.ValueFormat,
                Language = info.Language
            };
        }

        private MwGameState ConvertPiggyState(PPiggyState state)
        {
            if (state == null)
            {
                return null;
            }

            // The proto's GameState value becomes Status as is, and both ids are cast to long.
            return new MwGameState { Id = (long)state.Id, UniqueId = (long)state.UniqueId, Status = state.GameState };
        }

        private MwPiggyBetPlace ConvertPiggyBet(PPiggyBet bet)
        {
            if (bet == null)
            {
                return null;
            }

            // Win and TotalWin both take the proto's single Win. Status and the bonus fields stay
            // at their defaults.
            return new MwPiggyBetPlace { Place = (int)bet.PlaceId, Bet = (long)bet.Bet, Win = bet.Win, TotalWin = bet.Win };
        }
    }
}
