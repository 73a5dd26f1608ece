/*
 * Translates between the middleware's request and response types and the web module's protocol
 * messages for Plinko, building on the base converter. A request that carries a bet becomes a
 * "drop" with its place and amount; any other Plinko request becomes "init". Responses get a
 * status mapped from the numeric code and error text. When the module state is present, they also
 * get the multiplier settings, the first drop of the first place and the top-wins list. Events
 * only get an empty Plinko response and the module tag.
 */
using System;
using System.Linq;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Internal.Middleware.Common;
using SolreTec.Internal.Proto.GalleNo;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Plinko.Internal {
    public class MiddlewareWebConverterPlinko : MiddlewareWebConverter {
        public override PWebModuleRequest ToRequest(MwRequest request) {
            PWebModuleRequest res = base.ToRequest(request);

            // Requests without a Plinko part leave the base result untouched, with no method set
            // here.
            if (request.RequestPlinko != null) {
                if (request.RequestPlinko.Bet != null) {
                    res.Place = (uint)request.RequestPlinko.Bet.Place;
                    res.Bet = (ulong) request.RequestPlinko.Bet.Bet;
                    res.Method = "drop";
                }
                else {
                    res.Method = "init";
                }
            }

            return res;
        }

       public override MwResponse ToResponse(PWebModuleResponse response,
            PWebModuleRequest request = null) {
            
            MwResponse res = base.ToResponse(response);

            // The status is derived here from the code and error text, and the raw error is kept
            // as the description.
            res.Status = ConvertResponseStatus((int) response.Code, response.Error);
            res.StatusDescription = response.Error;
            res.ResponsePlinko = new MwPlinkoResponse {
                GameModule = PModule.PGamesPlinko,
            };
            
            if (response.PlinkoModuleState != null) {
                res.ResponsePlinko.GameSettings = ConvertSettings(response.PlinkoModuleState);
                res.ResponsePlinko.Bet = ConvertBet(response.PlinkoModuleState);
                // Each top win gets a new Guid on every conversion, so the same win carries a
                // different id in each response.
                res.ResponsePlinko.TopWins = response.PlinkoModuleState.TopWins
                    .Select(w => new MwPlinkoTopWinData { Guid = Guid.NewGuid(), Value = (long)w.Pay, CreatedAt = w.CreatedAt })
                    .ToList();
            }

            return res;
        }

        public override MwResponse EventToResponse(PWebModuleEvent response) {
            MwResponse res = base.EventToResponse(response);
            
            res.ResponsePlinko = new MwPlinkoResponse();
            res.GameModule = PModule.PGamesPlinko;

            return res;
        }
        
        /// <summary>
        /// 200 maps to Ok, and 0 or any code of 500 or above maps to Error. Other codes are matched
        /// on error text, so a 409 saying "bet already placed on this place" gives ErrorMoreOneBet.
        /// Any unmatched text gives Error.
        /// </summary>
        private MwResponseGameStatus ConvertResponseStatus(int code, string error) {
            if (code == 200) {
                return MwResponseGameStatus.Ok;
            } else if (code >= 500 || code == 0) {
                return MwResponseGameStatus.Error;
            } else {
                if (error.Contains("wrong phase for action") || error.Contains("wrong action for current place state")) {
                    return MwResponseGameStatus.ErrorWrongState;
                }

                if (error.Contains("bet already placed on this place")) {
                    return MwResponseGameStatus.ErrorMoreOneBet;
                }

                if (error.Contains("no bet placed on this place")) {
                    return MwResponseGameStatus.ErrorWrongBetState;
                }

                return MwResponseGameStatus.Error;
            }
        }

        private MwPlinkoBet ConvertBet(PModulePlinkoState plinkoState) {
            // Only the first place and its first drop are read. The method returns null when
            // either list is missing or empty, leaving the response's Bet unset.
            if (plinkoState.Places == null || plinkoState.Places.Count == 0) return null;
            PPlinkoPlaceState place = plinkoState.Places[0];
            if (place.Drops == null || place.Drops.Count == 0) return null;

            PPlinkoDropResult drop = place.Drops[0];

            return new MwPlinkoBet {
                Place = (int)place.Place,
                Bet = (long)place.Bet,
                Kf = (long)drop.Win,
                TotalKf = (long)drop.TotalWin,
                TotalWin = (long)drop.TotalPay,
                Events = drop.Events?.ToArray(),
                CupIndex = drop.BucketIndex
            };
        }
        
        private MwGamePlinkoSettings ConvertSettings(PModulePlinkoState plinkoState) {
            // With no multipliers the settings are null rather than an empty array. Otherwise each
            // unsigned multiplier is cast to int.
            if (plinkoState.BucketMultipliers == null || plinkoState.BucketMultipliers.Count == 0) return null;
            return new MwGamePlinkoSettings {
                CupMults = plinkoState.BucketMultipliers?.Select(x => (int)x).ToArray(),
            };
        }
    }
}
