/*
 * Applies a TMP color gradient that a collection picks by this binder's Index, on enable and again
 * each time Bind runs. When no TMP_Text is assigned, it uses the one on the same object.
 */
using SolreTec.Common.Device;
using SolreTec.Common.GameComponents.Colors;
using SolreTec.Common.Tools.Indexing;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Common.GameComponents.Skin
{
    public class TextGradientSkinnedPro : AIndexedBinder
    {
        [SerializeField]
        private TMP_Text _text;
        [SerializeField]
        private PlayerColorTextGradientCollection _gradients;

        public TextGradientSkinnedPro()
        {
            AddAwake(AwakeThis);
            AddEnable(RefreshThis);
        }
        
        void AwakeThis()
        {
            if(_text == null)
            {
                _text = GetComponent<TMP_Text>();
            }
        }

        protected override void Bind()
        {
            base.Bind();
            RefreshThis();
        }

        void RefreshThis()
        {
            // There is no fallback here: whatever the collection returns is assigned as is.
            _text.colorGradient = _gradients.GetGradient(Index);
        }
    }
}
