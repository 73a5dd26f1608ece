/*
 * Base and TextMeshPro versions of a history cell that shows a numeric value. SetValue formats the
 * value and sorts it into one of four stages, and subclasses style each stage. Enable, Disable and
 * ResetEnable switch the cell between hidden (scale zero) and shown, animating only in Enable.
 */
using System.Collections.Generic;
using org.ElvoMex.Tools.Anims;
using org.ElvoMex.Tools.Anims.AnimCore;
using SolreTec;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace RocketGame.UI
{
    public abstract class AHistoryItem : MonoBehaviour
    {
        public Image iBg;

        public AxAnim open;

        private bool _isEnabled = true;

        private RectTransform _rectTransform;

        /// <summary>
        /// Starts at 0, so a first SetValue(0) leaves the text unchanged.
        /// </summary>
        private long _lastValue;

        public RectTransform RectTransformItem
        {
            get
            {
                if (_rectTransform == null)
                {
                    _rectTransform = GetComponent<RectTransform>();
                }

                return _rectTransform;
            }
        }

        public virtual void SetValue(long val, string custom = null)
        {
            // Text is rewritten only when the value changes; a different custom string with the
            // same value is ignored.
            if (_lastValue != val)
            {
                _lastValue = val;

                SetText(custom ?? GameUtils.FormatKfFast(val));
            }

            // Stages: below 200 is 0, 200 to 499 is 1, 500 to 799 is 2, 800 and above is 3; for
            // example, 350 gives stage 1. The stage is reapplied on every call, even for an
            // unchanged value.
            if (val < 200)
            {
                ApplyStage(0);
            }
            else if (val < 500)
            {
                ApplyStage(1);
            }
            else if (val < 800)
            {
                ApplyStage(2);
            }
            else
            {
                ApplyStage(3);
            }
        }

        protected virtual void ApplyStage(int stage)
        {
        }

        public void Enable()
        {
            // Only a disabled cell reacts; the open animation brings it back from the zero scale
            // set by Disable.
            if (_isEnabled)
                return;
            _isEnabled = true;
            open.Play();
        }

        public void Disable()
        {
            if (!_isEnabled)
                return;
            _isEnabled = false;
            transform.localScale = Vector3.zero;
        }

        /// <summary>
        /// Shows the cell instantly by stopping the open animation and restoring scale one, used
        /// when an animation is interrupted.
        /// </summary>
        public void ResetEnable()
        {
            if (_isEnabled)
                return;
            open.Stop();
            _isEnabled = true;
            transform.localScale = Vector3.one;
        }

        protected abstract void SetText(string text);

        protected abstract void SetTextMaterial(Material mat);
    }

    public class HistoryItemTmp : AHistoryItem
    {
        [SerializeField] private TMP_Text tValue;

        [SerializeField] List<RocketHistoryData> datas;

        [System.Serializable]
        class RocketHistoryData
        {
            public Sprite sprite;
            public Material fontMaterial;
            public GameObject addObject;

            public void SetActiveObject(bool isActive)
            {
                if (addObject != null)
                {
                    addObject.SetActive(isActive);
                }
            }
        }
        
        protected override void SetText(string text)
        {
            tValue.text = text;
        }

        protected override void SetTextMaterial(Material mat)
        {
            tValue.fontMaterial = mat;
        }

        protected override void ApplyStage(int stage)
        {
            foreach (var data in datas)
            {
                data.SetActiveObject(false);
            }
            
            // Indexed directly by stage, so datas needs at least four entries; all extra objects
            // are turned off first so only the current stage's object stays active.
            var cur = datas[stage];
            iBg.sprite = cur.sprite;
            SetTextMaterial(cur.fontMaterial);
            cur.SetActiveObject(true);
        }
    }
}
