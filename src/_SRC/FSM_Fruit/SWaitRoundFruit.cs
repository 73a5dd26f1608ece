/*
 * Countdown before a spin. It starts at three seconds, ticks once per loop with a sound, returns
 * to Ready if every bet is withdrawn, and enters PlayStart when the count reaches zero.
 * CheckRoundTime can cap the remaining time once every active seat has a bet.
 */
using System.Collections.Generic;
using System.Linq;
using ZalmeNo.Internal.Proto.Stellar;
using FruitSlots._SRC.Data;

namespace FruitSlots._SRC.FSM_Fruit
{
    public class SWaitRoundFruit : ASGameBaseFruit
    {
        private const int TimeRoundLong = 3;
        private const int TimeRoundShort = 3;

        private int _timeSec;
        private bool _isShortRound;
        public override string StateName => "WaitRound";
        public override EFruitGameStatus GameStatus => EFruitGameStatus.Bet;

        public SWaitRoundFruit()
        {
            AddEnter(EnterThis);
            AddLoop(OnTimer, 1f, 1f);
        }

        private void EnterThis()
        {
            _timeSec = TimeRoundLong;
            _isShortRound = false;
            Model.Set("RoundTimerTime", _timeSec);
            Model.EventManager.Invoke("OnSoundManagerPlay", "countdown");
        }

        private void OnTimer()
        {
            // Tracing from 3: the first two ticks show 2 and 1 with the countdown sound, then 0
            // plays countdown_final and changes to PlayStart.
            _timeSec--;
            if (GetPlayerBets().Count == 0)
            {
                Parent.Change("Ready");
                Model.Set("RoundTimerTime", 0);
                return;
            }
            
            Model.Set("RoundTimerTime", _timeSec);
            if (_timeSec <= 0)
            {
                Model.EventManager.Invoke("OnSoundManagerPlay", "countdown_final");
                Parent.Change("PlayStart");
                return;
            }

            Model.EventManager.Invoke("OnSoundManagerPlay", "countdown");
        }
        
        public void CheckRoundTime(List<PInstantFruitSlotBet> playerBets)
        {
            if (_isShortRound)
            {
                return;
            }
            // Checks that each seat with PlayerActiveStatus has a bet with its PlaceId. If no seat
            // is active, All over the empty set is true and the round is shortened.
            if (Enumerable.Range(1, MaxPlayers).Where(
                index => Model.GetBool($"P{index}PlayerActiveStatus")).All(
                index =>
                    playerBets.FirstOrDefault(b => (long) b.PlaceId == index) != null))
            {
                _isShortRound = true;
                if (_timeSec > TimeRoundShort)
                {
                    _timeSec = TimeRoundShort;
                }
            }
        }
    }
}
