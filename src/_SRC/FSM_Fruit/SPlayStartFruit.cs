/*
 * Runs the spin phase of a round. On enter it starts the reels and sends the affordable confirmed
 * bets, and when the server replies it books each seat's win and unlocks its balance. The state
 * moves to PlayStop only after a reply has arrived and more than 2 seconds have passed since
 * entering, so the reels spin for at least that long. A failed request is retried after half a
 * second through a CPath that the 0.1 s loop advances.
 */
using System;
using System.Linq;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using ZalmeNo.Internal.Proto.Stellar;
using FruitSlots._SRC.Data;
using FruitSlots.InternalFruit;
using SolreTec;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SingleGames;
using UniRx;

namespace FruitSlots._SRC.FSM_Fruit
{
    public class SPlayStartFruit : ASGameBaseFruit
    {
        private PInstantFruitSlotState _winState;
        private DateTime _timePlayStart;
        private CPath _path; 
        
        public override string StateName => "PlayStart";
        public override EFruitGameStatus GameStatus => EFruitGameStatus.PlayStart;

        public SPlayStartFruit()
        {
            AddEnter(EnterThis);
            AddLoop(UpdatePath, 0.1f);
            AddLoop(CheckComplete, 0.1f);
        }

        public void EnterThis()
        {
            _winState = null;
            _timePlayStart = DateTime.Now;
            Model.EventManager.Invoke("OnReelsStart");
            SendPlayerBets();
        }

        private void UpdatePath() => _path?.DoUpdate(0.1f);
        
        private void CheckComplete()
        {
            // _winState stays null until the reply arrives; it is cleared on enter so an earlier
            // round's result cannot end this one.
            if (_winState != null)
            {
                if (DateTime.Now.Subtract(_timePlayStart).TotalMilliseconds > 2000)
                {
                    State = _winState;
                    Parent.Change("PlayStop");
                }
            }
        }

        private void SendPlayerBets()
        {
            var req =
                new PInstantFruitSlotGameRequest();
            ulong id = Model.Get<PInstantFruitSlotStates>("States").CurrentState.Id;
            // A bet is sent only if its total units fit the real balance divided by BetCost
            // (default 1), using integer division. For example, balance 105 and cost 10 allow 10
            // units, so a 12-unit bet is dropped.
            req.PlaceBet.AddRange(GetPlayerBets().Where(b =>
                b.Places.Sum(p => p.BetCount) <=
                Model.GetLong($"P{b.PlaceId}BalanceReal") / Model.GetInt("BetCost", 1)));
            foreach (PInstantFruitSlotBet bet in req.PlaceBet)
            {
                // Locks balance updates for this seat until the result for that seat is applied in
                // the reply handler.
                Model.Set($"P{bet.PlaceId}UpdateBalanceLock", true);
                bet.StateId = id;
            }
            
            IObservable<MwResponse> source = Client.Request(req);
            source.ObserveOnMainThread().Subscribe(res =>
            {
                // The reply's PrevState holds the round just played; CheckComplete later stores it
                // as State for PlayStop to read.
                _winState = res.ResponseFruit.States.PrevState;

                foreach (PInstantFruitSlotBet bet in _winState.Bets)
                {
                    var player = GetPlayerCtxCash((int)bet.PlaceId);
                    player.BalanceOffsetStorage.Reset(1, (int)bet.PlaceId);
                    player.BalanceOffsetStorage.ChangeBalanceOffset(4, -(long)bet.TotalWin, (int)bet.PlaceId);
                    Model.Set($"P{bet.PlaceId}UpdateBalanceLock", false);
                    Model.EventManager.Invoke($"OnP{bet.PlaceId}UpdateBalanceHard");
                }
            }, err =>
            {
                _path = CPath.Create().Wait(0.5f).Action(SendPlayerBets);
                Log.Error(err);
            });
        }
        
        private PlayerContextCash GetPlayerCtxCash(int player) => Model.Get(CommonUtils.Field(player, "PlayerContextCash"), (PlayerContextCash) null);
    }
}
