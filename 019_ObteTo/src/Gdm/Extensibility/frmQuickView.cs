/*
 * Shows a given text read-only in an editor with a language lexer, offering Save As, Copy, Select
 * All, Find, Find Next and Go To Line. Load builds the command actions, toolbar, shortcuts, status
 * panes and a find pane docked in DkPane1, then hands the text and language to TextEditor1.
 * CmdBar1_Execute and CmdBar1_UpdateEvent route command ids by focus: edit commands go to
 * GdmGlobals.ProcessEditCmd while the find control has focus, and otherwise to the editor. Editor
 * and find events keep the status panes current. Closing saves the window state and drops the
 * static settings subscription.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ObteTo.Gdm.Settings;
using XtremeCommandBars;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Extensibility
{
    partial class frmQuickView : Form
    {
        private readonly EditorsManager _MngRef;
        /// <summary>
        /// Set on TextEditor1.Language in Load.
        /// </summary>
        private readonly SyntaxLanguageLexier _Language;
        private readonly string _Text;

        /// <summary>
        /// Created in Load and passed to both TextEditor1 and QuickFindReplace1 in their Initialize
        /// calls.
        /// </summary>
        private CommandBar _CmdPopup;

        /// <summary>
        /// The status bar and its panes stay null until Load creates them, so the editor handlers
        /// that write to them depend on Load running first; Load also sets the text only after the
        /// panes exist.
        /// </summary>
        private XtremeCommandBars.StatusBar _StatusBar;
        private StatusBarPane _StatusMsg;
        private StatusBarPane _StatusLine;
        private StatusBarPane _StatusColumn;
        private StatusBarPane _StatusInsert;
        private StatusBarPane _StatusProgress;

        public frmQuickView(EditorsManager manager, string text, SyntaxLanguageLexier language)
        {
            InitializeComponent();
            _MngRef = manager;
            _Text = text;
            _Language = language;
        }

        private void SaveFileAs()
        {
            // Dialogs belongs to the manager and may be shared, so its title, filter and index are
            // set again on each call.
            _MngRef.Dialogs.Title = "Save As";
            _MngRef.Dialogs.Filter = ResModule.LoadResString(266);
            _MngRef.Dialogs.FilterIndex = 0;

            if (_MngRef.Dialogs.ShowSaveFile() == DialogResult.OK)
            {
                // Writes the editor's whole text, replacing any existing file; if the dialog is
                // cancelled, nothing is written.
                File.WriteAllText(_MngRef.Dialogs.Filename, TextEditor1.Text);
            }
        }

        private void ShowFindReplace()
        {
            // Reopens the find pane that Load created and then closed.
            DkPane1.SelectPane( 1532 );

            // Searches only the selection when the editor has one; otherwise it searches the whole
            // document.
            QuickFindReplace1.LookIn = TextEditor1.HasSelection ? QuickFindReplace.LookInMethod.CurrentSelection : QuickFindReplace.LookInMethod.CurrentDocument;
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
        
        private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            switch (e.control.Id)
            {
                // File
                case CmdIds.SaveAs: //ID_FILE_SAVE_AS
                    SaveFileAs();
                    break;

                // Edit
                case IdeCmd.Find:
                    ShowFindReplace();
                    break;

                case CmdIds.FindNext:
                    QuickFindReplace1.FindNext();
                    break;

                // Common edit menu items
                case IdeCmd.Undo:
                case IdeCmd.Redo:
                case IdeCmd.Cut:
                case IdeCmd.Copy:
                case IdeCmd.Paste:
                case IdeCmd.Delete:
                    // While the find control has focus, edit commands go to the global handler
                    // instead of acting on the editor behind it.
                    if (QuickFindReplace1.ContainsFocus)
                    {
                        GdmGlobals.ProcessEditCmd(e.control.Id);
                        break;
                    }

                    TextEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                    break;

                default:
                    // Commands without their own case, such as Select All and Go To Line, are run
                    // by the editor.
                    TextEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                    break;
            }
        }

        private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
        {
            switch (e.control.Id)
            {
                // Common edit menu items
                case IdeCmd.Undo:
                case IdeCmd.Redo:
                case IdeCmd.Cut:
                case IdeCmd.Copy:
                case IdeCmd.Paste:
                case IdeCmd.Delete:
                    if (QuickFindReplace1.ContainsFocus)
                    {
                        // While the find control has focus, these commands stay enabled whatever
                        // the editor's state.
                        e.control.Enabled = true;
                        break;
                    }
                    TextEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                    break;

                default:
                    TextEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                    break;
            }
        }

        private void StatusBar_PaneDblClick(StatusBarPane pane)
        {
            // Ids 1 and 2 are the line and column panes, and id 3 is the insert pane, all created
            // in Load.
            if (pane.Id == 1 || pane.Id == 2)
            {
                // Runs Go To Line through its command bar button, and only if that button is found
                // and enabled.
                CommandBarControl ctrl = CmdBar1.FindControl(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.GoToLine, true, true);
                if (ctrl != null && ctrl.Enabled)
                    ctrl.Execute();
            }
            else if (pane.Id == 3)
            {
                // Sends an Insert keypress to the focused control.
                SendKeys.Send("{INS}");
            }
        }

        private void TextEditor1_CodeChanged(object sender, EventArgs e)
        {
            // Any text change clears the last find or status message.
            _StatusMsg.Text = null;
        }

        private void TextEditor1_SelectionChanged(object sender, EventArgs e)
        {
            _StatusLine.Text = "Ln " + TextEditor1.CurrentLine;
            _StatusColumn.Text = "Col " + TextEditor1.CurrentColumn;
        }

        private void TextEditor1_OverwriteModeChanged(object sender, EventArgs e)
        {
            _StatusInsert.Text = TextEditor1.OverwriteMode ? "OVR" : "INS";
        }

        private void QuickFindReplace1_StatusChanged(object sender, StatusEventArgs e)
        {
            SetStatusText(e.Text);
        }

        /// <summary>
        /// Builds the command bars, status panes and the find pane, then shows the text read-only
        /// in the given language.
        /// </summary>
        private void frmQuickView_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            // Restores the window's saved state before the theme is applied.
            SettingsManager.RestoreState(this, 55, 65);
            SettingsManager.ApplyTheme(this);

            Icon = Resources.GlobalResources.LoadGlbResIcon(2131);

            if (!string.IsNullOrEmpty(_MngRef.Title))
                Text = _MngRef.Title;

            CmdBar1.Icons = Resources.ResourceManager.MenuIcons;
            // The toolbar buttons and shortcuts below refer to the actions registered here by id.
            CmdBar1.EnableActions();

            CmdBar1.AddAction(CmdIds.SaveAs, "Save As", string.Empty, ResModule.LoadResMenuString(CmdIds.SaveAs));
            CmdBar1.AddAction(IdeCmd.Copy, "Copy", string.Empty, ResModule.LoadResMenuString(IdeCmd.Copy));
            CmdBar1.AddAction(IdeCmd.SelectAll, "Select All", string.Empty, ResModule.LoadResMenuString(IdeCmd.SelectAll));
            CmdBar1.AddAction(IdeCmd.GoToLine, "Go To Line", string.Empty, ResModule.LoadResMenuString(IdeCmd.GoToLine));
            CmdBar1.AddAction(IdeCmd.Find, "Find", string.Empty, ResModule.LoadResMenuString(IdeCmd.Find));
            CmdBar1.AddAction(CmdIds.FindNext, "Find Next", string.Empty, ResModule.LoadResMenuString(CmdIds.FindNext));

            var cmdBar = CmdBar1.Add("Standard", CommandBarOption.None);
            cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.SaveAs);
            cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Copy, CommandBarControlOption.BeginGroup);
            cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.SelectAll);
            cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Find, CommandBarControlOption.BeginGroup);
            cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.GoToLine);

            // Find Next has no toolbar button, so F3 is its only way in from these bars.
            CmdBar1.AddShortcut(Keys.Control, Keys.F, IdeCmd.Find);
            CmdBar1.AddShortcut(Keys.F3, CmdIds.FindNext);
            CmdBar1.AddShortcut(Keys.Control, Keys.G, IdeCmd.GoToLine);

            _StatusBar = CmdBar1.StatusBar;
            // The message pane fills the free space, and the pane ids match the ones checked in
            // StatusBar_PaneDblClick.
            _StatusMsg = _StatusBar.AddPane(0, StatusPaneOption.AutoFill);
            _StatusLine = _StatusBar.AddPane(1, 65, StatusPaneOption.None);
            _StatusColumn = _StatusBar.AddPane(2, 65, StatusPaneOption.NoBorders);
            _StatusInsert = _StatusBar.AddPane(3, "INS", 30, StatusPaneOption.None);
            _StatusProgress = _StatusBar.AddPane(4, 120, StatusPaneOption.None);
            _StatusBar.Visible = true;

            _CmdPopup = CmdBar1.Add("Shortcut", XTPBarPosition.xtpBarPopup, CommandBarOption.None);

            // The find pane docks below the text and stays closed until Find selects it.
            var paneFind = DkPane1.CreatePane(1532, "Find", 200, 120, XtremeDockingPane.DockingDirection.DockBottomOf);
            // Hosts the find control inside the docking pane through its window handle.
            paneFind.Handle = QuickFindReplace1.Handle.ToInt32();
            DkPane1.ClosePane(1532);

            // The static event is removed again in FormClosing.
            SettingsManager.OnChange += new OnSettingPageEventHandler(SettingsManager_OnChange);

            // The editor is initialized and given its language before the find control is bound to
            // it.
            TextEditor1.Initialize(_CmdPopup);
            TextEditor1.Language = _Language;
            QuickFindReplace1.Initialize(TextEditor1, _CmdPopup);

            ResumeLayout();

            TextEditor1.Text = _Text ?? string.Empty;
            // A quick view only shows the text.
            TextEditor1.ReadOnly = true;
            // Resets the flag so that loading the text does not count as an edit.
            TextEditor1.Changed = false;
        }

        private void frmQuickView_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();

            // SettingsManager.OnChange is static, so without this removal it would keep a
            // reference to the closed form and keep invoking its handler.
            SettingsManager.OnChange -= new OnSettingPageEventHandler(SettingsManager_OnChange);
            SettingsManager.SaveState(this);
        }

        private void frmQuickView_Shown(object sender, EventArgs e)
        {
            // Lets pending window messages run before focus moves into the editor.
            Application.DoEvents();
            TextEditor1.Select();
        }

        private void SettingsManager_OnChange(object sender, SettingEventArgs e)
        {
            SuspendLayout();

            // Only a change to the visual theme setting is acted on; other keys are ignored.
            switch (e.Key)
            {
                case "Settings.VisualThemes":
                    SettingsManager.ApplyTheme(this);
                    break;
            }

            ResumeLayout();
        }

        private void CmdBar1_ResizeEvent(object sender, EventArgs e)
        {
            var rc = CmdBar1.GetClientRect();
            // Fits the editor to the client area that the command bars report. For example, a
            // rectangle with Left 0, Top 26, Width 784 and Height 536 gives a width of 784 and a
            // height of 510.
            TextEditor1.SetBounds(rc.Left, rc.Top, rc.Width - rc.Left, rc.Height - rc.Top);
        }

        private void frmQuickView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Returns activation to the owner window once this one closes.
            Form owner = Owner;
            if (owner != null)
                owner.Activate();
        }
    }
}
