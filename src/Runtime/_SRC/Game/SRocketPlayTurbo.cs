/*
 * Turbo phase of a running round. Entry sets HyperSpeedState and loops the turbo sound. Exit stops
 * that sound and clears the flag, whichever transition causes it. A Bet or Win status hands over
 * to Lose.
 */
using org.ElvoMex.Core.Model;
using ZalmeNo.Internal.Proto.Stellar;

namespace RocketGame.FsmMain
{
    public class SRocketPlayTurbo : ARocketGameBaseState
    {
        public override string StateName { get; } = "PlayTurbo";

        public SRocketPlayTurbo(DynamicModel model) : base(model)
        {
            AddEnter(SendEvent);
            AddExit(ExitThis);
            AddOne(OnStateChanged, 0.1f);
            Bind("OnStateChanged", OnStateChanged);
        }

        public void SendEvent()
        {
            Model.Set("HyperSpeedState", true);
            Model.EventManager.Invoke("OnSoundManagerLoop", "rocket_turbo");
            LogState("play_turbo");
        }

        public void OnStateChanged()
        {
            switch (State.Status)
            {
                case PEventGameState.Bet:
                case PEventGameState.Win:
                    Parent.Change("Lose");
                    break;
            }
        }

        /// <summary>
        /// Lose also clears HyperSpeedState on entry, so the flag ends up off on that path either
        /// way.
        /// </summary>
        private void ExitThis()
        {
            Model.EventManager.Invoke("OnSoundManagerStop", "rocket_turbo");
            Model.Set("HyperSpeedState", false);
        }
    }
}
