/*
 * Shows one player's bet, read from Model fields keyed by Index and formatted with that player's
 * currency. It redraws when the Bet field changes and plays the optional background animation on
 * the player's "OnBetAnim" event. Bind and Unbind use the same keys, so the Index must not change
 * between them.
 */
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Anims.AnimCore;
using SolreTec.Common.Tools.Indexing;
using TMPro;
using UnityEngine;

namespace SolreTec.Common.GameComponents.Players
{
    public class PlayerBet : AIndexedBinder
    {
        [SerializeField] private TMP_Text _tBet;

        [SerializeField] private AxAnim _animBetBack;

        protected int Bet => Model.GetInt(CommonUtils.Field(Index, "Bet"));

        protected string Currency => Model.GetString(CommonUtils.Field(Index, "Currency"));

        protected override void BindOnStart()
        {
            base.BindOnStart();

            AutoBind("OnFormatRefresh", OnFormatRefresh);
            OnBetChanged();
        }

        protected override void Bind()
        {
            base.Bind();

            Model.EventManager.Bind(Constants.OnChanged(CommonUtils.Field(Index, "Bet")), OnBetChanged);
            Model.EventManager.Bind(CommonUtils.Field(Index, "OnBetAnim"), OnBetAnim);
            // Redraws immediately, so a rebind under a new Index shows that player's bet at once.
            OnBetChanged();
        }

        protected override void Unbind()
        {
            base.Unbind();

            Model.EventManager.UnBind(Constants.OnChanged(CommonUtils.Field(Index, "Bet")), OnBetChanged);
            Model.EventManager.UnBind(CommonUtils.Field(Index, "OnBetAnim"), OnBetAnim);
        }

        private void OnFormatRefresh()
        {
            // A format refresh does not redraw here; it asks Model to refresh this player's
            // "BetIndex" field.
            Model.Refresh(CommonUtils.Field(Index, "BetIndex"));
        }

        private void OnBetChanged()
        {
            _tBet.text = GameUtils.GetFormattedValueString(Bet, Currency);
        }

        private void OnBetAnim()
        {
            if (_animBetBack != null)
            {
                _animBetBack.Play();
            }
        }
    }
}
