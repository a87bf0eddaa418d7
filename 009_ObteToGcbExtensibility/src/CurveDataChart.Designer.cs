using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AxXtremeDockingPane;
using Steema.TeeChart;

using ObteTo.Gdm.Controls;

namespace ObteTo.Gcb.Extensibility
{
    // The curve chart's designer part (used by InitializeControls, which lays out, docks and
    // fills these controls, and by the handlers its other parts declare): creates the controls
    // and binds the handlers (the drag handlers to both panels).
    public partial class CurveDataChart
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlBase = new System.Windows.Forms.Panel();
            this.DkPane1 = new AxDockingPane();
            this.pnlChart = new ThemedPanel();
            this.DataChart = new TChart();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.DataGrid = new DataGridView();
            this.DatePkr = new OnDatePicker();
            this.blProfiles = new BandList();
            this.blTenors = new BandList();
            this.blTimeZones = new BandList();
            this.blYears = new BandList();
            this.blMonths = new BandList();

            ((ISupportInitialize)this.DkPane1).BeginInit();
            ((ISupportInitialize)this.DataGrid).BeginInit();
            this.SuspendLayout();

            // Chart pane (1410): the chart.
            this.DataChart.Name = "DataChart";
            this.DataChart.Dock = DockStyle.Fill;
            this.DataChart.MouseUp += this.DataChart_MouseUp;
            this.DataChart.MouseDown += this.DataChart_MouseDown;
            this.DataChart.MouseMove += this.DataChart_MouseMove;
            this.DataChart.MouseLeave += this.DataChart_MouseLeave;
            this.DataChart.MouseWheel += this.DataChart_MouseWheel;
            this.DataChart.KeyUp += this.DataChart_KeyUp;
            this.DataChart.MouseDoubleClick += this.DataChart_MouseDoubleClick;
            this.pnlChart.Name = "pnlChart";
            this.pnlChart.AllowDrop = true;
            this.pnlChart.DragDrop += this.pnlGrid_DragDrop;
            this.pnlChart.DragOver += this.pnlGrid_DragOver;
            this.pnlChart.Controls.Add(this.DataChart);

            // Data pane (1411): the band lists over the virtual grid.
            this.DataGrid.Name = "DataGrid";
            this.DataGrid.VirtualMode = true;
            this.DataGrid.CellValueNeeded += this.DataGrid_CellValueNeeded;
            this.DataGrid.CellValuePushed += this.DataGrid_CellValuePushed;
            this.DataGrid.CellParsing += this.DataGrid_CellParsing;
            this.DataGrid.CellPainting += this.DataGrid_CellPainting;
            this.DataGrid.CellFormatting += this.DataGrid_CellFormatting;
            this.DataGrid.MouseUp += this.DataGrid_MouseUp;
            this.DataGrid.KeyUp += this.DataGrid_KeyUp;
            this.DataGrid.KeyDown += this.DataGrid_KeyDown;
            this.DatePkr.Name = "DatePkr";
            this.DatePkr.SelectionChanged += this.DatePkr_SelectionChanged;
            this.blProfiles.Name = "blProfiles";
            this.blProfiles.BandClick += this.blProfiles_BandClick;
            this.blTenors.Name = "blTenors";
            this.blTenors.BandClick += this.blTenors_BandClick;
            this.blTimeZones.Name = "blTimeZones";
            this.blTimeZones.BandClick += this.blTimeZones_BandClick;
            this.blYears.Name = "blYears";
            this.blYears.BandClick += this.blYears_BandClick;
            this.blMonths.Name = "blMonths";
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.AllowDrop = true;
            this.pnlGrid.DragDrop += this.pnlGrid_DragDrop;
            this.pnlGrid.DragOver += this.pnlGrid_DragOver;
            this.pnlGrid.Controls.Add(this.DataGrid);
            this.pnlGrid.Controls.Add(this.blMonths);
            this.pnlGrid.Controls.Add(this.blYears);
            this.pnlGrid.Controls.Add(this.blTimeZones);
            this.pnlGrid.Controls.Add(this.blTenors);
            this.pnlGrid.Controls.Add(this.blProfiles);
            this.pnlGrid.Controls.Add(this.DatePkr);

            this.DkPane1.Name = "DkPane1";
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Controls.Add(this.DkPane1);
            this.pnlBase.Controls.Add(this.pnlChart);
            this.pnlBase.Controls.Add(this.pnlGrid);

            this.Controls.Add(this.pnlBase);
            this.Name = "CurveDataChart";
            this.Size = new Size(600, 400);
            this.Load += this.CurveDataChart_Load;
            this.Resize += this.CurveDataChart_Resize;

            ((ISupportInitialize)this.DkPane1).EndInit();
            ((ISupportInitialize)this.DataGrid).EndInit();
            this.ResumeLayout(false);
        }
    }
}
