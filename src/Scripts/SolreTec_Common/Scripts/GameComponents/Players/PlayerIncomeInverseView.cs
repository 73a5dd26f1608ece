/*
 * Fades a button group opposite to the player's income panel: button alpha is 1 minus the
 * published panel alpha, clamped to 0..1. Bind applies the stored value at once, with a default of
 * 0, so the buttons start in step.
 */
using UnityEngine;
using SolreTec.Common.Tools.Indexing;
namespace SolreTec.Common.GameComponents.Players
{
    public class PlayerIncomeInverseView : AIndexedBinder
    {
        [SerializeField] private CanvasGroup _buttonsCanvas;

        public PlayerIncomeInverseView()
        {
            AddAwake(AwakeThis);
        }

        private void AwakeThis()
        {
            _buttonsCanvas.alpha = 1;
        }

        protected override void Bind()
        {
            base.Bind();
            
            Model.EventManager.Bind<float>(CommonUtils.Event(Index, "IncomePanelAlphaChanged"),
                OnIncomePanelAlphaChanged);
            OnIncomePanelAlphaChanged(Model.Get<float>(CommonUtils.Field(Index, "IncomePanelAlpha"), 0));
        }

        protected override void Unbind()
        {
            Model.EventManager.UnBind<float>(CommonUtils.Event(Index, "IncomePanelAlphaChanged"),
                OnIncomePanelAlphaChanged);
            base.Unbind();
        }

        private void OnIncomePanelAlphaChanged(float incomeAlpha)
        {
            // A panel alpha of 0.3 gives buttons 0.7; a fully shown panel hides them.
            _buttonsCanvas.alpha = Mathf.Clamp01(1 - incomeAlpha);
        }
    }
}
