using System;
using System.Collections.Generic;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Tools;

namespace SolreTec.Common.SingleGames
{
    // A state of a game's main FSM: the players' FSMs (model "playerfsms") hear its events, it goes
    // back to the lobby on request and to the service state "Disconnect" when the connection is lost.
    public abstract class AMainState : FSMState
    {
        protected AMainState()
        {
            Bind("OnBackToLobby", OnBackToLobby);
            Bind("OnOpenDisconnectWindow", OnOpenDisconnectWindow);
            Bind("OnStateChanged", () => InvokeAllPlayers("OnStateChanged"));
        }

        protected void InvokeAllPlayers(string eventName, params object[] args)
        {
            foreach (var fsm in Model.GetList("playerfsms", new List<FSM>()).ToArray())
            {
                fsm.Invoke(eventName, args);
            }
        }

        // The state that SDisconnect goes to once the server answers again.
        protected virtual string FuncGetSceneAfterDisconnect() => "Ready";

        private void OnBackToLobby()
        {
            GlobalModelFields.Services.GamesService.LoadLobbyOrGame();
        }

        private void OnOpenDisconnectWindow()
        {
            Model.Set("FuncGetSceneAfterDisconnect", (Func<string>)FuncGetSceneAfterDisconnect);
            Parent.Change("Disconnect");
        }
    }
}
