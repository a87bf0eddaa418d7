namespace ObteTo.Gdm.Dialogs
{
    using ObteTo.Gdm.Base;

    /// <summary>
    /// A persistable object that saves into a settings store: the save-to-store dialog checks the
    /// store for a file of the chosen name before saving.
    /// </summary>
    public interface IPersistenceStore : IPersistence
    {
        /// <summary>
        /// True when a store is available to save into.
        /// </summary>
        bool HasStore { get; }

        /// <summary>
        /// The store the object is saved into.
        /// </summary>
        StoreBase Store { get; }
    }
}
