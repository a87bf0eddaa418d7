/*
 * Declares the fields of a partial explorer form that derives from an extensible IDE form and
 * implements browser, workspace, persistence and data-chart interfaces. The fields hold plugin and
 * model access, view, drag, selection, filter and search state, one chart object per data-chart
 * kind, and the form's hosted panels, docking panes, filter view and report control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XtremeReportControl;
using XtremeDockingPane;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Ide
{
    #region frmExplorer

    /// <summary>
    /// Exploration interface.
    /// </summary>
    internal partial class frmExplorer :
        ObteTo.Gdm.Extensibility.IdeFormExt, IBrowserCtlExt,
        IWorkspaceCtlExt, IPersistenceStore, IPersistence,
        IDataChartCtlExt
    {
        private Plugins _Plugins;
        private ObteTo.Gdm.Extensibility.IdeBrowserExt _IdeBrowser;
        private ViewModeInfo _ViewInfo = new ViewModeInfo(); //explorer view mode settings
        /// <summary>
        /// Paired with _DragBox as the form's drag-tracking state.
        /// </summary>
        private bool _Dragging;
        private System.Drawing.Rectangle _DragBox;
        private KeyInfo _SelNode;
        private bool _RestoreSel;
        private ReportColumn _SelCol;
        private ModelManager _ModelMngr;
        private bool _RaisedFiltersChanged;
        /// <summary>
        /// Created by its field initializer, like _ViewInfo, so the object already exists when the
        /// constructor body runs.
        /// </summary>
        private ObteTo.Gdm.Extensibility.SearchBarInfo _SearchInfo = new ObteTo.Gdm.Extensibility.SearchBarInfo();
        private int _SearchBy;
        /// <summary>
        /// The six chart fields have no initializer, so each stays null until it is assigned.
        /// </summary>
        private ObteTo.Gdm.Extensibility.SeriesDataChart SeriesDataChart1;
        private ObteTo.Gdm.Extensibility.VectorDataChart VectorDataChart1;
        private ObteTo.Gdm.Extensibility.CurveDataChart CurveDataChart1;
        private ObteTo.Gdm.Extensibility.MatrixDataChart MatrixDataChart1;
        private ObteTo.Gdm.Extensibility.StructureDataChart StructureDataChart1;
        private ObteTo.Gdm.Extensibility.AggregatedCurveDataChart AggregatedCurveDataChart1;
        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.Panel pnlBase;
        internal System.Windows.Forms.Panel pnlBrowser;
        internal System.Windows.Forms.Panel pnlModels;
        internal System.Windows.Forms.Panel pnlFltBase;
        internal System.Windows.Forms.Panel pnlRptBase;
        internal ObteTo.Gdm.Controls.CaptionBar cbModels;
        /// <summary>
        /// Both docking panes are ActiveX controls used through Ax wrapper classes, as is the
        /// report control below.
        /// </summary>
        internal AxXtremeDockingPane.AxDockingPane DkPane1;
        internal AxXtremeDockingPane.AxDockingPane DkPane2;
        internal ObteTo.Gdm.Extensibility.FiltersViewExt FiltersView1;
        internal AxXtremeReportControl.AxReportControl rptModels;
    }
    #endregion
}
