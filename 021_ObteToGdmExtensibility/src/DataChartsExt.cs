/*
 * Extends the data chart with static helpers and three nested types. ApplySettings reads user
 * settings from SettingsManager and pushes them into a chart's child controls, cell styles and
 * option flags; a second stage that runs only on the initial call sets per-kind view mode, grid
 * placement and chart look. ColumnBaseExt adds per-point status tracking, attribute derivation and
 * read-only rules to a grid column. SaveDialogCallback runs the save-to-existing and save-as-new
 * dialogs and writes changed data through the API. Its entry methods record the source type before
 * a dialog opens, and Save_OnAction checks each selection against it. StatusesInfoExt decides
 * which statuses are hidden and paints status glyphs into cells.
 */
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Ixbetia.WinACL;
using Ixbetia.WinADL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AxXtremeDockingPane;
using XtremeCommandBars;
using XtremeDockingPane;
using Version = ObteTo.Gdm.API.Version;

namespace ObteTo.Gdm.Extensibility
{
    #region Public Classes

    // extensible data chart class
    public sealed class DataChartsExt : DataCharts
    {
        /// <summary>
        /// The initial flag splits the work into two stages. Every call refreshes control colors,
        /// date and time formats, cell style colors and the general chart option flags. Only an
        /// initial call also sets the per-kind flags, view mode, grid placement, chart type, theme,
        /// palette and rendering mode. A later call with initial false therefore leaves those as
        /// they are.
        /// </summary>
        internal static void ApplySettings(IDataChartExt dataChart, bool initial)
        {
            // Option flags are collected in this local and written back once, so the Options
            // setter runs only once per call.
            DataChartOption options;

            // Control-level settings need the chart to be a UserControl so its children can be
            // searched. Any other IDataChartExt skips straight to the formats and cell styles.
            if (dataChart is UserControl)
            {
                // Colors are stored as Win32 integers. Each default is the matching BandList
                // default converted with ToWin32, so an unset key reads back as that same default
                // color.
                bool autoFill = SettingsManager.GetValueAsBoolean("RangeScaleAutoFill", true);
                Color specialColor = ColorTranslator.FromWin32(SettingsManager.GetValueAsInteger("RangeScaleSpecialColor", BandList.DefaultSpecialColor.ToWin32()));
                Color highlightColor = ColorTranslator.FromWin32(SettingsManager.GetValueAsInteger("RangeScaleHighlightColor", BandList.DefaultHighlightColor.ToWin32()));
                Color selectedColor = ColorTranslator.FromWin32(SettingsManager.GetValueAsInteger("RangeScaleSelectedColor", BandList.DefaultSelectedColor.ToWin32()));

                // The loop branches on each found control's type. Band lists and date pickers get
                // the shared range-scale colors, charts get legend settings, and docking panes get
                // a splitter color.
                foreach (Control ctl in ((UserControl)dataChart).GetControls(new[] { typeof(AxDockingPane), typeof(OnDatePicker), typeof(BandList), typeof(TChart), typeof(DataGridView) }, true))
                {
                    if (ctl is BandList)
                    {
                        BandList bandList = (BandList)ctl;

                        bandList.SpecialColor = specialColor;
                        bandList.HighlightColor = highlightColor;
                        bandList.SelectedColor = selectedColor;

                        // A BandList in MultiSimple selection mode keeps its current AutoFill
                        // value; only its three colors are updated.
                        if (bandList.SelectionMode != SelectionMode.MultiSimple)
                            bandList.AutoFill = autoFill;
                    }
                    else if (ctl is OnDatePicker)
                    {
                        OnDatePicker datePicker = (OnDatePicker)ctl;

                        datePicker.AutoFill = autoFill;
                        datePicker.SpecialColor = specialColor;
                        datePicker.HighlightColor = highlightColor;
                        datePicker.SelectedColor = selectedColor;
                    }
                    else if (ctl is TChart)
                    {
                        TChart chart = (TChart)ctl;

                        // The stored integers are cast to the enum types without a range check, so
                        // a value outside the enum is passed through as it is.
                        chart.Legend.Alignment = (LegendAlignments)SettingsManager.GetValueAsInteger("ChartLegendPosition", 0);
                        chart.Legend.Symbol.Position = (LegendSymbolPosition)SettingsManager.GetValueAsInteger("ChartLegendSymbolPosition", 0);
                    }
                    else if (ctl is AxDockingPane)
                    {
                        AxDockingPane pane = (AxDockingPane)ctl;

                        // ToWin32 returns the color as a 0x00BBGGRR int, which is never negative
                        // and so converts to the unsigned value the paint manager takes.
                        pane.PaintManager.SplitterColor = Convert.ToUInt32(ColorTranslator.ToWin32(SystemColors.Control));
                    }
                }
            }

            // The formats come from GlobalSettings rather than SettingsManager and are reapplied
            // on every call.
            dataChart.DateFormat = GlobalSettings.ShortDateFormat;
            dataChart.TimeFormat = GlobalSettings.TimeFormat;

            // Each selection fore color is set equal to its fore color, so a selected cell keeps
            // its category color. With the default 0, FromWin32 gives opaque black.
            dataChart.IndexCellStyle.ForeColor = ColorTranslator.FromWin32(SettingsManager.GetValueAsInteger("DataIndexCellColor", 0));
            dataChart.IndexCellStyle.SelectionForeColor = dataChart.IndexCellStyle.ForeColor;
            dataChart.ValueCellStyle.ForeColor = ColorTranslator.FromWin32(SettingsManager.GetValueAsInteger("DataValueCellColor", 0));
            dataChart.ValueCellStyle.SelectionForeColor = dataChart.ValueCellStyle.ForeColor;
            dataChart.LockedCellStyle.ForeColor = ColorTranslator.FromWin32(SettingsManager.GetValueAsInteger("DataLockedCellColor", 0));
            dataChart.LockedCellStyle.SelectionForeColor = dataChart.LockedCellStyle.ForeColor;
            dataChart.EditedCellStyle.ForeColor = ColorTranslator.FromWin32(SettingsManager.GetValueAsInteger("DataEditedCellColor", 0));
            dataChart.EditedCellStyle.SelectionForeColor = dataChart.EditedCellStyle.ForeColor;

            // Starting from the chart's current Options keeps any flag that the lines below do not
            // name.
            options = dataChart.Options;

            // Each of these lines sets or clears exactly one flag: true ORs it in, false ANDs with
            // its complement. For example, with options Footer|Labels and ChartFooter false, the
            // result is Labels alone.
            options = SettingsManager.GetValueAsBoolean("ChartFooter", false) ? options | DataChartOption.Footer : options & ~DataChartOption.Footer;
            options = SettingsManager.GetValueAsBoolean("ChartHeader", false) ? options | DataChartOption.Header : options & ~DataChartOption.Header;
            options = SettingsManager.GetValueAsBoolean("ChartLabels", false) ? options | DataChartOption.Labels : options & ~DataChartOption.Labels;
            options = SettingsManager.GetValueAsBoolean("ChartLegends", false) ? options | DataChartOption.Legends : options & ~DataChartOption.Legends;
            options = SettingsManager.GetValueAsBoolean("ChartRotation", false) ? options | DataChartOption.Rotate : options & ~DataChartOption.Rotate;
            // The "Chart3D" setting drives the View3D flag.
            options = SettingsManager.GetValueAsBoolean("Chart3D", false) ? options | DataChartOption.View3D : options & ~DataChartOption.View3D;
            options = SettingsManager.GetValueAsBoolean("ChartDragPoint", false) ? options | DataChartOption.DragPoint : options & ~DataChartOption.DragPoint;
            options = SettingsManager.GetValueAsBoolean("ChartZoomHistory", false) ? options | DataChartOption.ZoomHistory : options & ~DataChartOption.ZoomHistory;
            options = SettingsManager.GetValueAsBoolean("ChartZoomAnimation", false) ? options | DataChartOption.ZoomAnimation : options & ~DataChartOption.ZoomAnimation;

            // Kind-specific flags are read only on the initial call. Later calls keep the values
            // these flags had in Options at the start of the call.
            if (initial)
            {
                // The types are tested in order and the first match wins. Series, structure and
                // vector charts take ExtendedRange from their own key, and curve charts take
                // TenorSources. Any other kind, matrix charts among them, leaves options unchanged
                // here.
                options = dataChart is SeriesDataChart
                    ? SettingsManager.GetValueAsBoolean("SeriesExtendedRange", false) ? options | DataChartOption.ExtendedRange : options & ~DataChartOption.ExtendedRange
                    : dataChart is CurveDataChart
                    ? SettingsManager.GetValueAsBoolean("TenorSources", false) ? options | DataChartOption.TenorSources : options & ~DataChartOption.TenorSources
                    : dataChart is StructureDataChart
                    ? SettingsManager.GetValueAsBoolean("StructureExtendedRange", false) ? options | DataChartOption.ExtendedRange : options & ~DataChartOption.ExtendedRange
                    : dataChart is VectorDataChart
                    ? SettingsManager.GetValueAsBoolean("VectorExtendedRange", false) ? options | DataChartOption.ExtendedRange : options & ~DataChartOption.ExtendedRange
                    : options;

                // A Restricted chart skips the actions, statuses and live-update flags, so those
                // keep whatever value Options already had.
                if (!dataChart.Restricted)
                {
                    // Matrix charts get actions and live updates but no statuses flag; curve
                    // charts get UnseenTenors in place of statuses.
                    if (dataChart is SeriesDataChart)
                    {
                        options = SettingsManager.GetValueAsBoolean("SeriesActions", false) ? options | DataChartOption.Actions : options & ~DataChartOption.Actions;
                        options = SettingsManager.GetValueAsBoolean("SeriesStatuses", false) ? options | DataChartOption.Statuses : options & ~DataChartOption.Statuses;
                        options = SettingsManager.GetValueAsBoolean("SeriesLiveUpdates", false) ? options | DataChartOption.LiveUpdates : options & ~DataChartOption.LiveUpdates;
                    }
                    else if (dataChart is CurveDataChart)
                    {
                        options = SettingsManager.GetValueAsBoolean("CurveActions", false) ? options | DataChartOption.Actions : options & ~DataChartOption.Actions;
                        options = SettingsManager.GetValueAsBoolean("UnseenTenors", false) ? options | DataChartOption.UnseenTenors : options & ~DataChartOption.UnseenTenors;
                        options = SettingsManager.GetValueAsBoolean("CurveLiveUpdates", false) ? options | DataChartOption.LiveUpdates : options & ~DataChartOption.LiveUpdates;
                    }
                    else if (dataChart is MatrixDataChart)
                    {
                        options = SettingsManager.GetValueAsBoolean("MatrixActions", false) ? options | DataChartOption.Actions : options & ~DataChartOption.Actions;
                        options = SettingsManager.GetValueAsBoolean("MatrixLiveUpdates", false) ? options | DataChartOption.LiveUpdates : options & ~DataChartOption.LiveUpdates;
                    }
                    else if (dataChart is StructureDataChart)
                    {
                        options = SettingsManager.GetValueAsBoolean("StructureActions", false) ? options | DataChartOption.Actions : options & ~DataChartOption.Actions;
                        options = SettingsManager.GetValueAsBoolean("StructureStatuses", false) ? options | DataChartOption.Statuses : options & ~DataChartOption.Statuses;
                        options = SettingsManager.GetValueAsBoolean("StructureLiveUpdates", false) ? options | DataChartOption.LiveUpdates : options & ~DataChartOption.LiveUpdates;
                    }
                    else if (dataChart is VectorDataChart)
                    {
                        options = SettingsManager.GetValueAsBoolean("VectorActions", false) ? options | DataChartOption.Actions : options & ~DataChartOption.Actions;
                        options = SettingsManager.GetValueAsBoolean("VectorStatuses", false) ? options | DataChartOption.Statuses : options & ~DataChartOption.Statuses;
                        options = SettingsManager.GetValueAsBoolean("VectorLiveUpdates", false) ? options | DataChartOption.LiveUpdates : options & ~DataChartOption.LiveUpdates;
                    }
                }
            }

            // The single write-back of every flag changed above.
            dataChart.Options = options;

            // The view mode comes from a setting only while it is still Empty, so a mode already
            // chosen before this call survives. Grid placement is overwritten every time, with 3
            // used when the key is missing.
            if (initial)
            {
                if (dataChart is SeriesDataChart)
                {
                    if (dataChart.ViewMode == DataChartViewMode.Empty)
                        dataChart.ViewMode = (DataChartViewMode)SettingsManager.GetValueAsInteger("SeriesViewMode", 0);
                    dataChart.GridPlacement = (DataGridPlacement)SettingsManager.GetValueAsInteger("SeriesGridPlacement", 3);
                }
                else if (dataChart is CurveDataChart)
                {
                    if (dataChart.ViewMode == DataChartViewMode.Empty)
                        dataChart.ViewMode = (DataChartViewMode)SettingsManager.GetValueAsInteger("CurveViewMode", 0);
                    dataChart.GridPlacement = (DataGridPlacement)SettingsManager.GetValueAsInteger("CurveGridPlacement", 3);
                }
                else if (dataChart is MatrixDataChart)
                {
                    if (dataChart.ViewMode == DataChartViewMode.Empty)
                        dataChart.ViewMode = (DataChartViewMode)SettingsManager.GetValueAsInteger("MatrixViewMode", 0);
                    dataChart.GridPlacement = (DataGridPlacement)SettingsManager.GetValueAsInteger("MatrixGridPlacement", 3);
                }
                else if (dataChart is StructureDataChart)
                {
                    if (dataChart.ViewMode == DataChartViewMode.Empty)
                        dataChart.ViewMode = (DataChartViewMode)SettingsManager.GetValueAsInteger("StructureViewMode", 0);
                    dataChart.GridPlacement = (DataGridPlacement)SettingsManager.GetValueAsInteger("StructureGridPlacement", 3);
                }
                else if (dataChart is VectorDataChart)
                {
                    if (dataChart.ViewMode == DataChartViewMode.Empty)
                        dataChart.ViewMode = (DataChartViewMode)SettingsManager.GetValueAsInteger("VectorViewMode", 0);
                    dataChart.GridPlacement = (DataGridPlacement)SettingsManager.GetValueAsInteger("VectorGridPlacement", 3);
                }
                else if (dataChart is AggregatedCurveDataChart)
                {
                    if (dataChart.ViewMode == DataChartViewMode.Empty)
                        dataChart.ViewMode = (DataChartViewMode)SettingsManager.GetValueAsInteger("AggCurveViewMode", 0);
                    dataChart.GridPlacement = (DataGridPlacement)SettingsManager.GetValueAsInteger("AggCurveGridPlacement", 3);
                }
                // Chart type, theme, palette and rendering mode apply to every chart kind on the
                // initial call, including kinds matched by none of the branches above. The palette
                // defaults to 13, the others to 0.
                dataChart.ChartType = (ChartType)SettingsManager.GetValueAsInteger("ChartType", 0);
                dataChart.ChartTheme = (ChartTheme)SettingsManager.GetValueAsInteger("ChartTheme", 0);
                dataChart.ChartPalette = (ChartPalette)SettingsManager.GetValueAsInteger("ChartPalette", 13);

                dataChart.RenderingMode = (DataChartRenderingMode)SettingsManager.GetValueAsInteger("ChartRenderingMode", 0);
            }
        }

