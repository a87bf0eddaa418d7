using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
    // Summary:
    //     Represents database search criteria.
    [ComVisible(false)]
    public class SearchCriteria<T>
    {
        private readonly T _Criteria;

        /// <summary>
        /// Page numbering starts at 1 when the default constructor is used, with 100 entries per
        /// page.
        /// </summary>
        private readonly Int32 _Page;

        private readonly Int32 _PageSize;

        /// <summary>
        /// When true, the search runs a second query for the total entry count alongside the page
        /// query.
        /// </summary>
        private readonly Boolean _FetchSize;

        private Object _Tag;

        // Summary:
        //     Gets the search criteria.
        //
        // Returns:
        //     The search criteria.
        public T Criteria
        {
            get { return _Criteria; }
        }

        // Summary:
        //     Gets the start page index.
        //
        // Returns:
        //     The start page index.
        public Int32 Page
        {
            get { return _Page; }
        }

        // Summary:
        //     Gets the page size.
        //
        // Returns:
        //     The page size.
        public Int32 PageSize
        {
            get { return _PageSize; }
        }

        // Summary:
        //     Gets a flag to fetch the search result size.
        //
        // Returns:
        //     true to fetch the search result size; otherwise, false. Default is false.
        public Boolean FetchSize
        {
            get { return _FetchSize; }
        }

        // Summary:
        //     Gets a flag indicating whether the search criteria has a value.
        //
        // Returns:
        //     true if the criteria has a value; otherwise, false.
        public Boolean HasCriteria
        {
            // For a value type T this is always true, because a boxed struct is never null.
            get { return _Criteria != null; }
        }

        // Summary:
        //     Gets and sets the arbitrary object tag.
        //
        // Returns:
        //     An arbitrary object tag.
        public Object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        // Summary:
        //     Represents database search criteria.
        public SearchCriteria()
            : this(1, 100)
        {

        }
        // Summary:
        //     Represents database search criteria.
        // Parameters:
        //   page:
        //     The start page index.
        //
        //   pageSize:
        //     The start page size.
        public SearchCriteria(Int32 page, Int32 pageSize)
            : this(page, pageSize, false)
        {

        }
        // Summary:
        //     Represents database search criteria.
        // Parameters:
        //   page:
        //     The start page index.
        //
        //   pageSize:
        //     The start page size.
        //
        //   fetchSize:
        //     true to fetch the search result size; otherwise, false.
        public SearchCriteria(Int32 page, Int32 pageSize, Boolean fetchSize)
            : this(Activator.CreateInstance<T>(), page, pageSize, fetchSize)
        {

        }
        // Summary:
        //     Represents database search criteria.
        // Parameters:
        //   criteria:
        //     The search criteria.
        //
        //   page:
        //     The start page index.
        //
        //   pageSize:
        //     The start page size.
        public SearchCriteria(T criteria, Int32 page, Int32 pageSize)
            : this(criteria, page, pageSize, false)
        {

        }
        // Summary:
        //     Represents database search criteria.
        // Parameters:
        //   criteria:
        //     The search criteria.
        //
        //   page:
        //     The start page index.
        //
        //   pageSize:
        //     The start page size.
        //
        //   fetchSize:
        //     true to fetch the search result size; otherwise, false.
        public SearchCriteria(T criteria, Int32 page, Int32 pageSize, Boolean fetchSize)
        {
            _Criteria = criteria;
            _Page = page;
            _PageSize = pageSize;
            _FetchSize = fetchSize;
        }
    }
}
