/*
 * Feeds a virtual-mode DataGridView that sits beside a TeeChart chart, and keeps the chart's
 * options in one shared `_Options` bit set. When the grid asks for a cell, the row is mapped
 * through `_ViewIndexes` into the index/value arrays, or through `_ViewTenors` into curve tenors
 * or contract data, depending on `_ViewKind`. Edits are parsed and pushed only in Products view.
 * Each pushed value is written back to the data and mirrored into the point at the same position
 * in the single chart series. Most properties set or clear one `_Options` flag, and some also call
 * a toggle method so the chart follows the change at once.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.API;
using ObteTo.Gcb.API;
using Steema.TeeChart;
using Steema.TeeChart.Styles;

namespace ObteTo.Gcb.Extensibility
{
	public partial class CurveDataChart : UserControl, IDataChartExt
	{

#region Event handlers

		/// <summary>
		/// Columns are resolved by name through `_ColumnList`, so grid column order and
		/// `_ColumnList` order must match. A non-empty `_ViewIndexes` takes precedence over
		/// `_ViewKind`.
		/// </summary>
		private void DataGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
            object val;
            // In index view the grid row is only a position in `_ViewIndexes`. For example, row 2
            // with `_ViewIndexes[2] == 7` shows `_Indexes[7]` and `_Values[7]`.
            if (_ViewIndexes.Count > 0)
            {
				switch (_ColumnList[e.ColumnIndex].Name)

				{
					case "Index":
						val = _Indexes[_ViewIndexes[e.RowIndex]];
						break;
					case "Value":
						val = _Values[_ViewIndexes[e.RowIndex]];
						break;
					// A column not handled here gets back the value the grid passed in, so the
					// cell stays as it was.
					default:
						val = e.Value;
						break;
				}
                e.Value = val;
            }
            else
            {
                // Curves view maps the row through `_ViewTenors` into `_CurveTenors`. A column
                // name not listed leaves `e.Value` untouched.
                if (_ViewKind == ViewKind.Curves)
                {
	                int index = _ViewTenors[e.RowIndex];
	                switch (_ColumnList[e.ColumnIndex].Name)
	                {
		                case "Tenor":
			                e.Value = _CurveTenors[index].Tenor;
			                break;
		                case "Relative":
			                e.Value = _CurveTenors[index].Relative;
			                break;
		                case "Absolute":
			                e.Value = _CurveTenors[index].Absolute;
			                break;
		                case "Expiry":
			                e.Value = _CurveTenors[index].Expiry;
			                break;
		                case "Start":
			                e.Value = _CurveTenors[index].Start;
			                break;
                        case "End":
			                e.Value = _CurveTenors[index].End;
			                break;
                        case "Value":
			                e.Value = _CurveTenors[index].Value;
			                break;
                        case "Change":
			                e.Value = _CurveTenors[index].Change;
			                break;
                        case "Source":
			                e.Value = _CurveTenors[index].Source;
			                break;
                        case "FairValueCompliance":
			                e.Value = _CurveTenors[index].FairValueCompliance;
			                break;
                        // Both status columns show the same `StatusInformation`. `CellPainting`
                        // tells them apart by the `QualityStatus` it passes when drawing.
                        case "Status":
                        case "FailedStatus":
			                e.Value = _CurveTenors[index].StatusInformation;
			                break;
                        case "PriceType":
			                e.Value = _CurveTenors[index].PriceType;
			                break;
                        case "PctChange":
			                e.Value = _CurveTenors[index].PctChange;
			                break;
	                }
                }
                else if (_ViewKind == ViewKind.Products)
                {
	                // Products view uses the same `_ViewTenors` row mapping, but into
	                // `_ContractData.Values`.
	                int index = _ViewTenors[e.RowIndex];
		            switch (_ColumnList[e.ColumnIndex].Name)
	                {
		                case "Tenor":
			                val = _ContractData.Values[index].PeriodCode;
			                break;
		                case "Relative":
			                val = _ContractData.Values[index].RelativeTenor;
			                break;
		                case "Value":
			                val = _ContractData.Values[index].Value;
			                break;
		                default:
			                val = e.Value;
                            break;
	                }
	                e.Value = val;
                }
            }
        }

        /// <summary>
        /// Writes an edited cell back to the data. Only the `Value` column is handled, and only in
        /// Products view, so edits in Curves view are dropped here.
        /// </summary>
        private void DataGrid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
			// Ignore curve edit
			if(_ViewKind != ViewKind.Products) return;
			
            // In index view `id` is both the position in `_Values` and the point index in the
            // series, so series points must stay in the same order as `_Values`.
            if (_ViewIndexes.Count > 0)
            {
	            int id = _ViewIndexes[e.RowIndex];
	            switch (_ColumnList[e.ColumnIndex].Name)
	            {
		            case "Value":
			            // The unboxing cast relies on `CellParsing` having turned the text into a
			            // boxed double; any other boxed type throws `InvalidCastException`.
			            _Values[id] = (Double) e.Value;
                        // The chart is updated only when exactly one series exists. With several
                        // series only the data changes, yet `Changed` is still set.
                        if (_SeriesList.Count == 1)
						{
							_SeriesList[0].BeginUpdate();
							// `double.Equals` treats NaN as equal to NaN, unlike `==`, so this
							// test catches NaN. A NaN entry becomes a null point instead of a Y
							// value.
							if(!_Values[id].Equals(double.NaN))
								_SeriesList[0][id].Y = _Values[id];
							else
								_SeriesList[0].SetNull(id);
							_SeriesList[0].EndUpdate();
                        }
                        Changed = true;
			            break;
	            }
            }
            else if (_ViewTenors.Count > 0)
            {
	            int id = _ViewTenors[e.RowIndex];
	            // ReSharper disable once SwitchStatementMissingSomeCases
	            switch (_ColumnList[e.ColumnIndex].Name)
	            {
		            case "Value":
			            _ContractData.Values[id].Value = (Double) e.Value;
                        if (_SeriesList.Count == 1)
                        {
                            _SeriesList[0].BeginUpdate();
							if(!_ContractData.Values[id].Value.Equals(double.NaN))
								_SeriesList[0][id].Y = _ContractData.Values[id].Value;
							else
								_SeriesList[0].SetNull(id);
							_SeriesList[0].EndUpdate();
                        }
	            		Changed = true;
			            break;
	            }
             }

        }
		
        /// <summary>
        /// Parses the text of the `Value` column as numeric, and only in Products view, which gives
        /// `CellValuePushed` the double it casts to.
        /// </summary>
        private void DataGrid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
			// Ignore curve edit
			if(_ViewKind != ViewKind.Products) return;

			switch (_ColumnList[e.ColumnIndex].Name)
            {
				case "Value":
					e.ParseCellValue(BaseType.Numeric);
					break;
			}
		}
		
        /// <summary>
        /// Skips header cells (row or column -1) and does nothing until curve tenors are loaded.
        /// Setting `Handled` stops the grid's own painting for these four columns.
        /// </summary>
        private void DataGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (_CurveTenors == null || e.RowIndex <= -1 || e.ColumnIndex <= -1) return;

            switch (_ColumnList[e.ColumnIndex].Name)
            {
	            case "Value":
					// Background first, then status marks, then the cell text, so the marks sit
					// under the value. The two status columns skip `PaintContent`, so only the
					// drawn status info appears there.
					e.PaintBackground(e.ClipBounds, true);
					// The row goes through `_ViewTenors` into `_CurveTenors`, the same mapping
					// `CellValueNeeded` uses in Curves view.
					_Statuses.DrawStatuses((int)_CurveTenors[_ViewTenors[e.RowIndex]].Status, e);
					e.PaintContent(e.ClipBounds);
                    e.Handled = true;
                    break;
	            case "Change":
		            e.PaintBackground(e.ClipBounds, true);
		            _Statuses.DrawChangeStatus(_CurveTenors[_ViewTenors[e.RowIndex]].Change, e);
		            e.PaintContent(e.ClipBounds);
		            e.Handled = true;
		            break;
	            case "Status":
		            e.PaintBackground(e.ClipBounds, true);
		            _Statuses.DrawStatusInfo(_CurveTenors[_ViewTenors[e.RowIndex]].StatusInformation, QualityStatus.Plausible, e);
		            e.Handled = true;
		            break;
	            case "FailedStatus":
		            e.PaintBackground(e.ClipBounds, true);
		            _Statuses.DrawStatusInfo(_CurveTenors[_ViewTenors[e.RowIndex]].StatusInformation, QualityStatus.Failed, e);
		            e.Handled = true;
		            break;
			}
		}

        /// <summary>
        /// `SetCellFormat` runs for every cell, headers included, before the guard below.
        /// </summary>
        private void DataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
			e.SetCellFormat();
			if (_CurveTenors == null || e.RowIndex <= -1 || e.ColumnIndex <= -1) return;
			
            switch (_ColumnList[e.ColumnIndex].Name)
            {
				case "PctChange":
					// Appends a percent sign to the value's text. For example, 1.5 becomes "1.5%",
					// and a null value gives "%" alone. `FormattingApplied` stops the grid from
					// formatting the result again.
					e.Value = e.Value + "%";
					e.FormattingApplied = true;
					break;
			 }
		}

		/// <summary>
		/// Stores the hit cell and marks the grid as the origin, so the shared menu code knows what
		/// was clicked. Only the right button opens the grid menu.
		/// </summary>
		private void DataGrid_MouseUp(object sender, MouseEventArgs e)
		{
			_GridHitInfo = DataGrid.HitTest(e.X, e.Y);
			_HitOrigin = DataChartViewMode.Grid;
			if (e.Button == MouseButtons.Right) ShowGridMenu();

		}

		private void DataGrid_KeyUp(object sender, KeyEventArgs e)
		{
			// Alt+F5 reloads only when more than one Uri is cached. The Apps key replays
			// `DataGrid_MouseUp` through `SimulateMenuEvent`, so the keyboard opens the same menu
			// as a right click.
			if (_CachedUris.Count > 1 && e.Modifiers == Keys.Alt && e.KeyCode == Keys.F5)
                ReloadData();
			if (e.KeyCode == Keys.Apps) DataGrid.SimulateMenuEvent(e, DataGrid_MouseUp);
		}

		private void DataGrid_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+V runs smart paste and Ctrl+C runs copy, both through `ExecCommand`, as the
			// menu commands do.
			if (e.Control && e.KeyCode == Keys.V) ExecCommand(new IdeCmdExecuteEventArgs(IdeCmdType.SmartPaste));
			if (e.Control && e.KeyCode == Keys.C) ExecCommand(new IdeCmdExecuteEventArgs(IdeCmdType.Copy));
		}
		#endregion Event handlers

		/// <summary>
		/// Turning `VirtualMode` off while zeroing the row and column counts, then back on, empties
		/// the grid. Resetting `_GridHitInfo` stops the menu from using a row or column that no
		/// longer exists.
		/// </summary>
		private void ClearGrid()
		{
			// Column state is saved first, because it is gone once the counts are zeroed. It is
			// saved only for a Curves layout with more than five columns.
			if (_ViewKind == ViewKind.Curves && DataGrid.ColumnCount > 5) SettingsManager.SaveState(DataGrid);
			DataGrid.VirtualMode = false;
			DataGrid.RowCount = 0;
			DataGrid.ColumnCount = 0;
			DataGrid.VirtualMode = true;
			_GridHitInfo = DataGridView.HitTestInfo.Nowhere;
		}

#region Properties
		[Browsable(false)]
		public BaseTypeAttribute BaseTypeAttributes => BaseTypeAttribute.Curve;
		[Browsable(false)]
		public DataChartAttribute DataChartAttributes => _Attributes;

		/// <summary>
		/// Set to true by edits in `CellValuePushed`. Outside code can read it but cannot set it.
		/// </summary>
		[Browsable(false)]
		public bool Changed
		{
			get => _Changed;
            protected internal set => _Changed = value;
		}

		[Browsable(false)]
		public int SeriesCount => _SeriesList.Count;
		[Browsable(false)]
		public int ColumnCount => _ColumnList.Count;
		[Browsable(false)]
		public string DisplayName => "Curves";

		/// <summary>
		/// Each bool property here maps to one `DataChartOption` bit. True ORs the bit into
		/// `_Options`, and false ANDs with its complement, so other flags are kept.
		/// </summary>
		[DefaultValue(false)]
		public bool Restricted
		{
			get => _Options.HasFlag(DataChartOption.Restricted);
			set => _Options = value ? _Options | DataChartOption.Restricted : _Options & ~DataChartOption.Restricted;
		}

		/// <summary>
		/// The equality guard makes `ToggleLiveUpdates` run only on a real change, not on every
		/// assignment.
		/// </summary>
		[DefaultValue(false)]
		public bool LiveUpdates
		{
			get => _Options.HasFlag(DataChartOption.LiveUpdates);
			set
			{
				if (value == LiveUpdates) return;
				_Options = value ? _Options | DataChartOption.LiveUpdates : _Options & ~DataChartOption.LiveUpdates;
				ToggleLiveUpdates();
			}
		}

		[DefaultValue(false)]
		public bool DisableMenu
		{
			get => _Options.HasFlag(DataChartOption.DisableMenu);
			set => _Options = value ? _Options | DataChartOption.DisableMenu : _Options & ~DataChartOption.DisableMenu;
		}

		[DefaultValue(false)]
		public bool DisableView
		{
			get => _Options.HasFlag(DataChartOption.DisableView);
			set => _Options = value ? _Options | DataChartOption.DisableView : _Options & ~DataChartOption.DisableView;
		}

		/// <summary>
		/// Turning `ReportMode` on forces `PreviewMode` on, which in turn forces `ReadOnly` on.
		/// Turning either off clears nothing else.
		/// </summary>
		[DefaultValue(false)]
		public bool ReportMode
		{
			get => _Options.HasFlag(DataChartOption.ReportMode);
			set
			{
				if (value == ReportMode) return;
				_Options = value ? _Options | DataChartOption.ReportMode : _Options & ~DataChartOption.ReportMode;
				if (value) PreviewMode = true;
			}
		}
		
		[DefaultValue(false)]
		public bool PreviewMode
		{
			get => _Options.HasFlag(DataChartOption.PreviewMode);
			set
			{
				if (value == PreviewMode) return;
				_Options = value ? _Options | DataChartOption.PreviewMode : _Options & ~DataChartOption.PreviewMode;
				if(value) ReadOnly = true;
			}
		}

		/// <summary>
		/// The value is kept in the chart's own smoothing mode, converted between the two enums by
		/// number. It is applied to both `Graphics3D` and `Aspect`.
		/// </summary>
		[DefaultValue(DataChartRenderingMode.HighQuality)]
		public DataChartRenderingMode RenderingMode
		{
			get => (DataChartRenderingMode)DataChart.Graphics3D.SmoothingMode;
			set
			{
				if (value == RenderingMode) return;
				DataChart.Graphics3D.SmoothingMode = (System.Drawing.Drawing2D.SmoothingMode)value;
				DataChart.Aspect.SmoothingMode = (System.Drawing.Drawing2D.SmoothingMode)value;
			}
		}

		[DefaultValue(DataChartBehavior.Simple)]
		public DataChartBehavior Behavior
		{
			get => _Behavior;
			set
			{
				// A value that `IsBetween(0,1)` rejects is replaced by `Simple` before the
				// compare. `ToggleBehavior` runs only on a change.
				if (!Convert.ToInt32(value).IsBetween(0,1)) value = DataChartBehavior.Simple;
				if (value == Behavior) return;
	            _Behavior = value;
	            ToggleBehavior();
			}
		}
		
		[DefaultValue(ChartType.FastLine)]
		public ChartType ChartType
		{
			get => _ChartType;
			set
			{
				// A non-2D type falls back to `FastLine` before the compare. `SurfaceType` below
				// does the same with 3D types and `Surface`, and both call `SetChartType`.
				if (!value.Is2D()) value = ChartType.FastLine;
				if (value == ChartType) return;
				_ChartType = value;
				SetChartType();
            }
		}
		
		[Browsable(false)]
		public ChartType SeriesType
		{
			get
			{
				// Reads the series from the last chart hit. When none was hit it returns
				// `ChartType` cast from -1.
				var source = _ChartHitInfo.ASeries;
				return source == null ? (ChartType)(-1) : source.GetChartType();
			}
		}

		[DefaultValue(ChartType.Surface)]
		public ChartType SurfaceType
		{
			get => _SurfaceType;
			set
			{
				if (!value.Is3D()) value = ChartType.Surface;
				if (value == SurfaceType) return;
				_SurfaceType = value;
				SetChartType();
			}
		}
		
		[DefaultValue(ChartTheme.Default)]
		public ChartTheme ChartTheme
		{
			get => _ChartTheme;
			set
			{
				// An invalid theme becomes `Default`. `ChartPalette` below checks its value the
				// same way.
				if (!DataCharts.IsChartThemeValid(value)) value = ChartTheme.Default;
				if (value == ChartTheme) return;
				_ChartTheme = value;
                SetChartTheme();
			}
		}
		
		[DefaultValue(ChartPalette.Default)]
		public ChartPalette ChartPalette
		{
			get => _ChartPalette;
			set
			{
				if (!DataCharts.IsChartPaletteValid(value)) value = ChartPalette.Default;
				if (value == ChartPalette) return;
				_ChartPalette = value;
				SetChartPalette();
			}
		}

		/// <summary>
		/// Explicit interface implementation lets `IDataChart` callers reach the private
		/// `AllowDragPoint` flag.
		/// </summary>
		bool IDataChart.AllowDragPoint { get => AllowDragPoint; set => AllowDragPoint = value; }
        [DefaultValue(true)]
		private bool AllowDragPoint
		{
			get => _Options.HasFlag(DataChartOption.DragPoint);
			set => _Options = value ? _Options | DataChartOption.DragPoint : _Options & ~DataChartOption.DragPoint;
		}
		
		[DefaultValue(false)]
		public bool ShowUnseenTenors
		{
			get => _Options.HasFlag(DataChartOption.UnseenTenors);
			// Only the flag changes here, and nothing is redrawn until the data is shown again.
			set { if (value != ShowUnseenTenors) _Options = value ? _Options | DataChartOption.UnseenTenors : _Options & ~DataChartOption.UnseenTenors; }
		}

		[DefaultValue(false)]
		public bool ShowTenorSources
		{
			get => _Options.HasFlag(DataChartOption.TenorSources);
			set { if (value != ShowTenorSources) _Options = value ? _Options | DataChartOption.TenorSources : _Options & ~DataChartOption.TenorSources; }
		}
		
		bool IDataChart.ShowStatuses { get => ShowStatuses; set => ShowStatuses = value; }
		[DefaultValue(false)]
		private bool ShowStatuses
		{
			get => _Options.HasFlag(DataChartOption.Statuses);
			set => _Options = value ? _Options | DataChartOption.Statuses : _Options & ~DataChartOption.Statuses;
		}

        bool IDataChart.ShowActions { get => ShowActions; set => ShowActions = value; }
        [DefaultValue(false)]
		private bool ShowActions
		{
			get => _Options.HasFlag(DataChartOption.Actions);
			set => _Options = value ? _Options | DataChartOption.Actions : _Options & ~DataChartOption.Actions;
		}

		[DefaultValue(false)]
		public bool ShowLabels
		{
			get => _Options.HasFlag(DataChartOption.Labels);
			set
			{
				if (value == ShowLabels) return;
				_Options = value ? _Options | DataChartOption.Labels : _Options & ~DataChartOption.Labels;
				ToggleLabels();
			}
		}

		[DefaultValue(false)]
		public bool ShowLegends
		{
			get => _Options.HasFlag(DataChartOption.Legends);
			set
			{
				if (value == ShowLegends) return;
				_Options = value ? _Options | DataChartOption.Legends : _Options & ~DataChartOption.Legends;
				ToggleLegends();
			}
		}

		[DefaultValue(false)]
		public bool ZoomAnimation
		{
			get => _Options.HasFlag(DataChartOption.ZoomAnimation);
			set
			{
				if (value == ZoomAnimation) return;
				_Options = value ? _Options | DataChartOption.ZoomAnimation : _Options & ~DataChartOption.ZoomAnimation;
				DataChart.Zoom.Animated = value;
			}
		}
		
		[DefaultValue(false)]
		public bool ZoomHistory
		{
			get => _Options.HasFlag(DataChartOption.ZoomHistory);
			set
			{
				if (value == ZoomHistory) return;
				_Options = value ? _Options | DataChartOption.ZoomHistory : _Options & ~DataChartOption.ZoomHistory;
				DataChart.Zoom.History = value;
			}
		}

		[DefaultValue(false)]
		public bool AllowRotate
		{
			get => _Options.HasFlag(DataChartOption.Rotate);
			set
			{
				if (value == AllowRotate) return;
				_Options = value ? _Options | DataChartOption.Rotate : _Options & ~DataChartOption.Rotate;
                ToggleRotate();
			}
		}

		[DefaultValue(false)]
		public bool View3D
		{
			get => _Options.HasFlag(DataChartOption.View3D);
			set
			{
				if(value == View3D) return;
				_Options = value ? _Options | DataChartOption.View3D : _Options & ~DataChartOption.View3D;
				ToggleView3D();
			}
		}

		[DefaultValue(false)]
		public bool ShowHeader
        {
			get => _Options.HasFlag(DataChartOption.Header);
			set
            {
				if(value == ShowHeader) return;
				_Options = value ? _Options | DataChartOption.Header : _Options & ~DataChartOption.Header;
                DataChart.Header.Visible = value;
            }
        }

        [DefaultValue(false)]
		public bool ShowFooter
        {
			get => _Options.HasFlag(DataChartOption.Footer);
            set
            {
				if(value == ShowFooter) return;
				_Options = value ? _Options | DataChartOption.Footer : _Options & ~DataChartOption.Footer;
                DataChart.Footer.Visible = value;
            }
        }

		[DefaultValue(true)]
		public bool UseTextAxis
		{
			get => _Options.HasFlag(DataChartOption.TextAxis);
			set { if (value != UseTextAxis) _Options = value ? _Options | DataChartOption.TextAxis : _Options & ~DataChartOption.TextAxis; }
		}
		
		[DefaultValue(false)]
		public bool ReadOnly
		{
			get => _Options.HasFlag(DataChartOption.ReadOnly);
			set => _Options = value ? _Options | DataChartOption.ReadOnly : _Options & ~DataChartOption.ReadOnly;
		}

		/// <summary>
		/// Applies each flag through its property, so the toggle side effects run. Order matters:
		/// `ReadOnly` is set first, then `PreviewMode` and `ReportMode` may force it back on. For
		/// example, a value with `ReportMode` but no `ReadOnly` ends with `ReadOnly` set.
		/// `ShowStatuses` and `ShowActions` are always cleared, whatever the value holds.
		/// </summary>
		[Browsable(false)]
		public DataChartOption Options
		{
			get => _Options;
			set
			{
				if (value == _Options) return;

				ReadOnly = value.HasFlag(DataChartOption.ReadOnly);
				PreviewMode = value.HasFlag(DataChartOption.PreviewMode);
				ReportMode = value.HasFlag(DataChartOption.ReportMode);
				Restricted = value.HasFlag(DataChartOption.Restricted);
				DisableMenu = value.HasFlag(DataChartOption.DisableMenu);
				DisableView = value.HasFlag(DataChartOption.DisableView);
				AllowDragPoint = value.HasFlag(DataChartOption.DragPoint);
				LiveUpdates = value.HasFlag(DataChartOption.LiveUpdates);
				UseTextAxis = value.HasFlag(DataChartOption.TextAxis);
				ShowFooter = value.HasFlag(DataChartOption.Footer);
				ShowHeader = value.HasFlag(DataChartOption.Header);
				ShowLabels = value.HasFlag(DataChartOption.Labels);
				ShowLegends = value.HasFlag(DataChartOption.Legends);
				AllowRotate = value.HasFlag(DataChartOption.Rotate);
				View3D = value.HasFlag(DataChartOption.View3D);
				ShowStatuses = false;
				ShowActions = false;
				ShowUnseenTenors = value.HasFlag(DataChartOption.UnseenTenors);
				ShowTenorSources = value.HasFlag(DataChartOption.TenorSources);
				ZoomAnimation = value.HasFlag(DataChartOption.ZoomAnimation);
				ZoomHistory = value.HasFlag(DataChartOption.ZoomHistory);
			}
		}

		/// <summary>
		/// `ToggleViewMode` runs only when the mode really changes.
		/// </summary>
		[DefaultValue(DataChartViewMode.Both)]
		public DataChartViewMode ViewMode
		{
			get => _ViewMode;
			set
			{
				if (value == ViewMode) return;
                _ViewMode = value;
                ToggleViewMode();
			}
		}
		#endregion Properties
	}
}
