/*
 * Shows the properties of one data object in a dialog. On Shown, InitializeProperties takes a
 * DataProperties set from the object and ShowProperties fills the General list with grouped
 * name/value rows. The Properties and Data tabs load only the first time they are selected, and
 * each page's Tag marks it as loaded. ShowProperties sets _Uri, _BaseType and _ResultType, and the
 * tab handler later reads them, so it relies on Shown having run first. On Load, the Data tab is
 * removed unless the object is CurveData, which lets the Data-tab code cast _Data to CurveData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Extensibility
{
    internal class frmProperties : Form
    {
        /// <summary>
        /// Supplies the API calls, the dialogs and the template lookups used by the handlers below.
        /// </summary>
        private readonly ToolsManager _MngRef;
        /// <summary>
        /// The object passed in by the caller. The process-log button and the Data tab cast it to
        /// CurveData, and they can only be reached when that tab was kept on Load.
        /// </summary>
        private readonly Object _Data;

        /// <summary>
        /// Built by ShowProperties from the "ModelUri" property. Later read for URI parameters and
        /// by the lazy load of the Properties tab.
        /// </summary>
        private ModelUri _Uri;
        private BaseType _BaseType;
        private DataResultType _ResultType;
        /// <summary>
        /// Starts as an empty instance, so the process-log Contains check and the fallback in
        /// InitializeProperties have an object to work with. It is replaced when a recognised
        /// object is shown.
        /// </summary>
        private DataProperties _Properties = new DataProperties();

        private System.ComponentModel.IContainer components;
        internal ColumnHeader lvcItemName;
        internal ColumnHeader lvcItemValue;
        internal ColumnHeader lvcPropName;
        internal ColumnHeader lvcPropValue;
        internal TabPage tpGeneral;
        internal TabPage tpProperties;
        internal TabControl tbPages;
        internal ListView lvGeneral;
        internal ListView lvProperties;
        internal Button btnOK;
        internal TabPage tpData;
        internal DataGridView DataGrid;
        internal Button btnProcessLog;
        internal Button btnExport;

        /// <summary>
        /// Only stores the references. Nothing is read from the data until the form is shown.
        /// </summary>
        public frmProperties(ToolsManager manager, Object data)
        {
            InitializeComponent();

            _MngRef = manager;
            _Data = data;
        }

        private void btnOK_Click(Object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The converted log is cached in btnProcessLog.Tag, so only the first click builds it. A
        /// "ProcessLog" property is used when present, and the API is asked for the curve's log
        /// only when it is missing.
        /// </summary>
        private void btnProcessLog_Click(Object sender, EventArgs e)
        {
            WaitCursor.Show();

            if (btnProcessLog.Tag == null)
            {
                btnProcessLog.Tag = ErrorListView.GetProcessLog(_Properties.Contains("ProcessLog") ?
                    _Properties.GetValue("ProcessLog") : _MngRef.API.GetCurveProcessLog(((CurveData)_Data).ModelUri));
            }

            // The dialog title is set just for this call and reset to null afterwards, so later
            // dialogs from the same manager do not inherit it.
            _MngRef.Dialogs.Title = "Process Log - " + UriBase.GetUri(((CurveData)_Data).ModelUri);
            _MngRef.Dialogs.ShowErrorList((ErrorListView.ErrorItem[])btnProcessLog.Tag);
            _MngRef.Dialogs.Title = null;
        }

        private void btnExport_Click(Object sender, EventArgs e)
        {
            WaitCursor.Show();
            // Exports the table that the Data tab bound to the grid when that tab was first
            // opened.
            _MngRef.Dialogs.ShowExportToFile(DataGrid.DataSource as DataTable);
        }

        /// <summary>
        /// Initializes the list view with data item properties.
        /// </summary>
        private void InitializeProperties(Object obj)
        {
            // With no object, the General list keeps only its designer groups and shows no rows.
            if (obj == null) return;

            using (new WaitCursor())
            {
                // Repainting stays suspended while the rows are added. Each BeginUpdate is paired
                // with the EndUpdate calls below.
                lvGeneral.BeginUpdate();
                lvProperties.BeginUpdate();

                // Retrieve properties from the data object
                DataProperties properties = obj is DataProperties datProperties ? datProperties :
                    obj is NormeZa normeZa ? normeZa.Properties :
                    obj is CurveData curveData ? curveData.Properties :
                    obj is MatrixData matrixData ? matrixData.Properties :
                    obj is AggregatedCurveData aggregatedCurveData ? aggregatedCurveData.Properties :
                    obj is StructuredSeries structuredSeries ? structuredSeries.Properties : _Properties;

                // Show properties
                _Properties = properties;

                // If the object matches none of the listed types, _Properties keeps its previous
                // value, which is the empty instance on the first call.
                ShowProperties();

                lvProperties.EndUpdate();
                lvGeneral.EndUpdate();
            }
        }

        private void ShowProperties()
        {
            // A recognised object whose Properties is null leaves every list empty.
            if (_Properties == null) return;

            _BaseType = (BaseType)_Properties.GetValueAsInteger("BaseType");
            _ResultType = (DataResultType)_Properties.GetValueAsInteger("ResultType");

            // Conversion parameters and curve/matrix names below come from this URI rather than
            // from property values.
            _Uri = new ModelUri(_Properties.GetValue("ModelUri"));

            // AddItem drops blank values by default, so missing keys simply produce no row.
            AddItem("General", "Uri", _Uri.GetUri());
            AddItem("General", "Result type", _ResultType.ToString());
            if (_Properties.HasValue("Permissions"))
            {
                AddItem("General", "Permission", ((Permission)_Properties.GetValueAsInteger("Permissions")).GetPermissionText());
            }
            AddItem("General", "Range", _Properties.GetValue("RangeUri"));
            AddItem("General", "Full range", _Properties.GetValue("FullRangeUri"));

            // Conversion results take most of their settings from URI parameters. Only the forward
            // FX rule is read from the properties.
            if (_ResultType == DataResultType.Conversion)
            {
                AddItem("Conversion", "Currency provider", _Uri.GetParameter("CurrencyProvider"));
                AddItem("Conversion", "Alternate provider", _Uri.GetParameter("AlternateProvider"));
                AddItem("Conversion", "Currency", _Uri.GetParameter("Currency"));
                AddItem("Conversion", "Period code", _Uri.GetParameter("PeriodCode"));
                AddItem("Conversion", "Unit", _Uri.GetParameter("Unit"));
                AddItem("Conversion", "Precision", _Uri.GetParameter("Precision"));
                AddItem("Conversion", "Forward FX rule", _Properties.GetValue("ForwardFXRule"));
            }

            // Model and version sections appear only for a versioned or dated URI. Otherwise a
            // formula result gets just its source text.
            if (_Uri.HasVersion || _Uri.HasOnDate)
            {
                AddItem("Model", "Name", _Properties.GetValue("ModelName"));
                // Only fragment 0 of the alias URI is shown.
                AddItem("Model", "Alias", UriBase.GetFragment(_Properties.GetValue("AliasUri"), 0));
                AddItem("Model", "Template", _MngRef.Types.Templates.GetDisplayName(_Properties.GetValue("TemplateUri")));
                // Passing false keeps the Description row even when the value is blank.
                AddItem("Model", "Description", _Properties.GetValue("ModelDescription"), false);

                // Each case adds a section named after the base type plus a Version section,
                // reading the same property keys. The default branch covers Profile and any other
                // type, and it has no date row.
                switch (_BaseType)
                {
                    case BaseType.Curve:
                        AddItem("Curve", "Name", _Uri.Curve);
                        AddItem("Curve", "Date", _Uri.CurveDate);
                        AddItem("Curve", "Type", _BaseType.ToString());
                        AddItem("Curve", "Status", ((VersionStatus)_Properties.GetValueAsInteger("Status")).GetStatusText());
                        AddItem("Curve", "Currency", _Properties.GetValue("Currency"));
                        AddItem("Curve", "Currency provider", _Properties.GetValue("CurrencyProvider"));
                        AddItem("Curve", "Unit", _Properties.GetValue("Unit"));
                        AddItem("Curve", "Holiday calendar", _Properties.GetValue("holcal"));
                        AddItem("Curve", "Rollover calendar", _Properties.GetValue("rollcal"));
                        AddItem("Curve", "Workflow", _Properties.GetValue("Workflow"));
                        AddItem("Curve", "Time zone", _Properties.GetValue("TimeZone"));

                        AddItem("Version", "Name", _Uri.CurveVersion);
                        AddItem("Version", "Accessor", BaseGlobals.GetAccessorType(_Properties.GetValue("AccessClass")).ToString());
                        AddItem("Version", "Resource", _Properties.GetValue("Resource"));
                        AddItem("Version", "Source", _Properties.GetValue("Source"));
                        break;
                    case BaseType.Matrix:
                        AddItem("Matrix", "Name", _Uri.Matrix);
                        AddItem("Matrix", "Date", _Uri.MatrixDate);
                        AddItem("Matrix", "Type", _BaseType.ToString());
                        AddItem("Matrix", "Currency", _Properties.GetValue("Currency"));
                        AddItem("Matrix", "Currency provider", _Properties.GetValue("CurrencyProvider"));
                        AddItem("Matrix", "Unit", _Properties.GetValue("Unit"));
                        AddItem("Matrix", "Holiday calendar", _Properties.GetValue("holcal"));
                        AddItem("Matrix", "Time zone", _Properties.GetValue("TimeZone"));

                        AddItem("Version", "Name", _Uri.MatrixVersion);
                        AddItem("Version", "Accessor", BaseGlobals.GetAccessorType(_Properties.GetValue("AccessClass")).ToString());
                        AddItem("Version", "Resource", _Properties.GetValue("Resource"));
                        AddItem("Version", "Source", _Properties.GetValue("Source"));
                        break;
                    case BaseType.Option:
                        AddItem("Option", "Name", _Uri.Option);
                        AddItem("Option", "Date", _Uri.OptionDate);
                        AddItem("Option", "Type", _BaseType.ToString());
                        AddItem("Option", "Currency", _Properties.GetValue("Currency"));
                        AddItem("Option", "Currency provider", _Properties.GetValue("CurrencyProvider"));
                        AddItem("Option", "Unit", _Properties.GetValue("Unit"));
                        AddItem("Option", "Holiday calendar", _Properties.GetValue("holcal"));
                        AddItem("Option", "Time zone", _Properties.GetValue("TimeZone"));

                        AddItem("Version", "Name", _Uri.MatrixVersion);
                        AddItem("Version", "Accessor", BaseGlobals.GetAccessorType(_Properties.GetValue("AccessClass")).ToString());
                        AddItem("Version", "Resource", _Properties.GetValue("Resource"));
                        AddItem("Version", "Source", _Properties.GetValue("Source"));
                        break;
                    case BaseType.Structure:
                        AddItem("Structure", "Name", _Uri.Structure);
                        AddItem("Structure", "Date", _Uri.StructureDate);
                        AddItem("Structure", "Type", _BaseType.ToString());
                        AddItem("Structure", "Currency", _Properties.GetValue("Currency"));
                        AddItem("Structure", "Currency provider", _Properties.GetValue("CurrencyProvider"));
                        AddItem("Structure", "Unit", _Properties.GetValue("Unit"));
                        AddItem("Structure", "Holiday calendar", _Properties.GetValue("holcal"));
                        AddItem("Structure", "Time zone", _Properties.GetValue("TimeZone"));

                        AddItem("Version", "Name", _Uri.MatrixVersion);
                        AddItem("Version", "Accessor", BaseGlobals.GetAccessorType(_Properties.GetValue("AccessClass")).ToString());
                        AddItem("Version", "Resource", _Properties.GetValue("Resource"));
                        AddItem("Version", "Source", _Properties.GetValue("Source"));
                        break;
                    default: // Profile:
                        AddItem("Profile", "Name", _Uri.Profile);
                        AddItem("Profile", "Type", _BaseType.ToString());
                        AddItem("Profile", "Currency", _Properties.GetValue("Currency"));
                        AddItem("Profile", "Currency provider", _Properties.GetValue("CurrencyProvider"));
                        AddItem("Profile", "Unit", _Properties.GetValue("Unit"));
                        AddItem("Profile", "Time zone", _Properties.GetValue("TimeZone"));

                        AddItem("Version", "Name", _Uri.Version);
                        AddItem("Version", "Accessor", BaseGlobals.GetAccessorType(_Properties.GetValue("AccessClass")).ToString());
                        AddItem("Version", "Resource", _Properties.GetValue("Resource"));
                        AddItem("Version", "Source", _Properties.GetValue("Source"));
                        break;
                }

                // These rows go after the switch, so they land at the end of the Version group
                // whichever case ran.
                AddItem("Version", "Modified by", _Properties.GetValue("ModifiedBy"));
                AddItem("Version", "Modified on", _Properties.GetValue("ModifiedDate"));
                AddItem("Version", "Modified reason", _Properties.GetValue("ModifiedReason"));
            }
            else if (_ResultType == DataResultType.Formula)
            {
                AddItem("General", "Formula", _Properties.GetValue("Source"));
            }
            
            // Hide properties tab if object is a calculated data
            if (_ResultType == DataResultType.Formula)
            {
                // Removing the page also means its lazy load in tbPages_SelectedIndexChanged can
                // never run for formula results.
                tbPages.TabPages.Remove(tpProperties);
            }
        }

        /// <summary>
        /// The group is found by header, ignoring case, so the designer's "General" group is
        /// reused. Any other header creates a new group on first use, so groups appear in the order
        /// ShowProperties first names them. For example, the first "Conversion" call adds that
        /// group, and the next six calls reuse it. The image key refers to the list set on Load.
        /// </summary>
        private void AddItem(String group, String name, String value, bool skipEmpty = true)
        {
            if (skipEmpty && String.IsNullOrWhiteSpace(value)) return;

            // Create item
            ListViewItem item = new ListViewItem(name, "1730");
            item.SubItems.Add(value);

            // Set the group item belongs to, or a default group if none found
            ListViewGroup grp = lvGeneral.Groups.Cast<ListViewGroup>().FirstOrDefault(vg => String.Compare(vg.Header, group, StringComparison.OrdinalIgnoreCase) == 0);
            if (grp == null)
            {
                grp = new ListViewGroup(group);
                lvGeneral.Groups.Add(grp);
            }
            item.Group = grp;

            lvGeneral.Items.Add(item);
        }

        /// <summary>
        /// Shared by both list views, as wired in InitializeComponent, so it works on the sender
        /// rather than on a fixed list. It reacts only to Ctrl combinations without Alt or Shift.
        /// </summary>
        private void lvGeneral_KeyDown(Object sender, KeyEventArgs e)
        {
            if (!e.Control || e.Alt || e.Shift) return;

            ListView lv = (ListView)sender;
            switch (e.KeyCode)
            {
                case Keys.A: // Ctrl-A (Select all items)
                    foreach (ListViewItem item in lv.Items)
                        item.Selected = true;
                    break;
                case Keys.I: // Ctrl-I (Invert selection)
                    foreach (ListViewItem item in lv.Items)
                        item.Selected = !item.Selected;
                    break;
                case Keys.C: // Ctrl-C (Copy Selected Items)
                    // With one row selected, only its value column is copied, and an empty value
                    // is skipped because Clipboard.SetText rejects empty text. Any other selection
                    // count is copied whole, tab-delimited, by the dialogs helper.
                    if (lv.SelectedItems.Count == 1)
                    {
                        String text = lv.SelectedItems[0].SubItems[1].Text;
                        if (!String.IsNullOrEmpty(text)) Clipboard.SetText(text);
                    }
                    else
                    {
                        _MngRef.Dialogs.CopyToClipboard(lv, DelimiterKind.Tab);
                    }
                    break;
            }
        }

        /// <summary>
        /// Each page loads only on its first selection. Setting Tag to true after the load makes
        /// later selections skip the work.
        /// </summary>
        private void tbPages_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Raise flag for the properties page
            if (tbPages.SelectedTab.Equals(tpProperties) && tpProperties.Tag == null)
            {
                // Lets the newly selected page paint before the blocking load starts.
                Application.DoEvents(); // show control initialized
                using (new WaitCursor())
                {
                    if (ModelUri.IsValidUri(_Uri.GetModelUri()))
                    {
                        ModelPropertyValues pv = _MngRef.API.GetModelProperties(_Uri.GetModelUri());
                        // Properties whose names appear in the template's browsable set go into
                        // the "Main" group, and all others go into "Others".
                        TemplateProperties vp = _MngRef.Types.Templates.GetBrowsableProperties(_MngRef.Types.Templates.FindChild(new TemplateUri(_Properties.GetValue("TemplateUri")).Code));

                        // The designer's "General" and "Range" groups are replaced by the two
                        // groups used here.
                        lvProperties.Groups.Clear();
                        lvProperties.Groups.Add("Main", "Main");
                        lvProperties.Groups.Add("Others", "Others");

                        if (pv != null && pv.Count > 0)
                        {
                            List<ListViewItem> lstItems = new List<ListViewItem>(pv.Count);
                            String dtFormat = GlobalSettings.ShortDateTimeFormat;

                            // Accessor and collection-typed properties are skipped, so the list
                            // holds only scalar values.
                            foreach (var prop in pv.Where(p => !p.Type.IsAccessor() && !p.Type.IsCollection()))
                            {
                                ListViewItem item = new ListViewItem(prop.DisplayName, "1226", vp.Contains(prop.Name) ? lvProperties.Groups["Main"] : lvProperties.Groups["Others"]);
                                switch (prop.Type)
                                {
                                    // Dates use the global short date-time format, and booleans
                                    // and numbers use their own formatters.
                                    case BaseType.DateTime:
                                        item.SubItems.Add(prop.FormatDateTime(dtFormat));
                                        break;
                                    case BaseType.Boolean:
                                        item.SubItems.Add(prop.FormatBoolean());
                                        break;
                                    case BaseType.Numeric:
                                        item.SubItems.Add(prop.FormatDouble());
                                        break;
                                    default:
                                        item.SubItems.Add(Strings.Trim(prop.Value)); // remove trailing line-break
                                        break;
                                }
                                lstItems.Add(item);
                            }

                            // Adding all rows in one call avoids inserting them one by one.
                            lvProperties.Items.AddRange(lstItems.ToArray());
                        }
                    }

                    // The flag is set even when the model URI is invalid, so an invalid URI is not
                    // retried on later selections.
                    tpProperties.Tag = true;
                }
            }
            else if (tbPages.SelectedTab.Equals(tpData) && tpData.Tag == null)
            {
                Application.DoEvents(); // show control initialized
                using (new WaitCursor())
                {
                    // This page exists only for CurveData, since Load removes it otherwise, so the
                    // cast matches the object.
                    DataGrid.DataSource = ((CurveData)_Data).ToDataTable();
                    tpData.Tag = true;
                }
            }
        }

        /// <summary>
        /// The shared cell format is applied first. DateTime values are then replaced by a string:
        /// a value with a time of day uses the short date-time format, and a midnight value shows
        /// only the short date.
        /// </summary>
        private void DataGrid_CellFormatting(Object sender, DataGridViewCellFormattingEventArgs e)
        {
            e.SetCellFormat();
            if (!(e.Value is DateTime)) return;

            DateTime dateTime = (DateTime)e.Value;
            e.Value = dateTime.IsIntraday() ? dateTime.ToString(GlobalSettings.ShortDateTimeFormat) : dateTime.ToString(GlobalSettings.ShortDateFormat);
            e.FormattingApplied = true;
        }

        /// <summary>
        /// Loading waits until the form is visible, and DoEvents lets it paint before the wait
        /// cursor work begins.
        /// </summary>
        private void frmProperties_Shown(Object sender, EventArgs e)
        {
            Application.DoEvents(); // show control initialized
            InitializeProperties(_Data);
        }

        private void frmProperties_Load(Object sender, EventArgs e)
        {
            // The image lists must be assigned before any rows with image keys are added, which
            // happens later, on Shown.
            SuspendLayout();

            SettingsManager.ApplyTheme(this);
            lvGeneral.SmallImageList = ResourceManager.SmallImageList;
            lvProperties.SmallImageList = ResourceManager.SmallImageList;
            DataGrid.SetOptimizedDoubleBuffer(true);

            // The Data tab and its buttons are kept only for curve data. The button images are
            // loaded only in that case.
            if (_Data is CurveData) // Model type grids
            {
                btnExport.Image = GlobalResources.LoadGlbResImage(558, ImageSize._16);
                btnProcessLog.Image = GlobalResources.LoadGlbResImage(1910, ImageSize._16);
            }
            else
            {
                tbPages.TabPages.Remove(tpData);
            }

            // Restore dialog size and location
            SettingsManager.RestoreState(this);
            ResumeLayout();
        }

        private void frmProperties_FormClosed(Object sender, FormClosedEventArgs e)
        {
            // Gives focus back to the owning window, if there is one, after the dialog closes.
            Owner?.Activate();
        }

        private void frmProperties_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // Save dialog size and location state
            SettingsManager.SaveState(this);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Builds the dialog's controls. The tab pages are added in the order General, Data,
        /// Properties, and the KeyDown events of both list views go to lvGeneral_KeyDown. btnOK
        /// serves as both the accept and the cancel button.
        /// </summary>
        private void InitializeComponent()
        {
            ListViewGroup lvgGeneral = new ListViewGroup("General", HorizontalAlignment.Left);
            ListViewGroup lvgRange = new ListViewGroup("Range", HorizontalAlignment.Left);
            ListViewGroup lvgPropGeneral = new ListViewGroup("General", HorizontalAlignment.Left);
            ListViewGroup lvgPropRange = new ListViewGroup("Range", HorizontalAlignment.Left);
            btnOK = new Button();
            lvGeneral = new ListView();
            lvcItemName = new ColumnHeader();
            lvcItemValue = new ColumnHeader();
            tbPages = new TabControl();
            tpGeneral = new TabPage();
            tpData = new TabPage();
            btnExport = new Button();
            btnProcessLog = new Button();
            DataGrid = new DataGridView();
            tpProperties = new TabPage();
            lvProperties = new ListView();
            lvcPropName = new ColumnHeader();
            lvcPropValue = new ColumnHeader();
            tbPages.SuspendLayout();
            tpGeneral.SuspendLayout();
            tpData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)DataGrid).BeginInit();
            tpProperties.SuspendLayout();
            SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.Cancel;
            btnOK.Location = new System.Drawing.Point(308, 442);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(80, 24);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // lvGeneral
            // 
            lvGeneral.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvGeneral.BackColor = System.Drawing.SystemColors.Window;
            lvGeneral.Columns.AddRange(new ColumnHeader[] { lvcItemName, lvcItemValue });
            lvgGeneral.Header = "General";
            lvgGeneral.Name = "lvgGeneral";
            lvgRange.Header = "Range";
            lvgRange.Name = "lvgRange";
            lvGeneral.Groups.AddRange(new ListViewGroup[] { lvgGeneral, lvgRange });
            lvGeneral.Location = new System.Drawing.Point(3, 6);
            lvGeneral.Name = "lvGeneral";
            lvGeneral.Size = new System.Drawing.Size(365, 392);
            lvGeneral.TabIndex = 0;
            lvGeneral.UseCompatibleStateImageBehavior = false;
            lvGeneral.View = View.Details;
            lvGeneral.KeyDown += new KeyEventHandler(lvGeneral_KeyDown);
            // 
            // lvcItemName
            // 
            lvcItemName.Text = "Name";
            lvcItemName.Width = 130;
            // 
            // lvcItemValue
            // 
            lvcItemValue.Text = "Value";
            lvcItemValue.Width = 210;
            // 
            // tbPages
            // 
            tbPages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbPages.Controls.Add(tpGeneral);
            tbPages.Controls.Add(tpData);
            tbPages.Controls.Add(tpProperties);
            tbPages.Location = new System.Drawing.Point(8, 8);
            tbPages.Name = "tbPages";
            tbPages.SelectedIndex = 0;
            tbPages.Size = new System.Drawing.Size(380, 428);
            tbPages.TabIndex = 0;
            tbPages.SelectedIndexChanged += new EventHandler(tbPages_SelectedIndexChanged);
            // 
            // tpGeneral
            // 
            tpGeneral.Controls.Add(lvGeneral);
            tpGeneral.Location = new System.Drawing.Point(4, 22);
            tpGeneral.Name = "tpGeneral";
            tpGeneral.Padding = new Padding(3);
            tpGeneral.Size = new System.Drawing.Size(372, 402);
            tpGeneral.TabIndex = 0;
            tpGeneral.Text = "General";
            tpGeneral.UseVisualStyleBackColor = true;
            // 
            // tpData
            // 
            tpData.Controls.Add(btnExport);
            tpData.Controls.Add(btnProcessLog);
            tpData.Controls.Add(DataGrid);
            tpData.Location = new System.Drawing.Point(4, 22);
            tpData.Name = "tpData";
            tpData.Size = new System.Drawing.Size(372, 402);
            tpData.TabIndex = 2;
            tpData.Text = "Data";
            tpData.UseVisualStyleBackColor = true;
            // 
            // btnExport
            // 
            btnExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnExport.Location = new System.Drawing.Point(3, 375);
            btnExport.Name = "btnExport";
            btnExport.Size = new System.Drawing.Size(80, 24);
            btnExport.TabIndex = 5;
            btnExport.Text = "  Export";
            btnExport.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnExport.UseVisualStyleBackColor = true;
            btnExport.Click += new EventHandler(btnExport_Click);
            // 
            // btnProcessLog
            // 
            btnProcessLog.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnProcessLog.Location = new System.Drawing.Point(86, 375);
            btnProcessLog.Name = "btnProcessLog";
            btnProcessLog.Size = new System.Drawing.Size(134, 24);
            btnProcessLog.TabIndex = 6;
            btnProcessLog.Text = " View Process Log";
            btnProcessLog.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnProcessLog.UseVisualStyleBackColor = true;
            btnProcessLog.Click += new EventHandler(btnProcessLog_Click);
            // 
            // DataGrid
            // 
            DataGrid.AllowUserToAddRows = false;
            DataGrid.AllowUserToDeleteRows = false;
            DataGrid.AllowUserToResizeRows = false;
            DataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            DataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            DataGrid.BorderStyle = BorderStyle.Fixed3D;
            DataGrid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            DataGrid.Location = new System.Drawing.Point(3, 6);
            DataGrid.Name = "DataGrid";
            DataGrid.ReadOnly = true;
            DataGrid.Size = new System.Drawing.Size(365, 363);
            DataGrid.TabIndex = 4;
            DataGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(DataGrid_CellFormatting);
            // 
            // tpProperties
            // 
            tpProperties.Controls.Add(lvProperties);
            tpProperties.Location = new System.Drawing.Point(4, 22);
            tpProperties.Name = "tpProperties";
            tpProperties.Padding = new Padding(3);
            tpProperties.Size = new System.Drawing.Size(372, 402);
            tpProperties.TabIndex = 1;
            tpProperties.Text = "Properties";
            tpProperties.UseVisualStyleBackColor = true;
            // 
            // lvProperties
            // 
            lvProperties.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvProperties.BackColor = System.Drawing.SystemColors.Window;
            lvProperties.Columns.AddRange(new ColumnHeader[] { lvcPropName, lvcPropValue });
            lvgPropGeneral.Header = "General";
            lvgPropGeneral.Name = "lvgGeneral";
            lvgPropRange.Header = "Range";
            lvgPropRange.Name = "lvgRange";
            lvProperties.Groups.AddRange(new ListViewGroup[] { lvgPropGeneral, lvgPropRange });
            lvProperties.Location = new System.Drawing.Point(3, 6);
            lvProperties.Name = "lvProperties";
            lvProperties.Size = new System.Drawing.Size(365, 392);
            lvProperties.TabIndex = 1;
            lvProperties.UseCompatibleStateImageBehavior = false;
            lvProperties.View = View.Details;
            lvProperties.KeyDown += new KeyEventHandler(lvGeneral_KeyDown);
            // 
            // lvcPropName
            // 
            lvcPropName.Text = "Property";
            lvcPropName.Width = 130;
            // 
            // lvcPropValue
            // 
            lvcPropValue.Text = "Value";
            lvcPropValue.Width = 210;
            // 
            // frmProperties
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnOK;
            ClientSize = new System.Drawing.Size(394, 473);
            Controls.Add(tbPages);
            Controls.Add(btnOK);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(410, 511);
            Name = "frmProperties";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Properties";
            FormClosing += new FormClosingEventHandler(frmProperties_FormClosing);
            FormClosed += new FormClosedEventHandler(frmProperties_FormClosed);
            Load += new EventHandler(frmProperties_Load);
            Shown += new EventHandler(frmProperties_Shown);
            tbPages.ResumeLayout(false);
            tpGeneral.ResumeLayout(false);
            tpData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)DataGrid).EndInit();
            tpProperties.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
