namespace ObteTo.Gdm
{
    /// <summary>
    /// Steps through the items of a list for an edit dialog (previous/next buttons) and writes an
    /// edited item back to the list.
    /// </summary>
    public interface IListNavigator<T>
    {
        T GetCurrent();
        T GetNext();
        T GetPrevious();
        bool HasNext { get; }
        bool HasPrevious { get; }
        void Update(T item);
    }
}
