/*
 * Shows the current bet cost in a TMP text, formatted and localized through the
 * app.fruit_slot.bet_count key. The text refreshes when BetCost changes or when the global value
 * format changes, and the format binding is removed on destroy.
 */
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Core.Translation;
using org.ElvoMex.Tools;
using RocketGame.UI;
using SolreTec;
using TMPro;
using UnityEngine;

namespace FruitSlots._SRC
{
    public class BetTooltip : Binder
    {
        [SerializeField] 
        private TMP_Text betText;

        public BetTooltip()
        {
            AddStart(PerformStart);
            AddDestroy(PerformDestroy);
        }
        
        private void PerformStart()
        {
            AutoBind("OnBetCostChanged", UpdateBetCost);
            org.ElvoMex.Core.Settings.Model.EventManager.Bind(Constants.OnChanged(nameof(GlobalModelFields.ValueFormat)), UpdateBetCost);
            // Called once directly so the text is correct before any change event fires.
            UpdateBetCost();
        }

        private void UpdateBetCost()
        {
            // A missing BetCost displays as 0.
            var cost = Model.GetInt("BetCost", 0);
            betText.text = Text.Get("app.fruit_slot.bet_count", GameUtils.FormatValue(cost));
        }

        private void PerformDestroy()
        {
            // Unbinds using the same event name and handler as PerformStart, so the global manager
            // releases this component's callback.
            org.ElvoMex.Core.Settings.Model.EventManager.UnBind(Constants.OnChanged(nameof(GlobalModelFields.ValueFormat)), UpdateBetCost);
        }
    }
}
