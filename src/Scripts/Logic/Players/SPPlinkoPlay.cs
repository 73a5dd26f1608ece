/*
 * The player's playing state. It drops a ball on a first-button or big-button click, while either
 * button is long-held, or while auto play is on. Each drop goes to RequestBet only if the balance
 * covers the current bet.
 */
using org.ElvoMex.Core.Model;
using SolreTec.Common.Device;
using SolreTec.Plinko.Base;

namespace SolreTec.Plinko.Players
{
    public class SPPlinkoPlay : ASPPlinkoBase
    {
        public override string StateName => "Play";

        public SPPlinkoPlay(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(EnterThis);
            Bind<string>("OnBtn", OnBtn);
            Bind<ECustomInputCode, bool>("OnDeviceEvent", OnDeviceEvent);
            // Held buttons and auto play are polled on the same 0.3 loop period, and each poll
            // that finds one active asks for a drop.
            AddLoop(CheckLongPresses, 0.3f);
            AddLoop(CheckAutoPlay, 0.3f);
        }

        private void EnterThis()
        {
            // A shown win keeps its panel: the balls of earlier bets may still be falling.
            if (Plinko.Status == EPlinkoPlayerStateType.Empty)
            {
                Plinko.Status = EPlinkoPlayerStateType.Play;
            }

            // Runs on every entry, including returns from RequestBet and Error, so the bet and
            // buttons match the balance.
            CheckBetDegradation();
            CheckButtonsAvailable();
        }

        protected override void OnFirstButtonClick()
        {
            DropBall();
        }

        protected override void OnBigButtonClick()
        {
            DropBall();
        }

        private void CheckLongPresses()
        {
            if (Input.LongPresses[ECustomInputCode.FirstButton].IsPressed ||
                Input.LongPresses[ECustomInputCode.BigButton].IsPressed)
            {
                DropBall();
            }
        }

        private void CheckAutoPlay()
        {
            if (AutoPlay)
            {
                DropBall();
            }
        }

        private void DropBall()
        {
            // A bet the balance cannot cover keeps the player in Play and re-checks the bet and
            // buttons instead of sending a request.
            if (!CheckAvailableBalance(Cash.Bet))
            {
                CheckBetDegradation();
                CheckButtonsAvailable();
                return;
            }

            Parent.Change("RequestBet");
        }
    }
}
