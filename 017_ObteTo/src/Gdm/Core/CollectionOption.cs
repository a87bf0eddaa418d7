using System;

namespace ObteTo.Gdm.Core
{
    /// <summary>
    /// Options read by CollectionBase and ReadOnlyCollectionBase through their Options property.
    /// </summary>
    [Flags]
    public enum CollectionOption
    {
        None = 0,
        /// <summary>
        /// Bulk edits go through the single-item overrides one item at a time.
        /// </summary>
        Intercept = 1
    }
}
