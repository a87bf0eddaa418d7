namespace ObteTo.Gcb.ExcelAddIn
{
	partial class frmDeleteContract
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeleteContract));
			this.gbRead = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnGet = new System.Windows.Forms.Button();
			this.cmbProfile = new System.Windows.Forms.ComboBox();
			this.btnSelProd = new System.Windows.Forms.Button();
			this.dtpEnd = new System.Windows.Forms.DateTimePicker();
			this.dtpStart = new System.Windows.Forms.DateTimePicker();
			this.txtProd = new System.Windows.Forms.TextBox();
			this.lblProd = new System.Windows.Forms.Label();
			this.lblProfile = new System.Windows.Forms.Label();
			this.lblOndate = new System.Windows.Forms.Label();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.rptDelEntity = new AxXtremeReportControl.AxReportControl();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.pnlClient = new System.Windows.Forms.Panel();
			this.gbRead.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rptDelEntity)).BeginInit();
			this.pnlClient.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbRead
			// 
			this.gbRead.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gbRead.Controls.Add(this.label3);
			this.gbRead.Controls.Add(this.btnGet);
			this.gbRead.Controls.Add(this.cmbProfile);
			this.gbRead.Controls.Add(this.btnSelProd);
			this.gbRead.Controls.Add(this.dtpEnd);
			this.gbRead.Controls.Add(this.dtpStart);
			this.gbRead.Controls.Add(this.txtProd);
			this.gbRead.Controls.Add(this.lblProd);
			this.gbRead.Controls.Add(this.lblProfile);
			this.gbRead.Controls.Add(this.lblOndate);
			this.gbRead.Location = new System.Drawing.Point(8, 8);
			this.gbRead.Name = "gbRead";
			this.gbRead.Size = new System.Drawing.Size(569, 126);
			this.gbRead.TabIndex = 0;
			this.gbRead.TabStop = false;
			this.gbRead.Text = "ContractData";
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(296, 75);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(20, 13);
			this.label3.TabIndex = 7;
			this.label3.Text = "To";
			// 
			// btnGet
			// 
			this.btnGet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnGet.Location = new System.Drawing.Point(474, 96);
			this.btnGet.Name = "btnGet";
			this.btnGet.Size = new System.Drawing.Size(85, 24);
			this.btnGet.TabIndex = 9;
			this.btnGet.Text = "Get Selected";
			this.btnGet.UseVisualStyleBackColor = true;
			this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
			// 
			// cmbProfile
			// 
			this.cmbProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProfile.FormattingEnabled = true;
			this.cmbProfile.Location = new System.Drawing.Point(61, 43);
			this.cmbProfile.Name = "cmbProfile";
			this.cmbProfile.Size = new System.Drawing.Size(498, 21);
			this.cmbProfile.TabIndex = 4;
			this.cmbProfile.SelectedIndexChanged += new System.EventHandler(this.OnProfile_SelectedIndexChanged);
			// 
			// btnSelProd
			// 
			this.btnSelProd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelProd.Location = new System.Drawing.Point(536, 16);
			this.btnSelProd.Name = "btnSelProd";
			this.btnSelProd.Size = new System.Drawing.Size(24, 24);
			this.btnSelProd.TabIndex = 2;
			this.btnSelProd.UseVisualStyleBackColor = true;
			this.btnSelProd.Click += new System.EventHandler(this.btnSelProd_Click);
			// 
			// dtpEnd
			// 
			this.dtpEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dtpEnd.CustomFormat = "d-MMM-yyyy";
			this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpEnd.Location = new System.Drawing.Point(322, 70);
			this.dtpEnd.Name = "dtpEnd";
			this.dtpEnd.Size = new System.Drawing.Size(237, 20);
			this.dtpEnd.TabIndex = 8;
			// 
			// dtpStart
			// 
			this.dtpStart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dtpStart.CustomFormat = "d-MMM-yyyy";
			this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpStart.Location = new System.Drawing.Point(61, 69);
			this.dtpStart.Name = "dtpStart";
			this.dtpStart.Size = new System.Drawing.Size(229, 20);
			this.dtpStart.TabIndex = 6;
			// 
			// txtProd
			// 
			this.txtProd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtProd.Location = new System.Drawing.Point(61, 17);
			this.txtProd.Name = "txtProd";
			this.txtProd.Size = new System.Drawing.Size(471, 20);
			this.txtProd.TabIndex = 1;
			// 
			// lblProd
			// 
			this.lblProd.AutoSize = true;
			this.lblProd.Location = new System.Drawing.Point(8, 20);
			this.lblProd.Name = "lblProd";
			this.lblProd.Size = new System.Drawing.Size(47, 13);
			this.lblProd.TabIndex = 0;
			this.lblProd.Text = "Product:";
			// 
			// lblProfile
			// 
			this.lblProfile.AutoSize = true;
			this.lblProfile.Location = new System.Drawing.Point(8, 46);
			this.lblProfile.Name = "lblProfile";
			this.lblProfile.Size = new System.Drawing.Size(39, 13);
			this.lblProfile.TabIndex = 3;
			this.lblProfile.Text = "Profile:";
			// 
			// lblOndate
			// 
			this.lblOndate.AutoSize = true;
			this.lblOndate.Location = new System.Drawing.Point(8, 76);
			this.lblOndate.Name = "lblOndate";
			this.lblOndate.Size = new System.Drawing.Size(33, 13);
			this.lblOndate.TabIndex = 5;
			this.lblOndate.Text = "Date:";
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnRefresh.Location = new System.Drawing.Point(8, 431);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(80, 24);
			this.btnRefresh.TabIndex = 1;
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// rptDelEntity
			// 
			this.rptDelEntity.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rptDelEntity.Location = new System.Drawing.Point(0, 0);
			this.rptDelEntity.Name = "rptDelEntity";
			this.rptDelEntity.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptDelEntity.OcxState")));
			this.rptDelEntity.Size = new System.Drawing.Size(569, 285);
			this.rptDelEntity.TabIndex = 0;
			this.rptDelEntity.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.rptDelEntity_RowDblClick);
			this.rptDelEntity.MouseDownEvent += new AxXtremeReportControl._DReportControlEvents_MouseDownEventHandler(this.rpt_MouseDownEvent);
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.Location = new System.Drawing.Point(411, 431);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(80, 24);
			this.btnDelete.TabIndex = 2;
			this.btnDelete.Text = "Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(497, 431);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// pnlClient
			// 
			this.pnlClient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlClient.Controls.Add(this.rptDelEntity);
			this.pnlClient.Location = new System.Drawing.Point(8, 140);
			this.pnlClient.Name = "pnlClient";
			this.pnlClient.Size = new System.Drawing.Size(569, 285);
			this.pnlClient.TabIndex = 17;
			// 
			// frmDeleteContract
			// 
			this.AcceptButton = this.btnGet;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(584, 461);
			this.Controls.Add(this.pnlClient);
			this.Controls.Add(this.btnRefresh);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.gbRead);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(500, 400);
			this.Name = "frmDeleteContract";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Delete ContractData";
			this.Load += new System.EventHandler(this.frmDeleteContract_Load);
			this.gbRead.ResumeLayout(false);
			this.gbRead.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.rptDelEntity)).EndInit();
			this.pnlClient.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox gbRead;
		private System.Windows.Forms.ComboBox cmbProfile;
		private System.Windows.Forms.Button btnSelProd;
		private System.Windows.Forms.DateTimePicker dtpEnd;
		private System.Windows.Forms.DateTimePicker dtpStart;
		private System.Windows.Forms.TextBox txtProd;
		private System.Windows.Forms.Label lblProd;
		private System.Windows.Forms.Label lblProfile;
		private System.Windows.Forms.Label lblOndate;
		private System.Windows.Forms.Button btnGet;
		private System.Windows.Forms.Button btnRefresh;
		private AxXtremeReportControl.AxReportControl rptDelEntity;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel pnlClient;
	}
}
