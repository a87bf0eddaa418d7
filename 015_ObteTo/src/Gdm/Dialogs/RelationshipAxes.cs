using System;

namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Directions in which related items are laid out or gathered: beside the item (Horizontal),
    /// beneath it (Vertical), up its hierarchy, or down to its descendants. Combined as flags,
    /// e.g. Hierarchy | Vertical.
    /// </summary>
    [Flags]
    public enum RelationshipAxes
    {
        None = 0,
        Horizontal = 1,
        Vertical = 2,
        Hierarchy = 4,
        Descendants = 8,
    }
}
