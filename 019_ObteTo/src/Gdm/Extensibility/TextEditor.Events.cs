/*
 * Relays events from the inner SyntaxEditor onto this control. Document text, selection,
 * overwrite-mode and UI-update changes go through the Raise helpers with this control as sender
 * and EventArgs.Empty as arguments. Click, double-click, enter, leave and focus events are passed
 * on through the matching On methods.
 */
using System;

using ActiproSoftware.SyntaxEditor;

using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility {

    public partial class TextEditor {

        //----------------------------------------------------------------------------
        private void SyntaxEditor1_DocumentTextChanged(object sender, EventArgs e)
        {
            // Until Initialize runs, editor changes are not forwarded, including those made during
            // construction and setup.
            if (_Initialized) 
                RaiseTextChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The library's SelectionEventArgs is dropped, so subscribers cannot read selection
        /// details from the event and must query the control.
        /// </summary>
        private void SyntaxEditor1_SelectionChanged(object sender, SelectionEventArgs e)
        {
            if (_Initialized)
                RaiseSelectionChanged(this, EventArgs.Empty);
        }

        private void SyntaxEditor1_OverwriteModeChanged(object sender, EventArgs e)
        {
            if (_Initialized)
                RaiseOverwriteModeChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// UserInterfaceUpdate from the inner editor is surfaced under the TextUpdate name.
        /// </summary>
        private void SyntaxEditor1_UserInterfaceUpdate(object sender, EventArgs e)
        {
            if (_Initialized)
                RaiseTextUpdate(this, EventArgs.Empty);
        }

        /// <summary>
        /// Forwards inner editor events so hosts can subscribe on this control rather than the
        /// child.
        /// </summary>
        private void SyntaxEditor1_Click(object sender, EventArgs e)
        {
            // Unlike the four handlers above, these forward without checking _Initialized, so they
            // reach subscribers from construction on.
            OnClick(e);
        }

        private void SyntaxEditor1_DoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }

        private void SyntaxEditor1_Enter(object sender, EventArgs e)
        {
            OnEnter(e);
        }

        private void SyntaxEditor1_GotFocus(object sender, EventArgs e)
        {
            OnGotFocus(e);
        }

        private void SyntaxEditor1_Leave(object sender, EventArgs e)
        {
            OnLeave(e);
        }

        private void SyntaxEditor1_LostFocus(object sender, EventArgs e)
        {
            OnLostFocus(e);
        }
    }
}
