/*
 * Player state named Init, the only state LobbyPlayerMain registers.
 */
using org.ElvoMex.Core.FiniteStateMachine;

namespace SolreTec.Lobby {
    public class SPLobbyInit : FSMState {
        
        public override string StateName => "Init";
    }
}
