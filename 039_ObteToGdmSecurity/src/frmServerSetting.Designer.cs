using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace

namespace ObteTo.Gdm.Security;

internal partial class frmServerSetting : Form
{
    private IContainer components;

    internal GroupBox gbDetails;
    internal Label Label5;
    internal Label Label3;
    internal Label Label2;
    internal Label Label1;
    internal Label Label4;
    internal Label lblInfo;
    internal PictureBox pbDetails;
    internal GroupBox gbSetting;
    internal Label lblSetting;
    internal PictureBox pbSetting;
    internal Label Label6;
    internal Panel pnlNavBase;
    internal ToolStrip tsNav;
    internal TextBox txtDescription;
    internal TextBox txtSection;
    internal ComboBox cmbValue;
    internal ComboBox cmbType;
    internal TextBox txtKey;
    internal Button btnCancel;
    internal Button btnOK;
    internal RadioButton rdDisabled;
    internal RadioButton rdEnabled;
    internal ComboBox cmbNewValue;
    internal ToolStripButton tsbPrevious;
    internal ToolStripButton tsbNext;
    internal Button btnPicker;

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

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(frmServerSetting));
        gbDetails = new GroupBox();
        lblInfo = new Label();
        pbDetails = new PictureBox();
        cmbValue = new ComboBox();
        cmbType = new ComboBox();
        txtKey = new TextBox();
        Label4 = new Label();
        txtDescription = new TextBox();
        txtSection = new TextBox();
        Label5 = new Label();
        Label3 = new Label();
        Label2 = new Label();
        Label1 = new Label();
        btnCancel = new Button();
        btnOK = new Button();
        gbSetting = new GroupBox();
        btnPicker = new Button();
        pnlNavBase = new Panel();
        tsNav = new ToolStrip();
        tsbPrevious = new ToolStripButton();
        tsbNext = new ToolStripButton();
        cmbNewValue = new ComboBox();
        Label6 = new Label();
        rdDisabled = new RadioButton();
        rdEnabled = new RadioButton();
        lblSetting = new Label();
        pbSetting = new PictureBox();
        gbDetails.SuspendLayout();
        ((ISupportInitialize)pbDetails).BeginInit();
        gbSetting.SuspendLayout();
        pnlNavBase.SuspendLayout();
        tsNav.SuspendLayout();
        ((ISupportInitialize)pbSetting).BeginInit();
        SuspendLayout();
        //
        // gbDetails
        //
        gbDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        gbDetails.Controls.Add(lblInfo);
        gbDetails.Controls.Add(pbDetails);
        gbDetails.Controls.Add(cmbValue);
        gbDetails.Controls.Add(cmbType);
        gbDetails.Controls.Add(txtKey);
        gbDetails.Controls.Add(Label4);
        gbDetails.Controls.Add(txtDescription);
        gbDetails.Controls.Add(txtSection);
        gbDetails.Controls.Add(Label5);
        gbDetails.Controls.Add(Label3);
        gbDetails.Controls.Add(Label2);
        gbDetails.Controls.Add(Label1);
        gbDetails.Location = new Point(8, 8);
        gbDetails.Name = "gbDetails";
        gbDetails.Size = new Size(378, 221);
        gbDetails.TabIndex = 0;
        gbDetails.TabStop = false;
        gbDetails.Text = "Details";
        //
        // lblInfo
        //
        lblInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblInfo.Location = new Point(85, 16);
        lblInfo.Name = "lblInfo";
        lblInfo.Size = new Size(273, 32);
        lblInfo.TabIndex = 0;
        lblInfo.Text = "info...";
        //
        // pbDetails
        //
        pbDetails.Location = new Point(12, 16);
        pbDetails.Name = "pbDetails";
        pbDetails.Size = new Size(32, 32);
        pbDetails.TabIndex = 22;
        pbDetails.TabStop = false;
        //
        // cmbValue
        //
        cmbValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbValue.FormattingEnabled = true;
        cmbValue.Location = new Point(88, 135);
        cmbValue.MaxLength = 250;
        cmbValue.Name = "cmbValue";
        cmbValue.Size = new Size(270, 21);
        cmbValue.TabIndex = 8;
        cmbValue.SelectedIndexChanged += txtSection_TextChanged;
        cmbValue.TextChanged += txtSection_TextChanged;
        cmbValue.GotFocus += cmbValue_GotFocus;
        cmbValue.MouseUp += cmbValue_MouseUp;
        //
        // cmbType
        //
        cmbType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbType.FormattingEnabled = true;
        cmbType.Location = new Point(88, 108);
        cmbType.Name = "cmbType";
        cmbType.Size = new Size(270, 21);
        cmbType.TabIndex = 6;
        cmbType.SelectedIndexChanged += cmbType_SelectedIndexChanged;
        //
        // txtKey
        //
        txtKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtKey.Location = new Point(88, 82);
        txtKey.MaxLength = 250;
        txtKey.Name = "txtKey";
        txtKey.Size = new Size(270, 20);
        txtKey.TabIndex = 4;
        txtKey.TextChanged += txtSection_TextChanged;
        txtKey.GotFocus += txtSection_GotFocus;
        //
        // Label4
        //
        Label4.AutoSize = true;
        Label4.Location = new Point(9, 138);
        Label4.Name = "Label4";
        Label4.Size = new Size(37, 13);
        Label4.TabIndex = 7;
        Label4.Text = "&Value:";
        //
        // txtDescription
        //
        txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtDescription.Location = new Point(88, 162);
        txtDescription.MaxLength = 250;
        txtDescription.Multiline = true;
        txtDescription.Name = "txtDescription";
        txtDescription.Size = new Size(270, 45);
        txtDescription.TabIndex = 10;
        txtDescription.TextChanged += txtSection_TextChanged;
        //
        // txtSection
        //
        txtSection.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtSection.Location = new Point(88, 56);
        txtSection.MaxLength = 250;
        txtSection.Name = "txtSection";
        txtSection.Size = new Size(270, 20);
        txtSection.TabIndex = 2;
        txtSection.TextChanged += txtSection_TextChanged;
        txtSection.GotFocus += txtSection_GotFocus;
        //
        // Label5
        //
        Label5.AutoSize = true;
        Label5.Location = new Point(9, 165);
        Label5.Name = "Label5";
        Label5.Size = new Size(63, 13);
        Label5.TabIndex = 9;
        Label5.Text = "&Description:";
        //
        // Label3
        //
        Label3.AutoSize = true;
        Label3.Location = new Point(9, 111);
        Label3.Name = "Label3";
        Label3.Size = new Size(34, 13);
        Label3.TabIndex = 5;
        Label3.Text = "&Type:";
        //
        // Label2
        //
        Label2.AutoSize = true;
        Label2.Location = new Point(9, 85);
        Label2.Name = "Label2";
        Label2.Size = new Size(28, 13);
        Label2.TabIndex = 3;
        Label2.Text = "&Key:";
        //
        // Label1
        //
        Label1.AutoSize = true;
        Label1.Location = new Point(9, 59);
        Label1.Name = "Label1";
        Label1.Size = new Size(46, 13);
        Label1.TabIndex = 1;
        Label1.Text = "&Section:";
        //
        // btnCancel
        //
        btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new Point(306, 235);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new Size(80, 24);
        btnCancel.TabIndex = 3;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = true;
        //
        // btnOK
        //
        btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnOK.Enabled = false;
        btnOK.Location = new Point(220, 235);
        btnOK.Name = "btnOK";
        btnOK.Size = new Size(80, 24);
        btnOK.TabIndex = 2;
        btnOK.Text = "OK";
        btnOK.UseVisualStyleBackColor = true;
        btnOK.Click += btnOK_Click;
        //
        // gbSetting
        //
        gbSetting.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        gbSetting.Controls.Add(btnPicker);
        gbSetting.Controls.Add(pnlNavBase);
        gbSetting.Controls.Add(cmbNewValue);
        gbSetting.Controls.Add(Label6);
        gbSetting.Controls.Add(rdDisabled);
        gbSetting.Controls.Add(rdEnabled);
        gbSetting.Controls.Add(lblSetting);
        gbSetting.Controls.Add(pbSetting);
        gbSetting.Location = new Point(8, 8);
        gbSetting.Name = "gbSetting";
        gbSetting.Size = new Size(378, 221);
        gbSetting.TabIndex = 0;
        gbSetting.TabStop = false;
        gbSetting.Text = "Setting";
        gbSetting.Visible = false;
        //
        // btnPicker
        //
        btnPicker.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnPicker.BackgroundImageLayout = ImageLayout.Center;
        btnPicker.Location = new Point(344, 148);
        btnPicker.Name = "btnPicker";
        btnPicker.Size = new Size(22, 22);
        btnPicker.TabIndex = 5;
        btnPicker.UseVisualStyleBackColor = true;
        btnPicker.Visible = false;
        btnPicker.Click += btnPicker_Click;
        //
        // pnlNavBase
        //
        pnlNavBase.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        pnlNavBase.Controls.Add(tsNav);
        pnlNavBase.Location = new Point(326, 10);
        pnlNavBase.Name = "pnlNavBase";
        pnlNavBase.Size = new Size(48, 25);
        pnlNavBase.TabIndex = 29;
        //
        // tsNav
        //
        tsNav.BackColor = Color.Transparent;
        tsNav.Dock = DockStyle.None;
        tsNav.GripStyle = ToolStripGripStyle.Hidden;
        tsNav.Items.AddRange(new ToolStripItem[] { tsbPrevious, tsbNext });
        tsNav.Location = new Point(1, 1);
        tsNav.Name = "tsNav";
        tsNav.RenderMode = ToolStripRenderMode.Professional;
        tsNav.Size = new Size(49, 25);
        tsNav.TabIndex = 0;
        tsNav.Text = "ToolStrip1";
        //
        // tsbPrevious
        //
        tsbPrevious.DisplayStyle = ToolStripItemDisplayStyle.Image;
        tsbPrevious.Image = (Image)resources.GetObject("tsbPrevious.Image");
        tsbPrevious.ImageTransparentColor = Color.Magenta;
        tsbPrevious.Name = "tsbPrevious";
        tsbPrevious.Size = new Size(23, 22);
        tsbPrevious.Text = "ToolStripButton1";
        tsbPrevious.Click += tsbNext_Click;
        //
        // tsbNext
        //
        tsbNext.DisplayStyle = ToolStripItemDisplayStyle.Image;
        tsbNext.Image = (Image)resources.GetObject("tsbNext.Image");
        tsbNext.ImageTransparentColor = Color.Magenta;
        tsbNext.Name = "tsbNext";
        tsbNext.Size = new Size(23, 22);
        tsbNext.Text = "ToolStripButton2";
        tsbNext.Click += tsbNext_Click;
        //
        // cmbNewValue
        //
        cmbNewValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbNewValue.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        cmbNewValue.FormattingEnabled = true;
        cmbNewValue.Location = new Point(71, 149);
        cmbNewValue.MaxLength = 500;
        cmbNewValue.Name = "cmbNewValue";
        cmbNewValue.Size = new Size(270, 21);
        cmbNewValue.TabIndex = 4;
        cmbNewValue.SelectedIndexChanged += txtSection_TextChanged;
        cmbNewValue.TextChanged += txtSection_TextChanged;
        cmbNewValue.GotFocus += cmbNewValue_GotFocus;
        cmbNewValue.MouseUp += cmbNewValue_MouseUp;
        //
        // Label6
        //
        Label6.AutoSize = true;
        Label6.Location = new Point(9, 152);
        Label6.Name = "Label6";
        Label6.Size = new Size(37, 13);
        Label6.TabIndex = 3;
        Label6.Text = "&Value:";
        //
        // rdDisabled
        //
        rdDisabled.AutoSize = true;
        rdDisabled.Location = new Point(141, 126);
        rdDisabled.Name = "rdDisabled";
        rdDisabled.Size = new Size(66, 17);
        rdDisabled.TabIndex = 2;
        rdDisabled.Text = "Disabled";
        rdDisabled.UseVisualStyleBackColor = true;
        rdDisabled.CheckedChanged += rdEnabled_CheckedChanged;
        //
        // rdEnabled
        //
        rdEnabled.AutoSize = true;
        rdEnabled.Checked = true;
        rdEnabled.Location = new Point(71, 126);
        rdEnabled.Name = "rdEnabled";
        rdEnabled.Size = new Size(64, 17);
        rdEnabled.TabIndex = 1;
        rdEnabled.TabStop = true;
        rdEnabled.Text = "Enabled";
        rdEnabled.UseVisualStyleBackColor = true;
        rdEnabled.CheckedChanged += rdEnabled_CheckedChanged;
        //
        // lblSetting
        //
        lblSetting.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblSetting.AutoEllipsis = true;
        lblSetting.Location = new Point(68, 40);
        lblSetting.Name = "lblSetting";
        lblSetting.Size = new Size(300, 75);
        lblSetting.TabIndex = 0;
        lblSetting.Text = "info...";
        //
        // pbSetting
        //
        pbSetting.Location = new Point(12, 40);
        pbSetting.Name = "pbSetting";
        pbSetting.Size = new Size(32, 32);
        pbSetting.TabIndex = 24;
        pbSetting.TabStop = false;
        //
        // frmServerSetting
        //
        AcceptButton = btnOK;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnCancel;
        ClientSize = new Size(394, 266);
        Controls.Add(btnOK);
        Controls.Add(btnCancel);
        Controls.Add(gbSetting);
        Controls.Add(gbDetails);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmServerSetting";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Server Setting";
        FormClosed += frmServerSetting_FormClosed;
        Load += frmServerSetting_Load;
        gbDetails.ResumeLayout(false);
        gbDetails.PerformLayout();
        ((ISupportInitialize)pbDetails).EndInit();
        gbSetting.ResumeLayout(false);
        gbSetting.PerformLayout();
        pnlNavBase.ResumeLayout(false);
        pnlNavBase.PerformLayout();
        tsNav.ResumeLayout(false);
        tsNav.PerformLayout();
        ((ISupportInitialize)pbSetting).EndInit();
        ResumeLayout(false);
    }
}
