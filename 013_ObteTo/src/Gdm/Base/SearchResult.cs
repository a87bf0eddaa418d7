using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace ObteTo.Gdm.Base
{
    // Summary:
    //     Represents database search results.
    [ComVisible(false)]
    public class SearchResult<T> where T : new()
    {
        #region Instance Fields

        private readonly T _Result;

        private readonly Int32 _TotalSize;

        private Object _Tag;

        #endregion

        #region Static Methods

        // Summary:
        //     Returns the search result.
        //
        // Parameters:
        //   count:
        //     The delegate to get the total entries.
        //
        //   result:
        //     The delegate to get the entries for a page.
        //
        //   status:
        //     true to get the total entries; otherwise, false.
        //
        // Returns:
        //     The search result.
        public static SearchResult<T> Execute(Func<Int32> count, Func<T> result, Boolean status)
        {
            // When no count is requested, only the page query runs and TotalSize stays 0.
            if (!status)
            {
                return new SearchResult<T>(result());
            }

            // The count query and the page query run in parallel on pool threads, so both
            // delegates must be safe to call concurrently. If either throws, WaitAll raises an
            // AggregateException.
            var tasks = new Task<Object>[]
            {
                Task.Run<Object>(() => count()),
                Task.Run<Object>(() => result())
            };

            Task.WaitAll(tasks);

            // The index order matters: slot 0 holds the count and slot 1 holds the page.
            return new SearchResult<T>((T)tasks[1].Result, (Int32)tasks[0].Result);
        }
        #endregion

        #region Instance Members

        // Summary:
        //     Gets the result collection.
        //
        // Returns:
        //     The result collection.
        public T Result
        {
            get { return _Result; }
        }

        // Summary:
        //     Gets the total entries.
        //
        // Returns:
        //     The total entries.
        public Int32 TotalSize
        {
            get { return _TotalSize; }
        }

        // Summary:
        //     Gets a flag indicating whether the search result has entries.
        //
        // Returns:
        //     true if the result has entries; otherwise, false.
        public Boolean HasResult
        {
            get
            {
                // Collections count as having entries only when they are non-empty. Any other
                // non-null value counts as a result.
                var collection = _Result as ICollection;

                if (collection != null)
                {
                    return collection.Count > 0;
                }

                return _Result != null;
            }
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
        //     Represents database search results.
        public SearchResult()
            : this(Activator.CreateInstance<T>())
        {

        }
        // Summary:
        //     Represents database search results.
        // Parameters:
        //   result:
        //     The search result.
        public SearchResult(T result)
            : this(result, 0)
        {

        }
        // Summary:
        //     Represents database search results.
        // Parameters:
        //   result:
        //     The search result.
        //
        //   totalSize:
        //     The total entries.
        public SearchResult(T result, Int32 totalSize)
        {
            _Result = result;
            _TotalSize = totalSize;
        }
        #endregion
    }
}
