using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

namespace org.ElvoMex.Tools.Lists
{
    public abstract class ItemsListPool<T, TK> : Binder where T : IPoolableItem<TK>
    {
        [SerializeField] protected GameObject itemPrefab;
        [SerializeField] private Transform parent;

        [SerializeField] private int createObjOnStart;

        protected virtual bool IsCreateFirst => false;

        public int CountDataToSetObj { get; protected set; }
        public Transform Parent => parent;

        public List<T> GetListUI => _itemsUI;

        private readonly List<T> _itemsUI = new();
        public ItemsListPool()
        {
            AddAwake(AwakeThis);
        }

        protected void AwakeThis()
        {
            for (int i = 0; i < createObjOnStart; i++)
            {
                CreateItemUI().GameObject.SetActive(false);
            }
        }

        public virtual void RefreshList(List<TK> itemsData)
        {
            CountDataToSetObj = itemsData.Count;
            
            for (int index = 0; index < itemsData.Count; index++)
            {
                if (index >= _itemsUI.Count)
                    CreateItemUI();

                _itemsUI[index].GameObject.SetActive(true);

                SetInfo(_itemsUI[index], itemsData[index], index);
            }
            
            for (int index = itemsData.Count; index < _itemsUI.Count; index++)
            {
                _itemsUI[index].GameObject.SetActive(false);
            }
        }

        public T GetItemUI(int index)
        {
            if (index >= _itemsUI.Count || index < 0)
            {
                Log.Error("Такого элемента нет");
                return default;
            }

            return _itemsUI[index];
        }

        public void ResetPool()
        {
            _itemsUI.ForEach(item =>
            {
                item.GameObject.SetActive(false);
                item.GameObject.transform.SetParent(parent ? parent : transform);
            });
        }

        public void DisablePrefab()
        {
            itemPrefab.gameObject.SetActive(false);
        }

        protected virtual void SetInfo(T itemUI, TK itemData, int index)
        {
            itemUI.SetData(itemData, index);
        }

        protected T CreateItemUI()
        {
            var item = Instantiate(itemPrefab, parent ? parent : transform).GetComponent<T>();
            _itemsUI.Add(item);
#if UNITY_EDITOR

            Undo.RegisterCreatedObjectUndo(item.GameObject, "SpawnItemUI");
#endif

            item.GameObject.name = $"Item_{_itemsUI.Count}";
            if (IsCreateFirst)
            {
                item.GameObject.transform.SetSiblingIndex(0);
            }

            return item;
        }
    }
}
