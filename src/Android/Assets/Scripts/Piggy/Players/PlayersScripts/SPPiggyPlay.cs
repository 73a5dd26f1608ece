/*
 * Play state for one player, where hits start from the first or big button, a held press, or auto
 * spin. Each path goes through OnHitClicked, which moves to RequestHit only when the balance
 * covers the current bet. Otherwise it lowers the bet through CheckBetDegradation and stays in
 * Play. Entry marks the player as playing, runs the bet check again and may replay a key saved by
 * the error state.
 */
using SolreTec.Common.Device;
using org.ElvoMex.Core.Model;

namespace SolreTec.Piggy.Players
{
    public class SPPiggyPlay : ASPPiggyBase
    {
        public override string StateName => "Play";

        /// <summary>
        /// True after a hit attempt failed the balance check with no successful attempt since; only
        /// then does Enter replay a saved TransparentKey.
        /// </summary>
        private bool _needCheckTransparentKey;

        public SPPiggyPlay(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(Enter);
            AddEnter(SetupButtons);
            Bind<string>("OnBtn", OnBtn);
            Bind<ECustomInputCode, bool>("OnDeviceEvent", OnDeviceEvent);
            AddLoop(CheckLongPresses, 0.3f);
            AddLoop(CheckAutoSpin, 0.3f);
        }

        public void Enter()
        {
            Piggy.Status = Base.EPiggyPlayerStateType.Play;
            CheckBetDegradation();
            ECustomInputCode transparentKey = Model.Get(
                Field("TransparentKey"),
                ECustomInputCode.None
            );
            if (transparentKey !=
                ECustomInputCode.None &&
                _needCheckTransparentKey)
            {
                // Replayed with value false, the same value the error state reacts to when it
                // saves the key.
                OnDeviceEvent(transparentKey, false);
            }
            // The saved key is consumed whatever the outcome, so it never replays twice.
            Model.Set(Field("TransparentKey"), ECustomInputCode.None);
            _needCheckTransparentKey = false;
        }

        private void SetupButtons()
        {
            Model.Set(Field("BtnAutoSpinEnable"), true);
            CheckButtonsAvailable();
        }

        private void CheckLongPresses()
        {
            // Polled in a loop, so a held button keeps starting hits while it is pressed.
            if (Input.LongPresses[ECustomInputCode.FirstButton].IsPressed ||
                Input.LongPresses[ECustomInputCode.BigButton].IsPressed)
            {
                OnHitClicked();
            }
        }

        protected override void OnFirstButtonClick()
        {
            OnHitClicked();
        }

        protected override void OnBigButtonClick()
        {
            OnHitClicked();
        }

        private void OnHitClicked()
        {
            _needCheckTransparentKey = true;
            if (!CheckAvailableBalance(Cash.Bet))
            {
                CheckBetDegradation();
                return;
            }
            _needCheckTransparentKey = false;
            Parent.Change("RequestHit");
        }

        protected override void SetWinState()
        {
            Parent.Change("RequestTakeBankBreak");
        }

        private void CheckAutoSpin()
        {
            if (AutoSpin)
                OnHitClicked();
        }
    }
}
