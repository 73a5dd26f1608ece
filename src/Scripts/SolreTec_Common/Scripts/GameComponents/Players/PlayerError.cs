/*
 * Shows one player's error message and toggles its container from the per-index "ErrorVisible"
 * flag in Model. Visibility is applied once on Awake and again on every change of that field. The
 * text is set only when the "Error" field change event delivers a string.
 */
using org.ElvoMex.Tools;
using SolreTec.Common.Tools.Indexing;
using TMPro;
using UnityEngine;
namespace SolreTec.Common.GameComponents.Players
{
    public class PlayerError : AIndexedBinder
    {
        [SerializeField] private TMP_Text _errorText;

        [SerializeField] private GameObject _errorContainer;

        public PlayerError()
        {
            AddAwake(AwakeThis);
        }

        private void AwakeThis()
        {
            // Initial state comes straight from Model, so the container matches the flag before
            // any change event arrives.
            OnErrorVisibleChanged();
        }

        protected override void Bind()
        {
            base.Bind();

            Model.EventManager.Bind<string>(Constants.OnChanged(CommonUtils.Field(Index, "Error")), OnErrorChanged);
            Model.EventManager.Bind(Constants.OnChanged(CommonUtils.Field(Index, "ErrorVisible")),
                OnErrorVisibleChanged);
        }

        protected override void Unbind()
        {
            base.Unbind();

            Model.EventManager.UnBind<string>(Constants.OnChanged(CommonUtils.Field(Index, "Error")), OnErrorChanged);
            Model.EventManager.UnBind(Constants.OnChanged(CommonUtils.Field(Index, "ErrorVisible")),
                OnErrorVisibleChanged);
        }

        private void OnErrorVisibleChanged()
        {
            _errorContainer.SetActive(Model.GetBool(CommonUtils.Field(Index, "ErrorVisible")));
        }

        private void OnErrorChanged(string text)
        {
            // Every "PILOT" in the message is shown as "ROCKET"; text must be non-null, or Replace
            // throws.
            _errorText.text = text.Replace("PILOT", "ROCKET");
        }
    }
}
