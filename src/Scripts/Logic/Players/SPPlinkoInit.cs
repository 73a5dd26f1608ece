/*
 * The player's first state. It loads the player's stats, resets the status to Empty and waits for
 * the game-wide InfoApplied flag. It then moves to Play and sets the first bet on the way out.
 */
using org.ElvoMex.Core.Model;
using SolreTec.Plinko.Base;

namespace SolreTec.Plinko.Players
{
    public class SPPlinkoInit : ASPPlinkoBase
    {
        public override string StateName => "Init";

        public SPPlinkoInit(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(EnterThis);
            AddLoop(CheckInfoApplied, 0.1f, 0.05f);
            AddExit(ExitThis);
        }

        private void EnterThis()
        {
            // Takes the stats stored under the player's field, or a new empty set.
            Stats.Stats = Model.Get(Field("GameStats"), new GameStats.GameStats());
            Plinko.Status = EPlinkoPlayerStateType.Empty;
        }

        private void CheckInfoApplied()
        {
            if (Model.GetBool("InfoApplied"))
            {
                Parent.Change("Play");
            }
        }

        private void ExitThis()
        {
            BetControl.SetFirstBet();
        }
    }
}
