/*
 * Lets a player return to the lobby by holding an input key. UpdateThis is registered with AddLoop
 * and also bound to the block-changed event. It starts a countdown once the key has been held long
 * enough and nothing blocks it, and stops the countdown when that no longer holds. The container's
 * active flag serves as the record of whether the countdown is running. The timer's end callback,
 * set at start, raises the FSM event.
 */
using System;
using static org.ElvoMex.Core.Settings;
using static org.ElvoMex.Tools.GlobalModelFields.Services;
using SolreTec.Common.Device;
using SolreTec.Common.SingleGames;
using SolreTec.Common.Tools.Indexing;
using UnityEngine;

namespace SolreTec.Common.GameComponents
{
    public class PlayerBackToLobby : AIndexedBinder
    {
        [SerializeField]
        private ECustomInputCode _key;
        [SerializeField]
        private GameObject _container;
        [SerializeField]
        private SimpleTimer _timer;
        [SerializeField]
        private float _delayToEnableMls;
        [SerializeField]
        private float _timeToExitMls;
        [SerializeField]
        private float _timeToExitMlsEditor = 3000;

        /// <summary>
        /// Read from Model on every access, under a field key built from Index, and null when
        /// absent; a null value makes UpdateThis do nothing.
        /// </summary>
        PlayerContextInput ContextInput => Model.Get(CommonUtils.Field(Index, "PlayerContextInput"), (PlayerContextInput)null);

        public PlayerBackToLobby()
        {
            AddStart(StartThis);
            AddLoop(UpdateThis, 0.1f);
        }

        void StartThis()
        {
            _timer.EndCallback = OnTimerComplete;
            AutoBind("OnBackToLobbyBlockChanged", UpdateThis);
        }

        void UpdateThis()
        {
            if (ContextInput == null || !GamesService.IsLobbyEnabled) return;

            var condition_1 = !Model.GetBool("BackToLobbyBlock", false);
            // Both values are in milliseconds: with _delayToEnableMls at 500, a key held for 300
            // ms does not start the countdown yet.
            var condition_2 = ContextInput.LongPresses[_key].IsPressed && ContextInput.LongPresses[_key].TimePressedMls >= _delayToEnableMls;
            var resultCondition = condition_1 && condition_2;

            // After the timer ends the container stays active, so continuing to hold the key does
            // not restart it; only a release or a block hides it.
            var timerIsActive = _container.activeSelf;

            if (resultCondition && !timerIsActive)
            {
                StartTimer();
            }
            else if (!resultCondition && timerIsActive)
            {
                StopTimer();
            }
        }
        
        void StartTimer()
        {
            _container.SetActive(true);
            // SimpleTimer.Play takes seconds, so 3000 ms becomes 3.0.
            _timer.Play(_timeToExitMls / 1000d);
        }

        void StopTimer()
        {
            _container.SetActive(false);
            _timer.Stop();
        }

        void OnTimerComplete()
        {
            Fsm.Invoke("OnBackToLobby");
        }
    }
}
