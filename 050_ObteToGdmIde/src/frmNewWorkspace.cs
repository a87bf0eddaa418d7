/*
 * Runs a modal dialog that collects a new workspace's name, pane layout, display screen, series
 * and vector range URIs and an owned-window flag. On load it themes the form, fills the combo
 * boxes, restores saved form state, proposes an unused name and pre-fills both ranges from
 * settings. OK checks the name and then hands a populated WorkspaceTabInfo to the manager through
 * SelWorkspace before closing with DialogResult.OK. Closing saves form state and reactivates the
 * owner.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;


namespace ObteTo.Gdm.Ide;

internal class frmNewWorkspace : Form
{
    /// <summary>
    /// Manager that checks whether a name is taken, hosts the range picker dialogs, suggests the
    /// next name and receives the finished workspace.
    /// </summary>
    private readonly IdeManager _MngRef;
    private IContainer components;
    internal GroupBox GroupBox1;
    internal GroupBox GroupBox2;
    internal PictureBox imgWorkspace;
    internal PictureBox imgRange;
    internal Label lblDetails;
    internal Label lblOptions;
    internal Label Label1;
    internal Label Label2;
    internal Label Label3;
    internal Label Label4;
    internal Label Label5;
    internal TextBox txtName;
    internal ComboBox cmbLayout;
    internal ComboBox cmbScreen;
    internal Button btnOK;
    internal Button btnCancel;
    internal TextBox txtSeriesRange;
    internal Button btnSeriesRangePkr;
    internal TextBox txtVectorRange;
    internal Button btnVectorRangePkr;
    internal CheckBox chkOwned;
    /// <summary>
    /// Any failed check returns early with the dialog still open and focus back on the name box, so
    /// SelWorkspace is assigned only for a valid name.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
        string sName = Strings.Trim(txtName.Text);
        if (string.IsNullOrEmpty(sName))
        {
            TaskDialog.Show(ResModule.LoadResString(432), TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
            txtName.Select();
            return;
        }
        // A trimmed name the manager already knows is rejected here.
        if (!_MngRef.IsWorkspaceNameNew(sName))
        {
            TaskDialog.Show(ResModule.LoadResString(433), TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
            txtName.Select();
            return;
        }
        WorkspaceTabInfo workspaceTabInfo = new WorkspaceTabInfo()
        {
            Name = sName,
            Layout = (PaneTabLayout)cmbLayout.GetSelData(0),
            DisplayScreen = cmbScreen.GetSelData<Screen>(null),
            SeriesRangeUri = txtSeriesRange.Text,
            VectorRangeUri = txtVectorRange.Text
        };
        // Explorer is always set, while Owned is added only when the checkbox is ticked.
        workspaceTabInfo.Options |= IdeTabOption.Explorer;
        if (chkOwned.Checked)
        {
            workspaceTabInfo.Options |= IdeTabOption.Owned;
        }
        _MngRef.SelWorkspace = workspaceTabInfo;
        // Setting DialogResult to OK before Close makes ShowDialog report OK; the Cancel button
        // reports Cancel through its designer setting.
        DialogResult = DialogResult.OK;
        Close();
    }
    /// <summary>
    /// Both picker buttons are wired to this handler, and sender selects the range kind and text
    /// box; the range boxes are read-only, so this is their only edit path.
    /// </summary>
    private void btnSeriesRangePkr_Click(object sender, EventArgs e)
    {
        if (sender.Equals(btnSeriesRangePkr))
        {
            // The text box changes only when the picker returns OK, so cancelling keeps the old
            // URI.
            if (_MngRef.Dialogs.ShowSelectRange(Strings.Trim(txtSeriesRange.Text), RangeKind.Series, null) == DialogResult.OK)
            {
                txtSeriesRange.Text = _MngRef.Dialogs.SelRangeUri.GetUri();
            }
        }
        else if (sender.Equals(btnVectorRangePkr) && _MngRef.Dialogs.ShowSelectRange(Strings.Trim(txtVectorRange.Text), RangeKind.Vector, null) == DialogResult.OK)
        {
            txtVectorRange.Text = _MngRef.Dialogs.SelRangeUri.GetUri();
        }
    }
    private void frmNewWorkspace_Load(object sender, EventArgs e)
    {
        SuspendLayout();
        SettingsManager.ApplyTheme(this);
        imgWorkspace.Image = GlobalResources.LoadGlbResImage(716, ImageSize.Large);
        imgRange.Image = GlobalResources.LoadGlbResImage(1404, ImageSize.Large);
        btnSeriesRangePkr.Image = GlobalResources.LoadGlbResImage(1404, ImageSize.Small);
        btnVectorRangePkr.Image = GlobalResources.LoadGlbResImage(1404, ImageSize.Small);
        GlobalResources.AddFieldReqIcon(new Control[]
        {
            txtName
        }, false);
        lblDetails.Text = ResModule.LoadResString(430);
        lblOptions.Text = ResModule.LoadResString(431);
        ResumeLayout();
        cmbLayout.Populate(ResModule.LoadResString(435), ";", ":");
        // Selecting the first item guarantees cmbLayout has a selection when OK reads it.
        cmbLayout.SelectedIndex = 0;
        IdeTabInfo.PopulateScreenNames(cmbScreen, this);
        SettingsManager.RestoreState(this, StateControlKind.MsgForm, true);
        // The suggested name is built from WorkspaceTabInfo.DefaultName and can still fail the
        // uniqueness check if edited.
        txtName.Text = _MngRef.GetNextWorkspaceName(WorkspaceTabInfo.DefaultName);
        // An empty string is the fallback when no saved range URI exists.
        txtSeriesRange.Text = SettingsManager.GetValueAsString("SeriesRangeUri", "");
        txtVectorRange.Text = SettingsManager.GetValueAsString("VectorRangeUri", "");
    }
    private void frmNewWorkspace_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Saves with the same StateControlKind that Load restores with.
        SettingsManager.SaveState(this, StateControlKind.MsgForm, true);
    }
    private void frmNewWorkspace_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Does nothing when the dialog has no owner.
        Owner?.Activate();
    }
    public frmNewWorkspace(IdeManager manager)
    {
        InitializeComponent();
        _MngRef = manager;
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
    /// Enter maps to OK and Escape to Cancel through AcceptButton and CancelButton; names are
    /// capped at 30 characters and range URIs at 50.
    /// </summary>
    private void InitializeComponent()
    {
        lblOptions = new Label();
        Label1 = new Label();
        imgRange = new PictureBox();
        btnCancel = new Button();
        btnVectorRangePkr = new Button();
        txtVectorRange = new TextBox();
        Label4 = new Label();
        txtSeriesRange = new TextBox();
        Label3 = new Label();
        GroupBox2 = new GroupBox();
        btnSeriesRangePkr = new Button();
        lblDetails = new Label();
        btnOK = new Button();
        GroupBox1 = new GroupBox();
        cmbScreen = new ComboBox();
        Label5 = new Label();
        chkOwned = new CheckBox();
        imgWorkspace = new PictureBox();
        cmbLayout = new ComboBox();
        txtName = new TextBox();
        Label2 = new Label();
        ((ISupportInitialize)imgRange).BeginInit();
        GroupBox2.SuspendLayout();
        GroupBox1.SuspendLayout();
        ((ISupportInitialize)imgWorkspace).BeginInit();
        SuspendLayout();
        lblOptions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblOptions.Location = new Point(67, 18);
        lblOptions.Name = "lblOptions";
        lblOptions.Size = new Size(303, 32);
        lblOptions.TabIndex = 0;
        lblOptions.Text = "info...";
        Label1.AutoSize = true;
        Label1.Location = new Point(12, 61);
        Label1.Name = "Label1";
        Label1.Size = new Size(38, 13);
        Label1.TabIndex = 1;
        Label1.Text = "&Name:";
        imgRange.Location = new Point(10, 18);
        imgRange.Name = "imgRange";
        imgRange.Size = new Size(32, 32);
        imgRange.TabIndex = 14;
        imgRange.TabStop = false;
        btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new Point(316, 301);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new Size(80, 24);
        btnCancel.TabIndex = 3;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = true;
        btnVectorRangePkr.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnVectorRangePkr.Location = new Point(347, 84);
        btnVectorRangePkr.Name = "btnVectorRangePkr";
        btnVectorRangePkr.Size = new Size(23, 20);
        btnVectorRangePkr.TabIndex = 6;
        btnVectorRangePkr.UseVisualStyleBackColor = true;
        btnVectorRangePkr.Click += btnSeriesRangePkr_Click;
        txtVectorRange.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtVectorRange.Location = new Point(70, 84);
        txtVectorRange.MaxLength = 50;
        txtVectorRange.Name = "txtVectorRange";
        txtVectorRange.ReadOnly = true;
        txtVectorRange.Size = new Size(274, 20);
        txtVectorRange.TabIndex = 5;
        txtVectorRange.TabStop = false;
        Label4.AutoSize = true;
        Label4.Location = new Point(12, 87);
        Label4.Name = "Label4";
        Label4.Size = new Size(46, 13);
        Label4.TabIndex = 4;
        Label4.Text = "Vectors:";
        txtSeriesRange.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtSeriesRange.Location = new Point(70, 58);
        txtSeriesRange.MaxLength = 50;
        txtSeriesRange.Name = "txtSeriesRange";
        txtSeriesRange.ReadOnly = true;
        txtSeriesRange.Size = new Size(274, 20);
        txtSeriesRange.TabIndex = 2;
        txtSeriesRange.TabStop = false;
        Label3.AutoSize = true;
        Label3.Location = new Point(12, 61);
        Label3.Name = "Label3";
        Label3.Size = new Size(39, 13);
        Label3.TabIndex = 1;
        Label3.Text = "Series:";
        GroupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        GroupBox2.Controls.Add(lblOptions);
        GroupBox2.Controls.Add(imgRange);
        GroupBox2.Controls.Add(btnVectorRangePkr);
        GroupBox2.Controls.Add(txtVectorRange);
        GroupBox2.Controls.Add(Label4);
        GroupBox2.Controls.Add(Label3);
        GroupBox2.Controls.Add(txtSeriesRange);
        GroupBox2.Controls.Add(btnSeriesRangePkr);
        GroupBox2.Location = new Point(8, 178);
        GroupBox2.Name = "GroupBox2";
        GroupBox2.Size = new Size(388, 117);
        GroupBox2.TabIndex = 1;
        GroupBox2.TabStop = false;
        GroupBox2.Text = "Options";
        btnSeriesRangePkr.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnSeriesRangePkr.Location = new Point(347, 58);
        btnSeriesRangePkr.Name = "btnSeriesRangePkr";
        btnSeriesRangePkr.Size = new Size(23, 20);
        btnSeriesRangePkr.TabIndex = 3;
        btnSeriesRangePkr.UseVisualStyleBackColor = true;
        btnSeriesRangePkr.Click += btnSeriesRangePkr_Click;
        lblDetails.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblDetails.Location = new Point(67, 16);
        lblDetails.Name = "lblDetails";
        lblDetails.Size = new Size(303, 32);
        lblDetails.TabIndex = 0;
        lblDetails.Text = "info...";
        btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnOK.Location = new Point(230, 301);
        btnOK.Name = "btnOK";
        btnOK.Size = new Size(80, 24);
        btnOK.TabIndex = 2;
        btnOK.Text = "OK";
        btnOK.UseVisualStyleBackColor = true;
        btnOK.Click += btnOK_Click;
        GroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        GroupBox1.Controls.Add(cmbScreen);
        GroupBox1.Controls.Add(Label5);
        GroupBox1.Controls.Add(chkOwned);
        GroupBox1.Controls.Add(lblDetails);
        GroupBox1.Controls.Add(imgWorkspace);
        GroupBox1.Controls.Add(cmbLayout);
        GroupBox1.Controls.Add(txtName);
        GroupBox1.Controls.Add(Label1);
        GroupBox1.Controls.Add(Label2);
        GroupBox1.Location = new Point(8, 8);
        GroupBox1.Name = "GroupBox1";
        GroupBox1.Size = new Size(388, 164);
        GroupBox1.TabIndex = 0;
        GroupBox1.TabStop = false;
        GroupBox1.Text = "Details";
        cmbScreen.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbScreen.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbScreen.FormattingEnabled = true;
        cmbScreen.IntegralHeight = false;
        cmbScreen.Location = new Point(70, 111);
        cmbScreen.Name = "cmbScreen";
        cmbScreen.Size = new Size(300, 21);
        cmbScreen.TabIndex = 6;
        Label5.AutoSize = true;
        Label5.Location = new Point(12, 114);
        Label5.Name = "Label5";
        Label5.Size = new Size(44, 13);
        Label5.TabIndex = 5;
        Label5.Text = "&Screen:";
        chkOwned.AutoSize = true;
        chkOwned.Location = new Point(70, 138);
        chkOwned.Name = "chkOwned";
        chkOwned.Size = new Size(99, 17);
        chkOwned.TabIndex = 7;
        chkOwned.Text = "Owned window";
        chkOwned.UseVisualStyleBackColor = true;
        imgWorkspace.Location = new Point(10, 18);
        imgWorkspace.Name = "imgWorkspace";
        imgWorkspace.Size = new Size(32, 32);
        imgWorkspace.TabIndex = 13;
        imgWorkspace.TabStop = false;
        cmbLayout.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cmbLayout.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbLayout.FormattingEnabled = true;
        cmbLayout.IntegralHeight = false;
        cmbLayout.Location = new Point(70, 84);
        cmbLayout.Name = "cmbLayout";
        cmbLayout.Size = new Size(300, 21);
        cmbLayout.TabIndex = 4;
        txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtName.Location = new Point(70, 58);
        txtName.MaxLength = 30;
        txtName.Name = "txtName";
        txtName.Size = new Size(300, 20);
        txtName.TabIndex = 2;
        Label2.AutoSize = true;
        Label2.Location = new Point(12, 87);
        Label2.Name = "Label2";
        Label2.Size = new Size(42, 13);
        Label2.TabIndex = 3;
        Label2.Text = "&Layout:";
        AcceptButton = btnOK;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnCancel;
        ClientSize = new Size(404, 332);
        Controls.Add(btnCancel);
        Controls.Add(GroupBox2);
        Controls.Add(btnOK);
        Controls.Add(GroupBox1);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmNewWorkspace";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "New Workspace";
        FormClosing += frmNewWorkspace_FormClosing;
        FormClosed += frmNewWorkspace_FormClosed;
        Load += frmNewWorkspace_Load;
        ((ISupportInitialize)imgRange).EndInit();
        GroupBox2.ResumeLayout(false);
        GroupBox2.PerformLayout();
        GroupBox1.ResumeLayout(false);
        GroupBox1.PerformLayout();
        ((ISupportInitialize)imgWorkspace).EndInit();
        ResumeLayout(false);
    }
}
