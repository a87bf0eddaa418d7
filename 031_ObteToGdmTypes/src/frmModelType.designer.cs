using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace ObteTo.Gdm.Types;

internal partial class frmModelType
{
    private global::System.ComponentModel.IContainer components;

    internal TextBox txtName;
    internal Label Label3;
    internal Label Label2;
    internal Button btnCancel;
    internal GroupBox GroupBox1;
    internal TextBox txtCode;
    internal Label Label1;
    internal Button btnOK;

    //NOTE: The following procedure is required by the Windows Form Designer
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.
    internal TextBox txtDefProfile;
    [DebuggerNonUserCode()]
    private void InitializeComponent()
    {
        txtName = new TextBox();
        Label3 = new Label();
        Label2 = new Label();
        btnCancel = new Button();
        GroupBox1 = new GroupBox();
        txtDefProfile = new TextBox();
        txtCode = new TextBox();
        Label1 = new Label();
        btnOK = new Button();
        GroupBox1.SuspendLayout();
        SuspendLayout();
        // 
        // txtName
        // 
        txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtName.Location = new System.Drawing.Point(96, 45);
        txtName.MaxLength = 30;
        txtName.Name = "txtName";
        txtName.Size = new System.Drawing.Size(270, 20);
        txtName.TabIndex = 3;
        txtName.TextChanged += new EventHandler(txtCode_TextChanged);
        // 
        // Label3
        // 
        Label3.AutoSize = true;
        Label3.Location = new System.Drawing.Point(6, 82);
        Label3.Name = "Label3";
        Label3.Size = new System.Drawing.Size(75, 13);
        Label3.TabIndex = 4;
        Label3.Text = "Default &profile:";
        // 
        // Label2
        // 
        Label2.AutoSize = true;
        Label2.Location = new System.Drawing.Point(6, 48);
        Label2.Name = "Label2";
        Label2.Size = new System.Drawing.Size(38, 13);
        Label2.TabIndex = 2;
        Label2.Text = "&Name:";
        // 
        // btnCancel
        // 
        btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new System.Drawing.Point(311, 131);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(80, 24);
        btnCancel.TabIndex = 2;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = true;
        // 
        // GroupBox1
        // 
        GroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        GroupBox1.Controls.Add(txtDefProfile);
        GroupBox1.Controls.Add(txtName);
        GroupBox1.Controls.Add(Label3);
        GroupBox1.Controls.Add(Label2);
        GroupBox1.Controls.Add(txtCode);
        GroupBox1.Controls.Add(Label1);
        GroupBox1.Location = new System.Drawing.Point(8, 8);
        GroupBox1.Name = "GroupBox1";
        GroupBox1.Size = new System.Drawing.Size(383, 117);
        GroupBox1.TabIndex = 0;
        GroupBox1.TabStop = false;
        GroupBox1.Text = "Details";
        // 
        // txtDefProfile
        // 
        txtDefProfile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtDefProfile.AutoCompleteCustomSource.AddRange(new string[] { "Alex", "Sam" });
        txtDefProfile.AutoCompleteSource = AutoCompleteSource.CustomSource;
        txtDefProfile.Location = new System.Drawing.Point(96, 79);
        txtDefProfile.MaxLength = 100;
        txtDefProfile.Name = "txtDefProfile";
        txtDefProfile.Size = new System.Drawing.Size(270, 20);
        txtDefProfile.TabIndex = 5;
        txtDefProfile.TextChanged += new EventHandler(txtCode_TextChanged);
        // 
        // txtCode
        // 
        txtCode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtCode.Location = new System.Drawing.Point(96, 19);
        txtCode.MaxLength = 10;
        txtCode.Name = "txtCode";
        txtCode.Size = new System.Drawing.Size(270, 20);
        txtCode.TabIndex = 1;
        txtCode.TextChanged += new EventHandler(txtCode_TextChanged);
        txtCode.GotFocus += new EventHandler(txtCode_GotFocus);
        // 
        // Label1
        // 
        Label1.AutoSize = true;
        Label1.Location = new System.Drawing.Point(6, 22);
        Label1.Name = "Label1";
        Label1.Size = new System.Drawing.Size(35, 13);
        Label1.TabIndex = 0;
        Label1.Text = "&Code:";
        // 
        // btnOK
        // 
        btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnOK.Enabled = false;
        btnOK.Location = new System.Drawing.Point(225, 131);
        btnOK.Name = "btnOK";
        btnOK.Size = new System.Drawing.Size(80, 24);
        btnOK.TabIndex = 1;
        btnOK.Text = "OK";
        btnOK.UseVisualStyleBackColor = true;
        btnOK.Click += new EventHandler(btnOK_Click);
        // 
        // frmModelType
        // 
        AcceptButton = btnOK;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(400, 161);
        Controls.Add(btnCancel);
        Controls.Add(GroupBox1);
        Controls.Add(btnOK);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmModelType";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Model Type";
        FormClosed += new FormClosedEventHandler(frmModelType_FormClosed);
        Load += new EventHandler(frmModelType_Load);
        HelpRequested += new HelpEventHandler(frmModelTypes_HelpRequested);
        GroupBox1.ResumeLayout(false);
        GroupBox1.PerformLayout();
        ResumeLayout(false);
    }
}
