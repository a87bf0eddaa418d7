using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.DataLibrary;

namespace ObteTo.Gdm.Extensibility {
    partial class SeriesDataChart {
        #region Base Methods

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            try {
                if (disposing && (components != null)) {
                    components.Dispose();
                }
            } finally {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeriesDataChart));
            this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
            this.pnlBase = new System.Windows.Forms.Panel();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.blActions = new ObteTo.Gdm.Controls.BandList();
            this.blStatuses = new ObteTo.Gdm.Controls.BandList();
            this.blWeekdays = new ObteTo.Gdm.Controls.BandList();
            this.blHours = new ObteTo.Gdm.Controls.BandList();
            this.blDays = new ObteTo.Gdm.Controls.BandList();
            this.blMonths = new ObteTo.Gdm.Controls.BandList();
            this.blYears = new ObteTo.Gdm.Controls.BandList();
            this.DataGrid = new System.Windows.Forms.DataGridView();
            this.pnlChart = new ObteTo.Gdm.Controls.ThemedPanel();
            this.DataChart = new Steema.TeeChart.TChart();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGrid)).BeginInit();
            this.pnlChart.SuspendLayout();
            this.pnlBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // DkPane1
            // 
            this.DkPane1.Enabled = true;
            this.DkPane1.Location = new System.Drawing.Point(3, 3);
            this.DkPane1.Name = "DkPane1";
            this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State) (resources.GetObject("DkPane1.OcxState")));
            this.DkPane1.Size = new System.Drawing.Size(24, 24);
            this.DkPane1.TabIndex = 0;
            // 
            // pnlGrid
            // 
            this.pnlGrid.AllowDrop = true;
            this.pnlGrid.Controls.Add(this.blActions);
            this.pnlGrid.Controls.Add(this.blStatuses);
            this.pnlGrid.Controls.Add(this.blWeekdays);
            this.pnlGrid.Controls.Add(this.blHours);
            this.pnlGrid.Controls.Add(this.blDays);
            this.pnlGrid.Controls.Add(this.blMonths);
            this.pnlGrid.Controls.Add(this.blYears);
            this.pnlGrid.Controls.Add(this.DataGrid);
            this.pnlGrid.Location = new System.Drawing.Point(32, 130);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(463, 264);
            this.pnlGrid.TabIndex = 3;
            this.pnlGrid.Visible = false;
            this.pnlGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlGrid_DragDrop);
            this.pnlGrid.DragOver += new System.Windows.Forms.DragEventHandler(this.pnlGrid_DragOver);
            this.pnlGrid.Resize += new System.EventHandler(this.pnlGrid_Resize);
            // 
            // blActions
            // 
            this.blActions.AutoFill = true;
            this.blActions.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.blActions.EndColor = System.Drawing.SystemColors.ControlLight;
            this.blActions.HighlightColor = System.Drawing.Color.GreenYellow;
            this.blActions.Location = new System.Drawing.Point(3, 111);
            this.blActions.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.blActions.Name = "blActions";
            this.blActions.NoItemsText = null;
            this.blActions.SelectedColor = System.Drawing.Color.GreenYellow;
            this.blActions.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.blActions.Size = new System.Drawing.Size(456, 15);
            this.blActions.SpecialColor = System.Drawing.Color.LightSkyBlue;
            this.blActions.StartColor = System.Drawing.SystemColors.ControlLightLight;
            this.blActions.TabIndex = 6;
            this.blActions.BandRightClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blActions_BandRightClick);
            this.blActions.BandClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blActions_BandClick);
            this.blActions.MouseUp += new System.Windows.Forms.MouseEventHandler(this.blActions_MouseUp);
            // 
            // blStatuses
            // 
            this.blStatuses.AutoFill = true;
            this.blStatuses.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.blStatuses.EndColor = System.Drawing.SystemColors.ControlLight;
            this.blStatuses.HighlightColor = System.Drawing.Color.GreenYellow;
            this.blStatuses.Location = new System.Drawing.Point(3, 93);
            this.blStatuses.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.blStatuses.Name = "blStatuses";
            this.blStatuses.NoItemsText = null;
            this.blStatuses.SelectedColor = System.Drawing.Color.GreenYellow;
            this.blStatuses.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.blStatuses.Size = new System.Drawing.Size(456, 15);
            this.blStatuses.SpecialColor = System.Drawing.Color.LightSkyBlue;
            this.blStatuses.StartColor = System.Drawing.SystemColors.ControlLightLight;
            this.blStatuses.TabIndex = 5;
            this.blStatuses.BandRightClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blYears_BandRightClick);
            this.blStatuses.BandClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blYears_BandClick);
            // 
            // blWeekdays
            // 
            this.blWeekdays.AutoFill = true;
            this.blWeekdays.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.blWeekdays.EndColor = System.Drawing.SystemColors.ControlLight;
            this.blWeekdays.HighlightColor = System.Drawing.Color.GreenYellow;
            this.blWeekdays.Location = new System.Drawing.Point(3, 39);
            this.blWeekdays.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.blWeekdays.Name = "blWeekdays";
            this.blWeekdays.NoItemsText = null;
            this.blWeekdays.SelectedColor = System.Drawing.Color.GreenYellow;
            this.blWeekdays.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.blWeekdays.Size = new System.Drawing.Size(456, 15);
            this.blWeekdays.SpecialColor = System.Drawing.Color.LightSkyBlue;
            this.blWeekdays.StartColor = System.Drawing.SystemColors.ControlLightLight;
            this.blWeekdays.TabIndex = 2;
            this.blWeekdays.BandRightClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blYears_BandRightClick);
            this.blWeekdays.BandClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blYears_BandClick);
            // 
            // blHours
            // 
            this.blHours.AutoFill = true;
            this.blHours.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.blHours.EndColor = System.Drawing.SystemColors.ControlLight;
            this.blHours.HighlightColor = System.Drawing.Color.GreenYellow;
            this.blHours.Location = new System.Drawing.Point(3, 75);
            this.blHours.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.blHours.Name = "blHours";
            this.blHours.NoItemsText = null;
            this.blHours.SelectedColor = System.Drawing.Color.GreenYellow;
            this.blHours.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.blHours.Size = new System.Drawing.Size(456, 15);
            this.blHours.SpecialColor = System.Drawing.Color.LightSkyBlue;
            this.blHours.StartColor = System.Drawing.SystemColors.ControlLightLight;
            this.blHours.TabIndex = 4;
            this.blHours.BandRightClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blYears_BandRightClick);
            this.blHours.BandClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blYears_BandClick);
            // 
            // blDays
            // 
            this.blDays.AutoFill = true;
            this.blDays.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.blDays.EndColor = System.Drawing.SystemColors.ControlLight;
            this.blDays.HighlightColor = System.Drawing.Color.GreenYellow;
            this.blDays.Location = new System.Drawing.Point(3, 57);
            this.blDays.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.blDays.Name = "blDays";
            this.blDays.NoItemsText = null;
            this.blDays.SelectedColor = System.Drawing.Color.GreenYellow;
            this.blDays.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.blDays.Size = new System.Drawing.Size(456, 15);
            this.blDays.SpecialColor = System.Drawing.Color.LightSkyBlue;
            this.blDays.StartColor = System.Drawing.SystemColors.ControlLightLight;
            this.blDays.TabIndex = 3;
            this.blDays.BandRightClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blYears_BandRightClick);
            this.blDays.BandClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blYears_BandClick);
            // 
            // blMonths
            // 
            this.blMonths.AutoFill = true;
            this.blMonths.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.blMonths.EndColor = System.Drawing.SystemColors.ControlLight;
            this.blMonths.HighlightColor = System.Drawing.Color.GreenYellow;
            this.blMonths.Location = new System.Drawing.Point(3, 21);
            this.blMonths.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.blMonths.Name = "blMonths";
            this.blMonths.NoItemsText = null;
            this.blMonths.SelectedColor = System.Drawing.Color.GreenYellow;
            this.blMonths.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.blMonths.Size = new System.Drawing.Size(456, 15);
            this.blMonths.SpecialColor = System.Drawing.Color.LightSkyBlue;
            this.blMonths.StartColor = System.Drawing.SystemColors.ControlLightLight;
            this.blMonths.TabIndex = 1;
            this.blMonths.BandRightClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blYears_BandRightClick);
            this.blMonths.BandClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blYears_BandClick);
            // 
            // blYears
            // 
            this.blYears.AutoFill = true;
            this.blYears.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.blYears.EndColor = System.Drawing.SystemColors.ControlLight;
            this.blYears.HighlightColor = System.Drawing.Color.GreenYellow;
            this.blYears.Location = new System.Drawing.Point(3, 3);
            this.blYears.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.blYears.Name = "blYears";
            this.blYears.NoItemsText = null;
            this.blYears.SelectedColor = System.Drawing.Color.GreenYellow;
            this.blYears.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.blYears.Size = new System.Drawing.Size(456, 15);
            this.blYears.SpecialColor = System.Drawing.Color.LightSkyBlue;
            this.blYears.StartColor = System.Drawing.SystemColors.ControlLightLight;
            this.blYears.TabIndex = 0;
            this.blYears.BandRightClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blYears_BandRightClick);
            this.blYears.BandClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blYears_BandClick);
            // 
            // DataGrid
            // 
            this.DataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.DataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DataGrid.Location = new System.Drawing.Point(3, 132);
            this.DataGrid.Name = "DataGrid";
            this.DataGrid.Size = new System.Drawing.Size(456, 129);
            this.DataGrid.TabIndex = 7;
            this.DataGrid.VirtualMode = true;
            this.DataGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DataGrid_CellBeginEdit);
            this.DataGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DataGrid_CellFormatting);
            this.DataGrid.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGrid_CellMouseEnter);
            this.DataGrid.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGrid_CellMouseLeave);
            this.DataGrid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DataGrid_CellPainting);
            this.DataGrid.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.DataGrid_CellParsing);
            this.DataGrid.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.DataGrid_CellValueNeeded);
            this.DataGrid.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.DataGrid_CellValuePushed);
            this.DataGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGrid_ColumnHeaderMouseClick);
            this.DataGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DataGrid_DataError);
            this.DataGrid.Scroll += new System.Windows.Forms.ScrollEventHandler(this.DataGrid_Scroll);
            this.DataGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataGrid_KeyDown);
            this.DataGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DataGrid_KeyUp);
            this.DataGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DataGrid_MouseUp);
            // 
            // pnlChart
            // 
            this.pnlChart.AllowDrop = true;
            this.pnlChart.Controls.Add(this.DataChart);
            this.pnlChart.Location = new System.Drawing.Point(32, 3);
            this.pnlChart.Name = "pnlChart";
            this.pnlChart.Padding = new System.Windows.Forms.Padding(1);
            this.pnlChart.Size = new System.Drawing.Size(463, 124);
            this.pnlChart.TabIndex = 2;
            this.pnlChart.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlGrid_DragDrop);
            this.pnlChart.DragOver += new System.Windows.Forms.DragEventHandler(this.pnlGrid_DragOver);
            this.pnlChart.Resize += new System.EventHandler(this.pnlChart_Resize);
            // 
            // DataChart
            // 
            this.DataChart.Location = new System.Drawing.Point(3, 3);
            this.DataChart.Name = "DataChart";
            this.DataChart.Size = new System.Drawing.Size(456, 118);
            this.DataChart.TabIndex = 0;
            this.DataChart.Zoomed += new System.EventHandler(this.DataChart_Zoomed);
            this.DataChart.UndoneZoom += new System.EventHandler(this.DataChart_Zoomed);
            this.DataChart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataChart_KeyDown);
            this.DataChart.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DataChart_KeyUp);
            this.DataChart.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.DataChart_MouseDoubleClick);
            this.DataChart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DataChart_MouseDown);
            this.DataChart.MouseLeave += new System.EventHandler(this.DataChart_MouseLeave);
            this.DataChart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DataChart_MouseMove);
            this.DataChart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DataChart_MouseUp);
            this.DataChart.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.DataChart_MouseWheel);
            // 
            // pnlBase
            // 
            this.pnlBase.Controls.Add(this.DkPane1);
            this.pnlBase.Location = new System.Drawing.Point(1, 1);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new System.Drawing.Size(30, 30);
            this.pnlBase.TabIndex = 1;
            // 
            // SeriesDataChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlChart);
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlBase);
            this.Name = "SeriesDataChart";
            this.Size = new System.Drawing.Size(500, 400);
            this.Load += new System.EventHandler(this.SeriesDataChart_Load);
            this.Resize += new System.EventHandler(this.SeriesDataChart_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGrid)).EndInit();
            this.pnlChart.ResumeLayout(false);
            this.pnlBase.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Members

        private void SelectRange() {
            if (ReportMode) {
                return;
            }

            ObteTo.Gdm.Base.RangeUri range = new ObteTo.Gdm.Base.RangeUri(this._Range.GetOriginalUri());

            if (!this._HasTimeZone) {
                range.TimeZone = null;
            }

            if (this.Dialogs.ShowSelectRange(range.GetOriginalUri()) != System.Windows.Forms.DialogResult.OK) {
                return;
            }

            range = this.Dialogs.SelRangeUri;
            this._HasTimeZone = range.HasTimeZone;
            this.SetRange(range);
            this.RaiseRangeChanged(this, System.EventArgs.Empty);
        }

        private void ExecuteFormula() {
            ColumnInfo column = this.GetHitColumn();

            if (column == null || (!column.CanExecute && column.ResultType != ObteTo.Gdm.Base.DataResultType.Formula)) {
                return;
            }

            if (((column.ResultType == ObteTo.Gdm.Base.DataResultType.Formula) ? this.Tools.ShowFormulaEditor(column.Properties.GetValue("Source")) : this.Tools.ShowFormulaEditor(column.Uri, "Abs")) != System.Windows.Forms.DialogResult.OK) {
                return;
            }

            if (column.ResultType == ObteTo.Gdm.Base.DataResultType.Formula) {
                ObteTo.Gdm.WaitCursor.Show();

                string formula = this.Tools.SelFormula;
                string uri = ObteTo.Gdm.API.ModelUri.GetUri("{FORMULA}", Ixbetia.WinAGL.WinGlobals.ComputeHashToStr(formula).Replace("-", string.Empty));

                if (this.IsUriLoaded(uri)) {
                    return;
                }

                ObteTo.DataLibrary.NormeZa normeZa = this.API.GetNormeZaForFormula(formula, this._Range.GetUri());

                if (normeZa != null && normeZa.ResultType == ObteTo.Gdm.Base.DataResultType.Formula) {
                    if (normeZa.BaseType == ObteTo.Gdm.Base.BaseType.Numeric || normeZa.BaseType == ObteTo.Gdm.Base.BaseType.Numeric) {
                        normeZa.Properties.SetValue("ModelUri", uri);
                        normeZa.Properties.SetValue("Source", formula);
                        normeZa.Properties.SetValue(nameof(ObteTo.DataLibrary.NormeZa.ResultType), System.Convert.ToString(System.Convert.ToInt32(ObteTo.Gdm.Base.DataResultType.Formula)));

                        this.RefreshColumn(column, normeZa);
                        return;
                    }
                }

                if (this.API.HasException) {
                    Ixbetia.WinACL.TaskDialog.Show("Formula Execution", ResModule.LoadResString(216), this.API.Exception);
                }
            }
            else if (column.CanExecute) {
                this.AddFormula(this.Tools.SelFormula);
            }
        }

        private void ShowConversions() {
            ColumnInfo column = this.GetHitColumn();

            if (column == null || (!column.CanConvert && column.ResultType != ObteTo.Gdm.Base.DataResultType.Conversion)) {
                return;
            }

            if (this.Tools.ShowConversions(column.Properties) != System.Windows.Forms.DialogResult.OK) {
                return;
            }

            using (new ObteTo.Gdm.WaitCursor()) {
                string uri = this.Tools.SelConversionUri.GetUri();

                if (this.IsUriLoaded(uri)) {
                    return;
                }

                ObteTo.DataLibrary.NormeZa normeZa = this.API.GetNormeZa(uri, this._Range.GetUri());

                if (normeZa != null && (normeZa.ResultType == ObteTo.Gdm.Base.DataResultType.Conversion || normeZa.ResultType == ObteTo.Gdm.Base.DataResultType.Transformed)) {
                    if (normeZa.ResultType == ObteTo.Gdm.Base.DataResultType.Transformed) {
                        normeZa.Properties.SetValue(nameof(ObteTo.DataLibrary.NormeZa.ResultType), System.Convert.ToString(System.Convert.ToInt32(ObteTo.Gdm.Base.DataResultType.Conversion)));
                    }

                    if (column.ResultType == ObteTo.Gdm.Base.DataResultType.Conversion) {
                        this.RefreshColumn(column, normeZa);
                    }
                    else if (column.CanConvert) {
                        normeZa.Properties.SetValue(nameof(ObteTo.DataLibrary.NormeZa.ResultType), System.Convert.ToString(System.Convert.ToInt32(ObteTo.Gdm.Base.DataResultType.Conversion)));
                        this.AddDataChart(new ObteTo.DataLibrary.NormeZas(new ObteTo.DataLibrary.NormeZa[] { normeZa }));
                    }
                }
                else {
                    if (this.API.HasException) {
                        Ixbetia.WinACL.TaskDialog.Show("Conversions", ResModule.LoadResString(214), this.API.Exception.GetFormattedMessage());
                    }
                }
            }
        }

        private void ShowProperties() {
            ColumnInfo column = this.GetHitColumn();

            if (column != null) {
                this.Tools.ShowProperties(column.Properties);
            }
        }

        private void ShowCorrections() {
            ObteTo.DataLibrary.NormeZas normeZas = new ObteTo.DataLibrary.NormeZas();

            for (int i = 1; i < this._ColumnList.Count; i++) {
                normeZas.Add(((SeriesDataChart.ColumnInfo) this._ColumnList[i]).GetNormeZa());
            }

            this.Data.ShowCorrections(normeZas);
        }

        private void Export() {
            ObteTo.DataLibrary.NormeZas normeZas = new ObteTo.DataLibrary.NormeZas();
            ColumnInfo column = this.GetHitColumn();

            if (column != null) {
                normeZas.Add(column.GetNormeZa());
            }
            else {
                for (int i = 1; i < this._ColumnList.Count; i++) {
                    normeZas.Add(((SeriesDataChart.ColumnInfo) this._ColumnList[i]).GetNormeZa());
                }
            }

            this.Transforms.ShowExportToFile(new ObteTo.Gdm.Transforms.ReportTask(normeZas, ObteTo.Gdm.Transforms.ReportFormat.Csv));
        }

        private void Save() {
            ColumnInfo column = this.GetHitColumn();

            if (column != null) {
                this.Save(column);
            }
            else {
                this.SaveAll();
            }
        }

        private bool Save(ColumnInfo column) {
            if (column == null) {
                return false;
            }

            DataChartsExt.SaveDialogCallback saveCallback = new DataChartsExt.SaveDialogCallback(this.IdeApp);
            string reason = null;

            if (column.ValuesChanged && saveCallback.ShowSaveReason(column.Uri, ref reason, false, this) == ObteTo.Gdm.Base.TriState.Default) {
                return false;
            }

            if (!saveCallback.SaveData(column, reason, ObteTo.Gdm.Base.MenuCmdFlag.NoPrompt)) {
                return false;
            }

            this.Changed = this.HasChanged();
            return true;
        }

        private void SaveAll() {
            if (!this.Changed) {
                return;
            }

            DataChartsExt.SaveDialogCallback saveCallback = new DataChartsExt.SaveDialogCallback(this.IdeApp);
            var saveHandled = ObteTo.Gdm.Base.TriState.Default - 1;
            var columnList = new System.Collections.Generic.List<ColumnInfo>();
            string reason = null;

            for (int i = 1; i < this._ColumnList.Count; i++) {
                ColumnInfo column = (SeriesDataChart.ColumnInfo) this._ColumnList[i];

                if (column.Changed) {
                    columnList.Add(column);
                }
            }

            if (!ObteTo.Gdm.Settings.SettingsManager.GetValueAsBoolean("ShowSaveConfirmDialog", false) &&
                columnList.Count > 1 && Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(209), Ixbetia.WinACL.TaskDialogIcon.Question, Ixbetia.WinACL.TaskDialogButton.No | Ixbetia.WinACL.TaskDialogButton.Yes) == Ixbetia.WinACL.TaskDialogButton.No) {
                return;
            }

            for (int i = 0; i < columnList.Count; i++) {
                ColumnInfo column = columnList[i];
                ObteTo.Gdm.Base.MenuCmdFlag cmdFlags = ObteTo.Gdm.Base.MenuCmdFlag.NoPrompt;

                if (column.ValuesChanged && saveHandled != ObteTo.Gdm.Base.TriState.Default) {
                    saveHandled = saveCallback.ShowSaveReason(column.Uri, ref reason, (i < columnList.Count - 1) ? true : false, this);

                    if (saveHandled == ObteTo.Gdm.Base.TriState.Default) {
                        break;
                    }
                }

                if (i < columnList.Count - 1) {
                    cmdFlags |= ObteTo.Gdm.Base.MenuCmdFlag.IdeUser;
                }

                if (!saveCallback.SaveData(column, reason, cmdFlags)) {
                    break;
                }
            }

            this.Changed = this.HasChanged();
        }

        #endregion
    }
}
