/*
 * Abstract base that animates a shown number counting toward a goal value, and can also pulse the
 * text's scale and flash its color. Subclasses supply text, color and transform access. Counting
 * runs on the inherited Path. Scale and color each get their own path from CreateNewPath, so they
 * can run alongside the count. _currentValue and _goalValue hold the count's progress, and
 * AnimDone stays false while a count is running.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace SolreTec.Common.Tools
{
    public abstract class ATextAnimCounter : MonoBehaviourPath
    {
        private long _currentValue;
        private long _goalValue;
        /// <summary>
        /// False from the start of a count until its final step writes the exact goal.
        /// </summary>
        public bool AnimDone { get; private set; }= true;

        private CPath _colorPath;
        private CPath _scalePath;

        private Transform _textTransform;

        public Color colorAnim = Color.white;

        private string _currencyFormat = "";

        protected abstract void SetText(string text);
        protected abstract void SetColor(Color clr);
        protected abstract Color GetColor();
        protected abstract Transform GetTextTransform();

        private void Start()
        {
            AnimDone = true;
            _textTransform = GetTextTransform();
        }

        public void SetTextAnim(float time, long to, string currency = null, float delay = 0)
        {
            if(currency != null)
                _currencyFormat = currency;

            // A repeated goal is ignored even when a new currency format was just stored, so the
            // text is not redrawn in the new format.
            if(_goalValue == to)
                return;

            AnimDone = false;

            _goalValue = to;

            // Stopping the running count lets the new one start from the value it reached. For
            // example, 0 to 1000 stopped at 400 with a new goal of 2000 counts from 400 to 2000.
            Path.StopPath();

            EasingPath.EasingLinear(Path.Wait(delay), time, _currentValue, to, f =>
                {
                    // The cast truncates, so the final Action writes the exact goal.
                    _currentValue = (long) f;
                    SetText(GameUtils.GetFormattedValueString(_currentValue, _currencyFormat));
                })
                .Action(() =>
                {
                    SetText(GameUtils.GetFormattedValueString(_goalValue, _currencyFormat));
                    AnimDone = true;
                });
        }

        public void ScaleAnim(float timeIn, float timeOut, float wait, float scale)
        {
            _scalePath?.StopPath();

            // Segments run in order: a bounce from 1 to scale over timeIn, then three steps of
            // wait*0.33 each going scale to 1.1x, back to scale, and to 1.1x again, then back to 1
            // over timeOut. With scale 1.2 that is 1, 1.2, 1.32, 1.2, 1.32, 1.
            _scalePath = EasingPath.EasingLinear(
                    EasingPath.EasingLinear(EasingPath.EasingLinear(
                            EasingPath.EasingLinear(EasingPath.
                                        EasingBounceEaseIn(CreateNewPath(), timeIn, 1, scale, f =>
                                        {
                                            // Uses the transform captured in Start; z is always
                                            // held at 1.
                                            _textTransform.localScale = new Vector3(f, f, 1);
                                        }), wait * 0.33f, scale, scale * 1.1f, f =>
                                    {
                                        _textTransform.localScale = new Vector3(f, f, 1);
                                    })
                                    , wait * 0.33f, scale * 1.1f, scale, f =>
                                {
                                    _textTransform.localScale = new Vector3(f, f, 1);
                                })

                            , wait * 0.33f, scale, scale * 1.1f, f =>
                        {
                            _textTransform.localScale = new Vector3(f, f, 1);
                        })
                    , timeOut, scale * 1.1f, 1, f =>
                {
                    _textTransform.localScale = new Vector3(f, f, 1);
                });
        }

        public void ColorAnim(float time)
        {
            Color start = Color.white;

            _colorPath?.Clear();
            // Captures the current color when the path starts. It then eases toward colorAnim for
            // 40% of time, holds for 20% and eases back for 40%; time 1 gives 0.4, 0.2 and 0.4
            // seconds.
            _colorPath = EasingPath.EasingCircEaseIn(
                    EasingPath.EasingCubicEaseOut(CreateNewPath().Action(() =>
                    {
                        start = GetColor();
                    }), time * 0.4f, 0, 1, f =>
                    {
                        SetColor(Color.Lerp(start, colorAnim, f));
                    }).Wait(time * 0.2f)
                    , time * 0.4f, 1, 0, f =>
                    {
                        SetColor(Color.Lerp(start, colorAnim, f));
                    });
        }

        public void ResetText()
        {
            // Both values are zeroed, so the next SetTextAnim counts up from 0 and is not skipped
            // by the same-goal check unless the goal is 0.
            _goalValue = 0;
            _currentValue = 0;
            SetText("");
            Path.StopPath();
            AnimDone = true;
        }

        public void SetFormat(string currency)
        {
            _currencyFormat = currency;
        }

        public void SetHardText(long to)
        {
            Path.StopPath();
            AnimDone = true;
            _currentValue = to;
            _goalValue = to;

            SetText(GameUtils.GetFormattedValueString(_currentValue, _currencyFormat));
        }

        public void SetAfterPath(long to)
        {
            // With no Path the value is set at once; otherwise it is queued after the steps
            // already on Path.
            if(Path == null)
            {
                SetHardText(to);

                return;
            }

            Path.Action(() =>
            {
                SetHardText(to);
            });
        }

        /// <summary>
        /// Stops only the scale and color paths; a running count on Path keeps going.
        /// </summary>
        public void StopAllAnimations()
        {
            _colorPath?.StopPath();
            _colorPath = null;
            _scalePath?.StopPath();
            _scalePath = null;
        }
    }
}
