/*
 * Shows the latest values of the model list "History" as a row of cells and slides the row when a
 * new value pushes in. UpdatePanels trims the list to targetCount, ensures enough cells and either
 * animates a shift or sets the values in place. Cell widths come from the mask width, and
 * targetCount can be recomputed from the mask width after a screen ratio change. The first layout
 * is deferred one frame after start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using UnityEngine;
using UnityEngine.UI;

namespace RocketGame.UI
{
    public class HistoryListAnim : Binder
    {
        public AHistoryItem proto;
        public RectTransform rtAnim;
        public RectTransform rtMask;
        
        [SerializeField] bool _calcCountFromSize;
        [SerializeField] float _itemWidth;
        [SerializeField] int _maxtargetCount = 10;
        /// <summary>
        /// Half an item width as a negative number, set by RecalculateItemsSizes; the row rests at
        /// -_offset and slides in from _offset.
        /// </summary>
        private float _offset;
        public float spacing = 1;
        public float paddingSide = 4;
        public float timeAnim = 0.5f;
        public int targetCount = 10;

        [Range(0, 1)] public float timeEnableNewElement = 0.75f;
        protected readonly List<AHistoryItem> items = new List<AHistoryItem>();

        /// <summary>
        /// Values shown last time, used to skip unchanged updates and to decide whether to animate.
        /// </summary>
        private List<long> _last = new List<long>();

        public HistoryListAnim()
        {
            AddAwake(Init);
        }

        public void Init()
        {
            proto.gameObject.SetActive(false);

            if (rtAnim == null)
            {
                rtAnim = GetComponent<RectTransform>();
            }
        }

        protected override void BindOnStart()
        {
            base.BindOnStart();
            AutoBind("OnHistoryChanged", OnHistoryChanged);
            AutoBind("OnScreenRatioChanged", CalcVisibleItems);

            // Deferred one frame before the first sizing and fill.
            CreateNewPath(false).WaitFrame().Action(() =>
            {
                CalcVisibleItems();
                OnHistoryChanged();
            });
        }

        public void OnHistoryChanged()
        {
            UpdatePanels();
        }

        public void UpdatePanels(bool hard = false)
        {
            var m = Model.GetList<long>("History");

            if (m == null)
            {
                return;
            }

            var histories = m.Count > targetCount ? m.Take(targetCount).ToList() : m;

            if (_last.SequenceEqual(histories))
            {
                return;
            }

            // A full list gets one extra cell for the value that slides out; for example,
            // targetCount 10 needs 11 cells.
            var count = histories.Count == targetCount ? targetCount + 1 : histories.Count;
            while (items.Count < count)
            {
                var item = Instantiate(proto, transform);
                item.gameObject.SetActive(true);
                items.Add(item);
            }

            RecalculateItemsSizes();

            // Animation runs only when the old and new lists are both full and hard is false. The
            // previous last value is appended so it is still visible while it slides out.
            if (!hard && _last.Count == targetCount && histories.Count == targetCount && !_last.SequenceEqual(histories))
            {
                histories.Add(_last.Last());
                Anim(histories);
            }
            else
            {
                // Without animation the row is placed at its resting position and filled directly.
                rtAnim.localPosition = new Vector2(-_offset, rtAnim.localPosition.y);
                SetValues(histories);
                LayoutRebuilder.ForceRebuildLayoutImmediate(rtAnim);
            }

            _last.Clear();
            _last.AddRange(histories);
        }

        private void RecalculateItemsSizes()
        {
            // The mask width minus gaps and side padding is split evenly. Example: width 500, 10
            // items, spacing 1, padding 4 gives (500 - 17) / 10 = 48.3, the row width is 548.3 and
            // _offset is -24.15.
            var itemSize = (rtMask.rect.width - (spacing * (targetCount - 1) + paddingSide * 2)) / targetCount;
            items.ForEach(i => i.RectTransformItem.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, itemSize));
            rtAnim.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rtMask.rect.width + itemSize);
            _offset = -itemSize * 0.5f;
        }

        public void Anim(List<long> values)
        {
            // Stopping the shared path first keeps two slides from running together.
            Path.StopPath();

            EasingPath.EasingLinear(EasingPath.EasingLinear(Path.Action(() =>
            {
                // Each slide starts from _offset with the new values, and the first cell is hidden
                // until later.
                rtAnim.localPosition = new Vector2(_offset, rtAnim.localPosition.y);
                SetValues(values);

                items.First().Disable();
            }), timeAnim * timeEnableNewElement, 0, timeEnableNewElement, f =>
            {
                rtAnim.localPosition = new Vector2(Mathf.Lerp(_offset, -_offset, f), rtAnim.localPosition.y);
            }).Action(() =>
            {
                items.First().Enable();
            }), timeAnim * (1 - timeEnableNewElement), timeEnableNewElement, 1, f =>
            {
                rtAnim.localPosition = new Vector2(Mathf.Lerp(_offset, -_offset, f), rtAnim.localPosition.y);
            });
        }

        protected virtual void SetValues(List<long> values)
        {
            for (var i = 0; i < values.Count; i++)
            {
                // Assumes items has at least values.Count cells, which UpdatePanels ensures
                // beforehand.
                items[i].SetValue(values[i]);
            }
        }

        private void CalcVisibleItems()
        {
            if (!_calcCountFromSize)
            {
                OnHistoryChanged();
                return;
            }
            
            CreateNewPath(false).WaitFrame().Action(() =>
            {
                // Counts how many cells of _itemWidth fit with spacing between them, capped at
                // _maxtargetCount and at least 1. Example: width 500, padding 4, spacing 1, item
                // 45 gives floor(493 / 46) = 10.
                var tgtNew = Math.Min(_maxtargetCount, Mathf.FloorToInt((rtMask.rect.width - paddingSide * 2 + spacing) / (_itemWidth + spacing)));

                if (tgtNew <= 0)
                {
                    tgtNew = 1;
                }
                
                // Any slide in progress is stopped and every cell is shown again before the layout
                // changes.
                Path.StopPath();
                foreach (var histItem in items)
                {
                    histItem.ResetEnable();
                }
                
                if (tgtNew != targetCount)
                {
                    targetCount = tgtNew;
                    // hard disables the slide, so a count change redraws at once.
                    UpdatePanels(true);
                }
                else
                {
                    RecalculateItemsSizes();
                    rtAnim.localPosition = new Vector2(-_offset, rtAnim.localPosition.y);
                    LayoutRebuilder.ForceRebuildLayoutImmediate(rtAnim);
                }
            });
        }
    }
}
