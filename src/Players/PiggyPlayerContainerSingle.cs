/*
 * Player container variant that, at start, stores a list scale of 1 under the shared
 * "PlayerListScale" model key through a handler registered in the constructor.
 */
using org.ElvoMex.Core.FiniteStateMachine;
using SolreTec.Common.SingleGames;
using SolreTec.Common.Utils;
using SolreTec.SingleGameCommon.Players;

namespace SolreTec.Piggy.Players
{
    internal class PiggyPlayerContainerSingle : PlayerContainerSingle
    {
        public PiggyPlayerContainerSingle()
        {
            AddStart(StartPiggy);
        }

        private void StartPiggy()
        {
            Model.Set("PlayerListScale", 1f);
        }

    }
}
