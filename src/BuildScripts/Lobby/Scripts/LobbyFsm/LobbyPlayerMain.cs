/*
 * Per-player lobby component whose state machine has only the Init state. Its balance label is the
 * translated balance text plus the index, such as #2 for player 2.
 */
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Translation;
using org.ElvoMex.Tools;
using SolreTec.SingleGameCommon.Players;
using TMPro;
using UnityEngine;

namespace SolreTec.Lobby {
    public class LobbyPlayerMain : PlayerMain {
        [SerializeField] private TMP_Text _balanceText;
        protected override FSM CreatePlayerFsm(int playerIndex) {
            FSM playerFsm = new FSM();
            playerFsm.Add(new SPLobbyInit());
            return playerFsm;
        }
        
        protected override void Bind() {
            base.Bind();
            _balanceText.text = $"{Text.Get("app.game.balance")} #{Index}";
        }
    }
}
