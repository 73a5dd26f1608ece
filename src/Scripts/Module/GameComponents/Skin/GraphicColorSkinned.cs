/*
 * Colours a UI Graphic with the PlayerColorCollection entry picked by the binder's Index,
 * reapplying it on enable and again whenever Bind runs.
 */
using SolreTec.Common.Device;
using UnityEngine;
using UnityEngine.UI;
using SolreTec.Common.GameComponents.Colors;
using SolreTec.Common.Tools.Indexing;

namespace SolreTec.Common.GameComponents.Skin
{
    public class GraphicColorSkinned : AIndexedBinder
    {
        [SerializeField]
        private Graphic graphic;
        [SerializeField]
        private PlayerColorCollection colors;

        public GraphicColorSkinned()
        {
            AddAwake(AwakeThis);
            AddEnable(RefreshThis);
        }

        void AwakeThis()
        {
            // Falls back to a Graphic on the same GameObject when none was assigned in the
            // inspector.
            if(graphic == null)
            {
                graphic = GetComponent<Graphic>();
            }
        }

        protected override void Bind()
        {
            // The base binding step runs first, so the colour is read only after it completes.
            base.Bind();
            RefreshThis();
        }

        void RefreshThis()
        {
            graphic.color = colors.GetColor(Index);
        }
    }
}
