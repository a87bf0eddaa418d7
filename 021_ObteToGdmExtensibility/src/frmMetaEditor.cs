/*
 * Implements a grid editor for a metadata table that is loaded from XML text when the form is
 * shown, edited through the grid and header popup menus, and committed back as formatted XML.
 * Every import path, whether from text, a transform, a file, the grid or a spreadsheet, produces a
 * ViewPropertyTable, and Populate is the only route from a table into the grid. Two flags track
 * edits: _Edited drives the save prompt before New or Open, while _Changed enables OK. The result
 * chosen by SetMetadata is kept in a field and copied to the manager only once the form has
 * closed.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using Ixbetia.WinACL;
using XtremeCommandBars;
using Strings = ObteTo.Gdm.Core.Strings;

namespace ObteTo.Gdm.Extensibility
{

	internal partial class frmMetaEditor
	{
		private readonly ToolsManager _MngRef;
		/// <summary>
		/// May be null; SetMetadata checks it before offering the result to the caller.
		/// </summary>
		private readonly DialogActionEventHandler _Callback;
		private readonly EditorOption _Options;
		private readonly bool _ReadOnly;
		/// <summary>
		/// Shared popup menu, created in the Load handler and cleared and refilled on each
		/// right-click of a row or column header.
		/// </summary>
		private CommandBar _CmdPopup;
		/// <summary>
		/// Set by grid changes and cleared after a load or a successful save; while it is set, New
		/// and Open ask to save first.
		/// </summary>
		private bool _Edited;
		/// <summary>
		/// Enables the OK command; the Shown handler clears it after the initial load, so only
		/// later changes count.
		/// </summary>
		private bool _Changed;
		/// <summary>
		/// Holds the incoming XML until the form is shown, and the committed XML after OK.
		/// </summary>
		private string _Text;
		/// <summary>
		/// Stays Cancel unless SetMetadata commits; copied to the manager and the form when the
		/// form closes.
		/// </summary>
		private DialogResult _DialogResult = DialogResult.Cancel;

		/// <summary>
		/// Only stores its inputs; the grid is filled later, in the Shown handler, from the text.
		/// </summary>
		public frmMetaEditor(ToolsManager manager, string text, EditorOption options)
		{
			InitializeComponent();
			_MngRef = manager;
			_Callback = manager.AcquireCallback();
			_Text = text;
			_Options = options;
			_ReadOnly = _Options.HasFlag(EditorOption.ReadOnly);
		}

		#region "Privates"

		/// <summary>
		/// Serializes the grid as XML through MetadataReportHandler, formats it and offers it to
		/// the callback as an Apply action. If the transform fails, an empty string is formatted
		/// instead. A callback that sets Cancel keeps the form open. One that sets Handled closes
		/// it without storing OK and without touching the manager's text. Otherwise the text goes
		/// to the manager's selection and the form closes with OK.
		/// </summary>
		private void SetMetadata()
		{
			var itask = new ReportTask(ImportMetadata(DataGrid), new MetadataReportHandler(), ReportFormat.Xml);
			_Text = XmlEditorContext.FormatDocument(itask.Transform() ? itask.Result.ToString() : string.Empty);
			if (_Callback != null)
			{
				var args = new DialogActionEventArgs(DialogAction.Apply, _Text);
				_Callback(this, args);
				if (args.Cancel)
					return;
				if (args.Handled)
				{
					DialogResult = DialogResult.None;
					Close();
					return;
				}
			}

			_MngRef.SelText = _Text;
			_DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Moving focus to the command bar takes focus off the grid, so a cell still being edited
		/// is ended before the grid is read. _Edited is cleared only when the save dialog reports
		/// success.
		/// </summary>
		private bool SaveMetadata()
		{
			CmdBar1.Select();
			var itask = new ReportTask(ImportMetadata(DataGrid), new MetadataReportHandler());
			var result = _MngRef.Transforms.ShowSaveReport(itask);
			if (!result)
				return false;
			_Edited = false;
			return true;
		}

		/// <summary>
		/// Returns true when the caller may go on: nothing is unsaved, the user chose No, or the
		/// save succeeded. It returns false only when the user chose Yes and saving did not
		/// complete.
		/// </summary>
		private bool SaveChanges()
		{
			CmdBar1.Select();
			if (_Edited && TaskDialog.Show(ResModule.LoadResString(256), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.Yes)
				return SaveMetadata();
			return true;
		}

		private void OpenMetadata()
		{
			if (!SaveChanges())
				return;
			_MngRef.Dialogs.Title = "Open";
			_MngRef.Dialogs.Filter = ResModule.LoadResString(257);
			_MngRef.Dialogs.FilterIndex = 0;
			_MngRef.Dialogs.Filename = string.Empty;
			if (_MngRef.Dialogs.ShowOpenFile() != DialogResult.OK)
				return;
			using (new WaitCursor())
			{
				Populate(ImportMetadataFile(_MngRef.Dialogs.Filename));
				// Reset after Populate, because clearing and refilling the grid raises the row and
				// column events that set both flags; _Changed stays set so OK is available for the
				// loaded table.
				_Edited = false;
				_Changed = true;
			}
		}

		private void NewMetadata()
		{
			if (!SaveChanges())
				return;
			// A null string yields an empty table, which leaves one placeholder column named
			// Column1 in the grid.
			InitializeMetadata(null);
			_Changed = true;
		}

		private void InitializeMetadata(string content)
		{
			using (new WaitCursor())
			{
				Populate(ImportMetadata(content));
				_Edited = false;
			}
		}

		/// <summary>
		/// Rebuilds the grid from the table: column names and header texts come from the table's
		/// columns, and cell values are copied by column and row index.
		/// </summary>
		private void Populate(ViewPropertyTable table)
		{
			int i;
			int j = 0;
			DataGrid.Rows.Clear();
			DataGrid.Columns.Clear();
			DataGrid.ColumnCount = table.ColumnCount;

			// Fill header
			for (i = 0; i < table.ColumnCount; i++)
			{
				DataGrid.Columns[i].Name = table.Columns[i].Name;
				DataGrid.Columns[i].HeaderText = table.Columns[i].Name;
			}

			// Fill table
			DataGrid.RowCount = table.RowCount + 1;
			for (j = 0; j < table.RowCount; j++)
			{
				i = 0;
				for (; i < table.ColumnCount; i++)
					DataGrid[i, j].Value = table[i, j];
			}

			// With zero columns, setting RowCount above makes the grid add one text box column of
			// its own, and that column gets a default name here.
			if (table.ColumnCount != 0)
				return;
			DataGrid.Columns[0].Name = "Column1";
			DataGrid.Columns[0].HeaderText = "Column1";
		}

		/// <summary>
		/// Applies a command chosen from the column header popup to the clicked column. Rename
		/// changes both Name and HeaderText because the header text is what gets exported.
		/// </summary>
		private void ExecColumnCmd(int cmdId, int colIndex)
		{
			switch (cmdId)
			{
				case 763:
					{
						string msg = DataGrid.Columns[colIndex].HeaderText;
						if (GdmGlobals.InputBox("Change column name", "Column", ref msg) != DialogResult.OK)
							return;
						if (string.IsNullOrEmpty(msg))
							return;
						DataGrid.Columns[colIndex].Name = msg;
						DataGrid.Columns[colIndex].HeaderText = msg;
						// Set explicitly because a rename raises none of the grid events hooked to
						// track changes; inserts rely on the ColumnAdded handler instead.
						_Edited = true;
						_Changed = true;
						break;
					}

				case CmdIds.InsertRight:
					{
						// The suggested name counts the existing columns; with 3 columns it offers
						// Column4. Cancelled or empty input leaves the grid unchanged.
						string msg = "Column" + (DataGrid.ColumnCount + 1).ToString();
						if (GdmGlobals.InputBox("New column name", "Column", ref msg) != DialogResult.OK)
							return;
						if (string.IsNullOrEmpty(msg))
							return;
						var column = new DataGridViewColumn
						{
							Name = msg,
							HeaderText = msg,
							CellTemplate = new DataGridViewTextBoxCell()
						};
						// Inserting at colIndex + 1 places the new column just right of the
						// clicked one.
						DataGrid.Columns.Insert(colIndex + 1, column);
						break;
					}

				case CmdIds.InsertLeft:
					{
						string msg = "Column" + (DataGrid.ColumnCount + 1).ToString();
						if (GdmGlobals.InputBox("New column name", "Column", ref msg) != DialogResult.OK)
							return;
						if (string.IsNullOrEmpty(msg))
							return;
						var column = new DataGridViewColumn
						{
							Name = msg,
							HeaderText = msg,
							CellTemplate = new DataGridViewTextBoxCell()
						};
						// Inserting at the clicked index pushes the clicked column one place to
						// the right.
						DataGrid.Columns.Insert(colIndex, column);
						break;
					}

				case CmdIds.DeleteColumn:
					{
						// Reachable only with more than one column, since the popup disables
						// delete otherwise.
						DataGrid.Columns.RemoveAt(colIndex);
						break;
					}
			}
		}

		private void ExecRowCmd(int cmdId, int rowIndex)
		{
			switch (cmdId)
			{
				case CmdIds.InsertAbove:
					{
						DataGrid.Rows.Insert(rowIndex, 1);
						break;
					}

				case CmdIds.InsertBelow:
					{
						DataGrid.Rows.Insert(rowIndex + 1, 1);
						break;
					}

				// With rows selected, every selected row except the placeholder new row is
				// removed; with none selected, only the clicked row is removed.
				case CmdIds.DeleteRow:
					{
						if (DataGrid.SelectedRows.Count > 0)
						{
							for (int i = 0; i < DataGrid.SelectedRows.Count; i++)
							{
								if (DataGrid.SelectedRows[i].IsNewRow)
									continue;
								DataGrid.Rows.RemoveAt(DataGrid.SelectedRows[i].Index);
								// Removing a row drops it from SelectedRows, so the index steps
								// back to read the row that moved into this slot.
								i -= 1;
							}
						}
						else
							DataGrid.Rows.RemoveAt(rowIndex);

						break;
					}
			}
		}

		/// <summary>
		/// Reads the grid into a table of string columns named by header text. The last row is left
		/// out as the placeholder row, so a grid with RowCount 4 yields 3 rows. Null cells stay
		/// null and other values become their ToString text. An error partway through returns the
		/// rows read so far.
		/// </summary>
		public ViewPropertyTable ImportMetadata(DataGridView control)
		{
			var table = new ViewPropertyTable();
			if (control == null || control.ColumnCount == 0)
				return table;
			int columns = control.ColumnCount;
			int rows = control.RowCount - 1;
			try
			{
				if (columns > 0)
				{
					int i = 0;
					for (; i < columns; i++)
						table.Columns.Add(new ModelPropertyValue(control.Columns[i].HeaderText, BaseType.String));
					for (int j = 0; j < rows; j++)
					{
						var rowValues = new string[columns];
						i = 0;
						for (; i < columns; i++)
							rowValues[i] = control[i, j].Value != null ? control[i, j].Value.ToString() : null;
						table.AddRow(rowValues);
					}
				}
			}
			catch
			{
			}

			return table;
		}

		/// <summary>
		/// Chooses a reader by the lowercased extension: spreadsheet and CSV files go through
		/// ExcelFileInfo, and .xml through XmlDocument. Any other extension gives an empty table.
		/// </summary>
		public ViewPropertyTable ImportMetadataFile(string filename)
		{
			switch (Strings.LCase(Path.GetExtension(filename)))
			{
				case ".xls":
				case ".xlsx":
				case ".csv":
				case ".ods":
					{
						return ImportMetadata(ExcelFileInfo.Open(filename));
					}

				case ".xml":
					{
						XmlDocument xmldoc = new XmlDocument();
						xmldoc.Load(filename);
						return ImportMetadata(xmldoc);
					}
			}

			return new ViewPropertyTable();
		}

		/// <summary>
		/// Tries the transform content as XML first, then falls back to parsing its ASCII bytes as
		/// an Excel spreadsheet. An empty transform, or a failure of both attempts, gives an empty
		/// table.
		/// </summary>
		public ViewPropertyTable ImportMetadata(Transform transform)
		{
			if (transform == null || !transform.HasContent)
				return new ViewPropertyTable();
			try
			{
				XmlDocument xmldoc = new XmlDocument();
				xmldoc.LoadXml(transform.Content);
				return ImportMetadata(xmldoc);
			}
			catch
			{
				try
				{
					var excel = ExcelFileInfo.Open(new MemoryStream(Encoding.ASCII.GetBytes(transform.Content)), ReportFormat.Excel.ToString().ToLower());
					return ImportMetadata(excel);
				}
				catch
				{
				}

				return new ViewPropertyTable();
			}
		}

		/// <summary>
		/// Same XML-then-spreadsheet fallback as the transform overload, applied to raw text; null
		/// or empty text returns an empty table at once.
		/// </summary>
		public ViewPropertyTable ImportMetadata(string content)
		{
			if (string.IsNullOrEmpty(content))
				return new ViewPropertyTable();
			try
			{
				XmlDocument xmldoc = new XmlDocument();
				xmldoc.LoadXml(content);
				return ImportMetadata(xmldoc);
			}
			catch
			{
				try
				{
					var excel = ExcelFileInfo.Open(new MemoryStream(Encoding.ASCII.GetBytes(content)), ReportFormat.Excel.ToString().ToLower());
					return ImportMetadata(excel);
				}
				catch
				{
				}

				return new ViewPropertyTable();
			}
		}

		/// <summary>
		/// Expects a root named file whose first child is a line element, with names matched
		/// case-insensitively; that first line supplies the column names. Later lines whose entry
		/// count differs from the header are skipped, so with 3 header entries a line of 2 is
		/// dropped. An exception leaves the table with whatever was read before it.
		/// </summary>
		internal ViewPropertyTable ImportMetadata(XmlDocument file)
		{
			var table = new ViewPropertyTable();
			if (file == null)
				return table;

			try
			{
				// Remove Headers
				file.RemoveHeaders();
				if (string.Compare(file.ChildNodes[0].Name, "file", StringComparison.OrdinalIgnoreCase) != 0)
					return table;
				XmlNode data = file.ChildNodes[0];
				if (!data.HasChildNodes || string.Compare(data.ChildNodes[0].Name, "line", StringComparison.OrdinalIgnoreCase) != 0)
					return table;
				XmlNode header = data.ChildNodes[0];
				int columns = header.ChildNodes.Count;
				int rows = data.ChildNodes.Count;

				// Fill header
				for (int i = 0; i < columns; i++)
					table.Columns.Add(new ModelPropertyValue(header.ChildNodes[i].InnerText, BaseType.String));

				// Fill table
				for (int j = 1; j < rows; j++)
				{
					XmlNode node = data.ChildNodes[j];
					if (node.ChildNodes.Count != columns)
						continue;
					var rowValues = new string[columns];
					var i = 0;
					for (; i < columns; i++)
						rowValues[i] = node.ChildNodes[i].InnerText;
					table.AddRow(rowValues);
				}
			}

			catch
			{
			}

			return table;
		}

		/// <summary>
		/// Reads only the first worksheet: row 0 supplies column names and rows 1 to RowCount - 1
		/// supply data, mirroring ConvertToExcel. The column count comes from UsedColumnCount, and
		/// empty cells become null.
		/// </summary>
		internal ViewPropertyTable ImportMetadata(ExcelFileInfo file)
		{
			var table = new ViewPropertyTable();
			if (file == null || file.Count == 0)
				return table;
			var wks = file[0];

			// Columns and Rows
			int columns = wks.UsedColumnCount;
			int rows = wks.RowCount;

			try
			{
				// Columns
				if (columns > 0)
				{
					int i = 0;
					for (; i < columns; i++)
						table.Columns.Add(new ModelPropertyValue(wks.GetValue(0, i)?.ToString(), BaseType.String));
					for (int j = 1; j < rows; j++)
					{
						var rowValues = new string[columns];
						i = 0;
						for (; i < columns; i++)
							rowValues[i] = wks.GetValue(j, i)?.ToString();
						table.AddRow(rowValues);
					}
				}
			}
			catch
			{
			}

			return table;
		}
		#endregion

		#region "Events"

		/// <summary>
		/// Dispatches toolbar or ribbon commands. Cancel closes without changing _DialogResult, so
		/// the closing handler reports whatever result is stored, Cancel by default.
		/// </summary>
		private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
		{
			switch (e.control.Id)
			{
				case CmdIds.New:
					NewMetadata();
					break;
				case CmdIds.Open:
					OpenMetadata();
					break;
				case CmdIds.SaveAs:
					SaveMetadata();
					break;
				case CmdIds.CopyTable:
					_MngRef.Dialogs.ShowCopyToClipboard(DataGrid);
					break;
				case CmdIds.ExportToExcel:
					_MngRef.Dialogs.ShowExportToFile(DataGrid);
					break;
				case CmdIds.OK:
					SetMetadata();
					break;
				case CmdIds.Cancel:
					Close();
					break;
			}
		}

		/// <summary>
		/// Refreshes command state on request from the command bars: New and Open are disabled in
		/// read-only mode, and OK stays disabled until _Changed is set.
		/// </summary>
		private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
		{
			switch (e.control.Id)
			{
				case CmdIds.New:
				case CmdIds.Open:
					{
						e.control.Enabled = !_ReadOnly;
						break;
					}

				case CmdIds.OK:
					{
						e.control.Enabled = _Changed;
						break;
					}
			}
		}

		/// <summary>
		/// Any cell edit marks the table as both unsaved and changed.
		/// </summary>
		private void DataGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			_Edited = true;
			_Changed = true;
		}

		/// <summary>
		/// A right-click on a column header in an editable grid opens rename, insert right, insert
		/// left and delete. Delete is disabled when one column is left, so the popup never removes
		/// the last column. The chosen id is applied to the clicked column.
		/// </summary>
		private void DataGrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (_ReadOnly || e.Button != MouseButtons.Right)
				return;
			_CmdPopup.Clear();
			_CmdPopup.AddEx(XTPControlType.xtpControlButton, 763);
			_CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.InsertRight, CommandBarControlOption.BeginGroup);
			_CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.InsertLeft);
			_CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteColumn, CommandBarControlOption.BeginGroup).Enabled = DataGrid.ColumnCount > 1;
			ExecColumnCmd(_CmdPopup.ShowPopup(XTPTrackPopupFlags.xtpTrackPopupReturnSelected), e.ColumnIndex);
		}

		/// <summary>
		/// newRow is true when the clicked row is a regular row rather than the placeholder at the
		/// bottom. Insert Below needs a regular row; Delete is enabled for a regular row or when
		/// more than one row is selected.
		/// </summary>
		private void DataGrid_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (_ReadOnly || e.Button != MouseButtons.Right)
				return;
			bool newRow = !DataGrid.Rows[e.RowIndex].IsNewRow;
			_CmdPopup.Clear();
			_CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.InsertAbove);
			_CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.InsertBelow).Enabled = newRow;
			_CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteRow, CommandBarControlOption.BeginGroup).Enabled = DataGrid.SelectedRows.Count > 1 | newRow;
			ExecRowCmd(_CmdPopup.ShowPopup(XTPTrackPopupFlags.xtpTrackPopupReturnSelected), e.RowIndex);
		}

		/// <summary>
		/// Clipboard shortcuts act on the grid only outside cell edit mode, leaving Ctrl+C and
		/// Ctrl+V to the cell editor while a cell is being edited.
		/// </summary>
		private void DataGrid_KeyDown(object sender, KeyEventArgs e)
		{
			if (DataGrid.IsCurrentCellInEditMode)
				return;
			if (e.Control && e.KeyCode == Keys.C)
				DataGrid.CopyToClipboard();
			if (e.Control && e.KeyCode == Keys.V)
				DataGrid.PasteFromClipboard();
		}

		/// <summary>
		/// Column inserts mark the grid as edited; the grid's ColumnRemoved event is also routed to
		/// this handler.
		/// </summary>
		private void DataGrid_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
		{
			_Edited = true;
			_Changed = true;
		}

		private void DataGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			_Edited = true;
			_Changed = true;
		}

		private void DataGrid_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
		{
			_Edited = true;
			_Changed = true;
		}

		/// <summary>
		/// DoEvents processes pending messages so the form is drawn before the load. _Changed is
		/// cleared afterwards because filling the grid raises the events that set it.
		/// </summary>
		private void frmMetaEditor_Shown(object sender, EventArgs e)
		{
			System.Windows.Forms.Application.DoEvents();
			InitializeMetadata(_Text);
			_Changed = false;
		}

		/// <summary>
		/// Sets up the window, commands and grid before the first Shown event. Each command id is
		/// registered as an action with its resource caption. The ribbon or the plain toolbar,
		/// chosen by GlobalSettings.RibbonUI, carries the same seven commands, while the row and
		/// column commands appear only in the header popups.
		/// </summary>
		private void frmMetaEditor_Load(object sender, EventArgs e)
		{
			// Initialize GUI
			SuspendLayout();

			// Restore Settings
			SettingsManager.RestoreState(this, 55, 65);
			SettingsManager.ApplyTheme(this);

			// Set Icons
			Icon = GlobalResources.LoadGlbResIcon(2130);
			// A manager title replaces the designer caption, and read-only mode appends a marker
			// to whichever caption is used.
			if (!string.IsNullOrEmpty(_MngRef.Title))
				Text = _MngRef.Title;
			if (_ReadOnly)
				Text += " (Read-Only)";

			// Set Resources
			CmdBar1.Icons = ResourceManager.MenuIcons;

			// Set actions
			CmdBar1.EnableActions();
			CmdBar1.AddAction(500, "New", string.Empty, ResModule.LoadResMenuString("MetaEditor", 500));
			CmdBar1.AddAction(501, "Open", string.Empty, ResModule.LoadResMenuString("MetaEditor", 501));
			CmdBar1.AddAction(504, "Save As", string.Empty, ResModule.LoadResMenuString("MetaEditor", 504));
			CmdBar1.AddAction(766, "Copy &Table", string.Empty, ResModule.LoadResMenuString(766));
			CmdBar1.AddAction(558, "&Export to Excel", string.Empty, ResModule.LoadResMenuString(558));
			CmdBar1.AddAction(763, "Rename Column", string.Empty, ResModule.LoadResMenuString("MetaEditor", 763));
			CmdBar1.AddAction(1736, "Insert Row Above", string.Empty, ResModule.LoadResMenuString(1736));
			CmdBar1.AddAction(1737, "Insert Row Below", string.Empty, ResModule.LoadResMenuString(1737));
			CmdBar1.AddAction(1739, "Insert Column on Right", string.Empty, ResModule.LoadResMenuString(1739));
			CmdBar1.AddAction(1738, "Insert Column on Left", string.Empty, ResModule.LoadResMenuString(1738));
			CmdBar1.AddAction(1847, "Delete Row", string.Empty, ResModule.LoadResMenuString(1847));
			CmdBar1.AddAction(1848, "Delete Column", string.Empty, ResModule.LoadResMenuString(1848));
			CmdBar1.AddAction(1731, "OK", string.Empty, ResModule.LoadResMenuString(1731));
			CmdBar1.AddAction(1732, "Cancel", string.Empty, ResModule.LoadResMenuString(1732));

			// Create Menu
			if (GlobalSettings.RibbonUI)
			{
				var ribbonBar = CmdBar1.AddRibbonBar();
				SettingsManager.ApplyTheme(CmdBar1);
				var tabHome = ribbonBar.AddTab(309, "&Home");
				var gpTable = tabHome.AddGroup("Table", 500);
				gpTable.AddEx(XTPControlType.xtpControlButton, CmdIds.New);
				gpTable.AddEx(XTPControlType.xtpControlButton, CmdIds.Open);
				gpTable.AddEx(XTPControlType.xtpControlButton, CmdIds.SaveAs, CommandBarControlOption.BeginGroup);
				var gpExport = tabHome.AddGroup("Table", 766);
				gpExport.AddEx(XTPControlType.xtpControlButton, CmdIds.CopyTable);
				gpExport.AddEx(XTPControlType.xtpControlButton, CmdIds.ExportToExcel);
				var gpCommit = tabHome.AddGroup("Commit", 1731);
				gpCommit.AddEx(XTPControlType.xtpControlButton, CmdIds.OK);
				gpCommit.AddEx(XTPControlType.xtpControlButton, CmdIds.Cancel);
			}
			else
			{
				var stdBar = CmdBar1.Add("Standard", CommandBarOption.None);
				stdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.New);
				stdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Open);
				stdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.SaveAs, CommandBarControlOption.BeginGroup);
				stdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.CopyTable, CommandBarControlOption.BeginGroup);
				stdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.ExportToExcel);
				stdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.OK, CommandBarControlOption.RightAlign | CommandBarControlOption.BeginGroup);
				stdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Cancel, CommandBarControlOption.RightAlign);
			}

			// Add Shortcuts
			CmdBar1.AddShortcut(Keys.Control, Keys.N, 500);
			CmdBar1.AddShortcut(Keys.Control, Keys.O, 501);
			CmdBar1.AddShortcut(Keys.Control | Keys.Shift, Keys.S, 504);
			CmdBar1.AddShortcut(Keys.Escape, 1732);

			// Add the status bar.
			CmdBar1.StatusBar.AddPane(0, StatusPaneOption.AutoFill);
			CmdBar1.StatusBar.AddPane(1, 150, StatusPaneOption.None);
			CmdBar1.StatusBar.AddPane(2, 120, StatusPaneOption.None);
			CmdBar1.StatusBar.Visible = true;

			// Add popup bar
			_CmdPopup = CmdBar1.Add("Shortcut", XTPBarPosition.xtpBarPopup);

			// Editor
			DataGrid.SetOptimizedDoubleBuffer(true);
			DataGrid.AllowDrop = false;
			// The trailing placeholder row this creates is why grid reads stop at RowCount - 1 and
			// Populate adds one extra row.
			DataGrid.AllowUserToAddRows = true;
			DataGrid.AllowUserToDeleteRows = true;
			DataGrid.AllowUserToOrderColumns = true;
			DataGrid.AllowUserToResizeColumns = true;
			DataGrid.AllowUserToResizeRows = false;
			DataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			DataGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
			DataGrid.BorderStyle = BorderStyle.Fixed3D;
			DataGrid.CellBorderStyle = DataGridViewCellBorderStyle.Single;
			DataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			DataGrid.GridColor = ControlPaint.LightLight(SystemColors.GrayText);
			DataGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			DataGrid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			DataGrid.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
			DataGrid.EditingPanel.BorderStyle = BorderStyle.FixedSingle;
			DataGrid.ShowCellToolTips = true;
			DataGrid.ShowCellErrors = true;
			DataGrid.ShowRowErrors = true;
			DataGrid.StandardTab = true;
			// Read-only mode blocks cell editing here; the header popups and the New and Open
			// commands are blocked separately.
			DataGrid.ReadOnly = _ReadOnly;

			// Hook Events
			SettingsManager.OnChange += SettingsManager_OnChange;
			ResumeLayout();
		}

		/// <summary>
		/// Acts only on a visual theme change and ignores other keys; a null key is matched as an
		/// empty string.
		/// </summary>
		private void SettingsManager_OnChange(object sender, SettingEventArgs e)
		{
			SuspendLayout();
			switch (e.Key ?? "")
			{
				case "Settings.VisualThemes":
					SettingsManager.ApplyTheme(this);
					break;
			}

			ResumeLayout();
		}

		/// <summary>
		/// Hides the form, stops listening for settings changes and saves the window state.
		/// </summary>
		private void frmMetaEditor_FormClosing(object sender, FormClosingEventArgs e)
		{
			Hide();
			SettingsManager.OnChange -= SettingsManager_OnChange;
			SettingsManager.SaveState(this);
		}

		/// <summary>
		/// Fits the grid into the client area left by the command bars; for example, left 0 and
		/// right 784 give a width of 784.
		/// </summary>
		private void CmdBar1_ResizeClient(object sender, AxXtremeCommandBars._DCommandBarsEvents_ResizeClientEvent e)
		{
			DataGrid.SetBounds(e.left, e.top, e.right - e.left, e.bottom - e.top);
		}

		/// <summary>
		/// Publishes the stored result to both the form and the manager, then activates the owner
		/// if there is one.
		/// </summary>
		private void frmMetaEditor_FormClosed(object sender, FormClosedEventArgs e)
		{
			DialogResult = _MngRef.DialogResult = _DialogResult;
			Owner?.Activate();
		}
		#endregion
	}

}
