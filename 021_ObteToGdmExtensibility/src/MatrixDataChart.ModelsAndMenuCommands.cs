/*
 * Loads matrix models into this chart control and tracks which model URIs and on-dates it shows,
 * along with its refresh, reload, remove, export and save commands. Every public AddModels
 * overload ends in the private AddModels(NormeZas). That method keeps only matrix items that hold
 * data and passes their URIs to LoadOnDates, which merges them into _OriginalUris and _CachedUris
 * and updates the date picker. It then stores the data in _MatrixDatas and calls LoadModels, which
 * builds _ViewDatas from the cached URIs, fetches from API any it does not hold, and draws the
 * chart. _IsBusy stops RefreshData and ReloadData from overlapping, and _ByCode is held true while
 * the control sets the picker itself.
 */
#region Using
using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.UI;
using Ixbetia.WinACL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
#endregion

namespace ObteTo.Gdm.Extensibility
{
	#region MatrixDataChart
	/// <summary/>
	public partial class MatrixDataChart : UserControl, IDataChart
	{ 
		#region Public Methods
		/// <summary/>
		public bool AddModels(IEnumerable<MatrixData> matrixDatas)
		{
			// The sequence is enumerated only once. Empty input returns false without touching any
			// state.
			MatrixData[] matrixDataItems = matrixDatas.ToArray();
			return matrixDataItems.Length > 0 
				? AddModels(new NormeZas(matrixDataItems.Select(md => new NormeZa(md)))) 
				: false;
		}
		/// <summary/>
		public bool AddModel(NormeZa normeZa)
		{
			// A null model returns false instead of being wrapped.
			return normeZa != null 
				? AddModels(new NormeZa[] { normeZa }) 
				: false;
		}
		/// <summary/>
		public bool AddModels(IEnumerable<NormeZa> normeZas)
		{
			return AddModels(new NormeZas(normeZas));
		}
		private bool AddModels(NormeZas normeZas)
		{
			// A null or empty collection is rejected before the wait cursor is shown.
			if (normeZas == null || normeZas.Count <= 0)
				return false;

			bool returnValue;
			using (new WaitCursor())
			{
				// Keep only Matrix Datas that have data.
				StringCollection uris = new StringCollection();
				NormeZas datas = new NormeZas();
				// Only matrix items whose data is present are kept, and their URIs are collected
				// in the same order.
				foreach (NormeZa gd in normeZas.Where(gd => gd.BaseType.IsMatrix() && gd.MatrixData.HasData))
				{
					datas.Add(gd);
					uris.Add(gd.ModelUri);
				}
				// Now load On Dates.
				if (uris.Count <= 0 || !LoadOnDates(uris))
					return false;

				// Now load whole Matrix Data.
				foreach (NormeZa gd in datas.Where(gd => !_MatrixDatas.Contains(gd.ModelUri)))
					_MatrixDatas.Add(gd.MatrixData);

				// By this point _MatrixDatas holds each new matrix once, so LoadModels finds it
				// without calling the API.
				returnValue = LoadModels();
			}
			return returnValue;
		}
		// Gets and loads the unique On Dates from the Matrix Uris using them to populate the On Date Selector.
		private bool LoadOnDates(StringCollection uris)
		{
			// Add to Original Uris.
			_OriginalUris.AddRange(UriBase.ClearParameters(uris));
			// Parameters are stripped before the merge, so duplicates left after stripping are
			// removed here.
			_OriginalUris.RemoveDuplicates();

			// Work with Behaviors.
			if (Behavior != DataChartBehavior.Simple)
			{
				// These are dates named explicitly in the incoming URIs; later they join the
				// current selection and become the new selection.
				HashSet<DateTime> dates = new HashSet<DateTime>();
				if (uris != null && uris.Count > 0)
				{
					// Look for asset (without version) uris and load matrix uris for last versions.
					// Also add dates specified in a Matrix Uri.
					HashSet<string> assetUris = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
					// This loop edits the caller's collection in place. The i-- keeps the index on
					// the item that moved into the removed slot.
					for (int i = 0; i < uris.Count; i++)
					{
						ModelUri mu = new ModelUri(uris[i]);
						if (!mu.HasMatrixVersion)
						{
							// A URI without a matrix version queues its matrix URI for lookup and
							// is dropped. A versioned URI is queued only when no cached URI starts
							// with its matrix URI plus "/".
							assetUris.Add(mu.GetMatrixUri());
							// Asset URIs are not to be themselves cached but rather their updates should be loaded.
							uris.RemoveAt(i);
							i--;
						}
						else if (!_CachedUris.ContainsStartingWith(p => p, mu.GetMatrixUri() + "/", true))
							assetUris.Add(mu.GetMatrixUri());
						if (mu.HasOnDate)
							dates.Add(mu.OnDate);
					}
					// Get live Matrix Uris from assets.
					if (Behavior == DataChartBehavior.Extended && assetUris.Count > 0)
						uris.AddRange(API.ValidateUris(new StringCollection(assetUris.ToArray()), new ValidationCriteria(BaseType.Matrix, ValidationCriteriaOption.None)));
				}
				// Anything left?
				if (uris.Count == 0)
					return false;
				// Get live Matrix Dates.
				DateTime[] onDates = DatePkr.SelectedValues;
				// reload starts true when nothing is selected. limited becomes true only when
				// _OnDates gains a date it did not have.
				bool reload = onDates.Length == 0, limited = false;
				foreach (string s in uris)
				{
					ModelUri mu = new ModelUri(s);
					if (!mu.HasOnDate)
						continue;
					mu.ClearParameters();
					if (_OnDates.Add(mu.OnDate))
						limited = true;
					// A versioned form is needed for caching, so the default version name is used
					// when the URI has none.
					if (!mu.HasMatrixVersion)
						mu.MatrixVersion = Gdm.Types.TypesManager.DefaultMatrixVersionName;
					if (!_CachedUris.Contains(mu.Uri, true))
					{
						// Array.BinarySearch expects the selected dates to be sorted. For example,
						// with 1 and 5 selected, a newly cached URI dated 5 sets reload.
						if (onDates.Length > 0 && Array.BinarySearch(onDates, mu.OnDate) > -1)
							reload = true;
						_CachedUris.Add(mu.GetUri());
					}
				}
				// Nothing new was added?
				if (!limited)
					return reload;

				// Update selector?
				_ByCode = true;
				if (DatePkr.SelectedValues.Length == 0)
					DatePkr.SetRange(_OnDates);
				else
					DatePkr.OverlayRange(_OnDates);
				// Explicit dates are added to the prior selection and applied, which always forces
				// a reload.
				if (dates.Count > 0)
				{
					foreach (DateTime ondate in onDates)
						dates.Add(ondate);
					reload = true;
					DatePkr.SelectedValues = dates.ToArray();
				}
				_ByCode = false;

				return reload;
			}
			else
			{
				// In Simple mode the cache mirrors the original list and the result is always
				// true.
				_CachedUris = _OriginalUris.Clone();
				return true;
			}
		}
		private bool LoadModels()
		{
			using (new WaitCursor())
			{
				// uris collects what must be fetched from API; datas collects what will be shown.
				StringCollection uris = new StringCollection();
				MatrixDatas datas = new MatrixDatas();
				
				// How to show the Matrix Data?
				if (Behavior != DataChartBehavior.Simple)
				{
					// Load Main Datas.
					foreach (DateTime ondate in DatePkr.SelectedValues)
						foreach (string uri in _CachedUris.Like(string.Format("model://*/*/*/{0:dd-MM-yyyy}/*", ondate), true))
						{
							// The Like pattern matches cached URIs whose fourth path segment is
							// the selected date. For example, day 5 of month 3 is written as 05-03
							// followed by the year.
							MatrixData matrix = _MatrixDatas.Find(uri);
							if (matrix != null) datas.Add(matrix);
							else uris.Add(uri);
						}
				}
				else
				{
					// Load Matrix Uris and Asset Uris which have Matrix Versions.
					foreach (string raw in _CachedUris)
					{
						// In Simple mode every cached URI is shown, whatever the selected dates.
						MatrixData matrix = _MatrixDatas.Find(raw);
						if (matrix != null) datas.Add(matrix);
						else uris.Add(raw);
					}
				}

				// Do we have anything to load?
				if (uris.Count > 0)
				{
					// Get from API.
					NormeZas source = API.GetNormeZas(uris);
					// missing collects URIs that came back without an exception and without usable
					// data.
					StringCollection missing = new StringCollection();
					foreach (NormeZa gd in source)
					{
						// Matrix data that has data goes both into the view and into the store.
						// Otherwise an exception is raised: message 278 reports the cell count,
						// for example 4 columns by 3 rows gives 12; message 279 is used when there
						// are no values at all.
						if (gd.BaseType == BaseType.Matrix && gd.MatrixData.HasData)
						{
							datas.Add(gd.MatrixData);
							_MatrixDatas.Add(gd.MatrixData);
						}
						else if (gd.HasException)
							RaiseOnException(this, new ExceptionEventArgs(gd.Exception));
						else
						{
							missing.Add(gd.ModelUri);
							if (gd.MatrixData != null && gd.MatrixData.HasValues)
							{
								MatrixData md = gd.MatrixData;
								RaiseOnException(this, new ExceptionEventArgs(ResModule.LoadResString(278, md.ModelUri, md.ColumnCount * md.RowCount, md.ColumnCount, md.RowCount, md.Size)));
							}
							else
								RaiseOnException(this, new ExceptionEventArgs(ResModule.LoadResString(279, gd.ModelUri)));
						}
					}
					// The removal is silent so that it neither redraws nor changes the picker;
					// drawing happens below.
					if (missing.Count > 0)
						Remove(missing, true);
				}
				_ViewDatas = datas;

				DrawDataChart();
			}
			// The result is true regardless of fetch failures.
			return true;
		}
		/// <summary>Gets all the Veldelia Datas that are targeted by the control.</summary>
		public IEnumerable<NormeZa> GetNormeZas()
		{
			// Each item wraps a Clone() of a view item rather than the view item itself.
			return _ViewDatas.Select(md => new NormeZa(md.Clone()));
		}
		/// <summary>Gets the Veldelia Datas of the specified Base Type that are targeted by the control.</summary>
		public IEnumerable<NormeZa> GetNormeZas(BaseType baseType)
		{
			return GetNormeZas().GetNormeZas(baseType);
		}
		/// <summary>Gets the Veldelia Datas of the specified Base Type Attributes that are targeted by the control.</summary>
		public IEnumerable<NormeZa> GetNormeZas(BaseTypeAttribute attributes)
		{
			return GetNormeZas().GetNormeZas(attributes);
		}
		#endregion
		#region Private Methods
		/// <summary>
		/// Each handler is attached through a lambda. pnlChart reuses pnlGrid's drag handlers, and
		/// pnlGrid starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatrixDataChart));
			this.DataChart = new Steema.TeeChart.TChart();
			this.pnlGrid = new System.Windows.Forms.Panel();
			this.blSlices = new ObteTo.Gdm.Controls.BandList();
			this.blActions = new ObteTo.Gdm.Controls.BandList();
			this.blStatuses = new ObteTo.Gdm.Controls.BandList();
			this.DatePkr = new ObteTo.Gdm.Controls.OnDatePicker();
			this.DataGrid = new System.Windows.Forms.DataGridView();
			this.pnlChart = new ObteTo.Gdm.Controls.ThemedPanel();
			this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
			this.pnlBase = new System.Windows.Forms.Panel();
			this.pnlGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid)).BeginInit();
			this.pnlChart.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
			this.pnlBase.SuspendLayout();
			this.SuspendLayout();
			// 
			// DataChart
			// 
			this.DataChart.Location = new System.Drawing.Point(3, 3);
			this.DataChart.Name = "DataChart";
			this.DataChart.Size = new System.Drawing.Size(456, 118);
			this.DataChart.TabIndex = 0;
			this.DataChart.GetAxisLabel += (o, e) => DataChart_GetAxisLabel(o, e);
			this.DataChart.MouseDoubleClick += (o, e) => DataChart_MouseDoubleClick(o, e);
			this.DataChart.MouseDown += (o, e) => DataChart_MouseDown(o, e);
			this.DataChart.MouseLeave += (o, e) => DataChart_MouseLeave(o, e);
			this.DataChart.MouseMove += (o, e) => DataChart_MouseMove(o, e);
			this.DataChart.MouseUp += (o, e) => DataChart_MouseUp(o, e);
			this.DataChart.MouseWheel += (o, e) => DataChart_MouseWheel(o, e);
			// 
			// pnlGrid
			// 
			this.pnlGrid.AllowDrop = true;
			this.pnlGrid.Controls.Add(this.blSlices);
			this.pnlGrid.Controls.Add(this.blActions);
			this.pnlGrid.Controls.Add(this.blStatuses);
			this.pnlGrid.Controls.Add(this.DatePkr);
			this.pnlGrid.Controls.Add(this.DataGrid);
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Location = new System.Drawing.Point(34, 136);
			this.pnlGrid.Size = new System.Drawing.Size(463, 264);
			this.pnlGrid.TabIndex = 3;
			this.pnlGrid.Visible = false;
			this.pnlGrid.DragDrop += (o, e) => pnlGrid_DragDrop(o, e);
			this.pnlGrid.DragOver += (o, e) => pnlGrid_DragOver(o, e);
			this.pnlGrid.Resize += (o, e) => pnlGrid_Resize(o, e);
			// 
			// blSlices
			// 
			this.blSlices.AutoFill = true;
			this.blSlices.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.blSlices.EndColor = System.Drawing.SystemColors.ControlLight;
			this.blSlices.HighlightColor = System.Drawing.Color.GreenYellow;
			this.blSlices.Location = new System.Drawing.Point(3, 49);
			this.blSlices.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.blSlices.Name = "blSlices";
			this.blSlices.NoItemsText = null;
			this.blSlices.SelectedColor = System.Drawing.Color.GreenYellow;
			this.blSlices.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.blSlices.Size = new System.Drawing.Size(456, 15);
			this.blSlices.SpecialColor = System.Drawing.Color.LightSkyBlue;
			this.blSlices.StartColor = System.Drawing.SystemColors.ControlLightLight;
			this.blSlices.TabIndex = 1;
			// 
			// blActions
			// 
			this.blActions.AutoFill = true;
			this.blActions.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.blActions.EndColor = System.Drawing.SystemColors.ControlLight;
			this.blActions.HighlightColor = System.Drawing.Color.GreenYellow;
			this.blActions.Location = new System.Drawing.Point(3, 85);
			this.blActions.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.blActions.Name = "blActions";
			this.blActions.NoItemsText = null;
			this.blActions.SelectedColor = System.Drawing.Color.GreenYellow;
			this.blActions.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.blActions.Size = new System.Drawing.Size(456, 15);
			this.blActions.SpecialColor = System.Drawing.Color.LightSkyBlue;
			this.blActions.StartColor = System.Drawing.SystemColors.ControlLightLight;
			this.blActions.TabIndex = 3;
			this.blActions.BandRightClick += (o, e) => blActions_BandRightClick(o, e);
			this.blActions.BandClick += (o, e) => blActions_BandClick(o, e);
			this.blActions.MouseUp += (o, e) => blActions_MouseUp(o, e);
			// 
			// blStatuses
			// 
			this.blStatuses.AutoFill = true;
			this.blStatuses.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.blStatuses.EndColor = System.Drawing.SystemColors.ControlLight;
			this.blStatuses.HighlightColor = System.Drawing.Color.GreenYellow;
			this.blStatuses.Location = new System.Drawing.Point(3, 67);
			this.blStatuses.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.blStatuses.Name = "blStatuses";
			this.blStatuses.NoItemsText = null;
			this.blStatuses.SelectedColor = System.Drawing.Color.GreenYellow;
			this.blStatuses.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.blStatuses.Size = new System.Drawing.Size(456, 15);
			this.blStatuses.SpecialColor = System.Drawing.Color.LightSkyBlue;
			this.blStatuses.StartColor = System.Drawing.SystemColors.ControlLightLight;
			this.blStatuses.TabIndex = 2;
			// 
			// DatePkr
			// 
			this.DatePkr.AutoFill = true;
			this.DatePkr.HighlightColor = System.Drawing.Color.GreenYellow;
			this.DatePkr.Location = new System.Drawing.Point(3, 3);
			this.DatePkr.MinimumSize = new System.Drawing.Size(30, 43);
			this.DatePkr.Name = "DatePkr";
			this.DatePkr.SelectedColor = System.Drawing.Color.GreenYellow;
			this.DatePkr.SelectedValue = new System.DateTime(((long)(0)));
			this.DatePkr.SelectedValues = new System.DateTime[0];
			this.DatePkr.Size = new System.Drawing.Size(456, 43);
			this.DatePkr.SpecialColor = System.Drawing.Color.LightSkyBlue;
			this.DatePkr.TabIndex = 0;
			this.DatePkr.Values = new System.DateTime[0];
			this.DatePkr.SelectionChanged += (o, e) => DatePkr_SelectionChanged(o, e);
			// 
			// DataGrid
			// 
			this.DataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
			this.DataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.DataGrid.Location = new System.Drawing.Point(3, 106);
			this.DataGrid.Name = "DataGrid";
			this.DataGrid.Size = new System.Drawing.Size(456, 155);
			this.DataGrid.TabIndex = 4;
			this.DataGrid.VirtualMode = true;
			this.DataGrid.CellMouseEnter += (o, e) => DataGrid_CellMouseEnter(o, e);
			this.DataGrid.CellFormatting += (o, e) => DataGrid_CellFormatting(o, e);
			this.DataGrid.CellMouseLeave += (o, e) => DataGrid_CellMouseLeave(o, e);
			this.DataGrid.CellPainting += (o, e) => DataGrid_CellPainting(o, e);
			this.DataGrid.CellParsing += (o, e) => DataGrid_CellParsing(o, e);
			this.DataGrid.CellValueNeeded += (o, e) => DataGrid_CellValueNeeded(o, e);
			this.DataGrid.CellValuePushed += (o, e) => DataGrid_CellValuePushed(o, e);
			this.DataGrid.DataError += (o, e) => DataGrid_DataError(o, e);
			this.DataGrid.KeyDown += (o, e) => DataGrid_KeyDown(o, e);
			this.DataGrid.KeyUp += (o, e) => DataGrid_KeyUp(o, e);
			this.DataGrid.MouseUp += (o, e) => DataGrid_MouseUp(o, e);
			// 
			// pnlChart
			// 
			this.pnlChart.AllowDrop = true;
			this.pnlChart.Controls.Add(this.DataChart);
			this.pnlChart.Name = "pnlChart";
			this.pnlChart.Location = new System.Drawing.Point(34, 6);
			this.pnlChart.Padding = new System.Windows.Forms.Padding(1);
			this.pnlChart.Size = new System.Drawing.Size(463, 124);
			this.pnlChart.TabIndex = 2;
			this.pnlChart.DragDrop += (o, e) => pnlGrid_DragDrop(o, e);
			this.pnlChart.DragOver += (o, e) => pnlGrid_DragOver(o, e);
			this.pnlChart.Resize += (o, e) => pnlChart_Resize(o, e);
			// 
			// DkPane1
			// 
			this.DkPane1.Enabled = true;
			this.DkPane1.Location = new System.Drawing.Point(3, 3);
			this.DkPane1.Name = "DkPane1";
			this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
			this.DkPane1.Size = new System.Drawing.Size(24, 24);
			this.DkPane1.TabIndex = 0;
			// 
			// pnlBase
			// 
			this.pnlBase.Controls.Add(this.DkPane1);
			this.pnlBase.Location = new System.Drawing.Point(1, 1);
			this.pnlBase.Name = "pnlBase";
			this.pnlBase.Size = new System.Drawing.Size(30, 30);
			this.pnlBase.TabIndex = 1;
			// 
			// MatrixDataChart
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlGrid);
			this.Controls.Add(this.pnlChart);
			this.Controls.Add(this.pnlBase);
			this.Name = "MatrixDataChart";
			this.Size = new System.Drawing.Size(500, 400);
			this.Load += (o, e) => MatrixDataChart_Load(o, e);
			this.Resize += (o, e) => MatrixDataChart_Resize(o, e);
			this.pnlGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DataGrid)).EndInit();
			this.pnlChart.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
			this.pnlBase.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		/// <summary/>
		protected override void Dispose(bool disposing)
		{
			// The finally block runs base disposal even if disposing components throws.
			try
			{ if (disposing && components != null) components.Dispose(); }
			finally
			{ base.Dispose(disposing); }
		}
		/// <summary>
		/// Does nothing in report mode or while busy. If the user agrees to save and saving fails,
		/// the refresh is abandoned.
		/// </summary>
		private void RefreshData()
		{
			if (ReportMode || _IsBusy)
				return;
			// If there are changes, ask to save.
			if (Changed && TaskDialog.Show(ResModule.LoadResString(213, _MatrixData.ModelUri), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null, null) == TaskDialogButton.Yes)
				if (!Save())
					return;
			_IsBusy = true;
			try
			{
				ClearGrid();
				ClearChart();
				// Only the viewed items leave the store, so LoadModels refetches them from API
				// while other held data stays.
				_MatrixDatas.Remove(_ViewDatas.Select(md => md.ModelUri));
				_ViewDatas.Clear();
				_LiveIndexes.Clear();
				// reload
				LoadModels();
			}
			finally
			{
				_IsBusy = false;
			}
		}
		/// <summary>
		/// Unlike RefreshData, it gives no save prompt and empties the whole store, so every item
		/// is refetched.
		/// </summary>
		private void ReloadData()
		{
			if (ReportMode || _IsBusy)
				return;
			_IsBusy = true;
			try
			{
				ClearGrid();
				ClearChart();
				_ViewDatas.Clear();
				_MatrixDatas.Clear();
				_LiveIndexes.Clear();
				LoadModels();
			}
			finally
			{
				_IsBusy = false;
			}
		}
		private void ShowProperties()
		{
			if (_MatrixData != null)
				Tools.ShowProperties(_MatrixData.Properties);
		}
		private void Export()
		{
			if (_MatrixData != null)
				Transforms.ShowExportToFile(new ReportTask(_MatrixData, ReportFormat.Csv), FileSaveOption.None);
		}
		private void Remove()
		{
		}
		/// <summary>
		/// If the block removal reports a remaining selection, the chart is redrawn; otherwise the
		/// models are loaded again. Neither happens when silent.
		/// </summary>
		private void Remove(string uri, bool silent)
		{
			ClearGrid();
			ClearChart();
			_ViewDatas.Remove(uri);
			_MatrixDatas.Remove(uri);
			if (Remove(new string[] { uri }, false))
			{
				if (!silent)
					DrawDataChart();
			}
			else if (!silent)
				LoadModels();
		}
		// Remove a block of Uris.
		private bool Remove(IEnumerable<string> uris, bool silent)
		{
			// Returns true only when the picker is left with a non-empty selection, or in Simple
			// mode. A date is dropped once no cached URI remains under its matrix-date URI. When
			// silent, the picker is left untouched and the result is false.
			bool reload = false;
			if (Behavior != DataChartBehavior.Simple)
			{
				List<DateTime> ondates = new List<DateTime>(DatePkr.SelectedValues);
				foreach (string s in uris)
				{
					ModelUri mu = new ModelUri(s);
					_CachedUris.Remove(UriBase.ClearParameters(s));
					_OriginalUris.Remove(UriBase.ClearParameters(s)); // ClearParameters for asset ones.
					if (!_CachedUris.ContainsLike(p => p, mu.GetMatrixDateUri() + "/*", true))
					{
						_OnDates.Remove(mu.OnDate);
						ondates.Remove(mu.OnDate);
						reload = true;
					}
				}
				// Reload Dates?
				if (reload)
				{
					reload = false;
					if (!silent)
					{
						_ByCode = true;
						DatePkr.SetRange(_OnDates);
						if (ondates.Count > 0)
						{
							reload = true;
							DatePkr.SelectedValues = ondates.ToArray();
						}
						_ByCode = false;
					}
				}
			}
			else
			{
				foreach (string s in uris)
				{
					_CachedUris.Remove(UriBase.ClearParameters(s)); // ClearParameters for asset ones.
					_OriginalUris.Remove(UriBase.ClearParameters(s));
				}
				reload = true;
			}
			ResetToolTips(DataChartToolTipType.Data);
			return reload;
		}
		/// <summary>
		/// The reason prompt appears only for changed values, and a False answer cancels. Values
		/// are committed only after the save succeeds.
		/// </summary>
		private bool Save()
		{
			DataChartsExt.SaveDialogCallback sdc = new DataChartsExt.SaveDialogCallback(IdeApp);
			string description = null;
			if(_MatrixData.Values.Changed && 
				sdc.ShowSaveReason(_MatrixData.ModelUri, ref description, false, this) == TriState.False)
				return false;
			if (!sdc.SaveData(_MatrixData, description, MenuCmdFlag.None))
				return false;
			_MatrixData.Values.Commit();
			Changed = HasChanged();
			DataGrid.Refresh();
			return true;
		}
		#endregion
	}
	#endregion
}
