/*
 * Forwards error-list operations to an ErrorListView that a subclass attaches, and re-raises the
 * view's double-click and list-change events with this object as sender. Entries can carry a key,
 * so one caller's items can later be tested with HasItems(key) or removed with Clear(key).
 * Overloads that take no key pass null for it, and most overloads given an exception record only
 * its message. A view must be attached through Initialize before any forwarding member is used,
 * because each one dereferences it directly. Showing, hiding and closing are left to subclasses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;

using static ObteTo.Gdm.Controls.ErrorListView;

namespace ObteTo.Gdm.Extensibility
{

    [CLSCompliant(false)]
    public abstract class IdeErrorList
    {
        private ErrorListView _ErrorList;
        private bool _Initialized;
        /// <summary>
        /// Subscriber lists behind the custom events, created on first add; because they live here
        /// and not on the view, handlers stay registered across Uninitialize and a later
        /// Initialize.
        /// </summary>
        private List<ErrorListEventHandler> e_OnItemDoubleClick;
        private List<EventHandler> e_OnListChanged;


        public abstract bool Shown { get; }
        public abstract bool Hidden { get; }
        public abstract bool Closed { get; }

        public abstract void Close();
        public abstract void Hide();
        public abstract void Show();


        /// <summary>
        /// Only URIs skipped for Denied become entries, each logged with no key, kind Log, and text
        /// "Permission denied for " followed by the URI; other skip reasons are ignored, and
        /// nothing is added when no URI was denied.
        /// </summary>
        public void ShowSkippedUris(string category, string source, SkippedUrisEventArgs e)
        {
            if (!e.HasUris(SkippedReason.Denied))
            {
                return;
            }

            this.ErrorList.AddRange(e.GetUris(SkippedReason.Denied).Select(sv => new ErrorItem(null, "Permission denied for " + sv, source, category, ErrorKind.Log)));
        }

        public void ShowExceptions(string category, string source, ExceptionEventArgs e)
        {
            // Records only the event's message, as an Error with no key under the given source and
            // category.
            this.ErrorList.Add(e.Message, source, category, ErrorKind.Error);
        }


        /// <summary>
        /// The number of string arguments decides their meaning: three strings are description,
        /// source and category, four are key, description, source and category, and two are key and
        /// description, e.g. Add("load", "failed") files "failed" under key "load".
        /// </summary>
        public void Add(string description, ErrorKind kind = ErrorKind.Information)
        {
            this._ErrorList.Add(null, description, (string)null, (string)null, kind);
        }
        public void Add(string description, int line, int column, ErrorKind kind = ErrorKind.Information)
        {
            this._ErrorList.Add(null, description, line, column, kind);
        }
        public void Add(string description, string source, string category, ErrorKind kind = ErrorKind.Information)
        {
            this._ErrorList.Add(null, description, source, category, kind);
        }
        public void Add(string description, int line, int column, string source, string category, ErrorKind kind = ErrorKind.Information)
        {
            this._ErrorList.Add(null, description, line, column, source, category, kind);
        }
        public void Add(string key, string description, ErrorKind kind = ErrorKind.Information)
        {
            this._ErrorList.Add(key, description, (string)null, (string)null, kind);
        }
        public void Add(string key, string description, int line, int column, ErrorKind kind = ErrorKind.Information)
        {
            this._ErrorList.Add(key, description, line, column, kind);
        }
        public void Add(string key, string description, string source, string category, ErrorKind kind = ErrorKind.Information)
        {
            this._ErrorList.Add(key, description, source, category, kind);
        }
        public void Add(string key, string description, int line, int column, string source, string category, ErrorKind kind = ErrorKind.Information)
        {
            this._ErrorList.Add(key, description, line, column, source, category, kind);
        }
        /// <summary>
        /// This overload and the line-and-column one after it pass the exception object itself; the
        /// other exception overloads read exception.Message here, so they need a non-null
        /// exception.
        /// </summary>
        public void Add(Exception exception, ErrorKind kind = ErrorKind.Error)
        {
            this._ErrorList.Add(null, exception, kind);
        }
        public void Add(Exception exception, int line, int column, ErrorKind kind = ErrorKind.Error)
        {
            this._ErrorList.Add(null, exception, line, column, kind);
        }
        public void Add(Exception exception, string source, string category, ErrorKind kind = ErrorKind.Error)
        {
            this._ErrorList.Add(null, exception.Message, source, category, kind);
        }
        public void Add(Exception exception, int line, int column, string source, string category, ErrorKind kind = ErrorKind.Error)
        {
            this._ErrorList.Add(null, exception.Message, line, column, source, category, kind);
        }
        public void Add(string key, Exception exception, ErrorKind kind = ErrorKind.Error)
        {
            this._ErrorList.Add(key, exception.Message, (string)null, (string)null, kind);
        }
        public void Add(string key, Exception exception, int line, int column, ErrorKind kind = ErrorKind.Error)
        {
            this._ErrorList.Add(key, exception.Message, line, column, kind);
        }
        public void Add(string key, Exception exception, string source, string category, ErrorKind kind = ErrorKind.Error)
        {
            this._ErrorList.Add(key, exception.Message, source, category, kind);
        }
        public void Add(string key, Exception exception, int line, int column, string source, string category, ErrorKind kind = ErrorKind.Error)
        {
            this._ErrorList.Add(key, exception.Message, line, column, source, category, kind);
        }
        /// <summary>
        /// Every range overload defaults to Error, including ranges of plain descriptions, whereas
        /// a single description added through Add defaults to Information.
        /// </summary>
        public void AddRange(IEnumerable<Exception> exceptions, ErrorKind kind = ErrorKind.Error)
        {
            this._ErrorList.AddRange(exceptions, kind);
        }
        public void AddRange(IEnumerable<Exception> exceptions, string source, string category, ErrorKind kind = ErrorKind.Error)
        {
            this._ErrorList.AddRange(exceptions, source, category, kind);
        }
        public void AddRange(string key, IEnumerable<Exception> exceptions, string source, string category, ErrorKind kind = ErrorKind.Error)
        {
            this._ErrorList.AddRange(key, exceptions, source, category, kind);
        }
        public void AddRange(IEnumerable<string> descriptions, ErrorKind kind = ErrorKind.Error)
        {
            this._ErrorList.AddRange(descriptions, kind);
        }
        public void AddRange(IEnumerable<string> descriptions, string source, string category, ErrorKind kind = ErrorKind.Error)
        {
            this._ErrorList.AddRange(descriptions, source, category, kind);
        }
        public void AddRange(string key, IEnumerable<string> descriptions, string source, string category, ErrorKind kind = ErrorKind.Error)
        {
            this._ErrorList.AddRange(key, descriptions, source, category, kind);
        }

        /// <summary>
        /// ErrorItem overloads hand the prebuilt items to the view, together with the key, source
        /// and category when these are given.
        /// </summary>
        public void Add(string key, ErrorItem item, string source, string category)
        {
            this._ErrorList.Add(key, item, source, category);
        }
        public void Add(string key, ErrorItem item)
        {
            this._ErrorList.Add(key, item);
        }
        public void Add(ErrorItem item)
        {
            this._ErrorList.Add(item);
        }
        public void AddRange(string key, IEnumerable<ErrorItem> items, string source, string category)
        {
            this._ErrorList.AddRange(key, items, source, category);
        }
        public void AddRange(string key, IEnumerable<ErrorItem> items)
        {
            this._ErrorList.AddRange(key, items);
        }
        public void AddRange(IEnumerable<ErrorItem> items)
        {
            this._ErrorList.AddRange(items);
        }

        public void SelectCategory(string category)
        {
            this._ErrorList.SelectCategory(category);
        }

        public void Remove(ErrorKind kind)
        {
            this._ErrorList.Remove(kind);
        }

        public void Remove(string category)
        {
            this._ErrorList.Remove(category);
        }

        public void Clear()
        {
            this._ErrorList.Clear();
        }

        public void Clear(string key)
        {
            this._ErrorList.Clear(key);
        }

        public bool HasItems(string key)
        {
            return this._ErrorList.HasItems(key);
        }

        public bool HasItems(string key, ErrorKind kind)
        {
            return this._ErrorList.HasItems(key, kind);
        }


        public bool HasLogs
        {
            get
            {
                return this._ErrorList.HasLogs;
            }
        }

        public bool HasMessages
        {
            get
            {
                return this._ErrorList.HasMessages;
            }
        }

        public bool HasWarnings
        {
            get
            {
                return this._ErrorList.HasWarnings;
            }
        }

        public bool HasErrors
        {
            get
            {
                return this._ErrorList.HasErrors;
            }
        }


        public int Count
        {
            get
            {
                return this._ErrorList.Count;
            }
        }


        /// <summary>
        /// Handlers are kept in a list, so one added twice runs twice, and each remove drops a
        /// single copy.
        /// </summary>
        public event ErrorListEventHandler OnItemDoubleClick
        {
            add
            {
                (this.e_OnItemDoubleClick ?? (this.e_OnItemDoubleClick = new List<ErrorListEventHandler>())).Add(value);
            }
            remove
            {
                this.e_OnItemDoubleClick?.Remove(value);
            }
        }

        /// <summary>
        /// Re-raises the view's double-click with this object as sender and the event data
        /// unchanged.
        /// </summary>
        private void ErrorList_ItemDoubleClick(object sender, ErrorListEventArgs e)
        {
            this.RaiseOnItemDoubleClick(this, e);
        }

        protected internal void RaiseOnItemDoubleClick(object sender, ErrorListEventArgs e)
        {
            // Runs handlers in the order they were added and skips null entries.
            this.e_OnItemDoubleClick?.ForEach(h => { if (h != null) { h(sender, e); } });
        }

        public event EventHandler OnListChanged
        {
            add
            {
                (this.e_OnListChanged ?? (this.e_OnListChanged = new List<EventHandler>())).Add(value);
            }
            remove
            {
                this.e_OnListChanged?.Remove(value);
            }
        }


        /// <summary>
        /// Re-raises the view's list change with this object as sender.
        /// </summary>
        private void ErrorList_ListChanged(object sender, EventArgs e)
        {
            this.RaiseOnListChanged(this, e);
        }

        protected internal void RaiseOnListChanged(object sender, EventArgs e)
        {
            this.e_OnListChanged?.ForEach(h => { if (h != null) { h(sender, e); } });
        }



        public bool Initialized
        {
            get
            {
                return this._Initialized;
            }
        }

        protected internal ErrorListView ErrorList
        {
            get
            {
                return this._ErrorList;
            }
        }


        /// <summary>
        /// Does nothing when a view is already attached or the argument is null; ListChanged is
        /// hooked before ItemDoubleClick, and Initialized turns true only after both are wired.
        /// </summary>
        protected internal void Initialize(ErrorListView errorList)
        {
            if (this._ErrorList != null || errorList == null)
            {
                return;
            }

            this._ErrorList = errorList;

            this._ErrorList.ListChanged += this.ErrorList_ListChanged;
            this._ErrorList.ItemDoubleClick += this.ErrorList_ItemDoubleClick;

            this._Initialized = true;
        }

        /// <summary>
        /// Unhooks both handlers, in reverse order, before dropping the view, so the old view stops
        /// calling into this object; Initialized is reset even when no view was attached.
        /// </summary>
        protected internal void Uninitialize()
        {
            if (this._ErrorList != null)
            {
                this._ErrorList.ItemDoubleClick -= this.ErrorList_ItemDoubleClick;
                this._ErrorList.ListChanged -= this.ErrorList_ListChanged;

                this._ErrorList = null;
            }


            this._Initialized = false;
        }
        /// <summary>
        /// A null view leaves the list uninitialized until a subclass calls Initialize.
        /// </summary>
        protected IdeErrorList(ErrorListView errorList)
        {
            this.Initialize(errorList);
        }
    }

}
