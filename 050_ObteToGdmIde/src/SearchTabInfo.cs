/*
 * Describes an IDE tab for search results, adding search settings to the base tab data.
 * SearchMode, SearchBy and SearchFor all read and write through one stored SearchBarInfo. Each
 * constructor fills a default and chains down until the last one calls the base and stores the
 * settings.
 */
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.Ide
{
    internal class SearchTabInfo : IdeTabInfo
    {
        /// <summary>
        /// Backing store for the three search properties; it is set only in the most specific
        /// constructor.
        /// </summary>
        private SearchBarInfo _SearchInfo;
                
        public SearchOption SearchMode
        {
            get
            {
                return _SearchInfo.SearchMode;
            }
            set
            {
                _SearchInfo.SearchMode = value;
            }
        }

        public int SearchBy
        {
            get
            {
                return _SearchInfo.SearchBy;
            }
            set
            {
                _SearchInfo.SearchBy = value;
            }
        }

        public ObteTo.Gdm.API.SearchKind SearchFor
        {
            get
            {
                return _SearchInfo.SearchFor;
            }
            set
            {
                _SearchInfo.SearchFor = value;
            }
        }

        public SearchBarInfo SearchInfo
        {
            get
            {
                return _SearchInfo;
            }
        }

        public static string DefaultName
        {
            get { return "Search Results"; }
        }

        public SearchTabInfo()
            : this(DefaultName)
        { }

        /// <summary>
        /// Defaults to the Isin kind, the value 1203 for SearchBy, full-text search and no tab
        /// options.
        /// </summary>
        public SearchTabInfo(string name)
            : this(name, ObteTo.Gdm.API.SearchKind.Isin, 1203)
        { }

        public SearchTabInfo(string name, ObteTo.Gdm.API.SearchKind searchFor, int searchBy)
            : this(name, searchFor, searchBy, SearchOption.FullTextSearch, IdeTabOption.None)
        { }

        /// <summary>
        /// Leaves the description null and builds a fresh SearchBarInfo from the three search
        /// values.
        /// </summary>
        public SearchTabInfo(string name, ObteTo.Gdm.API.SearchKind searchFor, int searchBy, SearchOption searchMode, IdeTabOption options)
            : this(name, null, new SearchBarInfo(searchFor, searchBy, searchMode), options)
        { }

        /// <summary>
        /// The accessors dereference the stored value, so a null searchBarInfo makes them throw.
        /// </summary>
        public SearchTabInfo(string name, string description, SearchBarInfo searchBarInfo, IdeTabOption options)
            : base(name, description, options)
        {
            _SearchInfo = searchBarInfo;
        }
    }
}
