namespace ObteTo.Gdm.Transforms
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using XtremePropertyGrid;
    using Base;
    using Core;
    using Dialogs;

    class ImportExportParams : UserControl
    {
        #region Private Variables

        private TransformManager _Manager = null;

        private System.ComponentModel.IContainer components;
        private AxXtremePropertyGrid.AxPropertyGrid pgCtl;
        #endregion

        #region Constructor, Destructor

        public ImportExportParams()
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportExportParams));
            this.pgCtl = new AxXtremePropertyGrid.AxPropertyGrid();
            ((System.ComponentModel.ISupportInitialize)(this.pgCtl)).BeginInit();
            this.SuspendLayout();
            // 
            // pgCtl
            // 
            this.pgCtl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgCtl.Location = new System.Drawing.Point(0, 0);
            this.pgCtl.Name = "pgCtl";
            this.pgCtl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("pgCtl.OcxState")));
            this.pgCtl.Size = new System.Drawing.Size(290, 226);
            this.pgCtl.TabIndex = 1;
            this.pgCtl.ValueChanged += new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEventHandler(this.pgCtl_ValueChanged);
            this.pgCtl.InplaceButtonDown += new AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEventHandler(this.pgCtl_InplaceButtonDown);
            // 
            // ImportExportParams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pgCtl);
            this.Name = "ImportExportParams";
            this.Size = new System.Drawing.Size(290, 226);
            this.Load += new System.EventHandler(this.ImportExportParams_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pgCtl)).EndInit();
            this.ResumeLayout(false);
        }

        #region Initialize & Updating

        private void pgCtl_InplaceButtonDown(object sender, AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e)
        {
            if (e.button.Id != 1404)
                return;
            if (((CommonDialogs)this._Manager.Dialogs).ShowSelectRange(e.button.Item.Value as string, RangePickerOption.None, null) != DialogResult.OK)
                return;
            e.button.Item.Value = ((CommonDialogs)this._Manager.Dialogs).SelRangeUri.GetOriginalUri();
            ((PropertyItem)(object)e.button.Item.Tag).Value = ((CommonDialogs)this._Manager.Dialogs).SelRangeUri.GetOriginalUri();
        }

        /// <summary>
        /// Raises event ValueChanged.
        /// </summary>
        private void pgCtl_ValueChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
        {
            PropertyItem p = (PropertyItem)(object)e.item.Tag;
            switch (p.Type)
            {
                case BaseType.Boolean:
                    p.ValueAsBoolean = CoreGlobals.ParseBoolean(e.item.Value, false);
                    break;
                // Integer and double are one numeric base type in 013, so the double branch below
                // takes both.
                //case BaseType.Integer:
                //    p.ValueAsInteger = CoreGlobals.ParseInteger(e.item.Value, 0);
                //    break;
                case BaseType.Numeric:
                    p.ValueAsDouble = CoreGlobals.ParseDouble(e.item.Value, 0);
                    break;
                case BaseType.DateTime:
                    p.ValueAsDateTime = CoreGlobals.ParseDateTime(e.item.Value, new DateTime());
                    break;
                default:
                    p.Value = e.item.Value as string;
                    break;
            }
        }

        /// <summary>
        /// Sets the transform manager.
        /// </summary>
        public void Initialize(TransformManager manager)
        {
            this._Manager = manager;
        }

        /// <summary>
        /// Initializes property items.
        /// </summary>
        public void InitializeParameters(PropertyItems parameters)
        {
            this.pgCtl.Categories.Clear();
            PropertyGridItem cat = this.pgCtl.AddCategory("Parameters");
            cat.Expandable = false;
            cat.Expanded = true;

            if (parameters is null)
            {
                PropertyGridItem p = cat.AddChildItem(PropertyItemType.PropertyItemString, ResModule.LoadResString(115), Type.Missing);
                p.ReadOnly = true;
                this.pgCtl.SplitterPos = 1;
                return;
            }

            this.pgCtl.SplitterPos = 0.4;
            foreach (PropertyItem item in parameters.Where(item => BaseExtensions.IsPrimitive(item.Type)))
            {
                PropertyGridItem p;
                switch (item.Type)
                {
                    case BaseType.Boolean:
                        p = cat.AddChildItem(PropertyItemType.PropertyItemBool, item.Name, item.ValueAsBoolean);
                        break;
                    //case BaseType.Integer:
                    //    p = cat.AddChildItem(PropertyItemType.PropertyItemNumber, item.Name, item.ValueAsInteger);
                    //    break;
                    case BaseType.Numeric:
                        p = cat.AddChildItem(PropertyItemType.PropertyItemDouble, item.Name, item.ValueAsDouble);
                        break;
                    case BaseType.DateTime:
                        p = cat.AddChildItem(PropertyItemType.PropertyItemDate, item.Name, item.ValueAsDateTime);
                        break;
                    case BaseType.Range:
                        p = cat.AddChildItem(PropertyItemType.PropertyItemString, item.Name, item.Value);
                        p.AddInplaceButton(1404).IconIndex = 1778;
                        break;
                    default:
                        p = cat.AddChildItem(PropertyItemType.PropertyItemString, item.Name, item.Value);
                        break;
                }
                p.Tooltip = item.Tag as string;
                p.Tag = item;
            }
        }
        #endregion

        #region Events (Form Events)

        /// <summary>
        /// Raises event Load.
        /// </summary>
        private void ImportExportParams_Load(object sender, EventArgs e)
        {
            this.SuspendLayout();

            // Apply settings.
            Settings.SettingsManager.ApplyTheme(this);

            Resources.GlobalResources.AddGlbResImages(this.pgCtl.Icons, new List<int>
                {   1778,
                    1779}, ImageSize.Image16x16);
            
            this.ResumeLayout();

            this.pgCtl.SplitterPos = 0.4;
            this.pgCtl.NavigateItems = true;
            this.pgCtl.HelpVisible = false;
        }
        #endregion
    }
}
