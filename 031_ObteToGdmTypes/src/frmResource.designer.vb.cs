/*
 * Declares the resource dialog's controls and lays them out: a details group with an image, an
 * info label, an access-type list and a name box limited to 40 characters, plus OK and Cancel
 * buttons bound to Enter and Escape. OK starts disabled, and both the list selection and the text
 * edits call txtName_TextChanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

using System.Windows.Forms;
using global::System.Drawing;

namespace ObteTo.Gdm.Types;

internal partial class frmResource : Form
{
    [DebuggerNonUserCode()]
    protected override void Dispose(bool disposing)
    {
        try
        {
            // components is released only on an explicit Dispose, and base.Dispose sits in the
            // finally block so it still runs if that throws.
            if (disposing)
            {
                components?.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    private System.ComponentModel.IContainer components;

    internal GroupBox GroupBox1;
    internal PictureBox imgResource;
    internal Label lblInfo;
    internal Label Label1;
    internal Label Label2;
    internal ComboBox cmbAccessType;
    internal TextBox txtName;
    internal Button btnOK;
    internal Button btnCancel;

    //NOTE: The following procedure is required by the Windows Form Designer
    //It can be modified using the Windows Form Designer.
    //Do not modify it using the code editor.
    [DebuggerStepThrough()]
    private void InitializeComponent()
    {
        GroupBox1 = new System.Windows.Forms.GroupBox();
        lblInfo = new System.Windows.Forms.Label();
        cmbAccessType = new System.Windows.Forms.ComboBox();
        Label2 = new System.Windows.Forms.Label();
        txtName = new System.Windows.Forms.TextBox();
        imgResource = new System.Windows.Forms.PictureBox();
        Label1 = new System.Windows.Forms.Label();
        btnCancel = new System.Windows.Forms.Button();
        btnOK = new System.Windows.Forms.Button();
        GroupBox1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)imgResource).BeginInit();
        SuspendLayout();
        // 
        // GroupBox1
        // 
        GroupBox1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
        GroupBox1.Controls.Add(lblInfo);
        GroupBox1.Controls.Add(cmbAccessType);
        GroupBox1.Controls.Add(Label2);
        GroupBox1.Controls.Add(txtName);
        GroupBox1.Controls.Add(imgResource);
        GroupBox1.Controls.Add(Label1);
        GroupBox1.Location = new System.Drawing.Point(8, 8);
        GroupBox1.Name = "GroupBox1";
        GroupBox1.Size = new System.Drawing.Size(373, 121);
        GroupBox1.TabIndex = 0;
        GroupBox1.TabStop = false;
        GroupBox1.Text = "Details";
        // 
        // lblInfo
        // 
        lblInfo.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
        lblInfo.Location = new System.Drawing.Point(81, 18);
        lblInfo.Name = "lblInfo";
        lblInfo.Size = new System.Drawing.Size(273, 32);
        lblInfo.TabIndex = 0;
        lblInfo.Text = "info...";
        // 
        // cmbAccessType
        // 
        cmbAccessType.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
        cmbAccessType.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbAccessType.FormattingEnabled = true;
        cmbAccessType.IntegralHeight = false;
        cmbAccessType.Location = new System.Drawing.Point(84, 61);
        cmbAccessType.Name = "cmbAccessType";
        cmbAccessType.Size = new System.Drawing.Size(270, 21);
        cmbAccessType.TabIndex = 2;
        cmbAccessType.SelectedIndexChanged += new EventHandler(txtName_TextChanged);
        // 
        // Label2
        // 
        Label2.AutoSize = true;
        Label2.Location = new System.Drawing.Point(7, 64);
        Label2.Name = "Label2";
        Label2.Size = new System.Drawing.Size(68, 13);
        Label2.TabIndex = 1;
        Label2.Text = "&Access type:";
        // 
        // txtName
        // 
        txtName.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
        txtName.Location = new System.Drawing.Point(84, 88);
        txtName.MaxLength = 40;
        txtName.Name = "txtName";
        txtName.Size = new System.Drawing.Size(270, 20);
        txtName.TabIndex = 4;
        txtName.TextChanged += new System.EventHandler(txtName_TextChanged);
        // 
        // imgResource
        // 
        imgResource.Location = new System.Drawing.Point(10, 18);
        imgResource.Name = "imgResource";
        imgResource.Size = new System.Drawing.Size(32, 32);
        imgResource.TabIndex = 12;
        imgResource.TabStop = false;
        // 
        // Label1
        // 
        Label1.AutoSize = true;
        Label1.Location = new System.Drawing.Point(7, 91);
        Label1.Name = "Label1";
        Label1.Size = new System.Drawing.Size(38, 13);
        Label1.TabIndex = 3;
        Label1.Text = "&Name:";
        // 
        // btnCancel
        // 
        btnCancel.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new System.Drawing.Point(301, 135);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(80, 24);
        btnCancel.TabIndex = 2;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = true;
        // 
        // btnOK
        // 
        btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        btnOK.Enabled = false;
        btnOK.Location = new System.Drawing.Point(215, 135);
        btnOK.Name = "btnOK";
        btnOK.Size = new System.Drawing.Size(80, 24);
        btnOK.TabIndex = 1;
        btnOK.Text = "OK";
        btnOK.UseVisualStyleBackColor = true;
        btnOK.Click += new EventHandler(btnOK_Click);
        // 
        // frmResource
        // 
        AcceptButton = btnOK;
        AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(392, 166);
        Controls.Add(btnCancel);
        Controls.Add(btnOK);
        Controls.Add(GroupBox1);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmResource";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Resource";
        FormClosed += new FormClosedEventHandler(frmResource_FormClosed);
        Load += new System.EventHandler(frmResource_Load);
        GroupBox1.ResumeLayout(false);
        GroupBox1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)imgResource).EndInit();
        ResumeLayout(false);
    }
}
