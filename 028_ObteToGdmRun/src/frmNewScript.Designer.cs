namespace ObteTo.Gdm.Run;

using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

partial class frmNewScript : Form
{
	private IContainer? components;

	internal Label Label1 = null!;
	internal Label Label2 = null!;
	internal Ixbetia.WinACL.Separator Separator1 = null!;
	internal Label lblInfo = null!;
	internal ListView lvTypes = null!;
	internal TextBox txtName = null!;
	internal Button btnOK = null!;
	internal Button btnCancel = null!;
	internal PictureBox pbBanner = null!;

	[DebuggerNonUserCode]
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

	[DebuggerStepThrough]
	private void InitializeComponent()
	{
		Label1     = new Label();
		lvTypes    = new ListView();
		btnOK      = new Button();
		btnCancel  = new Button();
		Label2     = new Label();
		lblInfo    = new Label();
		txtName    = new TextBox();
		Separator1 = new Ixbetia.WinACL.Separator();
		pbBanner   = new PictureBox();
		((ISupportInitialize)pbBanner).BeginInit();
		SuspendLayout();
		//
		// Label1
		//
		Label1.AutoSize = true;
		Label1.Location = new Point(5, 80);
		Label1.Name     = "Label1";
		Label1.Size     = new Size(39, 13);
		Label1.TabIndex = 0;
		Label1.Text     = "Types:";
		//
		// lvTypes
		//
		lvTypes.Anchor   = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		lvTypes.Location = new Point(8, 96);
		lvTypes.Name     = "lvTypes";
		lvTypes.Size     = new Size(393, 60);
		lvTypes.TabIndex = 1;
		lvTypes.UseCompatibleStateImageBehavior = false;
		lvTypes.SelectedIndexChanged += lvTypes_SelectedIndexChanged;
		lvTypes.MouseDoubleClick     += lvTypes_MouseDoubleClick;
		//
		// btnOK
		//
		btnOK.Anchor   = AnchorStyles.Bottom | AnchorStyles.Right;
		btnOK.Location = new Point(235, 255);
		btnOK.Name     = "btnOK";
		btnOK.Size     = new Size(80, 24);
		btnOK.TabIndex = 2;
		btnOK.Text     = "OK";
		btnOK.UseVisualStyleBackColor = true;
		btnOK.Click += btnOK_Click;
		//
		// btnCancel
		//
		btnCancel.Anchor       = AnchorStyles.Bottom | AnchorStyles.Right;
		btnCancel.DialogResult = DialogResult.Cancel;
		btnCancel.Location     = new Point(321, 255);
		btnCancel.Name         = "btnCancel";
		btnCancel.Size         = new Size(80, 24);
		btnCancel.TabIndex     = 3;
		btnCancel.Text         = "Cancel";
		btnCancel.UseVisualStyleBackColor = true;
		//
		// Label2
		//
		Label2.Anchor   = AnchorStyles.Bottom | AnchorStyles.Left;
		Label2.AutoSize = true;
		Label2.Location = new Point(5, 218);
		Label2.Name     = "Label2";
		Label2.Size     = new Size(38, 13);
		Label2.TabIndex = 4;
		Label2.Text     = "Name:";
		//
		// lblInfo
		//
		lblInfo.Anchor      = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		lblInfo.BorderStyle = BorderStyle.Fixed3D;
		lblInfo.Location    = new Point(8, 161);
		lblInfo.Name        = "lblInfo";
		lblInfo.Size        = new Size(393, 44);
		lblInfo.TabIndex    = 5;
		lblInfo.Text        = "Info";
		//
		// txtName
		//
		txtName.Anchor    = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		txtName.Location  = new Point(57, 215);
		txtName.MaxLength = 31;
		txtName.Name      = "txtName";
		txtName.Size      = new Size(344, 20);
		txtName.TabIndex  = 6;
		txtName.TextChanged += txtName_TextChanged;
		txtName.GotFocus    += txtName_GotFocus;
		//
		// Separator1
		//
		Separator1.Anchor   = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		Separator1.Location = new Point(8, 247);
		Separator1.Name     = "Separator1";
		Separator1.Size     = new Size(393, 2);
		Separator1.TabIndex = 7;
		//
		// pbBanner
		//
		pbBanner.Anchor                = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		pbBanner.BackColor             = Color.White;
		pbBanner.BackgroundImageLayout = ImageLayout.Stretch;
		pbBanner.Location              = new Point(0, 0);
		pbBanner.Name                  = "pbBanner";
		pbBanner.Size                  = new Size(410, 70);
		pbBanner.TabIndex              = 8;
		pbBanner.TabStop               = false;
		//
		// frmNewScript
		//
		AcceptButton        = btnOK;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode       = AutoScaleMode.Font;
		CancelButton        = btnCancel;
		ClientSize          = new Size(410, 287);
		Controls.Add(pbBanner);
		Controls.Add(Separator1);
		Controls.Add(txtName);
		Controls.Add(lblInfo);
		Controls.Add(Label2);
		Controls.Add(btnCancel);
		Controls.Add(btnOK);
		Controls.Add(lvTypes);
		Controls.Add(Label1);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox     = false;
		MinimizeBox     = false;
		Name            = "frmNewScript";
		StartPosition   = FormStartPosition.CenterScreen;
		Text            = "New Veldelia Script";
		FormClosed += frmNewScript_FormClosed;
		Load       += frmNewScript_Load;
		((ISupportInitialize)pbBanner).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
}
