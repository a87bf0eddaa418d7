using System;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>   How a search dialog opens: its views, selection and criteria modes. </summary>
    [Flags]
    public enum SearchOption : long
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
        /// <summary>   The search screen's own modes and client options (frmSearch, SearchOptions, the browsers); each a single bit, past 32 bits, so the enum is a long. </summary>
        PropertyMode = 0x20000L,
        Strict = 0x40000L,
        Quick = 0x80000L,
        Custom = 0x100000L,
        ViewOnly = 0x200000L,
        CustomMode = 0x400000L,
        QS_FORMULAS = 0x800000L,
        QueryMode = 0x1000000L,
        Criteria = 0x2000000L,
        ReadOnly = 0x4000000L,
        Properties = 0x8000000L,
        OnlySelected1024 = 0x10000000L,
        IdsMode = 0x20000000L,
        HideSearchTypeControl = 0x40000000L,
        FolderAndModel = 0x80000000L,
        Expression = 0x100000000L,
        WithFormulas = 0x200000000L,
        ViewMode = 0x400000000L,
        SelectionMode = 0x800000000L,
        SearchByTemplates = 0x1000000000L,
        SearchByModels = 0x2000000000L,
        QuickFind = 0x4000000000L,
        QualifiedMatch = 0x8000000000L,
        NoSelInvoke = 0x10000000000L,
        ExactMatch = 0x20000000000L,
        ContainsView = 0x40000000000L,
        WIP = 0x80000000000L,
        View = 0x100000000000L,
        SearchAll = 0x200000000000L,
        QuickSearch = 0x400000000000L,
        QueryByForm = 0x800000000000L,
        PopUpMenu = 0x1000000000000L,
        Notification = 0x2000000000000L,
        KeepCriteria = 0x4000000000000L,
        FullTextSearch = 0x8000000000000L,
        Filter = 0x10000000000000L,
        Existence = 0x20000000000000L,
        DefaultQuick = 0x40000000000000L,
        DefaultCustom = 0x80000000000000L,
        DefaultCriteria = 0x100000000000000L,
        CustomSearch = 0x200000000000000L,
        CaseSensitive = 0x400000000000000L,
        ByPassCriteria = 0x800000000000000L,
        ApplySel = 0x1000000000000000L,
        ApplyAvail = 0x2000000000000000L,
        ApplyAll = 0x4000000000000000L,
        /// <summary>The last free bit (outside All): stops a running search.</summary>
        Terminate = unchecked((long)0x8000000000000000UL),
        /// <summary>   Every option. </summary>
        All = ListView | TreeView | DetailsView | PreviewPane | MultiSelect | EditCriteria | NoDefaultView | AutoSearch
            | Simple | Search | Advanced | StrictMatch | Formulas | Actuals | Forecasts | LimitToDataSets | LinkAccess
            | PropertyMode | Strict | Quick | Custom | ViewOnly | CustomMode | QS_FORMULAS | QueryMode
            | Criteria | ReadOnly | Properties | OnlySelected1024 | IdsMode | HideSearchTypeControl | FolderAndModel | Expression
            | WithFormulas | ViewMode | SelectionMode | SearchByTemplates | SearchByModels | QuickFind | QualifiedMatch | NoSelInvoke
            | ExactMatch | ContainsView | WIP | View | SearchAll | QuickSearch | QueryByForm | PopUpMenu
            | Notification | KeepCriteria | FullTextSearch | Filter | Existence | DefaultQuick | DefaultCustom | DefaultCriteria
            | CustomSearch | CaseSensitive | ByPassCriteria | ApplySel | ApplyAvail | ApplyAll
    }

    /// <summary>   Which view the relationships dialog opens with. </summary>
    public enum RelationshipView
    {
        None = 0
    }
}
