/*
 * Shows the bet countdown. Entering Bet opens the panel, unless it is already open or less than
 * timeStartDisableAlpha seconds remain. It then starts the timer and schedules a close with an
 * alpha fade near the end. Close plays the close animation and stops the timer after a delay on a
 * separate path. Lose always hard-resets. Play hard-resets only when the round is already over 500
 * ms in; otherwise it closes normally. Disabling records the time, so a re-enable during Bet
 * advances the path by the time lost.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Anims.AnimCore;
using RocketGame.UI.State;
using ZalmeNo.Internal.Proto.Stellar;
using SolreTec.Common.GameComponents;
using UnityEngine;


namespace RocketGame.Preparing
{
    public class RocketBetStateTimer : ARocketStateBehaviour
    {
        [SerializeField] private ATimer      timer;
        [SerializeField] private AxAnim      open;
        [SerializeField] private AxAnim      close;
        [SerializeField] private CanvasGroup alpha;
        [SerializeField] private float       timeAddToClose            = 0.2f;
        [SerializeField] private float       timeStartDisableAlpha     = 1;

        private CPath _pathStop;
        
        private bool _isOpened;
        /// <summary>
        /// Time.time when the component was disabled; reset to -1 once the gap has been applied.
        /// </summary>
        private double _disableTime;

        public RocketBetStateTimer()
        {
            AddStart(StartThis);
            AddDisable(DisableThis);
        }

        private void StartThis()
        {
            HardStop();
        }
        
        protected override void EnableComponent()
        {
            base.EnableComponent();

            if (StateModel == null)
            {
                return;
            }

            switch (StateModel.Status)
            {
                case PEventGameState.Bet:
                    if (_disableTime > 0)
                    {
                        // The time spent disabled is passed to Path.DoUpdate so the countdown path
                        // catches up.
                        Path.DoUpdate((float) (Time.time - _disableTime));
                        _disableTime = -1;
                    }
                    break;

                case PEventGameState.Play:
                    SetPlayStatus();
                    break;

                case PEventGameState.Lose:
                    SetLoseStatus();
                    break;
            }

            if (StateModel.Status == PEventGameState.Play)
            {
                SetPlayStatus();
            }
        }

        private void DisableThis()
        {
            _disableTime = Time.time;
        }

        protected override void SetBetStatus()
        {
            Open();
        }

        protected override void SetPlayStatus()
        {
            // If Play has already run for more than 500 ms, the panel is reset at once instead of
            // animating closed.
            if (StateModel.Status == PEventGameState.Play && StateModel.CurrentTime - StateModel.StartTime > 500)
            {
                HardStop();
                return;
            }
            
            Close();
        }

        protected override void SetLoseStatus()
        {
            alpha.alpha = 0;
            HardStop();
        }
        
        private void Open()
        {
            float timeLeft = (StateCurrent.EndTime - StateCurrent.CurrentTime) / 1000f;
            // Example: 0.8 s left with timeStartDisableAlpha 1 leaves the panel closed.
            if (_isOpened || timeLeft < timeStartDisableAlpha)
            {
                return;
            }
            
            alpha.alpha = 1;
            _isOpened = true;
            
            close.Stop();
            open.Play();
            
            StartTimer(timeLeft);
        }
        
        private void StartTimer(float time)
        {
            timer.EndCallback = PlayFinalTimerSound;
            timer.Play(time);
            
            _pathStop?.Clear();
            
            Path.StopPath();
            EasingPath
                .EasingQuadEaseIn(
                    Path.Wait(Mathf.Max(0.1f, time - timeStartDisableAlpha + timeAddToClose))
                        .Action(() => { Close(); }),
                    timeStartDisableAlpha, 1, 0,
                    f => { alpha.alpha = f; });
        }
        
        private void Close(bool hard = false)
        {
            if (!_isOpened && !hard)
            {
                return;
            }
            
            Path.StopPath();
            // The flag is cleared so repeated Close calls without hard return early.
            _isOpened = false;

            open.Stop();
            close.Play();

            _pathStop?.Clear();
            // A separate path stops the timer after timeStartDisableAlpha + 0.1 s, 1.1 s by
            // default; Path.StopPath here does not affect it.
            _pathStop = CreateNewPath()
                .Wait(timeStartDisableAlpha + 0.1f)
                .Action(timer.Stop);
        }

        private void HardStop()
        {
            // Alpha, both animations, the timer and both paths are reset, so no pending Close or
            // timer stop fires later.
            alpha.alpha = 0;
            _isOpened = false;

            close.ResetThis();
            open.ResetThis();
            timer.ResetThis();
            
            Path.StopPath();
            _pathStop?.StopPath();
        }
        
        private void PlayFinalTimerSound()
        {
            Model.EventManager.Invoke("OnSoundManagerPlay", "countdown_final");
        }
    }
}
