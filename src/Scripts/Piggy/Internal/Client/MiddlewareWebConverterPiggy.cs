using System;
using System.Linq;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Internal.Proto.GalleNo;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Piggy.Internal
{
    // Piggy over web: a hit is "hit", the take of the bank share "take_bank_break", anything else
    // "init"; the answer's place goes to the bet, the module state's phase to the game state.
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
            res.ResponsePiggy = new MwPiggyResponse
            {
                GameState = ConvertState(response.PiggyModuleState, response.ServerTime),
                GameSettings = ConvertSettings(response.PiggyResponse?.Init),
                Places = response.PiggyResponse?.Init?.Places.Select(ConvertPlace).ToArray(),
                Bet = ConvertPlace(response.PiggyResponse?.Place)
            };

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
                TotalWin = place.TotalWin,
                Event = place.Event,
                EnergyPercent = (int)place.EnergyPercent,
                StarsCountPerBet = place.StarsCountPerBet.ToDictionary(s => (int)s.Key, s => (int)s.Value)
            };
        }
    }
}
