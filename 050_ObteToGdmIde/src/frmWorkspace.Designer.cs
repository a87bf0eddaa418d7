using AxXtremeCommandBars;
using AxXtremeDockingPane;
using AxXtremeReportControl;
using AxXtremeTaskPanel;
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.Ide
{
	partial class frmWorkspace
	{
		private SeriesDataChart SeriesDataChart1;
		private VectorDataChart VectorDataChart1;
		private CurveDataChart CurveDataChart1;
		private MatrixDataChart MatrixDataChart1;
		private StructureDataChart StructureDataChart1;
		private AggregatedCurveDataChart AggregatedCurveDataChart1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		internal AxCommandBars CmdBar1;
		internal AxDockingPane DkPane1;
		internal AxDockingPane DkPane2;
		internal AxDockingPane DkPane3;
		internal AxReportControl rptModels;
		internal FiltersViewExt FiltersView1;
		internal System.Windows.Forms.Panel pnlBase;
		internal System.Windows.Forms.Panel pnlClient;
		internal System.Windows.Forms.Panel pnlBrowser;
		internal System.Windows.Forms.Panel pnlFltBase;
		internal System.Windows.Forms.Panel pnlModels;
		internal System.Windows.Forms.Panel pnlRptBase;
		internal ObteTo.Gdm.Controls.CaptionBar cbModels;
		internal AxTaskPanel TskMngr1;
		internal System.Windows.Forms.TreeView TreeView1;
	}
}
