using org.ElvoMex.Core.Games.Common;
using org.ElvoMex.Tools.Lists;
using SolreTec;

namespace RocketGame.UI
{
    // A line of the round's bet list (BotListPool): whose bet, the bet, or the win once it is won.
    public abstract class ABot : ASimplePoolableLinkedItem<RoundBetInfo>
    {
        // The win animation is played when the line shows a win for the first time.
        public bool ShowWin { private get; set; }

        public override void SetData(RoundBetInfo data, int index)
        {
            SetData(data.Place, data.Name, data.Bet.FormatValue(), data.Win.FormatValue(), data.Win > 0, ShowWin, data.IsMobile);
        }

        public override bool EqualsItem(RoundBetInfo data) => data.Name == Data?.Name;

        protected abstract void SetData(int player, string playerName, string betValue, string winValue, bool isWin, bool showWinAnim, bool mobile);
    }
}
