/*
 * Sends one hit for the player's current bet to the server and applies the result. Enter makes a
 * new transaction id, records the real balance and calls PlaceBet, which sends the hit together
 * with a balance request. If the answer shows a won bet still open, TakeBet takes it and its
 * answer replaces the hit's answer. On success the balance change is checked, and events, energy,
 * balance offsets and the hammer animation are applied before returning to the action state; on
 * errors, the status picks the next state. Exit or a disconnect disposes the pending request so
 * late answers are ignored.
 */
using System;
using Google.Protobuf;
using SolreTec.Common.Device;
using SolreTec.Common.Internal.Middleware;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Core.Translation;
using org.ElvoMex.Tools.Internal;
using UniRx;

namespace SolreTec.Piggy.Players
{
    public class SPPiggyRequestHit : ASPPiggyBase
    {
        public override string StateName => "RequestHit";
        /// <summary>
        /// Transaction id for this hit, logged in every message so request, success and error lines
        /// can be matched.
        /// </summary>
        private ByteString _trx;
        private IDisposable _request;
        /// <summary>
        /// Real balance at entry, used as the base when the balance is checked after the response.
        /// </summary>
        private long _balanceBefore;

        public SPPiggyRequestHit(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(Enter);
            AddExit(Exit);
            Bind<string>("OnBtn", OnBtn);
            Bind<ECustomInputCode, bool> ("OnDeviceEvent", OnDeviceEvent);
            Bind("OnDisconnect", DisposeRequest);
        }

        private void Enter()
        {
            _trx = InternalUtils.CreateTrx();
            _balanceBefore = Cash.BalanceReal;
            PlaceBet();
        }

        private void Exit()
        {
            _request?.Dispose();
        }

        private void PlaceBet()
        {
            // With no connection nothing is sent, and the player leaves through ReturnState rather
            // than ReturnActionState as on server errors.
            if (!GameClient.IsConnected)
            {
                Stats.Stats.AddStat($"PlaceBetGameClientNotConnected");
                Parent.Change(ReturnState());
                return;
            }
            // Read once so the logged, sent and balance-checked bet all match.
            int bet = Cash.Bet;
            Stats.PlayerLogInfo($"[trx={_trx.ToBase64()}] PLACING BET: {bet}", "yellow");
            Stats.Stats.AddStat("PlaceBetTryCount");
            DateTime timeStart = DateTime.Now;
            _request =
                Client
                .Request(new MwPiggyRequest
                {
                    Trx = _trx,
                    HitBet = new MwPiggyBetPlace
                    {
                        Place = PlayerIndex,
                        Bet = bet
                    }
                }, GetBalanceRequest())
                .SelectMany(res => TryFindPlayerBet(out var won) ? TakeBet(won) : Observable.Return(res))
                .Subscribe(
                    (res) =>
                    {
                        Stats.SetPing(timeStart, "PlaceBetPing");
                        if (res.ResponsePiggy.Bet == null)
                        {
                            UnityEngine.Debug.LogError("Bet == NULL");
                            Stats.Stats.AddStat($"PlaceBetErrorNull");
                            Stats.StatsCheckBalance(0, _balanceBefore, $"PlaceBetErrorNull");
                            Parent.Change(ReturnState());
                        }
                        else
                        {
                            // The expected balance change is the total win minus the stake, e.g.
                            // bet 10 with TotalWin 25 gives +15, and bet 10 with no win gives -10.
                            Stats.StatsCheckBalance(
                                -bet + res.ResponsePiggy.Bet.TotalWin, 
                                _balanceBefore, 
                                $"PlaceBetErrorNull"
                            );
                            ApplyBet(res.ResponsePiggy.Bet, _trx);
                        }
                    },
                    (err) =>
                    {
                        Stats.PlayerLogError($"[trx={_trx.ToBase64()}] PLACE BET ERROR: {err}", "red");
                        // Server status errors are counted by status name and mapped to states;
                        // any other failure is counted by its message and returns to the action
                        // state.
                        if (err is GameTcpException<MwResponseGameStatus> tcpEx)
                        {
                            Stats.Stats.AddStat($"PlaceBetError{tcpEx.Status}");
                            switch (tcpEx.Status)
                            {
                                case MwResponseGameStatus.ErrorWrongBet:
                                    // A rejected bet is lowered first so the next attempt uses a
                                    // valid one.
                                    CheckBetDegradation();
                                    Parent.Change(ReturnActionState());
                                    break;
                                case MwResponseGameStatus.ErrorMoreOneBet:
                                case MwResponseGameStatus.ErrorWrongState:
                                case MwResponseGameStatus.ErrorWrongBetState:
                                    Parent.Change(ReturnActionState());
                                    break;
                                // Insufficient balance shows a translated message through the
                                // Error state instead of returning to play.
                                case MwResponseGameStatus.ErrorInsufficientBalance:
                                    Model.Set(
                                        Field("Error"),
                                        Text.Get("app.error.balance")
                                    );
                                    Parent.Change("Error");
                                    break;
                                default:
                                    Parent.Change(ReturnActionState());
                                    break;
                            }
                        }
                        else
                        {
                            // Other failures also raise the hard help event.
                            Model.EventManager.Invoke(Event("HelpHardSetActive"), true);
                            Stats.Stats.AddStat($"PlaceBetErrorUnknown{err.Message}");
                            Parent.Change(             ReturnActionState());
                        }
                    }
                );
        }

