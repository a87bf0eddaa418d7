using ObteTo.Gdm.Base;
using XtremeReportControl;

namespace ObteTo.Gdm.Dialogs
{
    internal static class VersioningExtensions
    {
        /// <summary>
        /// Shows a version's deploy state in its Status cell: the testing or production icon with
        /// its tooltip, nothing for the other states; the value is the state, so the column sorts
        /// and groups by it.
        /// </summary>
        internal static void SetVersionState(this ReportRecordItem item, DeployState state)
        {
            switch (state)
            {
                case DeployState.Test:
                    item.Icon = 1744;
                    item.Tooltip = "Testing";
                    break;
                case DeployState.Production:
                    item.Icon = 1742;
                    item.Tooltip = "Production";
                    break;
                default:
                    item.Icon = 0;
                    item.Tooltip = string.Empty;
                    break;
            }
            item.Value = (int)state;
        }
    }
}
