/*
 * Shows a dialog that creates or edits a product and, for a product that already exists, the
 * contract data and data series stored for each of its profiles. The Details tab fields are read
 * by btnOK_Click, which checks the required fields and applies them to a new product or a clone of
 * the selected one. It then checks create or update permission, offers the action to an optional
 * callback, saves through the manager and finally calls SaveData for grid edits. The Data tab
 * loads the first time it is opened. Each profile/on-date pair, or each series profile, is fetched
 * once and cached, and grid edits are written back into those cached objects with Tag set to true,
 * so only edited objects are sent on save. _ByCode stops grid and date-picker handlers from
 * reacting while the code itself fills them, and _Changed drives the discard prompt on close.
 */
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObteTo.Gcb.Extensibility;

internal class frmProduct : Form
{
    /// <summary>
    /// For each profile name, holds the sorted on-dates listed in DatePkr and the date last shown
    /// for that profile. ShowData fills an entry the first time a ContractData profile is visited,
    /// and the Go button adds dates to it.
    /// </summary>
    private readonly Dictionary<string, OnDateInfo> _ProfileOnDates = [];
    /// <summary>
    /// Series per profile, stored exactly as GetContractDataSeries returns them. ShowData binds
    /// through ?. and SaveData skips null entries, so a null value is tolerated.
    /// </summary>
    private readonly Dictionary<string, ContractDataSeries> _ProfileSeries = [];
    /// <summary>
    /// Maps profile, then on-date, to ContractData. LoadData turns a null or empty profile into the
    /// "" key. A ContractData whose Tag is true has been edited and not yet saved.
    /// </summary>
    private readonly Dictionary<string, Dictionary<DateTime, ContractData>> _ProfileDatas = [];
    private readonly GcbManager _Manager;
    private readonly DialogActionEventHandler _Callback;
    private readonly Product _SelItem;
    private readonly Product _DefItem;
    /// <summary>
    /// Computed once in the constructor. Load uses it to lock the controls, and SaveData and
    /// CanSaveData use it to skip the data checks.
    /// </summary>
    private readonly bool _ReadOnly;
    private ContextToolTip _ToolTip;
    /// <summary>
    /// Becomes true when the code box text changes because the user typed in it. While it is true,
    /// edits to the five source fields no longer rebuild the code.
    /// </summary>
    private bool _UserChanged;
    /// <summary>
    /// Only grid edits, deletes and pastes set this. It decides whether closing without OK asks for
    /// confirmation.
    /// </summary>
    private bool _Changed;
    /// <summary>
    /// Stays true while code fills the grid or the date picker. Cell-change and selection handlers
    /// return early or skip reloading while it is set.
    /// </summary>
    private bool _ByCode;
    /// <summary>
    /// Holds the rollover calendar codes, filled in Load and compared case-insensitively.
    /// ValidateRow, CanSaveData and the rollover cell autocomplete all check grid values against
    /// this set.
    /// </summary>
    private readonly HashSet<string> _RolloverCodes = new(StringComparer.OrdinalIgnoreCase);
    private class OnDateInfo
    {
        public List<DateTime> OnDates;
        /// <summary>
        /// Left at default(DateTime) when the profile has no stored dates.
        /// </summary>
        public DateTime SelOnDate;
    }

    private IContainer components;

    private TabControl tbPages;
    private TabPage tpDetails;
    private TabPage tpProperties;
    private PropertiesView pCtl;
    internal TextBox txtDescription;
    private TextBox txtName;
    private Label label2;
    private Label label1;
    private Label label6;
    private ComboBox cmbDefProfile;
    private Label label5;
    private Label label3;
    private Label label7;
    private ComboBox cmbMarketBasis;
    private ComboBox cmbProduct;
    private ComboBox cmbCommodity;
    private Label label10;
    private Label label9;
    private Label label8;
    private ComboBox cmbSupplier;
    private ComboBox cmbRollover;
    private ComboBox cmbUnit;
    private ComboBox cmbCurrency;
    private Label label12;
    private Label label11;
    internal Button btnCancel;
    internal Button btnOK;
    private Label label13;
    private TextBox txtCode;
    private Label label14;
    private ComboBox cmbHoliday;
    private ComboBox cmbFairValue;
    private TabPage tpData;
    private DataGridView dgvData;
    private DateTimePicker dtpOnDate;
    private Panel pnlCmds;
    private ToolStrip tsCmds;
    private ToolStripButton tbGo;
    private ComboBox cmbProfile;
    private Label label4;
    private ComboBox cmbCategory;
    internal PictureBox pbLock;
    internal OnDatePicker DatePkr;

    //constructors

