/*
 * When the inactivity wait passes, sends OnBackToLobby to the state machine.
 */
using static org.ElvoMex.Core.Settings;

namespace SolreTec.Lobby {
    public class InactiveCloseGameLobbyChecker : AInactiveLobbyChecker {
        protected override void OnInactiveCallback() {
            Fsm.Invoke("OnBackToLobby");
        }
    }
}