        /// <summary>
        /// Builds the status menu. Each button's Parameter is the StatusesInfo SHOW_ flag for that
        /// state, which gives the command handler its status.
        /// </summary>
        internal static void AddDataStatusCmds(CommandBarControl ctl, PolicyControl pcl, DataCheckState checkState, DataActionState actionState, DataDeliveryState deliveryState, bool lockState, TriState missingState)
        {
            // Ten buttons are added with ids from -84000 up to -83991. They fall into three
            // groups: three action states, five check states, then Locked and Unavailable. Each
            // Checked value shows the state passed in, and each Enabled value is gated by the
            // PolicyControl.
            var approve = ctl.AddEx(XTPControlType.xtpControlButton, -84000, "Approved");
            approve.Checked = actionState == DataActionState.Approved;
            // An action button is enabled only when the point's check state is not Failed and the
            // policy allows that action. For example, a Failed point gets all three action buttons
            // disabled, whatever the policy says.
            approve.Enabled = checkState != DataCheckState.Failed && pcl.CanUpdateDataActionState(DataActionState.Approved);
            approve.Parameter = ((int)DataCharts.StatusesInfo.SHOW_APPROVED).ToString();

            var reject = ctl.AddEx(XTPControlType.xtpControlButton, -83999, "Rejected");
            reject.Checked = actionState == DataActionState.Rejected;
            reject.Enabled = checkState != DataCheckState.Failed && pcl.CanUpdateDataActionState(DataActionState.Rejected);
            reject.Parameter = ((int)DataCharts.StatusesInfo.SHOW_REJECTED).ToString();

            var review = ctl.AddEx(XTPControlType.xtpControlButton, -83998, "Unapproved");
            // "Unapproved" is checked when the action state is Unapproved.
            review.Checked = actionState == DataActionState.Unapproved;
            review.Enabled = checkState != DataCheckState.Failed && pcl.CanUpdateDataActionState(DataActionState.Unapproved);
            review.Parameter = ((int)DataCharts.StatusesInfo.SHOW_UNAPPROVED).ToString();

            // BeginGroup starts the check-state group. The check buttons depend only on the
            // policy, not on the action state.
            var valid = ctl.AddEx(XTPControlType.xtpControlButton, -83997, "Valid", CommandBarControlOption.BeginGroup);
            valid.Checked = checkState == DataCheckState.Valid;
            valid.Enabled = pcl.CanUpdateDataCheckState(DataCheckState.Valid);
            valid.Parameter = ((int)DataCharts.StatusesInfo.SHOW_VALID).ToString();

            var fail = ctl.AddEx(XTPControlType.xtpControlButton, -83996, "Failed");
            fail.Checked = checkState == DataCheckState.Failed;
            fail.Enabled = pcl.CanUpdateDataCheckState(DataCheckState.Failed);
            fail.Parameter = ((int)DataCharts.StatusesInfo.SHOW_FAILED).ToString();

            var plausible = ctl.AddEx(XTPControlType.xtpControlButton, -83995, "Plausible");
            plausible.Checked = checkState == DataCheckState.Plausible;
            plausible.Enabled = pcl.CanUpdateDataCheckState(DataCheckState.Plausible);
            plausible.Parameter = ((int)DataCharts.StatusesInfo.SHOW_PLAUSIBLE).ToString();

            var ignore = ctl.AddEx(XTPControlType.xtpControlButton, -83994, "Ignored");
            ignore.Checked = checkState == DataCheckState.Ignored;
            ignore.Enabled = pcl.CanUpdateDataCheckState(DataCheckState.Ignored);
            ignore.Parameter = ((int)DataCharts.StatusesInfo.SHOW_IGNORED).ToString();

            var uncheck = ctl.AddEx(XTPControlType.xtpControlButton, -83993, "Unchecked");
            uncheck.Checked = checkState == DataCheckState.Unchecked;
            uncheck.Enabled = pcl.CanUpdateDataCheckState(DataCheckState.Unchecked);
            uncheck.Parameter = ((int)DataCharts.StatusesInfo.SHOW_UNCHECKED).ToString();

            var locked = ctl.AddEx(XTPControlType.xtpControlButton, -83992, "Locked", CommandBarControlOption.BeginGroup);
            // Locked shows the lockState argument directly rather than a value decoded from a
            // status.
            locked.Checked = lockState;
            locked.Enabled = pcl.CanUpdateDataStatus(DataStatus.Locked);
            locked.Parameter = ((int)DataCharts.StatusesInfo.SHOW_LOCKED).ToString();

            var missing = ctl.AddEx(XTPControlType.xtpControlButton, -83991, "Unavailable");
            missing.Checked = deliveryState == DataDeliveryState.Unavailable;
            // Unavailable is disabled only when missingState is False; True or Default both leave
            // the decision to the policy.
            missing.Enabled = missingState != TriState.False && pcl.CanUpdateDataDeliveryState(DataDeliveryState.Unavailable);
            missing.Parameter = ((int)DataCharts.StatusesInfo.SHOW_UNAVAILABLE).ToString();
        }

