using System;
using XtremeReportControl;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Cell helpers of the browsers' model rows, beside 029's SetModelStatus: written from the
    /// browsers' calls (the importance column takes the importance of the model's category).
    /// </summary>
    public static class IdeBrowserExtensions
    {
        /// <summary>
        /// Shows a model's importance: the importance icon when above zero, none otherwise. The
        /// importance is the cell's value and group order; the cell shows only the icon.
        /// </summary>
        [CLSCompliant(false)]
        public static bool SetModelImportance(this ReportRecordItem item, int importance)
        {
            item.Icon = (importance > 0) ? CmdIds.Importance : 0;
            item.Value = importance;
            item.GroupPriority = importance;
            item.GroupCaption = importance.ToString();
            item.Tooltip = (importance > 0) ? "Importance " + importance : string.Empty;
            item.Caption = string.Empty;
            return importance > 0;
        }
    }
}
