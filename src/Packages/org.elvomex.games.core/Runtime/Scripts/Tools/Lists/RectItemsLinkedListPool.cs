/*
 * Keeps one view per data item in a pooled top-down list, and reuses a view that already shows an
 * equal item so that it moves to the item's new slot. RefreshList first marks every view unlinked.
 * For each data index it then takes an active view that matches, or a hidden view, or a new one
 * built from the prefab, and links, positions, fills and shows it. Finally it clears and hides
 * every view left unlinked. Matched views are moved with hard set to false; reused hidden views
 * and new views jump into place.
 */
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using UnityEngine;

namespace org.ElvoMex.Tools.Lists
{
    // A pool of item views stacked top-down in a RectTransform. Each view stays linked to its data
    // item across refreshes and is moved to the item's new place; views without data are hidden.
    public abstract class RectItemsLinkedListPool<T, TK> : Binder where T : IPoolableLinkedItem<TK>
    {
        [SerializeField] private GameObject _itemPrefab;
        [SerializeField] private Transform _parent;
        [SerializeField] protected Vector2 _itemSize;
        [SerializeField] protected Vector2 _offsets;

        /// <summary>
        /// Holds every view created so far, active or hidden; in this class it grows only through
        /// CreateItemUI.
        /// </summary>
        private readonly List<T> _itemsUI = new();
        private readonly List<T> _activeUIList = new();

        public int CountDataToSetObj { get; protected set; }

        public Transform Parent => _parent;

        public List<T> GetListUI => _itemsUI;

        private Transform ItemsParent => _parent ? _parent : transform;

        public virtual void RefreshList(List<TK> itemsData)
        {
            CountDataToSetObj = itemsData.Count;
            _activeUIList.Clear();
            // The snapshot is taken before the loop, so a hidden view activated during the loop is
            // not in it and cannot be matched by equality.
            _activeUIList.AddRange(_itemsUI.Where(item => item.GameObject.activeSelf));
            _itemsUI.ForEach(item => item.Linked = false);

            for (int index = 0; index < itemsData.Count; index++)
            {
                // Takes the first view that was active before the refresh and whose EqualsItem
                // accepts this data; null means the item has no view yet.
                T item = _activeUIList.FirstOrDefault(active => active.EqualsItem(itemsData[index]));
                bool created = false;

                if (item == null)
                {
                    T free = _itemsUI.FirstOrDefault(ui => !ui.GameObject.activeSelf);
                    // A view activated earlier in this loop is already active, so it is not handed
                    // out again as free.
                    item = free != null ? free : CreateItemUI();
                    created = true;
                }

                item.Data = itemsData[index];
                item.Linked = true;

                // created is also true for a reused hidden view, so it jumps instead of moving
                // from its stale position.
                item.Moveable.MoveTo(GetPosItem(index), created, index);
                SetInfo(item, itemsData[index], index);
                SetActiveObject(item, true);
            }

            foreach (T item in _itemsUI)
            {
                if (!item.Linked)
                {
                    // Clears the data so that a hidden view no longer holds its last item.
                    item.Data = GetDefaultNullData();
                    SetActiveObject(item, false);
                }
            }
        }

        public void DisablePrefab()
        {
            _itemPrefab.SetActive(false);
        }

        // Local position of the index-th item: centred across the parent, from its top edge down.
        protected Vector3 GetPosItem(int index)
        {
            Rect rect = ((RectTransform)ItemsParent).rect;
            // For example, with parent yMax 500, item height 100 and offset 10, index 0 centres at
            // y 450 and index 2 at 450 - 2 * 110 = 230.
            float y = rect.yMax - _itemSize.y * 0.5f - index * (_itemSize.y + _offsets.y);
            return new Vector3((rect.xMin + rect.xMax) * 0.5f, y, 0);
        }

        protected virtual void SetInfo(T itemUI, TK itemData, int index)
        {
            itemUI.SetData(itemData, index);
        }

        protected virtual void SetActiveObject(T obj, bool active)
        {
            obj.GameObject.SetActive(active);
        }

        protected TK GetDefaultNullData() => default;

        protected T CreateItemUI()
        {
            T item = Instantiate(_itemPrefab, ItemsParent).GetComponent<T>();
            _itemsUI.Add(item);
            item.GameObject.name = $"Item_{_itemsUI.Count}";
            return item;
        }
    }
}
