// DO NOT REMOVE !!!
// ReSharper disable MismatchedResourceType
// ReSharper disable MismatchedResourceReference

using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using Ixbetia.WinAPI;
using XtremeCommandBars;
using XtremeDockingPane;

namespace ObteTo.Gdm.Extensibility
{
    // ReSharper disable ConvertToAutoPropertyWhenPossible
    // ReSharper disable SuggestBaseTypeForParameter
    // ReSharper disable TooWideLocalVariableScope
    // ReSharper disable HeuristicUnreachableCode

    /// <summary>
    /// Script Editor
    /// </summary>
    internal partial class frmScriptEditor : Form
    {
        #region Variables

        // Editors manager reference
        private readonly EditorsManager _MngRef;
        // Callback
        private readonly DialogActionEventHandler _Callback;
        // Editor options
        private readonly EditorOption _Options;
        // Read-Only mode
        private readonly bool _ReadOnly;

        // Context
        private readonly ScriptEditorContext _Context;
        // Script reference
        private readonly ScriptBase _Script;

        // CommandBarEdit Name
        private CommandBarEdit _CmdName;
        // CommandBarEdit Description
        private CommandBarEdit _CmdDescription;
        // CommandBarComboBox Language
        private CommandBarComboBox _CmdLanguage;
        // CommandBar Popup
        private CommandBar _CmdPopup;
        // Status Bar
        private XtremeCommandBars.StatusBar _StatusBar;
        // Status Bar Message
        private StatusBarPane _StatusMsg;
        // Status Bar Line
        private StatusBarPane _StatusLine;
        // Status Bar Column
        private StatusBarPane _StatusColumn;
        // Status Bar Insert
        private StatusBarPane _StatusInsert;
        // Status Bar Progress
        private StatusBarPane _StatusProgress;
        // Process
        private Process _Process;
        // CommandBar Ok
        private CommandBarControl _CmdOK;

        #endregion

        #region Functions