        internal static string GetFormulaUri(string formula)
        {
            // The uri is built under the {FORMULA} category from the formula's hash string with
            // every dash removed. It depends only on the formula text.
            return ModelUri.GetUri("{FORMULA}", formula.ComputeHashToStr().Replace("-", string.Empty));
        }

        /// <summary>
        /// Stamps a formula result onto the data's properties. The uri comes from GetFormulaUri,
        /// Source keeps the raw formula text, and ResultType is stored as the decimal string of the
        /// enum's integer value.
        /// </summary>
        internal static void SetFormulaProperties(NormeZa gd, string formula)
        {
            gd.Properties.SetValue("ModelUri", GetFormulaUri(formula));
            // Source is the text read back by ColumnBaseExt.Formula and by SaveDialogCallback when
            // a formula is saved as a version's Source.
            gd.Properties.SetValue("Source", formula);
            gd.Properties.SetValue("ResultType", Convert.ToString(Convert.ToInt32(DataResultType.Formula)));
        }

        #region Nested Types

        /// <summary>
        /// Base for grid columns that carry per-point statuses next to their values. The value
        /// members here return neutral defaults for derived columns to override. The status members
        /// work on a revertible NumericSeries and report changes through SetChanged. The combined
        /// Changed is what SaveDialogCallback.SaveData checks before it writes anything.
        /// </summary>
        internal abstract class ColumnBaseExt : ColumnBase
        {
            #region Private Fields

            /// <summary>
            /// The type read from the "BaseType" property, falling back to the type given to the
            /// constructor.
            /// </summary>
            private readonly BaseType _ProfileType;

            /// <summary>
            /// The source for ResultType, Permission, Range, FullRange and the model name and uri.
            /// It can be replaced through SetProperties.
            /// </summary>
            private IDataProperties _Properties;

            /// <summary>
            /// Null when no statuses are attached or the supplied series had the wrong size;
            /// HasStatuses tests this.
            /// </summary>
            private NumericSeries _Statuses;

            /// <summary>
            /// Per-point text kept separately from _Statuses; either one can be present without the
            /// other.
            /// </summary>
            private StringSeries _StatusInfos;

            /// <summary>
            /// Holds the same object as _Statuses, seen through its revertible interface. Commit,
            /// revert and change tests go through this field.
            /// </summary>
            private IRevertibleValues<double> _RevertibleStatuses;

            #endregion

            #region Public Methods

            /// <summary>
            /// Commit makes the current statuses the new baseline, so StatusesChanged becomes false
            /// afterwards. SetChanged then reports the combined state, because values may still be
            /// uncommitted.
            /// </summary>
            public virtual void CommitStatuses(string reason)
            {
                if (!this.HasStatuses)
                    return;

                this._RevertibleStatuses.Commit();

                // A blank or whitespace-only reason is not stored, and any earlier ModifiedReason
                // stays.
                if (!string.IsNullOrEmpty(Strings.Trim(reason)))
                    this.Properties.SetValue("ModifiedReason", reason);

                this.DataGridView.Refresh();
                this.SetChanged(this.Changed);
            }

            public virtual bool StatusesChanged
            {
                // False whenever there are no statuses, so a column without them never counts as
                // changed through this property.
                get { return this.HasStatuses && this._RevertibleStatuses.Changed; }
            }

            public virtual bool HasStatusChanged(int index)
            {
                return this.HasStatuses && this._RevertibleStatuses.HasChanged(index);
            }

            /// <summary>
            /// Returns 0 when there are no statuses; otherwise the current value, edits included.
            /// </summary>
            public virtual double GetStatus(int index)
            {
                return this.HasStatuses ? this._Statuses[index] : 0;
            }

            public virtual string GetStatusInfo(int index)
            {
                return !this.HasStatusInfos ? null : this._StatusInfos[index];
            }

            /// <summary>
            /// OldValue gives the baseline value from the last commit or original set, not the
            /// current edit.
            /// </summary>
            public virtual double GetOldStatus(int index)
            {
                return this.HasStatuses ? this._Statuses.OldValue(index) : 0;
            }

            public virtual DataCheckState GetOldCheckState(int index)
            {
                // Each state is decoded from the single status double by DataStatuses. A column
                // without statuses reports Unchecked.
                return !this.HasStatuses ? DataCheckState.Unchecked : DataStatuses.GetCheckState(this._Statuses.OldValue(index));
            }

            public virtual DataActionState GetOldActionState(int index)
            {
                return !this.HasStatuses ? DataActionState.Unapproved : DataStatuses.GetActionState(this._Statuses.OldValue(index));
            }

            public virtual DataDeliveryState GetOldDeliveryState(int index)
            {
                // The no-status defaults are Unchecked, Unapproved, None and unlocked, so a column
                // without statuses looks unflagged.
                return !this.HasStatuses ? DataDeliveryState.None : DataStatuses.GetDeliveryState(this._Statuses.OldValue(index));
            }

            public virtual bool GetOldLockedState(int index)
            {
                return this.HasStatuses && DataStatuses.GetLockedState(this._Statuses.OldValue(index));
            }

            /// <summary>
            /// viewIndex selects the point to revert in the series, and rowIndex is the grid row to
            /// redraw. Callers pass both because the two can differ.
            /// </summary>
            public virtual void RevertStatus(int viewIndex, int rowIndex)
            {
                if (!this.HasStatuses)
                    return;

                this._RevertibleStatuses.Revert(viewIndex);

                this.Redraw(rowIndex);
                this.SetChanged(this.Changed);
            }

            /// <summary>
            /// Reverts every point, then refreshes the whole grid rather than single rows.
            /// </summary>
            public virtual void RevertAllStatuses()
            {
                if (!this.HasStatuses)
                    return;

                this._RevertibleStatuses.RevertAll();

                this.DataGridView.Refresh();
                this.SetChanged(this.Changed);
            }

            /// <summary>
            /// The current status double is passed to DataStatuses.SetCheckState, so the setter can
            /// carry the other states over into the new value. Both Redraw overloads are then
            /// called, one without a row and one with it.
            /// </summary>
            public virtual void SetCheckState(int dataIndex, int rowIndex, DataCheckState state)
            {
                if (!this.HasStatuses)
                    return;

                this._Statuses[dataIndex] = DataStatuses.SetCheckState(this._Statuses[dataIndex], state);

                this.SetChanged(this.Changed);
                this.Redraw();
                this.Redraw(rowIndex);
            }

            public virtual void SetActionState(int dataIndex, int rowIndex, DataActionState state)
            {
                if (!this.HasStatuses)
                    return;

                this._Statuses[dataIndex] = DataStatuses.SetActionState(this._Statuses[dataIndex], state);

                this.SetChanged(this.Changed);
                this.Redraw();
                this.Redraw(rowIndex);
            }

            public virtual void SetDeliveryState(int dataIndex, int rowIndex, DataDeliveryState state)
            {
                if (!this.HasStatuses)
                    return;

                this._Statuses[dataIndex] = DataStatuses.SetDeliveryState(this._Statuses[dataIndex], state);

                this.SetChanged(this.Changed);
                this.Redraw();
                this.Redraw(rowIndex);
            }

