namespace org.ElvoMex.Tools.Lists
{
    // A pooled view that stays bound to its data item while the list is reordered.
    public interface IPoolableLinkedItem<T> : IPoolableItem<T>
    {
        T Data { get; set; }

        IMoveableModule Moveable { get; }

        bool Linked { get; set; }

        bool EqualsItem(T data);
    }
}
