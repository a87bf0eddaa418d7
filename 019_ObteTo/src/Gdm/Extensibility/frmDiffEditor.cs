/*
 * Shows a dialog that compares one source text with one target text, picked from the criteria's
 * source and target sets, lets the user edit them and hands the criteria back on OK. Load builds
 * the command bar, the two set pickers, the status panes and the hidden find pane; Shown then
 * calls InitializeDiff to show the sets at index zero. Picking a set runs through CmdBar1_Execute
 * into SelectSource or SelectTarget, which fetch missing text through the action delegate. Editor
 * text changes are copied back into the current sets unless _SuspendChanges is set. SaveDiff lets
 * a manager callback cancel or take over the close.
 */
using System;
using System.Windows.Forms;
using XtremeCommandBars;
using ObteTo.Gdm;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Extensibility
{
    internal partial class frmDiffEditor : Form
    {
        /// <summary>
        /// Manager that supplies the window title and the dialog callback, and receives the
        /// criteria in SelDiffCriteria when OK completes without the callback handling it.
        /// </summary>
        private readonly EditorsManager _MngRef;

        private CommandBar _CmdPopup;

        private XtremeCommandBars.StatusBar _StatusBar;
        private StatusBarPane _StatusMsg;
        private StatusBarPane _StatusLine;
        private StatusBarPane _StatusColumn;
        private StatusBarPane _StatusInsert;
        private StatusBarPane _StatusProgress;
        private CommandBarComboBox _CmdSource;
        private CommandBarComboBox _CmdTarget;

        /// <summary>
        /// Optional loader called with a set whose Text is still null, the first time that set is
        /// picked in a combo; may be null, in which case the set is shown as it is.
        /// </summary>
        private readonly Action<DiffCriteria.DiffSet> _Action;
        /// <summary>
        /// Taken from the manager in the constructor and may be null; SaveDiff skips it when it is.
        /// </summary>
        private readonly Ixbetia.WinACL.DialogActionEventHandler _Callback;
        private readonly DiffCriteria _Criteria;
        private CommandBarControl _CmdOK;

        /// <summary>
        /// Zero-based indexes into Sources and Targets of the sets now in the editor; both start at
        /// 0, matching what InitializeDiff shows.
        /// </summary>
        private int _SourceIndex;
        private int _TargetIndex;
        /// <summary>
        /// True while the form itself loads text into the editor, so DiffEditor1_TextChanged does
        /// not copy that text back into a set or enable OK.
        /// </summary>
        private bool _SuspendChanges;

        #region " Constructor/Destructor "

        /// <summary>
        /// A null criteria is replaced by an empty one so the form never has to check for it.
        /// </summary>
        public frmDiffEditor(EditorsManager manager, DiffCriteria criteria, Action<DiffCriteria.DiffSet> action)
        {
            InitializeComponent();
             
            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _Criteria = criteria ?? new DiffCriteria();
            _Action = action;
            _Criteria = criteria ?? new DiffCriteria();
            // Each side gets at least one set, so index 0 used by InitializeDiff and the combos
            // always exists.
            if (!_Criteria.HasSources)
                _Criteria.Sources = new DiffCriteria.DiffSets { new DiffCriteria.DiffSet() };
            if (!_Criteria.HasTargets)
                _Criteria.Targets = new DiffCriteria.DiffSets { new DiffCriteria.DiffSet() };
        }

        /// <summary>
        /// Disposes the designer container's components, then always lets the base form release
        /// itself, even if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && !(components == null))
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region " Working Methods "

        /// <summary>
        /// Offers the criteria to the callback as an OK action first. Cancel keeps the dialog open;
        /// Handled closes it with DialogResult.None and leaves the manager's SelDiffCriteria
        /// untouched; with no callback or neither flag, the criteria are stored and the dialog
        /// closes with OK.
        /// </summary>
        private void SaveDiff()
        {
            if (_Callback != null)
            {
                var eargs = new Ixbetia.WinACL.DialogActionEventArgs(Ixbetia.WinACL.DialogAction.OK, _Criteria);
                _Callback(this, eargs);

                if (eargs.Cancel) 
                    return;
                if (eargs.Handled)
                {
                    DialogResult = DialogResult.None;
                    Close();
                    return;
                }
            }
            _MngRef.SelDiffCriteria = _Criteria;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Picking the set already shown does nothing. A target with no text is first filled by the
        /// action; if that throws, a warning is shown and the set is still put in the editor as it
        /// is. Changes are suspended around SetTarget so the loaded text is not taken for a user
        /// edit.
        /// </summary>
        private void SelectTarget(int index)
        {
            if (_TargetIndex == index)
                return;
            if (_Criteria.Targets[index].Text == null && _Action != null)
                try
                {
                    _Action(_Criteria.Targets[index]);
                }
                catch (Exception ex)
                {
                    Ixbetia.WinACL.TaskDialog.Show("Differences", ResModule.LoadResString(271), ex,Ixbetia.WinACL.TaskDialogIcon.WarningError);
                }
            _SuspendChanges = true;
            DiffEditor1.SetTarget(_Criteria.Targets[index]);
            _TargetIndex = index;
            _SuspendChanges = false;
        }

        /// <summary>
        /// Same steps as SelectTarget for the source side, with its own warning resource.
        /// </summary>
        private void SelectSource(int index)
        {
            if (_SourceIndex == index)
                return;
            if (_Criteria.Sources[index].Text == null && _Action != null)
                try
                {
                    _Action(_Criteria.Sources[index]);
                }
                catch (Exception ex)
                {
                    Ixbetia.WinACL.TaskDialog.Show("Differences", ResModule.LoadResString(272), ex,Ixbetia.WinACL.TaskDialogIcon.WarningError);
                }
            _SuspendChanges = true;
            DiffEditor1.SetSource(_Criteria.Sources[index]);
            _SourceIndex = index;
            _SuspendChanges = false;
        }

        /// <summary>
        /// Shows the current source and target pair with the criteria's language; changes are
        /// suspended so the initial text does not enable OK.
        /// </summary>
        private void InitializeDiff()
        {
            _SuspendChanges = true;
            DiffEditor1.ShowDiff(_Criteria.Sources[_SourceIndex], _Criteria.Targets[_TargetIndex], _Criteria.Language, _Criteria.CustomLanguage);
            DiffEditor1.Select();
            _SuspendChanges = false;
        }

        /// <summary>
        /// Opens the docked find pane created in Load under id 1532, searching only the selection
        /// when the editor has one, and clears any old status message.
        /// </summary>
        private void ShowFindReplace()
        {
            Gdm.GdmExtensions.SelectPane(DkPane1, 1532);
            QuickFindReplace1.LookIn = DiffEditor1.HasSelection ? QuickFindReplace.LookInMethod.CurrentSelection : QuickFindReplace.LookInMethod.CurrentDocument;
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

        #region " Event Handlers "

        /// <summary>
        /// Dispatches command bar actions by control id. The combos list sets from item 1, so
        /// picking the third source item gives ListIndex 3 and SelectSource(2).
        /// </summary>
        private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            switch (e.control.Id)
            {
                    // Source
                case 4401:
                    SelectSource(_CmdSource.ListIndex - 1);
                    break;
                    // Target
                case 4402:
                    SelectTarget(_CmdTarget.ListIndex - 1);
                    break;
                    // Find & Replace
                case IdeCmd.Find:
                    ShowFindReplace();
                    break;
                    // Undo, Redo and File status 
                case 505:
                case 506:
                case IdeCmd.GoToLine:
                    DiffEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                    break;
                    // OK
                case CmdIds.OK:
                    SaveDiff();
                    break;
                    // Cancel
                case CmdIds.Cancel:
                    Close();
                    break;
                    // Find Next
                case CmdIds.FindNext:
                    QuickFindReplace1.FindNext();
                    break;
                    // Cut, Copy, Paste, Delete and Select All
                case IdeCmd.Undo:
                case IdeCmd.Redo:
                case IdeCmd.Cut:
                case IdeCmd.Copy:
                case IdeCmd.Paste:
                case IdeCmd.Delete:
                    // Edit commands go to the find pane's own text fields while it has focus;
                    // otherwise the diff editor runs them.
                    if (QuickFindReplace1.ContainsFocus)
                        GdmGlobals.ProcessEditCmd(e.control.Id);
                    else
                        DiffEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                    break;
            }

        }

        /// <summary>
        /// Sets the enabled state of commands before they are drawn: with focus in the find pane
        /// the edit commands are always enabled, otherwise the diff editor decides for them and for
        /// the undo, redo and go-to-line buttons.
        /// </summary>
        private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
        {
            switch (e.control.Id)
            {
                    // Cut, Copy, Paste, Delete and Select All
                case IdeCmd.Undo:
                case IdeCmd.Redo:
                case IdeCmd.Cut:
                case IdeCmd.Copy:
                case IdeCmd.Paste:
                case IdeCmd.Delete:
                    if (QuickFindReplace1.ContainsFocus)
                    {
                        e.control.Enabled = true;
                        break;
                    }
                    DiffEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                    break;
                    // Undo, Redo and File status 
                case 505:
                case 506:
                case IdeCmd.GoToLine:
                    DiffEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                    break;
            }
        }

        /// <summary>
        /// Keeps find and replace working on whichever half of the diff editor is active.
        /// </summary>
        private void DiffEditor1_ActiveEditorChanged(object sender, EventArgs e)
        {
            QuickFindReplace1.SetActiveView(((IEditor)DiffEditor1).View);
        }

        /// <summary>
        /// A side is copied back only if the editor reports it changed and its set is not ReadOnly;
        /// the set is then marked Changed. OK is enabled on any user edit, even one to a read-only
        /// side, while the status message is cleared on every change.
        /// </summary>
        private void DiffEditor1_TextChanged(object sender, EventArgs e)
        {
            if (!_SuspendChanges)
            {
                if (DiffEditor1.SourceChanged && !_Criteria.Sources[_SourceIndex].ReadOnly)
                {
                    var changedSource = _Criteria.Sources[_SourceIndex];
                    changedSource.Text = DiffEditor1.SourceText;
                    changedSource.Changed = true;
                }
                if (DiffEditor1.TargetChanged && !_Criteria.Targets[_TargetIndex].ReadOnly)
                {
                    var changedTarget = _Criteria.Targets[_TargetIndex];
                    changedTarget.Text = DiffEditor1.TargetText;
                    changedTarget.Changed = true;
                }
                _CmdOK.Enabled = true;
            }
            _StatusMsg.Text = null;
        }

        /// <summary>
        /// Shows the caret position in the line and column panes.
        /// </summary>
        private void DiffEditor1_SelectionChanged(object sender, EventArgs e)
        {
            _StatusLine.Text = "Ln " + DiffEditor1.CurrentLine;
            _StatusColumn.Text = "Col " + DiffEditor1.CurrentColumn;
        }

        /// <summary>
        /// Shows the insert or overwrite state in pane 3.
        /// </summary>
        private void ScriptEditor1_OverwriteModeChanged(object sender, EventArgs e)
        {
            _StatusInsert.Text = DiffEditor1.OverwriteMode ? "OVR" : "INS";
        }

        private void QuickFindReplace1_StatusChanged(object sender, StatusEventArgs e)
        {
            SetStatusText(e.Text);
        }

        /// <summary>
        /// Pane ids match those added in Load: double-clicking the line or column pane runs Go To
        /// Line when that button exists and is enabled, and double-clicking the INS pane sends the
        /// Insert key to toggle overwrite mode.
        /// </summary>
        private void StatusBar_PaneDblClick(StatusBarPane pane)
        {
            if (pane.Id == 1 || pane.Id == 2)
            {
                var cmd = CmdBar1.FindControl(XTPControlType.xtpControlButton, IdeCmd.GoToLine, true, true);
                if (cmd != null && cmd.Enabled)
                    cmd.Execute();
                return;
            }
            if (pane.Id == 3)
                SendKeys.Send("{INS}");
        }

        /// <summary>
        /// Keeps each picker combo about as wide as the editor half it selects for, then relayouts
        /// the command bar.
        /// </summary>
        private void DiffEditor1_SplitterResize(object sender, EventArgs e)
        {
            _CmdSource.Width = DiffEditor1.SourceRectangle.Width - 5;
            _CmdTarget.Width = DiffEditor1.TargetRectangle.Width - 2;
            CmdBar1.RecalcLayout();
        }

        /// <summary>
        /// Builds the command bars with the source and target pickers, the status panes and the
        /// find pane; the comparison itself is shown once the form is up (Shown).
        /// </summary>
        private void frmDiffEditor_Load(object sender, EventArgs e)
        {
            // Actions are registered before the toolbar controls with the same ids are added, so
            // those controls take their captions and descriptions from them.
            SuspendLayout();

            SettingsManager.RestoreState(this, 55, 65);
            SettingsManager.ApplyTheme(this);

            Icon = Resources.GlobalResources.LoadGlbResIcon(2131);

            if (!string.IsNullOrEmpty(_MngRef.Title))
                Text = _MngRef.Title;

            CmdBar1.Icons = Resources.ResourceManager.MenuIcons;
            CmdBar1.EnableActions();

            CmdBar1.AddAction(4401, "Source", string.Empty, ResModule.LoadResMenuString(4401));
            CmdBar1.AddAction(4402, "Target", string.Empty, ResModule.LoadResMenuString(4402));
            CmdBar1.AddAction(505, "Undo", string.Empty, ResModule.LoadResMenuString(505));
            CmdBar1.AddAction(506, "Redo", string.Empty, ResModule.LoadResMenuString(506));
            CmdBar1.AddAction(IdeCmd.GoToLine, "Go To Line", string.Empty, ResModule.LoadResMenuString(IdeCmd.GoToLine));
            CmdBar1.AddAction(IdeCmd.Find, "Find and Replace", string.Empty, ResModule.LoadResMenuString(IdeCmd.Find));
            CmdBar1.AddAction(CmdIds.FindNext, "Find Next", string.Empty, ResModule.LoadResMenuString(CmdIds.FindNext));
            CmdBar1.AddAction(CmdIds.OK, "OK", string.Empty, ResModule.LoadResMenuString(CmdIds.OK));
            CmdBar1.AddAction(CmdIds.Cancel, "Cancel", string.Empty, ResModule.LoadResMenuString(CmdIds.Cancel));

            var cmdBar = CmdBar1.Add("Standard", CommandBarOption.None);
            // The two combos are kept in fields because Execute reads their ListIndex and
            // SplitterResize sets their widths.
            _CmdSource = cmdBar.AddEx(XTPControlType.xtpControlComboBox, 4401).AsType<CommandBarComboBox>();
            _CmdTarget = cmdBar.AddEx(XTPControlType.xtpControlComboBox, 4402).AsType<CommandBarComboBox>();
            cmdBar.AddEx(XTPControlType.xtpControlButton, 505, CommandBarControlOption.BeginGroup);
            cmdBar.AddEx(XTPControlType.xtpControlButton, 506);
            cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Find, CommandBarControlOption.BeginGroup);
            _CmdOK = cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.OK, CommandBarControlOption.BeginGroup | CommandBarControlOption.DefaultItem);
            cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Cancel, CommandBarControlOption.DefaultItem);

            // The combos list the sets in order, so ListIndex is the set index plus one.
            _CmdSource.DropDownListStyle = true;
            foreach (var set in _Criteria.Sources)
                _CmdSource.AddItem(set.ToString());
            // ListIndex is the set index plus one, so the starting index 0 selects the first item.
            _CmdSource.ListIndex = _SourceIndex + 1;
            _CmdTarget.DropDownListStyle = true;
            foreach (var set in _Criteria.Targets)
                _CmdTarget.AddItem(set.ToString());
            _CmdTarget.ListIndex = _TargetIndex + 1;

            CmdBar1.AddShortcut(Keys.Control, Keys.F, IdeCmd.Find);
            CmdBar1.AddShortcut(Keys.F3, CmdIds.FindNext);
            CmdBar1.AddShortcut(Keys.Control, Keys.G, IdeCmd.GoToLine);

            // Pane ids 0 to 4 are the ones StatusBar_PaneDblClick tests; the message pane fills
            // the remaining width.
            _StatusBar = CmdBar1.StatusBar;
            _StatusMsg = _StatusBar.AddPane(0, StatusPaneOption.AutoFill);
            _StatusLine = _StatusBar.AddPane(1, 65, StatusPaneOption.None);
            _StatusColumn = _StatusBar.AddPane(2, 65, StatusPaneOption.NoBorders);
            _StatusInsert = _StatusBar.AddPane(3, "INS", 30, StatusPaneOption.None);
            _StatusProgress = _StatusBar.AddPane(4, 120, StatusPaneOption.None);
            _StatusBar.Visible = true;

            // One popup bar serves as the context menu for both the diff editor and the find pane,
            // which both receive it below.
            _CmdPopup = CmdBar1.Add("Shortcut", XTPBarPosition.xtpBarPopup, CommandBarOption.None);

            // The find pane docks below the editors and stays closed until Find selects it.
            var paneFind = DkPane1.CreatePane(1532, "Find and Replace", 200, 120, XtremeDockingPane.DockingDirection.DockBottomOf);
            // The docking pane hosts the QuickFindReplace control through its window handle; the
            // pane is then closed until ShowFindReplace selects it.
            paneFind.Handle = QuickFindReplace1.Handle.ToInt32();
            DkPane1.ClosePane(1532);

            // The static event is removed again in FormClosing.
            SettingsManager.OnChange += new OnSettingPageEventHandler(SettingsManager_OnChange);

            DiffEditor1.Initialize(_CmdPopup);
            QuickFindReplace1.Initialize(DiffEditor1, _CmdPopup);

            ResumeLayout();

            // OK stays disabled until the first user edit in DiffEditor1_TextChanged.
            _CmdOK.Enabled = false;
        }

        /// <summary>
        /// Hides the form first, then unhooks the static settings event so the closed form is no
        /// longer called, and saves the window state.
        /// </summary>
        private void frmDiffEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();

            SettingsManager.OnChange -= new OnSettingPageEventHandler(SettingsManager_OnChange);
            SettingsManager.SaveState(this);
        }

        /// <summary>
        /// Relayouts the editor and processes pending messages so the editor has its shown size
        /// before the comparison is loaded.
        /// </summary>
        private void frmDiffEditor_Shown(object sender, EventArgs e)
        {
            DiffEditor1.RecalcLayout();
            Application.DoEvents();
            InitializeDiff();
        }

        /// <summary>
        /// Only a change of visual theme affects this form; other setting keys are ignored.
        /// </summary>
        private void SettingsManager_OnChange(object sender, SettingEventArgs e)
        {
            SuspendLayout();
            switch(e.Key)
            {
                case "Settings.VisualThemes":
                    SettingsManager.ApplyTheme(this);
                    break;
            }
            ResumeLayout();
        }

        /// <summary>
        /// Fits the client panel, and so the docked diff editor, to the rectangle the command bars
        /// report as their client area.
        /// </summary>
        private void CmdBar1_ResizeEvent(object sender, EventArgs e)
        {
            var rect = CmdBar1.GetClientRect();
            pnlClient.SetBounds(rect.Left, rect.Top, rect.Width - rect.Left, rect.Height - rect.Top);
        }

        /// <summary>
        /// Gives activation back to the owner window once the dialog is gone.
        /// </summary>
        private void frmDiffEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate();
        }

        #endregion
    }
}
