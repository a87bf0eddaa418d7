/*
 * Describes a page or page range of a search result as plain numbers: page size, result count,
 * derived page count, From/To pages and elapsed time. Every constructor and SetInfo overload ends
 * in SetInfo(pageSize, totalSize, time), which resets the fields, finds TotalPages by ceiling
 * division and points at page 1. The range overloads then call SetPageRange, which clamps through
 * Validate.
 */
using System;

namespace ObteTo.Gdm
{
    public struct SearchResultPageInfo : ISearchResultPageInfo
    {
        private int _FromPage;
        private int _ToPage;
        private int _PageSize;
        private int _TotalPages;
        private int _TotalSize;
        private TimeSpan _Time;

        public int FromPage { get { return _FromPage; } set { _FromPage = value; } }
        public int ToPage { get { return _ToPage; } set { _ToPage = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
        public int TotalPages { get { return _TotalPages; } set { _TotalPages = value; } }
        public int TotalSize { get { return _TotalSize; } set { _TotalSize = value; } }
        public TimeSpan Time { get { return _Time; } set { _Time = value; } }

        public void Reset()
        {
            _FromPage = 0;
            _ToPage = 0;
            _TotalPages = 0;
            _TotalSize = 0;
            _PageSize = 0;
            _Time = TimeSpan.MinValue;
        }
        /// <summary>
        /// Does nothing when there are no pages, so with totalSize 0 the requested bounds are kept
        /// as given. Otherwise it raises FromPage to at least 1, caps ToPage at TotalPages and
        /// raises ToPage to FromPage; with 5 pages, 0-9 becomes 1-5.
        /// </summary>
        public void Validate()
        {
            if (_TotalPages < 1)
            {
                return;
            }

            if (_FromPage < 1)
            {
                _FromPage = 1;
            }
            if (_ToPage > _TotalPages)
            {
                _ToPage = _TotalPages;
            }
            if (_ToPage < _FromPage)
            {
                _ToPage = _FromPage;
            }
        }

        public void SetInfo(int pageSize, int totalSize)
        {
            SetInfo(pageSize, totalSize, TimeSpan.MinValue);
        }
        /// <summary>
        /// pageSize is the divisor once totalSize is positive. Example: 55 results at 20 per page
        /// give 3 pages and the range 1-1.
        /// </summary>
        public void SetInfo(int pageSize, int totalSize, TimeSpan time)
        {
            Reset();
            PageSize = pageSize;
            TotalSize = totalSize;
            Time = time;

            if (TotalSize < 1)
            {
                return;
            }

            TotalPages = TotalSize/PageSize;
            if (TotalSize%PageSize > 0)
            {
                TotalPages++;
            }
            FromPage = 1;
            ToPage = FromPage;
        }
        /// <summary>
        /// Copies page size, total, range and time, but not TotalPages, which is worked out again
        /// from the copied values.
        /// </summary>
        public void SetInfo(ISearchResultPageInfo info)
        {
            SetInfo(info.PageSize, info.TotalSize, info.FromPage, info.ToPage, info.Time);
        }

        public void SetInfo(int pageSize, int totalSize, int fromPage, int toPage)
        {
            SetInfo(pageSize, totalSize, fromPage, toPage, TimeSpan.MinValue);
        }
        /// <summary>
        /// SetInfo sets the range to 1-1 first, so the requested range has to be applied after it.
        /// </summary>
        public void SetInfo(int pageSize, int totalSize, int fromPage, int toPage, TimeSpan time)
        {
            SetInfo(pageSize, totalSize, time);
            SetPageRange(fromPage, toPage);
        }

        /// <summary>
        /// Bounds are not swapped: Validate raises ToPage to FromPage, so 4-2 with 5 pages becomes
        /// 4-4.
        /// </summary>
        public void SetPageRange(int fromPage, int toPage)
        {
            FromPage = fromPage;
            ToPage = toPage;
            Validate();
        }

        public SearchResultPageInfo(ISearchResultPageInfo info)
            : this()
        {
            SetInfo(info);
        }
        public SearchResultPageInfo(int pageSize, int totalSize)
            : this(pageSize, totalSize, TimeSpan.MinValue)
        {
        }
        public SearchResultPageInfo(int pageSize, int totalSize, TimeSpan time)
            : this()
        {
            SetInfo(pageSize, totalSize, time);
        }

        public SearchResultPageInfo(int pageSize, int totalSize, int fromPage, int toPage)
            : this(pageSize, totalSize, fromPage, toPage, TimeSpan.MinValue)
        {
        }
        public SearchResultPageInfo(int pageSize, int totalSize, int fromPage, int toPage, TimeSpan time)
            : this()
        {
            SetInfo(pageSize, totalSize, fromPage, toPage, time);
        }
    }
}
