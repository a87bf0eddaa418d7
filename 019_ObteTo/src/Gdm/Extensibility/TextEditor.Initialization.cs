/*
 * Wires an optional external command bar in as the editor's context menu. Initialize stores the
 * popup and turns the control's default context menu off only when one is given. A right mouse
 * release, or the Apps key through a simulated menu event, rebuilds the popup's items, updates
 * their state, shows it and runs the chosen command through ExecCommand.
 */
using System.Windows.Forms;
using System;

namespace ObteTo.Gdm.Extensibility {

    public partial class TextEditor  {

        [System.CLSCompliant(false)]
        public void Initialize(XtremeCommandBars.CommandBar cmdPopup)
        {
            _CmdPopup = cmdPopup;
            // With a null popup the built-in context menu stays on, and SyntaxEditor1_MouseUp
            // returns early.
            SyntaxEditor1.DefaultContextMenuEnabled = (_CmdPopup == null);

            _Initialized = true;
        }

        [System.ComponentModel.Browsable(false)]
        public bool Initialized {
            get { return _Initialized; }
        }

        private void SyntaxEditor1_MouseUp(object sender, MouseEventArgs e)
        {
            if ((_CmdPopup == null) || (e.Button != MouseButtons.Right))
                return;

            // The popup is cleared before and after each use, so items never pile up between
            // openings.
            _CmdPopup.Clear();

            //---------------------------------------------------------------------
            _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Undo, "Undo").Enabled = CanUndo;
            _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Redo, "Redo").Enabled = CanRedo;

            //---------------------------------------------------------------------
            _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Cut, "Cut", CommandBarControlOption.BeginGroup).Enabled = CanCut;
            _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Copy, "Copy").Enabled = CanCopy;
            _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Paste, "Paste").Enabled = CanPaste;
            _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Delete, "Delete").Enabled = CanDelete;
            _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.SelectAll, "Select All", CommandBarControlOption.BeginGroup);

            // IdeMenus.UpdateActions is given the popup's controls with UpdateCommand as its
            // callback, so CmdUpdate subscribers also take part.
            IdeMenus.UpdateActions(_CmdPopup.Controls, UpdateCommand);

            var retVal = _CmdPopup.ShowPopup(
                XtremeCommandBars.XTPTrackPopupFlags.xtpTrackPopupReturnSelected,
                Type.Missing, Type.Missing);

            // A return of 0 is treated as no selection; any other value is looked up among the
            // popup's controls and executed.
            if (retVal != 0)
                ExecCommand(new IdeCmdExecuteEventArgs(_CmdPopup.Controls.Find(Type.Missing, retVal, Type.Missing, true)));

            _CmdPopup.Clear();
        }

        private void SyntaxEditor1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Apps)
            {
                EditorContext.SimulateMenuEvent(SyntaxEditor1, e, SyntaxEditor1_MouseUp);
            }
        }
    }
}
