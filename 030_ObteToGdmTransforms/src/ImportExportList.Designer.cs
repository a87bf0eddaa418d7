namespace ObteTo.Gdm.Transforms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Linq;
    using Base;
    using Core;
    using Resources;

    class ImportExportList : UserControl
    {
        #region Private Variables

        // APIs objects.
        private List<EventHandler> e_ItemDoubleClick = null;
        private List<EventHandler> e_SelectionChanged = null;

        // Private variables.
        private readonly List<ItemInfo> _Formats = new List<ItemInfo>(10);

        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.DataGridView dgFormats;

        #endregion

        #region Constructor, Destructor

        public ImportExportList()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgFormats = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgFormats)).BeginInit();
            this.SuspendLayout();
            // 
            // dgFormats
            // 
            this.dgFormats.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgFormats.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgFormats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgFormats.Location = new System.Drawing.Point(0, 0);
            this.dgFormats.Name = "dgFormats";
            this.dgFormats.ReadOnly = true;
            this.dgFormats.Size = new System.Drawing.Size(500, 350);
            this.dgFormats.TabIndex = 4;
            this.dgFormats.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgFormats_CellDoubleClick);
            this.dgFormats.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgFormats_CellPainting);
            this.dgFormats.SelectionChanged += new System.EventHandler(this.dgFormats_SelectionChanged);
            // 
            // ImportExportList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgFormats);
            this.Name = "ImportExportList";
            this.Size = new System.Drawing.Size(500, 350);
            this.Load += new System.EventHandler(this.ImportExportList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgFormats)).EndInit();
            this.ResumeLayout(false);
        }

        #region Displaying & Selecting Formats

        /// <summary>
        /// Displays formats.
        /// </summary>
        /// <param name="formats">Collection of formats.</param>
        /// <param name="action">Sets whether to export or to import.</param>
        public void ShowFormats(IEnumerable<TransformFormat> formats, TaskAction action)
        {
            this.ClearAll();
            this._Formats.AddRange(ImportExportFormatHandler.GetHandlers(action).Where(
                p => formats.Contains(p.Format)).Select(
                p => new ItemInfo(p.Format, p.Name, (p.Icon ?? GlobalResources.LoadGlbResIcon(974)).ToImage(ImageSize.Image32x32), action + " " + p.Description)));
            this.AddJobs(action);
            this.dgFormats.RowCount = this._Formats.Count;
            this.dgFormats.Invalidate();
        }

        /// <summary>
        /// Displays formats.
        /// </summary>
        /// <param name="action">Sets whether to export or to import.</param>
        public void ShowFormats(TaskAction action)
        {
            this.ClearAll();
            this._Formats.AddRange(ImportExportFormatHandler.GetHandlers(action).Select(
                p => new ItemInfo(p.Format, p.Name, (p.Icon ?? GlobalResources.LoadGlbResIcon(974)).ToImage(ImageSize.Image32x32), action + " " + p.Description)));
            this.AddJobs(action);
            this.dgFormats.RowCount = this._Formats.Count;
            this.dgFormats.Invalidate();
        }

        /// <summary>
        /// Adds jobs
        /// </summary>
        /// <param name="action">Action</param>
        private void AddJobs(TaskAction action)
        {
            if (action == TaskAction.Export)
            {
                this._Formats.Add(new ItemInfo(TransformFormat.None, "Open Export Job", GlobalResources.LoadGlbResIcon(531).ToImage(ImageSize.Image32x32), ResModule.LoadResString(156)));
            }
            else if (action == TaskAction.Import)
            {
                this._Formats.Add(new ItemInfo(TransformFormat.None, "Open Import Job", GlobalResources.LoadGlbResIcon(532).ToImage(ImageSize.Image32x32), ResModule.LoadResString(179)));
            }
        }

        /// <summary>
        /// Holds whether it has selection.
        /// </summary>
        public bool IsSelected { get { return this.dgFormats.SelectedRows.Count == 1; } }

        /// <summary>
        /// Gets and sets selected items.
        /// </summary>
        public TransformFormat SelectedItem
        {
            get
            {
                return !this.IsSelected ? TransformFormat.None : this._Formats[this.dgFormats.SelectedRows[0].Index].Format;
            }
            set
            {
                int i = this._Formats.IndexOf(this._Formats.FirstOrDefault(p => p.Format == value));
                if (i <= -1)
                    return;

                this.dgFormats.Rows[i].Selected = true;
                this.dgFormats.EnsureRowVisible(i);
            }
        }


        /// <summary>
        /// Clears all lists.
        /// </summary>
        private void ClearAll()
        {
            this.dgFormats.RowCount = 0;
            this.dgFormats.Rows.Clear();
            this._Formats.Clear();
        }

        #endregion

        #region Events

        /// <summary>
        /// Holds private event handlers.
        /// </summary>
        public event EventHandler ItemDoubleClick
        {
            add { (this.e_ItemDoubleClick ?? (this.e_ItemDoubleClick = new List<EventHandler>())).Add(value); }
            remove { this.e_ItemDoubleClick?.Remove(value); }
        }

        /// <summary>
        /// Raises public event ItemDoubleClick.
        /// </summary>
        protected internal void RaiseItemDoubleClick(object sender, EventArgs e)
        {
            this.e_ItemDoubleClick?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Holds private event handlers.
        /// </summary>
        public event EventHandler SelectionChanged
        {
            add { (this.e_SelectionChanged ?? (this.e_SelectionChanged = new List<EventHandler>())).Add(value); }
            remove { this.e_SelectionChanged?.Remove(value); }
        }

        /// <summary>
        /// Raises public event SelectionChanged.
        /// </summary>
        protected internal void RaiseSelectionChanged(object sender, EventArgs e)
        {
            this.e_SelectionChanged?.ForEach(h => h?.Invoke(sender, e));
        }
        #endregion

        #region Child Controls Events

        /// <summary>
        /// Raises event SelectionChanged.
        /// </summary>
        private void dgFormats_SelectionChanged(object sender, EventArgs e)
        {
            this.RaiseSelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises event ItemDoubleClick.
        /// </summary>
        private void dgFormats_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.RaiseItemDoubleClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Draws items.
        /// </summary>
        private void dgFormats_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            e.PaintBackground(e.ClipBounds, true);
            e.Graphics.DrawImage(this._Formats[e.RowIndex].Image, e.CellBounds.Left + 3, e.CellBounds.Top + 2);
            TextRenderer.DrawText(e.Graphics, this._Formats[e.RowIndex].Name, e.CellStyle.Font,
                new Point(e.CellBounds.Left + 38, e.CellBounds.Top + 5), SystemColors.WindowText);
            Rectangle r = new Rectangle(new Point(e.CellBounds.Left + 38, e.CellBounds.Top + e.CellStyle.Font.Height + 5),
                new Size(e.CellBounds.Width - (e.CellBounds.Left + 38), e.CellStyle.Font.Height + 5));
            TextRenderer.DrawText(e.Graphics, this._Formats[e.RowIndex].Description, e.CellStyle.Font, r,
                ControlPaint.Light(SystemColors.WindowText), TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.WordEllipsis);
            e.Handled = true;
        }
        #endregion

        #region Events (Form Events)

        /// <summary>
        /// Raises event Load.
        /// </summary>
        private void ImportExportList_Load(object sender, EventArgs e)
        {
            this.SuspendLayout();

            // Apply settings.
            Settings.SettingsManager.ApplyTheme(this);

            // Data Grid View.
            dgFormats.SetOptimizedDoubleBuffer(true);
            dgFormats.StandardTab = true;
            dgFormats.AllowDrop = false;
            dgFormats.AllowUserToAddRows = false;
            dgFormats.AllowUserToDeleteRows = false;
            dgFormats.AllowUserToOrderColumns = false;
            dgFormats.AllowUserToResizeColumns = false;
            dgFormats.AllowUserToResizeRows = false;
            dgFormats.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgFormats.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            dgFormats.BorderStyle = BorderStyle.Fixed3D;
            dgFormats.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dgFormats.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgFormats.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgFormats.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgFormats.MultiSelect = false;
            dgFormats.RowHeadersVisible = false;
            dgFormats.ColumnHeadersVisible = false;
            dgFormats.RowTemplate.Height = 40;
            dgFormats.ReadOnly = true;
            dgFormats.VirtualMode = false;

            this.ResumeLayout();

            // Columns
            dgFormats.Columns.Clear();
            dgFormats.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Name" });
            dgFormats.RowCount = this._Formats.Count;

        }
        #endregion

        #region Embedded type ItemInfo
        /// <summary>
        /// Types can be imported.
        /// </summary>
        private class ItemInfo
        {
            private readonly TransformFormat _Format;
            private readonly string _Name;
            private readonly Image _Image;
            private readonly string _Description;

            public TransformFormat Format { get { return this._Format; } }
            public string Name { get { return this._Name; } }
            public string Description { get { return this._Description; } }
            public Image Image { get { return this._Image; } }

            public ItemInfo(TransformFormat format, string name, Image image, string description)
            {
                this._Format = format;
                this._Name = name;
                this._Image = image;
                this._Description = description;
            }

        }
        #endregion
    }
}
