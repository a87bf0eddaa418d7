using System.ComponentModel;

namespace ObteTo.Gcb.Extensibility;

using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using XtremeReportControl;

internal class frmConversion : Form
{
    private readonly GcbManager _MngRef;
    private readonly DialogActionEventHandler _Callback;
    private int _ToDimension = -1;
    private bool _ByCode = true;
    private readonly Curve _Curve;
    private ObteTo.Gdm.API.Unit? _Unit;
    private IContainer components;

    [DebuggerNonUserCode]
    public frmConversion(GcbManager manager, Curve curve)
    {
        InitializeComponent();
        _MngRef = manager;
        _Callback = manager.AcquireCallback();
        _Curve = curve;
    }

    [DebuggerNonUserCode]
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && components is not null)
            {
                components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    internal GroupBox gbCurrency;
    internal GroupBox gbUnit;
    internal GroupBox gbOptions;
    internal PictureBox imgCurrency;
    internal PictureBox imgUnit;
    internal Label lblCurrency;
    internal Label lblUnit;
    internal Label lblPrecision;
    internal PictureBox imgCurrTo;
    internal PictureBox imgUnitTo;
    internal Label Label1;
    internal Label Label2;
    internal Label Label3;
    internal Label Label4;
    internal Label Label5;
    internal TextBox txtProvider;
    internal TextBox txtCurrency;
    internal TextBox txtDimension;
    internal TextBox txtUnit;
    internal Panel pnlEditCmds;
    internal ToolStrip tsEditCmds;
    internal ComboBox cmbProvider;
    internal ComboBox cmbCurrency;
    internal ComboBox cmbDimension;
    internal ComboBox cmbUnit;
    internal AxXtremeReportControl.AxReportControl rptProps;
    internal NumericUpDown udPrecision;
    internal Button btnOK;
    internal Button btnCancel;
    internal CheckBox chkCurrency;
    internal CheckBox chkUnits;
    internal CheckBox chkOptions;
    internal ToolStripButton tsbCopy;
    internal ToolStripButton tsbPaste;
    internal Label Label9;
    internal ComboBox cmbRounding;
    internal Label Label10;

    #region General
    private void btnOK_Click(object sender, EventArgs e)
    {
        if (cmbCurrency.SelectedItem is null && cmbUnit.SelectedItem is null)
        {
            _ = TaskDialog.Show(ResModule.LoadResString(207), TaskDialogIcon.Warning, TaskDialogButton.OK, null, null);
            return;
        }
        var uri = GetConversionUri();
        if (_Callback is not null)
        {
            var e2 = new DialogActionEventArgs(DialogAction.Confirm, uri);
            _Callback.Invoke(this, e2);
            if (e2.Cancel)
            {
                return;
            }
            if (e2.Handled)
            {
                DialogResult = DialogResult.None;
                Close();
                return;
            }
        }
        _MngRef.SelConversionUri = uri;
        DialogResult = DialogResult.OK;
        Close();
    }

    private void tsbCopy_Click(object sender, EventArgs e)
    {
        if (sender.Equals(tsbCopy))
        {
            Clipboard.SetText(GetConversionUri().GetUri());
        }
        else if (sender.Equals(tsbPaste) && Clipboard.ContainsText())
        {
            SetConversionUri(Clipboard.GetText());
        }
    }
    #endregion

    #region Conversions
    private CurveUri GetConversionUri()
    {
        var uri = new CurveUri(_Curve.Uri);
        uri.ClearConversionParameters();
        if (chkCurrency.Checked && cmbProvider.SelectedItem is not null && cmbCurrency.SelectedItem is not null && !string.IsNullOrEmpty(Strings.Trim(cmbProvider.Text)) && !string.IsNullOrEmpty(Strings.Trim(cmbCurrency.Text)))
        {
            uri.SetParameter("CurrencyProvider", cmbProvider.Text);
            uri.SetParameter("Currency", cmbCurrency.Text);
        }
        if (chkUnits.Checked && cmbUnit.SelectedItem is not null && !string.IsNullOrEmpty(Strings.Trim(cmbUnit.Text)))
        {
            var unit = _MngRef.Units.Find(cmbUnit.GetSelData<int>(0));
            uri.SetParameter("Unit", unit.Code);
            foreach (var item in from pi in from ReportRecord rc in rptProps.Records
                                                select (PropertyItem)rc.Tag
                                 where !string.IsNullOrEmpty(Strings.Trim(pi.Value))
                                 select pi)
            {
                switch (item.Type)
                {
                    case BaseType.Numeric:
                        uri.SetParameter(item.Name, item.ToDouble().ToString(CoreGlobals.DefaultCulture));
                        break;
                    case BaseType.ModelRef:
                        uri.SetParameter(item.Name, item.Value);
                        break;
                    default:
                        uri.SetParameter(item.Name, item.Value);
                        break;
                }
            }
        }
        if (!chkOptions.Checked)
        {
            return uri;
        }
        uri.SetParameter("Precision", Convert.ToInt32(udPrecision.Value).ToString());
        uri.SetParameter("RoundMode", cmbRounding.Text);
        return uri;
    }

    private void SetConversionUri(string uri)
    {
        SetConversionUri(new CurveUri(uri));
    }

    private void SetConversionUri(CurveUri uri)
    {
        string text;
        chkCurrency.Checked = false;
        chkUnits.Checked = false;
        chkOptions.Checked = false;
        if (chkCurrency.Enabled)
        {
            var currencyProviders = _MngRef.CurrencyProviders;
            text = Strings.Trim(uri.GetParameter("CurrencyProvider"));
            if (!string.IsNullOrEmpty(text) && currencyProviders.Contains(text))
            {
                var item = currencyProviders.Find(text);
                cmbProvider.SelectByData(item.Id);
                text = Strings.Trim(uri.GetParameter("Currency"));
                if (!string.IsNullOrEmpty(text) && item.ChildItems.Contains(text))
                {
                    item = item.ChildItems.Find(text);
                    cmbCurrency.SelectByData(item.Id);
                }
                chkCurrency.Checked = true;
            }
        }
        if (chkUnits.Enabled)
        {
            var units = _MngRef.Units;
            text = Strings.Trim(uri.GetParameter("Unit"));
            if (!string.IsNullOrEmpty(text) && units.Contains(text))
            {
                var unit = units.Find(text);
                cmbDimension.SelectByData(unit.DimensionId);
                cmbUnit.SelectByData(unit.Id);
                foreach (ReportRecord record in rptProps.Records)
                {
                    var propertyItem = (PropertyItem)record.Tag;
                    text = Strings.Trim(uri.GetParameter(propertyItem.Name));
                    if (string.IsNullOrEmpty(text))
                    {
                        continue;
                    }
                    switch (propertyItem.Type)
                    {
                        case BaseType.Numeric:
                            if (!Information.IsNumeric(text))
                            {
                                continue;
                            }
                            propertyItem.ValueAsDouble = double.Parse(text, CoreGlobals.DefaultCulture);
                            record[2].Value = propertyItem.ValueAsDouble;
                            break;
                        case BaseType.ModelRef:
                            if (!units.Contains(text))
                            {
                                continue;
                            }
                            propertyItem.Value = text;
                            record[2].Value = units.Find(text).Id;
                            break;
                        default:
                            propertyItem.Value = text;
                            record[2].Value = text;
                            break;
                    }
                }
                rptProps.Populate();
                rptProps.Populate();
                chkUnits.Checked = true;
            }
        }
        if (!chkOptions.Enabled)
        {
            return;
        }
        text = Strings.Trim(uri.GetParameter("Precision"));
        if (Information.IsNumeric(text) && udPrecision.CanSetValue(int.Parse(text)))
        {
            udPrecision.Value = int.Parse(text);
            chkOptions.Checked = true;
        }
        text = Strings.Trim(uri.GetParameter("RoundMode"));
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        var roundingMethod = Enum.GetValues(typeof(RoundingMethod)).Cast<RoundingMethod>().FirstOrDefault(v => v.EqualsNone(RoundingMethod.None) && v.ToString().Equals(text, StringComparison.OrdinalIgnoreCase));
        if (roundingMethod == RoundingMethod.None)
        {
            return;
        }
        cmbRounding.SelectByData(roundingMethod);
        chkOptions.Checked = true;
    }

    #region Report
    private void rptProps_ValueChanged(object sender, AxXtremeReportControl._DReportControlEvents_ValueChangedEvent e)
    {
        var propertyItem = (PropertyItem)e.row.Record.Tag;
        switch (propertyItem.Type)
        {
            case BaseType.ModelRef:
                propertyItem.Value = _MngRef.Units.GetCode(Convert.ToInt32(Conversion.Val(e.item.Value)), "");
                break;
            case BaseType.Numeric:
                if (!string.IsNullOrEmpty(Strings.Trim(Convert.ToString(e.item.Value))) && Information.IsNumeric(e.item.Value))
                {
                    propertyItem.ValueAsDouble = Convert.ToDouble(e.item.Value);
                    e.item.Value = propertyItem.FormatDouble("");
                }
                else
                {
                    propertyItem.Reset();
                    e.item.Value = Strings.Trim(propertyItem.Value);
                }
                break;
            default:
                propertyItem.Value = Convert.ToString(e.item.Value);
                break;
        }
        btnOK.Enabled = true;
    }
    #endregion

    private void cmbProvider_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (sender.Equals(cmbProvider) && cmbProvider.SelectedItem is not null)
        {
            var item = (ItemData)cmbProvider.SelectedItem;
            if (item.GetData<int>(0) > 0)
            {
                _MngRef.PopulateQuickList(cmbCurrency, QuickType.Currencies, item.ToString());
                if (cmbCurrency.Items.Count > 0)
                {
                    cmbCurrency.SelectedIndex = 0;
                }
            }
            else
            {
                cmbCurrency.Items.Clear();
                cmbCurrency.DropDownWidth = cmbCurrency.Width;
            }
        }
        else if (sender.Equals(cmbDimension) && cmbDimension.SelectedItem is not null)
        {
            var data = ((ItemData)cmbDimension.SelectedItem).GetData<int>(0);
            if (data > 0)
            {
                if (data != _ToDimension)
                {
                    _ToDimension = data;
                    _MngRef.PopulateTypeList(cmbUnit, MetaType.Units, data);
                    if (cmbUnit.Items.Count > 0)
                    {
                        cmbUnit.SelectedIndex = 0;
                    }
                    SetUnitFactors(_Unit.Dimension, (UnitDimension)_ToDimension);
                }
            }
            else
            {
                _ToDimension = -1;
                cmbUnit.Items.Clear();
                cmbUnit.DropDownWidth = cmbUnit.Width;
                rptProps.Records.DeleteAll();
                rptProps.Populate();
            }
        }
        btnOK.Enabled = true;
    }

    private void chkCurrency_CheckedChanged(object sender, EventArgs e)
    {
        if (!_ByCode && sender is not null)
        {
            var isChecked = ((CheckBox)sender).Checked;
            if (Equals(sender, chkCurrency))
            {
                txtProvider.Enabled = isChecked;
                txtCurrency.Enabled = isChecked;
                if (isChecked)
                {
                    cmbProvider.Enabled = Convert.ToBoolean(cmbProvider.Tag);
                    cmbCurrency.Enabled = Convert.ToBoolean(cmbCurrency.Tag);
                }
                else
                {
                    cmbProvider.Tag = cmbProvider.Enabled;
                    cmbProvider.Enabled = false;
                    cmbCurrency.Tag = cmbCurrency.Enabled;
                    cmbCurrency.Enabled = false;
                }
            }
            else if (sender.Equals(chkUnits))
            {
                txtDimension.Enabled = isChecked;
                txtUnit.Enabled = isChecked;
                cmbDimension.Enabled = isChecked;
                cmbUnit.Enabled = isChecked;
                rptProps.Enabled = isChecked;
            }
            else if (sender.Equals(chkOptions))
            {
                udPrecision.Enabled = isChecked;
                cmbRounding.Enabled = isChecked;
            }
        }
        btnOK.Enabled = chkCurrency.Checked || chkUnits.Checked || chkOptions.Checked;
    }

    private void rptProps_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
    {
        rptProps.SelectRow(e.GetKeyData());
    }

    private void frmConversion_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
        HelpManager.ShowHelp("idh_conversion");
    }

    private void InitConversion()
    {
        _ByCode = false;
        _Unit = _MngRef.Units.Find(_Curve.Units);

        if (!string.IsNullOrEmpty(Strings.Trim(_Curve.Currency)))
        {
            _MngRef.PopulateQuickList(cmbProvider, QuickType.CurrencyProviders, PopulateOption.InstanceId);
            var pv = _Curve.Properties.GetValue("CurrencyProvider", true);
            txtProvider.Text = pv;
            pv = Strings.Trim(_Curve.Currency);
            if (!string.IsNullOrEmpty(pv))
            {
                txtCurrency.Text = pv;
                foreach (var currencyProvider in _MngRef.CurrencyProviders)
                {
                    var child = currencyProvider.ChildItems.Find(pv);
                    if (child is null)
                    {
                        continue;
                    }
                    cmbProvider.SelectByData(currencyProvider.Id);
                    cmbCurrency.SelectByData(child.Id);
                    break;
                }
            }
        }
        else
        {
            chkCurrency.Checked = false;
            chkCurrency.Enabled = false;
        }
        if (_Unit is not null)
        {
            txtDimension.Text = _Unit.Dimension.ToString();
            txtUnit.Text = _Unit.DisplayName;
            _MngRef.PopulateQuickList(cmbDimension, QuickType.UnitDimensions, PopulateOption.InstanceId);
            cmbDimension.SelectByData(_Unit.DimensionId);
            cmbUnit.SelectByData(_Unit.Id);
            SetUnitFactors(_Unit.Dimension);
        }
        else
        {
            chkUnits.Checked = false;
            chkUnits.Enabled = false;
        }
        udPrecision.Value = 2;
        cmbRounding.PopulateEnum<RoundingMethod>(new[] { RoundingMethod.None }, PopulateOption.None);
        cmbRounding.SelectByData(RoundingMethod.None);
        var uri = new CurveUri(_Curve.Uri);
        if (uri.HasConversionParameters)
        {
            SetConversionUri(uri);
        }
    }

    private void SetUnitFactors(UnitDimension dimension)
    {
        SetUnitFactors(dimension, dimension);
    }

    private void SetUnitFactors(UnitDimension from, UnitDimension to)
    {
        rptProps.Records.DeleteAll();
        foreach (var unitFactor in GcbGlobals.GetUnitFactors(from, to))
        {
            SetUnitFactor(rptProps.Records.Add(), unitFactor);
        }
        rptProps.Populate();
    }

    private void SetUnitFactor(XtremeReportControl.ReportRecord record, PropertyItem factor)
    {
        ReportRecordItem item;
        record.AddItem(string.Empty).Icon = 1226;
        record.AddItem(factor.Name);
        factor.Value = _Curve.Properties.GetValue(factor.Name, true);
        switch (factor.Type)
        {
            case BaseType.ModelRef:
                item = record.AddItem(0);
                item.CreateEditOptions();
                item.EditOptions.AddComboButton(false);
                item.EditOptions.ConstraintEdit = true;
                _MngRef.PopulateTypeList(item.EditOptions, MetaType.Units, PopulateOption.InstanceId);
                item.Value = _MngRef.Units.GetId(_MngRef.Units.GetName(factor.Value, ""), 0);
                break;
            case BaseType.Numeric:
                item = record.AddItem(factor.ToDouble().ToString());
                item.CreateEditOptions();
                item.EditOptions.SelectTextOnEdit = true;
                break;
            default:
                factor.Value = _Curve.Properties.GetValue(factor.Name, true);
                item = record.AddItem(Strings.Trim(factor.Value));
                item.CreateEditOptions();
                item.EditOptions.SelectTextOnEdit = true;
                break;
        }
        record.Tag = factor;
    }

    #endregion

    #region Generated
    private void frmConversion_Load(object sender, EventArgs e)
    {
        SuspendLayout();
        SettingsManager.ApplyTheme(this);
        imgCurrency.Image = GlobalResources.LoadGlbResBitmap(1440, ImageSize.Size32);
        imgUnit.Image = GlobalResources.LoadGlbResBitmap(1441, ImageSize.Size32);
        imgCurrTo.Image = GlobalResources.LoadGlbResBitmap(1443, ImageSize.Size32);
        imgUnitTo.Image = GlobalResources.LoadGlbResBitmap(1443, ImageSize.Size32);
        tsbCopy.Image = GlobalResources.LoadGlbResImage(754);
        tsbPaste.Image = GlobalResources.LoadGlbResImage(755);
        lblCurrency.Text = ResModule.LoadResString(107);
        lblUnit.Text = ResModule.LoadResString(108);
        lblPrecision.Text = ResModule.LoadResString(109);
        rptProps.AllowColumnRemove = false;
        rptProps.AllowColumnReorder = false;
        rptProps.MultipleSelection = false;
        rptProps.AllowEdit = true;
        GlobalResources.AddGlbResImages(rptProps.Icons, new[] { 1700, 1226 });
        _ = rptProps.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Create);
        _ = rptProps.Columns.Add(1, "Name", 75, ReportColumnOption.TabTrackLine);
        _ = rptProps.Columns.Add(2, "Value", 100, ReportColumnOption.TabEdit);
        ResumeLayout();
        InitConversion();
        if (cmbProvider.Enabled)
        {
            cmbProvider.Select();
        }
        else if (cmbCurrency.Enabled)
        {
            cmbCurrency.Select();
        }
        else if (cmbDimension.Enabled)
        {
            cmbDimension.Select();
        }
        else if (cmbUnit.Enabled)
        {
            cmbUnit.Select();
        }
        else if (udPrecision.Enabled)
        {
            udPrecision.Select();
        }
    }

    private void frmConversion_FormClosed(object sender, FormClosedEventArgs e)
    {
        Owner?.Activate();
    }
    #endregion

    [DebuggerStepThrough]
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConversion));
        this.gbCurrency = new System.Windows.Forms.GroupBox();
        this.chkCurrency = new System.Windows.Forms.CheckBox();
        this.cmbCurrency = new System.Windows.Forms.ComboBox();
        this.cmbProvider = new System.Windows.Forms.ComboBox();
        this.imgCurrTo = new System.Windows.Forms.PictureBox();
        this.txtCurrency = new System.Windows.Forms.TextBox();
        this.txtProvider = new System.Windows.Forms.TextBox();
        this.Label2 = new System.Windows.Forms.Label();
        this.Label1 = new System.Windows.Forms.Label();
        this.lblCurrency = new System.Windows.Forms.Label();
        this.imgCurrency = new System.Windows.Forms.PictureBox();
        this.gbUnit = new System.Windows.Forms.GroupBox();
        this.rptProps = new AxXtremeReportControl.AxReportControl();
        this.cmbUnit = new System.Windows.Forms.ComboBox();
        this.chkUnits = new System.Windows.Forms.CheckBox();
        this.cmbDimension = new System.Windows.Forms.ComboBox();
        this.txtUnit = new System.Windows.Forms.TextBox();
        this.txtDimension = new System.Windows.Forms.TextBox();
        this.Label5 = new System.Windows.Forms.Label();
        this.Label4 = new System.Windows.Forms.Label();
        this.Label3 = new System.Windows.Forms.Label();
        this.lblUnit = new System.Windows.Forms.Label();
        this.imgUnit = new System.Windows.Forms.PictureBox();
        this.imgUnitTo = new System.Windows.Forms.PictureBox();
        this.gbOptions = new System.Windows.Forms.GroupBox();
        this.cmbRounding = new System.Windows.Forms.ComboBox();
        this.Label10 = new System.Windows.Forms.Label();
        this.Label9 = new System.Windows.Forms.Label();
        this.chkOptions = new System.Windows.Forms.CheckBox();
        this.udPrecision = new System.Windows.Forms.NumericUpDown();
        this.lblPrecision = new System.Windows.Forms.Label();
        this.btnOK = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.pnlEditCmds = new System.Windows.Forms.Panel();
        this.tsEditCmds = new System.Windows.Forms.ToolStrip();
        this.tsbCopy = new System.Windows.Forms.ToolStripButton();
        this.tsbPaste = new System.Windows.Forms.ToolStripButton();
        this.gbCurrency.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.imgCurrTo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgCurrency)).BeginInit();
        this.gbUnit.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.rptProps)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgUnit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgUnitTo)).BeginInit();
        this.gbOptions.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.udPrecision)).BeginInit();
        this.pnlEditCmds.SuspendLayout();
        this.tsEditCmds.SuspendLayout();
        this.SuspendLayout();
        // 
        // gbCurrency
        // 
        this.gbCurrency.Controls.Add(this.chkCurrency);
        this.gbCurrency.Controls.Add(this.cmbCurrency);
        this.gbCurrency.Controls.Add(this.cmbProvider);
        this.gbCurrency.Controls.Add(this.imgCurrTo);
        this.gbCurrency.Controls.Add(this.txtCurrency);
        this.gbCurrency.Controls.Add(this.txtProvider);
        this.gbCurrency.Controls.Add(this.Label2);
        this.gbCurrency.Controls.Add(this.Label1);
        this.gbCurrency.Controls.Add(this.lblCurrency);
        this.gbCurrency.Controls.Add(this.imgCurrency);
        this.gbCurrency.Location = new System.Drawing.Point(8, 8);
        this.gbCurrency.Name = "gbCurrency";
        this.gbCurrency.Size = new System.Drawing.Size(477, 111);
        this.gbCurrency.TabIndex = 0;
        this.gbCurrency.TabStop = false;
        this.gbCurrency.Text = "      Currency conversion";
        // 
        // chkCurrency
        // 
        this.chkCurrency.AutoSize = true;
        this.chkCurrency.Checked = true;
        this.chkCurrency.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkCurrency.Location = new System.Drawing.Point(8, 0);
        this.chkCurrency.Name = "chkCurrency";
        this.chkCurrency.Size = new System.Drawing.Size(15, 14);
        this.chkCurrency.TabIndex = 0;
        this.chkCurrency.UseVisualStyleBackColor = true;
        this.chkCurrency.CheckedChanged += new System.EventHandler(this.chkCurrency_CheckedChanged);
        // 
        // cmbCurrency
        // 
        this.cmbCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbCurrency.FormattingEnabled = true;
        this.cmbCurrency.IntegralHeight = false;
        this.cmbCurrency.Location = new System.Drawing.Point(290, 78);
        this.cmbCurrency.Name = "cmbCurrency";
        this.cmbCurrency.Size = new System.Drawing.Size(170, 21);
        this.cmbCurrency.TabIndex = 9;
        this.cmbCurrency.SelectedIndexChanged += new System.EventHandler(this.cmbProvider_SelectedIndexChanged);
        // 
        // cmbProvider
        // 
        this.cmbProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbProvider.FormattingEnabled = true;
        this.cmbProvider.IntegralHeight = false;
        this.cmbProvider.Location = new System.Drawing.Point(290, 55);
        this.cmbProvider.Name = "cmbProvider";
        this.cmbProvider.Size = new System.Drawing.Size(170, 21);
        this.cmbProvider.TabIndex = 3;
        this.cmbProvider.SelectedIndexChanged += new System.EventHandler(this.cmbProvider_SelectedIndexChanged);
        // 
        // imgCurrTo
        // 
        this.imgCurrTo.Location = new System.Drawing.Point(257, 58);
        this.imgCurrTo.Name = "imgCurrTo";
        this.imgCurrTo.Size = new System.Drawing.Size(32, 32);
        this.imgCurrTo.TabIndex = 19;
        this.imgCurrTo.TabStop = false;
        // 
        // txtCurrency
        // 
        this.txtCurrency.ForeColor = System.Drawing.SystemColors.GrayText;
        this.txtCurrency.Location = new System.Drawing.Point(86, 78);
        this.txtCurrency.Name = "txtCurrency";
        this.txtCurrency.ReadOnly = true;
        this.txtCurrency.Size = new System.Drawing.Size(170, 20);
        this.txtCurrency.TabIndex = 10;
        this.txtCurrency.TabStop = false;
        // 
        // txtProvider
        // 
        this.txtProvider.ForeColor = System.Drawing.SystemColors.GrayText;
        this.txtProvider.Location = new System.Drawing.Point(86, 55);
        this.txtProvider.Name = "txtProvider";
        this.txtProvider.ReadOnly = true;
        this.txtProvider.Size = new System.Drawing.Size(170, 20);
        this.txtProvider.TabIndex = 4;
        this.txtProvider.TabStop = false;
        // 
        // Label2
        // 
        this.Label2.AutoSize = true;
        this.Label2.Location = new System.Drawing.Point(12, 81);
        this.Label2.Name = "Label2";
        this.Label2.Size = new System.Drawing.Size(52, 13);
        this.Label2.TabIndex = 8;
        this.Label2.Text = "&Currency:";
        // 
        // Label1
        // 
        this.Label1.AutoSize = true;
        this.Label1.Location = new System.Drawing.Point(12, 58);
        this.Label1.Name = "Label1";
        this.Label1.Size = new System.Drawing.Size(49, 13);
        this.Label1.TabIndex = 2;
        this.Label1.Text = "&Provider:";
        // 
        // lblCurrency
        // 
        this.lblCurrency.Location = new System.Drawing.Point(44, 19);
        this.lblCurrency.Name = "lblCurrency";
        this.lblCurrency.Size = new System.Drawing.Size(416, 30);
        this.lblCurrency.TabIndex = 1;
        this.lblCurrency.Text = "info...";
        // 
        // imgCurrency
        // 
        this.imgCurrency.Location = new System.Drawing.Point(8, 19);
        this.imgCurrency.Name = "imgCurrency";
        this.imgCurrency.Size = new System.Drawing.Size(32, 32);
        this.imgCurrency.TabIndex = 13;
        this.imgCurrency.TabStop = false;
        // 
        // gbUnit
        // 
        this.gbUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)));
        this.gbUnit.Controls.Add(this.rptProps);
        this.gbUnit.Controls.Add(this.cmbUnit);
        this.gbUnit.Controls.Add(this.chkUnits);
        this.gbUnit.Controls.Add(this.cmbDimension);
        this.gbUnit.Controls.Add(this.txtUnit);
        this.gbUnit.Controls.Add(this.txtDimension);
        this.gbUnit.Controls.Add(this.Label5);
        this.gbUnit.Controls.Add(this.Label4);
        this.gbUnit.Controls.Add(this.Label3);
        this.gbUnit.Controls.Add(this.lblUnit);
        this.gbUnit.Controls.Add(this.imgUnit);
        this.gbUnit.Controls.Add(this.imgUnitTo);
        this.gbUnit.Location = new System.Drawing.Point(8, 125);
        this.gbUnit.Name = "gbUnit";
        this.gbUnit.Size = new System.Drawing.Size(477, 281);
        this.gbUnit.TabIndex = 1;
        this.gbUnit.TabStop = false;
        this.gbUnit.Text = "      Unit conversion";
        // 
        // rptProps
        // 
        this.rptProps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.rptProps.Location = new System.Drawing.Point(86, 102);
        this.rptProps.Name = "rptProps";
        this.rptProps.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptProps.OcxState")));
        this.rptProps.Size = new System.Drawing.Size(374, 168);
        this.rptProps.TabIndex = 9;
        this.rptProps.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptProps_KeyDownEvent);
        this.rptProps.ValueChanged += new AxXtremeReportControl._DReportControlEvents_ValueChangedEventHandler(this.rptProps_ValueChanged);
        // 
        // cmbUnit
        // 
        this.cmbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbUnit.FormattingEnabled = true;
        this.cmbUnit.IntegralHeight = false;
        this.cmbUnit.Location = new System.Drawing.Point(290, 78);
        this.cmbUnit.Name = "cmbUnit";
        this.cmbUnit.Size = new System.Drawing.Size(170, 21);
        this.cmbUnit.TabIndex = 6;
        this.cmbUnit.SelectedIndexChanged += new System.EventHandler(this.cmbProvider_SelectedIndexChanged);
        // 
        // chkUnits
        // 
        this.chkUnits.AutoSize = true;
        this.chkUnits.Checked = true;
        this.chkUnits.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkUnits.Location = new System.Drawing.Point(8, 0);
        this.chkUnits.Name = "chkUnits";
        this.chkUnits.Size = new System.Drawing.Size(15, 14);
        this.chkUnits.TabIndex = 0;
        this.chkUnits.UseVisualStyleBackColor = true;
        this.chkUnits.CheckedChanged += new System.EventHandler(this.chkCurrency_CheckedChanged);
        // 
        // cmbDimension
        // 
        this.cmbDimension.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbDimension.FormattingEnabled = true;
        this.cmbDimension.IntegralHeight = false;
        this.cmbDimension.Location = new System.Drawing.Point(290, 55);
        this.cmbDimension.Name = "cmbDimension";
        this.cmbDimension.Size = new System.Drawing.Size(170, 21);
        this.cmbDimension.TabIndex = 3;
        this.cmbDimension.SelectedIndexChanged += new System.EventHandler(this.cmbProvider_SelectedIndexChanged);
        // 
        // txtUnit
        // 
        this.txtUnit.ForeColor = System.Drawing.SystemColors.GrayText;
        this.txtUnit.Location = new System.Drawing.Point(86, 78);
        this.txtUnit.Name = "txtUnit";
        this.txtUnit.ReadOnly = true;
        this.txtUnit.Size = new System.Drawing.Size(170, 20);
        this.txtUnit.TabIndex = 7;
        this.txtUnit.TabStop = false;
        // 
        // txtDimension
        // 
        this.txtDimension.ForeColor = System.Drawing.SystemColors.GrayText;
        this.txtDimension.Location = new System.Drawing.Point(86, 55);
        this.txtDimension.Name = "txtDimension";
        this.txtDimension.ReadOnly = true;
        this.txtDimension.Size = new System.Drawing.Size(170, 20);
        this.txtDimension.TabIndex = 4;
        this.txtDimension.TabStop = false;
        // 
        // Label5
        // 
        this.Label5.AutoSize = true;
        this.Label5.Location = new System.Drawing.Point(12, 105);
        this.Label5.Name = "Label5";
        this.Label5.Size = new System.Drawing.Size(63, 13);
        this.Label5.TabIndex = 8;
        this.Label5.Text = "Para&meters:";
        // 
        // Label4
        // 
        this.Label4.AutoSize = true;
        this.Label4.Location = new System.Drawing.Point(12, 81);
        this.Label4.Name = "Label4";
        this.Label4.Size = new System.Drawing.Size(29, 13);
        this.Label4.TabIndex = 5;
        this.Label4.Text = "&Unit:";
        // 
        // Label3
        // 
        this.Label3.AutoSize = true;
        this.Label3.Location = new System.Drawing.Point(12, 58);
        this.Label3.Name = "Label3";
        this.Label3.Size = new System.Drawing.Size(59, 13);
        this.Label3.TabIndex = 2;
        this.Label3.Text = "&Dimension:";
        // 
        // lblUnit
        // 
        this.lblUnit.Location = new System.Drawing.Point(44, 19);
        this.lblUnit.Name = "lblUnit";
        this.lblUnit.Size = new System.Drawing.Size(416, 30);
        this.lblUnit.TabIndex = 1;
        this.lblUnit.Text = "info...";
        // 
        // imgUnit
        // 
        this.imgUnit.Location = new System.Drawing.Point(8, 19);
        this.imgUnit.Name = "imgUnit";
        this.imgUnit.Size = new System.Drawing.Size(32, 32);
        this.imgUnit.TabIndex = 14;
        this.imgUnit.TabStop = false;
        // 
        // imgUnitTo
        // 
        this.imgUnitTo.Location = new System.Drawing.Point(257, 58);
        this.imgUnitTo.Name = "imgUnitTo";
        this.imgUnitTo.Size = new System.Drawing.Size(32, 32);
        this.imgUnitTo.TabIndex = 22;
        this.imgUnitTo.TabStop = false;
        // 
        // gbOptions
        // 
        this.gbOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.gbOptions.Controls.Add(this.cmbRounding);
        this.gbOptions.Controls.Add(this.Label10);
        this.gbOptions.Controls.Add(this.Label9);
        this.gbOptions.Controls.Add(this.chkOptions);
        this.gbOptions.Controls.Add(this.udPrecision);
        this.gbOptions.Controls.Add(this.lblPrecision);
        this.gbOptions.Location = new System.Drawing.Point(8, 412);
        this.gbOptions.Name = "gbOptions";
        this.gbOptions.Size = new System.Drawing.Size(477, 70);
        this.gbOptions.TabIndex = 3;
        this.gbOptions.TabStop = false;
        this.gbOptions.Text = "      Options";
        // 
        // cmbRounding
        // 
        this.cmbRounding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbRounding.FormattingEnabled = true;
        this.cmbRounding.IntegralHeight = false;
        this.cmbRounding.Location = new System.Drawing.Point(385, 39);
        this.cmbRounding.Name = "cmbRounding";
        this.cmbRounding.Size = new System.Drawing.Size(75, 21);
        this.cmbRounding.Sorted = true;
        this.cmbRounding.TabIndex = 5;
        this.cmbRounding.SelectedIndexChanged += new System.EventHandler(this.cmbProvider_SelectedIndexChanged);
        // 
        // Label10
        // 
        this.Label10.AutoSize = true;
        this.Label10.Location = new System.Drawing.Point(319, 42);
        this.Label10.Name = "Label10";
        this.Label10.Size = new System.Drawing.Size(56, 13);
        this.Label10.TabIndex = 4;
        this.Label10.Text = "R&ounding:";
        // 
        // Label9
        // 
        this.Label9.AutoSize = true;
        this.Label9.Location = new System.Drawing.Point(319, 18);
        this.Label9.Name = "Label9";
        this.Label9.Size = new System.Drawing.Size(53, 13);
        this.Label9.TabIndex = 3;
        this.Label9.Text = "Pr&ecision:";
        // 
        // chkOptions
        // 
        this.chkOptions.AutoSize = true;
        this.chkOptions.Checked = true;
        this.chkOptions.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkOptions.Location = new System.Drawing.Point(8, 0);
        this.chkOptions.Name = "chkOptions";
        this.chkOptions.Size = new System.Drawing.Size(15, 14);
        this.chkOptions.TabIndex = 0;
        this.chkOptions.UseVisualStyleBackColor = true;
        this.chkOptions.CheckedChanged += new System.EventHandler(this.chkCurrency_CheckedChanged);
        // 
        // udPrecision
        // 
        this.udPrecision.Location = new System.Drawing.Point(385, 16);
        this.udPrecision.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
        this.udPrecision.Name = "udPrecision";
        this.udPrecision.Size = new System.Drawing.Size(75, 20);
        this.udPrecision.TabIndex = 2;
        this.udPrecision.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.udPrecision.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
        this.udPrecision.ValueChanged += new System.EventHandler(this.cmbProvider_SelectedIndexChanged);
        // 
        // lblPrecision
        // 
        this.lblPrecision.Location = new System.Drawing.Point(8, 18);
        this.lblPrecision.Name = "lblPrecision";
        this.lblPrecision.Size = new System.Drawing.Size(305, 42);
        this.lblPrecision.TabIndex = 1;
        this.lblPrecision.Text = "info...";
        // 
        // btnOK
        // 
        this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOK.Enabled = false;
        this.btnOK.Location = new System.Drawing.Point(319, 489);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(80, 24);
        this.btnOK.TabIndex = 4;
        this.btnOK.Text = "OK";
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(405, 489);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(80, 24);
        this.btnCancel.TabIndex = 5;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // pnlEditCmds
        // 
        this.pnlEditCmds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.pnlEditCmds.Controls.Add(this.tsEditCmds);
        this.pnlEditCmds.Location = new System.Drawing.Point(8, 489);
        this.pnlEditCmds.Name = "pnlEditCmds";
        this.pnlEditCmds.Size = new System.Drawing.Size(47, 24);
        this.pnlEditCmds.TabIndex = 8;
        // 
        // tsEditCmds
        // 
        this.tsEditCmds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.tsEditCmds.BackColor = System.Drawing.Color.Transparent;
        this.tsEditCmds.Dock = System.Windows.Forms.DockStyle.None;
        this.tsEditCmds.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.tsEditCmds.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCopy,
            this.tsbPaste});
        this.tsEditCmds.Location = new System.Drawing.Point(0, 0);
        this.tsEditCmds.Name = "tsEditCmds";
        this.tsEditCmds.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
        this.tsEditCmds.Size = new System.Drawing.Size(49, 25);
        this.tsEditCmds.TabIndex = 0;
        this.tsEditCmds.Text = "ToolStrip1";
        // 
        // tsbCopy
        // 
        this.tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.tsbCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsbCopy.Image")));
        this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tsbCopy.Name = "tsbCopy";
        this.tsbCopy.Size = new System.Drawing.Size(23, 22);
        this.tsbCopy.Text = "Copy";
        this.tsbCopy.Click += new System.EventHandler(this.tsbCopy_Click);
        // 
        // tsbPaste
        // 
        this.tsbPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.tsbPaste.Image = ((System.Drawing.Image)(resources.GetObject("tsbPaste.Image")));
        this.tsbPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tsbPaste.Name = "tsbPaste";
        this.tsbPaste.Size = new System.Drawing.Size(23, 22);
        this.tsbPaste.Text = "Paste";
        this.tsbPaste.Click += new System.EventHandler(this.tsbCopy_Click);
        // 
        // frmConversion
        // 
        this.AcceptButton = this.btnOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(494, 521);
        this.Controls.Add(this.pnlEditCmds);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.gbOptions);
        this.Controls.Add(this.gbUnit);
        this.Controls.Add(this.gbCurrency);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmConversion";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Conversions";
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmConversion_FormClosed);
        this.Load += new System.EventHandler(this.frmConversion_Load);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmConversion_HelpRequested);
        this.gbCurrency.ResumeLayout(false);
        this.gbCurrency.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.imgCurrTo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgCurrency)).EndInit();
        this.gbUnit.ResumeLayout(false);
        this.gbUnit.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.rptProps)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgUnit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgUnitTo)).EndInit();
        this.gbOptions.ResumeLayout(false);
        this.gbOptions.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.udPrecision)).EndInit();
        this.pnlEditCmds.ResumeLayout(false);
        this.pnlEditCmds.PerformLayout();
        this.tsEditCmds.ResumeLayout(false);
        this.tsEditCmds.PerformLayout();
        this.ResumeLayout(false);

    }
}
