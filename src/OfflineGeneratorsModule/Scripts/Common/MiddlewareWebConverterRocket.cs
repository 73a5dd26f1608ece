/*
 * Converts between middleware request and response objects and the web module protobuf messages
 * for rocket play, building on the base MiddlewareWebConverter. ToRequest turns the single rocket
 * action present in a request into place, bet and method fields, with init as the fallback.
 * ToResponse and EventToResponse wrap the generator state in an MwRocketResponse, reversing the
 * history and mapping phases and error codes onto middleware enums through shared private helpers.
 * For bet and take requests, ToResponse uses the original request to pick the matching place in
 * the current round.
 */
using SolreTec.Common.Internal.Middleware;
using SolreTec.Internal.Proto.GalleNo;
using System.Collections.Generic;
using System.Linq;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Client {

    public class MiddlewareWebConverterRocket : MiddlewareWebConverter
    {
        public override PWebModuleRequest ToRequest(MwRequest request)
        {
            // Starts from the base conversion and only adds rocket fields on top; without a
            // RequestRocket block the base result is returned untouched.
            var result = base.ToRequest(request);

            if (request.RequestRocket != null)
            {
                // Actions are checked in the order PlaceBet, CancelBet, TakeBet, so if several are
                // set only the first non-null one is sent.
                if (request.RequestRocket.PlaceBet != null)
                {
                    result.Place = (uint)request.RequestRocket.PlaceBet.Place;
                    result.Bet = (ulong)request.RequestRocket.PlaceBet.Bet;
                    result.AutoTakeKf = request.RequestRocket.PlaceBet.Kf;
                    result.Method = "bet";
                }
                else if (request.RequestRocket.CancelBet != null)
                {
                    result.Place = (uint)request.RequestRocket.CancelBet.Place;
                    result.Method = "cancel_bet";
                }
                else if (request.RequestRocket.TakeBet != null)
                {
                    result.Place = (uint)request.RequestRocket.TakeBet.Place;
                    result.Method = "take";
                }
                else
                {
                    // A rocket block with no action still produces a request, with the method
                    // falling back to init.
                    result.Method = "init";
                }
            }

            return result;
        }
        public override MwResponse ToResponse(PWebModuleResponse response, PWebModuleRequest request = null)
        {
            // The base conversion gets null for the request; the request is used only further down
            // to select the returned bet.
            var result = base.ToResponse(response, null);

            // Replaces whatever status the base conversion set with one derived from the
            // HTTP-style code and error text.
            result.Status = ConvertResponseStatus((int)response.Code, response.Error);
            result.StatusDescription = response.Error;

            result.ResponseRocket = new MwRocketResponse();
            result.ResponseRocket.GameModule = PModule.PGamesPilot;

            result.ResponseRocket.GameState = ConvertState(response.RocketGeneratorState, response.ServerTime);
            // The null-conditional stops the whole chain when there is no generator state, leaving
            // History null; otherwise a server list [a, b, c] becomes [c, b, a].
            result.ResponseRocket.History = response.RocketGeneratorState?.History.Reverse().ToArray(); // invert history as server return revert
            // Stays null unless the response carries at least one jackpot drop.
            result.GameEvents = ConvertResponseToGameEvents(response);

            if (response.RocketModuleState != null)
            {
                // Lists every place in the module state, whatever its round.
                result.ResponseRocket.CurrentBets = ConvertBets(response.RocketModuleState.Places);

                // Without the request, Bet stays unset; cancel_bet and init requests also leave it
                // unset.
                if (request != null)
                {
                    switch (request.Method)
                    {
                    // Picks the place the request targeted in the current round. If the generator
                    // state is null, the round comparison is against null and never matches, so
                    // ConvertBet receives null and Bet ends up null.
                    case "bet": result.ResponseRocket.Bet = ConvertBet(response.RocketModuleState.Places.FirstOrDefault(p => p.Place == request.Place && p.Round == response.RocketGeneratorState?.Round)); break;
                    case "take": result.ResponseRocket.Bet = ConvertBet(response.RocketModuleState.Places.FirstOrDefault(p => p.Place == request.Place && p.Round == response.RocketGeneratorState?.Round)); break;
                    }
                }
            }
            return result;
        }

        public override MwResponse EventToResponse(PWebModuleEvent response)
        {
            var result = base.EventToResponse(response);
            result.ResponseRocket = new MwRocketResponse();

            // Unlike ToResponse, the module is set on the response itself rather than on
            // ResponseRocket.
            result.GameModule = PModule.PGamesPilot;

            if (response.RocketGeneratorState != null)
            {
                // Events carry no code, so status depends only on the error text: empty means Ok,
                // anything else means Error.
                result.Status = ConvertResponseStatus(response.RocketGeneratorState.Error);
                result.StatusDescription = response.RocketGeneratorState.Error;
                result.ResponseRocket.GameState = ConvertState(response.RocketGeneratorState, response.ServerTime);
                result.ResponseRocket.History = response.RocketGeneratorState?.History.Reverse().ToArray(); // invert history as server return revert
            }
            return result;
        }
        /// <summary>
        /// A null place, such as a FirstOrDefault miss, yields a null bet; the round doubles as
        /// StateId.
        /// </summary>
        MwBet ConvertBet(PModuleRocketPlaceState placeBet)
        {
            if (placeBet == null) return null;
            return new MwBet
            {
                Place = (int)placeBet.Place,
                Bet = placeBet.Bet,
                Win = placeBet.Win,
                Kf = placeBet.Kf,
                StateId = (long)placeBet.Round,
                IsLucky = placeBet.Lucky,
                Status = ConvertBetStatus(placeBet.Phase)
            };
        }
        /// <summary>
        /// Win and AutoWin both collapse to Win; Undefined and any unlisted phase become
        /// Unspecified.
        /// </summary>
        MwBetStatus ConvertBetStatus(global::SolreTec.Internal.Proto.GalleNo.PRocketPlacePhases pRocketPlacePhases)
        {
            switch (pRocketPlacePhases)
            {
            case global::SolreTec.Internal.Proto.GalleNo.PRocketPlacePhases.Bet: return MwBetStatus.Accept;
            case global::SolreTec.Internal.Proto.GalleNo.PRocketPlacePhases.Win: return MwBetStatus.Win;
            case global::SolreTec.Internal.Proto.GalleNo.PRocketPlacePhases.Lose: return MwBetStatus.Lose;
            case global::SolreTec.Internal.Proto.GalleNo.PRocketPlacePhases.AutoWin: return MwBetStatus.Win;
            case global::SolreTec.Internal.Proto.GalleNo.PRocketPlacePhases.Undefined: return MwBetStatus.Unspecified;
            default: return MwBetStatus.Unspecified;
            }
        }

        /// <summary>
        /// Keeps the order and count of the places, including any null results from ConvertBet.
        /// </summary>
        MwBet[] ConvertBets(Google.Protobuf.Collections.RepeatedField<PModuleRocketPlaceState> bets)
        {
            return bets.Select(ConvertBet).ToArray();
        }


        /// <summary>
        /// Id and UniqueId both carry the round number, and CurrentTime comes from the response's
        /// server time rather than from the state.
        /// </summary>
        MwGameState ConvertState(PRocketGeneratorState state, long serverTime)
        {
            if (state == null) return null;

            return new MwGameState
            {
                Status = ConvertGameStatus(state.Phase),
                Id = (long)state.Round,
                Tick = state.Tick,
                KfValue = state.Multi,
                TickInterval = state.TickInterval,
                StartTime = state.StartPhaseAt,
                CurrentTime = serverTime,
                EndTime = state.EndPhaseAt,
                UniqueId = (long)state.Round
            };
        }
        /// <summary>
        /// The error phase is reported the same as undefined, as Unknown.
        /// </summary>
        PEventGameState ConvertGameStatus(global::SolreTec.Internal.Proto.GalleNo.PRocketGeneratorPhase phase)
        {
            switch (phase)
            {
            case PRocketGeneratorPhase.PRocketPhaseUndefined: return PEventGameState.Unknown;
            case PRocketGeneratorPhase.PRocketPhaseBet:       return PEventGameState.Bet;
            case PRocketGeneratorPhase.PRocketPhasePlay:      return PEventGameState.Play;
            case PRocketGeneratorPhase.PRocketPhaseWin:       return PEventGameState.Win;
            case PRocketGeneratorPhase.PRocketPhaseError:     return PEventGameState.Unknown;
            default: return PEventGameState.Unknown;
            }
        }

        /// <summary>
        /// Checks run in order: 200 is Ok, while 0 or any code of 500 and above is Error regardless
        /// of the text. Other codes are matched on error substrings, so a 400 containing "bet
        /// already placed on this place" gives ErrorMoreOneBet, and unmatched text gives Error.
        /// </summary>
        MwResponseGameStatus ConvertResponseStatus(int code, string error )
        {
            if (code == 200) return MwResponseGameStatus.Ok;
            if (code >= 500 || code == 0) return MwResponseGameStatus.Error;
            if (error.Contains("wrong phase for action")) return MwResponseGameStatus.ErrorWrongState;
            if (error.Contains("bet already placed on this place")) return MwResponseGameStatus.ErrorMoreOneBet;
            if (error.Contains("no bet placed on this place")) return MwResponseGameStatus.ErrorWrongBetState;
            return MwResponseGameStatus.Error;
        }

        MwResponseGameStatus ConvertResponseStatus(string error)
        {
            if (string.IsNullOrEmpty(error)) return MwResponseGameStatus.Ok;
            return MwResponseGameStatus.Error;
        }


        /// <summary>
        /// Only the first drop is reported and any others are ignored; with no drops the result is
        /// null rather than an empty list.
        /// </summary>
        List<MwGameEvent> ConvertResponseToGameEvents(PWebModuleResponse response)
        {
            if (response.LocalJackpots?.Drops != null && response.LocalJackpots.Drops.Count > 0)
            {
                var jp = response.LocalJackpots.Drops[0];
                return new List<MwGameEvent>
                {
                    new MwGameEvent 
                    { 
                        Amount = jp.Win,
                        Place = (int)jp.Place, 
                        AdditionalId = (long)jp.Id 
                    }
                };
            }
            return null;
        }
    }
}
