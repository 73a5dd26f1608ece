/*
 * Waits through the round until the game status becomes Win, then reads the player's own bet from
 * the round state. No bet returns to Ready and a zero win goes to Lose. A positive win is stored,
 * sent with SetDoubleValue, and starts the risk offer. During the offer, a DoubleButton release
 * goes to ReadyHilo; otherwise the 0.1 s loop goes to WinState after 2 s. Leaving by any path
 * clears the confirmed bet.
 */
using FruitSlots._SRC.Data;
using org.ElvoMex.Core.Model;
using SolreTec.Common.Device;
using UnityEngine;

namespace FruitSlots._SRC.FSM_PlayerFruit
{
    // The player's bets are in the round. When the reels have stopped: no win goes to Lose; a win is
    // offered to the risk game for a while (DoubleButton takes it there), then shown in WinState.
    public class SPPlayFruit : AStatePlayerBaseFruit
    {
        private const float RiskOfferTime = 2f;

        /// <summary>
        /// -1 means no win is on offer. It is reset on each entry so that an earlier round's time
        /// cannot cut the offer short.
        /// </summary>
        private float _winTime = -1;

        public override string StateName => "Play";

        public SPPlayFruit(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(EnterThis);
            AddExit(ExitThis);
            AddLoop(CheckRiskOffer, 0.1f);
            Bind<EFruitGameStatus>("OnGameStatusChanged", OnGameStatusChanged);
            Bind<ECustomInputCode, bool>("OnDeviceEvent", OnDeviceEvent);
        }

        private bool RiskOffered => _winTime >= 0;

        private void EnterThis()
        {
            _winTime = -1;
        }

        private void ExitThis()
        {
            PlayerLocalConfirmedBet = null;
        }

        private void OnGameStatusChanged(EFruitGameStatus status)
        {
            if (status != EFruitGameStatus.Win)
            {
                return;
            }

            var bet = PlayerStateBet;
            if (bet == null)
            {
                Parent.Change("Ready");
                return;
            }

            if (bet.TotalWin <= 0)
            {
                Parent.Change("Lose");
                return;
            }

            Win = bet.TotalWin;
            Model.EventManager.Invoke(Event("SetDoubleValue"), Win);
            _winTime = Time.time;
        }

        private void OnDeviceEvent(ECustomInputCode key, bool value)
        {
            // Counts only a release, and only while the offer runs. A DoubleButton press before
            // the win does nothing.
            if (RiskOffered && !value && key == ECustomInputCode.DoubleButton)
            {
                Parent.Change("ReadyHilo");
            }
        }

        private void CheckRiskOffer()
        {
            // For example, with a win at 10.0 s, the first loop check at or after 12.0 s changes
            // to WinState, up to about 0.1 s late.
            if (RiskOffered && Time.time - _winTime >= RiskOfferTime)
            {
                Parent.Change("WinState");
            }
        }
    }
}
