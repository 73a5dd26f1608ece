/*
 * Shows a text-only min-bet label. UpdateMinBetValue writes the formatted minimum and shows the
 * object only when the minimum is positive and above the smallest BetArray value, and a missing
 * BetArray keeps it hidden. Nothing re-checks this on a timer.
 */
using System.Linq;
using JetBrains.Annotations;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Translation;
using TMPro;
using UnityEngine;

namespace SolreTec.GameComponents.Jp
{
    public class JpMinBetPlayerPanelSimple : MonoBehaviourTool
    {
        [SerializeField] private GameObject _minBetContainer;
        [SerializeField] private TMP_Text _minBet;
        private long _minBetValue;

        public void UpdateMinBetValue(long value)
        {
            _minBet.text = Text.Get("app.game.minbet_value", GameUtils.FormatValue(value));
            _minBetValue = value;
            UpdateMinBet();
        }
        
        private void UpdateMinBet()
        {
            gameObject.SetActive((_minBetValue > 0) && (_minBetValue > Model.Get<int[]>("BetArray", null)?.Min()));
        }
    }
}
