/*
 * Web piggy player that swaps in PlayerContextBetControlWeb as its bet control, built from the
 * same player index, model, cash and input arguments.
 */
using SolreTec.Common.SingleGames;
using SolreTec.Piggy.Views.PlayerPanel;
using SolreTec.SingleGameCommon.Players;
using UnityEngine;
using org.ElvoMex.Core.Model;

namespace SolreTec.Piggy.Players
{
    public class PiggyPlayerMainWeb : APiggyPlayer
    {
        protected override PlayerContextBetControl CreatePlayerContextBetControl(int playerIndex, DynamicModel model,
            PlayerContextCash cash, PlayerContextInput input)
        {
            return new PlayerContextBetControlWeb(playerIndex, model, cash, input, false);
        }
    }
}
