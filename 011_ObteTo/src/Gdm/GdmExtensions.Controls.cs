using System;
using System.Collections.Generic;
using System.Drawing;
using XtremeCommandBars;
using XtremeReportControl;

namespace ObteTo.Gdm
{
    // Helpers over the report, command bar and docking controls that the other pieces call and
    // that no compiled part holds.
    public static partial class GdmExtensions
    {
        /// <summary>The object as the given interface (a COM query), or null when it is not one.</summary>
        public static T AsType<T>(this object value) where T : class
        {
            return value as T;
        }

        /// <summary>The icon as an image of the given size.</summary>
        public static Image ToImage(this Icon icon, ImageSize size)
        {
            return icon?.ToBitmap(size);
        }

        /// <summary>The icon as an image of the given size.</summary>
        public static Image ToImage(this Icon icon, Size size)
        {
            return icon?.ToBitmap(size);
        }

        /// <summary>A single number counts as missing when it is not a number or infinite.</summary>
        public static bool IsMissing(this float value)
        {
            return float.IsNaN(value) || float.IsInfinity(value);
        }

        /// <summary>A flag always has a value.</summary>
        public static bool IsMissing(this bool value)
        {
            return false;
        }

        /// <summary>True when the date can be stored as an OLE date (from the year 100 on).</summary>
        public static bool IsValidOADate(this DateTime value)
        {
            return value >= new DateTime(100, 1, 1) && value < DateTime.MaxValue.Date;
        }

        /// <summary>
        /// The report group of a date: its caption and its order (later dates first, no date
        /// last), from Today, Yesterday, this and last week, this and last month, this year, Older.
        /// </summary>
        public static KeyValuePair<string, int> GetGroupingInfo(this DateTime value)
        {
            if (value == DateTime.MinValue || value == DateTime.MaxValue) return new KeyValuePair<string, int>("None", 10);
            var today = DateTime.Today;
            var date = value.Date;
            var weekStart = today.AddDays(-(((int)today.DayOfWeek - (int)System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7));
            var monthStart = new DateTime(today.Year, today.Month, 1);
            if (date > today) return new KeyValuePair<string, int>("Future", 0);
            if (date == today) return new KeyValuePair<string, int>("Today", 1);
            if (date == today.AddDays(-1)) return new KeyValuePair<string, int>("Yesterday", 2);
            if (date >= weekStart) return new KeyValuePair<string, int>("Earlier This Week", 3);
            if (date >= weekStart.AddDays(-7)) return new KeyValuePair<string, int>("Last Week", 4);
            if (date >= monthStart) return new KeyValuePair<string, int>("Earlier This Month", 5);
            if (date >= monthStart.AddMonths(-1)) return new KeyValuePair<string, int>("Last Month", 6);
            if (date.Year == today.Year) return new KeyValuePair<string, int>("Earlier This Year", 7);
            return new KeyValuePair<string, int>("Older", 8);
        }

        /// <summary>How deep the record sits under top-level records (0 for a top-level one).</summary>
        public static int GetParentLevel(this ReportRecord record)
        {
            var level = 0;
            for (var parent = record?.ParentRecord; parent != null; parent = parent.ParentRecord) level++;
            return level;
        }

        /// <summary>The number of selected rows.</summary>
        public static int GetSelRowsSize(this AxXtremeReportControl.AxReportControl control)
        {
            return control.SelectedRows?.Count ?? 0;
        }

        /// <summary>Makes the row the only selected and the focused one, scrolled into view.</summary>
        public static void SelectRow(this AxXtremeReportControl.AxReportControl control, ReportRow row)
        {
            if (row == null) return;
            control.SelectedRows.DeleteAll();
            control.SelectedRows.Add(row);
            control.FocusedRow = row;
            row.EnsureVisible();
        }

        /// <summary>Selects the row showing the record; a record with no row selects nothing.</summary>
        public static void SelectRow(this AxXtremeReportControl.AxReportControl control, ReportRecord record)
        {
            if (record == null) return;
            control.SelectRow(control.Rows.FindRow(record));
        }

        /// <summary>
        /// Shows the menu at the position (the mouse position when null) and runs execute with
        /// the control the user picked; nothing runs when the menu is closed without a pick.
        /// </summary>
        public static void ShowPopup(this ICommandBar control, Action<CommandBarControl> execute, Point? position)
        {
            var flags = XTPTrackPopupFlags.xtpTrackPopupReturnCmd;
            var id = position.HasValue ? control.ShowPopup(flags, position.Value.X, position.Value.Y) : control.ShowPopup(flags, Type.Missing, Type.Missing);
            if (id <= 0 || execute == null) return;
            var selected = control.FindControl(Type.Missing, id, Type.Missing, true);
            if (selected != null) execute(selected);
        }

        /// <summary>
        /// Runs update on every control of the menu (its popups' controls too), so their state is
        /// set before it shows; then shows it at the mouse and runs execute with the picked control.
        /// </summary>
        public static void ShowPopup(this ICommandBar control, Action<CommandBarControl> execute, Action<CommandBarControl> update)
        {
            if (update != null) UpdateControls(control.Controls, update);
            control.ShowPopup(execute, (Point?)null);
        }

        private static void UpdateControls(ICommandBarControls controls, Action<CommandBarControl> update)
        {
            if (controls == null) return;
            foreach (CommandBarControl item in controls)
            {
                update(item);
                if (item is ICommandBarPopup popup && popup.CommandBar != null) UpdateControls(popup.CommandBar.Controls, update);
            }
        }

        /// <summary>Applies the options to a status bar pane (NoBorders draws it without a frame).</summary>
        public static void SetOptions(this StatusBarPane pane, StatusPaneOption options)
        {
            const int SBPS_NOBORDERS = 0x100;
            const int SBPS_POPOUT = 0x200;
            const int SBPS_STRETCH = 0x800;
            try
            {
                // The pane's style is reached through its dispatch interface.
                var style = (int)((dynamic)pane).Style;
                style = options.HasFlag(StatusPaneOption.AutoFill) ? style | SBPS_STRETCH : style;
                style = options.HasFlag(StatusPaneOption.PopOut) ? style | SBPS_POPOUT : style;
                ((dynamic)pane).Style = options.HasFlag(StatusPaneOption.NoBorders) ? style | SBPS_NOBORDERS : style & ~SBPS_NOBORDERS;
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "GdmExtensions_SetOptions(StatusBarPane)");
            }
        }
    }
}
