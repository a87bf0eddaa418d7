using System.Collections.Generic;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using XtremeCommandBars;
using XtremeReportControl;

namespace ObteTo.Gdm.Security
{
    /// <summary>
    /// Helpers the security screens call on their report rows, edit boxes and command bars.
    /// </summary>
    internal static class SecurityExtensions
    {
        /// <summary>
        /// Sets the check icon in the given column of every selected row, so a Shift-click gives
        /// all selected rows the same state.
        /// </summary>
        public static void SetCheckIcon(this ReportSelectedRows rows, int index, int icon)
        {
            foreach (ReportRow row in rows)
                if (row.Record != null) row.Record[index].Icon = icon;
        }

        /// <summary>
        /// Sets the check icon in the given column of every record.
        /// </summary>
        public static void SetCheckIcon(this ReportRecords records, int index, int icon)
        {
            foreach (ReportRecord record in records)
                record[index].Icon = icon;
        }

        /// <summary>
        /// Shows whether the row's item is mapped through a workgroup: the link icon when it is,
        /// the broken link when not. A tooltip is set only when one is given.
        /// </summary>
        public static void SetLinkState(this ReportRecordItem item, bool mapped, string tooltip = null)
        {
            item.Icon = mapped ? CmdIds.Link : CmdIds.Unlink;
            if (tooltip != null) item.Tooltip = tooltip;
        }

        /// <summary>
        /// Shows the session state of a user; int.MinValue clears the icon for other states.
        /// </summary>
        public static void SetPresenceState(this ReportRecordItem item, PresenceStatus status)
        {
            if (status.HasFlag(PresenceStatus.Busy)) item.Icon = CmdIds.Busy;
            else if (status.HasFlag(PresenceStatus.Online)) item.Icon = CmdIds.Online;
            else if (status.HasFlag(PresenceStatus.Offline)) item.Icon = CmdIds.Offline;
            else item.Icon = int.MinValue;
        }

        /// <summary>
        /// Keeps an id (the session id of the user shown) with the item.
        /// </summary>
        public static void SetItemId(this ReportRecordItem item, object id) => item.Tag = id;

        /// <summary>
        /// Keeps a value with the item.
        /// </summary>
        public static void SetItemValue(this ReportRecordItem item, object value) => item.Value = value;

        /// <summary>
        /// Limits what can be typed into the box to the given characters, in the given case.
        /// </summary>
        public static void AttachFilter(this TextBox textBox, EditFilterType filterType, string filter, CharacterCasing textCase = CharacterCasing.Normal)
        {
            GdmGlobals.EditFilter.Attach(textBox, filterType, filter, textCase);
        }

        /// <summary>
        /// Moves each control by the distance in the direction given (Up, Down, Left, Right).
        /// </summary>
        public static void Move(this IEnumerable<Control> controls, int distance, DirectionMethod direction)
        {
            foreach (var control in controls)
            {
                switch (direction)
                {
                    case DirectionMethod.Up: control.Top -= distance; break;
                    case DirectionMethod.Down: control.Top += distance; break;
                    case DirectionMethod.Left: control.Left -= distance; break;
                    case DirectionMethod.Right: control.Left += distance; break;
                }
            }
        }

        /// <summary>
        /// Adds a control to the bar, drawn in the button style (as the ribbon group overload does).
        /// </summary>
        public static CommandBarControl AddEx(this ICommandBar control, XTPControlType type, int id, string caption, XTPButtonStyle style)
        {
            var result = control.AddEx(type, id, caption ?? string.Empty);
            result.Style = style;
            return result;
        }

        /// <summary>
        /// The title an error dialog shows for the error (as ErrorDialog.Show builds it).
        /// </summary>
        public static string ToTitle(this GenericError error) => error.GetDescription(error.ToString().AsBrokenWords());
    }
}
