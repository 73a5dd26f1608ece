/*
 * End-of-game state for one player. On entry it clears presses, auto spin and the current bet,
 * marks the player as won, fires the hammer-on-break event and logs, then disables the bet, auto
 * spin and energy buttons. Its play transition goes straight to Play. Leaving clears the bet
 * again, stops balance animations and resets the player's balance offset.
 */
using System;
using org.ElvoMex.Core.Model;

namespace SolreTec.Piggy.Players
{
    public class SPPiggyEndGame : ASPPiggyBase
    {
        public override string StateName => "EndGame";

        public SPPiggyEndGame(int playerIndex, DynamicModel model)
            : base(playerIndex, model)
        {
            AddEnter(OnEnter);
            AddEnter(SetupButtons);
            AddExit(OnExit);
        }

        private void OnEnter()
        {
            ResetPlayerPresses();
            AutoSpin = false;
            Piggy.PiggyBet = null;
            Piggy.Status = Base.EPiggyPlayerStateType.Win;
            Model.EventManager.Invoke(Event("UpdateHammerOnPiggyBreak"), Array.Empty<object>());
            Stats.PlayerLogInfo("END_GAME");
        }

        private void SetupButtons()
        {
            Model.Set(Field("BtnBetDownEnable"), false);
            Model.Set(Field("BtnBetUpEnable"), false);
            Model.Set(Field("BtnMaxBetEnable"), false);
            Model.Set(Field("BtnAutoSpinEnable"), false);
            Model.Set(Field("BtnEnergyEnable"), false);
        }

        protected override void SetPlayState()
        {
            Parent.Change("Play");
        }

        private void OnExit()
        {
            Piggy.PiggyBet = null;
            Model.EventManager.Invoke(Event("StopAllBalanceAnimations"), Array.Empty<object>());
            Cash.BalanceOffsetStorage.ResetPlace(PlayerIndex);
        }
    }
}
