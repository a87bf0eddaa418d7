/*
 * Runs a formula editor dialog: the constructors store a formula, or build one from URIs, and Load
 * builds the command bar, status panes and two docked panes before loading the text into the
 * editor. Each command bar action goes through CmdBar1_Execute to a private method. Save runs
 * CheckSyntax, which first lists the editor's syntax errors and then, unless validation is
 * skipped, runs the formula through the manager's API and records its BaseType in _FormulaType.
 * SaveFormula then offers the text to an optional callback, or writes the type and text back to
 * the manager. _DialogResult carries the outcome until FormClosed copies it to the form and the
 * manager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Extensibility
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage( "Style", "IDE0044:Add readonly modifier", Justification = "<Pending>" )]
	internal partial class frmFormula : Form
	{
		#region Private Data members

		private readonly ToolsManager _MngRef;
		/// <summary>
		/// Taken from the manager at construction; it may be null, so SaveFormula checks it before
		/// invoking.
		/// </summary>
		private readonly DialogActionEventHandler _Callback;
		private readonly string? _Formula;
		private readonly EditorOption _Options;
		private readonly bool _ReadOnly;
		/// <summary>
		/// The result FormClosed reports. It starts as Cancel and only the non-callback path of
		/// SaveFormula sets it to OK.
		/// </summary>
		private DialogResult _DialogResult = DialogResult.Cancel;

		/// <summary>
		/// Set only by a successful execution check in CheckSyntax and copied to the manager on
		/// save; with SkipValidation it keeps whatever value it already had.
		/// </summary>
		private BaseType _FormulaType;
		private XtremeCommandBars.CommandBar _CmdPopup = null!;
		private XtremeCommandBars.StatusBar _StatusBar = null!;
		/// <summary>
		/// The status fields are assigned in Load, so handlers that use them rely on Load having
		/// run.
		/// </summary>
		private XtremeCommandBars.StatusBarPane _StatusMsg = null!;
		private XtremeCommandBars.StatusBarPane _StatusLine = null!;
		private XtremeCommandBars.StatusBarPane _StatusColumn = null!;
		private XtremeCommandBars.StatusBarPane _StatusInsert = null!;
		private XtremeCommandBars.StatusBarPane _StatusProgress = null!;

		#endregion

		#region Private Methods

		/// <summary>
		/// Validates silently, so a passing check shows no success dialog, and then either lets the
		/// callback deal with the text or stores the formula in the manager.
		/// </summary>
		private void SaveFormula()
		{
			if (!CheckSyntax( true )) return;
			if (_Callback != null)
			{
				var args = new DialogActionEventArgs( DialogAction.Save, CodeEditor1.Text );
				_Callback.Invoke( this, args );
				// A cancelling callback keeps the dialog open with its text unchanged.
				if (args.Cancel) return;
				if (args.Handled) //Caller has responded, no need to process
				{
					// A handled save closes without writing to the manager; _DialogResult is still
					// Cancel, so FormClosed reports Cancel.
					DialogResult = DialogResult.None;
					Close();
					return;
				}
			}

			_MngRef.SelFormulaType = _FormulaType;
			_MngRef.SelFormula = CodeEditor1.Text;
			_DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Returns true only if the editor reports no syntax errors and the formula either skips
		/// validation or executes without an exception; any failure fills the error list and opens
		/// its pane.
		/// </summary>
		private bool CheckSyntax(bool silent)
		{
			//Check syntax errors
			ClearErrors();
			var allErrors = CodeEditor1.GetSyntaxErrors().Select( p =>
			{
				return new ErrorListView.ErrorItem( p.Value, p.Key.Y + 1, p.Key.X + 1, ErrorKind.Error );
			} ).ToArray();
			if (allErrors.Length > 0)
			{
				ErrorListView1.AddRange( allErrors );
				ShowErrorList();
				return false;
			}

			//Skip Validation if disabled
			if (_Options.HasFlag( EditorOption.SkipValidation )) return true;

			//Check formula execution
			DataLibrary.NormeZa? data;
			// Execution may take time, so a wait cursor is shown for the duration of the API call.
			using (new WaitCursor())
				data = _MngRef.API.GetNormeZaForFormula( CodeEditor1.Text );

			if (data != null)
			{
				if (data.HasException)
				{
					ErrorListView1.Add( data.Exception, ErrorKind.Error );
					ShowErrorList();
					return false;
				}
				// Only the Check Formula command passes silent = false; saving never shows the
				// success dialog.
				if (!silent)
					TaskDialog.Show( "Formula Execution", ResModule.LoadResString( 225 ), TaskDialogIcon.ShieldSuccessGreenBar );

				_FormulaType = data.BaseType;
				return true;
			}

			// A null result with no API exception fails without any message.
			if (_MngRef.API.HasException)
				TaskDialog.Show( "Formula Execution", ResModule.LoadResString( 224 ), _MngRef.API.Exception, TaskDialogIcon.ShieldErrorRedBar );

			return false;
		}

		private void ShowSearch()
		{
			// Only a confirmed search inserts the selected URIs into the editor.
			if (_MngRef.Tools.ShowSearchModels( SearchOption.Formulas | SearchOption.Actuals | SearchOption.Forecasts | SearchOption.LimitToDataSets ) == DialogResult.OK)
				CodeEditor1.AddUris( _MngRef.Tools.SelUris! );
		}

		private void ToggleFindReplace()
		{
			// Pane 1 is the find pane, since Load creates it first.
			if (DkPane1.get_Panes( 1 ).Closed)
				ShowFindReplace();
			else
				HideFindReplace();
		}

		private void ShowFindReplace()
		{
			DkPane1.get_Panes( 1 ).Select();
			// An existing selection narrows the search scope to that selection.
			QuickFindReplace1.LookIn = CodeEditor1.HasSelection ? QuickFindReplace.LookInMethod.CurrentSelection : QuickFindReplace.LookInMethod.CurrentDocument;
			QuickFindReplace1.Select();
			ClearStatusText();
		}

		private void HideFindReplace()
		{
			DkPane1.get_Panes( 1 ).Close();
			CodeEditor1.Select();
			ClearStatusText();
		}

		private void ToggleErrorList()
		{
			// Pane 2 is the error list, created second in Load.
			if (DkPane1.get_Panes( 2 ).Closed)
				ShowErrorList();
			else
				HideErrorList();
		}

		private void ShowErrorList()
		{
			DkPane1.get_Panes( 2 ).Select();
		}

		private void ClearErrors()
		{
			ErrorListView1.Clear();
		}

		private void HideErrorList()
		{
			DkPane1.get_Panes( 2 ).Close();
			CodeEditor1.Select();
		}

		private void SetStatusText( string? text )
		{
			_StatusMsg.Text = text;
		}

		private void ClearStatusText()
		{
			_StatusMsg.Text = null;
		}

		#endregion

		#region Control Event Handlers

		/// <summary>
		/// Commands not handled here fall to the default branch and go to the editor; Ctrl+G's
		/// EDIT_GOTO reaches the editor that way.
		/// </summary>
		private void CmdBar1_Execute( object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e )
		{
			switch (e.control.Id)
			{
				case XtremeCommandBars.XTPControlId.ACTION_FIND:
					ShowSearch();
					break;
				case XtremeCommandBars.XTPControlId.FORMULA_CHECK:
					CheckSyntax( silent: false );
					break;
				case XtremeCommandBars.XTPControlId.FILE_SAVE:
					SaveFormula();
					break;
				case XtremeCommandBars.XTPControlId.ACTION_FINDREPLACE:
					ToggleFindReplace();
					break;
				case XtremeCommandBars.XTPControlId.VSTUDIO_ERRORLIST:
					ToggleErrorList();
					break;
				case XtremeCommandBars.XTPControlId.FILE_CLOSE:
					Close();
					break;
				case XtremeCommandBars.XTPControlId.ACTION_FINDNEXT:
					QuickFindReplace1.FindNext();
					break;
				case XtremeCommandBars.XTPControlId.EDIT_CUT:
				case XtremeCommandBars.XTPControlId.EDIT_COPY:
				case XtremeCommandBars.XTPControlId.EDIT_PASTE:
				case XtremeCommandBars.XTPControlId.EDIT_SELECTALL:
				case XtremeCommandBars.XTPControlId.EDIT_FIND:
				case XtremeCommandBars.XTPControlId.EDIT_FIND_NEXT:
					// With focus in the find box, edit commands act on that box rather than on the
					// editor text.
					if (QuickFindReplace1.ContainsFocus) //Defer to QuickFindReplace
						GdmGlobals.ProcessEditCmd( e.control.Id );
					else
						CodeEditor1.ExecCommand( new IdeCmdExecuteEventArgs( e.control ) );
					break;
				default:
					CodeEditor1.ExecCommand( new IdeCmdExecuteEventArgs( e.control ) );
					break;
			}

		}

		private void CmdBar1_UpdateEvent( object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e )
		{
			switch (e.control.Id)
			{
				case XtremeCommandBars.XTPControlId.FILE_SAVE:
					// Save is enabled only while the editor has text.
					e.control.Enabled = CodeEditor1.HasText;
					break;
				case XtremeCommandBars.XTPControlId.EDIT_CUT:
				case XtremeCommandBars.XTPControlId.EDIT_COPY:
				case XtremeCommandBars.XTPControlId.EDIT_PASTE:
				case XtremeCommandBars.XTPControlId.EDIT_SELECTALL:
				case XtremeCommandBars.XTPControlId.EDIT_FIND:
				case XtremeCommandBars.XTPControlId.EDIT_FIND_NEXT:
					if (QuickFindReplace1.ContainsFocus) //Defer to QuickFindReplace
						e.control.Enabled = true;
					else
						CodeEditor1.UpdateCommand( new IdeCmdUpdateEventArgs( e.control ) );
					break;
				// These commands are left as they are rather than passed to the editor's update
				// logic.
				case XtremeCommandBars.XTPControlId.ACTION_FIND:
				case XtremeCommandBars.XTPControlId.FILE_CLOSE:
				case XtremeCommandBars.XTPControlId.FORMULA_CHECK:
					break;
				default:
					CodeEditor1.UpdateCommand( new IdeCmdUpdateEventArgs( e.control ) );
					break;
			}
		}

		private void CodeEditor1_CodeChanged( object sender, EventArgs e )
		{
			_StatusMsg.Text = null;
		}

		private void CodeEditor1_SelectionChanged( object sender, EventArgs e )
		{
			_StatusLine.Text = "Ln " + CodeEditor1.CurrentLine;
			_StatusColumn.Text = "Col " + CodeEditor1.CurrentColumn;
		}

		private void CodeEditor1_OverwriteModeChanged( object sender, EventArgs e )
		{
			// A read-only editor keeps the "INS" text its pane was created with.
			if (!_ReadOnly)
				_StatusInsert.Text = CodeEditor1.OverwriteMode ? "OVR" : "INS";
		}

		private void StatusBar_PaneDblClick( XtremeCommandBars.StatusBarPane pane )
		{
			// Ids 1 and 2 are the line and column panes and open Go To Line; id 3 is the INS/OVR
			// pane, and a simulated Insert key press toggles overwrite mode.
			if (pane.Id == 1 || pane.Id == 2)
				CodeEditor1.ExecCommand( new IdeCmdExecuteEventArgs( XtremeCommandBars.XTPControlId.EDIT_GOTO ) );
			else if (pane.Id == 3)
				SendKeys.Send( "{INS}" );
		}

		private void ErrorListView1_ItemDoubleClick( object sender, ErrorListEventArgs e )
		{
			// Error items store one-based positions, as built in CheckSyntax.
			CodeEditor1.SetCaretOffset( e.Line, e.Column );
			CodeEditor1.Select();
		}

		private void QuickFindReplace1_StatusChanged( object sender, StatusEventArgs e )
		{
			SetStatusText( e.Text );
		}

		private void frmFormula_HelpRequested( object sender, HelpEventArgs hlpevent )
		{
			HelpManager.ShowHelp( "idh_formulas" );
		}

		private void SettingsManager_OnChange( object sender, SettingEventArgs e )
		{
			// Layout is suspended so a theme change is applied in one pass; other settings keys
			// are ignored.
			SuspendLayout();

			switch (e.Key)
			{
				case "Settings.VisualThemes":
					SettingsManager.ApplyTheme( this );
					break;
			}

			ResumeLayout();
		}

		private void CmdBar1_ResizeEvent( object sender, EventArgs e )
		{
			//Resize the CodeEditor to reflect Docking pane(s)
			var rc = CmdBar1.GetClientRect();
			// The editor fills the client rectangle that the command bars and docked panes leave
			// free.
			CodeEditor1.SetBounds( rc.Left, rc.Top, rc.Width - rc.Left, rc.Height - rc.Top );
		}

		/// <summary>
		/// Builds the command bar (the commands CmdBar1_Execute handles), the status panes and the
		/// find and error panes (panes 1 and 2, in that order), then hands the editor the app and
		/// the formula.
		/// </summary>
		private void frmFormula_Load( object sender, EventArgs e )
		{
			SuspendLayout();

			// Saved window state is restored before the theme is applied.
			SettingsManager.RestoreState( this, 55, 65 );
			SettingsManager.ApplyTheme( this );

			if (!string.IsNullOrEmpty( _MngRef.Title ))
				Text = _MngRef.Title;
			// The suffix is appended after any manager title, so a read-only dialog keeps either
			// title.
			if (_ReadOnly)
				Text += " (Read-Only)";

			CmdBar1.Icons = Resources.ResourceManager.MenuIcons;
			CmdBar1.EnableActions();

			// These ids are shared by the toolbar buttons, the shortcuts and the Execute and
			// Update handlers.
			CmdBar1.AddAction( XtremeCommandBars.XTPControlId.EDIT_CUT, "Cut", string.Empty, ResModule.LoadResMenuString( XtremeCommandBars.XTPControlId.EDIT_CUT ) );
			CmdBar1.AddAction( XtremeCommandBars.XTPControlId.EDIT_COPY, "Copy", string.Empty, ResModule.LoadResMenuString( XtremeCommandBars.XTPControlId.EDIT_COPY ) );
			CmdBar1.AddAction( XtremeCommandBars.XTPControlId.EDIT_PASTE, "Paste", string.Empty, ResModule.LoadResMenuString( XtremeCommandBars.XTPControlId.EDIT_PASTE ) );
			CmdBar1.AddAction( XtremeCommandBars.XTPControlId.EDIT_SELECTALL, "Select All", string.Empty, ResModule.LoadResMenuString( XtremeCommandBars.XTPControlId.EDIT_SELECTALL ) );
			CmdBar1.AddAction( XtremeCommandBars.XTPControlId.EDIT_GOTO, "Go To Line", string.Empty, ResModule.LoadResMenuString( XtremeCommandBars.XTPControlId.EDIT_GOTO ) );
			CmdBar1.AddAction( XtremeCommandBars.XTPControlId.ACTION_FIND, "Insert Uris", string.Empty, ResModule.LoadResMenuString( XtremeCommandBars.XTPControlId.ACTION_FIND ) );
			CmdBar1.AddAction( XtremeCommandBars.XTPControlId.FORMULA_CHECK, "Check Formula", string.Empty, ResModule.LoadResMenuString( XtremeCommandBars.XTPControlId.FORMULA_CHECK ) );
			CmdBar1.AddAction( XtremeCommandBars.XTPControlId.ACTION_FINDREPLACE, "Find and Replace", string.Empty, ResModule.LoadResMenuString( XtremeCommandBars.XTPControlId.ACTION_FINDREPLACE ) );
			CmdBar1.AddAction( XtremeCommandBars.XTPControlId.ACTION_FINDNEXT, "Find Next", string.Empty, ResModule.LoadResMenuString( XtremeCommandBars.XTPControlId.ACTION_FINDNEXT ) );
			CmdBar1.AddAction( XtremeCommandBars.XTPControlId.VSTUDIO_ERRORLIST, "Error List", string.Empty, ResModule.LoadResMenuString( XtremeCommandBars.XTPControlId.VSTUDIO_ERRORLIST ) );
			CmdBar1.AddAction( XtremeCommandBars.XTPControlId.FILE_SAVE, "OK", string.Empty, ResModule.LoadResMenuString( XtremeCommandBars.XTPControlId.FILE_SAVE ) );
			CmdBar1.AddAction( XtremeCommandBars.XTPControlId.FILE_CLOSE, "Cancel", string.Empty, ResModule.LoadResMenuString( XtremeCommandBars.XTPControlId.FILE_CLOSE ) );

			var cmdBar = CmdBar1.Add( "Standard", CommandBarOption.None );
			cmdBar.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, XtremeCommandBars.XTPControlId.EDIT_CUT );
			cmdBar.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, XtremeCommandBars.XTPControlId.EDIT_COPY );
			cmdBar.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, XtremeCommandBars.XTPControlId.EDIT_PASTE );
			cmdBar.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, XtremeCommandBars.XTPControlId.ACTION_FIND, CommandBarControlOption.BeginGroup );
			cmdBar.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, XtremeCommandBars.XTPControlId.FORMULA_CHECK );
			cmdBar.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, XtremeCommandBars.XTPControlId.ACTION_FINDREPLACE, CommandBarControlOption.BeginGroup );
			cmdBar.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, XtremeCommandBars.XTPControlId.VSTUDIO_ERRORLIST );
			// A read-only formula can't be saved, so its bar offers Cancel only.
			if (!_ReadOnly)
				cmdBar.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, XtremeCommandBars.XTPControlId.FILE_SAVE, CommandBarControlOption.BeginGroup | CommandBarControlOption.DefaultItem );
			// Cancel is always present; in read-only mode it is the only button in its group.
			cmdBar.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, XtremeCommandBars.XTPControlId.FILE_CLOSE, CommandBarControlOption.DefaultItem );

			// Ctrl+F toggles the find pane, F3 repeats the last search and Ctrl+G goes to a line.
			CmdBar1.AddShortcut( Keys.Control, Keys.F, XtremeCommandBars.XTPControlId.ACTION_FINDREPLACE );
			CmdBar1.AddShortcut( Keys.F3, XtremeCommandBars.XTPControlId.ACTION_FINDNEXT );
			CmdBar1.AddShortcut( Keys.Control, Keys.G, XtremeCommandBars.XTPControlId.EDIT_GOTO );

			_StatusBar = CmdBar1.StatusBar;
			// Pane ids 0 to 4 are the values StatusBar_PaneDblClick tests; the message pane fills
			// the remaining width.
			_StatusMsg = _StatusBar.AddPane( 0, StatusPaneOption.AutoFill );
			_StatusLine = _StatusBar.AddPane( 1, 65, StatusPaneOption.None );
			_StatusColumn = _StatusBar.AddPane( 2, 65, StatusPaneOption.NoBorders );
			_StatusInsert = _StatusBar.AddPane( 3, "INS", 30, StatusPaneOption.None );
			_StatusProgress = _StatusBar.AddPane( 4, 120, StatusPaneOption.None );
			_StatusBar.Visible = true;

			// The popup bar is handed to QuickFindReplace below.
			_CmdPopup = CmdBar1.Add( "Shortcut", XtremeCommandBars.XTPBarPosition.xtpBarPopup, CommandBarOption.None );

			// The find box (pane 1) and the error list (pane 2) dock below the editor and stay
			// closed until their commands select them.
			var paneFind = DkPane1.CreatePane( XtremeCommandBars.XTPControlId.ACTION_FINDREPLACE, "Find and Replace", 200, 120, XtremeDockingPane.DockingDirection.DockBottomOf );
			// Each docking pane hosts an existing control through its window handle.
			paneFind.Handle = QuickFindReplace1.Handle.ToInt32();
			// The error list pane is created after the find pane and is passed the find pane's id.
			var paneErrors = DkPane1.CreatePane( XtremeCommandBars.XTPControlId.VSTUDIO_ERRORLIST, "Error List", 200, 120, XtremeDockingPane.DockingDirection.DockBottomOf, XtremeCommandBars.XTPControlId.ACTION_FINDREPLACE );
			paneErrors.Handle = ErrorListView1.Handle.ToInt32();
			DkPane1.ClosePane( XtremeCommandBars.XTPControlId.ACTION_FINDREPLACE );
			DkPane1.ClosePane( XtremeCommandBars.XTPControlId.VSTUDIO_ERRORLIST );

			// The static event is removed again in FormClosing.
			SettingsManager.OnChange += new OnSettingPageEventHandler( SettingsManager_OnChange );

			// The editor is initialized first because QuickFindReplace is given that editor.
			CodeEditor1.Initialize( _MngRef.IdeApp );
			QuickFindReplace1.Initialize( CodeEditor1, _CmdPopup );

			ResumeLayout();

			// A null or empty formula leaves the editor blank.
			if (!string.IsNullOrEmpty( _Formula ))
				CodeEditor1.Text = _Formula;
			CodeEditor1.ReadOnly = _ReadOnly;
			// Resetting Changed after the text is loaded means the loaded text does not count as
			// an edit.
			CodeEditor1.Changed = false;
		}

		private void frmFormula_FormClosing( object sender, FormClosingEventArgs e )
		{
			// The form is hidden first so the user does not see the teardown.
			Hide();

			// The handler is removed by value, which matches the one added in Load because
			// delegates compare by target and method; this stops the static event from keeping the
			// form alive.
			SettingsManager.OnChange -= new OnSettingPageEventHandler( SettingsManager_OnChange );
			SettingsManager.SaveState( this );
		}

		private void frmFormula_FormClosed( object sender, FormClosedEventArgs e )
		{
			// Both the form and the manager receive the same result: OK after a normal save,
			// otherwise Cancel.
			DialogResult = _MngRef.DialogResult = _DialogResult;
			Owner?.Activate();
		}

		#endregion

		#region Constructors

		public frmFormula( ToolsManager manager, string? formula, EditorOption options )
		{
			InitializeComponent();
			_MngRef = manager;
			_Callback = manager.AcquireCallback();
			_Formula = formula;
			_Options = options;
			// Read-only mode comes from the options flag and decides the title suffix, the Save
			// button and the editor's ReadOnly state.
			_ReadOnly = _Options.HasFlag( EditorOption.ReadOnly );
		}

		/// <summary>
		/// Builds formula text from URIs: one URI gives `A = "uri";` followed by `return
		/// functionName(A);`, while several get one lettered assignment each and no return line.
		/// </summary>
		public frmFormula( ToolsManager manager, IEnumerable<string>? uris, string functionName, EditorOption options )
		: this( manager, (string?)null, options )
		{
			// A null list leaves _Formula null; an empty list produces an empty string, and Load
			// treats both as no formula.
			if (uris == null)
				return;

			var allUris = uris.ToArray();
			var sb = new System.Text.StringBuilder( 1024 );
			if (allUris.Length == 1)
			{
				sb.AppendLine( $"A = {Strings.Chr( 34 )}{Strings.Trim( allUris.FirstOrDefault() )}{Strings.Chr( 34 )};" );
				sb.AppendLine( $"return {functionName}(A);" );
			}
			else if (allUris.Length > 1)
			{
				// Letters start at code 65, 'A'. The 26th URI raises i to 91, past 'Z' at 90, so
				// extra URIs are dropped; three URIs give A, B and C.
				var i = 65;
				foreach (var uri in allUris)
				{
					sb.AppendLine( $"{Strings.Chr( i )} = {Strings.Chr( 34 )}{Strings.Trim( uri )}{Strings.Chr( 34 )};" );
					if (++i > 90)
						break;
				}
			}

			_Formula = sb.ToString();
		}

		#endregion

		#region Windows Form Designer generated code

		protected override void Dispose( bool disposing )
		{
			// base.Dispose runs in finally, so the form is disposed even if releasing the
			// components throws.
			try
			{
				if (disposing && components != null)
					components.Dispose();
			}
			finally
			{
				base.Dispose( disposing );
			}
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer? components;

		//Modifications made to this method may result in errors or cause the InitializeComponent Tool to no longer function properly
		//You may move it, but do not modify the contents of this method
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			var componentResources = new System.ComponentModel.ComponentResourceManager( typeof( frmFormula ) );
			this.CodeEditor1 = new ObteTo.Gdm.Extensibility.CodeEditorExt();
			this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
			this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
			this.ErrorListView1 = new ObteTo.Gdm.Controls.ErrorListView();
			this.QuickFindReplace1 = new ObteTo.Gdm.Extensibility.QuickFindReplace();
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
			this.SuspendLayout();
			// 
			// CodeEditor1
			// 
			this.CodeEditor1.BackColor = System.Drawing.SystemColors.Window;
			this.CodeEditor1.Changed = false;
			this.CodeEditor1.Location = new System.Drawing.Point( 72, 12 );
			this.CodeEditor1.Name = "CodeEditor1";
			this.CodeEditor1.OverwriteMode = false;
			this.CodeEditor1.Size = new System.Drawing.Size( 420, 433 );
			this.CodeEditor1.TabIndex = 2;
			this.CodeEditor1.OverwriteModeChanged += new System.EventHandler( this.CodeEditor1_OverwriteModeChanged );
			this.CodeEditor1.SelectionChanged += new System.EventHandler( this.CodeEditor1_SelectionChanged );
			this.CodeEditor1.TextChanged += new System.EventHandler( this.CodeEditor1_CodeChanged );
			// 
			// CmdBar1 (ActiveX)
			// 
			CmdBar1.Enabled = true;
			CmdBar1.Location = new System.Drawing.Point( 12, 12 );
			CmdBar1.Name = "CmdBar1";
			CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(componentResources.GetObject( "CmdBar1.OcxState" )));
			CmdBar1.Size = new System.Drawing.Size( 24, 24 );
			CmdBar1.TabIndex = 0;
			CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler( this.CmdBar1_Execute );
			CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler( this.CmdBar1_UpdateEvent );
			CmdBar1.ResizeEvent += new EventHandler( this.CmdBar1_ResizeEvent );
			// 
			// DkPane1 (ActiveX)
			// 
			DkPane1.Enabled = true;
			DkPane1.Location = new System.Drawing.Point( 42, 12 );
			DkPane1.Name = "DkPane1";
			DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(componentResources.GetObject( "DkPane1.OcxState" )));
			DkPane1.Size = new System.Drawing.Size( 24, 24 );
			DkPane1.TabIndex = 1;
			// 
			// ErrorListView1
			// 
			this.ErrorListView1.Location = new System.Drawing.Point( 72, 451 );
			this.ErrorListView1.Name = "ErrorListView1";
			this.ErrorListView1.ShowClearAll = true;
			this.ErrorListView1.ShowCopy = true;
			this.ErrorListView1.ShowLineInfo = true;
			this.ErrorListView1.EnableFilters = true;
			this.ErrorListView1.Size = new System.Drawing.Size( 700, 99 );
			this.ErrorListView1.TabIndex = 4;
			this.ErrorListView1.ItemDoubleClick += new ObteTo.Gdm.Controls.ErrorListEventHandler( this.ErrorListView1_ItemDoubleClick );
			// 
			// QuickFindReplace1
			// 
			this.QuickFindReplace1.Location = new System.Drawing.Point( 498, 12 );
			this.QuickFindReplace1.Name = "QuickFindReplace1";
			this.QuickFindReplace1.Padding = new System.Windows.Forms.Padding( 2 );
			this.QuickFindReplace1.Size = new System.Drawing.Size( 274, 311 );
			this.QuickFindReplace1.TabIndex = 3;
			this.QuickFindReplace1.StatusChanged += new ObteTo.Gdm.OnStatusEventHandler( this.QuickFindReplace1_StatusChanged );
			// 
			// frmFormula
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 784, 562 );
			this.Controls.Add( CmdBar1 );
			this.Controls.Add( this.QuickFindReplace1 );
			this.Controls.Add( this.ErrorListView1 );
			this.Controls.Add( DkPane1 );
			this.Controls.Add( this.CodeEditor1 );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFormula";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Formula Editor";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.frmFormula_FormClosing );
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.frmFormula_FormClosed );
			this.Load += new System.EventHandler( this.frmFormula_Load );
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler( this.frmFormula_HelpRequested );
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
			this.ResumeLayout( false );
		}

		/// <summary>
		/// These controls are created in InitializeComponent and are used throughout the form after
		/// construction.
		/// </summary>
		internal ObteTo.Gdm.Extensibility.CodeEditorExt? CodeEditor1;
		internal AxXtremeCommandBars.AxCommandBars? CmdBar1;
		internal AxXtremeDockingPane.AxDockingPane? DkPane1;
		internal ObteTo.Gdm.Controls.ErrorListView? ErrorListView1;
		internal ObteTo.Gdm.Extensibility.QuickFindReplace? QuickFindReplace1;
		#endregion
	}
}
