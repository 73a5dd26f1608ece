/*
 * Drives one label in the scrolling column. MoveTo positions it by the shared rate plus its own
 * offset. Each time that rate crosses an integer, i.e. the label completes a cycle, it takes the
 * next value from the shared holder. Values display as hundredths, e.g. 250 becomes "2.50x -".
 */
using org.ElvoMex.Core.Utils;
using SolreTec;
using TMPro;
using UnityEngine;


namespace RocketGame.KfLine
{
    public class KfLineItem : MonoBehaviour
    {
        [SerializeField] private TMP_Text _text;

        public int           Index             { get; protected set; }
        public RectTransform RectTransformThis => _rectTransformThis;
        public float CurrentRate => _currentRate;

        private RectTransform _rectTransformThis;
        
        private KfLineDataHolder    _dataHolder;
        private float               _offsetRate;
        private Vector2            _moveRangeY;
        private Vector3            _startPos;
        private float              _currentRate;
        private int               _currentRateSymbol;

        private void Awake()
        {
            _rectTransformThis = GetComponent<RectTransform>();
        }

        public void Init(int index, Vector2 moveRangeY, float offsetRate, KfLineDataHolder dataHolder)
        {
            _moveRangeY = moveRangeY;
            _offsetRate = offsetRate;
            _dataHolder = dataHolder;
            Index = index;
        }

        public void MoveTo(float rate)
        {
            _currentRate = rate + _offsetRate;
            // The integer part of the rate counts completed cycles, so a value is taken once per
            // wrap.
            if ((int) _currentRate > _currentRateSymbol)
            {
                _currentRateSymbol = (int)_currentRate;
                int data = _dataHolder.GetData();
                SetData(data);
            }
            
            ApplyPos();
        }

        public void SetColor(Color color)
        {
            _text.color = color;
        }

        public void SetScale(float scale)
        {
            transform.localScale = Vector3.one * scale;
        }

        public void SetData(int value)
        {
            if (value == -1)
            {
                // Empty slots show "-" unless the holder's last set value was -1, in which case
                // they show nothing.
                _text.text = _dataHolder.LastValue != -1 ? "-" : "";
                return;
            }
            _text.text = $"{value / 100f:##.00}x -";
        }

        public void SetData(string value)
        {
            _text.text = value;
        }

        public void ResetItem(float rate)
        {
            _currentRate = rate + _offsetRate;
            // Syncs the cycle counter to the new rate so no fetch fires until the next real wrap;
            // the label moves only on the next MoveTo.
            _currentRateSymbol = (int) _currentRate;
        }
        
        private void ApplyPos()
        {
            // Y is interpolated from _moveRangeY.x toward _moveRangeY.y as the cycle fraction
            // grows.
            _rectTransformThis.localPosition = new Vector3(0, Mathf.Lerp(_moveRangeY.x, _moveRangeY.y, GameUtils.CycleClamp01(_currentRate)));
        }
    }
}