            public virtual void SetLockedState(int dataIndex, int rowIndex, bool state)
            {
                if (!this.HasStatuses)
                    return;

                this._Statuses[dataIndex] = DataStatuses.SetLockedState(this._Statuses[dataIndex], state);

                this.SetChanged(this.Changed);
                this.Redraw();
                this.Redraw(rowIndex);
            }

            /// <summary>
            /// Wraps the single point in one-element arrays and reuses the batch path.
            /// </summary>
            public virtual void SetStatus(int index, int rowIndex, double value)
            {
                this.SetStatuses([index], [rowIndex], [value]);
            }

            /// <summary>
            /// The loop runs over the shorter of indexes and values, so extra entries are ignored.
            /// rowIndexes may be shorter still, and then the remaining points are written but their
            /// cells are not invalidated. For example, indexes {4,7}, values {1.0} and rowIndexes
            /// {} set only point 4 and invalidate no cell.
            /// </summary>
            public virtual void SetStatuses(int[] indexes, int[] rowIndexes, double[] values)
            {
                if (!this.HasStatuses)
                    return;

                for (int i = 0; i < indexes.Length && i < values.Length; i++)
                {
                    this._Statuses[indexes[i]] = values[i];

                    if (i < rowIndexes.Length)
                        this.InvalidateCell(this.Index, rowIndexes[i]);
                }

                this.SetChanged(this.Changed);
                this.Redraw();
            }

            public virtual void SetOriginalStatus(int index, int rowIndex, double value)
            {
                this.SetOriginalStatuses([index], [rowIndex], [value]);
            }

            /// <summary>
            /// Same loop as SetStatuses, but SetOriginalValue changes the baseline that OldValue
            /// returns rather than the current value.
            /// </summary>
            public virtual void SetOriginalStatuses(int[] indexes, int[] rowIndexes, double[] values)
            {
                if (!this.HasStatuses)
                    return;

                for (int i = 0; i < indexes.Length && i < values.Length; i++)
                {
                    this._Statuses.SetOriginalValue(indexes[i], values[i]);

                    if (i < rowIndexes.Length)
                        this.InvalidateCell(this.Index, rowIndexes[i]);
                }

                this.SetChanged(this.Changed);
                this.Redraw();
            }

            public virtual void SetStatusInfo(int index, int rowIndex, string value)
            {
                this.SetStatusInfos([index], [rowIndex], [value]);
            }

            /// <summary>
            /// Status infos are written without a per-cell invalidate; the whole grid is refreshed
            /// once after the loop.
            /// </summary>
            public virtual void SetStatusInfos(int[] indexes, int[] rowIndexes, string[] values)
            {
                if (!this.HasStatusInfos)
                    return;

                for (int i = 0; i < indexes.Length && i < values.Length; i++)
                    this._StatusInfos[indexes[i]] = values[i];

                this.SetChanged(this.Changed);
                this.DataGridView.Refresh();
            }

            public virtual void SetOriginalStatusInfo(int index, int rowIndex, string value)
            {
                this.SetOriginalStatusInfos([index], [rowIndex], [value]);
            }

            /// <summary>
            /// Changes only the baseline text of each point and invalidates the matching cells.
            /// </summary>
            public virtual void SetOriginalStatusInfos(int[] indexes, int[] rowIndexes, string[] values)
            {
                if (!this.HasStatusInfos)
                    return;

                for (int i = 0; i < indexes.Length && i < values.Length; i++)
                {
                    this._StatusInfos.SetOriginalValue(indexes[i], values[i]);

                    if (i < rowIndexes.Length)
                        this.InvalidateCell(this.Index, rowIndexes[i]);
                }
            }

            /// <summary>
            /// Reads _Statuses without a guard, so the caller must make sure HasStatuses is true
            /// first.
            /// </summary>
            public virtual DataCheckState GetCheckState(int index)
            {
                return DataStatuses.GetCheckState(this._Statuses[index]);
            }

            public virtual DataActionState GetActionState(int index)
            {
                return DataStatuses.GetActionState(this._Statuses[index]);
            }

            public virtual DataMultiSourceCheckState GetMultiSourceCheckState(int index)
            {
                return DataStatuses.GetMultiSourceCheckState(this._Statuses[index]);
            }

            public virtual DataDeliveryState GetDeliveryState(int index)
            {
                return DataStatuses.GetDeliveryState(this._Statuses[index]);
            }

            public virtual bool GetLockedState(int index)
            {
                return DataStatuses.GetLockedState(this._Statuses[index]);
            }

            public virtual bool HasStatusInfos
            {
                get { return this._StatusInfos != null; }
            }

            public virtual StringSeries StatusInfos
            {
                get { return this._StatusInfos; }
            }

            public virtual bool HasStatuses
            {
                get { return this._Statuses != null; }
            }

            public virtual NumericSeries Statuses
            {
                get { return this._Statuses; }
            }

            /// <summary>
            /// SaveData sends this to the API's status call when StatusesChanged is true.
            /// </summary>
            public virtual NormeZa GetStatusData()
            {
                var data = new NormeZa();

                // With no statuses, an empty NormeZa is returned rather than null.
                if (this._Statuses == null)
                    return data;

                // The returned NormeZa shares the live status series rather than a copy, and
                // RangeUri is stamped on that same series. Properties are cloned, so edits to the
                // saved data's properties do not reach the column.
                data.Statuses = this._Statuses;
                data.Statuses.RangeUri = this.Range;

                if (this._Properties != null)
                    data.Statuses.Properties = this._Properties.Properties.Clone();

                return data;
            }

            /// <summary>
            /// Drops all three references. HasStatuses and HasStatusInfos then return false, and
            /// the status methods fall back to their no-status defaults or return early.
            /// </summary>
            public virtual void ClearStatuses()
            {
                this._Statuses = null;
                this._StatusInfos = null;
                this._RevertibleStatuses = null;
            }

            public virtual void SetStatuses(NumericSeries statuses, StringSeries statusInfos)
            {
                this.InitializeStatuses(statuses, statusInfos);
            }

            /// <summary>
            /// A series is taken only when its Size equals the column's Size; otherwise the field
            /// keeps its earlier value. For example, a 9-point series offered to a 10-row column is
            /// ignored. Revertible is switched on before the series is stored, so later edits can
            /// be tracked and reverted. Statuses and infos are checked independently.
            /// </summary>
            public virtual void InitializeStatuses(NumericSeries statuses, StringSeries statusInfos)
            {
                if (statuses != null && statuses.Size == this.Size)
                {
                    this._Statuses = statuses;
                    this._Statuses.Revertible = true;
                    this._RevertibleStatuses = this._Statuses;
                }

                if (statusInfos != null && statusInfos.Size == this.Size)
                    this._StatusInfos = statusInfos;
            }

            /// <summary>
            /// Returns null here. SaveData calls GetNormeZa for any column whose ValuesChanged is
            /// true, so an override of ValuesChanged needs a matching override of this method.
            /// </summary>
            public virtual NormeZa GetNormeZa()
            {
                return null;
            }

            /// <summary>
            /// In this base, no values are committed: the reason is recorded, the grid refreshed
            /// and the combined change state reported.
            /// </summary>
            public virtual void CommitValues(string reason)
            {
                if (!string.IsNullOrEmpty(Strings.Trim(reason)))
                    this.Properties.SetValue("ModifiedReason", reason);

                this.DataGridView.Refresh();
                this.SetChanged(this.Changed);
            }

            public override bool Changed
            {
                // The single change test for the column; it covers values and statuses alike.
                get { return this.ValuesChanged || this.StatusesChanged; }
            }

            public virtual bool ValuesChanged
            {
                get { return false; }
            }

            public virtual bool HasValueChanged(int index)
            {
                return false;
            }

            public virtual object GetOldValue(int index)
            {
                return null;
            }

            public virtual void RevertValue(int viewIndex, int rowIndex)
            {
            }

            public virtual void RevertValue(int viewIndex, int rowIndex, int offset)
            {
            }

            public virtual void RevertAllValues(List<int> viewIndexes)
            {
            }

            /// <summary>
            /// Wraps the single point in arrays and defers to SetValues, which does nothing in this
            /// base.
            /// </summary>
            public virtual void SetValue(int dataIndex, int viewIndex, object value)
            {
                this.SetValues([dataIndex], [viewIndex], [value]);
            }

            public virtual void SetValues(int[] dataIndexes, int[] viewIndexes, object[] values)
            {
            }

            public virtual void SetOriginalValue(int dataIndex, int viewIndex, object value)
            {
                this.SetOriginalValues([dataIndex], [viewIndex], [value]);
            }

            public virtual void SetOriginalValues(int[] dataIndexes, int[] viewIndexes, object[] values)
            {
            }

            public virtual object GetValue(int index)
            {
                return null;
            }

            // live events
            public bool HasLiveIndexes
            {
                get { return this._LiveIndexes != null && this._LiveIndexes.Count > 0; }
            }

            /// <summary>
            /// Indexes live in a HashSet, so a lookup is a hash test and adding an index twice
            /// keeps one entry.
            /// </summary>
            public bool IsLiveIndex(int index)
            {
                return this._LiveIndexes.Contains(index);
            }

