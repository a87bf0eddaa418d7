/*
 * Wraps one IdeDocView and an optional key so callers can load, save, replace and clear that
 * view's content without their own null checks. When no view was given, as in a default struct,
 * the forwarding methods and properties return false or null, and Clear only resets local state.
 * SetText and Show share _OriginalText, so text set while the view is hidden can be sent later by
 * Show. The Context string and the Changed flag stay in this struct and are never passed to the
 * view.
 */
using System;
using System.Windows.Forms;

using ObteTo.Gdm.Controls;


namespace ObteTo.Gdm.Extensibility
{
    public struct DocViewContext
    {
        private readonly IdeDocView _DocView;
        private readonly string _Key;
        private string _Context;
        private string _OriginalText;
        private bool _Changed;

        /// <summary>
        /// Returns false without storing when the trimmed argument equals a non-empty stored
        /// context. A null or empty stored context is always replaced and returns true, so the
        /// first call reports a change.
        /// </summary>
        public bool NewContext(string context)
        {
            if (!string.IsNullOrEmpty(_Context) &&
                _Context.Equals(Core.Strings.Trim(context)))
                return false;

            _Context = Core.Strings.Trim(context);
            return true;
        }

        public string Context
        {
            get { return Core.Strings.Trim(_Context); }
            set { _Context = Core.Strings.Trim(value); }
        }

        public bool LoadFile(string filename)
        {
            if (_DocView == null)
                return false;

            // The using block disposes the WaitCursor whether the load returns or throws.
            using (new WaitCursor())
                return _DocView.LoadFile(_Key, filename);
        }

        public bool LoadFile(string filename, RichTextBoxStreamType type)
        {
            if (_DocView == null)
                return false;

            using (new WaitCursor())
                return _DocView.LoadFile(_Key, filename, type);
        }

        public bool Save(string filename)
        {
            return _DocView != null && _DocView.Save(filename);
        }

        public bool Save(string filename, RichTextBoxStreamType type)
        {
            return _DocView != null && _DocView.Save(filename, type);
        }

        public bool SetText(string text)
        {
            // The text is stored before the shown check, so a missing or hidden view still keeps
            // it, and a later Show call sends this same _OriginalText.
            _OriginalText = text;

            if (_DocView == null || !_DocView.Shown)
                return false;

            using (new WaitCursor())
                return _DocView.SetText(_Key, _OriginalText);
        }
        
        public bool Changed
        {
            get { return _Changed; }
            set { _Changed = value; }
        }

        public string RtfText
        {
            get
            {
                if (_DocView == null)
                    return null;

                return _DocView.RtfText;
            }
        }

        public string Text
        {
            get
            {
                if (_DocView == null)
                    return null;

                return _DocView.Text;
            }
        }

        public string OriginalText
        {
            get { return _OriginalText; }
        }

        public bool Show()
        {
            if (_DocView == null || !_DocView.Shown)
                return false;

            using (new WaitCursor())
                return _DocView.SetText(_Key, _OriginalText);
        }

        public void Clear()
        {
            // With a key, only that key's content is cleared in the view; without one, the whole
            // view is cleared. The local text and the Changed flag are reset even when there is no
            // view.
            if (_DocView != null)
            {
                if (_Key != null)
                    _DocView.Clear(_Key);
                else
                    _DocView.Clear();
            }

            _OriginalText = null;
            _Changed = false;
        }

        public string Key
        {
            get { return _Key; }
        }

        public IdeDocView DocView
        {
            get { return _DocView; }
        }

        public DocViewContext(IdeDocView docView) 
            : this(docView, null)
        {
        }

        public DocViewContext(IdeDocView docView, string key)
        {
            // Assigning a fresh default value first gives every field, including _Context,
            // _OriginalText and _Changed, a defined value before the readonly fields are set, as a
            // struct constructor must assign all fields.
            this = new DocViewContext();

            this._DocView = docView;
            this._Key = key;
        }
    }
}
