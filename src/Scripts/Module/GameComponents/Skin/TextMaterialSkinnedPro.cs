/*
 * Replaces a TMP_Text's font material with the one a collection returns for this binder's Index,
 * on enable and on each Bind. When the collection returns null, defaultMaterial is used.
 */
using SolreTec.Common.Device;
using TMPro;
using UnityEngine;
using SolreTec.Common.GameComponents.Colors;
using SolreTec.Common.Tools.Indexing;

namespace SolreTec.Common.GameComponents.Skin
{
    public class TextMaterialSkinnedPro : AIndexedBinder
    {
        [SerializeField]
        private TMP_Text text;
        [SerializeField]
        private PlayerColorMaterialCollection materials;
        [SerializeField]
        private Material defaultMaterial;

        public TextMaterialSkinnedPro()
        {
            AddAwake(AwakeThis);
            AddEnable(RefreshThis);
        }

        void AwakeThis()
        {
            if(text == null)
            {
                text = GetComponent<TMP_Text>();
            }
        }

        protected override void Bind()
        {
            base.Bind();
            RefreshThis();
        }

        void RefreshThis()
        {
            // The materials field is read without a null check, so it must be assigned.
            text.fontMaterial = materials.GetMaterial(Index) ?? defaultMaterial;
        }
    }
}