            protected void AddLiveIndex(int index)
            {
                this._LiveIndexes.Add(index);
            }

            protected void AddLiveIndexes(int[] indexes)
            {
                this._LiveIndexes.AddRange(indexes);
            }

            protected void ClearLiveIndexes()
            {
                this._LiveIndexes.Clear();
            }

            public virtual bool IsMissing(int index)
            {
                return false;
            }

            /// <summary>
            /// Measures the value's ToString with the grid font and compares the width with the
            /// column width. For example, text 85 pixels wide in an 80-pixel column gives true. A
            /// null value gives false.
            /// </summary>
            public virtual bool IsValueCut(int index)
            {
                object val = this.GetValue(index);

                return val != null ? TextRenderer.MeasureText(val.ToString(), this.DataGridView.Font).Width > this.Width : false;
            }

            public virtual string Formula
            {
                // Returns null unless the column is a formula column; otherwise it returns the
                // Source text stored by SetFormulaProperties.
                get { return !this.IsFormula ? null : this.Properties.GetValue("Source", true); }
            }

            public BaseType ProfileType
            {
                get { return this._ProfileType; }
            }

            public override DataResultType ResultType
            {
                // ResultType, Permission, FullRange and Range all read straight from _Properties,
                // so they change as soon as SetProperties supplies a new object.
                get { return this._Properties.ResultType; }
            }

            public override Permission Permission
            {
                get { return this._Properties.Permission; }
            }

            public string FullRange
            {
                get { return this._Properties.FullRangeUri; }
            }

            public string Range
            {
                get { return this._Properties.RangeUri; }
            }

            /// <summary>
            /// Derives the attribute flags and ReadOnly from the uri and the result type. It reads
            /// ResultType, Permission and the ranges, so the properties must be in place before it
            /// is called.
            /// </summary>
            protected void SetAttributes(ModelUri uri)
            {
                // CanConvert, CanExecute and CanLiveUpdate are cleared first because they are re-derived below. The
                // other flags, such as HasData from the constructor, stay set.
                this.Attributes &= ~(DataChartAttribute.CanConvert | DataChartAttribute.CanExecute | DataChartAttribute.CanLiveUpdate);

                if (uri != null)
                {
                    // The {FORMULA} category matches the uri built by GetFormulaUri, so formula
                    // columns get the Formula flag regardless of result type.
                    if (string.CompareOrdinal(uri.Category, "{FORMULA}") == 0)
                        this.Attributes |= DataChartAttribute.Formula | DataChartAttribute.Formula;

                    if (uri.IsDatedCopy)
                        this.Attributes |= DataChartAttribute.DatedCopy;

                    if (uri.HasParameter("CONVERSION"))
                        this.Attributes |= DataChartAttribute.Conversion;
                }

                // Only plain data that is not a dated copy can be editable. A dated copy with
                // Default result type goes to the else branch and becomes read-only.
                if (this.ResultType == DataResultType.Default && !this.IsDatedCopy)
                {
                    // The column is writable only when the Write bit is set. For example, a
                    // permission with only read rights makes the column read-only.
                    this.ReadOnly = !((this.Permission & Permission.Write) == Permission.Write);

                    if (this.BaseType.IsSeries())
                    {
                        // Series are flagged CanLiveUpdate only when the shown range has the same
                        // frequency as the full range. Without that flag an editable series is
                        // made read-only, so aggregated views cannot be edited.
                        if (RangeUri.GetFrequency(this.Range) == RangeUri.GetFrequency(this.FullRange))
                            this.Attributes |= DataChartAttribute.CanLiveUpdate;

                        if (!this.ReadOnly)
                            this.ReadOnly = !this.Attributes.HasFlag(DataChartAttribute.CanLiveUpdate);
                    }
                    else if (this.BaseType.IsVector())
                    {
                        // Vectors are always CanLiveUpdate, so the check below never makes a vector
                        // read-only; only the permission decides.
                        this.Attributes |= DataChartAttribute.CanLiveUpdate;

                        if (!this.ReadOnly)
                            this.ReadOnly = !this.Attributes.HasFlag(DataChartAttribute.CanLiveUpdate);
                    }
                }
                else
                {
                    // Each derived result type adds its own attribute. DatedCopy, and a Default
                    // result on a dated copy, add none, but every column on this branch is made
                    // read-only.
                    switch (this.ResultType)
                    {
                        case DataResultType.Tenor:
                            this.Attributes |= DataChartAttribute.Tenor;
                            break;

                        case DataResultType.Formula:
                            this.Attributes |= DataChartAttribute.Formula;
                            break;

                        case DataResultType.Conversion:
                            this.Attributes |= DataChartAttribute.Conversion;
                            break;

                        case DataResultType.Transformed:
                            this.Attributes |= DataChartAttribute.Transformed;
                            break;

                        case DataResultType.Static:
                            this.Attributes |= DataChartAttribute.Static;
                            break;

                        case DataResultType.DatedCopy:
                            break;
                    }

                    this.ReadOnly = true;

                    // Only text output (Static) freezes the column.
                    this.Frozen = this.Attributes.HasFlag(DataChartAttribute.Static);
                }

                // Every path above assigns ReadOnly, and the attribute is added whenever that
                // decision came out read-only.
                if (this.ReadOnly)
                    this.Attributes |= DataChartAttribute.ReadOnly;
            }

            public string ModelName
            {
                get { return this._Properties.ModelName; }
            }

            public string ModelUri
            {
                get { return this._Properties.ModelUri; }
            }

            public DataProperties Properties
            {
                get { return this._Properties.Properties; }
            }

            public void SetProperties(IDataProperties properties)
            {
                this._Properties = properties;
            }

            /// <summary>
            /// Builds a display name from the properties. For example, description "Crude", profile
            /// "P1", currency "USD" and unit "BBL" give "Crude - P1 (USD/BBL)".
            /// </summary>
            public string GetFriendlyName()
            {
                var uri = new ModelUri(this.Properties.GetValue("ModelUri", true));
                var modelDesc = this.Properties.GetValue("ModelDescription", true);
                string currency = this.Properties.GetValue("Currency", true);
                string units = this.Properties.GetValue("Unit", true);

                // Without a description, the name is the part of the uri text that Strings.Mid
                // returns from position 9.
                modelDesc = !string.IsNullOrEmpty(Strings.Trim(modelDesc)) ? modelDesc + " - " + uri.Profile
                    : Strings.Mid(uri.GetUri(false), 9);

                // Currency and unit are joined with a slash when both are present; otherwise
                // whichever one exists is shown alone in brackets.
                if (!string.IsNullOrEmpty(Strings.Trim(currency)) && !string.IsNullOrEmpty(Strings.Trim(units)))
                    modelDesc += " (" + currency + "/" + units + ")";
                else if (!string.IsNullOrEmpty(Strings.Trim(currency)))
                    modelDesc += " (" + currency + ")";
                else if (!string.IsNullOrEmpty(Strings.Trim(units)))
                    modelDesc += " (" + units + ")";

                return modelDesc;
            }

            #endregion

            #region Constructors

            /// <summary>
            /// The base builds the column from the base type and series, then HasData is added to
            /// its attributes.
            /// </summary>
            protected ColumnBaseExt(BaseType baseType, IDataProperties properties, Series series)
                : base(baseType, series)
            {
                // Every extended column is tagged HasData, and SetAttributes keeps this flag.
                this.Attributes |= DataChartAttribute.HasData;

                // _Properties has to be assigned before the next line, because the Properties
                // getter dereferences it.
                this._Properties = properties;
                this._ProfileType = (BaseType)this.Properties.GetValueAsInteger("BaseType", (int)baseType);
            }

            #endregion

            #region Protected/Private methods

            // live updates
            private readonly HashSet<int> _LiveIndexes = [];

            #endregion
        }

        /// <summary>
        /// Drives the save dialogs and the write-back of changed data. SaveToExisting and SaveAsNew
        /// record the source type and result type, then open a dialog wired to Save_OnAction. That
        /// callback checks each selection and records the target uri and type, which the entry
        /// method reads once the dialog closes.
        /// </summary>
        internal class SaveDialogCallback : IdeAppManager
        {
            #region Private Fields

            /// <summary>
            /// The source data's base type, set by the entry methods and read by IsCompatible
            /// through Save_OnAction.
            /// </summary>
            private BaseType _BaseType;

            private DataResultType _ResultType;

            /// <summary>
            /// The target uri accepted by Save_OnAction; it stays unchanged when a selection is
            /// rejected.
            /// </summary>
            private string _SelUri;

            /// <summary>
            /// The accepted target's base type, which decides whether a formula is saved as version
            /// Source.
            /// </summary>
            private BaseType _SelType;

            #endregion

            #region Public Methods

            public string SelUri
            {
                get { return this._SelUri; }
            }

