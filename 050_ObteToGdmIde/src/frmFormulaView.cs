/*
 * Runs a formula viewer with two parallel workspaces, series and vectors, each pairing a code
 * editor with a data chart in its own panel. _SelKind is set when a formula-editor pane is
 * activated in DkPane1, and it picks which pair each command, status update and error jump goes
 * to. Running a formula first checks the active editor's syntax into the error list, then clears
 * the matching chart, restores its remembered range and hands it the editor text. Changing a
 * chart's range stores that range and reruns the formula, while editor events keep the Run button
 * and the status-bar panes current.
 */
#pragma warning disable 108, 114, 472, 612, 649

using ActiproSoftware.SyntaxEditor;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using AxXtremeReportControl;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.UI;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using XtremeCommandBars;
using XtremeDockingPane;
using SearchOption = ObteTo.Gdm.Extensibility.SearchOption;

namespace ObteTo.Gdm.Ide
{
	internal partial class frmFormulaView : IdeFormExt
    {
		#region Init

		public frmFormulaView()
        {
			InitializeComponent();
			// Must follow InitializeComponent, because it adds the editors and charts to pnlSeries
			// and pnlVectors, which only exist once the designer code has run.
			InitializeControls();
        }

		#endregion

		#region Implementation

		/// <summary>
		/// Starts as Series, matching the initial focus on SeriesEditor1 in the Shown handler;
		/// DkPane1_Action is the only place that changes it.
		/// </summary>
		private RangeKind _SelKind = RangeKind.Series;

		/// <summary>
		/// The last range picked in each chart, kept per kind so switching workspaces doesn't lose
		/// it; DataChart_RangeChanged replaces it and ExecFormula reapplies it before every run.
		/// </summary>
		private RangeUri _SeriesRange = new RangeUri(RangeKind.Series);
		private RangeUri _VectorRange = new RangeUri(RangeKind.Vector);

