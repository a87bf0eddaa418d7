/*
 * Binds an IdeErrorList to a fixed category and key plus a changeable source, so callers add and
 * query entries without repeating them. Each Add and AddRange overload returns silently when no
 * list was given; otherwise it forwards to the list with _Key. Overloads without source or
 * category parameters fill in the stored _Source and _Category. The Has... queries all reduce to
 * HasItems, which asks per key when a key is set and asks the whole list otherwise, and Clear
 * follows the same key rule.
 */
using System;
using System.Collections.Generic;

using ObteTo.Gdm.Controls;


namespace ObteTo.Gdm.Extensibility
{
    [CLSCompliant(false)]
    public struct ErrorListContext
    {
        private readonly IdeErrorList _ErrorList;
        private readonly string _Category;
        private readonly string _Key;
        private string _Source;

        /// <summary>
        /// Uses the stored _Source and _Category. The string-source overloads below replace only
        /// the source, while the category stays the stored one except in the overloads that take it
        /// explicitly.
        /// </summary>
        public void Add(string description, ErrorKind kind = ErrorKind.Error)
        {
            if (_ErrorList == null)
                return;

            _ErrorList.Add(_Key, description, _Source, _Category, kind);
        }

        public void Add(string description, int line, int column, ErrorKind kind = ErrorKind.Error)
        {
            if (_ErrorList == null)
                return;

            _ErrorList.Add(_Key, description, line, column, _Source, _Category, kind);
        }

        public void Add(Exception exception, ErrorKind kind = ErrorKind.Exception)
        {
            if (_ErrorList == null)
                return;

            _ErrorList.Add(_Key, exception, _Source, _Category, kind);
        }

        public void Add(Exception exception, int line, int column, ErrorKind kind = ErrorKind.Exception)
        {
            if (_ErrorList == null)
                return;

            _ErrorList.Add(_Key, exception, line, column, _Source, _Category, kind);
        }

        public void Add(string description, string source, ErrorKind kind = ErrorKind.Error)
        {
            if (_ErrorList == null)
                return;

            _ErrorList.Add(_Key, description, source, _Category, kind);
        }

        public void Add(string description, int line, int column, string source, ErrorKind kind = ErrorKind.Error)
        {
            if (_ErrorList == null)
                return;

            _ErrorList.Add(_Key, description, line, column, source, _Category, kind);
        }

        public void Add(Exception exception, string source, ErrorKind kind = ErrorKind.Exception)
        {
            if (_ErrorList == null)
                return;

            _ErrorList.Add(_Key, exception, source, _Category, kind);
        }

        public void Add(Exception exception, int line, int column, string source, ErrorKind kind = ErrorKind.Exception)
        {
            if (_ErrorList == null)
                return;

            _ErrorList.Add(_Key, exception, line, column, source, _Category, kind);
        }

        public void AddRange(IEnumerable<Exception> exceptions, ErrorKind kind = ErrorKind.Exception)
        {
            if (_ErrorList == null)
                return;

            _ErrorList.AddRange(_Key, exceptions, _Source, _Category, kind);
        }

        /// <summary>
        /// The category given here overrides the stored _Category for this call only.
        /// </summary>
        public void AddRange(IEnumerable<Exception> exceptions, string source, string category, ErrorKind kind = ErrorKind.Exception)
        {
            if (_ErrorList == null)
                return;

            _ErrorList.AddRange(_Key, exceptions, source, category, kind);
        }

        public void AddRange(IEnumerable<string> descriptions, ErrorKind kind = ErrorKind.Exception)
        {
            if (_ErrorList == null)
                return;

            _ErrorList.AddRange(_Key, descriptions, _Source, _Category, kind);
        }

        public void AddRange(IEnumerable<string> descriptions, string source, string category, ErrorKind kind = ErrorKind.Exception)
        {
            if (_ErrorList == null)
                return;

            _ErrorList.AddRange(_Key, descriptions, source, category, kind);
        }

        public void Add(ErrorListView.ErrorItem item, string source, string category)
        {
            if (_ErrorList == null)
                return;

            _ErrorList.Add(_Key, item, source, category);
        }

        public void Add(ErrorListView.ErrorItem item)
        {
            if (_ErrorList == null)
                return;

            _ErrorList.Add(_Key, item, _Source, _Category);
        }

