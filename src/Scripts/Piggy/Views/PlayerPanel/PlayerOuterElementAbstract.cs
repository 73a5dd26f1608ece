/*
 * Shows or hides this element by the PlayerPanelVisual flag of the player at Index. Setting the
 * index rebinds it to that player's change event and applies the current flag at once. Destroying
 * the element unbinds it.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using SolreTec.Common.Tools.Indexing;

namespace SolreTec.Piggy.Views.PlayerPanel
{
    // A player's element outside the player's panel (the hammers over the piggy): bound to the player's
    // index like AIndexedBinder, and shown while the player's panel is visible (P{i}PlayerPanelVisual,
    // set by the player).
    public abstract class PlayerOuterElementAbstract : Binder, IIndexed
    {
        private int _index;

        public PlayerOuterElementAbstract()
        {
            AddDestroy(Unbind);
        }

        public int Index
        {
            get => _index;
            set
            {
                // Unbinds the old player first, so the element does not keep listening to the
                // previous player.
                if (_index > 0)
                {
                    Unbind();
                }
                _index = value;
                // Index 0 leaves the element unbound, keeping whatever visibility it had.
                if (value != 0)
                {
                    Bind();
                }
            }
        }

        protected virtual void Bind()
        {
            Model.EventManager.Bind<bool>(Constants.OnChanged(CommonUtils.Field(Index, "PlayerPanelVisual")), OnPanelVisualChanged);
            // Applies the current flag right away instead of waiting for the next change.
            OnPanelVisualChanged(Model.GetBool(CommonUtils.Field(Index, "PlayerPanelVisual")));
        }

        protected virtual void Unbind()
        {
            if (_index > 0)
            {
                Model.EventManager.UnBind<bool>(Constants.OnChanged(CommonUtils.Field(Index, "PlayerPanelVisual")), OnPanelVisualChanged);
            }
        }

        protected virtual void OnShow()
        {
        }

        private void OnPanelVisualChanged(bool visible)
        {
            // Skips when the object is already in that state, so OnShow runs only on a real turn
            // from hidden to shown.
            if (visible == gameObject.activeSelf)
            {
                return;
            }

            gameObject.SetActive(visible);
            if (visible)
            {
                OnShow();
            }
        }
    }
}
