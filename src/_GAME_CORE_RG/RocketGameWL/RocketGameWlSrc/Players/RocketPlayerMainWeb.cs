/*
 * Web version of the rocket player panel. It exposes its connector and moveable component to the
 * list that lays out the panels, and it customizes the per-player state machine. DisablePlayer
 * tells the state machine right away that the player was deactivated, and stops the open-close
 * animation after the given delay.
 */
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Tools.Anims.AnimCore;
using org.ElvoMex.Tools.Lists;
using RocketGame.FsmPlayer;
using SolreTec.RocketGameMobile;
using UnityEngine;

namespace SolreTec.Common.RocketGameWL._SRC
{
    public class RocketPlayerMainWeb : RocketPlayerMain
    {
        #region Internal and private fields

        [SerializeField] private RocketPlayerConnectorWl _connector;
        [SerializeField] private AxAnim _openCloseAnim;
        [SerializeField] private RectMoveableComponent _moveableComponent;

        #endregion
        
        #region Getters and setters
        
        public RocketPlayerConnectorWl Connector => _connector;
        public RectMoveableComponent MoveableComponent => _moveableComponent;

        #endregion

        #region Mono fields

        #endregion

        #region Public and internal methods

        public void DisablePlayer(float delay)
        {
            // Raised immediately, before the delayed animation stop.
            Fsm.Invoke("PlayerDeactivated");
            
            CreateNewPath()
                .Wait(delay)
                .Action(() =>
                {
                    _openCloseAnim.Stop(); 
                });
        }

        #endregion

        #region Binding methods

        protected override FSM CreatePlayerFsm(int playerIndex)
        {
            // Starts from the base machine, adds a wait-next-round state, and uses Replace to put
            // in four Web states, each built with the same player index and model.
            var fsm = base.CreatePlayerFsm(playerIndex);
            
            fsm.Add(new SPRocketWaitNextRoundWeb(playerIndex, Model));

            fsm.Replace(new SPRocketReadyWeb(playerIndex, Model));
            fsm.Replace(new SPRocketWaitWeb(playerIndex, Model));
            fsm.Replace(new SPRocketBetWeb(playerIndex, Model));
            fsm.Replace(new SPRocketPlayWeb(playerIndex, Model));
            
            return fsm;
        }

        protected override void Unbind()
        {
        }

        protected override void Bind()
        {
            
        }
        
        #endregion

        #region Private and protected methods

        
        #endregion
    }

}