        public void AddRange(IEnumerable<ErrorListView.ErrorItem> items, string source, string category)
        {
            if (_ErrorList == null)
                return;

            _ErrorList.AddRange(_Key, items, source, category);
        }

        public void AddRange(IEnumerable<ErrorListView.ErrorItem> items)
        {
            if (_ErrorList == null)
                return;

            _ErrorList.AddRange(_Key, items, _Source, _Category);
        }

        /// <summary>
        /// Errors cover the Error, Exception and Failed kinds. HasMessages, HasWarnings and HasLogs
        /// below group the other kinds the same way before calling HasItems.
        /// </summary>
        public bool HasErrors()
        {
            return HasItems(
                ErrorKind.Error |
                ErrorKind.Exception |
                ErrorKind.Failed);
        }

        public bool HasMessages()
        {
            return HasItems(
                ErrorKind.Information |
                ErrorKind.Success);
        }

        public bool HasWarnings()
        {
            return HasItems(
                ErrorKind.Warning);
        }

        public bool HasLogs()
        {
            return HasItems(
                ErrorKind.Log |
                ErrorKind.Debug);
        }
        /// <summary>
        /// Without a key the whole list counts, asked by the groups the requested kinds fall in.
        /// </summary>
        public bool HasItems(ErrorKind kind)
        {
            if (_ErrorList == null)
                return false;
            // The list matches an item only when it has every bit asked, so each kind is asked alone.
            if (_Key != null)
            {
                // Enum.GetValues also returns combined members such as AllErrors; such a member
                // passes the test only when kind holds all of its bits. Example: kind = Warning |
                // Log with a key set asks the list for Warning and for Log separately, returning
                // true at the first kind that has items for the key.
                foreach (ErrorKind k in Enum.GetValues(typeof(ErrorKind)))
                    if (k != ErrorKind.None && (kind & k) == k && _ErrorList.HasItems(Key, k))
                        return true;
                return false;
            }
            // Each list-wide flag is consulted when kind shares any bit with the matching All
            // mask, not all of its bits, so here the answer is per group rather than per kind.
            return ((kind & ErrorKind.AllErrors) != 0 && _ErrorList.HasErrors) ||
                   ((kind & ErrorKind.AllWarnings) != 0 && _ErrorList.HasWarnings) ||
                   ((kind & ErrorKind.AllMessages) != 0 && _ErrorList.HasMessages) ||
                   ((kind & ErrorKind.AllLogs) != 0 && _ErrorList.HasLogs);
        }

        public bool HasItems()
        {
            if (_ErrorList == null)
                return false;
            // With a key, only that key's entries count; otherwise any entry in the list does.
            if (_Key != null)
                return _ErrorList.HasItems(Key);
            return _ErrorList.Count > 0;
        }

        public void Clear()
        {
            if (_ErrorList == null)
                return;
            // Clears only the entries filed under the key when one is set, otherwise the whole
            // list.
            if (_Key != null)
                _ErrorList.Clear(_Key);
            else
                _ErrorList.Clear();
        }

        public string Category
        {
            get { return _Category; }
        }

        public string Key
        {
            get { return _Key; }
        }
        
        public string Source
        {
            get { return _Source; }
            // Source is the only field that can change after construction, so later Add calls
            // without a source parameter pick up the new value. Since this is a struct, the change
            // applies only to the copy it is made on.
            set { _Source = value; }
        }

        public IdeErrorList ErrorList
        {
            get { return _ErrorList; }
        }

        public ErrorListContext(IdeErrorList errorList) 
            : this(errorList, null, null, null)
        {
        }

        public ErrorListContext(IdeErrorList errorList, string category)
            : this(errorList, category, null, null)
        {
        }

        public ErrorListContext(IdeErrorList errorList, string category, string key) 
            : this(errorList, category, key, null)
        {
        }

        public ErrorListContext(IdeErrorList errorList, string category, string key, string source)
        {
            // Resetting to the default value first assigns every field, as a struct constructor
            // requires. The shorter constructors pass null for the missing category, key and
            // source.
            this = new ErrorListContext();

            this._ErrorList = errorList;
            this._Category = category;
            this._Key = key;
            this._Source = source;
        }
    }
}
