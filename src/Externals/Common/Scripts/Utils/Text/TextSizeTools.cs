/*
 * Base for components that set text on a TMP_Text and keep a measured per-character width and font
 * size. Subclasses read these through protected properties and can override SetText to adjust
 * layout before the text is written.
 */
using org.ElvoMex.Core;
using UnityEngine;

namespace SolreTec.Common.Tools
{
    public class TextSizeTools : MonoBehaviourPathEx
    {
        [SerializeField] private TMPro.TMP_Text _text;
        [SerializeField] private float _symbolSize;
        [SerializeField] private float _fontSize;

        protected TMPro.TMP_Text Text => _text;
        protected float SymbolSize => _symbolSize;
        protected float FontSize => _fontSize;

        private RectTransform _rt;

        protected RectTransform Rt
        {
            get
            {
                if(_rt == null)
                    _rt = GetComponent<RectTransform>();

                return _rt;
            }
        }

        public virtual void SetText(string str)
        {
            Text.text = str;
        }

        /// <summary>
        /// Each preferred dimension is clamped to the given maximum, so the result never exceeds
        /// maxDimensions.
        /// </summary>
        private Vector2 CalculateTextSize(Vector2 maxDimensions)
        {
            Vector2 textSize = Text.GetPreferredValues(maxDimensions.x, maxDimensions.y);

            float newWidth = Mathf.Min(textSize.x, maxDimensions.x);
            float newHeight = Mathf.Min(textSize.y, maxDimensions.y);

            return new Vector2(newWidth, newHeight);
        }

        private void GetText()
        {
            _text = GetComponent<TMPro.TMP_Text>();
        }

        /// <summary>
        /// Measures the width a single "0" takes within this rect to use as the per-character size,
        /// records the font size, then restores the original text.
        /// </summary>
        private void InitSettings()
        {
            var temp = _text.text;
            _text.text = "0";

            _symbolSize = CalculateTextSize(GetComponent<RectTransform>().rect.size).x;
            _fontSize = _text.fontSize;

            _text.text = temp;
        }

        protected virtual void SetTextTest(string str)
        {
            SetText(str);
        }
    }
}
