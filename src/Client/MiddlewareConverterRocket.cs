/*
 * Translates between the middleware request and response models and the protobuf messages of the
 * Rocket (Pilot) game, extending the generic MiddlewareConverter. ToRequest lets the base class
 * build the common client request, then adds a Pilot sub-request only when the middleware request
 * carries Rocket data. ToResponse does the reverse: it takes the base result and overlays status,
 * info, jackpots, ping and a MwRocketResponse when the server reply has a Pilot part. The private
 * Convert* overloads handle one message type each, in both directions, and return null for a null
 * input. The constructor installs a Rocket-specific web converter.
 */
using System;
using System.Linq;
using SolreTec.Common.GameComponents.GameEvent;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Client
{
  public class MiddlewareConverterRocket : MiddlewareConverter
  {
    public MiddlewareConverterRocket()
    {
      // Sets the base class's web converter, so any web-path conversion done by the base uses the
      // Rocket variant.
      MwWebConverter = new MiddlewareWebConverterRocket();
    }
        
    public override PClientRequest ToRequest(MwRequest request)
    {
      // The base builds the shared envelope first; the Pilot block below is added to that same
      // object.
      var requestProto = base.ToRequest(request);

      // Without Rocket data the request is returned as the base built it, with no Pilot block.
      if (request.RequestRocket != null)
      {
        requestProto.Pilot = new PPilotGameRequest();
        requestProto.Pilot.Token = request.Token;
        requestProto.Pilot.Trx = request.Trx;
        // A ping is only sent when the caller set GamePing; otherwise the field stays null.
        requestProto.Pilot.Ping = request.RequestRocket.GamePing != null ? new PPilotPing { Time = request.RequestRocket.GamePing.Time } : null;
        requestProto.Pilot.Bet = ConvertBet(request.RequestRocket.PlaceBet);
        requestProto.Pilot.UnBet = ConvertCancelBet(request.RequestRocket.CancelBet);
        requestProto.Pilot.Take = ConvertTakeBet(request.RequestRocket.TakeBet);
        // RequestGameInfo drives two fields: an empty PPilotInfo placeholder here and the GameInfo
        // flag further down.
        requestProto.Pilot.Info = request.RequestRocket.RequestGameInfo ? new PPilotInfo() : null;
        // The count is cast straight to uint, so it is expected to be zero or positive.
        requestProto.Pilot.NeighborsCount = (uint)request.RequestRocket.RequestNeighborsCount;
        requestProto.Pilot.StateInfo = request.RequestRocket.RequestState;
        requestProto.Pilot.GameInfo = request.RequestRocket.RequestGameInfo;
        requestProto.Pilot.JackpotsInfo = request.RequestRocket.RequestJackpotsInfo;
        requestProto.Pilot.PlayersInfo = request.RequestRocket.RequestPlayersInfo;
        requestProto.Pilot.CurrentBetsInfo = request.RequestRocket.RequestCurrentBets;
        requestProto.Pilot.HistoryInfo = request.RequestRocket.RequestHistoryInfo;
      }
            
      return requestProto;
    }
        
    public override MwResponse ToResponse(PClientResponse response)
    {
      var result = base.ToResponse(response);

      // Replies without a Pilot part keep the base conversion unchanged, and ResponseRocket stays
      // unset.
      if (response.Pilot == null)
      {
        return result;
      }

      // Maps the Pilot status onto the shared middleware status, overriding whatever the base
      // derived.
      result.Status = ConvertResponseStatus(response.Pilot.Status);
      result.StatusDescription = response.Pilot.StatusDescription;
      result.GameInfo = ConvertInfo(response.Pilot.Info);
      result.Jackpots = response.Pilot.Jackpots;

      if (response.Pilot.Ping != null)
      {
        result.Ping = new PPing { Time = response.Pilot.Ping.Time };
      }

      result.ResponseRocket = new MwRocketResponse
      {
        GameModule = PModule.PGamesPilot,
        GameState = ConvertState(response.Pilot.State),
        CurrentBets = response.Pilot.CurrentBets?.Bets.Where(b => b.Status != PPilotBetStatus.Cancel).Select(ConvertBet).ToArray(),
        CanceledBet = ConvertCancelBet(response.Pilot.UnBet),
        Bet = ConvertBet(response.Pilot.Bet),
        TakenBet = ConvertTakeBet(response.Pilot.Take),
        History = response.Pilot.History.Select(h => h).ToArray(),
        RoundBets = response.Pilot.Bots.Select(ConvertRoundBet).ToArray()
      };

      return result;
    }

    /// <summary>
    /// The next four methods convert take and cancel messages between the signed middleware fields
    /// and the unsigned protobuf fields, using plain casts in each direction.
    /// </summary>
    private MwTakeBet ConvertTakeBet(PPilotTake take)
    {
      if (take == null)
      {
        return null;
      }

      return new MwTakeBet { BetId = (long)take.Id, Place = (int)take.Place, Tick = (long)take.Tick, StateKf = (long)take.StateKf, Value = (long)take.Value };
    }

    private PPilotTake ConvertTakeBet(MwTakeBet take)
    {
      if (take == null)
      {
        return null;
      }

      return new PPilotTake { Id = (ulong)take.BetId, Place = (uint)take.Place, Tick = (ulong)take.Tick, StateKf = (ulong)take.StateKf, Value = (ulong)take.Value };
    }

    private MwCancelBet ConvertCancelBet(PPilotUnBet cancelBet)
    {
      if (cancelBet == null)
      {
        return null;
      }

      return new MwCancelBet { BetId = (long)cancelBet.Id, Place = (int)cancelBet.Place };
    }

    private PPilotUnBet ConvertCancelBet(MwCancelBet cancelBet)
    {
      if (cancelBet == null)
      {
        return null;
      }

      return new PPilotUnBet { Id = (ulong)cancelBet.BetId, Place = (uint)cancelBet.Place };
    }

    /// <summary>
    /// Maps each known Pilot status to its middleware counterpart; any other value becomes
    /// Unspecified.
    /// </summary>
    private MwResponseGameStatus ConvertResponseStatus(PPilotStatus status)
    {
      MwResponseGameStatus result;

      switch (status)
      {
        case PPilotStatus.Ok:
          result = MwResponseGameStatus.Ok;
          break;
        case PPilotStatus.Error:
          result = MwResponseGameStatus.Error;
          break;
        case PPilotStatus.InsufficientBalance:
          result = MwResponseGameStatus.ErrorInsufficientBalance;
          break;
        case PPilotStatus.MoreOneBet:
          result = MwResponseGameStatus.ErrorMoreOneBet;
          break;
        case PPilotStatus.WrongState:
          result = MwResponseGameStatus.ErrorWrongState;
          break;
        case PPilotStatus.WrongBetState:
          result = MwResponseGameStatus.ErrorWrongBetState;
          break;
        case PPilotStatus.StateNotReady:
          result = MwResponseGameStatus.ErrorStateNotReady;
          break;
        case PPilotStatus.AuthError:
          result = MwResponseGameStatus.ErrorAuth;
          break;
        default:
          result = MwResponseGameStatus.Unspecified;
          break;
      }

      return result;
    }

    /// <summary>
    /// Copies the game info field by field. The skin object is only built when the server sent a
    /// CustomSkin, otherwise Skin is null.
    /// </summary>
    private MwGameInfo ConvertInfo(PPilotInfo i)
    {
      if (i == null)
      {
        return null;
      }

      return new MwGameInfo
      {
        AvailableBets = i.Bets.Select(b => (int)b).ToArray(),
        ValueFormat = i.ValueFormat,
        Messages = i.Message.ToList(),
        StateName = i.StateName,
        Language = i.Language,
        LogoUrl = i.LogoUrl,
        DisableLogo = i.DisableLogo,
        ShowDisclaimer = i.ShowDisclaimer,
        BannerUrl = i.BannerUrl,
        Referrer = (long)i.Referrer,
        Flags = i.Flags.ToList(),
        IsLightBlockHomePlay = i.IsLightBlockHomePlay,
        IsHardBlockHomePlay = i.IsHardBlockHomePlay,
        DefaultBet = (int)i.DefaultBet,
        Skin = i.CustomSkin != null
            ? new MwGameSkin
            {
              BackgroundSkin = i.CustomSkin.Background,
              MainSkin = i.CustomSkin.RocketSkin,
              SkinElements = i.CustomSkin.RocketElements.ToArray()
            }
            : null,
      };
    }

    /// <summary>
    /// The round multiplier arrives as state.Value and is stored as KfValue; the times and flags
    /// are copied unchanged.
    /// </summary>
    private MwGameState ConvertState(PPilotState state)
    {
      if (state == null)
      {
        return null;
      }

      return new MwGameState
      {
        Status = state.GameState,
        Id = (long)state.Id,
        Tick = (long)state.Tick,
        KfValue = (long)state.Value,
        TickInterval = (long)state.TickInterval,
        StartTime = state.StartTime,
        CurrentTime = state.CurrentTime,
        EndTime = state.EndTime,
        UniqueId = (long)state.UniqueId,
        IsTurbo = state.IsTurbo,
        MultAccel = state.MultAccel,
        StateName = state.Name
      };
    }

    /// <summary>
    /// Converts a server bet into the middleware form, including its IsLucky flag and its status,
    /// which is mapped through ConvertBetStatus.
    /// </summary>
    private MwBet ConvertBet(PPilotBet b)
    {
      if (b == null)
      {
        return null;
      }

      return new MwBet
      {
        BetId = (long)b.Id,
        Place = (int)b.Place,
        Bet = (long)b.Bet,
        Win = (long)b.Win,
        Kf = (long)b.Kf,
        IsLucky = b.IsLucky,
        StateId = (long)b.StateId,
        Status = ConvertBetStatus(b.Status),
      };
    }

    /// <summary>
    /// Converts an outgoing bet into the protobuf form, copying only id, place, amounts, multiplier
    /// and state id.
    /// </summary>
    private PPilotBet ConvertBet(MwBet b)
    {
      if (b == null)
      {
        return null;
      }

      return new PPilotBet
      {
        Id = (ulong)b.BetId,
        Place = (uint)b.Place,
        Bet = (ulong)b.Bet,
        Win = (ulong)b.Win,
        Kf = (ulong)b.Kf,
        StateId = (ulong)b.StateId,
      };
    }

    /// <summary>
    /// Maps the four known bet states; any other value becomes Unspecified.
    /// </summary>
    private MwBetStatus ConvertBetStatus(PPilotBetStatus betStatus)
    {
      MwBetStatus status;

      switch (betStatus)
      {
        case PPilotBetStatus.Accept:
          status = MwBetStatus.Accept;
          break;
        case PPilotBetStatus.Cancel:
          status = MwBetStatus.Cancel;
          break;
        case PPilotBetStatus.Win:
          status = MwBetStatus.Win;
          break;
        case PPilotBetStatus.Lose:
          status = MwBetStatus.Lose;
          break;
        default:
          status = MwBetStatus.Unspecified;
          break;
      }

      return status;
    }

    /// <summary>
    /// Converts one entry of the round's participant list. There is no null check, since it is only
    /// called through Select over the Bots collection.
    /// </summary>
    private MwRoundBet ConvertRoundBet(PPilotBot bot)
    {
      return new MwRoundBet
      {
        Place = (int)bot.Place,
        DeviceId = bot.Id,
        Bet = (long)bot.Bet,
        Win = (long)bot.Win,
        Kf = (long)bot.Kf,
        Round = (long)bot.Round,
        CreatedTime = bot.CreatedAt,
        WinTime = bot.WinAt,
        IsPlayer = bot.IsPlayer,
        ClientId = bot.ClientId
      };
    }
  }
}
