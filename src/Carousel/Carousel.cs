/*
 * Builds a row of 2*count+1 clones of a prototype item and places them around a centre slot,
 * shrinking and shifting each one by its distance from the centre. Next and Prev run an easing
 * path that feeds a fractional offset into Refresh, and HardSet then finishes the step. HardSet
 * moves _deltaIndex by one, which changes the element every clone shows, and resets the layout to
 * whole slots. _isNextMove carries the direction from DoMove to HardSet.
 */
using System;
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using UnityEngine;
namespace org.ElvoMex.Tools.Carousel
{
    public class Carousel : MonoBehaviourTool
    {
        [SerializeField] private int count = 2;
        [SerializeField] private CarouselItem protoImage;
        [SerializeField] private float scaleFactor = 0.7f;
        [SerializeField] private Vector2 positionFactor;
        [SerializeField] private Vector2 positionOffset;
        [SerializeField] private float speed = 0.2f;
        [SerializeField] private string fieldAddValue = "";
        
        private int _deltaIndex;
        private List<CarouselItem> _items = new List<CarouselItem>();

        private bool _isNextMove = true;
        
        private int Offset => Model.GetInt(fieldAddValue);
        public List<CarouselItem> Items => _items;
        public int Count => count;
        public virtual int ElementCount => count;
        protected Vector2 PositionFactor => positionFactor;
        protected Vector2 PositionOffset => positionOffset;
        protected float Speed => speed;
        protected float ScaleFactor => scaleFactor;

        protected int DeltaIndex
        {
            get => _deltaIndex;
            set => _deltaIndex = value;
        }

        public Carousel()
        {
            // Init is handed to AddAwake here, so the clones are built during the Awake stage and
            // not in the constructor.
            AddAwake(Init);
        }

        public virtual void Init()
        {
            for (var i = -Count; i <= Count; i++)
            {
                var item = Instantiate(protoImage, protoImage.transform.parent);
                InstantiateProtoInit(item);

                item.gameObject.SetActive(true);
                item.name = $"LobbyItem_{i}";
                // C# gives a negative remainder for negative i, so ElementCount is added before
                // the last modulo. With Count 2, Offset 0 and ElementCount 5, i = -2 gives (-2 +
                // 5) % 5 = 3.
                var index = ((i + Offset) % (2 * Count) + item.ElementCount) % item.ElementCount;
                item.ElementIndex = index;

                Items.Add(item);
            }

            // The prototype is destroyed once the clones exist, so Init can only build the row
            // once.
            Destroy(protoImage.gameObject);

            Refresh();
        }

        public void Show() => gameObject.SetActive(true);

        public void Hide() => gameObject.SetActive(false);

        private bool _enable = false;
        public void SetEnable(bool active)
        {
            if (!active)
            {
                _deltaIndex = 0;
                for (var i = -Count; i <= Count; i++)
                {
                    var item = Items[i + Count];
                    var index = ((i + Offset) % (2 * Count) + item.ElementCount) % item.ElementCount;
                    item.ElementIndex = index;
                    // The animation state is set to the whole index, so no tween is left halfway.
                    item.SetElementFloatIndex(index); // animation state hard switch
                    item.Active = false;
                }

                _enable = false;
            }
            else
            {
                // The _enable guard skips the refresh when the carousel is already on.
                if (_enable) return;
                
                _deltaIndex = 0;
                Refresh();
                _enable = true;
            }
        }

        public virtual void Refresh(float delta = 0f)
        {
            for (var i = -Count; i <= Count; i++)
            {
                var itemIndex = i + Count;

                var item = Items[itemIndex];

                // The scale shrinks linearly with distance from the centre and stops at zero. With
                // scaleFactor 0.7 it is 0.3 at one slot and 0 at two.
                var scale = Vector3.one * Mathf.Max(1 - Mathf.Abs(i + delta) * scaleFactor, 0);
                // Items nearer the centre get higher sibling indexes and draw on top. The centre
                // item gets Count.
                item.RectTransformThis.SetSiblingIndex(Count - Math.Abs((int)(i + delta)));
                var pos = new Vector3((i + delta) * Mathf.Pow(positionFactor.x, Mathf.Abs(i + delta)) * positionOffset.x,
                    Mathf.Abs(i + delta) * positionFactor.y * positionOffset.y, 1);

                item.transform.localPosition = pos;
                item.transform.localScale = scale;
                item.SetElementFloatIndex(i + delta);
            }
        }

        /// <summary>
        /// List slot Count holds the centre item, so a click goes to it.
        /// </summary>
        public virtual void Click()
        {
            var cnt = Count;
            var middleItem = Items[cnt];
            middleItem.Click();
        }

        public virtual void Next()
        {
            DoMove(true);
        }

        public virtual void Prev()
        {
            DoMove(false);
        }

        protected virtual void DoMove(bool isNext)
        {
            // A move started during a tween first finishes the pending step, so no shift is lost.
            if (Path != null && Path.IsPlaying)
                HardSet();

            _isNextMove = isNext;
            Path?.Clear();
            // The offset goes from 0 to -1 for Next or to +1 for Prev, calling Refresh each step,
            // and then HardSet runs.
            EasingPath.EasingLinear(Path, speed, 0f, isNext ? -1 : 1, Refresh)
                .Action(HardSet);
        }

        protected virtual void HardSet()
        {
            _deltaIndex += _isNextMove ? 1 : -1;
            // The wrap uses the centre item's ElementCount and moves _deltaIndex back by one cycle
            // at most.
            var spriteCount = Items[Count].ElementCount;
            if (_deltaIndex < 0)
            {
                _deltaIndex += spriteCount;
            }
            else if (_deltaIndex >= spriteCount)
            {
                _deltaIndex -= spriteCount;
            }

            UpdateIndexes();
            Refresh();
        }

        protected void UpdateIndexes()
        {
            for (var i = -Count; i <= Count; i++)
            {
                var itemIndex = i + Count;
                Items[itemIndex].ElementIndex =
                    ((i + Offset) % (2 * Count) + _deltaIndex + Items[itemIndex].ElementCount) %
                    Items[itemIndex].ElementCount;
            }
        }

        protected virtual void InstantiateProtoInit(CarouselItem item)
        {
        }
    }
}
