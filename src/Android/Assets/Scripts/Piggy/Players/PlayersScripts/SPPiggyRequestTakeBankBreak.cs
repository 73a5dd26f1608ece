/*
 * Takes the player's share of a broken bank. On entering, the state clears the player's presses,
 * turns auto spin off, makes a new transaction id and sends one take-bank-break request together
 * with a balance request. A win, no win, an error or a game client with no connection all lead to
 * ReturnState(). The subscription kept in _request is disposed on exit and on OnDisconnect, so its
 * callbacks stop once the player has left the state or the connection has dropped.
 */
using System;
using Google.Protobuf;
using SolreTec.Common.Internal.Middleware;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools.Internal;
using UniRx;

namespace SolreTec.Piggy.Players
{
    // The bank is broken: the player takes the share of it that the server gives (none when the
    // player did not hit this piggy), then waits in EndGame for the next piggy.
    public class SPPiggyRequestTakeBankBreak : ASPPiggyBase
    {
        public override string StateName => "RequestTakeBankBreak";
        private ByteString _trx;
        private IDisposable _request;

        public SPPiggyRequestTakeBankBreak(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(Enter);
            AddExit(Exit);
            Bind("OnDisconnect", DisposeRequest);
        }

        private void Enter()
        {
            ResetPlayerPresses();
            AutoSpin = false;
            // A new trx is made on each entry. Both callbacks log it in base64, which ties their
            // log lines to this one request.
            _trx = InternalUtils.CreateTrx();
            TakeBankBreak();
        }

        private void Exit()
        {
            _request?.Dispose();
        }

        private void TakeBankBreak()
        {
            // With no connection, no request is sent and the state leaves at once, counted under
            // its own stat.
            if (!GameClient.IsConnected)
            {
                Stats.Stats.AddStat("TakeBankBreakGameClientNotConnected");
                Parent.Change(ReturnState());
                return;
            }
            Stats.Stats.AddStat("TakeBankBreakTryCount");
            // The start time feeds the ping stat when the answer arrives.
            DateTime timeStart = DateTime.Now;
            _request =
                Client
                .Request(new MwPiggyRequest
                {
                    Trx = _trx,
                    TakeBankBreak = new MwPiggyBetPlace
                    {
                        Place = PlayerIndex
                    }
                }, GetBalanceRequest())
                .Subscribe(
                    (res) =>
                    {
                        Stats.SetPing(timeStart, "TakeBankBreakPing");
                        // An answer without a Bet counts as a zero win. Only a positive win is
                        // logged and added to the TakeBankBreakSum stat.
                        long win = res.ResponsePiggy.Bet?.Win ?? 0;
                        if (win > 0)
                        {
                            Stats.PlayerLogInfo($"[trx={_trx.ToBase64()}] BANK BREAK TAKEN! [Win: {win}]", "green");
                            Stats.Stats.AddStat("TakeBankBreakSum", win);
                        }
                        Parent.Change(ReturnState());
                    },
                    (err) =>
                    {
                        Stats.PlayerLogError($"[trx={_trx.ToBase64()}] TAKE BANK BREAK ERROR: {err}", "red");
                        // The stat name depends on the error. A
                        // GameTcpException<MwResponseGameStatus> appends its Status to
                        // "TakeBankBreakError"; any other error is counted as
                        // TakeBankBreakErrorUnknown.
                        Stats.Stats.AddStat(err is GameTcpException<MwResponseGameStatus> tcpEx
                            ? $"TakeBankBreakError{tcpEx.Status}"
                            : "TakeBankBreakErrorUnknown");
                        Parent.Change(ReturnState());
                    }
                );
        }

        /// <summary>
        /// Bound to OnDisconnect in the constructor, so a dropped connection ends the pending
        /// request.
        /// </summary>
        private void DisposeRequest()
        {
            _request?.Dispose();
        }
    }
}
