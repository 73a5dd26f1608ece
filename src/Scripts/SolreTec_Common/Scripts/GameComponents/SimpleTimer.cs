/*
 * Runs a countdown timer that shows the remaining time in a text field. The constructor hooks
 * UpdateThis in through AddUpdate, and it only counts down after Play sets a start time. Each
 * update subtracts the frame time and plays a tick sound each time the whole-second part drops.
 * When the time reaches zero, it stops and invokes EndCallback. Stop and ResetThis halt the count,
 * and ResetThis also zeroes the remaining time.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Tools.Texts;
using TMPro;
using UnityEngine;
using Translation = org.ElvoMex.Core.Translation;

namespace SolreTec.Common.GameComponents
{
    public abstract class ATimer : AHaveFormatField
    {
        public abstract void Play(double time);
        public abstract void Stop();
        public abstract void ResetThis();
        public Action EndCallback { get; set; }
    }

    public class SimpleTimer : ATimer
    {
        [SerializeField]
        TMP_Text textTimer;
        [SerializeField]
        private bool _isFormatField;
        [SerializeField]
        private bool _clearTextAfterEnd;
        [SerializeField]
        private bool _clearTextOnStop;
        [SerializeField]
        private string _soundEverySecond;
        [SerializeField]
        private string _soundFinal;
        [SerializeField]
        private double _addValueToTimer;

        double _currentTime;
        bool _play;
        /// <summary>
        /// Whole-second value at which the last tick sound played.
        /// </summary>
        int _lastSecond;

        public SimpleTimer()
        {
            AddUpdate(UpdateThis);
        }

        /// <summary>
        /// A time of zero or less leaves the timer idle, because UpdateThis returns early.
        /// </summary>
        public override void Play(double time)
        {
            _currentTime = time;
            // Truncated start, e.g. 3.7 gives 3, so the first tick plays once the time falls below
            // 3.
            _lastSecond = (int)_currentTime;
            _play = true;
        }

        public override void Stop()
        {
            _play = false;

            if (_clearTextOnStop)
            {
                textTimer.text = "";
            }
        }

        public override void ResetThis()
        {
            _currentTime = 0;
            Stop();
        }

        void UpdateThis()
        {
            if (!_play || _currentTime <= 0) return;

            _currentTime -= Time.deltaTime;

            if (_currentTime <= 0)
            {
                _currentTime = 0;
                _play = false;
                // The callback runs before any clearing. The final sound plays only when
                // _clearTextAfterEnd is set; otherwise the text ends up showing zero plus the
                // offset.
                EndCallback?.Invoke();

                if (_clearTextAfterEnd)
                {
                    PlaySoundIfNotEmpty(_soundFinal);
                    textTimer.text = "";
                    return;
                }
            }
            else if ((int)_currentTime < _lastSecond)
            {
                _lastSecond = (int)_currentTime;
                PlaySoundIfNotEmpty(_soundEverySecond);
            }

            // Adds the display offset, e.g. 2.34 with an offset of 1 shows "3.3" under the default
            // F1 format.
            textTimer.text = _isFormatField ?
                Translation.Text.Get(Format, GetFormatNumString(_currentTime + _addValueToTimer)) :
                string.Format(Format, GetFormatNumString(_currentTime + _addValueToTimer));
        }

        protected virtual string GetFormatNumString(double value)
        {
            return string.Format("{0:F1}", value);
        }

        void PlaySoundIfNotEmpty(string sound)
        {
            if (string.IsNullOrEmpty(sound)) return;
            Model.EventManager.Invoke("OnSoundManagerPlay", sound);
        }
    }
}
