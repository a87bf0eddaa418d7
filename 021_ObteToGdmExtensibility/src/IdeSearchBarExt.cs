/*
 * Abstract search bar that turns the user's choices, carried in a SearchBarInfo, into
 * SearchCriteria objects. It keeps the Search For and Search By combos, some menu action states
 * and a separate options pane in step with those choices. GetCriteria builds criteria straight
 * from the typed expression in simple mode and takes them from the SearchOptions panel in the
 * other modes, while GetNewCriteria builds empty criteria of the matching kind. SetCriteria and
 * Synchronize push a SearchBarInfo back into the controls, showing or closing the options pane
 * through the IdePanesExt given to the constructor. The numeric Search By ids placed in the combos
 * are the same ones the criteria switches branch on, so an id has to appear in each of these lists
 * to work end to end.
 */
namespace ObteTo.Gdm.Extensibility
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using ObteTo.Gdm;
    using ObteTo.Gdm.API;
    using ObteTo.Gdm.Base;
    using XtremeDockingPane;
    using Ixbetia.WinACL;

    [CLSCompliant(false)]
    public abstract class IdeSearchBarExt : IdeSearchBar
    {
        /// <summary>
        /// Current mode. It starts as Simple and is overwritten by SetCriteria, Synchronize and
        /// Reset, and is exposed read-only through SearchMode.
        /// </summary>
        private SearchOption _SearchMode = SearchOption.Simple;
        /// <summary>
        /// The panes host, the pane taken from it at construction, and the options panel.
        /// Uninitialize clears all three, after which HasPanes and HasOptions report false.
        /// </summary>
        private IdePanesExt _Panes;
        private Pane _SearchPane;
        private SearchOptions _Options;

        /// <summary>
        /// Builds a fresh criteria object of the kind chosen by SearchFor and SearchBy, ignoring
        /// info.Expression. The Advanced flag passed to each constructor is true only when
        /// info.SearchMode is Advanced, and StrictMatch is copied from the info.Options flag set. A
        /// pair with no branch, such as Groups with 1217, returns the parameterless SearchCriteria.
        /// </summary>
        public SearchCriteria GetNewCriteria(SearchBarInfo info)
        {
            SearchCriteria criteria = new SearchCriteria();

            switch (info.SearchFor)
            {
                case SearchKind.Models:

                    // Within Models, 1209 builds event criteria with a Model origin, while 1217
                    // and 1229 build property criteria that differ only in the first constructor
                    // argument, false versus true.
                    switch (info.SearchBy)
                    {
                        case 1203:

                            criteria = new SearchCriteria(SearchKind.Models, info.SearchMode == SearchOption.Advanced)
                            {
                                ModelCriteria = { StrictMatch = info.Options.HasFlag(SearchOption.StrictMatch) }
                            };

                            break;

                        case 1209:

                            criteria = new SearchCriteria(SearchKind.Events, OriginKind.Model, info.SearchMode == SearchOption.Advanced)
                            {
                                EventCriteria = { StrictMatch = info.Options.HasFlag(SearchOption.StrictMatch) }
                            };

                            break;

                        case 1217:

                            criteria = new SearchCriteria(new PropertySearchCriteria(false, info.SearchMode == SearchOption.Advanced))
                            {
                                PropertyCriteria = { StrictMatch = info.Options.HasFlag(SearchOption.StrictMatch) }
                            };

                            break;

                        case 1229:

                            criteria = new SearchCriteria(new PropertySearchCriteria(true, info.SearchMode == SearchOption.Advanced))
                            {
                                PropertyCriteria = { StrictMatch = info.Options.HasFlag(SearchOption.StrictMatch) }
                            };

                            break;
                    }

                    break;

                case SearchKind.Groups:

                    // Groups offers the same event branch as Models, but with a Group origin.
                    switch (info.SearchBy)
                    {
                        case 708:

                            criteria = new SearchCriteria(SearchKind.Groups, info.SearchMode == SearchOption.Advanced)
                            {
                                GroupCriteria = { StrictMatch = info.Options.HasFlag(SearchOption.StrictMatch) }
                            };

                            break;

                        case 1209:

                            criteria = new SearchCriteria(SearchKind.Events, OriginKind.Group, info.SearchMode == SearchOption.Advanced)
                            {
                                EventCriteria = { StrictMatch = info.Options.HasFlag(SearchOption.StrictMatch) }
                            };

                            break;
                    }

                    break;

                // Templates, Auditing and Notifications each list a single Search By entry, so
                // SearchBy is not consulted for them.
                case SearchKind.Templates:

                    criteria = new SearchCriteria(SearchKind.Templates, info.SearchMode == SearchOption.Advanced)
                    {
                        TemplateCriteria = { StrictMatch = info.Options.HasFlag(SearchOption.StrictMatch) }
                    };

                    break;

                case SearchKind.Auditing:

                    criteria = new SearchCriteria(SearchKind.Auditing, info.SearchMode == SearchOption.Advanced)
                    {
                        AuditCriteria = { StrictMatch = info.Options.HasFlag(SearchOption.StrictMatch) }
                    };

                    break;

                case SearchKind.Notifications:

                    criteria = new SearchCriteria(SearchKind.Notifications, info.SearchMode == SearchOption.Advanced)
                    {
                        NotificationCriteria = { StrictMatch = info.Options.HasFlag(SearchOption.StrictMatch) }
                    };

                    break;
            }

            return criteria;
        }

        /// <summary>
        /// Returns the criteria to run for info. In Simple mode the expression text is wrapped in a
        /// kind-specific criteria object. In Search and Advanced modes the criteria come from the
        /// options panel, so info.Expression is not used there. Any mode or pair without a branch
        /// yields the parameterless SearchCriteria.
        /// </summary>
        public SearchCriteria GetCriteria(SearchBarInfo info)
        {
            SearchCriteria criteria = new SearchCriteria();

            switch (info.SearchMode)
            {
                case SearchOption.Simple:

                    switch (info.SearchFor)
                    {
                        case SearchKind.Models:

                            // Simple mode handles only 1203 and 1209 for Models. For 1217 and 1229
                            // the default criteria are kept, which matches EnumSearchModeList not
                            // offering Simple Search for those two ids.
                            switch (info.SearchBy)
                            {
                                case 1203:
                                    criteria = new SearchCriteria(new ModelSearchCriteria(info.Expression))
                                    {
                                        ModelCriteria = { StrictMatch = info.Options.HasFlag(SearchOption.StrictMatch) }
                                    };
                                    break;

                                case 1209:
                                    criteria = new SearchCriteria(new EventSearchCriteria(info.Expression, OriginKind.Model))
                                    {
                                        EventCriteria = { StrictMatch = info.Options.HasFlag(SearchOption.StrictMatch) }
                                    };
                                    break;
                            }

                            break;

                        case SearchKind.Groups:

                            switch (info.SearchBy)
                            {
                                case 708:
                                    criteria = new SearchCriteria(new GroupSearchCriteria(info.Expression))
                                    {
                                        GroupCriteria = { StrictMatch = info.Options.HasFlag(SearchOption.StrictMatch) }
                                    };
                                    break;

                                case 1209:
                                    criteria = new SearchCriteria(new EventSearchCriteria(info.Expression, OriginKind.Group))
                                    {
                                        EventCriteria = { StrictMatch = info.Options.HasFlag(SearchOption.StrictMatch) }
                                    };
                                    break;
                            }

                            break;

                        case SearchKind.Templates:

                            criteria = new SearchCriteria(new TemplateSearchCriteria(info.Expression))
                            {
                                TemplateCriteria = { StrictMatch = info.Options.HasFlag(SearchOption.StrictMatch) }
                            };

                            break;

                        case SearchKind.Auditing:

                            criteria = new SearchCriteria(new AuditSearchCriteria(info.Expression))
                            {
                                AuditCriteria = { StrictMatch = info.Options.HasFlag(SearchOption.StrictMatch) }
                            };

                            break;

                        case SearchKind.Notifications:

                            criteria = new SearchCriteria(new NotificationSearchCriteria(info.Expression))
                            {
                                NotificationCriteria = { StrictMatch = info.Options.HasFlag(SearchOption.StrictMatch) }
                            };
                            break;
                    }

                    break;


                case SearchOption.Search:
                case SearchOption.Advanced:

                    // This path reads the options panel's current selections, not the fields of
                    // info.
                    criteria = Options.GetCriteria();

                    break;
            }

            // For event searches the origin is forced to agree with SearchFor, overriding whatever
            // the options panel held. For example, Groups with 1209 in Advanced mode ends with
            // Origin = Group. Any other SearchFor keeps the existing origin.
            if (info.SearchBy == 1209)
            {
                criteria.EventCriteria.Origin = info.SearchFor == SearchKind.Models
                    ? OriginKind.Model
                    : info.SearchFor == SearchKind.Groups
                    ? OriginKind.Group
                    : criteria.EventCriteria.Origin;
            }

            return criteria;
        }

        /// <summary>
        /// Applies info's mode to the options pane and panel under a wait cursor. Simple closes the
        /// pane and clears the panel. Search and Advanced load info.Criteria into the panel, or
        /// clear the panel when it is null.
        /// </summary>
        public void SetCriteria(SearchBarInfo info)
        {
            using (WaitCursor?cur = new WaitCursor())
            {
                _SearchMode = info.SearchMode;

                switch (info.SearchMode)
                {
                    case SearchOption.Simple:

                        HideOptions();
                        Options.ResetAll();

                        break;

                    // The Search and Advanced branches do the same work; the modes differ only in
                    // the value already stored in _SearchMode.
                    case SearchOption.Search:

                        if (info.Criteria != null)
                        {
                            Options.SetCriteria(info.Criteria.Clone());
                        }
                        else
                        {
                            Options.ResetAll();
                        }

                        // The pane is opened only while the bar is visible, so a hidden bar can
                        // have its criteria loaded without the pane appearing.
                        if (IsVisible)
                        {
                            ShowOptions();
                        }

                        break;

                    case SearchOption.Advanced:

                        if (info.Criteria != null)
                        {
                            Options.SetCriteria(info.Criteria.Clone());
                        }
                        else
                        {
                            Options.ResetAll();
                        }

                        if (IsVisible)
                        {
                            ShowOptions();
                        }

                        break;
                }
            }

            // Runs after the wait cursor is disposed, for every mode including values with no
            // branch above.
            Panes.RedrawPanes();
        }

        /// <summary>
        /// Pushes a whole SearchBarInfo into the controls. Order matters: SetSearchByList clears
        /// the Search By combo and resets its selection, so the wanted SearchBy item can only be
        /// selected after the list is rebuilt. SetCriteria then stores the mode again and updates
        /// the options pane.
        /// </summary>
        public void Synchronize(SearchBarInfo info)
        {
            _SearchMode = info.SearchMode;
            Expression = info.Expression;

            // SearchFor is selected by its numeric enum value, the same value SetSearchForList
            // stores as item data.
            SelectSearchForItem((Int32)info.SearchFor);
            SetSearchByList(info.SearchFor);
            SelectSearchByItem(info.SearchBy);
            SetCriteria(info);
        }

        /// <summary>
        /// Fills any combo with the modes allowed for a Search By id, with each item carrying the
        /// SearchOption value as its data.
        /// </summary>
        public void PopulateSearchModeList(ComboBox control, Int32 searchById, PopulateOption options = PopulateOption.None)
        {
            control.Populate(EnumSearchModeList(searchById), p => new ItemData(p.Key, p.Value), options);
        }

        /// <summary>
        /// The Default ids of every kind, plus 1209, offer all three modes. 1217 and 1229 omit
        /// Simple Search, which matches GetCriteria having no simple branch for them. Any other id
        /// yields nothing.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, int>> EnumSearchModeList(Int32 searchById)
        {
            switch (searchById)
            {
                case 708:
                case 1201:
                case 1203:
                case 1209:
                case 1560:
                case 1601:

                    yield return new KeyValuePair<string, Int32>("Simple Search", Convert.ToInt32(SearchOption.Simple));
                    yield return new KeyValuePair<string, Int32>("Criteria Search", Convert.ToInt32(SearchOption.Search));
                    yield return new KeyValuePair<string, Int32>("Custom Search", Convert.ToInt32(SearchOption.Advanced));
                    break;

                case 1217:
                case 1229:
                    yield return new KeyValuePair<string, Int32>("Criteria Search", Convert.ToInt32(SearchOption.Search));
                    yield return new KeyValuePair<string, Int32>("Custom Search", Convert.ToInt32(SearchOption.Advanced));
                    break;
            }
        }

        /// <summary>
        /// Yields the same id sets that SetSearchByList adds to the bar's own combo, but for any
        /// ComboBox, so the two lists have to be changed together.
        /// </summary>
        public void PopulateSearchByList(ComboBox control, SearchKind kind, PopulateOption options = PopulateOption.None)
        {
            control.Populate(EnumSearchByList(kind), p => new ItemData(p.Key, p.Value), options);
        }

        private static IEnumerable<KeyValuePair<string, Int32>> EnumSearchByList(SearchKind kind)
        {
            switch (kind)
            {
                case SearchKind.Models:

                    yield return new KeyValuePair<string, int>("Default", 1203);
                    yield return new KeyValuePair<string, int>("Events", 1209);
                    yield return new KeyValuePair<string, int>("Template Properties", 1217);
                    yield return new KeyValuePair<string, int>("View Properties", 1229);
                    break;

                case SearchKind.Groups:

                    yield return new KeyValuePair<string, Int32>("Default", 708);
                    yield return new KeyValuePair<string, Int32>("Events", 1209);
                    break;

                case SearchKind.Templates:

                    yield return new KeyValuePair<string, Int32>("Default", 1201);

                    break;
                case SearchKind.Auditing:
                    yield return new KeyValuePair<string, Int32>("Default", 1601);

                    break;

                case SearchKind.Notifications:
                    yield return new KeyValuePair<string, Int32>("Default", 1560);

                    break;
            }
        }

        public void PopulateSearchForList(ComboBox control, SearchKind kind, PopulateOption options = PopulateOption.None)
        {
            control.Populate(EnumSearchForList(kind), p => new ItemData(p.Key, p.Value), options);
        }

        /// <summary>
        /// Each kind is tested separately with HasFlag, so a combined kind yields several entries.
        /// They always come in the order Models, Groups, Templates, Auditing, Notifications,
        /// however kind was built.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, Int32>> EnumSearchForList(SearchKind kind)
        {
            if (kind.HasFlag(SearchKind.Models))
            {
                yield return new KeyValuePair<string, Int32>("Models", Convert.ToInt32(SearchKind.Models));
            }

            if (kind.HasFlag(SearchKind.Groups))
            {
                yield return new KeyValuePair<string, Int32>("Groups", Convert.ToInt32(SearchKind.Groups));
            }

            if (kind.HasFlag(SearchKind.Templates))
            {
                yield return new KeyValuePair<string, Int32>("Templates", Convert.ToInt32(SearchKind.Templates));
            }

            if (kind.HasFlag(SearchKind.Auditing))
            {
                yield return new KeyValuePair<string, Int32>("Auditing", Convert.ToInt32(SearchKind.Auditing));
            }

            if (kind.HasFlag(SearchKind.Notifications))
            {
                yield return new KeyValuePair<string, Int32>("Notifications", Convert.ToInt32(SearchKind.Notifications));
            }
        }

        /// <summary>
        /// Rebuilds the bar's own Search By combo for one kind, and does nothing when the bar has
        /// no menus. Named kinds get fixed ids. Any other kind is looked up in SearchContexts by
        /// its numeric value and adds one Default entry if a context is found; otherwise the combo
        /// stays empty.
        /// </summary>
        public void SetSearchByList(SearchKind kind)
        {
            if (!HasMenus)
            {
                return;
            }

            SearchBy.Clear();

            switch (kind)
            {
                case SearchKind.Models:

                    SearchBy.AddItemEx("Default", 1203);
                    SearchBy.AddItemEx("Events", 1209);
                    SearchBy.AddItemEx("Template Properties", 1217);
                    SearchBy.AddItemEx("View Properties", 1229);

                    break;

                case SearchKind.Groups:

                    SearchBy.AddItemEx("Default", 708);
                    SearchBy.AddItemEx("Events", 1209);

                    break;

                case SearchKind.Templates:

                    SearchBy.AddItemEx("Default", 1201);

                    break;
                case SearchKind.Auditing:
                    SearchBy.AddItemEx("Default", 1601);

                    break;

                case SearchKind.Notifications:
                    SearchBy.AddItemEx("Default", 1560);

                    break;

                default:
                    IdeSearchContext? context = SearchContexts.Find((Int32)kind);
                    if (context != null)
                    {
                        SearchBy.AddItemEx("Default", context.Id);
                    }

                    break;
            }

            // A selection is set only when something was added, using index 1, the same index
            // SetSearchForList uses.
            if (SearchBy.ListCount > 0)
            {
                SearchBy.ListIndex = 1;
            }
        }

        /// <summary>
        /// Uses only info.SearchFor; SearchBy and the other fields are ignored.
        /// </summary>
        public void SetSearchByList(SearchBarInfo info)
        {
            SetSearchByList(info.SearchFor);
        }

        /// <summary>
        /// Rebuilds the Search For combo from the flags in kind, then rebuilds Search By for the
        /// selected entry, so callers need no second call. When no flag matched, Search By is
        /// rebuilt for SearchKind.None.
        /// </summary>
        public void SetSearchForList(SearchKind kind)
        {
            if (!HasMenus)
            {
                return;
            }

            SearchFor.Clear();

            if (kind.HasFlag(SearchKind.Models))
            {
                SearchFor.AddItemEx("Models", (Int32)SearchKind.Models);
            }

            if (kind.HasFlag(SearchKind.Groups))
            {
                SearchFor.AddItemEx("Groups", (Int32)SearchKind.Groups);
            }

            if (kind.HasFlag(SearchKind.Templates))
            {
                SearchFor.AddItemEx("Templates", (Int32)SearchKind.Templates);
            }

            if (kind.HasFlag(SearchKind.Auditing))
            {
                SearchFor.AddItemEx("Auditing", (Int32)SearchKind.Auditing);
            }

            if (kind.HasFlag(SearchKind.Notifications))
            {
                SearchFor.AddItemEx("Notifications", (Int32)SearchKind.Notifications);
            }

            if (SearchFor.ListCount > 0)
            {
                SearchFor.ListIndex = 1;
                // The selected item's data is the SearchKind value stored above, cast back to
                // choose the Search By list.
                SetSearchByList((SearchKind)SearchFor.get_ItemData(SearchFor.ListIndex));
            }
            else
            {
                SetSearchByList(SearchKind.None);
            }
        }

        /// <summary>
        /// Refreshes the options panel only when one is attached, so it does nothing after
        /// Uninitialize.
        /// </summary>
        public void Refresh()
        {
            if (HasOptions)
            {
                _Options.Refresh();
            }
        }

        /// <summary>
        /// Clears the options panel's selection before the bar's text.
        /// </summary>
        public override void ResetSelection()
        {
            ResetOptions();
            ResetText();
        }

        public void ResetOptions()
        {
            if (HasOptions)
            {
                Options.ResetSelection();
            }
        }

        /// <summary>
        /// Returns the bar to Simple mode, sets menu actions 965, 967 and 968 to fixed states,
        /// closes the options pane, clears the options selection and rebuilds Search By for Models.
        /// base.Reset runs last, after this class's own state is in place.
        /// </summary>
        public override void Reset()
        {
            _SearchMode = SearchOption.Simple;

            if (HasMenus)
            {
                Menus.SetActionState(965, IdeCmdActionState.Visible, IdeCmdActionState.None);
                Menus.SetActionState(967, IdeCmdActionState.Visible, IdeCmdActionState.Enabled);
                Menus.SetActionState(968, IdeCmdActionState.Visible, IdeCmdActionState.Enabled);
            }

            HideOptions();
            ResetOptions();
            SetSearchByList(SearchKind.Models);

            base.Reset();
        }

        /// <summary>
        /// Closes the search pane only if it is open. It does nothing without panes, so repeated
        /// calls have no further effect.
        /// </summary>
        public void HideOptions()
        {
            if (!HasPanes)
            {
                return;
            }

            if (!Panes.IsPaneClosed(SearchPane.Id))
            {
                Panes.ClosePane(SearchPane.Id);
            }
        }

        /// <summary>
        /// Opens the pane only when it is currently closed, and does nothing without panes.
        /// </summary>
        public void ShowOptions()
        {
            if (!HasPanes)
            {
                return;
            }

            if (Panes.IsPaneClosed(SearchPane.Id))
            {
                Panes.ShowPane(SearchPane.Id);
            }
        }

        /// <summary>
        /// False whenever panes are missing, so callers need no separate HasPanes check.
        /// </summary>
        public bool IsOptionsVisible => HasPanes && !Panes.IsPaneClosed(SearchPane.Id);

        public Pane SearchPane => _SearchPane;

        /// <summary>
        /// Requires both the host and the pane: the constructor sets both, and Uninitialize clears
        /// both.
        /// </summary>
        protected bool HasPanes => _Panes != null && _SearchPane != null;

        protected IdePanes Panes => _Panes;

        public SearchOption SearchMode => _SearchMode;

        public SearchOptions Options => _Options;

        protected bool HasOptions => _Options != null;

        /// <summary>
        /// Drops the options panel, pane and panes host. HasOptions and HasPanes then turn false,
        /// and Refresh, ResetOptions, HideOptions and ShowOptions do nothing. base.Uninitialize
        /// runs last.
        /// </summary>
        protected void Uninitialize()
        {
            _Options = null;
            _SearchPane = null;
            _Panes = null;
            base.Uninitialize();
        }

        /// <summary>
        /// panes must not be null, because its SearchPane is read here. options is stored as given.
        /// </summary>
        protected IdeSearchBarExt(IdeMenusExt menus, IdePanesExt panes, SearchOptions options) : base(menus)
        {
            _Options = options;
            _Panes = panes;
            _SearchPane = _Panes.SearchPane;
        }
    }
}
