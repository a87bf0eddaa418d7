/*
 * Implements four events with explicit add and remove accessors that keep subscribers in lists,
 * and Raise methods that call each stored handler in subscription order. Adding the same handler
 * twice stores it twice, so it runs twice; removing it drops one occurrence. Removing from an
 * event that never had a subscriber does nothing, and raising it then is a no-op because its list
 * is still null.
 */
using System;
using System.Collections.Generic;

namespace ObteTo.Gdm.Extensibility {

    public partial class TextEditor {

        //----------------------------------------------------------------------------
        public event EventHandler OverwriteModeChanged {
            add {
                // The list is created lazily, so an event nobody subscribes to never allocates
                // one.
                if (e_OverwriteModeChanged == null)
                    e_OverwriteModeChanged = new List<EventHandler>();
                e_OverwriteModeChanged.Add(value);
            }
            remove {
                if (e_OverwriteModeChanged != null)
                    e_OverwriteModeChanged.Remove(value);
            }
        }

        protected internal void RaiseOverwriteModeChanged(object sender, EventArgs e)
        {
            // Add does not reject null, so null entries can reach the list; the check skips them
            // instead of throwing.
            if (e_OverwriteModeChanged != null)
                e_OverwriteModeChanged.ForEach(h => { if (h != null) h(sender, e); });
        }

        //----------------------------------------------------------------------------
        public event EventHandler SelectionChanged {
            add {
                if (e_SelectionChanged == null)
                    e_SelectionChanged = new List<EventHandler>();
                e_SelectionChanged.Add(value);
            }
            remove {
                if (e_SelectionChanged != null)
                    e_SelectionChanged.Remove(value);
            }
        }

        /// <summary>
        /// Handlers run synchronously on the caller's thread, in the order they were added, with
        /// sender and args passed through unchanged.
        /// </summary>
        protected internal void RaiseSelectionChanged(object sender, EventArgs e)
        {
            if (e_SelectionChanged != null)
                e_SelectionChanged.ForEach(h => { if (h != null) h(sender, e); });
        }


        //-----------------------------------------------------------------------------
        public event EventHandler TextChanged {
            add {
                if (e_TextChanged == null)
                    e_TextChanged = new List<EventHandler>();
                e_TextChanged.Add(value);
            }
            remove {
                if (e_TextChanged != null)
                    e_TextChanged.Remove(value);
            }
        }

        protected internal void RaiseTextChanged(object sender, EventArgs e)
        {
            if (e_TextChanged != null)
                e_TextChanged.ForEach(h => { if (h != null) h(sender, e); });
        }


        //-----------------------------------------------------------------------------
        public event EventHandler TextUpdate {
            add {
                if (e_TextUpdate == null)
                    e_TextUpdate = new List<EventHandler>();
                e_TextUpdate.Add(value);
            }
            remove {
                if (e_TextUpdate != null)
                    e_TextUpdate.Remove(value);
            }
        }

        protected internal void RaiseTextUpdate(object sender, EventArgs e)
        {
            if (e_TextUpdate != null)
                e_TextUpdate.ForEach(h => { if (h != null) h(sender, e); });
        }
    }
}
