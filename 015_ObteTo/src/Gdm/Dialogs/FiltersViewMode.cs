namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Provides configurations describing what and how to view entity filters.
    /// </summary>
    public enum FiltersViewMode
    {
        /// <summary>
        /// Shows each individual filters in a details view, complex filter or group of filters 
        /// are not displayed. This mode is similar to the <see cref="Specialized.PropertyGrid"/> 
        /// control excepts it's more user friendly that can be quite intuitive for simple filtering.
        /// However this mode is no longer recommended for managing filters, since it offers limited
        /// control where properties are treated in isolation, thus it cannot produce complex filters.
        /// </summary>
        Simple = 0,
        /// <summary>
        /// Shows individual filters or complex filter in a list view, however this mode can be complicated 
        /// for creating group of filters where a list of filters are contained as a group. This mode 
        /// is only recommended in 32-bit version otherwise performance can be slow.
        /// </summary>
        Compact = 1,
        /// <summary>
        /// Shows each filters as well as complex filters and group of filters in a tree-view, this mode 
        /// is more powerful in terms of flexibility where combination of any type of filter can be created. 
        /// This mode is however the most complicated.
        /// </summary>
        Standard = 2,
        /// <summary>
        /// Shows the filters as one expression (the search screen's expression pane).
        /// </summary>
        Expression = 3,
        Filter = 4,
        List = 5,
        /// <summary>
        /// Shows the filters as search criteria (the job executions window's filter pane).
        /// </summary>
        Search = 6
    }
}