    public frmProduct(GcbManager manager, Product selItem, Product defItem)
    {
        InitializeComponent();
        _Manager = manager;
        _Callback = manager.AcquireCallback();
        _SelItem = selItem;
        _DefItem = defItem;
        // Only an existing item can be read-only, and only when its Source is not PERSONAL (in any
        // letter case) and the policy denies update. A new item (null) or a PERSONAL item is
        // always editable.
        _ReadOnly = (_SelItem != null && string.Compare(_SelItem.Source, "PERSONAL", StringComparison.OrdinalIgnoreCase) != 0 && !_Manager.PolicyControl.CanUpdate(_SelItem.Uri));
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the Details, Data and Properties tabs. Nearly every Details field change event, and
    /// the properties view's OnChange, is wired to txtName_TextChanged, so any edit enables OK. OK
    /// starts disabled and is also the AcceptButton.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(frmProduct));
        tbPages = new TabControl();
        tpDetails = new TabPage();
        pbLock = new PictureBox();
        label4 = new Label();
        cmbCategory = new ComboBox();
        cmbFairValue = new ComboBox();
        label14 = new Label();
        cmbHoliday = new ComboBox();
        label13 = new Label();
        txtCode = new TextBox();
        cmbRollover = new ComboBox();
        cmbUnit = new ComboBox();
        cmbCurrency = new ComboBox();
        label12 = new Label();
        label11 = new Label();
        cmbMarketBasis = new ComboBox();
        cmbProduct = new ComboBox();
        cmbCommodity = new ComboBox();
        label10 = new Label();
        label9 = new Label();
        label8 = new Label();
        cmbSupplier = new ComboBox();
        label7 = new Label();
        label6 = new Label();
        cmbDefProfile = new ComboBox();
        label5 = new Label();
        label3 = new Label();
        txtDescription = new TextBox();
        txtName = new TextBox();
        label2 = new Label();
        label1 = new Label();
        tpData = new TabPage();
        DatePkr = new OnDatePicker();
        cmbProfile = new ComboBox();
        pnlCmds = new Panel();
        tsCmds = new ToolStrip();
        tbGo = new ToolStripButton();
        dtpOnDate = new DateTimePicker();
        dgvData = new DataGridView();
        tpProperties = new TabPage();
        pCtl = new PropertiesView();
        btnCancel = new Button();
        btnOK = new Button();
        tbPages.SuspendLayout();
        tpDetails.SuspendLayout();
        ((ISupportInitialize)pbLock).BeginInit();
        tpData.SuspendLayout();
        pnlCmds.SuspendLayout();
        tsCmds.SuspendLayout();
        ((ISupportInitialize)dgvData).BeginInit();
        tpProperties.SuspendLayout();
        SuspendLayout();
        tbPages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        tbPages.Controls.Add(tpDetails);
        tbPages.Controls.Add(tpData);
        tbPages.Controls.Add(tpProperties);
        tbPages.Location = new Point(8, 8);
        tbPages.Name = "tbPages";
        tbPages.SelectedIndex = 0;
        tbPages.Size = new Size(462, 447);
        tbPages.TabIndex = 0;
        tbPages.SelectedIndexChanged += tbPages_SelectedIndexChanged;
        tpDetails.Controls.Add(pbLock);
        tpDetails.Controls.Add(label4);
        tpDetails.Controls.Add(cmbCategory);
        tpDetails.Controls.Add(cmbFairValue);
        tpDetails.Controls.Add(label14);
        tpDetails.Controls.Add(cmbHoliday);
        tpDetails.Controls.Add(label13);
        tpDetails.Controls.Add(txtCode);
        tpDetails.Controls.Add(cmbRollover);
        tpDetails.Controls.Add(cmbUnit);
        tpDetails.Controls.Add(cmbCurrency);
        tpDetails.Controls.Add(label12);
        tpDetails.Controls.Add(label11);
        tpDetails.Controls.Add(cmbMarketBasis);
        tpDetails.Controls.Add(cmbProduct);
        tpDetails.Controls.Add(cmbCommodity);
        tpDetails.Controls.Add(label10);
        tpDetails.Controls.Add(label9);
        tpDetails.Controls.Add(label8);
        tpDetails.Controls.Add(cmbSupplier);
        tpDetails.Controls.Add(label7);
        tpDetails.Controls.Add(label6);
        tpDetails.Controls.Add(cmbDefProfile);
        tpDetails.Controls.Add(label5);
        tpDetails.Controls.Add(label3);
        tpDetails.Controls.Add(txtDescription);
        tpDetails.Controls.Add(txtName);
        tpDetails.Controls.Add(label2);
        tpDetails.Controls.Add(label1);
        tpDetails.Location = new Point(4, 22);
        tpDetails.Name = "tpDetails";
        tpDetails.Padding = new Padding(3);
        tpDetails.Size = new Size(454, 421);
        tpDetails.TabIndex = 0;
        tpDetails.Text = "Details";
        tpDetails.UseVisualStyleBackColor = true;
        pbLock.Location = new Point(97, 41);
        pbLock.Name = "pbLock";
        pbLock.Size = new Size(16, 16);
        pbLock.TabIndex = 28;
        pbLock.TabStop = false;
        pbLock.Click += pbLock_Click;
        pbLock.MouseEnter += pbLock_MouseEnter;
        label4.AutoSize = true;
        label4.Location = new Point(3, 17);
        label4.Name = "label4";
        label4.Size = new Size(52, 13);
        label4.TabIndex = 0;
        label4.Text = "Ca&tegory:";
        cmbCategory.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbCategory.FormattingEnabled = true;
        cmbCategory.Location = new Point(116, 14);
        cmbCategory.Name = "cmbCategory";
        cmbCategory.Size = new Size(320, 21);
        cmbCategory.TabIndex = 1;
        cmbCategory.TextChanged += txtName_TextChanged;
        cmbFairValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbFairValue.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbFairValue.FormattingEnabled = true;
        cmbFairValue.Location = new Point(116, 380);
        cmbFairValue.Name = "cmbFairValue";
        cmbFairValue.Size = new Size(320, 21);
        cmbFairValue.TabIndex = 27;
        cmbFairValue.SelectedIndexChanged += txtName_TextChanged;
        label14.AutoSize = true;
        label14.Location = new Point(3, 324);
        label14.Name = "label14";
        label14.Size = new Size(89, 13);
        label14.TabIndex = 22;
        label14.Text = "&Holiday calendar:";
        cmbHoliday.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbHoliday.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbHoliday.FormattingEnabled = true;
        cmbHoliday.Location = new Point(116, 321);
        cmbHoliday.Name = "cmbHoliday";
        cmbHoliday.Size = new Size(320, 21);
        cmbHoliday.TabIndex = 23;
        cmbHoliday.SelectedIndexChanged += txtName_TextChanged;
        label13.AutoSize = true;
        label13.Location = new Point(3, 42);
        label13.Name = "label13";
        label13.Size = new Size(35, 13);
        label13.TabIndex = 2;
        label13.Text = "&Code:";
        txtCode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtCode.Location = new Point(116, 39);
        txtCode.Name = "txtCode";
        txtCode.Size = new Size(320, 20);
        txtCode.TabIndex = 3;
        txtCode.TextChanged += txtName_TextChanged;
        cmbRollover.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbRollover.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbRollover.FormattingEnabled = true;
        cmbRollover.Location = new Point(116, 346);
        cmbRollover.Name = "cmbRollover";
        cmbRollover.Size = new Size(320, 21);
        cmbRollover.TabIndex = 25;
        cmbRollover.SelectedIndexChanged += txtName_TextChanged;
        cmbUnit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbUnit.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbUnit.FormattingEnabled = true;
        cmbUnit.Location = new Point(116, 296);
        cmbUnit.Name = "cmbUnit";
        cmbUnit.Size = new Size(320, 21);
        cmbUnit.TabIndex = 21;
        cmbUnit.SelectedIndexChanged += txtName_TextChanged;
        cmbCurrency.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbCurrency.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbCurrency.FormattingEnabled = true;
        cmbCurrency.Location = new Point(116, 271);
        cmbCurrency.Name = "cmbCurrency";
        cmbCurrency.Size = new Size(320, 21);
        cmbCurrency.TabIndex = 19;
        cmbCurrency.SelectedIndexChanged += txtName_TextChanged;
        label12.AutoSize = true;
        label12.Location = new Point(3, 299);
        label12.Name = "label12";
        label12.Size = new Size(29, 13);
        label12.TabIndex = 20;
        label12.Text = "&Unit:";
        label11.AutoSize = true;
        label11.Location = new Point(3, 274);
        label11.Name = "label11";
        label11.Size = new Size(52, 13);
        label11.TabIndex = 18;
        label11.Text = "Cu&rrency:";
        cmbMarketBasis.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbMarketBasis.FormattingEnabled = true;
        cmbMarketBasis.Location = new Point(116, 240);
        cmbMarketBasis.Name = "cmbMarketBasis";
        cmbMarketBasis.Size = new Size(320, 21);
        cmbMarketBasis.TabIndex = 17;
        cmbMarketBasis.TextChanged += txtName_TextChanged;
        cmbProduct.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbProduct.FormattingEnabled = true;
        cmbProduct.Location = new Point(116, 215);
        cmbProduct.Name = "cmbProduct";
        cmbProduct.Size = new Size(320, 21);
        cmbProduct.TabIndex = 15;
        cmbProduct.TextChanged += txtName_TextChanged;
        cmbCommodity.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbCommodity.FormattingEnabled = true;
        cmbCommodity.Location = new Point(116, 190);
        cmbCommodity.Name = "cmbCommodity";
        cmbCommodity.Size = new Size(320, 21);
        cmbCommodity.TabIndex = 13;
        cmbCommodity.TextChanged += txtName_TextChanged;
        label10.AutoSize = true;
        label10.Location = new Point(3, 243);
        label10.Name = "label10";
        label10.Size = new Size(70, 13);
        label10.TabIndex = 16;
        label10.Text = "&Market basis:";
        label9.AutoSize = true;
        label9.Location = new Point(3, 218);
        label9.Name = "label9";
        label9.Size = new Size(47, 13);
        label9.TabIndex = 14;
        label9.Text = "&Product:";
        label8.AutoSize = true;
        label8.Location = new Point(3, 193);
        label8.Name = "label8";
        label8.Size = new Size(61, 13);
        label8.TabIndex = 12;
        label8.Text = "Commod&ity:";
        cmbSupplier.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbSupplier.FormattingEnabled = true;
        cmbSupplier.Location = new Point(116, 165);
        cmbSupplier.Name = "cmbSupplier";
        cmbSupplier.Size = new Size(320, 21);
        cmbSupplier.TabIndex = 11;
        cmbSupplier.TextChanged += txtName_TextChanged;
        label7.AutoSize = true;
        label7.Location = new Point(3, 349);
        label7.Name = "label7";
        label7.Size = new Size(93, 13);
        label7.TabIndex = 24;
        label7.Text = "&Rollover calendar:";
        label6.Location = new Point(3, 382);
        label6.Name = "label6";
        label6.Size = new Size(70, 29);
        label6.TabIndex = 26;
        label6.Text = "&Fair value compliance:";
        cmbDefProfile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbDefProfile.FormattingEnabled = true;
        cmbDefProfile.Location = new Point(116, 140);
        cmbDefProfile.Name = "cmbDefProfile";
        cmbDefProfile.Size = new Size(320, 21);
        cmbDefProfile.TabIndex = 9;
        cmbDefProfile.TextChanged += txtName_TextChanged;
        label5.AutoSize = true;
        label5.Location = new Point(3, 168);
        label5.Name = "label5";
        label5.Size = new Size(48, 13);
        label5.TabIndex = 10;
        label5.Text = "&Supplier:";
        label3.AutoSize = true;
        label3.Location = new Point(3, 143);
        label3.Name = "label3";
        label3.Size = new Size(75, 13);
        label3.TabIndex = 8;
        label3.Text = "Default pr&ofile:";
        txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtDescription.Location = new Point(116, 88);
        txtDescription.MaxLength = 1000;
        txtDescription.Multiline = true;
        txtDescription.Name = "txtDescription";
        txtDescription.Size = new Size(320, 45);
        txtDescription.TabIndex = 7;
        txtDescription.TextChanged += txtName_TextChanged;
        txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtName.Location = new Point(116, 63);
        txtName.Name = "txtName";
        txtName.Size = new Size(320, 20);
        txtName.TabIndex = 5;
        txtName.TextChanged += txtName_TextChanged;
        label2.AutoSize = true;
        label2.Location = new Point(3, 90);
        label2.Name = "label2";
        label2.Size = new Size(63, 13);
        label2.TabIndex = 6;
        label2.Text = "&Description:";
        label1.AutoSize = true;
        label1.Location = new Point(3, 66);
        label1.Name = "label1";
        label1.Size = new Size(38, 13);
        label1.TabIndex = 4;
        label1.Text = "&Name:";
        tpData.Controls.Add(DatePkr);
        tpData.Controls.Add(cmbProfile);
        tpData.Controls.Add(pnlCmds);
        tpData.Controls.Add(dtpOnDate);
        tpData.Controls.Add(dgvData);
        tpData.Location = new Point(4, 22);
        tpData.Name = "tpData";
        tpData.Padding = new Padding(3);
        tpData.Size = new Size(454, 421);
        tpData.TabIndex = 2;
        tpData.Text = "Data";
        tpData.UseVisualStyleBackColor = true;
        DatePkr.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        DatePkr.AutoFill = true;
        DatePkr.HighlightColor = Color.GreenYellow;
        DatePkr.Location = new Point(6, 38);
        DatePkr.MinimumSize = new Size(30, 43);
        DatePkr.Name = "DatePkr";
        DatePkr.SelectedColor = Color.GreenYellow;
        DatePkr.SelectedValue = new DateTime(0L);
        DatePkr.SelectedValues = new DateTime[0];
        DatePkr.Size = new Size(440, 43);
        DatePkr.SpecialColor = Color.LightSkyBlue;
        DatePkr.TabIndex = 5;
        DatePkr.Values = new DateTime[0];
        DatePkr.SelectionChanged += DatePkr_SelectionChanged;
        cmbProfile.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbProfile.FormattingEnabled = true;
        cmbProfile.Location = new Point(6, 14);
        cmbProfile.Name = "cmbProfile";
        cmbProfile.Size = new Size(242, 21);
        cmbProfile.TabIndex = 0;
        cmbProfile.SelectedIndexChanged += cmbProfile_SelectedIndexChanged;
        pnlCmds.Controls.Add(tsCmds);
        pnlCmds.Location = new Point(380, 13);
        pnlCmds.Name = "pnlCmds";
        pnlCmds.Size = new Size(24, 24);
        pnlCmds.TabIndex = 2;
        tsCmds.BackColor = SystemColors.Window;
        tsCmds.Dock = DockStyle.None;
        tsCmds.GripStyle = ToolStripGripStyle.Hidden;
        tsCmds.Items.AddRange(new ToolStripItem[]
        {
                tbGo
        });
        tsCmds.Location = new Point(0, 0);
        tsCmds.Name = "tsCmds";
        tsCmds.RenderMode = ToolStripRenderMode.Professional;
        tsCmds.Size = new Size(26, 25);
        tsCmds.TabIndex = 3;
        tsCmds.Text = "toolStrip1";
        tsCmds.ItemClicked += tsCmds_ItemClicked;
        tbGo.DisplayStyle = ToolStripItemDisplayStyle.Image;
        tbGo.Image = (Image)resources.GetObject("tbGo.Image");
        tbGo.ImageTransparentColor = Color.Magenta;
        tbGo.Name = "tbGo";
        tbGo.Size = new Size(23, 22);
        tbGo.Text = "Go";
        dtpOnDate.CustomFormat = "dd-MMM-yyyy";
        dtpOnDate.Format = DateTimePickerFormat.Custom;
        dtpOnDate.Location = new Point(254, 14);
        dtpOnDate.Name = "dtpOnDate";
        dtpOnDate.Size = new Size(123, 20);
        dtpOnDate.TabIndex = 1;
        dgvData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        dgvData.BackgroundColor = SystemColors.Window;
        dgvData.BorderStyle = BorderStyle.Fixed3D;
        dgvData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dgvData.Location = new Point(6, 87);
        dgvData.Name = "dgvData";
        dgvData.Size = new Size(440, 327);
        dgvData.TabIndex = 4;
        dgvData.CellParsing += dgvData_CellParsing;
        dgvData.CellValueChanged += dgvData_CellValueChanged;
        dgvData.EditingControlShowing += dgvData_EditingControlShowing;
        dgvData.RowValidating += dgvData_RowValidating;
        dgvData.UserDeletedRow += dgvData_UserDeletedRow;
        dgvData.KeyDown += dgvData_KeyDown;
        tpProperties.Controls.Add(pCtl);
        tpProperties.Location = new Point(4, 22);
        tpProperties.Name = "tpProperties";
        tpProperties.Padding = new Padding(3);
        tpProperties.Size = new Size(454, 421);
        tpProperties.TabIndex = 1;
        tpProperties.Text = "Properties";
        tpProperties.UseVisualStyleBackColor = true;
        pCtl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        pCtl.Location = new Point(6, 14);
        pCtl.MinimumSize = new Size(250, 100);
        pCtl.Name = "pCtl";
        pCtl.Size = new Size(440, 401);
        pCtl.TabIndex = 0;
        pCtl.OnChange += txtName_TextChanged;
        btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new Point(390, 461);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new Size(80, 24);
        btnCancel.TabIndex = 2;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = true;
        btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnOK.Enabled = false;
        btnOK.Location = new Point(304, 461);
        btnOK.Name = "btnOK";
        btnOK.Size = new Size(80, 24);
        btnOK.TabIndex = 1;
        btnOK.Text = "OK";
        btnOK.UseVisualStyleBackColor = true;
        btnOK.Click += btnOK_Click;
        AcceptButton = btnOK;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnCancel;
        ClientSize = new Size(475, 491);
        Controls.Add(btnCancel);
        Controls.Add(btnOK);
        Controls.Add(tbPages);
        MaximizeBox = false;
        MinimizeBox = false;
        MinimumSize = new Size(491, 530);
        Name = "frmProduct";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Product";
        FormClosing += frmProduct_FormClosing;
        FormClosed += frmProduct_FormClosed;
        Load += frmProduct_Load;
        tbPages.ResumeLayout(false);
        tpDetails.ResumeLayout(false);
        tpDetails.PerformLayout();
        ((ISupportInitialize)pbLock).EndInit();
        tpData.ResumeLayout(false);
        pnlCmds.ResumeLayout(false);
        pnlCmds.PerformLayout();
        tsCmds.ResumeLayout(false);
        tsCmds.PerformLayout();
        ((ISupportInitialize)dgvData).EndInit();
        tpProperties.ResumeLayout(false);
        ResumeLayout(false);
    }
    /// <summary>
    /// Validates and saves the product, then the edited grid data. Every early return leaves the
    /// dialog open, so the user can correct the input and try again.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
        var category = cmbCategory.Text.Trim();
        var code = txtCode.Text.Trim();
        var supplier = cmbSupplier.Text.Trim();
        var commodity = cmbCommodity.Text.Trim();
        var product = cmbProduct.Text.Trim();
        var basis = cmbMarketBasis.Text.Trim();

