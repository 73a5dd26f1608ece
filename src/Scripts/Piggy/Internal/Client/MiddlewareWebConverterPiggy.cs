using System;
using System.Linq;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Internal.Proto.GalleNo;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Piggy.Internal
{
    // Piggy over web: a hit is "hit", the take of a won hit "take", the take of the bank share
    // "take_bank_break", anything else "init"; the answer's place goes to the bet (a hit answered
    // with no place is lost), the module state's phase to the game state.
    public class MiddlewareWebConverterPiggy : MiddlewareWebConverter
    {
        public override PWebModuleRequest ToRequest(MwRequest request)
        {
            PWebModuleRequest res = base.ToRequest(request);

            if (request.RequestPiggy != null)
            {
                if (request.RequestPiggy.HitBet != null)
                {
                    res.Place = (uint)request.RequestPiggy.HitBet.Place;
                    res.Bet = (ulong)request.RequestPiggy.HitBet.Bet;
                    res.Method = "hit";
                }
                else if (request.RequestPiggy.TakeBet != null)
                {
                    res.Place = (uint)request.RequestPiggy.TakeBet.Place;
                    res.Method = "take";
                }
                else if (request.RequestPiggy.TakeBankBreak != null)
                {
                    res.Place = (uint)request.RequestPiggy.TakeBankBreak.Place;
                    res.Method = "take_bank_break";
                }
                else
                {
                    res.Method = "init";
                }
            }

            return res;
        }

        public override MwResponse ToResponse(PWebModuleResponse response, PWebModuleRequest request = null)
        {
            MwResponse res = base.ToResponse(response);

            res.Status = ConvertResponseStatus((int)response.Code, response.Error);
            bool hit = request?.Method == "hit" && res.Status == MwResponseGameStatus.Ok;
            PPiggyPlaceResponse place = response.PiggyResponse?.Place;
            res.ResponsePiggy = new MwPiggyResponse
            {
                GameState = ConvertState(response.PiggyModuleState, response.ServerTime),
                GameSettings = ConvertSettings(response.PiggyResponse?.Init),
                // A hit answered with no place is lost: the server took the bet of the request's place.
                Bet = ConvertPlace(place ?? (hit
                    ? new PPiggyPlaceResponse { Place = request.Place, Bet = (long)request.Bet }
                    : null))
            };

            // A hit answered with a place is won; the server keeps the win open until the place takes it.
            if (hit && place != null)
            {
                res.ResponsePiggy.Bet.Status = MwPiggyBetStatus.NeedTake;
            }

            // The places are those of init, else the one answered for (an open hit while it is open).
            res.ResponsePiggy.Places = response.PiggyResponse?.Init?.Places.Select(ConvertPlace).ToArray()
                ?? (res.ResponsePiggy.Bet != null ? new[] { res.ResponsePiggy.Bet } : null);

            // The share of the broken bank that the place took is the game's reward.
            if (request?.Method == "take_bank_break" && res.ResponsePiggy.Bet != null)
            {
                res.ResponsePiggy.BankBreak = new MwBankBreak { TotalWin = res.ResponsePiggy.Bet.Win };
            }

            return res;
        }

        public override MwResponse EventToResponse(PWebModuleEvent response)
        {
            MwResponse res = base.EventToResponse(response);

            res.ResponsePiggy = new MwPiggyResponse();
            res.GameModule = PModule.PGamesPiggy;

            return res;
        }

        private MwResponseGameStatus ConvertResponseStatus(int code, string error)
        {
            if (code == 200)
            {
                return MwResponseGameStatus.Ok;
            }

            if (code >= 500 || code == 0)
            {
                return MwResponseGameStatus.Error;
            }

            if (error.IndexOf("insufficient", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return MwResponseGameStatus.ErrorInsufficientBalance;
            }

            if (error.Contains("wrong phase for action") || error.Contains("wrong action for current place state"))
            {
                return MwResponseGameStatus.ErrorWrongState;
            }

            if (error.Contains("no bet placed on this place"))
            {
                return MwResponseGameStatus.ErrorWrongBetState;
            }

            return MwResponseGameStatus.Error;
        }

        private MwGameState ConvertState(PPiggyModuleStateResponse state, long serverTime)
        {
            if (state == null)
            {
                return null;
            }

            return new MwGameState
            {
                Id = (long)state.Round,
                UniqueId = (long)state.Round,
                CurrentTime = serverTime,
                Status = state.Phase switch
                {
                    PPiggyGamePhase.SReady => PEventGameState.Play,
                    PPiggyGamePhase.SBankBreak => PEventGameState.Win,
                    _ => PEventGameState.Unknown
                }
            };
        }

        private MwGamePiggySettings ConvertSettings(PPiggyInitResponse init)
        {
            if (init == null)
            {
                return null;
            }

            return new MwGamePiggySettings
            {
                TickIntervalMs = (int)init.TickIntervalMs,
                EnergyPercentLossPerTick = (int)init.EnergyPercentLossPerTick,
                EnergyGainPerHit = (int)init.EnergyPercentGainPerHit,
                MinStarsForBonusGame = (int)init.MinStarsCountRequiredForBonusGame
            };
        }

        private MwPiggyBetPlace ConvertPlace(PPiggyPlaceResponse place)
        {
            if (place == null)
            {
                return null;
            }

            return new MwPiggyBetPlace
            {
                Place = (int)place.Place,
                Status = place.Status == PPiggyPlaceStatus.Incomplete ? MwPiggyBetStatus.NeedTake : MwPiggyBetStatus.Unspecified,
                Bet = place.Bet,
                Win = place.Win,
                BonusWin = place.BonusWin,
                BonusMultiplier = place.BonusMultiplier,
                // A place with no total (the local server gives none) wins its win and bonus.
                TotalWin = place.TotalWin > 0 ? place.TotalWin : place.Win + place.BonusWin,
                Event = place.Event,
                EnergyPercent = (int)place.EnergyPercent,
                StarsCountPerBet = place.StarsCountPerBet.ToDictionary(s => (int)s.Key, s => (int)s.Value)
            };
        }
    }
}
