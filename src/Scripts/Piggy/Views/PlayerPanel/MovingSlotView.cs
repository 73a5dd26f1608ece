using org.ElvoMex.Core;
using UnityEngine;

namespace SolreTec.Piggy.Views.PlayerPanel
{
    // One reel of the player's top slots: a strip of symbols, one under another, that scrolls while
    // moving and stops on a symbol (PlayerPanelTopSlotsView).
    public class MovingSlotView : MonoBehaviourTool
    {
        [SerializeField] private RectTransform _strip;
        [SerializeField] private int _symbolsCount = 6;
        [SerializeField] private float _symbolHeight = 100f;
        [SerializeField] private float _symbolsPerSecond = 12f;
        [SerializeField] private float _stopTime = 0.5f;

        // The strip's place in symbols, in [0, _symbolsCount).
        private float _progress;
        private bool _isMoving;

        public MovingSlotView()
        {
            AddUpdate(UpdateThis);
        }

        public void StartMoving()
        {
            Path.StopPath();
            _isMoving = true;
        }

        // Stops where the strip is; no time to wait.
        public float StopMoving()
        {
            Path.StopPath();
            _isMoving = false;
            return 0f;
        }

        // Rolls on to the symbol in the next turn and returns the seconds it takes.
        public float StopMoving(int symbolIndex)
        {
            Path.StopPath();
            _isMoving = false;
            var from = _progress;
            var to = from - from % _symbolsCount + _symbolsCount + symbolIndex;
            Path.EasingCubicEaseOut(_stopTime, from, to, SetProgress);
            return _stopTime;
        }

        public void SetRandomProgress()
        {
            SetProgress(Random.Range(0, _symbolsCount));
        }

        private void UpdateThis()
        {
            if (_isMoving)
            {
                SetProgress(_progress + _symbolsPerSecond * Time.deltaTime);
            }
        }

        private void SetProgress(float progress)
        {
            _progress = progress % _symbolsCount;
            _strip.anchoredPosition = new Vector2(_strip.anchoredPosition.x, _progress * _symbolHeight);
        }
    }
}
