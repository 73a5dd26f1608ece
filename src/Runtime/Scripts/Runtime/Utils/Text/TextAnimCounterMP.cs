/*
 * Adapts the animated counter base to a TMP_Text: its text, color and transform hooks all read or
 * write the serialized text component.
 */
using TMPro;
using UnityEngine;

namespace SolreTec.Common.Tools
{
    public class TextAnimCounterMP : ATextAnimCounter
    {
        [SerializeField] private TMP_Text text;

        protected override void SetText(string str)
        {
            text.text = str;
        }

        protected override void SetColor(Color clr)
        {
            text.color = clr;
        }

        protected override Color GetColor()
        {
            return text.color;
        }

        protected override Transform GetTextTransform()
        {
            return text.transform;
        }
    }
}