        /// <summary>
        /// Builds a new ScriptBase from what the dialog holds instead of changing _Script, so the
        /// original stays as it was while checks or the callback can still reject the save. The
        /// steps run in order: info fields, code, test run or compile, IsValid, callback, and then
        /// the hand-off to the manager. Each early return leaves the dialog open.
        /// </summary>
        private void SaveScript()
        {
            var script = new ScriptBase();

            // Name, description and language are read only when the script manages its own info,
            // because Load creates _CmdName, _CmdDescription and _CmdLanguage only in that case.
            if (_Script.ManageInfo)
            {
                // Trimming turns a name of only blanks, such as "   ", into an empty string, which
                // the check below then rejects.
                script.Name = Core.Strings.Trim(((ICommandBarEdit)_CmdName).Text);
                script.Description = Core.Strings.Trim(((ICommandBarEdit)_CmdDescription).Text);

                // The language comes from the editor, which ChangeLanguage switches after
                // confirmation, and not straight from the combo box.
                script.Language = ScriptEditor1.Language;

                // An empty name stops the save. A message is shown, and focus goes back to the
                // name edit box through its native window handle so the user can type there at
                // once.
                if (script.Name.Length == 0)
                {
                    TaskDialog.Show(ResModule.LoadResString(237), TaskDialogIcon.Exclamation, TaskDialogButton.OK);
                    WinDeclarations.SetFocus(new IntPtr(((ICommandBarEdit)_CmdName).EditHandle));
                    return;
                }

                // Changed is set only when the name or the description differs from the original.
                // On this line a different language alone does not set it.
                if (!script.Name.Equals(_Script.Name) || !script.Description.Equals(_Script.Description)) // definitely changed
                    script.Changed = true;
            }

            script.Code = ScriptEditor1.Text;

            // An empty original code also counts as changed. So a new script, for example one with
            // null Code whose editor still holds the language template, is always checked before
            // saving and gets CodeChanged = true.
            if (string.IsNullOrEmpty(_Script.Code) || !_Script.Code.Equals(script.Code)) // code changed
            {
                // A test run takes precedence over a compile when the script allows both. Silent
                // mode shows no success dialog, and when only warnings come back it asks whether
                // to continue.
                if (_Script.CanTestRun)
                {
                    // On failure the error list is already filled and shown, so focus returns to
                    // the editor and the save is abandoned.
                    if (!TestRun(true))
                    {
                        ScriptEditor1.Select();
                        return;
                    }
                }
                else if (_Script.CanCompile)
                {
                    if (!Compile(true))
                    {
                        ScriptEditor1.Select();
                        return;
                    }
                }
                // Reached only when the check passed, the user accepted the warnings, or the
                // script allows neither check.
                script.CodeChanged = true;
            }

            // The original script has the last word on the new one; false keeps the dialog open.
            if (!_Script.IsValid(script))
                return;

            // The callback was acquired from the manager in the constructor and may be null, in
            // which case the save goes straight to the manager below.
            if (_Callback != null)
            {
                var e = new DialogActionEventArgs(DialogAction.Save, script);

                _Callback(this, e);

                // A cancelled callback keeps the dialog open so the user can keep editing.
                if (e.Cancel)
                    return;

                // When the callback has handled the save itself, the form closes with
                // DialogResult.None and the manager's SelScript is left untouched.
                if (e.Handled)
                {
                    DialogResult = DialogResult.None;
                    Close();
                    return;
                }
            }

            // The manager receives the new script object, and the dialog closes with OK.
            _MngRef.SelScript = script;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Runs the editor's current text in the selected language. If the results name an assembly
        /// file that exists on disk, that file is started as a separate process and kept in
        /// _Process, which enables Stop. Otherwise the in-memory assembly's entry point, if any, is
        /// invoked with no target and no arguments, and the call returns only when that entry point
        /// does.
        /// </summary>
        private void Run()
        {
            using (new WaitCursor())
            {
                // Entries from earlier checks are removed so the list shows only this run.
                ClearErrors();

                try
                {
                    var results = _Script.Run(ScriptEditor1.Language, ScriptEditor1.Text);

                    // Warnings alone do not count here, which is the same split TestRun and
                    // Compile make with ContainsErrors.
                    if (!results.ContainsErrors())
                    {
                        if (System.IO.File.Exists(results.PathToAssembly))
                            _Process = Process.Start(results.PathToAssembly);
                        else
                            results.CompiledAssembly.EntryPoint?.Invoke(null, null);
                    }
                    else
                    {
                        PopulateErrors(results);
                        ShowErrorList();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while building or starting ends in a warning dialog. The using
                    // block restores the cursor either way.
                    TaskDialog.Show("Scripting", ResModule.LoadResString(273), ex, TaskDialogIcon.Warning, TaskDialogButton.OK);
                }
            }
        }

        /// <summary>
        /// Returns true for a clean test run, or in silent mode when only warnings come back and
        /// the user answers Yes. Called from the toolbar (silent false), it shows a success message
        /// instead and never asks. Errors or an exception give false.
        /// </summary>
        private bool TestRun(bool silent)
        {
            using (new WaitCursor())
            {
                ClearErrors();

                try
                {
                    var results = _Script.TestRun(ScriptEditor1.Language, ScriptEditor1.Text);

                    // A count of zero means neither errors nor warnings, so there is nothing to
                    // list.
                    if (results.Errors.Count == 0)
                    {
                        if (!silent)
                            TaskDialog.Show("Scripting", ResModule.LoadResString(249), ResModule.LoadResString(250), TaskDialogIcon.Info, TaskDialogButton.OK);

                        return true;
                    }

                    // Warnings and errors are both listed before deciding what to do.
                    PopulateErrors(results);

                    // ignore warnings
                    if (silent && !results.ContainsErrors())
                    {
                        // Yes accepts the warnings and returns true without opening the error
                        // pane. No falls through and opens the list.
                        if (TaskDialog.Show(ResModule.LoadResString(251), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.Yes)
                            return true;
                    }

                    ShowErrorList();
                }
                catch (Exception ex)
                {
                    TaskDialog.Show("Scripting", ResModule.LoadResString(274), ex, TaskDialogIcon.Warning, TaskDialogButton.OK);
                }
            }

            // Reached after real errors, declined warnings or an exception.
            return false;
        }

        /// <summary>
        /// Follows the same rules as TestRun, except that a clean compile returns true without any
        /// message, even when not silent.
        /// </summary>
        private bool Compile(bool silent)
        {
            using (new WaitCursor())
            {
                ClearErrors();

                try
                {
                    var results = _Script.Compile(ScriptEditor1.Language, ScriptEditor1.Text);

                    // Any entry, warning or error, takes this branch. An empty collection means
                    // success.
                    if (results.Errors.Count > 0)
                    {
                        PopulateErrors(results);

                        // ignore warnings
                        if (silent && !results.ContainsErrors())
                        {
                            if (TaskDialog.Show(ResModule.LoadResString(252), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No) ==
                                TaskDialogButton.Yes)
                                return true;
                        }

                        ShowErrorList();
                    }
                    else
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    TaskDialog.Show("Scripting", ResModule.LoadResString(275), ex, TaskDialogIcon.Warning, TaskDialogButton.OK);
                }
            }

            return false;
        }

        /// <summary>
        /// Tries a graceful close first, but only when the process has a main window. If it is
        /// still alive after a limited wait, it is killed and waited for, so the UI blocks until
        /// the process ends.
        /// </summary>
        private void Stop()
        {
            // Nothing to do when Run never started a process or Stop already released it.
            if (_Process == null)
                return;

            using (new WaitCursor())
            {
                try
                {
                    if (!_Process.HasExited)
                    {
                        // A graceful close is tried only when the process has a main window.
                        // Windowless processes go straight to Kill.
                        if (IntPtr.Zero != _Process.MainWindowHandle)
                        {
                            _Process.CloseMainWindow();
                            // Waits at most 5000 ms, that is 5 seconds, for the window to close
                            // before HasExited is checked again.
                            _Process.WaitForExit(5000);
                        }
                    }

                    if (!_Process.HasExited)
                    {
                        _Process.Kill();
                        // Waits with no time limit, so the form stays blocked until the killed
                        // process has ended.
                        _Process.WaitForExit();
                    }

                    // Releasing and clearing _Process makes CanStop false and lets CanRun enable
                    // Run again. If an exception is thrown before this point, _Process keeps its
                    // old reference.
                    _Process.Close();
                    _Process.Dispose();
                    _Process = null;
                }
                catch (Exception ex)
                {
                    TaskDialog.Show("Scripting", ResModule.LoadResString(276), ex, TaskDialogIcon.Warning, TaskDialogButton.OK);
                }
            }
        }

        /// <summary>
        /// Reads the chosen language from the selected combo item's data and does nothing when it
        /// matches the editor. After confirmation, errors and status text are cleared and the
        /// editor is loaded with that language's template, which replaces the current code.
        /// Declining puts the combo back on the editor's language so the two agree.
        /// </summary>
        private void ChangeLanguage()
        {
            var lang = (ScriptLanguage)_CmdLanguage.get_ItemData(_CmdLanguage.ListIndex);

            if (lang == ScriptEditor1.Language)
                return;

            if (TaskDialog.Show(ResModule.LoadResString(238), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.Yes)
            {
                ClearErrors();
                ClearStatusText();
                // JScript and VBScript each have their own icon; any other language keeps the
                // form's current icon.
                Icon = lang switch
                {
                    ScriptLanguage.JScript => GlobalResources.LoadGlbResIcon(1543),
                    ScriptLanguage.VBScript => GlobalResources.LoadGlbResIcon(1544),
                    _ => Icon
                };

                ScriptEditor1.InitializeLanguage(lang);
                // The template fully replaces the existing text, so unsaved code is lost once the
                // user answers Yes.
                ScriptEditor1.Text = _Script.GetTemplate(lang);
            }
            else
            {
                // The selection is set back by item data, so it works whatever position the item
                // has in the list.
                _CmdLanguage.SelectItemByData((int)ScriptEditor1.Language);
            }
        }

        /// <summary>
        /// Each compiler entry becomes "number - text" with its line and column, and warnings keep
        /// their warning kind so the list's filters can separate them.
        /// </summary>
        private void PopulateErrors(System.CodeDom.Compiler.CompilerResults results)
        {
            foreach (System.CodeDom.Compiler.CompilerError error in results.Errors)
            {
                ErrorListView1.Add(error.ErrorNumber + " - " + error.ErrorText, error.Line, error.Column,
                    error.IsWarning ? ErrorKind.Warning : ErrorKind.Error);
            }
        }

        private void PopulateErrors(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<Point, string>> errors)
        {
            foreach (var error in errors)
                ErrorListView1.Add(error.Value, error.Key.Y, error.Key.X, ErrorKind.Error);
        }

        private void ShowErrorList()
        {
            // Pane id 836 is the error list pane that Load creates and then closes.
            DkPane1.SelectPane(836);
        }

        private void ClearErrors()
        {
            ErrorListView1.Clear();
        }

        private void HideErrorList()
        {
            // Closing the pane and selecting the editor puts the user straight back into the code.
            DkPane1.ClosePane(836);
            ScriptEditor1.Select();
        }

        private void ShowFindReplace()
        {
            // Pane id 1532 is the find pane from Load. When text is selected, the search is
            // limited to that selection; otherwise it covers the whole document.
            DkPane1.SelectPane(1532);
            QuickFindReplace1.LookIn = ScriptEditor1.HasSelection ? QuickFindReplace.LookInMethod.CurrentSelection : QuickFindReplace.LookInMethod.CurrentDocument;
            QuickFindReplace1.Select();
            ClearStatusText();
        }

        private void SetStatusText(string text)
        {
            _StatusMsg.Text = text;
        }

        private void ClearStatusText()
        {
            _StatusMsg.Text = null;
        }

        #endregion

        #region Properties

        /// <summary>
        /// These properties are read by CmdBar1_UpdateEvent to enable commands. Checks and Run need
        /// both the script's permission and some text in the editor.
        /// </summary>
        private bool CanTestRun => _Script.CanTestRun && ScriptEditor1.HasText;

        /// <summary>
        /// Run stays disabled while a started process is still alive, so at most one process at a
        /// time can be tracked in _Process from the toolbar.
        /// </summary>
        private bool CanRun => _Script.CanRun && ScriptEditor1.HasText && !CanStop;

        /// <summary>
        /// Only a separate process counts; an entry point invoked in memory never makes Stop
        /// available.
        /// </summary>
        private bool CanStop => _Process != null && !_Process.HasExited;

        private bool CanCompile => _Script.CanCompile && ScriptEditor1.HasText;

        #endregion

        #region Event Handlers

        /// <summary>
        /// Routes a command by its control id. Edit commands go to the find box through GdmGlobals
        /// while it has focus, and to the editor otherwise. Ids not listed here, such as Comment,
        /// SelectAll and GoToLine, go to the editor.
        /// </summary>
        private void CmdBar1_Execute(object sender, _DCommandBarsEvents_ExecuteEvent e)
        {
            switch (e.control.Id)
            {
                case CmdIds.Run: // Run
                    Run();
                    break;
                case 1501: // Stop
                    Stop();
                    break;
                case CmdIds.Compile: // Compile
                    // Not silent, so a warnings-only result simply opens the error list without
                    // asking.
                    Compile(false);
                    break;
                case CmdIds.RunTest: // Test Run
                    TestRun(false);
                    break;
                case IdeCmd.Find: // Find and Replace...
                    ShowFindReplace();
                    break;
                case CmdIds.ErrorList:
                    ShowErrorList();
                    break;
                case 1102: // Language
                    ChangeLanguage();
                    break;
                case CmdIds.OK: // Save
                    SaveScript();
                    break;
                case CmdIds.Cancel: // Cancel
                    Close();
                    break;
                case CmdIds.FindNext: // Find Next
                    QuickFindReplace1.FindNext();
                    break;
                case IdeCmd.Undo:
                case IdeCmd.Redo:
                case IdeCmd.Cut:
                case IdeCmd.Copy:
                case IdeCmd.Paste:
                case IdeCmd.Delete:
                    // Focus decides the target, so Copy or Paste typed in the find box does not
                    // change the code.
                    if (QuickFindReplace1.ContainsFocus)
                        GdmGlobals.ProcessEditCmd(e.control.Id);
                    else
                        ScriptEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                    break;
                default:
                    ScriptEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                    break;
            }
        }

        /// <summary>
        /// Sets each control's enabled state from the current state of the form. Run, Stop, Compile
        /// and Test Run use the Can properties; other ids ask the editor.
        /// </summary>
        private void CmdBar1_UpdateEvent(object sender, _DCommandBarsEvents_UpdateEvent e)
        {
            switch (e.control.Id)
            {
                case CmdIds.New:
                case CmdIds.Open:
                case CmdIds.InsertFile:
                    // In read-only mode, commands that would bring in other text are disabled.
                    e.control.Enabled = !_ReadOnly;
                    break;
                case CmdIds.Run: // Run
                    e.control.Enabled = CanRun;
                    break;
                case 1501: // Stop
                    e.control.Enabled = CanStop;
                    break;
                case CmdIds.Compile: // Compile
                    e.control.Enabled = CanCompile;
                    break;
                case CmdIds.RunTest: // Test Run
                    e.control.Enabled = CanTestRun;
                    break;
                case IdeCmd.Undo:
                case IdeCmd.Redo:
                case IdeCmd.Cut:
                case IdeCmd.Copy:
                case IdeCmd.Paste:
                case IdeCmd.Delete:
                    // While the find box has focus, edit commands are always enabled so its text
                    // box can use them.
                    if (QuickFindReplace1.ContainsFocus)
                        e.control.Enabled = true;
                    else
                        ScriptEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                    break;
                default:
                    ScriptEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                    break;
            }
        }

        private void CmdBar1_ControlNotify(object sender, _DCommandBarsEvents_ControlNotifyEvent e)
        {
            // Code 768, marked as OnEditChanged, enables OK when the name or description is typed
            // in, even if the code itself is unchanged.
            if (e.code == 768) // OnEditChanged
            {
                _CmdOK.Enabled = true;
            }
        }

        private void ErrorListView1_ItemDoubleClick(object sender, ErrorListEventArgs e)
        {
            // Double-clicking an entry moves the caret to its stored line and column and focuses
            // the editor there.
            ScriptEditor1.SetCaretOffset(e.Line, e.Column);
            ScriptEditor1.Select();
        }

        private void StatusBar_PaneDblClick(StatusBarPane pane)
        {
            // Panes 1 and 2 are line and column from Load and open Go To Line, but only when that
            // command exists and is enabled. Pane 3 shows INS or OVR, and double-clicking it sends
            // an Insert keystroke to the focused control.
            if (pane.Id == 1 || pane.Id == 2)
            {
                var ctl = CmdBar1.FindControl(XTPControlType.xtpControlButton, IdeCmd.GoToLine, true, true);

                if ((ctl != null) && ctl.Enabled)
                    ctl.Execute();
            }
            else if (pane.Id == 3)
            {
                SendKeys.Send("{INS}");
            }
        }

        private void ScriptEditor1_CodeChanged(object sender, EventArgs e)
        {
            // OK follows the editor's content, so deleting all text disables saving. Any older
            // status message is cleared as well.
            _CmdOK.Enabled = ScriptEditor1.HasText;
            _StatusMsg.Text = null;
        }

        private void ScriptEditor1_SelectionChanged(object sender, EventArgs e)
        {
            _StatusLine.Text = "Ln " + ScriptEditor1.CurrentLine;
            _StatusColumn.Text = "Col " + ScriptEditor1.CurrentColumn;
        }

        private void ScriptEditor1_OverwriteModeChanged(object sender, EventArgs e)
        {
            // Keeps the insert pane in step with the editor, including toggles sent from the
            // status bar double-click.
            _StatusInsert.Text = ScriptEditor1.OverwriteMode ? "OVR" : "INS";
        }

        private void ScriptEditor1_TextUpdate(object sender, EventArgs e)
        {
            // The list is rebuilt on every text update from syntax errors only, so results of an
            // earlier compile or test run disappear once the user edits.
            ClearErrors();

            if (ScriptEditor1.HasSyntaxErrors())
                PopulateErrors(ScriptEditor1.GetSyntaxErrors());
        }

        private void QuickFindReplace1_StatusChanged(object sender, StatusEventArgs e)
        {
            SetStatusText(e.Text);
        }

        /// <summary>
        /// Builds the command bars (name, description and language fields when the script manages
        /// its own info), the status panes and the find and error panes, then hands the editor its
        /// context, language, popup menu and the script's code.
        /// </summary>
        private void frmScriptEditor_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            SettingsManager.RestoreState(this, 55, 65);
            SettingsManager.ApplyTheme(this);

            Icon = _Script.Language switch
            {
                ScriptLanguage.JScript => GlobalResources.LoadGlbResIcon(1543),
                ScriptLanguage.VBScript => GlobalResources.LoadGlbResIcon(1544),
                _ => Icon
            };

            // A title from the manager replaces the designer's "Script Editor", and read-only mode
            // adds a suffix, turning "Script Editor" into "Script Editor (Read-Only)".
            if (!string.IsNullOrEmpty(_MngRef.Title))
                Text = _MngRef.Title;
            if (_ReadOnly)
                Text += " (Read-Only)";

            CmdBar1.Icons = ResourceManager.MenuIcons;
            CmdBar1.EnableActions();

            // Every command id gets an action with its caption here before any control with that
            // id is added further down.
            CmdBar1.AddAction(1100, "Name", string.Empty, ResModule.LoadResMenuString(1100));
            CmdBar1.AddAction(1101, "Description", string.Empty, ResModule.LoadResMenuString(1101));
            CmdBar1.AddAction(1102, "Language", string.Empty, ResModule.LoadResMenuString(1102));
            CmdBar1.AddAction(IdeCmd.Undo, "Undo", string.Empty, ResModule.LoadResMenuString(IdeCmd.Undo));
            CmdBar1.AddAction(IdeCmd.Redo, "Redo", string.Empty, ResModule.LoadResMenuString(IdeCmd.Redo));
            CmdBar1.AddAction(IdeCmd.Cut, "Cut", string.Empty, ResModule.LoadResMenuString(IdeCmd.Cut));
            CmdBar1.AddAction(IdeCmd.Copy, "Copy", string.Empty, ResModule.LoadResMenuString(IdeCmd.Copy));
            CmdBar1.AddAction(IdeCmd.Paste, "Paste", string.Empty, ResModule.LoadResMenuString(IdeCmd.Paste));
            CmdBar1.AddAction(IdeCmd.Delete, "Delete", string.Empty, ResModule.LoadResMenuString(IdeCmd.Delete));
            CmdBar1.AddAction(IdeCmd.SelectAll, "Select All", string.Empty, ResModule.LoadResMenuString(IdeCmd.SelectAll));
            CmdBar1.AddAction(IdeCmd.Comment, "Comment", string.Empty, ResModule.LoadResMenuString(IdeCmd.Comment));
            CmdBar1.AddAction(IdeCmd.Uncomment, "Uncomment", string.Empty, ResModule.LoadResMenuString(IdeCmd.Uncomment));
            CmdBar1.AddAction(IdeCmd.GoToLine, "Go To Line", string.Empty, ResModule.LoadResMenuString(IdeCmd.GoToLine));
            CmdBar1.AddAction(CmdIds.Compile, "Compile", string.Empty, ResModule.LoadResMenuString(CmdIds.Compile));
            CmdBar1.AddAction(CmdIds.RunTest, "Test Run", string.Empty, ResModule.LoadResMenuString(CmdIds.RunTest));
            CmdBar1.AddAction(CmdIds.Run, "Run", string.Empty, ResModule.LoadResMenuString(CmdIds.Run));
            CmdBar1.AddAction(1501, "Stop", string.Empty, ResModule.LoadResMenuString(1501));
            CmdBar1.AddAction(IdeCmd.Find, "Find and Replace", string.Empty, ResModule.LoadResMenuString(IdeCmd.Find));
            CmdBar1.AddAction(CmdIds.FindNext, "Find Next", string.Empty, ResModule.LoadResMenuString(CmdIds.FindNext));
            CmdBar1.AddAction(CmdIds.ErrorList, "Error List", string.Empty, ResModule.LoadResMenuString(CmdIds.ErrorList));
            CmdBar1.AddAction(CmdIds.OK, "OK", string.Empty, ResModule.LoadResMenuString(CmdIds.OK));
            CmdBar1.AddAction(CmdIds.Cancel, "Cancel", string.Empty, ResModule.LoadResMenuString(CmdIds.Cancel));

            // The script's own fields come first, on a bar of their own, when it manages them.
            if (_Script.ManageInfo)
            {
                var infoBar = CmdBar1.Add("Script", CommandBarOption.None);
                _CmdName = infoBar.AddEx(XTPControlType.xtpControlEdit, 1100).AsType<CommandBarEdit>();
                _CmdName.Width = 180;
                ((ICommandBarEdit)_CmdName).Text = _Script.Name;
                _CmdDescription = infoBar.AddEx(XTPControlType.xtpControlEdit, 1101).AsType<CommandBarEdit>();
                _CmdDescription.Width = 260;
                ((ICommandBarEdit)_CmdDescription).Text = _Script.Description;
                _CmdLanguage = infoBar.AddEx(XTPControlType.xtpControlComboBox, 1102).AsType<CommandBarComboBox>();
                _CmdLanguage.DropDownListStyle = true;
                _CmdLanguage.AddItem("C#");
                // Right after AddItem, ListCount is the index of the item just added. After "C#"
                // the count is 1, so item 1 carries CSharp and item 2 carries VisualBasic, which
                // ChangeLanguage reads back.
                _CmdLanguage.set_ItemData(_CmdLanguage.ListCount, (int)ScriptLanguage.CSharp);
                _CmdLanguage.AddItem("Visual Basic");
                _CmdLanguage.set_ItemData(_CmdLanguage.ListCount, (int)ScriptLanguage.VisualBasic);
                // Selects the script's current language so ChangeLanguage only reacts to a real
                // change.
                _CmdLanguage.SelectItemByData((int)_Script.Language);
                // In read-only mode the language cannot be changed; the name and description boxes
                // are left enabled.
                _CmdLanguage.Enabled = !_ReadOnly;
            }

            var cmdBar = CmdBar1.Add("Standard", CommandBarOption.None);
            cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Undo);
            cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Redo);
            cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Cut, CommandBarControlOption.BeginGroup);
            cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Copy);
            cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Paste);
            cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Comment, CommandBarControlOption.BeginGroup);
            cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Uncomment);
            cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Compile, CommandBarControlOption.BeginGroup);
            cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.RunTest);
            cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Run);
            cmdBar.AddEx(XTPControlType.xtpControlButton, 1501);
            cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Find, CommandBarControlOption.BeginGroup);
            cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.ErrorList);
            // Kept in a field so the edit, code-change and load handlers can enable or disable
            // saving.
            _CmdOK = cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.OK, CommandBarControlOption.BeginGroup | CommandBarControlOption.DefaultItem);
            cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Cancel, CommandBarControlOption.DefaultItem);

            // Shortcuts raise Execute with the same ids as the buttons, so F5 follows the Run
            // path.
            CmdBar1.AddShortcut(Keys.Control, Keys.F, IdeCmd.Find);
            CmdBar1.AddShortcut(Keys.F3, CmdIds.FindNext);
            CmdBar1.AddShortcut(Keys.F5, CmdIds.Run);
            CmdBar1.AddShortcut(Keys.Control, Keys.G, IdeCmd.GoToLine);

            _StatusBar = CmdBar1.StatusBar;
            // Panes get ids 0 to 4. StatusBar_PaneDblClick depends on ids 1, 2 and 3 being line,
            // column and insert mode.
            _StatusMsg = _StatusBar.AddPane(0, StatusPaneOption.AutoFill);
            _StatusLine = _StatusBar.AddPane(1, 65, StatusPaneOption.None);
            _StatusColumn = _StatusBar.AddPane(2, 65, StatusPaneOption.NoBorders);
            _StatusInsert = _StatusBar.AddPane(3, "INS", 30, StatusPaneOption.None);
            _StatusProgress = _StatusBar.AddPane(4, 120, StatusPaneOption.None);
            _StatusBar.Visible = true;

            // This popup is handed to both the editor and the find box as their shortcut menu.
            _CmdPopup = CmdBar1.Add("Shortcut", XTPBarPosition.xtpBarPopup, CommandBarOption.None);

            // The find box and the error list dock below the editor and stay closed until their
            // commands select them.
            var paneFind = DkPane1.CreatePane(1532, "Find and Replace", 200, 120, DockingDirection.DockBottomOf);
            paneFind.Handle = QuickFindReplace1.Handle.ToInt32();
            // The error pane is docked relative to pane 1532, and both panes are closed at once,
            // so neither shows until its command selects it.
            var paneErrors = DkPane1.CreatePane(836, "Error List", 200, 120, DockingDirection.DockBottomOf, 1532);
            paneErrors.Handle = ErrorListView1.Handle.ToInt32();
            DkPane1.ClosePane(1532);
            DkPane1.ClosePane(836);

            // The static event is removed again in FormClosing.
            SettingsManager.OnChange += new OnSettingPageEventHandler(SettingsManager_OnChange);

            // When no context was passed in, the editor falls back to ScriptEditorContext.Default.
            ScriptEditor1.Initialize(_Context ?? ScriptEditorContext.Default, _CmdPopup);
            ScriptEditor1.InitializeLanguage(_Script.Language);
            QuickFindReplace1.Initialize(ScriptEditor1, _CmdPopup);

            ResumeLayout();

            // A new script starts from the template of its language.
            ScriptEditor1.Text = string.IsNullOrEmpty(_Script.Code) ? _Script.GetTemplate(_Script.Language) : _Script.Code;
            // Read-only, Changed and OK are set after the text is loaded, so loading does not
            // count as an edit and OK stays disabled until the user changes something.
            ScriptEditor1.ReadOnly = _ReadOnly;
            ScriptEditor1.Changed = false;
            _CmdOK.Enabled = false;
        }

        private void frmScriptEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form is hidden first. Then the static OnChange handler is removed so settings
            // changes stop reaching this closed form, and the window state is saved.
            Hide();

            SettingsManager.OnChange -= new OnSettingPageEventHandler(SettingsManager_OnChange);
            SettingsManager.SaveState(this);
        }

        private void frmScriptEditor_Shown(object sender, EventArgs e)
        {
            // Pending messages are pumped so the form is painted before the cache build below.
            Application.DoEvents(); // to show refresh UI

            ScriptEditorContext.BuildDefaultCache(true);
            ScriptEditor1.Select();
        }

        /// <summary>
        /// Of the settings changes, only a change of visual theme is acted on; it re-themes this
        /// form.
        /// </summary>
        private void SettingsManager_OnChange(object sender, SettingEventArgs e)
        {
            SuspendLayout();
            switch (e.Key)
            {
                case "Settings.VisualThemes":
                    SettingsManager.ApplyTheme(this);
                    break;
            }
            ResumeLayout();
        }

        /// <summary>
        /// Fits the editor into the client area that the command bars leave free. For example, a
        /// rect with Left 0, Top 50, Width 784 and Height 562 gives bounds (0, 50) with size 784 by
        /// 512.
        /// </summary>
        private void CmdBar1_ResizeEvent(object sender, EventArgs e)
        {
            var newBounds = CmdBar1.GetClientRect();
            ScriptEditor1.SetBounds(newBounds.Left, newBounds.Top, newBounds.Width - newBounds.Left,
                newBounds.Height - newBounds.Top);
        }

        private void frmScriptEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Reactivates the owner, if there is one, so focus returns to the window that opened
            // this dialog.
            Owner?.Activate();
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The callback is acquired once here and used by SaveScript. A null script becomes an
        /// empty ScriptBase, and read-only mode comes from the EditorOption.ReadOnly flag.
        /// </summary>
        public frmScriptEditor(EditorsManager manager, ScriptEditorContext context, ScriptBase script, EditorOption options)
        {
            InitializeComponent();

            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _Context = context;
            _Script = script ?? new ScriptBase();
            _Options = options;
            _ReadOnly = _Options.HasFlag(EditorOption.ReadOnly);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Disposes the designer components in try, and base.Dispose in finally, so the base form
        /// is released even if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Windows Form Designer generated code

        // ReSharper disable ConvertPropertyToExpressionBody
        // ReSharper disable RedundantNameQualifier
        // DO NOT REMOVE !!!

        internal AxCommandBars CmdBar1;
        /// <summary>
        /// The code editor: its text, selection and mode events drive the OK state, the status
        /// panes and the syntax-error list.
        /// </summary>
        internal ScriptEditor ScriptEditor1;
        /// <summary>
        /// Docking host for the find and error panes, addressed by ids 1532 and 836.
        /// </summary>
        internal AxDockingPane DkPane1;
        /// <summary>
        /// Find box bound to the editor in Load; it reports its messages through StatusChanged to
        /// the message pane.
        /// </summary>
        internal QuickFindReplace QuickFindReplace1;
        /// <summary>
        /// Lists both compiler results and syntax errors. A double-click on an entry moves the
        /// editor's caret to it.
        /// </summary>
        internal ErrorListView ErrorListView1;
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScriptEditor));
            this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            this.ScriptEditor1 = new ObteTo.Gdm.Extensibility.ScriptEditor();
            this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
            this.ErrorListView1 = new ObteTo.Gdm.Controls.ErrorListView();
            this.QuickFindReplace1 = new ObteTo.Gdm.Extensibility.QuickFindReplace();
            ((System.ComponentModel.ISupportInitialize) (this.CmdBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.DkPane1)).BeginInit();
            this.SuspendLayout();
            // 
            // CmdBar1
            // 
            this.CmdBar1.Enabled = true;
            this.CmdBar1.Location = new System.Drawing.Point(12, 12);
            this.CmdBar1.Name = "CmdBar1";
            this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State) (resources.GetObject("CmdBar1.OcxState")));
            this.CmdBar1.Size = new System.Drawing.Size(24, 24);
            this.CmdBar1.TabIndex = 0;
            this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
            this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
            this.CmdBar1.ResizeEvent += new System.EventHandler(this.CmdBar1_ResizeEvent);
            this.CmdBar1.ControlNotify += new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEventHandler(this.CmdBar1_ControlNotify);
            // 
            // ScriptEditor1
            // 
            this.ScriptEditor1.Changed = false;
            this.ScriptEditor1.Location = new System.Drawing.Point(72, 12);
            this.ScriptEditor1.Name = "ScriptEditor1";
            this.ScriptEditor1.OverwriteMode = false;
            this.ScriptEditor1.Size = new System.Drawing.Size(420, 433);
            this.ScriptEditor1.TabIndex = 2;
            this.ScriptEditor1.OverwriteModeChanged += new System.EventHandler(this.ScriptEditor1_OverwriteModeChanged);
            this.ScriptEditor1.SelectionChanged += new System.EventHandler(this.ScriptEditor1_SelectionChanged);
            this.ScriptEditor1.TextChanged += new System.EventHandler(this.ScriptEditor1_CodeChanged);
            this.ScriptEditor1.TextUpdate += new System.EventHandler(this.ScriptEditor1_TextUpdate);
            // 
            // DkPane1
            // 
            this.DkPane1.Enabled = true;
            this.DkPane1.Location = new System.Drawing.Point(42, 12);
            this.DkPane1.Name = "DkPane1";
            this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State) (resources.GetObject("DkPane1.OcxState")));
            this.DkPane1.Size = new System.Drawing.Size(24, 24);
            this.DkPane1.TabIndex = 1;
            // 
            // ErrorListView1
            // 
            this.ErrorListView1.Location = new System.Drawing.Point(72, 451);
            this.ErrorListView1.Name = "ErrorListView1";
            this.ErrorListView1.ShowClearAll = true;
            this.ErrorListView1.ShowCopy = true;
            this.ErrorListView1.ShowLineInfo = true;
            this.ErrorListView1.EnableFilters = true;
            this.ErrorListView1.Size = new System.Drawing.Size(700, 99);
            this.ErrorListView1.TabIndex = 4;
            this.ErrorListView1.ItemDoubleClick += new ObteTo.Gdm.Controls.ErrorListEventHandler(this.ErrorListView1_ItemDoubleClick);
            // 
            // QuickFindReplace1
            // 
            this.QuickFindReplace1.Location = new System.Drawing.Point(498, 12);
            this.QuickFindReplace1.Name = "QuickFindReplace1";
            this.QuickFindReplace1.Padding = new System.Windows.Forms.Padding(2);
            this.QuickFindReplace1.Size = new System.Drawing.Size(274, 311);
            this.QuickFindReplace1.TabIndex = 3;
            this.QuickFindReplace1.StatusChanged += new ObteTo.Gdm.OnStatusEventHandler(this.QuickFindReplace1_StatusChanged);
            // 
            // frmScriptEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.CmdBar1);
            this.Controls.Add(this.QuickFindReplace1);
            this.Controls.Add(this.ErrorListView1);
            this.Controls.Add(this.DkPane1);
            this.Controls.Add(this.ScriptEditor1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmScriptEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Script Editor";
            this.FormClosing += new FormClosingEventHandler(frmScriptEditor_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmScriptEditor_FormClosed);
            this.Load += new System.EventHandler(this.frmScriptEditor_Load);
            this.Shown += new System.EventHandler(this.frmScriptEditor_Shown);
            ((System.ComponentModel.ISupportInitialize) (this.CmdBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.DkPane1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
