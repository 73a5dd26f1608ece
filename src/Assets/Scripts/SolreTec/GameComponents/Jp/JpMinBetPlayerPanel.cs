/*
 * Lists one icon per active player and marks whose current PlayBet meets the jackpot minimum bet.
 * Active players are read from the model's ActivePlayerIndexes on the change event and on enable.
 * UpdateMinBet runs every 0.33 s, on enable and after each change, and shows the panel only when
 * the minimum is positive and above the smallest BetArray entry.
 */
using System.Linq;
using System.Collections.Generic;
using org.ElvoMex.Core.Translation;
using org.ElvoMex.Tools.Lists;
using UnityEngine;

namespace SolreTec.GameComponents.Jp
{
    public class JpMinBetPlayerPanel : ItemsListPool<JpMinBetPlayerItem, MinBetPlayerData>
    {
        [SerializeField] private TMPro.TMP_Text _text;
        private long _minBetValue;
        private List<MinBetPlayerData> _minBetData;

        public JpMinBetPlayerPanel()
        {
            AddStart(StartThis);
            AddDestroy(OnDestroyThis);
            AddEnable(EnableThis);
            AddLoop(UpdateMinBet, 0.33f);
        }
        
        private void StartThis()
        {
            Model.EventManager.Bind("OnActivePlayerIndexesChanged", OnActivePlayerIndexesChanged);
        }

        private void EnableThis()
        {
            OnActivePlayerIndexesChanged();
            UpdateMinBet();
        }
        
        private void OnDestroyThis()
        {
            Model.EventManager.UnBind("OnActivePlayerIndexesChanged", OnActivePlayerIndexesChanged);
        }
        
        public void UpdateIndicators(long value)
        {
            // The label is reformatted only when the value changes.
            if (_minBetValue != value) _text.text = Text.Get("app.game.minbet_value", GameUtils.FormatValue(value));
            _minBetValue = value;
            UpdateMinBet();
        }

        private void OnActivePlayerIndexesChanged()
        {
            var arr = Model.Get("ActivePlayerIndexes", new List<int>());
            _minBetData = arr.Select(p => new MinBetPlayerData { Id = p }).ToList();
            UpdateMinBet();
        }

        private void UpdateMinBet()
        {
            // Example: with BetArray {10, 50, 100}, a minimum of 50 shows the panel, while 10
            // hides it because it is not above 10. A missing BetArray makes the comparison false,
            // which hides the panel.
            gameObject.SetActive((_minBetValue > 0) && (_minBetValue > Model.Get<int[]>("BetArray", null)?.Min()));
            
            if (!gameObject.activeInHierarchy || !gameObject.activeSelf)
                return;
            
            foreach (var data in _minBetData)
            {
                // A player is enabled when their PlayBet is at least the minimum.
                data.Enable = Model.GetLong(CommonUtils.Field(data.Id, "PlayBet"), 0) >= _minBetValue;
                
            }
            
            RefreshList(_minBetData);
        }
    }
}