		private void ExecFormula()
		{
			// A disabled Run button means the active editor holds only whitespace (see
			// CodeEditor_CodeChanged) or a run is already under way; CheckSyntax also fills and
			// shows the error list when it fails.
			if (_CmdRun.Enabled == false || CheckSyntax() == false)
				return;  // nothing to do

			// Run stays disabled for the whole run. Because the catch below reports and handles every
			// failure, the button is re-enabled afterwards even when the chart throws.
			_CmdRun.Enabled = false;
			try
			{
				// note that formulas modify current series
				switch (_SelKind)
				{
					case RangeKind.Series:

						// Order matters: the chart is emptied first, then given back its stored
						// range, so the formula is evaluated against that range rather than
						// against leftover data.
						SeriesDataChart1.ClearAll();
						SeriesDataChart1.SetRange(_SeriesRange);

						SeriesDataChart1.AddFormula(SeriesEditor1.Text);

						break;

					case RangeKind.Vector:

						VectorDataChart1.ClearAll();
						VectorDataChart1.SetRange(_VectorRange);

						VectorDataChart1.AddFormula(VectorEditor1.Text);

						break;
				}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(this, ex.Message, Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}

			_CmdRun.Enabled = true;
		}

		private void ShowSearch()
		{
			// Opens model search with multi-select; on anything but OK the editors are left
			// untouched.
			if (MyApp.Tools.ShowSearchModels(SearchOption.SearchByModels | SearchOption.MultiSelect, null, false) != System.Windows.Forms.DialogResult.OK)
				return;

			switch (_SelKind)
			{
				case RangeKind.Series:

					// MyApp.Tools.SelUris holds the models chosen in the dialog just closed, and
					// they are inserted into whichever editor is active.
					SeriesEditor1.AddUris(MyApp.Tools.SelUris);

					break;

				case RangeKind.Vector:

					VectorEditor1.AddUris(MyApp.Tools.SelUris);

					break;
			}
		}

		private bool CheckSyntax()
		{
			ErrorListView.ErrorItem[] errItems;

			switch (_SelKind)
			{
				case RangeKind.Series:

					errItems = SeriesEditor1.GetSyntaxErrors()
						.Select(p => new ErrorListView.ErrorItem(p.Value, p.Key.Y + 1, p.Key.X + 1, ErrorKind.Error))
						.ToArray();
					break;

				case RangeKind.Vector:

					errItems = VectorEditor1.GetSyntaxErrors()
						.Select(p => new ErrorListView.ErrorItem(p.Value, p.Key.Y + 1, p.Key.X + 1, ErrorKind.Error))
						.ToArray();

					break;

				default:

					errItems = new ErrorListView.ErrorItem[0];
					break;
			}

			// The list is cleared before the result is decided, so a clean check also removes
			// errors left from an earlier run.
			ClearErrors();

			if (errItems.Length == 0)
				return true;  // no errors

			ErrorListView1.AddRange(errItems);
			ShowErrorList();

			return false;
		}

		private void ClearErrors()
		{
			ErrorListView1.Clear();
		}

		private void ToggleFindReplace()
		{
			if (DkPane1.IsPaneClosed(PaneId.QuickFind))
				ShowFindReplace();
			else
				HideFindReplace();
		}

		private void ShowFindReplace()
		{
			DkPane1.SelectPane(PaneId.QuickFind);

			// Search is limited to the selection when the active editor has one and covers the
			// whole document otherwise; an unknown kind keeps the previous setting.
			QuickFindReplace1.LookIn = _SelKind switch
			{
				RangeKind.Series => SeriesEditor1.HasSelection ? QuickFindReplace.LookInMethod.CurrentSelection : QuickFindReplace.LookInMethod.CurrentDocument,
				RangeKind.Vector => VectorEditor1.HasSelection ? QuickFindReplace.LookInMethod.CurrentSelection : QuickFindReplace.LookInMethod.CurrentDocument,
				_ => QuickFindReplace1.LookIn,
			};
			QuickFindReplace1.Select();
			ClearStatusText();
		}

		private void HideFindReplace()
		{
			// Closing the pane would otherwise leave focus nowhere useful, so it is handed back to
			// the active workspace's editor.
			DkPane1.ClosePane(PaneId.QuickFind);

			switch (_SelKind)
			{
				case RangeKind.Series:

					SeriesEditor1.Select();
					break;

				case RangeKind.Vector:

					VectorEditor1.Select();
					break;
			}
			ClearStatusText();
		}

		private void ToggleErrorList()
		{
			if (DkPane1.IsPaneClosed(PaneId.ErrHeader))
				ShowErrorList();
			else
				HideErrorList();
		}

		private void ShowErrorList()
		{
			// Only selects the pane and never closes it, so an error list that is already open
			// stays open after a failed check.
			DkPane1.SelectPane(PaneId.ErrHeader);
		}

		private void HideErrorList()
		{
			DkPane1.ClosePane(PaneId.ErrHeader);

			switch (_SelKind)
			{
				case RangeKind.Series:

					SeriesEditor1.Select();
					break;

				case RangeKind.Vector:

					VectorEditor1.Select();
					break;
			}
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

		#region Events

		private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
		{
			// Routing rule: editing commands go to the find box when it has focus, otherwise to
			// the editor when its DataSheetEditor pane is active in the workspace's docking pane
			// (DkPane2 for series, DkPane3 for vectors), otherwise to the chart; any unlisted
			// command falls through to the active chart.
			switch (e.control.Id)
			{
				case IdeCmdId.ExecFormula:
					ExecFormula();
					break;

				case IdeCmdId.ShowSearch:
					ShowSearch();
					break;

				case IdeCmdId.ShowRange:
					switch (_SelKind)
					{
						case RangeKind.Series:

							// Forwards command 603 to the active chart; the Update handler enables
							// this only when that chart has more than one column.
							SeriesDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(603));
							break;

						case RangeKind.Vector:

							VectorDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(603));
							break;
					}

					break;

				case IdeCmdId.FindNext:
					QuickFindReplace1.FindNext();
					break;

				case CmdIds.Undo:
				case CmdIds.Redo:
				case CmdIds.Cut:
				case CmdIds.Copy:
				case CmdIds.Paste:
				case CmdIds.Delete:

					if (QuickFindReplace1.ContainsFocus)
					{
						// With focus in the find box, the global edit handler acts on that box, so
						// undo or paste never reaches the editor or chart behind it.
						GdmGlobals.ProcessEditCmd(e.control.Id);
						break;
					}

					switch (_SelKind)
					{
						case RangeKind.Series:

							if (DkPane2.IsPaneActive(PaneId.DataSheetEditor))
								SeriesEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
							else
								SeriesDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
							break;

						case RangeKind.Vector:

							if (DkPane3.IsPaneActive(PaneId.DataSheetEditor))
								VectorEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
							else
								VectorDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));

							break;
					}

