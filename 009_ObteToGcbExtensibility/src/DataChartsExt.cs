/*
 * Pushes stored user settings into a data chart and draws status markers into grid cells while
 * they are painted. ApplySettings reads every value from SettingsManager. When the chart is also a
 * UserControl, it first recolours the band lists, date pickers, charts and docking panes nested in
 * it. It then sets formats, cell colours and option flags on the chart itself. On an initial call
 * it also sets curve-only flags, view mode, grid placement and chart appearance. StatusesInfoExt
 * adds painting helpers on top of StatusesInfo: a wrapped row of labelled status icons, a line
 * glyph per quality status, and a change-direction icon.
 */
using AxXtremeDockingPane;
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using Steema.TeeChart;
using Ixbetia.WinADL;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XtremeDockingPane;

namespace ObteTo.Gcb.Extensibility
{
    public sealed class DataChartsExt : DataCharts
    {
        public const int CVCOL_OFFSET = -281;

        /// <summary>
        /// The `new` modifier hides the base ApplySettings. With `initial` false, only colours,
        /// formats, cell styles and the general option flags are refreshed. The curve flags and
        /// appearance settings further down are applied only when `initial` is true.
        /// </summary>
        internal static new void ApplySettings(IDataChartExt dataChart, bool initial)
        {
            if (dataChart is UserControl)
            {
                // Colours are stored as Win32 integers. The defaults are the BandList defaults
                // converted with ToWin32, so a missing key reproduces the control's own default
                // colour.
                bool autoFill = SettingsManager.GetValueAsBoolean("RangeScaleAutoFill", true);
                var specialColor = ColorTranslator.FromWin32(SettingsManager.GetValueAsInteger("RangeScaleSpecialColor", BandList.DefaultSpecialColor.ToWin32()));
                var highlightColor = ColorTranslator.FromWin32(SettingsManager.GetValueAsInteger("RangeScaleHighlightColor", BandList.DefaultHighlightColor.ToWin32()));
                var selectedColor = ColorTranslator.FromWin32(SettingsManager.GetValueAsInteger("RangeScaleSelectedColor", BandList.DefaultSelectedColor.ToWin32()));

                // Only controls of the listed types come back, and each one is matched against the
                // branches below.
                foreach (var control in ((UserControl)dataChart).GetControls(new[] { typeof(AxDockingPane), typeof(OnDatePicker), typeof(BandList), typeof(TChart), typeof(DataGridView) }, true))
                {
                    if (control is BandList)
                    {
                        var bandList = (BandList)control;
                        bandList.SpecialColor = specialColor;
                        bandList.HighlightColor = highlightColor;
                        bandList.SelectedColor = selectedColor;
                        // A band list in MultiSimple selection mode keeps its current AutoFill
                        // value; only the colours are changed.
                        if (bandList.SelectionMode != SelectionMode.MultiSimple)
                        {
                            bandList.AutoFill = autoFill;
                        }
                    }
                    else if (control is OnDatePicker)
                    {
                        var onDatePicker = (OnDatePicker)control;
                        onDatePicker.AutoFill = autoFill;
                        onDatePicker.SpecialColor = specialColor;
                        onDatePicker.HighlightColor = highlightColor;
                        onDatePicker.SelectedColor = selectedColor;
                    }
                    else if (control is TChart)
                    {
                        var chart = (TChart)control;
                        // Stored integers are cast straight to the TeeChart enums, so a missing
                        // key selects each enum's zero member.
                        chart.Legend.Alignment = (LegendAlignments)SettingsManager.GetValueAsInteger("ChartLegendPosition", 0);
                        chart.Legend.Symbol.Position = (LegendSymbolPosition)SettingsManager.GetValueAsInteger("ChartLegendSymbolPosition", 0);
                    }
                    else if (control is AxDockingPane)
                    {
                        AxDockingPane dockingPane = (AxDockingPane)control;
                        // The splitter follows the system Control colour, converted to a Win32
                        // integer and then to the uint the paint manager property takes.
                        dockingPane.PaintManager.SplitterColor = Convert.ToUInt32(ColorTranslator.ToWin32(SystemColors.Control));
                    }
                }
            }
            // From here on the settings apply to every IDataChartExt, whether or not it is a
            // UserControl.
            dataChart.DateFormat = GlobalSettings.ShortDateFormat;
            dataChart.TimeFormat = GlobalSettings.TimeFormat;
            // A missing key gives Win32 value 0, which is black. The selection colour is copied
            // from the normal colour so that selected cells keep the same text colour.
            dataChart.IndexCellStyle.ForeColor = ColorTranslator.FromWin32(SettingsManager.GetValueAsInteger("DataIndexCellColor", 0));
            dataChart.IndexCellStyle.SelectionForeColor = dataChart.IndexCellStyle.ForeColor;
            dataChart.ValueCellStyle.ForeColor = ColorTranslator.FromWin32(SettingsManager.GetValueAsInteger("DataValueCellColor", 0));
            dataChart.ValueCellStyle.SelectionForeColor = dataChart.ValueCellStyle.ForeColor;
            dataChart.LockedCellStyle.ForeColor = ColorTranslator.FromWin32(SettingsManager.GetValueAsInteger("DataLockedCellColor", 0));
            dataChart.LockedCellStyle.SelectionForeColor = dataChart.LockedCellStyle.ForeColor;
            dataChart.EditedCellStyle.ForeColor = ColorTranslator.FromWin32(SettingsManager.GetValueAsInteger("DataEditedCellColor", 0));
            dataChart.EditedCellStyle.SelectionForeColor = dataChart.EditedCellStyle.ForeColor;
            // Each flag is explicitly set or cleared, and bits not named here are left as they
            // were. Example: starting from Header|Rotate, with ChartHeader false, ChartFooter true
            // and the other keys false, the result is Footer only.
            var options = dataChart.Options;
            options = SettingsManager.GetValueAsBoolean("ChartFooter", false) ?
                options | DataChartOption.Footer : options & ~DataChartOption.Footer;
            options = SettingsManager.GetValueAsBoolean("ChartHeader", false) ?
                options | DataChartOption.Header : options & ~DataChartOption.Header;
            options = SettingsManager.GetValueAsBoolean("ChartLabels", false) ?
                options | DataChartOption.Labels : options & ~DataChartOption.Labels;
            options = SettingsManager.GetValueAsBoolean("ChartLegends", false) ?
                options | DataChartOption.Legends : options & ~DataChartOption.Legends;
            options = SettingsManager.GetValueAsBoolean("ChartRotation", false) ?
                options | DataChartOption.Rotate : options & ~DataChartOption.Rotate;
            options = SettingsManager.GetValueAsBoolean("Chart3D", false) ?
                options | DataChartOption.View3D : options & ~DataChartOption.View3D;
            options = SettingsManager.GetValueAsBoolean("ChartDragPoint", false) ?
                options | DataChartOption.DragPoint : options & ~DataChartOption.DragPoint;
            options = SettingsManager.GetValueAsBoolean("ChartZoomHistory", false) ?
                options | DataChartOption.ZoomHistory : options & ~DataChartOption.ZoomHistory;
            options = SettingsManager.GetValueAsBoolean("ChartZoomAnimation", false) ?
                options | DataChartOption.ZoomAnimation : options & ~DataChartOption.ZoomAnimation;
            // Curve-specific flags are applied only on the initial call, so a later refresh leaves
            // whatever the chart currently has.
            if (initial)
            {
                if (dataChart is CurveDataChart)
                {
                    options = SettingsManager.GetValueAsBoolean("TenorSources", false) ?
                        options | DataChartOption.TenorSources : options & ~DataChartOption.TenorSources;
                }
                // On a restricted curve chart these three flags are left untouched. The
                // StrictActions flag is read from the "CurveActions" key.
                if (!dataChart.Restricted && dataChart is CurveDataChart)
                {
                    options = SettingsManager.GetValueAsBoolean("CurveActions", false) ?
                        options | DataChartOption.StrictActions : options & ~DataChartOption.StrictActions;
                    options = SettingsManager.GetValueAsBoolean("UnseenTenors", false) ?
                        options | DataChartOption.UnseenTenors : options & ~DataChartOption.UnseenTenors;
                    options = SettingsManager.GetValueAsBoolean("CurveLiveUpdates", false) ?
                        options | DataChartOption.LiveUpdates : options & ~DataChartOption.LiveUpdates;
                }
            }
            // The flags are built in a local copy and written back once, after all of them are
            // decided.
            dataChart.Options = options;
            // Non-initial calls end here, so view mode, placement, chart type, theme, palette and
            // rendering mode are not reset on refresh.
            if (!initial)
            {
                return;
            }
            if (dataChart is CurveDataChart)
            {
                // A view mode already set before the first call takes priority over the stored
                // one.
                if (dataChart.ViewMode == DataChartViewMode.Empty)
                {
                    dataChart.ViewMode = (DataChartViewMode)SettingsManager.GetValueAsInteger("CurveViewMode", 0);
                }
                dataChart.GridPlacement = (DataGridPlacement)SettingsManager.GetValueAsInteger("CurveGridPlacement", 3);
            }
            dataChart.ChartType = (ChartType)SettingsManager.GetValueAsInteger("ChartType", 0);
            dataChart.ChartTheme = (ChartTheme)SettingsManager.GetValueAsInteger("ChartTheme", 0);
            dataChart.ChartPalette = (ChartPalette)SettingsManager.GetValueAsInteger("ChartPalette", 13);
            dataChart.RenderingMode = (DataChartRenderingMode)SettingsManager.GetValueAsInteger("ChartRenderingMode", 0);
        }

