/*
 * Sends text and color to a TextMeshPro component on the same object, and plays an optional
 * animation only when the shown text really changes.
 */
using org.ElvoMex.Tools.Anims.AnimCore;
using TMPro;
using UnityEngine;

namespace SolreTec.Common.Tools
{
    [RequireComponent(typeof(TMP_Text))]
    public class TextMPCacheSetter : ATextCacheSetter
    {
        [SerializeField] private AxAnim _anim;

        private TMP_Text _text;

        /// <summary>
        /// The lazy lookup lets the setters work even if they are called before InitComponent.
        /// </summary>
        private TMP_Text Text
        {
            get
            {
                if(_text == null)
                {
                    _text = GetComponent<TMP_Text>();
                }

                return _text;
            }
        }

        public override void SetColor(Color clr)
        {
            Text.color = clr;
        }

        protected override void InitComponent()
        {
            _text = GetComponent<TMP_Text>();
        }

        protected override void SetTextToUI(string text)
        {
            // Comparing with the current text keeps repeated identical values from restarting the
            // animation.
            if(_anim != null && Text.text != text)
            {
                _anim.Play();
            }

            Text.text = text;
        }
    }
}