        // Category, code, supplier, commodity, product and market basis are mandatory. Name,
        // description and default profile may be empty.
        if (string.IsNullOrEmpty(category) || string.IsNullOrEmpty(code) || string.IsNullOrEmpty(supplier) || string.IsNullOrEmpty(commodity) || string.IsNullOrEmpty(product) || string.IsNullOrEmpty(basis))
        {
            TaskDialog.Show(ResModule.LoadResString(100), TaskDialogIcon.Information, TaskDialogButton.OK);
            return;
        }

        // The edits are applied to a new Product or to the result of _SelItem.Clone(), not to
        // _SelItem itself.
        Product item = _SelItem == null ? new Product() : _SelItem.Clone();

        item.Category = category;
        item.Code = code;
        item.Name = txtName.Text.Trim();
        item.Description = txtDescription.Text.Trim();
        item.DefaultProfile = cmbDefProfile.Text.Trim();
        item.Supplier = supplier;
        item.Commodity = commodity;
        item.Product = product;
        item.MarketBasis = basis;
        item.FairValueCompliance = cmbFairValue.GetSelData(0);
        item.Currency = cmbCurrency.GetSelItem<string>();
        // Units and both calendars are stored as codes. Each is mapped from the combo's selected
        // id through the manager lookups, which is the reverse of the SelectByData calls in Load.
        item.Units = _Manager.Units.GetCode(cmbUnit.GetSelData(0));
        item.HolidayCalendar = _Manager.CalendarTypes.GetCode(cmbHoliday.GetSelData(0));
        item.RolloverCalendar = _Manager.CalendarTypes.GetCode(cmbRollover.GetSelData(0));