        internal class StatusesInfoExt : StatusesInfo
        {
            public StatusesInfoExt(IDataChartExt dataChart) :
                base(dataChart)
            { }

            /// <summary>
            /// Splits `info` into label/status pairs and draws only the pairs whose status equals
            /// `status`. Labels are laid out left to right, wrapping to a new line when needed.
            /// Drawing stops after the first label that had to be clipped.
            /// </summary>
            public void DrawStatusInfo(string info, QualityStatus status, DataGridViewCellPaintingEventArgs e)
            {
                var statusInfos = CurveTenor.GetStatusInfos(info).ToArray();
                if (statusInfos.Length == 0)
                {
                    // With no pairs, the cell's normal content is painted instead.
                    e.PaintContent(e.ClipBounds);
                    return;
                }
                var rect = e.CellBounds;
                // The rightmost 16 pixels of the cell are kept out of the layout area.
                rect.Width -= 16;
                var x = rect.X;
                var y = rect.Y;
                foreach (var statusInfo in statusInfos)
                {
                    bool contains = true;
                    if (statusInfo.Value == status)
                    {
                        var srect = e.Graphics.MeasureString(statusInfo.Key, InfoFont, int.MaxValue, InfoTextFormat);
                        // The label box is the text width plus 12 pixels for the icon, and the
                        // text height plus 1.
                        var irect = new Rectangle(x, y, Convert.ToInt32(srect.Width) + 12, Convert.ToInt32(srect.Height) + 1);
                        // A label wraps only if it does not fit, is not already at the line start,
                        // and passes the height test. Example: cell height 40, font height 15, on
                        // the first line: 0 + 30 < 40, so it moves down 15 pixels.
                        if (!rect.Contains(irect) && irect.X > rect.X && rect.Y - y + InfoFont.Height * 2 < rect.Height)
                        {
                            x = rect.X;
                            y += InfoFont.Height;
                            irect = new Rectangle(x, y, Convert.ToInt32(srect.Width) + 12, Convert.ToInt32(srect.Height) + 1);
                        }
                        if (rect.Contains(irect))
                        {
                            // The next label starts one pixel before this box's right edge, so
                            // neighbouring boxes share a border.
                            x = irect.Right - 1;
                        }
                        else
                        {
                            // A label that still does not fit is stretched to 3 pixels past the
                            // layout edge and marked so the loop ends after drawing it.
                            irect.Width = rect.Right - irect.Left + 3;
                            contains = false;
                        }
                        if (statusInfo.Value == QualityStatus.Failed)
                        {
                            // Failed entries get a different icon from every other status.
                            e.Graphics.DrawImage(DefaultStatuses[11], irect.X + 1, irect.Y + 2);
                        }
                        else
                        {
                            e.Graphics.DrawImage(DefaultStatuses[10], irect.X + 1, irect.Y + 2);
                        }
                        // The text starts 12 pixels in, to the right of the icon.
                        irect.X += 12;
                        e.Graphics.DrawString(statusInfo.Key, InfoFont, InfoBrush, irect, InfoTextFormat);
                    }
                    // Pairs with another status never clear `contains`, so they are skipped
                    // without ending the loop.
                    if (!contains)
                    {
                        break;
                    }
                }
            }

