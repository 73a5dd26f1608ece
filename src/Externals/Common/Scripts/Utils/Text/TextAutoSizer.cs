/*
 * Shrinks a text component's font so an estimated text width fits its rect width, without going
 * above a size cap. Awake turns off the component's own auto sizing, takes the current FontSize as
 * the cap and schedules a recalculation after 0.05 s; OnEnable recalculates at once. The optional
 * loop sizes the text again after each delay, or only when the rect width has changed if that
 * check is on. Width is estimated as the tag-stripped character count times SymbolSize, and
 * SetText passes the resulting font size to SetNewSizeCallback listeners.
 */
using System;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Runtime.Scripts.Utils;
using UnityEngine;

namespace SolreTec.Common.Tools
{
    public class TextAutoSizer : TextSizeTools
    {
        [SerializeField] private bool _recalculateAfterStart;
        [SerializeField] private bool _autoSizingLoop;
        [SerializeField] private bool _autoSizeCheckRectChange;
        [SerializeField] private float _autoSizingLoopDelay;

        private float _maxSize;

        public float PreferredSize { get; private set; }

        public event Action<float> SetNewSizeCallback;

        private float _lastWidthSizeX;

        private void Awake()
        {
            Text.enableAutoSizing = false;
            // The font size at Awake becomes the default cap; SetMaxSize can replace it later.
            _maxSize = FontSize;

            AddOne(RecalculateAfterStart, 0.05f);
        }

        private void OnEnable()
        {
            RecalculateAfterStart();
        }

        private void RecalculateAfterStart()
        {
            _lastWidthSizeX = Rt.rect.size.x;

            if(_recalculateAfterStart)
            {
                SetText(Text.text);
            }

            if(_autoSizingLoop)
            {
                Path = CPath.CreateLoop().Action(() =>
                {
                    if(_autoSizeCheckRectChange)
                    {
                        if(!Mathf.Approximately(_lastWidthSizeX, Rt.rect.size.x))
                            SetText(Text.text);
                    }
                    else
                        SetText(Text.text);
                }).Wait(_autoSizingLoopDelay);
            }
        }

        public override void SetText(string str)
        {
            SetSize(StringUtils.RemoveTags(str).Length * SymbolSize);

            Text.text = str;

            SetNewSizeCallback?.Invoke(Text.fontSize);
        }

        /// <summary>
        /// Keeps the current font size, so listeners get the size that was last computed.
        /// </summary>
        public void SetTextSameSize(string str)
        {
            Text.text = str;
            SetNewSizeCallback?.Invoke(Text.fontSize);
        }

        public void SetMaxSize(float maxSize)
        {
            _maxSize = maxSize;
            SetSizeForText(Text.text);
        }

        public void SetSizeForText(string str)
        {
            SetSize(StringUtils.RemoveTags(str).Length * SymbolSize);
        }

        private void SetSize(float size)
        {
            _lastWidthSizeX = Rt.rect.size.x;
            
            // Example: rect width 200, 10 characters at SymbolSize 25 gives 250, FontSize 40, so
            // 200/250*40 = 32. Wider rects are held at FontSize. An empty string gives size 0, an
            // infinite ratio, and so FontSize.
            PreferredSize = Mathf.Min(_lastWidthSizeX / size * FontSize, FontSize);
            Text.fontSize = Mathf.Min(_maxSize, PreferredSize);
        }

        /// <summary>
        /// Restores the Awake cap before the base test runs, so an earlier SetMaxSize does not
        /// limit it.
        /// </summary>
        protected override void SetTextTest(string str)
        {
            _maxSize = FontSize;
            base.SetTextTest(str);
        }
    }
}
