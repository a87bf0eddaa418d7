using System;

namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Provides configurations describing how the property-view form should behave.
    /// </summary>
    [Flags]
    public enum PropertyViewOption
    {
        /// <summary>
        /// Indicates that no options are selected.
        /// </summary>
        None = 0,
        /// <summary>
        /// Renders the property dialog in read-only mode.
        /// </summary>
        ReadOnly = 1,
        /// <summary>
        /// Renders the property dialog in simple mode with limited options.
        /// </summary>
        SimpleMode = 2,
        /// <summary>
        /// Disallows types to be added and also hides the type option column.
        /// </summary>
        DisableType = 4,
        /// <summary>
        /// Indicates if to type checks for values that are been declared e.g. decimal.
        /// </summary>
        DisableTypeChecks = 8,
        /// <summary>
        /// Indicates the property table should not allow adding new entity.
        /// </summary>
        DisableAddNew = 16,
        /// <summary>
        /// Indicates the property table should not allow deleting an entity.
        /// </summary>
        DisableDelete = 32,
        /// <summary>
        /// Disallow changing the property name.
        /// </summary>
        DisableNameEdit = 64,
        /// <summary>
        /// Disallow changing the property type.
        /// </summary>
        DisableTypeEdit = 128,
        /// <summary>
        /// Hides the property type column.
        /// </summary>
        HideTypeColumn = 256,
        /// <summary>
        /// Indicates that the last user specified value should be used as initial display value.
        /// </summary>
        ReuseValue = 512
    }
}
