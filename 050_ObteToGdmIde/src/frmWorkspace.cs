/*
 * Holds the private state of the workspace form, which extends IdeFormExt and implements browser,
 * workspace, persistence and data chart interfaces; fields cover managers, a Windows Forms timer,
 * drag tracking and a selected report column.
 */
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Ide
{
    internal partial class frmWorkspace : IdeFormExt, IBrowserCtlExt, IWorkspaceCtlExt, IPersistenceStore, IPersistence, IDataChartCtlExt
    {
        #region Private Data

        /// <summary>
        /// Readonly, so it can be assigned only in a constructor or field initializer of this
        /// class.
        /// </summary>
        private readonly WorkspaceTabInfo _TabInfo;

        private ComImpl _ComImpl;
        private FolderManager _FldrMngr;
        private ModelManager _ModelMngr;
        private System.Windows.Forms.Timer _IdeTimer;
        private IdeBrowserExt _IdeBrowser;
        private ViewModeInfo _ViewInfo;
        private bool _Dragging;
        private System.Drawing.Rectangle _DragBox;
        private XtremeReportControl.ReportColumn _SelCol;
        private bool _TimerIsBusy;
        #endregion
    }
}
