/*
 * Non-pooled counterpart of the reactive list. Start binds UpdateList to Field's change event and
 * runs it once, so the list is filled before any change arrives; destroy unbinds it. A field
 * without a value refreshes with an empty list.
 */
using System.Collections.Generic;
using org.ElvoMex.Core;

namespace org.ElvoMex.Tools.Lists
{
    public abstract class ItemsListReactive<T, TK> : ItemsList<T, TK> where T : IPoolableItem<TK>
    {
        public ItemsListReactive()
        {
            AddStart(StartThis);
            AddDestroy(OnDestroyThis);
        }

        private void StartThis()
        {
            Model.EventManager.Bind(Constants.OnChanged(Field), UpdateList);
            UpdateList();
        }

        private void OnDestroyThis()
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
