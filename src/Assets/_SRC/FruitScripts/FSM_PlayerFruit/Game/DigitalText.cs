/*
 * Shows a value over a backing row of 8s, like an unlit segment display. The row is as long as the
 * text or _minDigits, whichever is greater, and it copies the text's decimal separator at the same
 * position, checking '.' before ','. For "12.5" with _minDigits 6, the back reads "88.888".
 */
using System.Text;
using TMPro;
using UnityEngine;

namespace FruitSlots._SRC.FSM_PlayerFruit
{
    public class DigitalText : MonoBehaviour
    {
        [SerializeField] private TMP_Text _text;
        [SerializeField] private TMP_Text _textBack;
        [SerializeField] private int _minDigits;

        public void SetText(string text)
        {
            _text.text = text;
            int digits = Mathf.Max(_minDigits, text.Length);
            StringBuilder all = new StringBuilder(new string('8', digits));
            int pos = text.IndexOf('.');
            if (pos >= 0)
                all[pos] = '.';
            else
            {
                pos = text.IndexOf(',');
                if (pos >= 0)
                    all[pos] = ',';
            }

            _textBack.text = all.ToString();
        }

        private void TestSet(string str)
        {
            SetText(str);
        }
    }
}