					break;

				case CmdIds.Preview:
				case CmdIds.Print:

					switch (_SelKind)
					{
						case RangeKind.Series:

							if (DkPane2.IsPaneActive(PaneId.DataSheetEditor))
								SeriesEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
							else
								SeriesDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
							break;

						case RangeKind.Vector:

							if (DkPane3.IsPaneActive(PaneId.DataSheetEditor))
								VectorEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
							else
								VectorDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));

							break;
					}
					break;

				case CmdIds.Comment:
				case CmdIds.Uncomment:
				case CmdIds.GoToLine:
				case CmdIds.ListMembers:
				case CmdIds.Indent:
				case CmdIds.Unindent:
				case CmdIds.SentenceCase:
				case CmdIds.LowerCase:
				case CmdIds.UpperCase:
				case CmdIds.ToggleCase:
				case CmdIds.WordCase:
				case CmdIds.Tabify:
				case CmdIds.Untabify:

					// Text commands always go to the active editor here, though the Update handler
					// disables them whenever the DataSheetEditor pane isn't active.
					switch (_SelKind)
					{
						case RangeKind.Series:

							SeriesEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
							break;

						case RangeKind.Vector:

							VectorEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
							break;
					}
					break;

				case IdeCmdId.ShowFindReplace:
					ToggleFindReplace();
					break;

				case IdeCmdId.ShowErrorList:
					ToggleErrorList();
					break;

				default:

					switch (_SelKind)
					{
						case RangeKind.Series:

							SeriesDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
							break;

						case RangeKind.Vector:

							VectorDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
							break;
					}

					break;
			}
		}

		private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
		{
			switch (e.control.Id)
			{
				case IdeCmdId.ShowRange:

					// A chart with one column or none disables the range command, and so does an
					// unknown kind.
					e.control.Enabled = _SelKind switch
					{
						RangeKind.Series => SeriesDataChart1.ColumnCount > 1,
						RangeKind.Vector => VectorDataChart1.ColumnCount > 1,
						_ => false,
					};

					break;

				case CmdIds.Undo:
				case CmdIds.Redo:
				case CmdIds.Cut:
				case CmdIds.Copy:
				case CmdIds.Paste:
				case CmdIds.Delete:

					if (QuickFindReplace1.ContainsFocus)
					{
						// Edit commands are always enabled while the find box has focus, leaving
						// the global handler to decide what each one does.
						e.control.Enabled = true;
						break;
					}

					switch (_SelKind)
					{
						case RangeKind.Series:

							if (DkPane2.IsPaneActive(PaneId.DataSheetEditor))
								SeriesEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
							else
								SeriesDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));

							break;

						case RangeKind.Vector:

							if (DkPane3.IsPaneActive(PaneId.DataSheetEditor))
								VectorEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
							else
								VectorDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));

							break;
					}
					break;

				case CmdIds.Preview:
				case CmdIds.Print:

					switch (_SelKind)
					{
						case RangeKind.Series:

							if (DkPane2.IsPaneActive(PaneId.DataSheetEditor))
								SeriesEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
							else
								SeriesDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));

							break;

						case RangeKind.Vector:

							if (DkPane3.IsPaneActive(PaneId.DataSheetEditor))
								VectorEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
							else
								VectorDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));

							break;
					}
					break;

				case CmdIds.Comment:
				case CmdIds.Uncomment:
				case CmdIds.GoToLine:
				case CmdIds.ListMembers:
				case CmdIds.Indent:
				case CmdIds.Unindent:
				case CmdIds.SentenceCase:
				case CmdIds.LowerCase:
				case CmdIds.UpperCase:
				case CmdIds.ToggleCase:
				case CmdIds.WordCase:
				case CmdIds.Tabify:
				case CmdIds.Untabify:

					switch (_SelKind)
					{
						case RangeKind.Series:

							if (DkPane2.IsPaneActive(PaneId.DataSheetEditor))
								SeriesEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
							else
								e.control.Enabled = false;
							break;

						case RangeKind.Vector:

							if (DkPane3.IsPaneActive(PaneId.DataSheetEditor))
								VectorEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
							else
								e.control.Enabled = false;
							break;
					}
					break;

				case IdeCmdId.ShowFindReplace:

					// The toggle's check mark mirrors whether the pane is open, so it stays right
					// however the pane was closed.
					e.control.Checked = !DkPane1.IsPaneClosed(PaneId.QuickFind);
					break;

				case IdeCmdId.ShowErrorList:

					e.control.Checked = !DkPane1.IsPaneClosed(PaneId.ErrHeader);
					break;

				default:

					switch (_SelKind)
					{
						case RangeKind.Series:

							SeriesDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
							break;

						case RangeKind.Vector:

							VectorDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
							break;
					}

					break;
			}
		}

		private void DataChart_RangeChanged(object sender, EventArgs e)
		{
			// The sender's type decides which stored range is updated, but ExecFormula then runs
			// whichever kind _SelKind names.
			if (sender is SeriesDataChart)
				_SeriesRange = new RangeUri(SeriesDataChart1.SelRange, RangeKind.Series);
			else if (sender is VectorDataChart)
				_VectorRange = new RangeUri(VectorDataChart1.SelRange, RangeKind.Vector);

			ExecFormula();
		}

        private void CodeEditor_CodeChanged(object sender, EventArgs e)
        {
			if (_CmdRun != null)
				_CmdRun.Enabled = !string.IsNullOrEmpty(ObteTo.Gdm.Core.Strings.Trim(((CodeEditorExt)sender).Text));

			_StatusMsg.Text = null;
		}

		private void CodeEditor_SelectionChanged(object sender, EventArgs e)
        {
            // Line and column come from the editor that raised the event, which DkPane1_Action
            // also relies on when it calls this handler directly.
            _StatusLine.Text = "Ln " + ((CodeEditorExt)sender).CurrentLine.ToString();
            _StatusColumn.Text = "Col " + ((CodeEditorExt)sender).CurrentColumn.ToString();
        }

        private void CodeEditor_OverwriteModeChanged(object sender, EventArgs e)
        {
            _StatusInsert.Text = ((CodeEditorExt)sender).OverwriteMode ? "OVR" : "INS";

			// share this setting between the two editors
			switch (_SelKind)
			{
				case RangeKind.Series:
					VectorEditor1.OverwriteMode = SeriesEditor1.OverwriteMode;
					break;

				case RangeKind.Vector:
					SeriesEditor1.OverwriteMode = VectorEditor1.OverwriteMode;
					break;
			}
		}

		private void StatusBar_PaneDblClick(StatusBarPane pane)
		{
			// turn two-click into one-click for GOTO LINE function
			if (pane.Id == IdeCmdId.PaneLine || pane.Id == IdeCmdId.PaneColumn)
			{
				switch (_SelKind)
				{
					case RangeKind.Series:

						// Command 1529 is passed straight to the active editor when the line or
						// column pane is double-clicked.
						SeriesEditor1.ExecCommand(new IdeCmdExecuteEventArgs(1529));
						break;

					case RangeKind.Vector:

						VectorEditor1.ExecCommand(new IdeCmdExecuteEventArgs(1529));
						break;
				}
			}

			// handle two-click coming in (INS/OVR)
			else if (pane.Id == IdeCmdId.PaneInsert)
			{
				// Sends an Insert key press to the focused control rather than setting
				// OverwriteMode here; the editor's own OverwriteModeChanged event then updates the
				// status pane.
				System.Windows.Forms.SendKeys.Send("{INS}");
			}
		}

		private void DkPane1_Action(object sender, _DDockingPaneEvents_ActionEvent e)
		{
			// Only activation matters: it is the moment a workspace becomes current, and other
			// pane actions leave the selection alone.
			if (e.action != DockingPaneAction.PaneActionActivated)
				return;

			switch (e.pane.Id)
			{
				case PaneId.SeriesFormulaEditor:

					_SelKind = RangeKind.Series;
					// Rebinds quick find to the newly active editor so searches and replaces act
					// on the visible workspace.
					QuickFindReplace1.Initialize(SeriesEditor1, _CmdPopup);

					// ensure status updated
					CodeEditor_SelectionChanged(SeriesEditor1, EventArgs.Empty);
					break;

				case PaneId.VectorFormulaEditor:

					_SelKind = RangeKind.Vector;
					QuickFindReplace1.Initialize(VectorEditor1, _CmdPopup);

					// ensure status updated
					CodeEditor_SelectionChanged(VectorEditor1, EventArgs.Empty);
					break;
			}
		}

		private void ErrorListView1_ItemDoubleClick(object sender, ErrorListEventArgs e)
		{
			switch (_SelKind)
			{
				case RangeKind.Series:

					// Jumps to the line and column stored in the error item, the one-based values
					// built in CheckSyntax, in the active editor.
					SeriesEditor1.SetCaretOffset((int)e.Line, (int)e.Column);
					SeriesEditor1.Select();

					break;

				case RangeKind.Vector:

					VectorEditor1.SetCaretOffset((int)e.Line, (int)e.Column);
					VectorEditor1.Select();

					break;
			}
		}

		private void QuickFindReplace1_StatusChanged(object sender, StatusEventArgs e)
		{
			SetStatusText(e.Text);
		}

		private void frmFormulaView_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			HelpManager.ShowHelp("idh_formulas");
		}

		/// <summary>The window comes back where and as large as it was last closed (written: the designer wires it).</summary>
		private void frmFormulaView_Load(object sender, EventArgs e)
		{
			// Restores the saved window state as the form loads, before it is first shown.
			SettingsManager.RestoreState(this);
		}

		/// <summary>The window's place and size are kept for the next time (written: the designer wires it).</summary>
		private void frmFormulaView_FormClosing(object sender, FormClosingEventArgs e)
		{
			SettingsManager.SaveState(this);
		}

		private void frmFormulaView_Shown(object sender, EventArgs e)
		{
			// ensure redrawn
			SeriesDataChart1.RecalcLayout();
			VectorDataChart1.RecalcLayout();
			// Processes pending messages so the recalculated charts are painted before focus moves
			// to the editor.
			System.Windows.Forms.Application.DoEvents();

			SeriesEditor1.Focus();  // initial focus
		}

		private void frmFormulaView_IdeSettingsChanged(object sender, SettingEventArgs e)
		{
			// Layout is suspended during theme and settings updates and resumed in the finally
			// block, so an exception can't leave the form with layout suspended.
			base.SuspendLayout();
			try
			{
				switch (e.Key)
				{
					case SettingKeys.VisualThemeSettings:

						// A theme change is applied to the command bar and all three docking-pane
						// hosts, then both charts are refreshed.
						SettingsManager.ApplyTheme(CmdBar1);
						SettingsManager.ApplyTheme(DkPane1);
						SettingsManager.ApplyTheme(DkPane2);
						SettingsManager.ApplyTheme(DkPane3);

						SeriesDataChart1.UpdateSettings();
						VectorDataChart1.UpdateSettings();

						break;

					case "Settings.ChartViewer":
					case "Settings.ChartViewer.DataChart":
					case "Settings.ChartViewer.DataGrid":
					case "Settings.ChartViewer.RangeScale":
					case "Settings.Formatting":
					case "Settings.ChartViewer.Statuses":

						SeriesDataChart1.UpdateSettings();
						VectorDataChart1.UpdateSettings();

						break;

					// Series-only and vector-only keys refresh just their own chart; general chart
					// and formatting keys above refresh both.
					case "Settings.ChartViewer.Series":

						SeriesDataChart1.UpdateSettings();
						break;

					case "Settings.ChartViewer.Vectors":

						VectorDataChart1.UpdateSettings();
						break;

					case SettingKeys.CodeEditorSettings:

						// Code-editor settings touch only the two editors, leaving charts and
						// panes as they are.
						SettingsManager.ApplyTheme(SeriesEditor1);
						SettingsManager.ApplyTheme(VectorEditor1);

						break;
				}
			}
			finally
			{
				base.ResumeLayout();
			}
		}

		#endregion

		#region Init components

		private void InitializeControls()
		{
			SuspendLayout();
			// Both editors share one Location and TabIndex, as do both charts, because each pair
			// lives in its own panel and only one panel is meant to be in view.
			SeriesEditor1 = new CodeEditorExt
			{
				Name = "SeriesEditor1",
				Location = new System.Drawing.Point(3, 33),
				Size = new System.Drawing.Size(376, 180),
				BackColor = System.Drawing.SystemColors.Window,
				Changed = false,
				OverwriteMode = false,
				TabIndex = 1,
			};
			SeriesDataChart1 = new SeriesDataChart
			{
				Name = "SeriesDataChart1",
				Location = new System.Drawing.Point(50, 233),
				Size = new System.Drawing.Size(388, 189),
				TabIndex = 2,
			};
			pnlSeries.Controls.Add(SeriesEditor1);
			pnlSeries.Controls.Add(SeriesDataChart1);

			// The two workspaces share handlers: the range handler tells them apart by sender
			// type, the editor handlers by the sender itself or _SelKind.
			SeriesDataChart1.RangeChanged += new EventHandler(DataChart_RangeChanged);
			SeriesEditor1.OverwriteModeChanged += new EventHandler(CodeEditor_OverwriteModeChanged);
			SeriesEditor1.SelectionChanged += new EventHandler(CodeEditor_SelectionChanged);
			SeriesEditor1.TextChanged += new EventHandler(CodeEditor_CodeChanged);

			VectorEditor1 = new CodeEditorExt
			{
				Name = "VectorEditor1",
				Location = new System.Drawing.Point(3, 33),
				Size = new System.Drawing.Size(376, 180),
				BackColor = System.Drawing.SystemColors.Window,
				Changed = false,
				OverwriteMode = false,
				TabIndex = 1,
			};
			VectorDataChart1 = new VectorDataChart
			{
				Name = "VectorDataChart1",
				Location = new System.Drawing.Point(50, 233),
				Size = new System.Drawing.Size(388, 189),
				TabIndex = 2,
			};
			pnlVectors.Controls.Add(VectorEditor1);
			pnlVectors.Controls.Add(VectorDataChart1);

			VectorDataChart1.RangeChanged += new EventHandler(DataChart_RangeChanged);
			VectorEditor1.OverwriteModeChanged += new EventHandler(CodeEditor_OverwriteModeChanged);
			VectorEditor1.SelectionChanged += new EventHandler(CodeEditor_SelectionChanged);
			VectorEditor1.TextChanged += new EventHandler(CodeEditor_CodeChanged);
			ResumeLayout();
		}

		#endregion
	}
}