        // Keeps an existing source. Otherwise it takes the template item's source, or falls back
        // to PERSONAL, which by the constructor's rule keeps the item editable when it is
        // reopened.
        if (string.IsNullOrWhiteSpace(item.Source))
        {
            item.Source = _DefItem?.Source ?? "PERSONAL";
        }
        // Properties are replaced only when the properties view reports a change, so untouched
        // properties stay as they were cloned.
        if (pCtl.Changed)
        {
            item.Properties = new CurveProperties(pCtl.Properties);
        }
        // Refuses to save while any cached contract value uses an unknown rollover code, and shows
        // the Data tab so the flagged cells are visible.
        if (!CanSaveData())
        {
            TaskDialog.Show(ResModule.LoadResString(298), TaskDialogIcon.Information, TaskDialogButton.OK);
            tbPages.SelectTab(tpData);
            dgvData.Select();
            return;
        }
        // A selected item that has no code is handled as a creation, the same as no selected item.
        if (_SelItem == null || string.IsNullOrEmpty(_SelItem.Code))
        {
            //New Product
            if (_Manager.GcbAPI.GetProduct(item.ToString()) != null)
            {
                // A product already found under item.ToString() counts as a duplicate, and focus
                // returns to the code box.
                TaskDialog.Show(ResModule.LoadResString(387), TaskDialogIcon.Information, TaskDialogButton.OK);
                txtCode.Select();
                return;
            }

            if (_Manager.PolicyControl.CanCreate(item.Uri))
            {
                // The callback can set Cancel to keep the dialog open, or Handled to close it with
                // DialogResult.None, so the caller does not treat it as a normal OK save.
                if (_Callback != null)
                {
                    var cbkargs = new DialogActionEventArgs(DialogAction.Create, item);
                    _Callback(this, cbkargs);

                    if (cbkargs.Cancel)
                    {
                        return;
                    }
                    if (cbkargs.Handled)
                    {
                        DialogResult = DialogResult.None;
                        Close();
                        return;
                    }
                }

                // Item is passed by ref, so the manager may replace it. SaveData and SelProduct
                // then use the object that was actually stored.
                if (!_Manager.CreateProduct(ref item))
                {
                    return;
                }
                // Contract data is saved only after the product save succeeds, and it is stamped
                // with that product's code, default profile and source.
                SaveData(item);
                _Manager.SelProduct = item;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // Creation denied: the message names the item's Uri and selects the category text,
                // since the category is the first part of the generated code.
                ErrorDialog.Show(GenericError.CreateDenied, ResModule.LoadResString(295, item.Uri), TaskDialogIcon.None, TaskDialogButton.OK);
                cmbCategory.SelectAll();
                cmbCategory.Select();
            }
        }
        else
        {
            //Edit Product
            if (_Manager.PolicyControl.CanUpdate(item.Uri))
            {
                // Same callback protocol as for creation, but with DialogAction.Update.
                if (_Callback != null)
                {
                    var cbkargs = new DialogActionEventArgs(DialogAction.Update, item);
                    _Callback(this, cbkargs);
                    if (cbkargs.Cancel)
                    {
                        return;
                    }
                    if (cbkargs.Handled)
                    {
                        DialogResult = DialogResult.None;
                        Close();
                        return;
                    }
                }
                // A failed update returns and leaves the dialog open with all edits and data
                // caches intact.
                if (!_Manager.UpdateProduct(ref item))
                {
                    return;
                }

                SaveData(item);
                _Manager.SelProduct = item;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // Update denied: the dialog stays open and nothing is saved.
                ErrorDialog.Show(GenericError.UpdateDenied, item.Uri, TaskDialogIcon.None, TaskDialogButton.OK);
            }
        }
    }

    /// <summary>
    /// True when the form is read-only, no contract data has been loaded, or every cached value's
    /// rollover code is empty or in _RolloverCodes. For example, with known codes {R1}, values
    /// using "" and "r1" pass, but a value using "R2" anywhere blocks the save. Series are not
    /// checked.
    /// </summary>
    private bool CanSaveData()
    {
        return _ReadOnly
            || _ProfileDatas.Count == 0
            || _ProfileDatas.All(kv => !kv.Value.Values.Any(cd => cd.Values.Any(cv => !string.IsNullOrEmpty(cv.RolloverCalendar) && !_RolloverCodes.Contains(cv.RolloverCalendar))));
    }

    /// <summary>
    /// Sends every edited contract data set as one batch and every edited series as another.
    /// </summary>
    private void SaveData(ProductInfo info)
    {
        if (_ReadOnly || (_ProfileDatas.Count == 0 && _ProfileSeries.Count == 0))
        {
            return;
        }
        //
        // Contract Datas
        //

        if (_ProfileDatas.Count > 0)
        {
            var list = new List<ContractData>(_ProfileDatas.Count);

            foreach (var pkv in _ProfileDatas)
            {
                // Only entries with Tag true (edited) are collected. Each one gets the saved
                // product's code, its on-date from the cache key and its source.
                list.AddRange(pkv.Value.Where(kv => kv.Value.Tag is true)
                    .Select(kv =>
                    {
                        // Make sure the data has it's codes.
                        var cd = kv.Value;
                        cd.ProductCode = info.Code;
                        cd.OnDate = kv.Key;
                        // The "" profile key maps to the product's default profile when the data
                        // is saved.
                        cd.Profile = string.IsNullOrWhiteSpace(pkv.Key) ? info.DefaultProfile : pkv.Key;
                        cd.SourceIdentity = info.Source;
                        return cd;
                    }));
            }

            // Tags are cleared only when the batch update succeeds, so after a failure the same
            // entries are sent again on the next OK.
            if (list.Count > 0 && _Manager.UpdateContractDatas(list))
            {
                list.ForEach(cd => cd.Tag = false);
            }
        }

        //
        // Contract Data Series
        //

        if (_ProfileSeries.Count < 1)
        {
            return;
        }

        // Only series that exist and were edited are sent.
        var changed = _ProfileSeries.Values.Where(cd => cd != null && cd.Tag is true).ToList();
        // Series follow the same rule: sent only when edited, with flags cleared only after a
        // successful update.
        if (changed.Count > 0 && _Manager.UpdateContractDataSeries(changed))
        {
            changed.ForEach(cd => cd.Tag = false);
        }
    }

    /// <summary>
    /// Rebuilds the cached ContractData for the current profile and date from the grid. Only rows
    /// whose column 0 (tenor) holds a string and whose column 2 (value) holds a double are kept. A
    /// row with tenor "1M" and value NaN is kept, but a row with a blank tenor is dropped.
    /// </summary>
    private void SyncContractData()
    {
        var data = LoadData(GetSelProfile(), dtpOnDate.Value.Date);

        data.Values.Clear();
        data.Values.AddRange(
            dgvData.Rows.Cast<DataGridViewRow>()
            .Where(row => !row.IsNewRow && row.Cells[0].Value is string && row.Cells[2].Value is double)
            .Select(row => new PeriodCodeValue { PeriodCode = (string)row.Cells[0].Value, RelativeTenor = row.Cells[1].Value as string, Value = (double)row.Cells[2].Value, RolloverCalendar = row.Cells[3].Value as string }));

        data.Tag = true;
    }

    /// <summary>
    /// Copies column 1 of each grid row into the series values by row index. This relies on the
    /// grid rows and the series values being in the same order, which is why row adding and
    /// deleting are turned off for series.
    /// </summary>
    private void SyncContractSeries()
    {
        var cd = _ProfileSeries[GetSelProfile()];

        for (int idx = 0; idx < dgvData.RowCount; idx++)
        {
            cd.Values[idx] = (double)dgvData[1, idx].Value;
        }

        cd.Tag = true;
    }

    /// <summary>
    /// Shows the selected profile. The profile's type, stored as the ItemData value, chooses
    /// between per-date contract data in an unbound grid and a single series bound through a
    /// DataTable.
    /// </summary>
    private void ShowData()
    {
        if (cmbProfile.SelectedItem == null)
        {
            return;
        }

        using var cur = new WaitCursor();
        var selProfile = GetSelProfile();
        var selType = cmbProfile.GetSelData<string>();
        if (string.Compare(selType, "ContractData", StringComparison.OrdinalIgnoreCase) == 0)
        {
            if (!_ProfileOnDates.ContainsKey(selProfile))
            {
                // A product with no code yet has nothing stored, so it starts with an empty date
                // list.
                var onDates = _SelItem != null && !string.IsNullOrEmpty(_SelItem.Code) ? _Manager.GcbAPI.GetContractOnDates(_SelItem.ToString(), selProfile).ToArray() : [];
                Array.Sort(onDates);
                _ProfileOnDates[selProfile] = new OnDateInfo()
                {
                    OnDates = new(onDates),
                    SelOnDate = onDates.Length == 0 ? default : onDates.Max()
                };
                // Only for the first profile visited, the date box jumps to that profile's latest
                // date. Later profiles start from whatever date is currently showing.
                if (_ProfileOnDates.Count == 1 && onDates.Length != 0)
                {
                    dtpOnDate.Value = _ProfileOnDates[selProfile].SelOnDate;
                }
            }

            var od = dtpOnDate.Value.Date;

            // DatePkr.Tag records which profile's dates the picker is showing, so the picker is
            // refilled only when the profile changes. _ByCode keeps DatePkr_SelectionChanged from
            // calling back into ShowData meanwhile.
            if (string.Compare(DatePkr.Tag as string, selProfile, StringComparison.OrdinalIgnoreCase) != 0)
            {
                _ByCode = true;
                DatePkr.Values = _ProfileOnDates[selProfile].OnDates.ToArray();
                // Keeps the current date if this profile has data on it. Otherwise it returns to
                // the date last shown for the profile.
                DatePkr.SelectedValue = od = _ProfileOnDates[selProfile].OnDates.Contains(od) ? od : _ProfileOnDates[selProfile].SelOnDate;
                DatePkr.Tag = selProfile;
                if (!od.IsMissing())
                {
                    dtpOnDate.Value = od;
                }
                _ByCode = false;
            }

            if (_ProfileOnDates.ContainsKey(selProfile))
            {
                // Remembers the date now shown, so returning to this profile later restores it.
                _ProfileOnDates[selProfile].SelOnDate = od;
            }

            DatePkr.Enabled = true;
            dtpOnDate.Enabled = true;
            tbGo.Enabled = true;
            dgvData.AllowUserToAddRows = true;
            dgvData.AllowUserToDeleteRows = true;

            using (new WaitCursor())
            {
                // LoadData returns the cached set or fetches it. For a date with no stored data it
                // returns a new empty set, which the user can fill in.
                ShowData(LoadData(selProfile, od));
            }
        }
        else if (string.Compare(selType, "ContractDataSeries", StringComparison.OrdinalIgnoreCase) == 0)
        {
            // Series have no on-date, so the date controls are disabled. Row add and delete are
            // off because rows map to series values by index.
            DatePkr.Enabled = false;
            dtpOnDate.Enabled = false;
            tbGo.Enabled = false;

            dgvData.DataSource = null;
            dgvData.Rows.Clear();
            dgvData.Columns.Clear();
            dgvData.AllowUserToAddRows = false;
            dgvData.AllowUserToDeleteRows = false;

            if (!_ProfileSeries.ContainsKey(selProfile))
            {
                // Fetched once per profile. The result, even if null, is cached, so the profile is
                // not requested again.
                _ProfileSeries[selProfile] = _Manager.GcbAPI.GetContractDataSeries(_SelItem.ToString(), selProfile);
            }

            dgvData.DataSource = _ProfileSeries[selProfile]?.ToDataTable();
            if (dgvData.ColumnCount > 0)
            {
                // Column 0 holds the series keys and stays read-only. SyncContractSeries reads
                // only column 1.
                dgvData.Columns[0].ReadOnly = true;
            }
        }
    }

    /// <summary>
    /// Rebuilds the grid for one contract data set. _ByCode keeps CellValueChanged from treating
    /// the loaded rows as user edits, and each row is validated so bad rollover codes are flagged
    /// at once.
    /// </summary>
    private void ShowData(ContractData data)
    {
        _ByCode = true;

        ShowDataColumns();
        if (data != null)
        {
            foreach (var cd in data.Values)
            {
                var idx = dgvData.Rows.Add(cd.PeriodCode, cd.RelativeTenor, cd.Value, cd.RolloverCalendar);
                ValidateRow(dgvData.Rows[idx]);
            }
        }

        _ByCode = false;
    }

    /// <summary>
    /// Returns the cached data set for a profile and date, creating it on first request. A saved
    /// product (Id not 0) is fetched from the API with the date formatted as dd-MM-yyyy. If nothing
    /// is stored, a new set is made with code "Code|dd-MM-yyyy|profile", for example
    /// "ABC|dd-MM-yyyy|Main". An unsaved product gets an empty set carrying only the date.
    /// </summary>
    private ContractData LoadData(string profile, DateTime ondate)
    {
        ondate = ondate.Date;
        if (string.IsNullOrEmpty(profile))
        {
            profile = string.Empty;
        }

        // Creating the profile entry here also makes the cell-change handlers see this profile as
        // a contract data profile rather than a series profile.
        if (!_ProfileDatas.ContainsKey(profile))
        {
            _ProfileDatas.Add(profile, []);
        }

        if (_ProfileDatas[profile].ContainsKey(ondate))
        {
            return _ProfileDatas[profile][ondate];
        }

        if (_SelItem != null && _SelItem.Id != 0)
        {
            ContractData data;
            using (new WaitCursor())
            {
                data = _Manager.GcbAPI.GetContractData(_SelItem.ToString(), profile, ondate.ToString("dd-MM-yyyy"));
            }

            data ??= new ContractData()
            {
                Code = $"{_SelItem.Code}|{ondate:dd-MM-yyyy}|{profile}",
                OnDate = ondate,
                Profile = profile,
                SourceIdentity = _SelItem.Source
            };

            _ProfileDatas[profile].Add(ondate, data);
        }
        else
        {
            _ProfileDatas[profile].Add(ondate, new ContractData() { OnDate = ondate });
        }
        return _ProfileDatas[profile][ondate];
    }

    /// <summary>
    /// Uses the selected profile item's text. If no profile item is selected, the default profile
    /// text box supplies the key instead.
    /// </summary>
    private string GetSelProfile()
    {
        return cmbProfile.SelectedItem is ItemData item ? item.ToString() : cmbDefProfile.Text;
    }

    /// <summary>
    /// Checks only the rollover calendar cell. ErrorText is cleared first so a corrected value
    /// loses its mark, and an empty code is allowed. The grid shows the error because
    /// ShowCellErrors is on.
    /// </summary>
    private void ValidateRow(DataGridViewRow row)
    {
        foreach (DataGridViewCell cell in row.Cells)
        {
            if (cell.OwningColumn.Name.Equals(nameof(PeriodCodeValue.RolloverCalendar)))
            {
                // Rollover calendar validation
                cell.ErrorText = null;
                var code = cell.Value?.ToString();
                if (!string.IsNullOrEmpty(code) && !_RolloverCodes.Contains(code))
                {
                    cell.ErrorText = "Rollover code is invalid!";
                }
            }
        }
    }

    /// <summary>
    /// Creates the four unbound columns. SyncContractData reads them by position (tenor, relative,
    /// value, rollover), while ValidateRow and EditingControlShowing find them by name.
    /// </summary>
    private void ShowDataColumns()
    {
        dgvData.DataSource = null;
        dgvData.Rows.Clear();
        dgvData.Columns.Clear();

        dgvData.Columns.Add(new DataGridViewColumn()
        {
            Name = "Tenor",
            HeaderText = "Tenor",
            CellTemplate = new DataGridViewTextBoxCell(),
            MinimumWidth = 90,
            ValueType = typeof(string)
        });
        dgvData.Columns.Add(new DataGridViewColumn()
        {
            Name = "Relative",
            HeaderText = "Relative",
            CellTemplate = new DataGridViewTextBoxCell(),
            MinimumWidth = 90,
            ValueType = typeof(string)
        });
        dgvData.Columns.Add(new DataGridViewColumn()
        {
            Name = nameof(PeriodCodeValue.Value),
            HeaderText = "Value",
            CellTemplate = new DataGridViewTextBoxCell(),
            MinimumWidth = 90,
            ValueType = typeof(double)
        });
        dgvData.Columns.Add(new DataGridViewColumn()
        {
            Name = nameof(PeriodCodeValue.RolloverCalendar),
            HeaderText = "Rollover Calendar",
            CellTemplate = new DataGridViewTextBoxCell(),
            MinimumWidth = 90,
            ValueType = typeof(string)
        });
    }

    private void dgvData_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
    {
        // While NaN values are allowed, the data grid has stupid issues in trying to show NaN values.
        // Use this method to ensure that all double columns accept NaN values.

        if (dgvData.Columns[e.ColumnIndex].ValueType != typeof(double))
        {
            return;
        }

        try
        {
            e.Value = Convert.ToDouble(e.Value);
        }
        catch
        {
            e.Value = double.NaN;
        }

        e.ParsingApplied = true;
    }

    /// <summary>
    /// User edits are routed to whichever cache holds the current profile. Contract profiles always
    /// have a _ProfileDatas entry once LoadData has run, and series profiles never do.
    /// </summary>
    private void dgvData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        if (_ByCode)
        {
            return;
        }

        var profile = GetSelProfile();

        if (_ProfileDatas.ContainsKey(profile))
        {
            SyncContractData();
        }
        else if (_ProfileSeries.ContainsKey(profile))
        {
            SyncContractSeries();
        }

        _Changed = true;
        btnOK.Enabled = true;
    }

    /// <summary>
    /// Only contract data grids allow deleting rows, so only that cache needs resyncing.
    /// </summary>
    private void dgvData_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
    {
        if (_ByCode)
        {
            return;
        }

        if (_ProfileDatas.ContainsKey(GetSelProfile()))
        {
            SyncContractData();
        }

        _Changed = true;
        btnOK.Enabled = true;
    }

    /// <summary>
    /// Handles Ctrl+V only when the form and the grid are editable. After the paste, every row is
    /// revalidated and the data synced once, since a paste can change many cells.
    /// </summary>
    private void dgvData_KeyDown(object sender, KeyEventArgs e)
    {
        if (_ReadOnly || !e.Control || e.KeyCode != Keys.V || dgvData.ReadOnly)
        {
            return;
        }

        dgvData.PasteFromClipboard();

        var profile = GetSelProfile();

        if (_ProfileDatas.ContainsKey(profile))
        {
            dgvData.Rows.Cast<DataGridViewRow>().ForEach(ValidateRow);
            SyncContractData();
        }
        else if (_ProfileSeries.ContainsKey(profile))
        {
            SyncContractSeries();
        }

        _Changed = true;
        btnOK.Enabled = true;
    }

    /// <summary>
    /// Refreshes the rollover error mark when the user leaves a row.
    /// </summary>
    private void dgvData_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
    {
        ValidateRow(dgvData.Rows[e.RowIndex]);
    }

    /// <summary>
    /// Each branch sets AutoCompleteMode, so an editing TextBox reused from another column does not
    /// keep that column's settings. Rollover cells autocomplete from the sorted rollover codes,
    /// added only when the custom source is still empty.
    /// </summary>
    private void dgvData_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
        var col = dgvData.CurrentCell.OwningColumn.Name;

        if (col == null)
            return;

        if (e.Control is not TextBox text)
            return;

        if (col.Equals(nameof(PeriodCodeValue.RolloverCalendar)))
        {
            text.AutoCompleteMode = GlobalSettings.AutoCompleteMode;
            text.AutoCompleteSource = AutoCompleteSource.CustomSource;
            if (text.AutoCompleteCustomSource.Count == 0)
            {
                text.AutoCompleteCustomSource.AddRange(_RolloverCodes.OrderBy(c => c).ToArray());
            }
            text.SetExtendedFlags(TextBoxStyle.InitialUpperCase);
        }
        else if (col.EqualsAny("Tenor", "Relative"))
        {
            text.AutoCompleteMode = AutoCompleteMode.None;
            text.SetExtendedFlags(TextBoxStyle.InitialUpperCase);
        }
        else
        {
            text.AutoCompleteMode = AutoCompleteMode.None;
            text.SetExtendedFlags(TextBoxStyle.DisableMoveUpDown);
        }
    }

    //value changed handlers

    private void DatePkr_SelectionChanged(object sender, EventArgs e)
    {
        // Selections for which IsMinOrMax is true are ignored. Otherwise the date box follows the
        // picker, and the grid reloads unless the change came from code.
        if (DatePkr.SelectedValue.IsMinOrMax())
        {
            return;
        }

        dtpOnDate.Value = DatePkr.SelectedValue;
        if (!_ByCode)
        {
            ShowData();
        }
    }

    //event handlers

    private void tbPages_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Runs only the first time the Data tab is opened; tpData.Tag marks it as loaded. DoEvents
        // lets the tab paint before the profile list is fetched.
        if (!tbPages.SelectedTab.Equals(tpData) || tpData.Tag != null) return;
        Application.DoEvents();

        WaitCursor.Show();
        if (_SelItem != null)
        {
            var profiles = _Manager.GcbAPI.GetProfiles(_SelItem.ToString());
            // The default profile is added as a ContractData profile if the product has none with
            // that name, so it can always be selected.
            if (!string.IsNullOrWhiteSpace(_SelItem.DefaultProfile) && !profiles.Contains(_SelItem.DefaultProfile))
            {
                profiles.Add(new ProfileInfo { Name = _SelItem.DefaultProfile, Type = "ContractData" });
            }

            profiles.Sort();
            cmbProfile.Populate(profiles, p => new ItemData(p.Name, p.Type));
            // Selects the default profile, or the first profile if the default is not found.
            // Repeated ShowData calls are cheap because both data caches are keyed by profile.
            cmbProfile.SelectByItem(_SelItem.DefaultProfile);
            if (cmbProfile.SelectedIndex == -1 && cmbProfile.Items.Count > 0)
            {
                cmbProfile.SelectedIndex = 0;
            }
            ShowData();
        }
        WaitCursor.Reset();
        tpData.Tag = true;
    }

    /// <summary>
    /// Go adds the typed date to the profile's date list if it is new, keeping the list sorted. It
    /// then selects that date in the picker; DatePkr_SelectionChanged is the handler that loads the
    /// grid for a picked date.
    /// </summary>
    private void tsCmds_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
        var od = dtpOnDate.Value.Date;
        var p = GetSelProfile();
        if (_ProfileOnDates.ContainsKey(p) && !_ProfileOnDates[p].OnDates.Contains(od))
        {
            _ProfileOnDates[p].OnDates.Add(od);
            _ProfileOnDates[p].OnDates.Sort();
            DatePkr.Values = _ProfileOnDates[p].OnDates.ToArray();
        }
        DatePkr.SelectedValue = od;
    }

    private void cmbProfile_SelectedIndexChanged(object sender, EventArgs e)
    {
        ShowData();
    }

    /// <summary>
    /// Unlocking lets the user type a code. Relocking after a manual code edit clears _UserChanged
    /// and rebuilds the code from the fields by calling the shared handler with cmbSupplier as the
    /// sender.
    /// </summary>
    private void pbLock_Click(object sender, EventArgs e)
    {
        if (txtCode.ReadOnly)
        {
            pbLock.Image = GlobalResources.LoadGlbResImage(1828, ImageSize.Medium16);
            txtCode.ReadOnly = false;
            txtCode.Select();
        }
        else
        {
            pbLock.Image = GlobalResources.LoadGlbResImage(1827, ImageSize.Medium16);
            txtCode.ReadOnly = true;
            if (_UserChanged)
            {
                _UserChanged = false;
                txtName_TextChanged(cmbSupplier, EventArgs.Empty);
            }
            txtName.Select();
        }
    }

    /// <summary>
    /// The tooltip is created in Load only when the lock icon is visible, so it may be null here.
    /// </summary>
    private void pbLock_MouseEnter(object sender, EventArgs e)
    {
        if (_ToolTip == null)
        {
            return;
        }

        _ToolTip.Active = true;
        if (txtCode.ReadOnly)
        {
            _ToolTip.ToolTipTitle = "Locked";
            _ToolTip.ToolTipText = ResModule.LoadResString(293);
        }
        else
        {
            _ToolTip.ToolTipTitle = "Unlocked";
            _ToolTip.ToolTipText = ResModule.LoadResString(294);
        }
    }

    /// <summary>
    /// Shared change handler for the Details fields. Unless the user has typed a code, the code is
    /// rebuilt from category, supplier, commodity, product and basis joined by '|', for example
    /// "Metals|S1|Copper|Cathode|Spot".
    /// </summary>
    private void txtName_TextChanged(object sender, EventArgs e)
    {
        if (sender.Equals(txtCode))
        {
            _UserChanged = true;
        }
        else if (!_UserChanged && sender.EqualsAny(cmbCategory, cmbSupplier, cmbCommodity, cmbProduct, cmbMarketBasis))
        {
            // Setting txtCode.Text re-enters this handler with txtCode as the sender, which sets
            // _UserChanged to true. The next line resets it, so a generated code is not mistaken
            // for a typed one.
            txtCode.Text = CoreExtensions.Join([cmbCategory.Text.Trim(), cmbSupplier.Text.Trim(), cmbCommodity.Text.Trim(), cmbProduct.Text.Trim(), cmbMarketBasis.Text.Trim()], '|', StringSplitOptions.RemoveEmptyEntries);
            _UserChanged = false;
        }
        btnOK.Enabled = true;
    }

    /// <summary>
    /// Applies the theme and grid settings, fills the lookup lists, then copies either the selected
    /// item or the template item into the fields. Those assignments fire the change handlers, so
    /// the final lines reset _Changed and disable OK again.
    /// </summary>
    private void frmProduct_Load(object sender, EventArgs e)
    {
        SuspendLayout();
        SettingsManager.ApplyTheme(this);

        GlobalResources.AddFieldReqIcon([.. new Control[] { cmbCategory, txtCode, cmbSupplier, cmbCommodity, cmbProduct, cmbMarketBasis }], false);

        tbGo.Image = GlobalResources.LoadGlbResImage(1714, ImageSize.Medium16);
        pbLock.Image = GlobalResources.LoadGlbResImage(1827, ImageSize.Medium16);

        dgvData.SetOptimizedDoubleBuffer(true);
        dgvData.AllowDrop = false;
        dgvData.AllowUserToAddRows = true;
        dgvData.AllowUserToDeleteRows = true;
        dgvData.AllowUserToOrderColumns = false;
        dgvData.AllowUserToResizeColumns = true;
        dgvData.AllowUserToResizeRows = false;
        dgvData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dgvData.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
        dgvData.BorderStyle = BorderStyle.Fixed3D;
        dgvData.CellBorderStyle = DataGridViewCellBorderStyle.Single;
        dgvData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        dgvData.GridColor = ControlPaint.LightLight(SystemColors.GrayText);
        dgvData.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        dgvData.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
        dgvData.EditingPanel.BorderStyle = BorderStyle.FixedSingle;
        dgvData.ShowCellToolTips = true;
        dgvData.ShowCellErrors = true;
        dgvData.ShowRowErrors = true;
        dgvData.StandardTab = false;
        pCtl.Initialize(_Manager.Dialogs, GcbManager.DefaultPropertyTypes);
        pCtl.SetTypeLists(_Manager, _Manager);

        ShowDataColumns();
        SettingsManager.RestoreState(this);
        ResumeLayout();

        _Manager.PopulateQuickList(cmbCategory, QuickType.Categories, typeof(ProductInfo));
        _Manager.PopulateQuickList(cmbSupplier, QuickType.Suppliers);
        _Manager.PopulateQuickList(cmbCommodity, QuickType.Commodities);
        _Manager.PopulateQuickList(cmbProduct, QuickType.Products);
        _Manager.PopulateQuickList(cmbMarketBasis, QuickType.MarketBasis);
        _Manager.PopulateQuickList(cmbCurrency, QuickType.Currencies, PopulateOption.Fill);
        _Manager.PopulateTypeList(cmbUnit, MetaType.Units, PopulateOption.Fill);
        _Manager.PopulateTypeList(cmbHoliday, MetaType.CalendarTypes, CalendarBaseType.None, PopulateOption.Fill);
        _Manager.PopulateTypeList(cmbRollover, MetaType.CalendarTypes, CalendarBaseType.Rollover, PopulateOption.Fill);
        // Rollover codes come from calendar types whose base type is a rollover type. This is the
        // same source as the rollover combo, so grid values can be checked against it.
        _RolloverCodes.AddRange(_Manager.CalendarTypes.Where(c => c.BaseType.IsRollover()).Select(c => c.Code));

        cmbFairValue.Items.Clear();
        cmbFairValue.Items.AddRange(new object[] {
            new ItemData("Not Set/Unknown", 0),
            new ItemData("Quoted prices in active markets", 1),
            new ItemData("Valuation based on market observables", 2),
            new ItemData("Unobservable or internal assessments", 3) });

        txtCode.SetExtendedFlags(TextBoxStyle.InitialUpperCase);
        // A new product's code is generated from the fields by default. The visible lock icon lets
        // the user unlock it and type one.
        txtCode.ReadOnly = _SelItem == null;

        var prod = _SelItem ?? _DefItem;
        if (prod != null)
        {
            //Details
            cmbCategory.Text = prod.Category;
            // An existing product's category can be changed only if it is blank. A template item
            // only pre-fills the category, which stays editable.
            cmbCategory.Enabled = _SelItem == null || string.IsNullOrWhiteSpace(prod.Category);
            if (_SelItem != null)
            {
                txtCode.Text = prod.Code;
                // An existing code is locked and the lock icon hidden, so it cannot be changed. An
                // item without a code keeps the box editable.
                txtCode.ReadOnly = !string.IsNullOrWhiteSpace(prod.Code);
                pbLock.Visible = !txtCode.ReadOnly;
            }
            txtName.Text = prod.Name;
            txtDescription.Text = prod.Description;
            cmbDefProfile.Text = prod.DefaultProfile;
            cmbSupplier.Text = prod.Supplier;
            cmbCommodity.Text = prod.Commodity;
            cmbProduct.Text = prod.Product;
            cmbMarketBasis.Text = prod.MarketBasis;
            cmbCurrency.SelectByItem(prod.Currency);
            cmbUnit.SelectByData(_Manager.Units.GetId(prod.Units));
            cmbHoliday.SelectByData(_Manager.CalendarTypes.GetId(prod.HolidayCalendar));
            cmbRollover.SelectByData(_Manager.CalendarTypes.GetId(prod.RolloverCalendar));
            cmbFairValue.SelectByData(prod.FairValueCompliance);
            if (prod.HasProperties)
            {
                // Every loaded property is given Id 1.
                pCtl.InitializeProperties(new PropertyItems(prod.Properties.Select(cp => new PropertyItem(cp) { Id = 1 })));
            }

            if (_ReadOnly)
            {
                // Read-only mode changes the title through a resource string and locks every
                // editing control, including the grid and properties.
                Text = ResModule.LoadResString(106, Text);

                pCtl.ReadOnly = true;
                dgvData.AllowUserToAddRows = false;
                dgvData.AllowUserToDeleteRows = false;
                dgvData.ReadOnly = true;
                pbLock.Visible = false;

                new TextBox[] { txtDescription, txtName }.SetReadOnlyState(true);
                new Control[] { cmbCategory, cmbCommodity, cmbCurrency, cmbDefProfile, cmbFairValue, cmbHoliday, cmbMarketBasis, cmbProduct, cmbRollover, cmbSupplier, cmbUnit }.SetEnabledState(false);
            }
        }

        // The template's code is not copied, so when editing is allowed a code is generated at
        // once from the copied fields.
        if (pbLock.Visible)
        {
            _ToolTip = new ContextToolTip { IsBalloon = true, StripAmpersands = true, MaxWidth = 500, Active = false };
            _ToolTip.Initialize(pbLock.Handle);
            if (_DefItem != null)
            {
                _UserChanged = false;
                txtName_TextChanged(cmbSupplier, EventArgs.Empty);
            }

        }

        // Focus goes to the first field still needing input: category, then an empty editable
        // code, otherwise the name.
        if (string.IsNullOrEmpty(cmbCategory.Text))
        {
            cmbCategory.Select();
        }
        else if (!txtCode.ReadOnly && string.IsNullOrEmpty(txtCode.Text))
        {
            txtCode.Select();
        }
        else
        {
            txtName.Select();
        }

        _Changed = false;
        btnOK.Enabled = false;
    }

    private void frmProduct_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Asks only when grid data changed, the dialog is not closing with OK, and the close was
        // user-initiated or has no reason given. Answering No cancels the close.
        e.Cancel = _Changed && DialogResult != DialogResult.OK && ((e.CloseReason == CloseReason.None) || (e.CloseReason == CloseReason.UserClosing))
&& TaskDialog.Show(ResModule.LoadResString(301), TaskDialogIcon.Exclamation, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No;
        _ToolTip = null;
        SettingsManager.SaveState(this);
    }

    private void frmProduct_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Gives focus back to the owner window, if there is one.
        Owner?.Activate();
    }
}
