/*
 * Hosts an XML, XSL, XSD or HTML editor in a dialog with a command bar, a status bar and two
 * docking panes: a find/replace box and an error list. Load must run before any editor or command
 * event, because it creates the OK button, the status panes and the popup menu that those handlers
 * use. Commands pass through CmdBar1_Execute, which handles the file and pane commands itself and
 * passes the rest to the editor, or to the find box's edit handling when that box has focus. OK
 * (SaveXml) first offers the text to the manager's callback, which may cancel or take over.
 * Otherwise it stores the text in the manager's SelText and closes with DialogResult.OK. Load
 * subscribes to the static settings change event, and FormClosing removes that subscription.
 */
#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace ObteTo.Gdm.Extensibility
{
	internal partial class frmXmlEditor : Form
	{
		#region Constants

		/// <summary>
		/// Command IDs used by AddAction, AddEx, AddShortcut and the Execute and Update switches. A
		/// pane shares its number with the command that shows it: the error list pane and its view
		/// command are both 836, and the find pane and its show command are both 1532.
		/// </summary>
		private const int ID_FILE_NEW = 500;
		private const int ID_FILE_OPEN = 501;
		private const int ID_FILE_SAVEAS = 504;
		private const int ID_EDIT_CUT = 751;
		private const int ID_EDIT_COPY = 752;
		private const int ID_EDIT_PASTE = 753;
		private const int ID_EDIT_SELECT_ALL = 754;
		private const int ID_EDIT_UNDO = 755;
		private const int ID_EDIT_REDO = 759;
		private const int ID_EDIT_FINDNEXT = 777;
		private const int ID_VIEW_ERRORLIST = 836;
		private const int ID_PANE_ERRORLIST = 836;
		private const int ID_DEBUG_STOP = 1501;
		private const int ID_DEBUG_START = 1512;
		private const int ID_EDIT_GOTO = 1529;
		private const int ID_SHOWFINDREPLACE = 1532;
		private const int ID_PANE_QUICKFIND = 1532;
		private const int ID_DEBUG_TESTRUN = 1537;
		private const int ID_FILE_SAVE = 1731;
		private const int ID_FILE_EXIT = 1732;
		private const int ID_INSERT_FILE = 2132;

		#endregion

		#region Fields

		private readonly EditorOption _Options;
		private readonly bool _ReadOnly;
		private readonly EditorsManager _MngRef;
		/// <summary>
		/// Taken once from the manager when the form is built. When it is null, SaveXml skips the
		/// callback and writes straight to the manager's SelText.
		/// </summary>
		private readonly Ixbetia.WinACL.DialogActionEventHandler _Callback;
		private readonly System.Diagnostics.Process _Process;
		/// <summary>
		/// Text to start with. Load applies it only when it is not null or empty, so an empty value
		/// leaves the editor with whatever Initialize gave it.
		/// </summary>
		private readonly string _Text;
		private XtremeCommandBars.CommandBar _CmdPopup;
		private XtremeCommandBars.StatusBar _StatusBar;
		private XtremeCommandBars.StatusBarPane _StatusMsg;
		private XtremeCommandBars.StatusBarPane _StatusLine;
		private XtremeCommandBars.StatusBarPane _StatusColumn;
		private XtremeCommandBars.StatusBarPane _StatusInsert;
		private XtremeCommandBars.StatusBarPane _StatusProgress;
		/// <summary>
		/// Chooses the form icon, the file dialog filters and default extension, the New template,
		/// and how the editor is initialized when there is no context.
		/// </summary>
		private SchemaResolverKind _Schema;
		/// <summary>
		/// When this is not null, Load initializes the editor from it and ignores _Schema for that
		/// step.
		/// </summary>
		private XmlEditorContext _Context;
		/// <summary>
		/// The OK button. It is null until Load creates it, and the change, notify and New handlers
		/// enable or disable it.
		/// </summary>
		private XtremeCommandBars.CommandBarControl _CmdOK;

		#endregion

		#region Constructor

		/// <summary>
		/// Chains to the context constructor with a null context, which sets _Schema to Xml. This
		/// body then replaces it, so only this constructor can choose a different schema.
		/// </summary>
		public frmXmlEditor(EditorsManager manager, SchemaResolverKind schema,
			string text, EditorOption options) : this(manager, null, text, options)
		{
			_Schema = schema;
		}

		public frmXmlEditor(EditorsManager manager, XmlEditorContext context,
			string text, EditorOption options)
		{
			InitializeComponent();

			_MngRef = manager;
			_Callback = manager.AcquireCallback();
			_Context = context;

			_Schema = SchemaResolverKind.Xml;
			_Text = text;
			_Options = options;
			_ReadOnly = _Options.HasFlag(EditorOption.ReadOnly);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Example: when the callback sets Cancel, the form stays open and SelText is untouched.
		/// When it sets Handled, the form closes with DialogResult.None. With neither flag, or with
		/// no callback, the text goes to SelText and the result is OK.
		/// </summary>
		private void SaveXml()
		{
			if (_Callback != null)
			{
				var args = new Ixbetia.WinACL.DialogActionEventArgs(
					Ixbetia.WinACL.DialogAction.OK, XmlEditor1.Text);
				_Callback.Invoke(this, args);
				if (args.Cancel)
					return;
				if (args.Handled)
				{
					// Closing with None tells the caller that no OK result should be taken,
					// because the callback already dealt with the text.
					DialogResult = DialogResult.None;
					Close();
					return;
				}
			}

			_MngRef.SelText = XmlEditor1.Text;
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Writes the editor text to a chosen file. It neither closes the form nor changes SelText.
		/// Example: for Xsd the filter is resource 262 and the extension is "xsd". Xml and any
		/// other kind fall to the default branch.
		/// </summary>
		private void SaveFileAs()
		{
			_MngRef.Dialogs.Title = "Save As";
			switch (_Schema)
			{
				case SchemaResolverKind.Xsl:
					_MngRef.Dialogs.Filter = ResModule.LoadResString(261);
					_MngRef.Dialogs.DefaultExt = "xsl";
					break;
				case SchemaResolverKind.Xsd:
					_MngRef.Dialogs.Filter = ResModule.LoadResString(262);
					_MngRef.Dialogs.DefaultExt = "xsd";
					break;
				case SchemaResolverKind.Html:
					_MngRef.Dialogs.Filter = ResModule.LoadResString(263);
					_MngRef.Dialogs.DefaultExt = "htm";
					break;
				default:
					_MngRef.Dialogs.Filter = ResModule.LoadResString(264);
					_MngRef.Dialogs.DefaultExt = "xml";
					break;
			}

			// Title, filter and index are set on every call because open, insert and save all use
			// the same _MngRef.Dialogs object.
			_MngRef.Dialogs.FilterIndex = 0;
			if (_MngRef.Dialogs.ShowSaveFile() == DialogResult.OK)
				System.IO.File.WriteAllText(_MngRef.Dialogs.Filename, XmlEditor1.Text);
		}

		/// <summary>
		/// Replaces the whole editor text with the chosen file's contents. A cancelled dialog
		/// leaves the text as it was.
		/// </summary>
		private void OpenFile()
		{

			_MngRef.Dialogs.Title = "Open";

			var filter = _Schema switch
			{
				SchemaResolverKind.Xsl => ResModule.LoadResString(261),
				SchemaResolverKind.Xsd => ResModule.LoadResString(262),
				SchemaResolverKind.Html => ResModule.LoadResString(263),
				_ => ResModule.LoadResString(260),
			};
			_MngRef.Dialogs.Filter = filter;
			_MngRef.Dialogs.FilterIndex = 0;
			if (_MngRef.Dialogs.ShowOpenFile() == DialogResult.OK)
				XmlEditor1.Text = System.IO.File.ReadAllText(_MngRef.Dialogs.Filename);
		}

		/// <summary>
		/// Uses the same filters as OpenFile, but the editor inserts the file's contents instead of
		/// replacing the text.
		/// </summary>
		private void InsertFile()
		{
			_MngRef.Dialogs.Title = "Insert";
			switch (_Schema)
			{
				case SchemaResolverKind.Xsl:
					_MngRef.Dialogs.Filter = ResModule.LoadResString(261);
					break;
				case SchemaResolverKind.Xsd:
					_MngRef.Dialogs.Filter = ResModule.LoadResString(262);
					break;
				case SchemaResolverKind.Html:
					_MngRef.Dialogs.Filter = ResModule.LoadResString(263);
					break;
				default:
					_MngRef.Dialogs.Filter = ResModule.LoadResString(260);
					break;
			}

			_MngRef.Dialogs.FilterIndex = 0;
			if (_MngRef.Dialogs.ShowOpenFile() == DialogResult.OK)
				XmlEditor1.InsertFile(_MngRef.Dialogs.Filename);
		}

		private void NewFile()
		{
			// New is allowed in read-only mode only if the Update handler's check is bypassed. A
			// template counts as content, so OK is enabled straight away.
			XmlEditor1.Text = XmlEditorContext.GetDefaultTemplate(_Schema);
			_CmdOK.Enabled = true;
		}

		/// <summary>
		/// Each entry reads "number - text". Example: number "X1" and text "bad" become "X1 - bad".
		/// The list is not cleared here, so the count check also includes earlier entries.
		/// </summary>
		private void PopulateErrors(System.CodeDom.Compiler.CompilerResults results)
		{
			foreach (System.CodeDom.Compiler.CompilerError err in results.Errors)
				ErrorListView1.Add(err.ErrorNumber + " - " + err.ErrorText, err.Line, err.Column,
					(err.IsWarning) ? ObteTo.Gdm.Controls.ErrorKind.Warning : ObteTo.Gdm.Controls.ErrorKind.Error);
			if (ErrorListView1.Count > 0)
				ShowErrorList();
		}

		/// <summary>
		/// The point key holds the column in X and the line in Y, which is why they are passed
		/// swapped as line, column.
		/// </summary>
		private void PopulateErrors(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<System.Drawing.Point, string>> errors)
		{
			foreach (var err in errors)
				ErrorListView1.Add(err.Value, err.Key.Y, err.Key.X, ObteTo.Gdm.Controls.ErrorKind.Error);
			if (ErrorListView1.Count > 0)
				ShowErrorList();
		}

		private void ClearErrors()
		{
			ErrorListView1.Clear();
		}

		private void ShowErrorList()
		{
			DkPane1.SelectPane(ID_PANE_ERRORLIST);
		}

		private void ShowFindReplace()
		{
			DkPane1.SelectPane(ID_PANE_QUICKFIND);
			// With text selected, the search is limited to the selection. Otherwise it covers the
			// whole document.
			QuickFindReplace1.LookIn = (XmlEditor1.HasSelection) ? QuickFindReplace.LookInMethod.CurrentSelection :
				QuickFindReplace.LookInMethod.CurrentDocument;
			QuickFindReplace1.Select();
			// Clears any old find message so the status bar starts empty for the new search.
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
		/// These flags decide whether the Update handler enables the debug buttons. Three are
		/// constant, and CanStop is true only while _Process exists and has not exited.
		/// </summary>
		public bool CanTestRun => false;

		public bool CanRun => false;

		public bool CanStop => _Process != null && _Process.HasExited == false;

		public bool CanCompile => false;

		#endregion

		#region Command Bars Events

		/// <summary>
		/// IDs that are not listed here go to the editor, including Undo, Comment, Format Document
		/// and Go To Line from IdeCmd, and ID_EDIT_GOTO.
		/// </summary>
		private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
		{
			switch (e.control.Id)
			{
				case ID_FILE_NEW: NewFile(); break;
				case ID_FILE_OPEN: OpenFile(); break;
				case ID_FILE_SAVEAS: SaveFileAs(); break;
				case ID_INSERT_FILE: InsertFile(); break;
				case ID_SHOWFINDREPLACE: ShowFindReplace(); break;
				case ID_VIEW_ERRORLIST: ShowErrorList(); break;
				case ID_FILE_SAVE: SaveXml(); break;
				case ID_FILE_EXIT: Close(); break;
				case ID_EDIT_FINDNEXT: QuickFindReplace1.FindNext(); break;
				case ID_EDIT_CUT:
				case ID_EDIT_COPY:
				case ID_EDIT_PASTE:
				case ID_EDIT_SELECT_ALL:
				case ID_EDIT_UNDO:
				case ID_EDIT_REDO:
					// When the find box has focus, the edit command goes to the global edit
					// handler, so Cut or Paste acts on the find box and not on the document.
					if (QuickFindReplace1.ContainsFocus)
						GdmGlobals.ProcessEditCmd(e.control.Id);
					else
						XmlEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
					break;
				default:
					XmlEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
					break;
			}
		}

		/// <summary>
		/// Runs for each control when the command bar refreshes its state. Save As is not listed,
		/// so the editor decides whether it is enabled.
		/// </summary>
		private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
		{
			switch (e.control.Id)
			{
				case ID_FILE_NEW:
				case ID_FILE_OPEN:
				case ID_INSERT_FILE:
					// New, Open and Insert would change the text, so read-only mode disables them.
					e.control.Enabled = !_ReadOnly;
					break;
				case ID_DEBUG_START:
					e.control.Enabled = CanRun;
					break;
				case ID_DEBUG_STOP:
					e.control.Enabled = CanStop;
					break;
				case ID_DEBUG_TESTRUN:
					e.control.Enabled = CanTestRun;
					break;
				case ID_EDIT_CUT:
				case ID_EDIT_COPY:
				case ID_EDIT_PASTE:
				case ID_EDIT_SELECT_ALL:
				case ID_EDIT_UNDO:
				case ID_EDIT_REDO:
					// While the find box has focus, the edit commands stay enabled and the editor
					// is not asked.
					if (QuickFindReplace1.ContainsFocus)
						e.control.Enabled = true;
					else
						XmlEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
					break;
				default:
					XmlEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
					break;
			}
		}

		private void CmdBar1_ControlNotify(object sender, AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEvent e)
		{
			// A control notification with code 768 also enables OK, whether or not the text has
			// changed.
			if (e.code == 768)
				_CmdOK.Enabled = true;
		}

		#endregion

		#region ErrorListView1 Events

		private void ErrorListView1_ItemDoubleClick(object sender, Controls.ErrorListEventArgs e)
		{
			// Moves the caret to the line and column of the error that was double-clicked, then
			// gives the editor focus so typing continues there.
			XmlEditor1.SetCaretOffset(e.Line, e.Column);
			XmlEditor1.Select();
		}

		#endregion

		#region StatusBar Events

		private void StatusBar_PaneDblClick(XtremeCommandBars.StatusBarPane pane)
		{
			// Panes 1 and 2 are the Ln and Col panes created in Load, and pane 3 is the INS/OVR
			// pane.
			if (pane.Id == 1 || pane.Id == 2)
			{
				// Returns null when there is no such button. Go To Line is added in Load only as
				// an action and a shortcut, not as a button on the Standard bar, hence the null
				// check.
				var find = CmdBar1.FindControl(XtremeCommandBars.XTPControlType.xtpControlButton,
					ID_EDIT_GOTO, true, true);
				if (find == null)
					return;
				if (find.Enabled)
					find.Execute();
			}
			else if (pane.Id == 3)
			{
				// Sends an Insert keypress to the focused control. If the editor toggles its mode,
				// OverwriteModeChanged then updates the pane.
				SendKeys.Send("{INS}");
			}
		}

		#endregion

		#region Editors Events

		private void XmlEditor1_CodeChanged(object sender, EventArgs e)
		{
			// OK needs text: emptying the editor disables it again. Any edit also clears the
			// status message.
			_CmdOK.Enabled = XmlEditor1.HasText;
			_StatusMsg.Text = null;
		}

		private void XmlEditor1_SelectionChanged(object sender, EventArgs e)
		{
			_StatusLine.Text = "Ln " + XmlEditor1.CurrentLine.ToString();
			_StatusColumn.Text = "Col " + XmlEditor1.CurrentColumn.ToString();
		}

		private void XmlEditor1_OverwriteModeChanged(object sender, EventArgs e)
		{
			_StatusInsert.Text = (XmlEditor1.OverwriteMode) ?
				"OVR" : "INS";
		}

		/// <summary>
		/// Rebuilds the error list from scratch on each text update, so fixed errors disappear and
		/// nothing accumulates.
		/// </summary>
		private void XmlEditor1_TextUpdate(object sender, EventArgs e)
		{
			ClearErrors();
			if (XmlEditor1.HasSyntaxErrors())
				PopulateErrors(XmlEditor1.GetSyntaxErrors());
		}

		#endregion

		#region QuickFind Events

		private void QuickFindReplace1_StatusChanged(object sender, StatusEventArgs e)
		{
			SetStatusText(e.Text);
		}

		#endregion

		#region Form Events

		/// <summary>
		/// Builds the command bars, status panes and docking panes, then hands the editor its
		/// schema (or the caller's context), the popup menu and the text.
		/// </summary>
		private void frmXmlEditor_Load(object sender, EventArgs e)
		{
			SuspendLayout();

			// Restores the state saved by SaveState in FormClosing.
			Settings.SettingsManager.RestoreState(this, 55, 65);
			Settings.SettingsManager.ApplyTheme(this);

			// The icon resource ID depends on the schema. Xml and any other kind use the default.
			Icon = Resources.GlobalResources.LoadGlbResIcon(_Schema switch
			{
				SchemaResolverKind.Xsd => 2122,
				SchemaResolverKind.Xsl => 2123,
				SchemaResolverKind.Html => 2120,
				_ => 2121,
			});

			// The read-only suffix is added after the title is chosen, so it follows either the
			// manager's title or the designer text "Xml Editor".
			if (!string.IsNullOrEmpty(_MngRef.Title))
				Text = _MngRef.Title;
			if (_ReadOnly)
				Text += " (Read-Only)";

			CmdBar1.Icons = Resources.ResourceManager.MenuIcons;
			// Actions are registered by ID before any button exists. AddEx, AddShortcut and both
			// command handlers refer to them only by that ID.
			CmdBar1.EnableActions();

			CmdBar1.AddAction(ID_FILE_NEW, "New", string.Empty, ResModule.LoadResMenuString(ID_FILE_NEW));
			CmdBar1.AddAction(ID_FILE_OPEN, "Open", string.Empty, ResModule.LoadResMenuString(ID_FILE_OPEN));
			CmdBar1.AddAction(ID_INSERT_FILE, "Insert File", string.Empty, ResModule.LoadResMenuString(ID_INSERT_FILE));
			CmdBar1.AddAction(ID_FILE_SAVEAS, "Save As", string.Empty, ResModule.LoadResMenuString(ID_FILE_SAVEAS));
			CmdBar1.AddAction(IdeCmd.Undo, "Undo", string.Empty, ResModule.LoadResMenuString(IdeCmd.Undo));
			CmdBar1.AddAction(IdeCmd.Redo, "Redo", string.Empty, ResModule.LoadResMenuString(IdeCmd.Redo));
			CmdBar1.AddAction(IdeCmd.Cut, "Cut", string.Empty, ResModule.LoadResMenuString(IdeCmd.Cut));
			CmdBar1.AddAction(IdeCmd.Copy, "Copy", string.Empty, ResModule.LoadResMenuString(IdeCmd.Copy));
			CmdBar1.AddAction(IdeCmd.Paste, "Paste", string.Empty, ResModule.LoadResMenuString(IdeCmd.Paste));
			CmdBar1.AddAction(IdeCmd.Delete, "Delete", string.Empty, ResModule.LoadResMenuString(IdeCmd.Delete));
			CmdBar1.AddAction(IdeCmd.SelectAll, "Select All", string.Empty, ResModule.LoadResMenuString(IdeCmd.SelectAll));
			CmdBar1.AddAction(IdeCmd.Comment, "Comment", string.Empty, ResModule.LoadResMenuString(IdeCmd.Comment));
			CmdBar1.AddAction(IdeCmd.Uncomment, "Uncomment", string.Empty, ResModule.LoadResMenuString(IdeCmd.Uncomment));
			CmdBar1.AddAction(IdeCmd.FormatDocument, "Format Document", string.Empty, ResModule.LoadResMenuString(IdeCmd.FormatDocument));
			CmdBar1.AddAction(ID_EDIT_GOTO, "Go To Line", string.Empty, ResModule.LoadResMenuString(ID_EDIT_GOTO));
			CmdBar1.AddAction(ID_SHOWFINDREPLACE, "Find and Replace", string.Empty, ResModule.LoadResMenuString(ID_SHOWFINDREPLACE));
			CmdBar1.AddAction(ID_EDIT_FINDNEXT, "Find Next", string.Empty, ResModule.LoadResMenuString(ID_EDIT_FINDNEXT));
			CmdBar1.AddAction(ID_VIEW_ERRORLIST, "Error List", string.Empty, ResModule.LoadResMenuString(ID_VIEW_ERRORLIST));
			// The "OK" action is ID_FILE_SAVE, which runs SaveXml. "Cancel" is ID_FILE_EXIT, which
			// just closes the form.
			CmdBar1.AddAction(ID_FILE_SAVE, "OK", string.Empty, ResModule.LoadResMenuString(ID_FILE_SAVE));
			CmdBar1.AddAction(ID_FILE_EXIT, "Cancel", string.Empty, ResModule.LoadResMenuString(ID_FILE_EXIT));

			var cmdBar = CmdBar1.Add("Standard", CommandBarOption.None);
			cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, ID_FILE_NEW);
			cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, ID_FILE_OPEN);
			cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, ID_INSERT_FILE);
			cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, ID_FILE_SAVEAS);
			cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Undo, CommandBarControlOption.BeginGroup);
			cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Redo);
			cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Cut, CommandBarControlOption.BeginGroup);
			cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Copy);
			cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Paste);
			cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Comment, CommandBarControlOption.BeginGroup);
			cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Uncomment);
			cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.FormatDocument);
			cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, ID_SHOWFINDREPLACE, CommandBarControlOption.BeginGroup);
			cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, ID_VIEW_ERRORLIST);
			// The OK button is kept so its Enabled state can be changed later.
			_CmdOK = cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, ID_FILE_SAVE, CommandBarControlOption.BeginGroup | CommandBarControlOption.DefaultItem);
			cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, ID_FILE_EXIT, CommandBarControlOption.DefaultItem);

			CmdBar1.AddShortcut(Keys.Control, Keys.F, ID_SHOWFINDREPLACE);
			CmdBar1.AddShortcut(Keys.F3, ID_EDIT_FINDNEXT);
			// Ctrl+G runs ID_EDIT_GOTO. That ID is not in the Execute switch, so the default
			// branch passes it to the editor.
			CmdBar1.AddShortcut(Keys.Control, Keys.G, ID_EDIT_GOTO);

			_StatusBar = CmdBar1.StatusBar;
			// Pane IDs 0 to 4. The status bar double-click handler checks IDs 1, 2 and 3.
			_StatusMsg = _StatusBar.AddPane(0, StatusPaneOption.AutoFill);
			_StatusLine = _StatusBar.AddPane(1, 65, StatusPaneOption.None);
			_StatusColumn = _StatusBar.AddPane(2, 65, StatusPaneOption.NoBorders);
			_StatusInsert = _StatusBar.AddPane(3, "INS", 30, StatusPaneOption.None);
			_StatusProgress = _StatusBar.AddPane(4, 120, StatusPaneOption.None);
			_StatusBar.Visible = true;

			// This popup is given to both the editor and the find box as their shortcut menu.
			_CmdPopup = CmdBar1.Add("Shortcut", XtremeCommandBars.XTPBarPosition.xtpBarPopup, CommandBarOption.None);

			// The find box and the error list dock below the editor and stay closed until their
			// commands select them.
			var paneFind = DkPane1.CreatePane(ID_PANE_QUICKFIND, "Find and Replace", 200, 120, XtremeDockingPane.DockingDirection.DockBottomOf);
			// The pane hosts the WinForms control through its window handle.
			paneFind.Handle = QuickFindReplace1.Handle.ToInt32();
			var paneErrors = DkPane1.CreatePane(ID_PANE_ERRORLIST, "Error List", 200, 120, XtremeDockingPane.DockingDirection.DockBottomOf, ID_PANE_QUICKFIND);
			paneErrors.Handle = ErrorListView1.Handle.ToInt32();
			DkPane1.ClosePane(ID_PANE_QUICKFIND);
			DkPane1.ClosePane(ID_PANE_ERRORLIST);

			// The static event is removed again in FormClosing.
			Settings.SettingsManager.OnChange += new Settings.OnSettingPageEventHandler(SettingsManager_OnChange);

			// A caller's context wins over the schema kind.
			if (_Context != null)
				XmlEditor1.Initialize(_Context, _CmdPopup);
			else
				XmlEditor1.Initialize(_Schema, _CmdPopup);
			// The find box receives the editor after that editor has been initialized.
			QuickFindReplace1.Initialize(XmlEditor1, _CmdPopup);

			ResumeLayout();

			// The text is set after initialization. Then Changed is reset and OK disabled, which
			// undoes the OK that TextChanged may have enabled, so the loaded text does not count
			// as an edit.
			if (!string.IsNullOrEmpty(_Text))
				XmlEditor1.Text = _Text;
			XmlEditor1.ReadOnly = _ReadOnly;
			XmlEditor1.Changed = false;
			_CmdOK.Enabled = false;
		}

		private void frmXmlEditor_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Hides the form first, so it is gone from the screen while the unsubscribe and the
			// state save run.
			Hide();

			// Removes the static subscription added in Load. Without it, the settings manager
			// would keep a reference to this form and keep calling it after the form closes.
			Settings.SettingsManager.OnChange -= new Settings.OnSettingPageEventHandler(SettingsManager_OnChange);
			Settings.SettingsManager.SaveState(this);
		}

		private void frmXmlEditor_Shown(object sender, EventArgs e)
		{
			// Handles pending window messages so the form is fully shown before the editor takes
			// focus.
			Application.DoEvents();
			XmlEditor1.Select();
		}

		private void SettingsManager_OnChange(object sender, Settings.SettingEventArgs e)
		{
			this.SuspendLayout();
			// Only the visual theme key triggers a change. Other keys just suspend and resume
			// layout.
			switch (e.Key)
			{
				case "Settings.VisualThemes":
					Settings.SettingsManager.ApplyTheme(this);
					break;
			}
			this.ResumeLayout();
		}

		private void CmdBar1_ResizeEvent(object sender, EventArgs e)
		{
			// Fits the editor to the client area left by the command bars. Example: Left 0, Top
			// 26, Width 784, Height 540 gives bounds 0, 26, 784, 514.
			var rc = CmdBar1.GetClientRect();
			XmlEditor1.SetBounds(rc.Left, rc.Top, rc.Width - rc.Left, rc.Height - rc.Top);

		}

		private void frmXmlEditor_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Reactivates the owning window, if there is one, once the dialog has closed.
			Owner?.Activate();
		}

		#endregion
	}
}