            /// <summary>
            /// Returns Abort for null data. Otherwise it searches for models and needs exactly one
            /// selected uri that the policy lets the user read. The version dialog then validates
            /// the choice through Save_OnAction before anything is written. Early exits return
            /// this.DialogResult unchanged, and so does a search that selects zero or several
            /// models.
            /// </summary>
            public DialogResult SaveToExisting(NormeZa data)
            {
                if (data == null)
                    return DialogResult.Abort;

                this._BaseType = data.BaseType;
                this._ResultType = data.ResultType;

                using (new WaitCursor())
                {
                    if (Tools.ShowSearchModels(SearchOption.All, null, false) != DialogResult.OK)
                        return this.DialogResult;

                    if (Tools.SelUris.Count == 1)
                    {
                        string uri = Tools.SelUris.First();

                        if (PolicyControl.CanRead(uri))
                        {
                            WaitCursor.Show();

                            var model = this.API.GetModel(uri);

                            if (model == null)
                                return this.DialogResult;

                            // The callback has to be attached before the dialog opens, so that
                            // each selection is checked and _SelUri and _SelType are recorded.
                            this.Data.Callback = this.Save_OnAction;

                            if (this.Data.ShowSelectVersion(new Models(new[] { model }), SelectOption.Series | SelectOption.NoStates, null) != DialogResult.OK)
                                return this.DialogResult;

                            WaitCursor.Show();

                            // For Json and document targets, formula data is stored as
                            // the version's Source text rather than written as data.
                            if (this._SelType == BaseType.Json || this._SelType == BaseType.Document)
                            {
                                if (this._ResultType == DataResultType.Formula)
                                {
                                    var item = this.Data.SelVersion;

                                    if (item == null)
                                        return this.DialogResult;

                                    // The formula text replaces the selected version's Source; the
                                    // version is updated by reference.
                                    item.Source = data.Properties.GetValue("Source", true);

                                    if (ManagedAPI.UpdateVersion(ref item))
                                        this.DialogResult = DialogResult.OK;
                                }
                                else
                                {
                                    // Non-formula data sent to a Json or document target is
                                    // written as data under the accepted uri.
                                    if (ManagedAPI.SetNormeZa(this._SelUri, ref data))
                                        this.DialogResult = DialogResult.OK;
                                }
                            }
                            else
                            {
                                if (ManagedAPI.SetNormeZa(this._SelUri, ref data))
                                    this.DialogResult = DialogResult.OK;
                            }
                        }
                        else
                        {
                            // An unreadable model shows an access-denied error and sets Abort,
                            // which is then returned.
                            ErrorDialog.Show(GenericError.AccessDenied, uri);

                            this.DialogResult = DialogResult.Abort;
                        }
                    }
                }

                return this.DialogResult;
            }

            /// <summary>
            /// Same flow as SaveToExisting, but the target comes from the new-model wizard. It
            /// returns early unless the wizard reports OK and the callback has recorded a uri.
            /// </summary>
            public DialogResult SaveAsNew(NormeZa data)
            {
                if (data == null)
                    return DialogResult.Abort;

                this._BaseType = data.BaseType;
                this._ResultType = data.ResultType;

                this.Data.Callback = this.Save_OnAction;

                WaitCursor.Show();

                var result = this.Data.ShowNewModelWizard(OriginKind.None, null);

                using (new WaitCursor())
                {
                    if (result != DialogResult.OK)
                        return this.DialogResult;

                    if (this._SelUri == null)
                        return this.DialogResult;

                    var model = this.Data.SelModel;

                    if (model == null)
                        return this.DialogResult;

                    if (this._SelType == BaseType.Json || this._SelType == BaseType.Document)
                    {
                        if (this._ResultType == DataResultType.Formula)
                        {
                            // When the version for the recorded uri does not exist yet, a new
                            // Version is built under the matching profile. Its name is the uri's
                            // version part, so UpdateVersion can store the Source on it.
                            var item = model.FindVersion(this._SelUri, FindByMethod.Id, int.MinValue, true);

                            if (item == null)
                            {
                                var profile = model.FindProfile(ModelUri.GetProfileUri(this._SelUri), FindByMethod.Id, int.MinValue, true);

                                if (profile != null)
                                    item = new Version { ProfileId = profile.Id, Name = new ModelUri(this._SelUri).Version };
                            }

                            // Returns without saving when neither the version nor its profile
                            // could be found.
                            if (item == null)
                                return this.DialogResult;

                            item.Source = data.Properties.GetValue("Source", true);

                            if (ManagedAPI.UpdateVersion(ref item))
                                this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            if (ManagedAPI.SetNormeZa(this._SelUri, ref data))
                                this.DialogResult = DialogResult.OK;
                        }
                    }
                    else
                    {
                        if (ManagedAPI.SetNormeZa(this._SelUri, ref data))
                            this.DialogResult = DialogResult.OK;
                    }
                }

                return this.DialogResult;
            }

            /// <summary>
            /// Returns True to save, Default (Skip, only in the multiple form) to skip this item, and False
            /// to cancel. With the confirm setting off, it returns True at once and leaves the
            /// reason unchanged.
            /// </summary>
            public TriState ShowSaveReason(string uri, ref string reason, bool multiple, IWin32Window owner)
            {
                if (!SettingsManager.GetValueAsBoolean("ShowSaveConfirmDialog", false))
                    return TriState.True;

                // The multiple form adds a Skip button and uses resource 223; the single form uses
                // 221. Both show the uri without parameters.
                var info = multiple ? new ReasonDialogInfo(ResModule.LoadResString(223, new ModelUri(uri).GetUri(false)), ResModule.LoadResString(283), TaskDialogButton.Skip | TaskDialogButton.Save | TaskDialogButton.Cancel) : new ReasonDialogInfo(ResModule.LoadResString(221, new ModelUri(uri).GetUri(false)), ResModule.LoadResString(283), TaskDialogButton.Save | TaskDialogButton.Cancel);
                var dialogResult = this.Types.ShowSaveDialog(info, ReasonCategory.Data, owner);
                TriState result;

                // Save maps to True and Skip to Default. Cancel and any other button map to False.
                switch (dialogResult.Button)
                {
                    case TaskDialogButton.Save:
                        result = TriState.True;
                        break;

                    case TaskDialogButton.Skip:
                        result = TriState.Default;
                        break;

                    case TaskDialogButton.Cancel:
                    default:
                        result = TriState.False;
                        break;
                }

                if (result == TriState.False)
                    return result;

                // The reason is replaced only for Save or Skip, and then trimmed.
                reason = Strings.Trim(dialogResult.Reason);

                // A checked verify box turns the confirmation setting off and saves it, so later
                // calls return True without showing the dialog.
                if (!dialogResult.VerifyChecked)
                    return result;

                SettingsManager.SetValue("ShowSaveConfirmDialog", false);
                SettingsManager.Save();

                return result;
            }

