/*
 * Writes a string chosen by the player color at this binder's Index into a TMP_Text, refreshing on
 * enable and on Bind. An assigned text collection is used instead of the inline list.
 */
using SolreTec.Common.Device;
using SolreTec.Common.GameComponents.Colors;
using SolreTec.Common.Tools.Indexing;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

namespace SolreTec.Common.GameComponents.Skin
{
    public class TextContentSkinnedPro : AIndexedBinder
    {
        [SerializeField]
        private TMP_Text _text;
        [SerializeField]
        private PlayerColorTextDataCollection _textColletion;
        [SerializeField]
        private List<PlayerColorData<string>> _items;

        public TextContentSkinnedPro()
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
            if(_textColletion != null)
            {
                // The collection receives the raw Index and does its own lookup.
                _text.text = _textColletion.GetText(Index);
            }
            else
            {
                _text.text = GetText(Index);
            }
        }
        
        string GetText(int playerIndex)
        {
            // The first entry matching the color wins; with no match the text is set to null.
            var data = _items.FirstOrDefault(c => c.Type == DeviceUtils.GetPlayerColorAtIndex(playerIndex));
            return data?.Data;
        }
    }
}
