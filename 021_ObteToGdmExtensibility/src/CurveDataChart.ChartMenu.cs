/*
 * Builds and shows the right-click menu of the curve chart, using the shared popup from Dialogs.
 * Its entries follow the preview, report and read-only state, the current view kind and mode, and
 * the series or chart part recorded by the last click. While the popup is open, commands run
 * through ExecCommand and their state is refreshed through UpdateCommand. After it closes, the
 * popup is emptied and the stored hit point and hit info are reset, so the next menu starts from a
 * fresh click.
 */
using System;
using System.Windows.Forms;

using Steema.TeeChart;

using XtremeCommandBars;

using ObteTo.Gdm;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility
{
    public partial class CurveDataChart : UserControl, IDataChartExt
    {
        /// <summary>
        /// Relies on _ChartHitInfo having been set by the click before this is called. Its series
        /// drives the per-series flags, and its clicked part decides which entries are added or
        /// enabled.
        /// </summary>
        void ShowChartMenu()
        {
            // Returns before touching the popup. In that case the hit point and hit info are not
            // reset here.
            if (Initialized == false || DisableMenu == true)
                return;

            // These are the attribute flags of the clicked series. They choose the conversion
            // caption and enable Revert and Save when an editable series was hit.
            DataChartAttribute flags = GetColAttributes(_ChartHitInfo.ASeries);

            // The popup instance is shared, so it is cleared before filling to drop entries left
            // from any earlier use.
            var popup = Dialogs.CmdPopup;
            popup.Clear();

            if (PreviewMode == false)
            {
                // A series that is already Transformed gets "Edit Conversion", which is enabled
                // only in the Dates or Tenors view kinds.
                if (flags.HasFlag(DataChartAttribute.Transformed) == true)
                    popup.AddEx(XTPControlType.xtpControlButton, CmdIds.Convert, "Edit &Conversion...", CommandBarControlOption.BeginGroup).Enabled = _ViewKind == CurveViewKind.Dates || _ViewKind == CurveViewKind.Tenors;
                else
                    popup.AddEx(XTPControlType.xtpControlButton, CmdIds.Convert, "Apply &Conversion...", CommandBarControlOption.BeginGroup).Enabled = flags.HasFlag(DataChartAttribute.Transformed)  && (_ViewKind == CurveViewKind.Dates || _ViewKind == CurveViewKind.Tenors);
            }

            popup.AddEx(XTPControlType.xtpControlButton, CmdIds.ChartSettings, "&Settings...", CommandBarControlOption.BeginGroup);

            // DataCharts fills the Type, Theme and Palette submenus and receives this chart as the
            // target.
            DataCharts.AddChartTypes(popup.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.ChartType, "&Type"), this);
            DataCharts.AddChartThemes(popup.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.ChartTheme, "&Theme"), this);
            DataCharts.AddChartPalettes(popup.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.ChartPalette, "&Palette"), this);

            // The Color submenu is offered only when the click landed on a series.
            if (_ChartHitInfo.Part == Steema.TeeChart.ChartClickedPartStyle.Series)
            {
                Dialogs.CreateColorSelector(popup.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.PenColor, "&Color"), CommandBarControlOption.None | CommandBarControlOption.Caption);
            }
       
            // The View submenu has command ID 0. It is always added, even when DisableView removes
            // its Chart and Grid entries.
            var viewPopup = popup.AddEx(XTPControlType.xtpControlButtonPopup, 0, "&View");

            // DisableView hides only the Chart and Grid toggles. Every other entry below still
            // appears.
            if (DisableView == false)
            {
                viewPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Chart, "&Chart", CommandBarControlOption.Caption);
                DataCharts.AddGridPlacements(viewPopup.AddEx(XTPControlType.xtpControlSplitButtonPopup, CmdIds.Grid, "&Grid", CommandBarControlOption.Caption), this);
            }

            // The literal negative IDs here and in the tenor submenu are passed to the same
            // callbacks as the CmdIds constants. Any change to them must match the IDs the command
            // handlers check.
            viewPopup.AddEx(XTPControlType.xtpControlRadioButton, -83001, "Dates", CommandBarControlOption.BeginGroup | CommandBarControlOption.Caption);

            var tenorPopup = viewPopup.AddEx(XTPControlType.xtpControlSplitButtonPopup, -83000, "Tenors", CommandBarControlOption.Caption);
            // The Original, Absolutes and Relatives view types are added only when VersionInfo
            // compares at or above "4.4.4". The Sort Order group is added in every case.
            if (CoreExtensions.IsGreaterThanEqualTo(VersionInfo, "4.4.4"))
            {
                // Labels use command ID 0 and carry only an icon, so they act as headings for the
                // radio groups that follow.
                tenorPopup.AddEx(XTPControlType.xtpControlLabel, 0, "View Type").IconId = 840;
                tenorPopup.AddEx(XTPControlType.xtpControlRadioButton, CmdIds.Original, "Original", CommandBarControlOption.Caption);
                tenorPopup.AddEx(XTPControlType.xtpControlRadioButton, CmdIds.Absolutes, "Absolutes", CommandBarControlOption.Caption);
                tenorPopup.AddEx(XTPControlType.xtpControlRadioButton, CmdIds.Relatives, "Relatives", CommandBarControlOption.Caption);
            }

            tenorPopup.AddEx(XTPControlType.xtpControlLabel, 0, "Sort Order").IconId = 1860;
            tenorPopup.AddEx(XTPControlType.xtpControlRadioButton, -83021, "None", CommandBarControlOption.Caption);
            tenorPopup.AddEx(XTPControlType.xtpControlRadioButton, -83020, "Default", CommandBarControlOption.Caption);
            tenorPopup.AddEx(XTPControlType.xtpControlRadioButton, -83019, "Maturity", CommandBarControlOption.Caption);
            tenorPopup.AddEx(XTPControlType.xtpControlRadioButton, -83018, "Clusters", CommandBarControlOption.Caption);
            tenorPopup.AddEx(XTPControlType.xtpControlRadioButton, -83017, "Labels", CommandBarControlOption.Caption);

            viewPopup.AddEx(XTPControlType.xtpControlRadioButton, -82999, "Date Point", CommandBarControlOption.Caption);
            viewPopup.AddEx(XTPControlType.xtpControlRadioButton, -82998, "Tenor History", CommandBarControlOption.Caption);
            viewPopup.AddEx(XTPControlType.xtpControlRadioButton, -82997, "Date History", CommandBarControlOption.Caption);

            viewPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.TenorSources, "Tenor Sources", CommandBarControlOption.BeginGroup | CommandBarControlOption.Caption);
            viewPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.UnseenTenors, "Unseen Tenors", CommandBarControlOption.Caption);
            
            // Legend, label, 3D and rotation controls apply to the chart, so they appear only when
            // the chart is shown: in Both or Chart mode, not Grid only.
            if (_ViewMode == DataChartViewMode.Both || _ViewMode == DataChartViewMode.Chart)
            {
                viewPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Legends, "&Legends", CommandBarControlOption.BeginGroup | CommandBarControlOption.Caption);
                viewPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Labels, "&Labels", CommandBarControlOption.Caption);
                viewPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.View3D, "&3D View", CommandBarControlOption.BeginGroup | CommandBarControlOption.Caption);
                viewPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.FreeRotate, "&Free Rotate", CommandBarControlOption.Caption);
            }

            viewPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Actions, "&Actions", CommandBarControlOption.BeginGroup | CommandBarControlOption.Caption);
            viewPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Statuses, "&Statuses", CommandBarControlOption.Default);
            viewPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.LiveDataUpdates, "&Live Updates", CommandBarControlOption.Default);

            if (PreviewMode == false)
            {
                popup.AddEx(XTPControlType.xtpControlButton, CmdIds.CopyUri, "Copy Uri", CommandBarControlOption.BeginGroup);
                popup.AddEx(XTPControlType.xtpControlButton, CmdIds.PasteUri, "Paste Uri");
            }

            popup.AddEx(XTPControlType.xtpControlButton, CmdIds.ChartToPicture, "Copy as &Picture", CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton, CmdIds.ExportToExcel, "&Export to Excel");

            if (PreviewMode == false)
            {
                // With an editable chart and a clicked series, Revert follows that series' Changed
                // flag. Otherwise it follows the chart-wide Changed state.
                if (_Attributes.HasFlag(DataChartAttribute.ReadOnly) == false && _ChartHitInfo.ASeries != null)
                    popup.AddEx(XTPControlType.xtpControlButton, CmdIds.Revert, "Re&vert", CommandBarControlOption.BeginGroup).Enabled = flags.HasFlag(DataChartAttribute.Changed);
                else
                    popup.AddEx(XTPControlType.xtpControlButton, CmdIds.Revert, "Re&vert", CommandBarControlOption.BeginGroup).Enabled = Changed;

                // Refresh is hidden in report mode and when the chart is read-only.
                if (ReportMode == false && _Attributes.HasFlag(DataChartAttribute.ReadOnly) == false)
                {
                    popup.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, "&Refresh");
                }

                // Save uses the same rule as Revert: the clicked series' Changed flag when
                // editable, else the chart-wide Changed.
                if (_Attributes.HasFlag(DataChartAttribute.ReadOnly) == false && _ChartHitInfo.ASeries != null)
                    popup.AddEx(XTPControlType.xtpControlButton, CmdIds.Save, "Save", CommandBarControlOption.BeginGroup).Enabled = flags.HasFlag(DataChartAttribute.Changed);
                else
                    popup.AddEx(XTPControlType.xtpControlButton, CmdIds.Save, "Save", CommandBarControlOption.BeginGroup).Enabled = Changed;

                if (ReportMode == false)
                {
                    // Remove needs an editable chart and a click on a series. Remove All is added
                    // without an enabled condition.
                    popup.AddEx(XTPControlType.xtpControlButton, CmdIds.Delete, "Remove", CommandBarControlOption.BeginGroup).Enabled = _Attributes.HasFlag(DataChartAttribute.ReadOnly) == false && _ChartHitInfo.Part == Steema.TeeChart.ChartClickedPartStyle.Series;
                    popup.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteAll, "Remove All");
                }
            }
            else if (ReportMode == false)
            {
                // In preview mode the other edit commands are skipped, but Remove All is still
                // offered outside report mode, starting its own group.
                popup.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteAll, "Remove All", CommandBarControlOption.BeginGroup);
            }

            // Process Log and Properties are enabled only in the Dates or Tenors view kinds and
            // only when a series was clicked.
            popup.AddEx(XTPControlType.xtpControlButton, CmdIds.ProcessLog, "Process &Log", CommandBarControlOption.BeginGroup).Enabled = (_ViewKind == CurveViewKind.Dates || _ViewKind == CurveViewKind.Tenors) && _ChartHitInfo.Part == Steema.TeeChart.ChartClickedPartStyle.Series;
            popup.AddEx(XTPControlType.xtpControlButton, CmdIds.Properties, "&Properties").Enabled = (_ViewKind == CurveViewKind.Dates || _ViewKind == CurveViewKind.Tenors) && _ChartHitInfo.Part == Steema.TeeChart.ChartClickedPartStyle.Series;


            // Runs UpdateCommand over every control before the popup opens, so the entries start
            // with current checked and enabled states.
            IdeMenus.UpdateActions(popup.Controls, UpdateCommand);
            // Each callback wraps the control it receives in event args, routing clicks to
            // ExecCommand and state queries to UpdateCommand.
            popup.ShowPopup(c => ExecCommand(new IdeCmdExecuteEventArgs(c)), c => UpdateCommand(new IdeCmdUpdateEventArgs(c)));
            // Clearing after the popup closes leaves the shared popup empty for other users.
            popup.Clear();
            _ChartHitPoint = System.Drawing.Point.Empty;
            // Replacing the hit info keeps a later menu from reusing the series or part of this
            // click.
            _ChartHitInfo = new ChartClickedPart();
        }
    }
}
