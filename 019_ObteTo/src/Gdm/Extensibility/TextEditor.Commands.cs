/*
 * Routes IDE command ids to editor actions. ExecCommand and UpdateCommand first raise CmdExecute
 * or CmdUpdate, and if a subscriber sets Handled the built-in switch is skipped. Otherwise
 * ExecCommand runs the matching method, UpdateCommand fills Enabled from the editor's Can*
 * properties, and each marks the args Handled. Ids not listed leave Handled false, which tells the
 * caller the editor did not process them. The two switches cover different sets: some ids are only
 * enabled or disabled here, and others are only executed.
 */
using System.Windows.Forms;

using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility {

    public partial class TextEditor  {

        [System.CLSCompliant(false)]
        public void ExecCommand(IdeCmdExecuteEventArgs e)
        {
            // Subscribers see the command before the built-in action, so setting Handled in a
            // CmdExecute handler replaces the default behavior.
            RaiseCmdExecute(this, e);

            if (e.Handled)
                return;

            // Execution does not consult the Can* properties; whether a command is offered is
            // decided by the Enabled value that UpdateCommand reports.
            switch (e.CmdId)
            {
                case IdeCmd.Undo:
                    Undo();
                    e.Handled = true;
                    break;

                case IdeCmd.Redo:
                    Redo();
                    e.Handled = true;
                    break;

                case IdeCmd.Copy:
                    Copy();
                    e.Handled = true;
                    break;

                case IdeCmd.Paste:
                    Paste();
                    e.Handled = true;
                    break;

                case IdeCmd.Cut:
                    Cut();
                    e.Handled = true;
                    break;

                case IdeCmd.Delete:
                    Delete();
                    e.Handled = true;
                    break;

                case IdeCmd.GoToLine:
                    GoToLine();
                    e.Handled = true;
                    break;

                case IdeCmd.SelectAll:
                    SelectAll();
                    e.Handled = true;
                    break;

                case IdeCmd.Print:
                    Print(true, true);
                    e.Handled = true;
                    break;

                case IdeCmd.PrintPreview:
                    PrintPreview();
                    e.Handled = true;
                    break;

                case IdeCmd.Indent:
                    Indent();
                    e.Handled = true;
                    break;

                case IdeCmd.Uppercase:
                    ChangeCase(CharacterCasing.Upper);
                    e.Handled = true;
                    break;

                case IdeCmd.Lowercase:
                    ChangeCase(CharacterCasing.Lower);
                    e.Handled = true;
                    break;

                // Title case is requested as CharacterCasing.Normal, the value that
                // CasingType.TitleCase is defined as.
                case IdeCmd.TitleCase:
                    ChangeCase(CharacterCasing.Normal);
                    e.Handled = true;
                    break;

                // Sentence and toggle case have no CharacterCasing member, so the negative
                // CasingType value is passed through Enum<CharacterCasing>.Convert. ChangeCase
                // recognizes it by comparing against the same value cast to CharacterCasing.
                case IdeCmd.SentenceCase:
                    ChangeCase(Enum<CharacterCasing>.Convert((int)CasingType.SentenceCase));
                    e.Handled = true;
                    break;

                case IdeCmd.ToggleCase:
                    ChangeCase(Enum<CharacterCasing>.Convert((int)CasingType.ToggleCase));
                    e.Handled = true;
                    break;
                case IdeCmd.Unindent:
                    Unindent();
                    e.Handled = true;
                    break;

                case IdeCmd.Tabify:
                    Tabify();
                    e.Handled = true;
                    break;

                case IdeCmd.Untabify:
                    Untabify();
                    e.Handled = true;
                    break;

            }
        }

        /// <summary>
        /// Menu command args are wrapped in a new IdeCmdExecuteEventArgs, so menu clicks follow the
        /// same raise-then-switch path.
        /// </summary>
        [System.CLSCompliant(false)]
        public void ExecCommand(IdeMenuCmdEventArgs e) {
            ExecCommand(new IdeCmdExecuteEventArgs(e));
        }

        /// <summary>
        /// Task command args are wrapped the same way as menu command args.
        /// </summary>
        [System.CLSCompliant(false)]
        public void ExecCommand(IdeTaskCmdEventArgs e) {
            ExecCommand(new IdeCmdExecuteEventArgs(e));
        }

        [System.CLSCompliant(false)]
        public void UpdateCommand(IdeCmdUpdateEventArgs e) {
            // Subscribers get the first chance to set Enabled; a handled update keeps whatever
            // state they chose.
            RaiseCmdUpdate(this, e);

            if (e.Handled)
                return;

            switch (e.CmdId)  {

                case IdeCmd.Undo:
                    e.Enabled = CanUndo;
                    e.Handled = true;
                    break;

                case IdeCmd.Redo:
                    e.Enabled = CanRedo;
                    e.Handled = true;
                    break;

                case IdeCmd.Copy:
                    e.Enabled = CanCopy;
                    e.Handled = true;
                    break;

                case IdeCmd.Paste:
                    e.Enabled = CanPaste;
                    e.Handled = true;
                    break;

                case IdeCmd.Cut:
                    e.Enabled = CanCut;
                    e.Handled = true;
                    break;

                case IdeCmd.Delete:
                    e.Enabled = CanDelete;
                    e.Handled = true;
                    break;

                case IdeCmd.GoToLine:
                    e.Enabled = CanGoToLine;
                    e.Handled = true;
                    break;

                // ListMembers, ParameterInfo, QuickInfo and InsertSnippet read private properties
                // that return false, so these commands show disabled unless a subscriber handles
                // them.
                case IdeCmd.ListMembers:
                    e.Enabled = CanShowMemberList;
                    e.Handled = true;
                    break;

                case IdeCmd.ParameterInfo:
                    e.Enabled = CanShowParameterInfo;
                    e.Handled = true;
                    break;

                case IdeCmd.QuickInfo:
                    e.Enabled = CanShowQuickInfo;
                    e.Handled = true;
                    break;

                case IdeCmd.InsertSnippet:
                    e.Enabled = CanInsertSnippet;
                    e.Handled = true;
                    break;

                // Comment and Uncomment share one flag, which is false, so both stay disabled
                // unless a subscriber handles them.
                case IdeCmd.Comment:
                case IdeCmd.Uncomment:
                    e.Enabled = CanComment;
                    e.Handled = true;
                    break;

                case IdeCmd.FormatDocument:
                    e.Enabled = CanFormatDocument;
                    e.Handled = true;
                    break;

                case IdeCmd.FormatSelection:
                    e.Enabled = CanFormatSelection;
                    e.Handled = true;
                    break;

                // These need no precondition and are always enabled when the built-in switch runs.
                case IdeCmd.PrintPreview:
                case IdeCmd.Print:
                case IdeCmd.SelectAll:
                    e.Enabled = true;
                    e.Handled = true;
                    break;

                // Every casing id, including the ChangeCase parent, is enabled only when text is
                // selected and the document is writable.
                case IdeCmd.ChangeCase:
                case IdeCmd.Uppercase:
                case IdeCmd.Lowercase:
                case IdeCmd.ToggleCase:
                case IdeCmd.SentenceCase:
                case IdeCmd.TitleCase:
                    e.Enabled = CanChangeCase;
                    e.Handled = true;
                    break;

                // Indent and Unindent share CanIndent, which is false when the selection starts at
                // the document end.
                case IdeCmd.Unindent:
                case IdeCmd.Indent:
                    e.Enabled = CanIndent;
                    e.Handled = true;
                    break;

                case IdeCmd.Tabify:
                case IdeCmd.Untabify:
                    e.Enabled = CanTabify;
                    e.Handled = true;
                    break;

                // Zooming is offered only while focus is inside the inner editor control.
                case IdeCmd.ZoomIn:
                case IdeCmd.ZoomOut:
                    e.Enabled = ContainsFocus;
                    e.Handled = true;
                    break;
            }
        }
    }
}
