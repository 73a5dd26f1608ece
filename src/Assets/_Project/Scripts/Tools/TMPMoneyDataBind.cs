/*
 * Shows a long value from the model as formatted text on the attached TMP_Text and keeps it
 * current. The constructor hands AwakeThis, Bind and DestroyThis to the base class hooks, so the
 * text component is fetched first, the change event is subscribed at start and it is unsubscribed
 * on destroy.
 */
using TMPro;

using UnityEngine;
using UnityEngine.UI;

using org.ElvoMex.Core;

namespace SolreTec.Piggy.Tools
{
    [RequireComponent(typeof(TMP_Text))]
    public class TMPMoneyDataBind : MonoBehaviourTool
    {
        [SerializeField] private string _textModelName;

        private TMP_Text _text;

        public TMPMoneyDataBind()
        {
            AddAwake(AwakeThis);
            AddStart(Bind);
            AddDestroy(DestroyThis);
        }

        protected void AwakeThis()
        {
            _text = GetComponent<TMP_Text>();
        }

        ///////////////// BINDING /////////////////

        private void Bind()
        {
            // With _textModelName set to "Coins" the event name is "OnCoinsChanged"; Unbind builds
            // the same string, so the two must stay in step.
            Model.EventManager.Bind<long>("On" + _textModelName + "Changed", SetTextValue);

            // Reading after subscribing shows the current value at once, and 0 when the model has
            // no entry.
            SetTextValue(Model.Get(_textModelName, 0L));
        }

        private void Unbind()
        {
            Model.EventManager.UnBind<long>("On" + _textModelName + "Changed", SetTextValue);
        }

        private void SetTextValue(long fieldValue)
        {
            if(!_text)
            {
                return;
            }

            _text.text = GameUtils.FormatValue(fieldValue);
        }

        private void DestroyThis()
        {
            Unbind();
        }
    }
}
