/*
 * Keeps a TMP text showing a per-player money value from the model. The field and its Changed
 * event are both keyed by Index and _textModelName. The text is filled once on Awake and again on
 * each Bind, and later changes arrive through the event until Unbind removes the same handler.
 */
using SolreTec.Common.Tools.Indexing;
using TMPro;
using UnityEngine;

namespace SolreTec.Piggy.Tools.Indexing
{
    [RequireComponent(typeof(TMP_Text))]
    public class IndexedTMPMoneyDataBind : AIndexedBinder
    {
        [SerializeField] private string _textModelName;
        
        private TMP_Text _text;
        
        public IndexedTMPMoneyDataBind()
        {
            AddAwake(AwakeMoneyDataBind);
        }
        
        private void AwakeMoneyDataBind()
        {
            _text = GetComponent<TMP_Text>();
            SetTextValue(Model.Get<long>(CommonUtils.Field(Index, _textModelName)));
        }
        
        protected override void Bind()
        {
            Model.EventManager.Bind<long>(CommonUtils.Event(Index, _textModelName + "Changed"), SetTextValue);
            SetTextValue(Model.Get<long>(CommonUtils.Field(Index, _textModelName)));
            base.Bind();
        }

        protected override void Unbind()
        {
            Model.EventManager.UnBind<long>(CommonUtils.Event(Index, _textModelName + "Changed"), SetTextValue);
        }

        private void SetTextValue(long fieldValue)
        {
            // Values that arrive before Awake has cached the component are dropped.
            if(!_text) return;
            _text.text = GameUtils.FormatValue(fieldValue);
        }
    }
}
