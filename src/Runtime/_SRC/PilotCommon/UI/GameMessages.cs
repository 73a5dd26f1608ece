/*
 * Cycles through the model's "Messages" list, advancing by one each time the bet status is set and
 * animating the text swap. It also toggles the bet-state animations as the round moves between
 * bet, play and lose. The list is read at start and refreshed on each OnMessagesChanged
 * notification. An empty list hides the _enableGo objects and clears the text.
 */
using System.Collections.Generic;
using SolreTec.Common.Tools;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Anims.AnimCore;
using RocketGame.UI.State;
using UnityEngine;

namespace RocketGame.PilotCommon.UI
{
    public class GameMessages : ARocketStateBehaviour
    {
        [SerializeField] private TextSizeTools _tMessage;
        [SerializeField] private AxAnimBlend _openAnim;
        [SerializeField] private AxAnimBlend _closeAnim;

        [SerializeField] private AxAnim _betStateAnim;

        [SerializeField] private AxAnim _betStateAnimClose;

        private bool BetState
        {
            get => _betState;
            set
            {
                // Acts only on a real change, so repeated play or lose calls don't replay the
                // close animation.
                if (value != _betState)
                {
                    if (value)
                    {
                        _betStateAnim.Play();
                        // The close animation is optional and null-checked, while _betStateAnim is
                        // always used.
                        if (_betStateAnimClose != null)
                            _betStateAnimClose.Stop();
                    }
                    else
                    {
                        if (_betStateAnimClose != null)
                            _betStateAnimClose.Play();
                        _betStateAnim.Stop();
                    }

                    _betState = value;
                }
            }
        }
        
        [SerializeField] private List<GameObject> _enableGo;

        /// <summary>
        /// Starts at -1 so the first SetNextMessage lands on index 0.
        /// </summary>
        private int _currentMessageIndex = -1;
        private List<string> _messages = new();
        private string _targetText;
        private bool _betState;

        public GameMessages()
        {
            AddStart(StartThis);
        }

        private void StartThis()
        {
            OnMessagesChanged();
            SetNextMessage();
            AutoBind("OnMessagesChanged", OnMessagesChanged);
        }

        private void OnMessagesChanged()
        {
            _messages = Model.GetList<string>("Messages");
        }

        private void SetNextMessage()
        {
            if (_messages.Count == 0)
            {
                SetActiveGo(false);
                _tMessage.SetText("");
                return;
            }

            SetActiveGo(true);
            _currentMessageIndex = _currentMessageIndex + 1;
            // Wraps around: with three messages the index runs 0, 1, 2, 0. If the list has shrunk
            // below the index, it restarts at 0.
            if (_currentMessageIndex >= _messages.Count)
                _currentMessageIndex = 0;
            // Skips the animation when the picked message is already the target, so a one-message
            // list stays as it is.
            if (_targetText != _messages[_currentMessageIndex])
                ChangeMessage(_messages[_currentMessageIndex]);
        }

        private void ChangeMessage(string newMsg)
        {
            _closeAnim.Play();
            _targetText = newMsg;
            // Stopping the path drops any pending swap, so only the latest message is applied once
            // the wait for _openAnim.Time ends.
            Path.StopPath();
            Path.Wait(_openAnim.Time).Action(() =>
            {
                _tMessage.SetText(_targetText);
                _openAnim.Play();
            });
        }

        protected override void SetBetStatus()
        {
            // The message advances before BetState is set, on every bet status call.
            SetNextMessage();
            BetState = true;
        }

        protected override void SetPlayStatus()
        {
            BetState = false;
        }

        protected override void SetLoseStatus()
        {
            BetState = false;
        }

        private void SetActiveGo(bool status)
        {
            foreach (var t in _enableGo)
                t.SetActive(status);
        }
    }
}
