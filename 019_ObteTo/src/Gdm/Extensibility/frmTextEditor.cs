/*
 * A dialog for editing one block of text. It hosts a TextEditor inside a command bar frame, with a
 * status bar and a docked find-and-replace pane. The constructor stores the manager, the initial
 * text and the options, and it acquires the callback once. Load builds the actions, toolbar,
 * shortcuts, status panes, popup menu and find pane, then loads the text and disables OK. Command
 * bar Execute and UpdateEvent send each command id to a file operation, to find, to OK or Cancel,
 * to the find pane when it has focus, or to the editor. Editor events keep the status panes and
 * the OK button in step, and OK ends in SaveText, which hands the text to the callback or to the
 * manager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using AxXtremeReportControl;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia;
using Ixbetia.WinACL;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeReportControl;
using ObteTo.Gdm;

namespace ObteTo.Gdm.Extensibility
{
    internal partial class frmTextEditor : System.Windows.Forms.Form
    {

        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The try/finally makes base.Dispose run even if disposing the component container
            // throws.
            try
            {
                // The components field can be null when the designer added no components, so it is
                // checked before use.
                if (disposing && components is object)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// CmdBar1 hosts the toolbar and the status bar, and its client rectangle sets the editor's
        /// bounds in CmdBar1_ResizeEvent.
        /// </summary>
        internal AxXtremeCommandBars.AxCommandBars CmdBar1;
        internal QuickFindReplace QuickFindReplace1;
        internal AxXtremeDockingPane.AxDockingPane DkPane1;
        internal TextEditor TextEditor1;
        /// <summary>
        /// The popup bar is created in Load and passed to both the editor and the find control, so
        /// the two share one shortcut menu.
        /// </summary>
        private XtremeCommandBars.CommandBar _CmdPopup;
        private XtremeCommandBars.StatusBar _StatusBar;
        /// <summary>
        /// The status panes are assigned only in Load, from ids 0 to 4 on the command bar's status
        /// bar.
        /// </summary>
        private XtremeCommandBars.StatusBarPane _StatusMsg;
        private XtremeCommandBars.StatusBarPane _StatusLine;
        private XtremeCommandBars.StatusBarPane _StatusColumn;
        private XtremeCommandBars.StatusBarPane _StatusInsert;
        private XtremeCommandBars.StatusBarPane _StatusProgress;
        /// <summary>
        /// The OK button is kept so that text changes, NewFile and control notifications can enable
        /// or disable it directly.
        /// </summary>
        private XtremeCommandBars.CommandBarControl _CmdOK;

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTextEditor));
            CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            QuickFindReplace1 = new QuickFindReplace();
            DkPane1 = new AxXtremeDockingPane.AxDockingPane();
            TextEditor1 = new TextEditor();
            ((System.ComponentModel.ISupportInitialize)CmdBar1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)DkPane1).BeginInit();
            SuspendLayout();
            // 
            // CmdBar1
            // 
            CmdBar1.Enabled = true;
            CmdBar1.Location = new System.Drawing.Point(4, 12);
            CmdBar1.Name = "CmdBar1";
            CmdBar1.OcxState = (System.Windows.Forms.AxHost.State)resources.GetObject("CmdBar1.OcxState");
            CmdBar1.Size = new System.Drawing.Size(24, 24);
            CmdBar1.TabIndex = 0;
            CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(CmdBar1_Execute);
            CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(CmdBar1_UpdateEvent);
            CmdBar1.ResizeEvent += new System.EventHandler(CmdBar1_ResizeEvent);
            CmdBar1.ControlNotify += new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEventHandler(CmdBar1_ControlNotify);
            // 
            // QuickFindReplace1
            // 
            QuickFindReplace1.Location = new System.Drawing.Point(490, 12);
            QuickFindReplace1.Name = "QuickFindReplace1";
            QuickFindReplace1.Padding = new System.Windows.Forms.Padding(2);
            QuickFindReplace1.Size = new System.Drawing.Size(274, 311);
            QuickFindReplace1.TabIndex = 3;
            QuickFindReplace1.StatusChanged += new ObteTo.Gdm.OnStatusEventHandler(QuickFindReplace1_StatusChanged);
            // 
            // DkPane1
            // 
            DkPane1.Enabled = true;
            DkPane1.Location = new System.Drawing.Point(34, 12);
            DkPane1.Name = "DkPane1";
            DkPane1.OcxState = (System.Windows.Forms.AxHost.State)resources.GetObject("DkPane1.OcxState");
            DkPane1.Size = new System.Drawing.Size(24, 24);
            DkPane1.TabIndex = 1;
            // 
            // TextEditor1
            // 
            TextEditor1.Changed = false;
            TextEditor1.Location = new System.Drawing.Point(64, 12);
            TextEditor1.Name = "TextEditor1";
            TextEditor1.OverwriteMode = false;
            TextEditor1.Size = new System.Drawing.Size(420, 409);
            TextEditor1.TabIndex = 2;
            TextEditor1.OverwriteModeChanged += new System.EventHandler(TextEditor1_OverwriteModeChanged);
            TextEditor1.SelectionChanged += new System.EventHandler(TextEditor1_SelectionChanged);
            TextEditor1.TextChanged += new System.EventHandler(TextEditor1_CodeChanged);
            // 
            // frmTextEditor
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 562);
            Controls.Add(CmdBar1);
            Controls.Add(TextEditor1);
            Controls.Add(QuickFindReplace1);
            Controls.Add(DkPane1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmTextEditor";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Text Editor";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmTextEditor_FormClosing);
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(frmTextEditor_FormClosed);
            Load += new System.EventHandler(frmTextEditor_Load);
            Shown += new System.EventHandler(frmTextEditor_Shown);
            ((System.ComponentModel.ISupportInitialize)CmdBar1).EndInit();
            ((System.ComponentModel.ISupportInitialize)DkPane1).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// The manager supplies the title and the shared file dialogs, and it receives the result
        /// through SelText.
        /// </summary>
        private readonly EditorsManager _MngRef;
        /// <summary>
        /// Of these option flags, only ReadOnly is read, once in the constructor.
        /// </summary>
        private readonly EditorOption _Options;
        private readonly bool _ReadOnly;
        /// <summary>
        /// The callback is acquired at construction and may be null; in that case SaveText writes
        /// straight to the manager.
        /// </summary>
        private readonly DialogActionEventHandler _Callback;
        /// <summary>
        /// This is the initial text, applied in Load; a null or empty value leaves the editor
        /// empty.
        /// </summary>
        private readonly string _Text;
        /// <summary>
        /// SaveText lets the callback see the text first, and it takes the default path of writing
        /// SelText and closing with OK only when the callback neither cancels nor handles.
        /// </summary>
        private void SaveText()
        {
            if (_Callback is object)
            {
                // The event args carry DialogAction.Set and the current editor text, and the
                // callback may set Cancel or Handled on them.
                var e = new DialogActionEventArgs(DialogAction.Set, TextEditor1.Text);
                _Callback.Invoke(this, e);
                // On Cancel, the dialog stays open and nothing is written to the manager.
                if (e.Cancel)
                {
                    return;
                }

                // When Handled is set, the callback has taken the text, so the dialog closes with
                // DialogResult None and SelText is left untouched.
                if (e.Handled)
                {
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    Close();
                    return;
                }
            }

            _MngRef.SelText = TextEditor1.Text;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The file dialog object is shared with OpenFile and InsertFile, so the title, filter and
        /// index are set again on each call.
        /// </summary>
        private void SaveFileAs()
        {
            _MngRef.Dialogs.Title = "Save As";
            _MngRef.Dialogs.Filter = ResModule.LoadResString(259);
            _MngRef.Dialogs.FilterIndex = 0;
            _MngRef.Dialogs.DefaultExt = "txt";
            if (_MngRef.Dialogs.ShowSaveFile() == System.Windows.Forms.DialogResult.OK)
            {
                // The whole editor text is written to the chosen file, replacing any existing
                // content.
                System.IO.File.WriteAllText(_MngRef.Dialogs.Filename, TextEditor1.Text);
            }
        }

        /// <summary>
        /// OpenFile replaces the entire editor text with the chosen file's contents.
        /// </summary>
        private void OpenFile()
        {
            _MngRef.Dialogs.Title = "Open";
            _MngRef.Dialogs.Filter = ResModule.LoadResString(258);
            _MngRef.Dialogs.FilterIndex = 0;
            if (_MngRef.Dialogs.ShowOpenFile() == System.Windows.Forms.DialogResult.OK)
            {
                TextEditor1.Text = System.IO.File.ReadAllText(_MngRef.Dialogs.Filename);
            }
        }

        /// <summary>
        /// Unlike OpenFile, InsertFile lets the editor add the file's contents through its own
        /// InsertFile method instead of replacing the text.
        /// </summary>
        private void InsertFile()
        {
            _MngRef.Dialogs.Title = "Insert";
            _MngRef.Dialogs.Filter = ResModule.LoadResString(258);
            _MngRef.Dialogs.FilterIndex = 0;
            if (_MngRef.Dialogs.ShowOpenFile() == System.Windows.Forms.DialogResult.OK)
            {
                TextEditor1.InsertFile(_MngRef.Dialogs.Filename);
            }
        }

        /// <summary>
        /// OK is enabled here even though the text is now empty, while CodeChanged would disable it
        /// for empty text; this lets the user confirm an empty result.
        /// </summary>
        private void NewFile()
        {
            TextEditor1.Text = null;
            _CmdOK.Enabled = true;
        }

        private void ShowFindReplace()
        {
            // Pane id 1532 is the find pane created and closed in Load; selecting it shows the
            // pane again.
            DkPane1.SelectPane(1532);
            // HasSelection is turned into 0 or 1 and cast to LookInMethod, so with a selection the
            // look-in value is 1 and without one it is 0.
            QuickFindReplace1.LookIn = (QuickFindReplace.LookInMethod)Convert.ToInt32(TextEditor1.HasSelection);
            QuickFindReplace1.Select();
            // Any old find message is cleared when the pane opens.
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
            // Each command id from the toolbar, shortcuts or popup is sent to a local action;
            // unknown ids go to the editor.
            switch (e.control.Id)
            {
                case CmdIds.New:
                    {
                        NewFile();
                        break;
                    }

                case CmdIds.Open:
                    {
                        OpenFile();
                        break;
                    }

                case CmdIds.InsertFile:
                    {
                        InsertFile();
                        break;
                    }

                case CmdIds.SaveAs:
                    {
                        SaveFileAs();
                        break;
                    }

                case IdeCmd.Find:
                    {
                        ShowFindReplace();
                        break;
                    }

                case CmdIds.OK:
                    {
                        SaveText();
                        break;
                    }

                case CmdIds.Cancel:
                    {
                        // Cancel closes the form without setting DialogResult.
                        Close();
                        break;
                    }

                case CmdIds.FindNext:
                    {
                        QuickFindReplace1.FindNext();
                        break;
                    }

                case IdeCmd.Undo:
                case IdeCmd.Redo:
                case IdeCmd.Cut:
                case IdeCmd.Copy:
                case IdeCmd.Paste:
                case IdeCmd.Delete:
                    {
                        // While the find control has focus, edit commands go to the global
                        // handler, so they act on the find text boxes and not on the editor.
                        if (QuickFindReplace1.ContainsFocus)
                        {
                            GdmGlobals.ProcessEditCmd(e.control.Id);
                        }
                        else
                        {
                            TextEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                        }
                        break;
                    }

                default:
                    {
                        // Ids not handled above, such as SelectAll and GoToLine, are executed by
                        // the editor.
                        TextEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                        break;
                    }
            }
        }

        private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
        {
            // The routing matches CmdBar1_Execute, so a command is enabled by whichever target
            // would run it.
            switch (e.control.Id)
            {
                case CmdIds.New:
                case CmdIds.Open:
                case CmdIds.InsertFile:
                    {
                        // The commands that load content are disabled in read-only mode, while
                        // SaveAs falls to the default and the editor decides it.
                        e.control.Enabled = !_ReadOnly;
                        break;
                    }

                case IdeCmd.Undo:
                case IdeCmd.Redo:
                case IdeCmd.Cut:
                case IdeCmd.Copy:
                case IdeCmd.Paste:
                case IdeCmd.Delete:
                    {
                        if (QuickFindReplace1.ContainsFocus)
                        {
                            // While the find control has focus, all edit commands stay enabled and
                            // the global handler decides what they do.
                            e.control.Enabled = true;
                        }
                        else
                        {
                            TextEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                        }
                        break;
                    }

                default:
                    {
                        TextEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                        break;
                    }
            }
        }

        private void CmdBar1_ControlNotify(object sender, AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEvent e)
        {
            // Notification code 768 enables the OK button; other codes are ignored.
            if (e.code == 768)
            {
                _CmdOK.Enabled = true;
            }
        }

        private void StatusBar_PaneDblClick(XtremeCommandBars.StatusBarPane pane)
        {
            // Panes 1 and 2 are the line and column panes; a double-click on them runs the command
            // bar control with id 1529, but only if it is found and enabled.
            if (pane.Id == 1 || pane.Id == 2)
            {
                var control = CmdBar1.FindControl(1, 1529, true, true);
                if (control is object)
                {
                    if (control.Enabled)
                    {
                        control.Execute();
                    }
                }
            }
            else if (pane.Id == 3)
            {
                // Pane 3 is the INS/OVR pane; a double-click on it sends the Insert key to the
                // focused control.
                System.Windows.Forms.SendKeys.Send("{INS}");
            }
        }

        private void TextEditor1_CodeChanged(object sender, System.EventArgs e)
        {
            // OK is enabled only while the editor has text, and the status message is cleared so
            // that an old find result does not stay on screen.
            _CmdOK.Enabled = TextEditor1.HasText;
            _StatusMsg.Text = null;
        }

        private void TextEditor1_SelectionChanged(object sender, System.EventArgs e)
        {
            // The panes show, for example, "Ln 12" and "Col 5".
            _StatusLine.Text = "Ln " + TextEditor1.CurrentLine;
            _StatusColumn.Text = "Col " + TextEditor1.CurrentColumn;
        }

        private void TextEditor1_OverwriteModeChanged(object sender, System.EventArgs e)
        {
            // The pane shows "OVR" in overwrite mode and "INS" otherwise, which matches its
            // initial text from Load.
            _StatusInsert.Text = TextEditor1.OverwriteMode ? "OVR" : "INS";
        }

        private void QuickFindReplace1_StatusChanged(object sender, ObteTo.Gdm.StatusEventArgs e)
        {
            // Find and replace results are shown in the auto-fill message pane.
            SetStatusText(e.Text);
        }

        /// <summary>
        /// Builds the command bars, status panes and the find pane, then hands the editor its
        /// popup menu and the text.
        /// </summary>
        private void frmTextEditor_Load(object sender, System.EventArgs e)
        {
            SuspendLayout();

            // The saved window state is restored before the theme is applied, and FormClosing
            // saves it again with SaveState.
            SettingsManager.RestoreState(this, 55, 65);
            SettingsManager.ApplyTheme(this);

            Icon = GlobalResources.LoadGlbResIcon(2131);

            // The manager's title replaces the designer caption "Text Editor" only when that title
            // is not empty.
            if (!string.IsNullOrEmpty(_MngRef.Title))
            {
                Text = _MngRef.Title;
            }

            if (_ReadOnly)
            {
                // The suffix is added after the title is chosen, so the caption reads, for
                // example, "Notes (Read-Only)".
                Text += " (Read-Only)";
            }

            CmdBar1.Icons = ResourceManager.MenuIcons;
            CmdBar1.EnableActions();

            // Each action registers an id with its caption and menu string, and the toolbar
            // buttons and shortcuts below refer to these ids.
            CmdBar1.AddAction(CmdIds.New, "New", string.Empty, ResModule.LoadResMenuString(CmdIds.New));
            CmdBar1.AddAction(CmdIds.Open, "Open", string.Empty, ResModule.LoadResMenuString(CmdIds.Open));
            CmdBar1.AddAction(CmdIds.InsertFile, "Insert File", string.Empty, ResModule.LoadResMenuString(CmdIds.InsertFile));
            CmdBar1.AddAction(CmdIds.SaveAs, "Save As", string.Empty, ResModule.LoadResMenuString(CmdIds.SaveAs));
            CmdBar1.AddAction(IdeCmd.Undo, "Undo", string.Empty, ResModule.LoadResMenuString(IdeCmd.Undo));
            CmdBar1.AddAction(IdeCmd.Redo, "Redo", string.Empty, ResModule.LoadResMenuString(IdeCmd.Redo));
            CmdBar1.AddAction(IdeCmd.Cut, "Cut", string.Empty, ResModule.LoadResMenuString(IdeCmd.Cut));
            CmdBar1.AddAction(IdeCmd.Copy, "Copy", string.Empty, ResModule.LoadResMenuString(IdeCmd.Copy));
            CmdBar1.AddAction(IdeCmd.Paste, "Paste", string.Empty, ResModule.LoadResMenuString(IdeCmd.Paste));
            CmdBar1.AddAction(IdeCmd.Delete, "Delete", string.Empty, ResModule.LoadResMenuString(IdeCmd.Delete));
            CmdBar1.AddAction(IdeCmd.SelectAll, "Select All", string.Empty, ResModule.LoadResMenuString(IdeCmd.SelectAll));
            CmdBar1.AddAction(IdeCmd.GoToLine, "Go To Line", string.Empty, ResModule.LoadResMenuString(IdeCmd.GoToLine));
            CmdBar1.AddAction(IdeCmd.Find, "Find and Replace", string.Empty, ResModule.LoadResMenuString(IdeCmd.Find));
            CmdBar1.AddAction(CmdIds.FindNext, "Find Next", string.Empty, ResModule.LoadResMenuString(CmdIds.FindNext));
            CmdBar1.AddAction(CmdIds.OK, "OK", string.Empty, ResModule.LoadResMenuString(CmdIds.OK));
            CmdBar1.AddAction(CmdIds.Cancel, "Cancel", string.Empty, ResModule.LoadResMenuString(CmdIds.Cancel));

            var cmdBar = CmdBar1.Add("Standard", CommandBarOption.None);
            cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.New);
            cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Open);
            cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.InsertFile);
            cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.SaveAs);
            cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Undo, CommandBarControlOption.BeginGroup);
            cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Redo);
            cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Cut, CommandBarControlOption.BeginGroup);
            cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Copy);
            cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Paste);
            cmdBar.AddEx(XTPControlType.xtpControlButton, IdeCmd.Find, CommandBarControlOption.BeginGroup);
            // OK is the default item, and its control is kept in _CmdOK.
            _CmdOK = cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.OK, CommandBarControlOption.BeginGroup | CommandBarControlOption.DefaultItem);
            cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Cancel, CommandBarControlOption.DefaultItem);

            // Ctrl+F, F3 and Ctrl+G start the same ids as the toolbar, so they pass through
            // CmdBar1_Execute.
            CmdBar1.AddShortcut(Keys.Control, Keys.F, IdeCmd.Find);
            CmdBar1.AddShortcut(Keys.F3, CmdIds.FindNext);
            CmdBar1.AddShortcut(Keys.Control, Keys.G, IdeCmd.GoToLine);

            _StatusBar = CmdBar1.StatusBar;
            // The pane ids 0 to 4 are the ids that StatusBar_PaneDblClick checks.
            _StatusMsg = _StatusBar.AddPane(0, StatusPaneOption.AutoFill);
            _StatusLine = _StatusBar.AddPane(1, 65, StatusPaneOption.None);
            _StatusColumn = _StatusBar.AddPane(2, 65, StatusPaneOption.NoBorders);
            _StatusInsert = _StatusBar.AddPane(3, "INS", 30, StatusPaneOption.None);
            _StatusProgress = _StatusBar.AddPane(4, 120, StatusPaneOption.None);
            _StatusBar.Visible = true;

            _CmdPopup = CmdBar1.Add("Shortcut", XTPBarPosition.xtpBarPopup, CommandBarOption.None);

            // The find pane docks below the editor and stays closed until Find selects it.
            var paneFind = DkPane1.CreatePane(1532, "Find and Replace", 200, 120, DockingDirection.DockBottomOf);
            // The find control's window handle is given to the dock pane, so that control shows
            // inside the pane.
            paneFind.Handle = QuickFindReplace1.Handle.ToInt32();
            DkPane1.ClosePane(1532);

            // The static event is removed again in FormClosing.
            SettingsManager.OnChange += new OnSettingPageEventHandler(SettingsManager_OnChange);

            // The editor and the find control are set up only after the popup bar exists, because
            // both receive it.
            TextEditor1.Initialize(_CmdPopup);
            QuickFindReplace1.Initialize(TextEditor1, _CmdPopup);

            ResumeLayout();

            if (!string.IsNullOrEmpty(_Text))
            {
                TextEditor1.Text = _Text;
            }

            TextEditor1.ReadOnly = _ReadOnly;
            // Changed is reset after the initial text is loaded, so the loaded text does not count
            // as an edit, and OK is disabled last in case setting the text enabled it.
            TextEditor1.Changed = false;
            _CmdOK.Enabled = false;
        }

        private void frmTextEditor_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The form is hidden first, so it disappears before the state is saved.
            Hide();

            // The static event would keep this form reachable, so the handler added in Load is
            // removed here.
            SettingsManager.OnChange -= new OnSettingPageEventHandler(SettingsManager_OnChange);
            SettingsManager.SaveState(this);
        }

        private void frmTextEditor_Shown(object sender, System.EventArgs e)
        {
            // DoEvents lets pending window messages run before focus moves to the editor.
            System.Windows.Forms.Application.DoEvents();
            TextEditor1.Select();
        }

        private void SettingsManager_OnChange(object sender, ObteTo.Gdm.Settings.SettingEventArgs e)
        {
            SuspendLayout();
            // A null key becomes an empty string and matches no case; only the visual theme key
            // causes any change.
            switch (e.Key ?? "")
            {
                case "Settings.VisualThemes":
                    {
                        SettingsManager.ApplyTheme(this);
                        break;
                    }
            }

            ResumeLayout();
        }

        private void CmdBar1_ResizeEvent(object sender, System.EventArgs e)
        {
            Rectangle rect = CmdBar1.GetClientRect();
            // With a rectangle of Left 0, Top 30, Width 784 and Height 540, the editor gets bounds
            // (0, 30, 784, 510).
            TextEditor1.SetBounds(rect.Left, rect.Top, rect.Width - rect.Left, rect.Height - rect.Top);
        }

        private void frmTextEditor_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // After closing, the owner form is activated again if there is one.
            Owner?.Activate();
        }

        public frmTextEditor(EditorsManager manager, string text, EditorOption options)
        {
            // Only the designer controls exist after the constructor runs; the command bars, panes
            // and text are set up in Load.
            InitializeComponent();
            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _Text = text;
            _Options = options;
            // Read-only comes only from the EditorOption.ReadOnly flag and cannot change after
            // construction.
            _ReadOnly = _Options.HasFlag(ObteTo.Gdm.EditorOption.ReadOnly);
        }
    }
}