            /// <summary>
            /// The double is cast to QualityStatus. Values outside the four cases draw nothing, and
            /// each glyph is drawn only if its Show flag is on.
            /// </summary>
            public override void DrawStatuses(double status, DataGridViewCellPaintingEventArgs e)
            {
                switch ((QualityStatus)status)
                {
                    case QualityStatus.Valid:
                        if (ShowValid)
                        {
                            e.Graphics.DrawLines(ValidPen, GetGlyphPoints(e.CellBounds));
                        }
                        break;
                    case QualityStatus.Failed:
                        if (ShowFailed)
                        {
                            e.Graphics.DrawLines(FailedPen, GetGlyphPoints(e.CellBounds));
                        }
                        break;
                    case QualityStatus.Unchecked:
                        if (ShowUnchecked)
                        {
                            e.Graphics.DrawLines(UncheckedPen, GetGlyphPoints(e.CellBounds));
                        }
                        break;
                    case QualityStatus.Plausible:
                        if (ShowPlausible)
                        {
                            e.Graphics.DrawLines(PlausiblePen, GetGlyphPoints(e.CellBounds));
                        }
                        break;
                }
            }

            /// <summary>
            /// The sign of `change` picks the icon. Zero draws an icon only when ShowNormal is set.
            /// NaN fails both comparisons, so it is treated as zero.
            /// </summary>
            public void DrawChangeStatus(double change, DataGridViewCellPaintingEventArgs e)
            {
                if (change > 0)
                {
                    e.Graphics.DrawImage(CustomStatuses[14], e.CellBounds.X + 3, e.CellBounds.Y + 6);
                }
                else
                if (change < 0)
                {
                    e.Graphics.DrawImage(CustomStatuses[15], e.CellBounds.X + 3, e.CellBounds.Y + 6);
                }
                else
                if (ShowNormal)
                {
                    e.Graphics.DrawImage(CustomStatuses[16], e.CellBounds.X + 3, e.CellBounds.Y + 6);
                }
            }

            /// <summary>
            /// ShowStatuses is forced on only before the first initialization with a non-null
            /// chart, and it is set before base.Initialize runs.
            /// </summary>
            public override void Initialize(IDataChart dataChart)
            {
                if (!Initialized && dataChart != null)
                {
                    ShowStatuses = true;
                }
                base.Initialize(dataChart);
            }
        }
    }
}
