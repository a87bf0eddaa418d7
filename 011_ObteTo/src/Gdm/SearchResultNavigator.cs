/*
 * Tracks where a user is in a paged search result: either one current page or a FromPage-ToPage
 * range, with the page count found by ceiling division of TotalSize by PageSize. The constructors
 * or SetInfo set the totals first. The Move methods and both SetPage overloads then change
 * position, and SetPage(int) leaves range mode, so moving turns a range back into one page.
 * SetPage(string) parses typed page text into a page, a clamped range or all pages. A Stopwatch
 * times the search for GetResultsText, and GetPageInfo copies the position into a
 * SearchResultPageInfo.
 */
using System;
using System.Diagnostics;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm
{

    /// <summary>
    /// Because this is a struct, copies get their own page fields but share one Stopwatch reference
    /// once _Timer exists, so timing one copy also runs the other's stopwatch.
    /// </summary>
    public struct SearchResultNavigator : ISearchResultNavigator, ISearchResultPageInfo
    {

        private int _CurrentPage;
        private int _PageSize;
        private int _TotalPages;
        private int _TotalSize;
        private int _FromPage;
        private int _ToPage;
        private bool _IsRange;
        /// <summary>
        /// StartTimer and ResetTimer set this to TimeSpan.MinValue until StopTimer stores the
        /// elapsed time; GetResultsText adds timing only when IsMinOrMax is false.
        /// </summary>
        private TimeSpan _Time;
        private Stopwatch _Timer;

        public const string AllowedInput = "0123456789-AaLl";

        public bool IsRange { get { return _IsRange; } }

        public string PageText
        {
            get { return _IsRange ? string.Format("{0}-{1}", _FromPage, _ToPage) : Convert.ToString(_CurrentPage); }
        }

        public int FromPage { get { return _FromPage; } set { _FromPage = value; } }
        public int ToPage { get { return _ToPage; } set { _ToPage = value; } }
        
        public int CurrentPage { get { return _CurrentPage; } set { _CurrentPage = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }

        public bool HasPages { get { return _TotalPages > 1; } }
        public int TotalPages { get { return _TotalPages; } set { _TotalPages = value; } }
        public int TotalSize { get { return _TotalSize; } set { _TotalSize = value; } }
        public TimeSpan Time { get { return _Time; } set { _Time = value; } }

        public bool IsAll { get { return _IsRange && _FromPage == 1 && _ToPage == _TotalPages; } }
        /// <summary>
        /// With no results, CurrentPage and TotalPages are both 0, so IsFirst and IsLast are both
        /// true and MoveNext and MovePrevious do nothing.
        /// </summary>
        public bool IsFirst { get { return CurrentPage <= 1; } }
        public bool IsLast { get { return CurrentPage >= TotalPages; } }

        public void MoveFirst()
        {
            SetPage(1);
        }
        public void MoveLast()
        {
            SetPage(TotalPages);
        }
        public void MoveNext()
        {
            if (IsLast)
            {
                return;
            }
            SetPage(CurrentPage + 1);
        }
        public void MovePrevious()
        {
            if (IsFirst)
            {
                return;
            }
            SetPage(CurrentPage - 1);
        }
        public bool MoveTo(int page)
        {
            return SetPage(page);
        }

        public void StartTimer()
        {
            if (_Timer == null)
            {
                _Timer = new Stopwatch();
            }
            else
            {
                _Timer.Stop();
                _Timer.Reset();
            }
            _Time = TimeSpan.MinValue;
            _Timer.Start();
        }
        /// <summary>
        /// Continues without zeroing, so Elapsed adds up across StopTimer/ResumeTimer pairs; if
        /// there is no stopwatch yet, it starts a fresh one.
        /// </summary>
        public void ResumeTimer()
        {
            if (_Timer == null)
            {
                StartTimer();
                return;
            }
            _Timer?.Start();
        }
        public void StopTimer()
        {
            if (_Timer == null)
            {
                return;
            }

            _Timer.Stop();
            _Time = _Timer.Elapsed;
        }
        public void ResetTimer()
        {
            _Timer = null;
            _Time = TimeSpan.MinValue;
        }
        /// <summary>
        /// With one page or none, this returns false and changes nothing; otherwise it builds the
        /// text "1-N" and sends it through the range parser.
        /// </summary>
        public bool SetAllPages()
        {
            return HasPages && SetPage(string.Format("1-{0}", TotalPages));
        }
        /// <summary>
        /// In range mode any call leaves the range and returns true, and it takes the page only
        /// when it lies in 1..TotalPages. Outside range mode it returns false for the current page
        /// or an out-of-range page, so false means nothing changed.
        /// </summary>
        public bool SetPage(int page)
        {
            if (_IsRange)
            {
                if (page > 0 && page <= TotalPages)
                {
                    CurrentPage = page;
                }
                ResetRange();
                return true;
            }

            if (page == CurrentPage || page < 1 || page > TotalPages)
            {
                return false;
            }

            CurrentPage = page;
            return true;
        }
        public bool SetPage(string page)
        {
            page = Strings.Trim(page);
            if (Information.IsNumeric(page) && Strings.InStr(page, "-", false) == 0)
            {
                return SetPage(page.ParseInteger());
            }
            // "ALL" in any letter case selects every page even when there is only one, unlike
            // SetAllPages, which checks HasPages first.
            if (string.Compare(page, "ALL", StringComparison.OrdinalIgnoreCase) == 0)
            {
                _FromPage = 1;
                _ToPage = TotalPages;
                _IsRange = true;
                return true;
            }
            var pages = Strings.Split(page, "-", StringSplitOptions.None);
            for (int i = 0; i < pages.Length; i++)
            {
                pages[i] = Strings.Trim(pages[i]);
            }
            // Text with no second part asks for CurrentPage again: outside range mode that returns
            // false, and inside it the range is dropped and true is returned.
            if (pages.Length < 2)
            {
                return SetPage(CurrentPage);
            }
            if (Information.IsNumeric(pages[0]) && Information.IsNumeric(pages[1]))
            {
                int fp, tp;
                if (pages[0].ParseInteger() > pages[1].ParseInteger())
                {
                    fp = pages[1].ParseInteger();
                    tp = pages[0].ParseInteger();
                }
                else
                {
                    fp = pages[0].ParseInteger();
                    tp = pages[1].ParseInteger();
                }

                // fp is forced into 1..TotalPages before tp is capped and then raised to fp. With
                // 5 pages, "9-3" becomes 3-5, and "0-1" becomes 1-1.
                if (fp < 1)
                {
                    fp = 1;
                }
                if (fp > TotalPages)
                {
                    fp = TotalPages;
                }
                if (tp > TotalPages)
                {
                    tp = TotalPages;
                }
                if (tp < fp)
                {
                    tp = fp;
                }
                // A range that shrinks to one page is stored as a single page instead.
                if (fp == tp)
                {
                    return SetPage(fp);
                }
                _FromPage = fp;
                _ToPage = tp;
                _IsRange = true;
                return true;
            }
            if (Information.IsNumeric(pages[0]))
            {
                return SetPage(int.Parse(pages[0]));
            }
            // Any other split text, such as "x-2", falls back to all pages.
            _FromPage = 1;
            _ToPage = TotalPages;
            _IsRange = true;
            return true;
        }

        /// <summary>
        /// size is the number of rows actually shown. Example: PageSize 20, CurrentPage 3, size 15
        /// and TotalSize 55 give "41-55 of 55 results".
        /// </summary>
        public string GetResultsText(int size)
        {
            string text = "{0}-{1} of {2} results";
            if (!_IsRange && CurrentPage > 0 && TotalSize > 0)
            {
                if (CurrentPage == 1)
                {
                    text = string.Format(text, 1, size, TotalSize);
                }
                else
                {
                    int start = (CurrentPage - 1) * PageSize;
                    text = string.Format(text, start + 1, start + size, TotalSize);
                }
            }
            else if (_IsRange)
            {
                if (FromPage == 1)
                {
                    text = string.Format(text, 1, size, TotalSize);
                }
                else
                {
                    int start = (FromPage - 1) * PageSize;
                    text = string.Format(text, start + 1, start + size, TotalSize);
                }
            }
            else
            {
                text = string.Format(text, 0, 0, 0);
            }
            if (!Time.IsMinOrMax())
            {
                // Only the Minutes, Seconds and Milliseconds parts of the TimeSpan are shown, so
                // hours are dropped.
                text = string.Format("{0} ({1}:{2}:{3})", text, Time.Minutes, Time.Seconds, Time.Milliseconds);
            }
            return text;
        }
        public SearchResultPageInfo GetPageInfo()
        {
            // A single page is passed as a one-page range; the SearchResultPageInfo constructor
            // works out TotalPages again and clamps the bounds.
            return !_IsRange
                ? new SearchResultPageInfo(_PageSize, _TotalSize, _CurrentPage, _CurrentPage, _Time)
                : new SearchResultPageInfo(_PageSize, _TotalSize, _FromPage, _ToPage, _Time);
        }

        public void Reset()
        {
            ResetRange();
            _CurrentPage = 0;
            _TotalPages = 0;
            _TotalSize = 0;
        }
        public void ResetRange()
        {
            _FromPage = 0;
            _ToPage = 0;
            _IsRange = false;
        }

        /// <summary>
        /// Works out TotalPages again for a new page size from the current TotalSize and leaves
        /// CurrentPage where it is. With no results, TotalPages is not changed. pageSize is the
        /// divisor, so it must be positive whenever TotalSize is.
        /// </summary>
        public void SetInfo(int pageSize)
        {
            PageSize = pageSize;
            if (TotalSize < 1)
            {
                return;
            }

            // Ceiling division: 55 results at 20 per page give 2, plus 1 for the remainder, so 3
            // pages.
            TotalPages = TotalSize/PageSize;
            if (TotalSize%PageSize > 0)
            {
                TotalPages++;
            }
        } 
        /// <summary>
        /// Starts over: Reset clears any range, and CurrentPage becomes 1 only when totalSize is
        /// positive; otherwise the page count and page stay 0.
        /// </summary>
        public void SetInfo(int pageSize, int totalSize)
        {
            Reset();
            PageSize = pageSize;
            TotalSize = totalSize;

            if (TotalSize < 1)
            {
                return;
            }

            TotalPages = TotalSize/PageSize;
            if (TotalSize%PageSize > 0)
            {
                TotalPages++;
            }
            CurrentPage = 1;
        }

        public SearchResultNavigator(int pageSize)
            : this()
        {
            SetInfo(pageSize);
        }
        public SearchResultNavigator(int pageSize, int totalSize)
            : this()
        {
            SetInfo(pageSize, totalSize);
        }
    }
}
