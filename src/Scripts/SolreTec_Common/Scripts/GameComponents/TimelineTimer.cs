/*
 * Counts down against the wall clock. Play stores an end time, and every read derives the
 * remaining seconds from DateTime.Now, so time keeps passing while the object is disabled. Updates
 * redraw the text and play a sound for each whole second. Once the end time passes, the timer
 * stops, calls EndCallback and plays the final sound.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Tools.Texts;
using TMPro;
using UnityEngine;
using Translation = org.ElvoMex.Core.Translation;

namespace SolreTec.Common.GameComponents
{
    public class TimelineTimer : ATimer
    {
        [SerializeField]
        TMP_Text textTimer;
        [SerializeField]
        private bool _isFormatField;
        [SerializeField]
        private string _soundEverySecond;
        [SerializeField]
        private string _soundFinal;
        [SerializeField]
        private double _addValueToTimer;

        int _lastSecond;
        bool _stopped;
        /// <summary>
        /// Starts at DateTime.MinValue, so if enable runs before any Play the timer is marked
        /// stopped at once.
        /// </summary>
        DateTime _endTime;

        public TimelineTimer()
        {
            AddUpdate(UpdateThis);
            AddEnable(EnableThis);
        }

        void EnableThis()
        {
            if(!_stopped)
            {
                // Resyncs the second counter to the time left, so the next tick counts from now. A
                // timer that ended while disabled is stopped here without EndCallback or the final
                // sound.
                _lastSecond = (int)GetCurrentTime();
                if(DateTime.Now > _endTime)
                {
                    _stopped = true;
                }
            }
        }

        void UpdateThis()
        {
            if (_stopped) return;

            // The text is drawn before the end check, so the last frame shows the remaining time
            // clamped to zero.
            UpdateText();

            if(DateTime.Now > _endTime)
            {
                _stopped = true;
                EndCallback?.Invoke();
                PlaySoundIfNotEmpty(_soundFinal);
                return;
            }
            if ((int)GetCurrentTime() < _lastSecond)
            {
                _lastSecond = (int)GetCurrentTime();
                PlaySoundIfNotEmpty(_soundEverySecond);
            }

        }

        public override void Play(double time)
        {
            _endTime = DateTime.Now.AddSeconds(time);
            // Play(5.5) sets _lastSecond to 5, so the first tick sound plays once less than 5 s
            // remain.
            _lastSecond = (int)time;
            _stopped = false;
        }

        public override void Stop()
        {
            _stopped = true;
            // Moving the end time to now makes the redrawn text show zero plus the offset.
            _endTime = DateTime.Now;
            UpdateText();
        }

        public override void ResetThis()
        {
            Stop();
        }

        void UpdateText()
        {
            var valueToFormat = GetFormatNumString(GetCurrentTime() + _addValueToTimer);
            textTimer.text = _isFormatField ?
                Translation.Text.Get(Format, valueToFormat):
                string.Format(Format, valueToFormat);
        }

        void PlaySoundIfNotEmpty(string sound)
        {
            if (string.IsNullOrEmpty(sound)) return;
            Model.EventManager.Invoke("OnSoundManagerPlay", sound);
        }

        double GetCurrentTime()
        {
            return Math.Max(0, _endTime.Subtract(DateTime.Now).TotalSeconds);
        }

        string GetFormatNumString(double value)
        {
            return string.Format("{0:F1}", value);
        }
    }
}
