using System.Linq;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm
{
    /// <summary>Report control helpers named through their class (the forms call them as ReportExtensions.X).</summary>
    public static class ReportExtensions
    {
        /// <summary>
        /// The item of type T that a selected non-group row holds. focused tells which row counts:
        /// True only the focused row (when selected), False the first selected row whatever has the
        /// focus, Default the focused row when it qualifies, else the first selected one. The
        /// default of T when no row qualifies.
        /// </summary>
        public static T GetSelItem<T>(AxXtremeReportControl.AxReportControl control, TriState focused)
        {
            var row = control.FocusedRow;
            var focusedFits = row != null && !row.GroupRow && row.Selected && row.Record.Tag is T;
            if (focused == TriState.True) return focusedFits ? (T)row.Record.Tag : default(T);
            if (focused != TriState.False && focusedFits) return (T)row.Record.Tag;
            return control.GetSelItems<T>(TriState.True).FirstOrDefault();
        }
    }
}
