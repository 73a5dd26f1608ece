/*
 * Marks the pilot as lost for the rest of the round and logs it. The next Bet phase sends the
 * player to Ready, and a Play phase sends the player to Wait.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using SolreTec.Audio;
using SolreTec.FsmPlayer;
using SolreTec.GameStats;
using SolreTec.SingleGameCommon.Players;
using SolreTec.UI.Circles;
using UnityEngine;
using UnityEngine.UI;

namespace RocketGame.FsmPlayer
{
    public class SPRocketLose : ASPRocketBase
    {
        public override string StateName => "Lose";

        public SPRocketLose(int playerIndex, DynamicModel model) : base(playerIndex, model) 
        {
            AddEnter(EnterThis);
        }

        /// <summary>
        /// Virtual so a derived state can extend what happens on losing.
        /// </summary>
        public virtual void EnterThis()
        {
            Rocket.Status = EPilotPlayerStateType.Lose;
            Stats.PlayerLogInfo("LOSE");
        }

        protected override void SetBetState()
        {
            Parent.Change("Ready");
        }
        protected override void SetPlayState()
        {
            Parent.Change("Wait");
        }
    }
}
