using System.Windows.Forms;

using ObteTo.Telvino.Core;

namespace ObteTo.Telvino.Extensibility {

    public partial class TextEditor  {

        /// <summary>
        /// Entry point for host commands. Subscribers to CmdExecute run first and can take over any
        /// command by setting Handled; only unhandled ids fall through to the built-in editing
        /// actions below.
        /// </summary>
        [System.CLSCompliant(false)]
        public void ExecCommand(IdeCmdExecuteEventArgs e)
        {
            RaiseCmdExecute(this, e);

            // A subscriber that set Handled wins, so the editor's own action is skipped entirely.
            if (e.Handled)
                return;

            // Ids not listed here leave Handled false, so the host can route them elsewhere.
            switch (e.CmdId)
            {
                case CmdConstants.EditUndo:
                    Undo();
                    e.Handled = true;
                    break;

                case CmdConstants.EditRedo:
                    Redo();
                    e.Handled = true;
                    break;

                case CmdConstants.EditCopy:
                    Copy();
                    e.Handled = true;
                    break;

                case CmdConstants.EditPaste:
                    Paste();
                    e.Handled = true;
                    break;

                case CmdConstants.EditCut:
                    Cut();
                    e.Handled = true;
                    break;

                case CmdConstants.EditDelete:
                    Delete();
                    e.Handled = true;
                    break;

                case CmdConstants.EditGoToLine:
                    GoToLine();
                    e.Handled = true;
                    break;

                case CmdConstants.EditSelectAll:
                    SelectAll();
                    e.Handled = true;
                    break;

                case CmdConstants.FilePrint:
                    Print(true, true);
                    e.Handled = true;
                    break;

                case CmdConstants.FilePrintPreview:
                    PrintPreview();
                    e.Handled = true;
                    break;

                case CmdConstants.EditIndent:
                    Indent();
                    e.Handled = true;
                    break;

                case CmdConstants.EditUpperCase:
                    ChangeCase(CharacterCasing.Upper);
                    e.Handled = true;
                    break;

                case CmdConstants.EditLowerCase:
                    ChangeCase(CharacterCasing.Lower);
                    e.Handled = true;
                    break;

                case CmdConstants.EditTitleCase:
                    // CharacterCasing.Normal maps to TitleCase in CasingType, so this call
                    // title-cases the selection.
                    ChangeCase(CharacterCasing.Normal);
                    e.Handled = true;
                    break;

                case CmdConstants.EditSentenceCase:
                    // SentenceCase has no CharacterCasing member; its negative CasingType value is
                    // carried through CharacterCasing and recognised again inside ChangeCase.
                    ChangeCase(Enum<CharacterCasing>.Convert((int)CasingType.SentenceCase));
                    e.Handled = true;
                    break;

                case CmdConstants.EditToggleCase:
                    // ToggleCase travels the same way as SentenceCase, as an out-of-range
                    // CharacterCasing value that ChangeCase checks before the library call.
                    ChangeCase(Enum<CharacterCasing>.Convert((int)CasingType.ToggleCase));
                    e.Handled = true;
                    break;
                case CmdConstants.EditUnindent:
                    Unindent();
                    e.Handled = true;
                    break;

                case CmdConstants.EditTabify:
                    Tabify();
                    e.Handled = true;
                    break;

                case CmdConstants.EditUntabify:
                    Untabify();
                    e.Handled = true;
                    break;

            }
        }

        /// <summary>
        /// Menu and task-pane commands are wrapped so they share the same dispatch and subscriber
        /// chain.
        /// </summary>
        [System.CLSCompliant(false)]
        public void ExecCommand(IdeMenuCmdEventArgs e) {
            ExecCommand(new IdeCmdExecuteEventArgs(e));
        }

        [System.CLSCompliant(false)]
        public void ExecCommand(IdeTaskCmdEventArgs e) {
            ExecCommand(new IdeCmdExecuteEventArgs(e));
        }

        /// <summary>
        /// Reports enablement for host UI. As with ExecCommand, CmdUpdate subscribers get the first
        /// say, and Handled stops the built-in answer.
        /// </summary>
        [System.CLSCompliant(false)]
        public void UpdateCommand(IdeCmdUpdateEventArgs e) {
            RaiseCmdUpdate(this, e);

            if (e.Handled)
                return;

            switch (e.CmdId)  {

                case CmdConstants.EditUndo:
                    e.Enabled = CanUndo;
                    e.Handled = true;
                    break;

                case CmdConstants.EditRedo:
                    e.Enabled = CanRedo;
                    e.Handled = true;
                    break;

                case CmdConstants.EditCopy:
                    e.Enabled = CanCopy;
                    e.Handled = true;
                    break;

                case CmdConstants.EditPaste:
                    e.Enabled = CanPaste;
                    e.Handled = true;
                    break;

                case CmdConstants.EditCut:
                    e.Enabled = CanCut;
                    e.Handled = true;
                    break;

                case CmdConstants.EditDelete:
                    e.Enabled = CanDelete;
                    e.Handled = true;
                    break;

                case CmdConstants.EditGoToLine:
                    e.Enabled = CanGoToLine;
                    e.Handled = true;
                    break;

                // The IntelliPrompt, comment and snippet getters always return false, so these
                // commands always show as disabled even though their actions exist.
                case CmdConstants.EditShowMemberList:
                    e.Enabled = CanShowMemberList;
                    e.Handled = true;
                    break;

                case CmdConstants.EditShowParameterInfo:
                    e.Enabled = CanShowParameterInfo;
                    e.Handled = true;
                    break;

                case CmdConstants.EditShowQuickInfo:
                    e.Enabled = CanShowQuickInfo;
                    e.Handled = true;
                    break;

                case CmdConstants.EditInsertSnippet:
                    e.Enabled = CanInsertSnippet;
                    e.Handled = true;
                    break;

                case CmdConstants.EditComment:
                case CmdConstants.EditUncomment:
                    e.Enabled = CanComment;
                    e.Handled = true;
                    break;

                case CmdConstants.EditFormatDocument:
                    e.Enabled = CanFormatDocument;
                    e.Handled = true;
                    break;

                case CmdConstants.EditFormatSelection:
                    e.Enabled = CanFormatSelection;
                    e.Handled = true;
                    break;

                // Print, preview and select all are always enabled, even on an empty or read-only
                // document.
                case CmdConstants.FilePrintPreview:
                case CmdConstants.FilePrint:
                case CmdConstants.EditSelectAll:
                    e.Enabled = true;
                    e.Handled = true;
                    break;

                // EditChangeCase is only reported here; ExecCommand has no case for it, so it
                // stays unhandled on execute.
                case CmdConstants.EditChangeCase:
                case CmdConstants.EditUpperCase:
                case CmdConstants.EditLowerCase:
                case CmdConstants.EditToggleCase:
                case CmdConstants.EditSentenceCase:
                case CmdConstants.EditTitleCase:
                    e.Enabled = CanChangeCase;
                    e.Handled = true;
                    break;

                case CmdConstants.EditUnindent:
                case CmdConstants.EditIndent:
                    e.Enabled = CanIndent;
                    e.Handled = true;
                    break;

                case CmdConstants.EditTabify:
                case CmdConstants.EditUntabify:
                    e.Enabled = CanTabify;
                    e.Handled = true;
                    break;

                // Zoom is only reported as enabled while the inner editor has focus; ExecCommand
                // does not run it.
                case CmdConstants.EditZoomIn:
                case CmdConstants.EditZoomOut:
                    e.Enabled = Focused;
                    e.Handled = true;
                    break;
            }
        }
    }
}
