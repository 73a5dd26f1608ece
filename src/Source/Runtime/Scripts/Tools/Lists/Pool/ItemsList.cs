/*
 * Drives a fixed set of view items, collected once on awake, from a list of data; it never creates
 * or destroys views. RefreshList fills views in order, dropping data past the view count, and by
 * default hides views left without data. Subclasses can change how views are collected and how
 * each one is filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using org.ElvoMex.Core;
using UnityEngine;

namespace org.ElvoMex.Tools.Lists
{
    public abstract class ItemsList<T, TK> : Binder where T : IPoolableItem<TK>
    {
        private bool disableWithoutData = true;

        private T[] _itemsView = Array.Empty<T>();

        public ItemsList()
        {
            AddAwake(AwakeThis);
        }

        protected void AwakeThis()
        {
            _itemsView = GetFirstViewItems();
        }

        public virtual void RefreshList(List<TK> itemsData)
        {
            if (itemsData.Count > _itemsView.Length)
            {
                // With 5 views and 8 data entries, only entries 0 to 4 are shown and the other 3
                // are dropped without a warning.
                itemsData = itemsData.Take(_itemsView.Length).ToList();
            }

            for (var index = 0; index < itemsData.Count; index++)
            {
                _itemsView[index].GameObject.SetActive(true);

                SetInfo(_itemsView[index], itemsData[index], index);
            }

            if (disableWithoutData)
            {
                for (int index = itemsData.Count; index < _itemsView.Length; index++)
                {
                    _itemsView[index].GameObject.SetActive(false);
                }
            }
        }

        [CanBeNull]
        public T GetItemView(int index)
        {
            if (index >= _itemsView.Length || index < 0)
            {
                Log.Error("Такого элемента нет");
                // An out-of-range index logs an error and yields default, which is null when T is
                // a reference type.
                return default;
            }

            return _itemsView[index];
        }

        public T[] GetAllItems()
        {
            // This is the internal array itself, so writing into it replaces the views this list
            // fills.
            return _itemsView;
        }

        protected virtual T[] GetFirstViewItems() => GetComponentsInChildren<T>();

        protected virtual void SetInfo(T itemView, TK itemData, int index)
        {
            itemView.SetData(itemData, index);
        }
    }
}