        // A won hit stays open on the server until it is taken; the take's answer is the paid hit.
        private IObservable<MwResponse> TakeBet(MwPiggyBetPlace bet)
        {
            DateTime timeStart = DateTime.Now;
            return Client
                .Request(new MwPiggyRequest { TakeBet = bet }, GetBalanceRequest())
                .Do(_ => Model.Get<PingHandler>("TakeBetPingHandler").AddPing(DateTime.Now - timeStart));
        }

        private void ApplyBet(MwPiggyBetPlace bet, ByteString trx)
        {
            Stats.Stats.AddStat($"PlaceBetSum", bet.Bet);
            ApplyEvents(bet);
            Model.Set(Field("Energy"), bet.EnergyPercent);
            // Stored so later states and the stats log line can read the last bet.
            Piggy.PiggyBet = bet;
            if (bet.TotalWin > 0)
            {
                Stats.PlayerLogInfo(
                    $"[trx={trx?.ToBase64()}] HIT BET SUCCESS! [Bet: {bet.Bet}], [Win: {bet.Win}], [TotalWin: {bet.BonusWin}], [TotalWin: {bet.TotalWin}]]",
                    "green");
                Stats.Stats.AddStat($"HitBetSuccess");
                // Win and bonus win are recorded as negative offsets in separate channels for this
                // place, and the bonus only when it is positive.
                Cash.BalanceOffsetStorage.ChangeBalanceOffset(2, -bet.Win, PlayerIndex);
                if (bet.BonusWin > 0)
                    Cash.BalanceOffsetStorage.ChangeBalanceOffset(3, -bet.BonusWin, PlayerIndex);
            } else {
                Stats.PlayerLogInfo(
                    $"[trx={trx?.ToBase64()}] HIT BET FAIL! [Bet: {bet.Bet}]",
                    "yellow");
                Stats.Stats.AddStat($"HitBetFail");
            }
            // The hammer animation runs for every applied bet, winning or not.
            HammerHitOnResponse(bet.Win);
            Parent.Change(ReturnActionState());
        }

        private void ApplyEvents(MwPiggyBetPlace placeBet)
        {
            // Only bets whose Event is "s" fire the star flight; wheel-spin stars are saved only
            // when such a bet also has a bonus win, passing the bet amount as an int.
            if (placeBet.Event == "s")
            {
                Model.EventManager.Invoke(Event("FlyStarEvent"), placeBet);
                if (placeBet.BonusWin > 0)
                {
                    Model.EventManager.Invoke(
                        Event("SaveStarsForWheelSpin"),
                        (int)placeBet.Bet
                    );
                }
            }
        }

        /// <summary>
        /// Bound to OnDisconnect: it drops the subscription without changing state, so neither
        /// callback runs afterwards.
        /// </summary>
        private void DisposeRequest()
        {
            Stats.PlayerLogInfo(
                $"Disposing bet request...",
                "red"
            );
            _request?.Dispose();
        }
    }
}
