/*
 * Cycles a GameObject through a list of sprites on a timer, leaving it to SetSprite in subclasses
 * to show each sprite. Start resets the cycle, and so does OnEnable when _resetOnEnable is set.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace org.ElvoMex.Tools.Runtime.Scripts.Tools.Sprites.SpriteChanger
{
    public abstract class ASpriteChanger : MonoBehaviour
    {
        [SerializeField] private List<Sprite> _sprites;
        [SerializeField] private float _offsetTime;
        [SerializeField] private float _timePeriod;

        [SerializeField] private bool _resetOnEnable;

        /// <summary>
        /// Starts at -1 so the first step moves to index 0; _sprites must hold at least one sprite.
        /// </summary>
        private int _index = -1;

        private float _nextTime;

        private void Start()
        {
            ResetThis();
        }

        private void OnEnable()
        {
            if (_resetOnEnable)
            {
                ResetThis();
            }
        }

        private void Update()
        {
            if (Time.time > _nextTime)
            {
                SetNextSprite();
                SetNextTime();
            }
        }

        public void ResetThis()
        {
            _index = -1;
            SetNextTime();
        }

        private void SetNextSprite()
        {
            _index++;

            if (_index >= _sprites.Count)
                _index = 0;

            SetSprite(_sprites[_index]);
        }

        private void SetNextTime()
        {
            // The offset is added on every step, not only the first: an offset of 0.5 and a period
            // of 1 change the sprite every 1.5 seconds.
            _nextTime = Time.time + _offsetTime + _timePeriod;
        }

        protected abstract void SetSprite(Sprite sprite);
    }
}