            /// <summary>
            /// Saves values first, then statuses. Statuses are skipped when the value save failed.
            /// Each half is committed on the column only after its own API call succeeds. The
            /// result is true when at least one half was saved.
            /// </summary>
            public bool SaveData(ColumnBaseExt data, string reason, MenuCmdFlag flags)
            {
                if (data == null)
                    return false;

                // Both start as Default, so an unchanged half neither counts as saved nor as failed.
                var dataResult = TriState.Default;
                var statusesResult = TriState.Default;

                using (new WaitCursor())
                {
                    // Any reason rides along on the uri as a MODIFIEDREASON parameter.
                    var uri = new ModelUri(data.Uri);

                    if (!string.IsNullOrEmpty(reason))
                        uri.SetParameter("MODIFIEDREASON", reason);

                    if (data.ValuesChanged)
                        switch (data.BaseType)
                        {
                            case BaseType.Curve:
                                // ResetDateSequence runs on the clone, not on the NormeZa returned
                                // by GetNormeZa.
                                var curveData = data.GetNormeZa().Clone();

                                curveData.CurveData.ResetDateSequence();

                                if (this.API.SetVeldeliaCurveData(uri.GetUri(), curveData, null, reason))
                                {
                                    data.CommitValues(reason);
                                    dataResult = TriState.True;
                                }
                                else
                                    dataResult = TriState.False;
                                break;

                            // Curve price and numeric series go to the curve API call without the
                            // clone and date reset used for curves.
                            case BaseType.CurvePriceSeries:
                            case BaseType.CurveNumericSeries:
                                if (this.API.SetVeldeliaCurveData(uri.GetUri(), data.GetNormeZa(), null, reason))
                                {
                                    data.CommitValues(reason);
                                    dataResult = TriState.True;
                                }
                                else
                                    dataResult = TriState.False;
                                break;

                            // Any other base type goes through the generic SetNormeZa.
                            default:
                                if (this.API.SetNormeZa(uri.GetUri(), data.GetNormeZa()))
                                {
                                    data.CommitValues(reason);
                                    dataResult = TriState.True;
                                }
                                else
                                    dataResult = TriState.False;
                                break;
                        }

                    // Statuses are written only when values either succeeded or were not
                    // attempted. For example, a failed value save leaves statusesResult at
                    // Default.
                    if (dataResult != TriState.False && data.StatusesChanged)
                        if (this.API.SetNormeZaStatuses(uri.GetUri(), data.GetStatusData()))
                        {
                            data.CommitStatuses(reason);
                            statusesResult = TriState.True;
                        }
                        else
                            statusesResult = TriState.False;

                    if (dataResult == TriState.False || statusesResult == TriState.False)
                    {
                        // Names the failed half for the message; "data" wins when both failed.
                        string type = dataResult == TriState.False ? "data" : "status";

                        // Error handling depends on flags. Batch shows an OK-only message and
                        // falls through to the normal return. Saving returns the answer to a
                        // Yes/No question. The last test holds when flags has no bit outside
                        // SavingAll|Batch, for example SavingAll alone, and also returns the
                        // Yes/No answer.
                        if (this.API.HasException)
                        {
                            if (flags == MenuCmdFlag.Batch)
                                TaskDialog.Show("Save Data", ResModule.LoadResString(212, type, uri.GetUri(false)), this.API.Exception, TaskDialogIcon.Error, TaskDialogButton.OK);
                            else if (flags == MenuCmdFlag.Saving)
                                return TaskDialog.Show("Save Data", ResModule.LoadResString(211, type, uri.GetUri(false)), this.API.Exception, TaskDialogIcon.Error, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.Yes;
                            else if ((flags & (MenuCmdFlag.SavingAll | MenuCmdFlag.Batch)) == flags)
                                return TaskDialog.Show("Save Data", ResModule.LoadResString(210, type, uri.GetUri(false)), this.API.Exception, TaskDialogIcon.Error, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.Yes;
                        }

                        // With no exception, or flags that match no branch above, the result is
                        // still true when the other half saved.
                        return dataResult == TriState.True || statusesResult == TriState.True;
                    }
                }

                return dataResult == TriState.True || statusesResult == TriState.True;
            }

            /// <summary>
            /// Returns false when there is nothing changed to save. A failure with an API exception
            /// shows an OK-only message.
            /// </summary>
            public bool SaveData(StructuredSeries data, string reason, MenuCmdFlag flags)
            {
                if (data == null || !data.Changed)
                    return false;

                TriState result;

                using (new WaitCursor())
                {
                    var uri = new ModelUri(data.ModelUri);

                    if (!string.IsNullOrEmpty(reason))
                        uri.SetParameter("MODIFIEDREASON", reason);

                    // StructureSeries and OptionSeries each use their own API call; every other
                    // base type goes through the generic SetNormeZa.
                    result = data.BaseType switch
                    {
                        BaseType.Structure => this.API.SetVeldeliaStructureData(uri.GetUri(), new NormeZa(data)) ? TriState.True : TriState.False,
                        BaseType.Option => this.API.SetVeldeliaOptionData(uri.GetUri(), new NormeZa(data)) ? TriState.True : TriState.False,
                        _ => this.API.SetNormeZa(uri.GetUri(), new NormeZa(data)) ? TriState.True : TriState.False,
                    };

                    if ((result == TriState.False) && this.API.HasException)
                        TaskDialog.Show("Save Data", ResModule.LoadResString(212, "data", uri.GetUri(false)), this.API.Exception, TaskDialogIcon.Error, TaskDialogButton.OK);
                }

                return result == TriState.True;
            }

            /// <summary>
            /// Returns true as soon as the matrix API call succeeds; an exception after a failure
            /// is shown once.
            /// </summary>
            public bool SaveData(MatrixData data, string reason, MenuCmdFlag flags)
            {
                if (data == null || !data.Changed)
                    return false;

                using (new WaitCursor())
                {
                    var uri = new ModelUri(data.ModelUri);

                    if (!string.IsNullOrEmpty(reason))
                        uri.SetParameter("MODIFIEDREASON", reason);

                    if (this.API.SetVeldeliaMatrixData(uri.GetUri(), new NormeZa(data), null, reason))
                        return true;

                    if (this.API.HasException)
                        TaskDialog.Show("Save Data", ResModule.LoadResString(212, "data", uri.GetUri(false)), this.API.Exception, TaskDialogIcon.Error, TaskDialogButton.OK);
                }

                return false;
            }

            /// <summary>
            /// Only the Values changes are tested. The date sequence is reset on a clone, so the
            /// caller's CurveData keeps its own sequence, and its Values are committed only after a
            /// successful write.
            /// </summary>
            public bool SaveData(CurveData data, string reason, MenuCmdFlag flags)
            {
                if (data == null || !data.Values.Changed)
                    return false;

                using (new WaitCursor())
                {
                    var uri = new ModelUri(data.ModelUri);
                    var curveData = data.Clone();

                    if (!string.IsNullOrEmpty(reason))
                        uri.SetParameter("MODIFIEDREASON", reason);

                    curveData.ResetDateSequence();

                    if (this.API.SetVeldeliaCurveData(uri.GetUri(), new NormeZa(curveData), null, reason))
                    {
                        data.Values.Commit();
                        return true;
                    }

                    if (this.API.HasException)
                        TaskDialog.Show("Save Data", ResModule.LoadResString(212, "data", uri.GetUri(false)), this.API.Exception, TaskDialogIcon.Error, TaskDialogButton.OK);
                }

                return false;
            }

            #endregion

            #region Private Methods

            /// <summary>
            /// Validates selections made inside the dialogs. SelItem reads the dialog's current
            /// profile and version, while TaskSelected takes them from WParam and LParam. In both
            /// cases a missing profile or version shows warning 219 and cancels. A compatible
            /// choice records _SelType and _SelUri; an incompatible one cancels. Other actions are
            /// ignored.
            /// </summary>
            private void Save_OnAction(object sender, DialogActionEventArgs e)
            {
                switch (e.Action)
                {
                    case DialogAction.SelItem:
                        if (this.Data.SelProfile != null && this.Data.SelVersion != null)
                        {
                            BaseType type = this.Data.DataTypes.GetBaseType(this.Data.SelProfile.DataTypeId);

                            if (IsCompatible(this._BaseType, type, this._ResultType))
                            {
                                this._SelType = type;
                                this._SelUri = this.Data.SelVersion.Uri;
                            }
                            else
                                e.Cancel = true;
                        }
                        else
                        {
                            TaskDialog.Show(ResModule.LoadResString(219), TaskDialogIcon.Warning, TaskDialogButton.OK);

                            e.Cancel = true;
                        }
                        break;

                    case DialogAction.TaskSelected:
                        {
                            var profile = e.WParam as Profile;
                            var item = e.LParam as Version;

                            if (profile != null && item != null)
                            {
                                BaseType type = this.Data.DataTypes.GetBaseType(profile.DataTypeId);

                                if (IsCompatible(this._BaseType, type, this._ResultType))
                                {
                                    this._SelType = type;
                                    this._SelUri = item.Uri;
                                }
                                else
                                    e.Cancel = true;
                            }
                            else
                            {
                                TaskDialog.Show(ResModule.LoadResString(219), TaskDialogIcon.Warning, TaskDialogButton.OK);

                                e.Cancel = true;
                            }
                        }
                        break;
                }
            }

            /// <summary>
            /// type1 is the source and type2 the target. Besides returning the answer, it shows a
            /// warning for each rejection. For example, PriceSeries to CurveNumericSeries is
            /// accepted, while NumericSeries to Json is accepted only for a formula result and
            /// otherwise shows resource 220.
            /// </summary>
            private static bool IsCompatible(BaseType type1, BaseType type2, DataResultType resultType)
            {
                switch (type1)
                {
                    case BaseType.NumericSeries:
                    case BaseType.PriceSeries:
                    case BaseType.CurvePriceSeries:
                    case BaseType.CurveNumericSeries:

                        switch (type2)
                        {
                            case BaseType.NumericSeries:
                            case BaseType.PriceSeries:
                            case BaseType.CurvePriceSeries:
                            case BaseType.CurveNumericSeries:
                                return true;

                            // Series and curve data can go to a Json or document target only as a
                            // formula result.
                            case BaseType.Json:
                            case BaseType.Document:
                                if (resultType == DataResultType.Formula)
                                    return true;

                                TaskDialog.Show(ResModule.LoadResString(220), TaskDialogIcon.Warning, TaskDialogButton.OK);
                                break;

                            default:
                                TaskDialog.Show(ResModule.LoadResString(218), TaskDialogIcon.Warning, TaskDialogButton.OK);
                                break;
                        }
                        break;

                    // An option source is accepted only for an option target.
                    case BaseType.Option:

                        if (type2 == BaseType.Option || type2 == BaseType.Option)
                            return true;

                        TaskDialog.Show(ResModule.LoadResString(218), TaskDialogIcon.Warning, TaskDialogButton.OK);
                        break;

                    // Structure and StructuredSeries are accepted for each other, in either
                    // direction.
                    case BaseType.Structure:
                    case BaseType.StructuredSeries:

                        if (type2 == BaseType.Structure || type2 == BaseType.StructuredSeries)
                            return true;

                        TaskDialog.Show(ResModule.LoadResString(218), TaskDialogIcon.Warning, TaskDialogButton.OK);
                        break;

                    // Any other type must match exactly, and the warning names the rejected target
                    // type.
                    default:
                        if (type1 == type2)
                            return true;

                        TaskDialog.Show(ResModule.LoadResString(217, type2.ToString()), TaskDialogIcon.Warning, TaskDialogButton.OK);
                        break;
                }

                return false;
            }

            #endregion

            #region Constructors

            public SaveDialogCallback(IdeAppExt ideApp)
                : base(ideApp)
            {
            }

            #endregion
        }

        /// <summary>
        /// Status painting and filtering for the chart grid. IsStatusSet tests a packed status
        /// against HideFlags, DrawStatuses paints glyphs and images into a cell, and Initialize
        /// picks ShowStatuses from per-kind settings.
        /// </summary>
        internal class StatusesInfoExt : StatusesInfo
        {
            #region Public Methods

            /// <summary>
            /// Returns true as soon as any state in the status has its flag set in HideFlags. The
            /// tests run through check, action, delivery, multi-source and lock states in that
            /// order. For example, a Valid and Locked status with only SHOW_LOCKED set reaches the
            /// last test and returns true.
            /// </summary>
            public override bool IsStatusSet(double status)
            {
                var cs = DataStatuses.GetCheckState(status);

                if (cs == DataCheckState.Unchecked && this.HideFlags.HasFlag(DataCharts.StatusesInfo.SHOW_UNCHECKED))
                    return true;

                if (cs == DataCheckState.Valid && this.HideFlags.HasFlag(DataCharts.StatusesInfo.SHOW_VALID))
                    return true;

                if (cs == DataCheckState.Ignored && this.HideFlags.HasFlag(DataCharts.StatusesInfo.SHOW_IGNORED))
                    return true;

                if (cs == DataCheckState.Failed && this.HideFlags.HasFlag(DataCharts.StatusesInfo.SHOW_FAILED))
                    return true;

                if (cs == DataCheckState.Plausible && this.HideFlags.HasFlag(DataCharts.StatusesInfo.SHOW_PLAUSIBLE))
                    return true;

                var acs = DataStatuses.GetActionState(status);

                if (acs == DataActionState.Approved && this.HideFlags.HasFlag(DataCharts.StatusesInfo.SHOW_APPROVED))
                    return true;

                if (acs == DataActionState.Rejected && this.HideFlags.HasFlag(DataCharts.StatusesInfo.SHOW_REJECTED))
                    return true;

                if (acs == DataActionState.Rereleased && this.HideFlags.HasFlag(DataCharts.StatusesInfo.SHOW_RERELEASED))
                    return true;

                if (acs == DataActionState.Unapproved && this.HideFlags.HasFlag(DataCharts.StatusesInfo.SHOW_UNAPPROVED))
                    return true;

                var dls = DataStatuses.GetDeliveryState(status);

                // Vendor- and user-corrected share the single Corrected hide flag.
                if ((dls == DataDeliveryState.VendorCorrected || dls == DataDeliveryState.UserCorrected) && this.HideFlags.HasFlag(DataCharts.StatusesInfo.SHOW_CORRECTED))
                    return true;

                if (dls == DataDeliveryState.Unavailable && this.HideFlags.HasFlag(DataCharts.StatusesInfo.SHOW_UNAVAILABLE))
                    return true;

                // Multi-source states are read from the same status double.
                var msc = DataStatuses.GetMultiSourceCheckState(status);

                if (msc == DataMultiSourceCheckState.Failed && this.HideFlags.HasFlag(DataCharts.StatusesInfo.SHOW_MSFAILED))
                    return true;

                if (msc == DataMultiSourceCheckState.Valid && this.HideFlags.HasFlag(DataCharts.StatusesInfo.SHOW_MSVALID))
                    return true;

                if (DataStatuses.GetLockedState(status) && this.HideFlags.HasFlag(DataCharts.StatusesInfo.SHOW_LOCKED))
                    return true;

                return false;
            }

            /// <summary>
            /// Check states are drawn as lines with their own pen only when their Show property is
            /// on. Action, delivery and multi-source images are drawn at x offsets 0, 11 and 22
            /// from the cell's left edge. They sit at the top when Position is BottomLeft and
            /// otherwise 12 pixels above the bottom; for a cell from y 100 to 120, that is y 100 or
            /// y 108.
            /// </summary>
            public override void DrawStatuses(double status, DataGridViewCellPaintingEventArgs e)
            {
                switch (DataStatuses.GetCheckState(status))
                {
                    case DataCheckState.Valid:
                        if (this.ShowValid)
                            e.Graphics.DrawLines(ValidPen, this.GetGlyphPoints(e.CellBounds));
                        break;

                    case DataCheckState.Failed:
                        if (this.ShowFailed)
                            e.Graphics.DrawLines(FailedPen, this.GetGlyphPoints(e.CellBounds));
                        break;

                    case DataCheckState.Ignored:
                        if (this.ShowIgnored)
                            e.Graphics.DrawLines(IgnoredPen, this.GetGlyphPoints(e.CellBounds));
                        break;

                    case DataCheckState.Unchecked:
                        if (this.ShowUnchecked)
                            e.Graphics.DrawLines(UncheckedPen, this.GetGlyphPoints(e.CellBounds));
                        break;

                    case DataCheckState.Plausible:
                        if (this.ShowPlausible)
                            e.Graphics.DrawLines(PlausiblePen, this.GetGlyphPoints(e.CellBounds));
                        break;
                }

                // Action images use CustomStatuses entries 0, 1 and 9; Unapproved draws nothing.
                switch (DataStatuses.GetActionState(status))
                {
                    case DataActionState.Approved:
                        e.Graphics.DrawImage(CustomStatuses[0], e.CellBounds.Left, Position == ArrangeStartingPosition.BottomLeft ? e.CellBounds.Top : e.CellBounds.Bottom - 12);
                        break;

                    case DataActionState.Rejected:
                        e.Graphics.DrawImage(CustomStatuses[1], e.CellBounds.Left, Position == ArrangeStartingPosition.BottomLeft ? e.CellBounds.Top : e.CellBounds.Bottom - 12);
                        break;

                    case DataActionState.Rereleased:
                        e.Graphics.DrawImage(CustomStatuses[9], e.CellBounds.Left, Position == ArrangeStartingPosition.BottomLeft ? e.CellBounds.Top : e.CellBounds.Bottom - 12);
                        break;
                }

                // Delivery images use entries 6, 2 and 3; any other delivery state draws nothing.
                switch (DataStatuses.GetDeliveryState(status))
                {
                    case DataDeliveryState.Unavailable:
                        e.Graphics.DrawImage(CustomStatuses[6], e.CellBounds.Left + 11, Position == ArrangeStartingPosition.BottomLeft ? e.CellBounds.Top : e.CellBounds.Bottom - 12);
                        break;

                    case DataDeliveryState.VendorCorrected:
                        e.Graphics.DrawImage(CustomStatuses[2], e.CellBounds.Left + 11, Position == ArrangeStartingPosition.BottomLeft ? e.CellBounds.Top : e.CellBounds.Bottom - 12);
                        break;

                    case DataDeliveryState.UserCorrected:
                        e.Graphics.DrawImage(CustomStatuses[3], e.CellBounds.Left + 11, Position == ArrangeStartingPosition.BottomLeft ? e.CellBounds.Top : e.CellBounds.Bottom - 12);
                        break;
                }

                switch (DataStatuses.GetMultiSourceCheckState(status))
                {
                    case DataMultiSourceCheckState.Failed:
                        e.Graphics.DrawImage(CustomStatuses[7], e.CellBounds.Left + 22, Position == ArrangeStartingPosition.BottomLeft ? e.CellBounds.Top : e.CellBounds.Bottom - 12);
                        break;

                    case DataMultiSourceCheckState.Valid:
                        e.Graphics.DrawImage(CustomStatuses[8], e.CellBounds.Left + 22, Position == ArrangeStartingPosition.BottomLeft ? e.CellBounds.Top : e.CellBounds.Bottom - 12);
                        break;
                }

                // The lock image sits 11 pixels in from the right edge, and its vertical rule is
                // the reverse: near the bottom only when Position is TopRight, otherwise at the
                // top.
                if (this.ShowLocked && DataStatuses.GetLockedState(status))
                    e.Graphics.DrawImage(CustomStatuses[4], e.CellBounds.Right - 11, Position == ArrangeStartingPosition.TopRight ? e.CellBounds.Bottom - 12 : e.CellBounds.Top);
            }

            /// <summary>
            /// The first time, for a non-null chart, ShowStatuses comes from the same per-kind keys
            /// that ApplySettings uses for the Statuses flag. Other chart kinds keep the current
            /// value. base.Initialize is called in every case.
            /// </summary>
            public override void Initialize(IDataChart dataChart)
            {
                if (!base.Initialized && dataChart != null)
                {
                    bool showStatuses = dataChart is SeriesDataChart ? SettingsManager.GetValueAsBoolean("SeriesStatuses", false)
                        : dataChart is StructureDataChart ? SettingsManager.GetValueAsBoolean("StructureStatuses", false)
                        : dataChart is VectorDataChart ? SettingsManager.GetValueAsBoolean("VectorStatuses", false)
                        : this.ShowStatuses;

                    this.ShowStatuses = showStatuses;
                }

                base.Initialize(dataChart);
            }

            #endregion

            #region Constructors

            /// <summary>
            /// Passes the chart to the base StatusesInfo; nothing is added here.
            /// </summary>
            public StatusesInfoExt(IDataChartExt dataChart) : base(dataChart)
            {
            }

            #endregion
        }

        #endregion
    }

    #endregion
}
