/*
 * Lose phase of the rocket round. On entry it records the round's final coefficient in the history
 * list, stops the idle engine loop, plays the stop sound, clears HyperSpeedState and logs. It
 * leaves only when the status returns to Bet.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using SolreTec;
using ZalmeNo.Internal.Proto.Stellar;

namespace RocketGame.FsmMain
{
    public class SRocketLose : ARocketGameBaseState
    {
        public override string StateName { get; } = "Lose";

        public SRocketLose(DynamicModel model) : base(model)
        {
            AddEnter(Enter);
            AddEnter(CheckModeSpecificSounds);
            AddOne(OnStateChanged, 0.1f);
            Bind("OnStateChanged", OnStateChanged);
        }

        private void Enter()
        {
            UpdateHistory();
            PlayLoseSound();
            Model.Set("HyperSpeedState", false);
            LogState("lose");
        }

        protected virtual void PlayLoseSound()
        {
            Model.EventManager.Invoke("OnSoundManagerStop", "rocket_idle");
            Model.EventManager.Invoke("OnSoundManagerPlay", "stop");
        }

        private void CheckModeSpecificSounds()
        {
            Model.EventManager.Invoke("OnSoundManagerStop", "xmas_bg_bet");
        }

        private void OnStateChanged()
        {
            if (State.Status == PEventGameState.Bet)
                Parent.Change(CommonUtils.GetReloadStateName() ?? "Ready");
        }

        private void UpdateHistory()
        {
            var history = Model.GetList<long>("History");
            // Newest value goes to index 0 and the last one is dropped, so the list keeps its
            // length; e.g. [5,3,2] with 7 becomes [7,5,3], and an empty list stays empty.
            history.Insert(0, State.KfValue);
            history.RemoveAt(history.Count - 1);
            Model.EventManager.Invoke("OnHistoryChanged");
        }
    }
}
