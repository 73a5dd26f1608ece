/*
 * Holds a player whose bet is placed and who is waiting for the round to start. Entering marks the
 * pilot as WaitPlay and publishes the bet amount, releasing the first button cancels the bet
 * unless a lucky bet is active, and the round-state hooks move the player on to Play or Lose.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using SolreTec.Audio;
using SolreTec.Common;
using SolreTec.Common.Device;
using SolreTec.FsmPlayer;
using SolreTec.GameStats;
using UnityEngine;
using UnityEngine.UI;

namespace RocketGame.FsmPlayer
{
    public class SPRocketBet : ASPRocketBase
    {
        public override string StateName => "Bet";

        public SPRocketBet(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(Enter);
            Bind<ECustomInputCode, bool>("OnDeviceEvent", OnDeviceEvent);
        }

        public virtual void Enter()
        {
            Rocket.Status = EPilotPlayerStateType.WaitPlay;
            // PlayBet is 0 when no pilot bet is stored.
            Model.Set(Field("PlayBet"), Rocket.PilotBet?.Bet ?? 0L);
        }

        public void OnDeviceEvent(ECustomInputCode key, bool value)
        {
            // Acts only on the release (value false) of the first button.
            if (key == ECustomInputCode.FirstButton && !value)
            {
                if (Cash.BalanceOffsetStorage.GetBalanceOffset((int)BalanceOffsetType.Lucky, PlayerIndex) != 0)
                {
                    // запрещаем отмену ставки в удачной ставке
                    return;
                }
                PlayerDevice?.HardSetBtnValue(ECustomInputCode.FirstButton);
                Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
                SetBetCancel();
            }
        }

        /// <summary>
        /// Virtual so a derived state can route cancellation elsewhere, while here it enters the
        /// state named BetCancel, which is SPRocketCancelBet.
        /// </summary>
        protected virtual void SetBetCancel()
        {
            Parent.Change("BetCancel");
        }

        protected override void SetLoseState()
        {
            Parent.Change("Lose");
        }

        protected override void SetPlayState()
        {
            Parent.Change("Play");
        }
    }
}
