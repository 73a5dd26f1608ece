/*
 * Pooled list that mirrors a model list field. At start it binds to that field's change event and
 * fills itself once; on destroy it unbinds the same handler. Each update passes Model.GetList for
 * Field to RefreshList, falling back to an empty list when the field has none.
 */
using System.Collections.Generic;
using org.ElvoMex.Core;

namespace org.ElvoMex.Tools.Lists
{
    public abstract class ItemsListPoolReactive<T, TK> : ItemsListPool<T, TK> where T : IPoolableItem<TK>
    {
        public ItemsListPoolReactive()
        {
            AddStart(StartThis);
            AddDestroy(OnDestroyThis);
        }

        protected virtual void StartThis()
        {
            Model.EventManager.Bind(Constants.OnChanged(Field), UpdateList);
            UpdateList();
        }

        protected virtual void OnDestroyThis()
        {
            Model.EventManager.UnBind(Constants.OnChanged(Field), UpdateList);
        }

        protected virtual void UpdateList()
        {
            RefreshList(Model.GetList<TK>(Field, new List<TK>()));
        }

        protected abstract string Field { get; }
    }
}
