using org.ElvoMex.Core;
using SolreTec;
using TMPro;
using UnityEngine;

namespace FruitSlots._SRC
{
    // A player's win: the bet count on the won fruit, the bet cost, the fruit's multiplier and the
    // win (SPWin's ShowTooltip; a bet count of -1 is a win on several fruits), until WinHardStop.
    public class WinTooltip : Binder
    {
        [SerializeField] private TMP_Text _text;

        private int _index;

        public void Initialize(int index, RectTransform winTarget)
        {
            Unbind();
            _index = index;
            Model.EventManager.Bind<int, int, int, long>(CommonUtils.Event(_index, "ShowTooltip"), Show);
            Model.EventManager.Bind(CommonUtils.Event(_index, "WinHardStop"), Hide);
            gameObject.SetActive(true);
        }

        public void Disable()
        {
            Unbind();
            gameObject.SetActive(false);
        }

        private void Unbind()
        {
            if (_index <= 0)
            {
                return;
            }

            Model.EventManager.UnBind<int, int, int, long>(CommonUtils.Event(_index, "ShowTooltip"), Show);
            Model.EventManager.UnBind(CommonUtils.Event(_index, "WinHardStop"), Hide);
            _index = 0;
        }

        private void Show(int betCount, int betCost, int multi, long win)
        {
            _text.text = betCount < 0 ? $"{win}" : $"{betCount} x {betCost} x{multi} = {win}";
        }

        private void Hide()
        {
            _text.text = "";
        }
    }
}
