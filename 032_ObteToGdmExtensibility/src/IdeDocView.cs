/*
 * Wraps a RichTextBox supplied by a subclass so a document view can load, save, set and clear its
 * text and pass on link clicks. Content is tagged with a key string: loading or setting text
 * records the key, and Clear(key) empties the viewer only when the key matches. The viewer is
 * attached once through Initialize, normally from the constructor, and detached with Uninitialize;
 * every text member uses it, so it must be attached first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{

    public abstract class IdeDocView
    {
        private RichTextBox _Viewer;
        private string _Key;
        private bool _Initialized;
        /// <summary>
        /// Subscribers of OnLinkClicked, kept in the order they were added; null until the first
        /// add.
        /// </summary>
        private List<LinkClickedEventHandler> e_OnLinkClicked;


        public abstract bool Shown { get; }
        public abstract bool Hidden { get; }
        public abstract bool Closed { get; }

        public abstract void Close();
        public abstract void Hide();
        public abstract void Show();


        /// <summary>
        /// Keyless overloads reuse the key already recorded, so the new content stays tagged with
        /// the previous owner.
        /// </summary>
        public bool LoadFile(string filename)
        {
            return this.LoadFile(this._Key, filename);
        }

        /// <summary>
        /// The key is stored before the load is tried, so it changes even when the load fails; any
        /// exception is swallowed and reported only as false.
        /// </summary>
        public bool LoadFile(string key, string filename)
        {
            try
            {
                this._Key = key;
                this._Viewer.LoadFile(filename);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool LoadFile(string filename, RichTextBoxStreamType type)
        {
            return this.LoadFile(this._Key, filename, type);
        }

        public bool LoadFile(string key, string filename, RichTextBoxStreamType type)
        {
            try
            {
                this._Key = key;
                this._Viewer.LoadFile(filename, type);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool Save(string filename)
        {
            try
            {
                this._Viewer.SaveFile(filename);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool Save(string filename, RichTextBoxStreamType type)
        {
            try
            {
                this._Viewer.SaveFile(filename, type);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool SetText(string text)
        {
            return this.SetText(this._Key, text);
        }

        public bool SetText(string key, string text)
        {
            this._Key = key;

            // Text that begins with the RTF header, compared ordinally, is parsed as rich text;
            // anything else, including null or empty, is set as plain text.
            if (!String.IsNullOrEmpty(text) && text.StartsWith(@"{\rtf", StringComparison.Ordinal))
            {
                this._Viewer.Rtf = text;
            }
            else
            {
                this._Viewer.Text = text;
            }

            // Always returns true; unlike LoadFile, this method does not catch exceptions from the
            // viewer.
            return true;
        }

        public string RtfText
        {
            get
            {
                return this._Viewer.Rtf;
            }
        }

        public string Text
        {
            get
            {
                return this._Viewer.Text;
            }
        }

        public void Clear()
        {
            this._Viewer.Clear();
            this._Key = null;
        }

        /// <summary>
        /// CompareOrdinal treats two nulls as equal, so Clear(null) also clears when no key is
        /// recorded; with key "a" recorded, Clear("b") does nothing.
        /// </summary>
        public void Clear(string key)
        {
            if (String.CompareOrdinal(this._Key, key) == 0)
            {
                this.Clear();
            }
        }

        public event LinkClickedEventHandler OnLinkClicked
        {
            add
            {
                (this.e_OnLinkClicked ?? (this.e_OnLinkClicked = new List<LinkClickedEventHandler>())).Add(value);
            }
            remove
            {
                this.e_OnLinkClicked?.Remove(value);
            }
        }

        /// <summary>
        /// Re-raises the viewer's link click with this view as sender.
        /// </summary>
        private void DocView_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            this.RaiseOnLinkClicked(this, e);
        }

        protected internal void RaiseOnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Handlers run in the order they were added, and null entries are skipped.
            this.e_OnLinkClicked?.ForEach(h => { if (h != null) { h(sender, e); } });
        }

        public bool Initialized
        {
            get
            {
                return this._Initialized;
            }
        }

        protected internal RichTextBox Viewer
        {
            get
            {
                return this._Viewer;
            }
        }

        /// <summary>
        /// Does nothing when a viewer is already attached or the new one is null, so a second call
        /// cannot replace the viewer; Uninitialize must run first.
        /// </summary>
        protected internal void Initialize(RichTextBox viewer)
        {
            if (this._Viewer != null || viewer == null)
            {
                return;
            }

            this._Viewer = viewer;

            this._Viewer.LinkClicked += this.DocView_LinkClicked;

            this._Initialized = true;
        }

        /// <summary>
        /// Unhooks the link handler before dropping the viewer, so the old RichTextBox stops
        /// calling into this view.
        /// </summary>
        protected internal void Uninitialize()
        {
            if (this._Viewer != null)
            {
                this._Viewer.LinkClicked -= this.DocView_LinkClicked;

                this._Viewer = null;
            }

            this._Initialized = false;
        }
        /// <summary>
        /// A null viewer leaves the view uninitialized until a subclass calls Initialize.
        /// </summary>
        protected IdeDocView(RichTextBox viewer)
        {
            this.Initialize(viewer);
        }
    }

}
