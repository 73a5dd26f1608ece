/*
 * Resizes a rect horizontally to fit the text length before setting the text, capping the width at
 * a fraction of a container's width, and sets the text again when that cap changes.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Tools.Runtime.Scripts.Utils;
using UnityEngine;

namespace SolreTec.Common.Tools
{
    public class TextRectAutoSizer : TextSizeTools
    {
        [SerializeField] private RectTransform _containerRect;
        [SerializeField] private RectTransform _scalableRect;
        [SerializeField] private float _widthMaxRate;
        [SerializeField] private bool _checkScreenSize;

        private float _maxSize;

        public TextRectAutoSizer()
        {
            AddLoop(CheckScreenSize, 0.5f, -1);
        }

        private void CheckScreenSize()
        {
            if(_checkScreenSize)
            {
                // Polled through AddLoop; when enabled and the container's width no longer matches
                // the stored cap, the current text is set again so the width is recomputed.
                if(!Mathf.Approximately(_widthMaxRate * _containerRect.rect.size.x, _maxSize))
                {
                    SetText(Text.text);
                }
            }
        }

        public override void SetText(string str)
        {
            var len = str?.Length ?? 0;
            _maxSize = _widthMaxRate * _containerRect.rect.size.x;
            // Example: rate 0.8 and container width 500 cap the width at 400; 10 characters at
            // SymbolSize 30 need 300, so the width is 300. Null text counts as length 0.
            var newWidth = Mathf.Min(_widthMaxRate * _containerRect.rect.size.x,
                len * SymbolSize);
            _scalableRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal,
                newWidth);

            base.SetText(str);
        }
    }
}
