/*
 * Mutable value carrying one search-bar state between callers and IdeSearchBarExt: what to search
 * for, the numeric Search By id, the mode, the typed expression or prepared criteria, and an
 * options flag set read for StrictMatch. Each constructor starts from a zeroed value and fills
 * only the fields it takes. Reset clears most fields back. Because it is a struct, it is copied on
 * assignment and when passed by value, so setting a property on a copy leaves the original
 * unchanged.
 */
namespace ObteTo.Gdm.Extensibility
{
    using System;
    using ObteTo.Gdm;
    using ObteTo.Gdm.API;

    public struct SearchBarInfo
    {
        private SearchKind _SearchFor;

        private Int32 _SearchBy;
        private string? _Expression;
        private SearchCriteria? _Criteria;

        private SearchOption _SearchMode;

        /// <summary>
        /// A flag set, not a mode: GetNewCriteria and GetCriteria test it with
        /// HasFlag(SearchOption.StrictMatch).
        /// </summary>
        private SearchOption _Options;

        private string? _Name;
        private Boolean _Status;

        private object? _Tag;

        public bool Status
        {
            get => _Status;
            set => _Status = value;
        }

        public string? Name
        {
            get => _Name;
            set => _Name = value;
        }

        public SearchOption SearchMode
        {
            get => _SearchMode;
            set => _SearchMode = value;
        }

        public SearchOption Options
        {
            get => _Options;
            set => _Options = value;
        }

        public SearchCriteria? Criteria
        {
            get => _Criteria;
            set => _Criteria = value;
        }

        public string? Expression
        {
            get => _Expression;
            set => _Expression = value;
        }

        public Int32 SearchBy
        {
            get => _SearchBy;
            set => _SearchBy = value;
        }

        public SearchKind SearchFor
        {
            get => _SearchFor;
            set => _SearchFor = value;
        }

        public object? Tag
        {
            get => _Tag;
            set => _Tag = value;
        }

        /// <summary>
        /// Unlike a zeroed value, Reset sets Options to SearchOption.All. Tag is left unchanged.
        /// </summary>
        public void Reset()
        {
            SearchMode = SearchOption.None;
            SearchFor = SearchKind.None;
            SearchBy = 0;
            Expression = null;
            Criteria = null;
            Name = null;
            Status = false;
            Options = SearchOption.All;
        }

        public SearchBarInfo(SearchKind searchFor, Int32 searchBy)
        {
            // Assigning a zeroed value first gives every field a definite value, which a struct
            // constructor needs before it may call property setters on this. Fields not set below
            // keep their defaults, so Options starts at its default value rather than All.
            this = new SearchBarInfo();
            SearchFor = searchFor;
            SearchBy = searchBy;
        }

        public SearchBarInfo(SearchKind searchFor, Int32 searchBy, SearchOption searchMode)
        {
            this = new SearchBarInfo();
            SearchFor = searchFor;
            SearchBy = searchBy;
            SearchMode = searchMode;
        }

        public SearchBarInfo(SearchKind searchFor, Int32 searchBy, SearchOption searchMode, string? expression)
        {
            this = new SearchBarInfo();
            SearchFor = searchFor;
            SearchBy = searchBy;
            SearchMode = searchMode;
            Expression = expression;
        }

        public SearchBarInfo(SearchKind searchFor, Int32 searchBy, SearchOption searchMode, SearchCriteria? criteria)
        {
            this = new SearchBarInfo();
            SearchFor = searchFor;
            SearchBy = searchBy;
            SearchMode = searchMode;
            Criteria = criteria;
        }
    }
}
