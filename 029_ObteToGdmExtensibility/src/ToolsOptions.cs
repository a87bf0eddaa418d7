using System;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>   How a search dialog opens: its views, selection and criteria modes. </summary>
    [Flags]
    public enum SearchOption
    {
        None = 0,
        /// <summary>   The result views; without any of them the dialog opens its default views. </summary>
        ListView = 0x0001,
        TreeView = 0x0002,
        DetailsView = 0x0004,
        PreviewPane = 0x0008,
        MultiSelect = 0x0010,
        /// <summary>   Edits the criteria instead of running the search. </summary>
        EditCriteria = 0x0020,
        /// <summary>   Keeps the dialog from adding the default views. </summary>
        NoDefaultView = 0x0040,
        AutoSearch = 0x0080,
        /// <summary>   The search bar's modes: simple text search, criteria search, advanced search; StrictMatch matches the name exactly. </summary>
        Simple = 0x0100,
        Search = 0x0200,
        Advanced = 0x0400,
        StrictMatch = 0x0800,
        /// <summary>   Model search filters: formula models, actuals, forecasts, data sets only. </summary>
        Formulas = 0x1000,
        Actuals = 0x2000,
        Forecasts = 0x4000,
        LimitToDataSets = 0x8000,
        LinkAccess = 0x10000,
        /// <summary>   Every option. </summary>
        All = ListView | TreeView | DetailsView | PreviewPane | MultiSelect | EditCriteria | NoDefaultView | AutoSearch
            | Simple | Search | Advanced | StrictMatch | Formulas | Actuals | Forecasts | LimitToDataSets | LinkAccess
    }

    /// <summary>   Which view the relationships dialog opens with. </summary>
    public enum RelationshipView
    {
        None = 0
    }
}
