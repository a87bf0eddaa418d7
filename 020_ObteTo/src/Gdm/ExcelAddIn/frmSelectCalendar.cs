/*
 * Shows a dialog that lists holiday or rollover calendar types with checkboxes and hands the
 * checked ones to the OfficeManager. On load, and whenever either radio button changes,
 * LoadCalendars refills the list for the chosen base type and ticks each type whose code appears
 * in the preset URI list. The first preset URI also sets the include-names box, the radio choice
 * and the date range, but only once, guarded by _ByUser. On OK, each checked row becomes a range
 * URI carrying the picked dates, and the URIs and their calendar types are written to the manager.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.ExcelAddIn {
	internal class frmSelectCalendar : Form {
		readonly OfficeManager _Manager;
		/// <summary>
		/// Preset selection. It stays empty unless the second constructor supplies one.
		/// </summary>
		readonly StringCollection _Uris = new StringCollection();
		/// <summary>
		/// Set once the first preset URI has been applied, so later reloads keep the user's own
		/// dates and options.
		/// </summary>
		bool _ByUser;
		private IContainer components;
		private RadioButton rdHoliday;
		private RadioButton rdRollover;
		private ListView lvTypes;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private GroupBox groupBox1;
		private DateTimePicker dtpTo;
		private DateTimePicker dtpFrom;
		private Label label2;
		private Label label1;
		private Button btnOK;
		private Button btnCancel;
		private CheckBox chkIncludeNames;
		private ColumnHeader columnHeader3;
		private CheckBox checkAllItems;

		public frmSelectCalendar(OfficeManager manager) {
			InitializeComponent();
			this._Manager = manager;
		}

		public frmSelectCalendar(OfficeManager manager, StringCollection uris) : this(manager) {
			this._Uris = uris;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (this.components != null))
		     {
				this.components.Dispose();
		     }
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent() {
			this.rdHoliday = new RadioButton();
			this.rdRollover = new RadioButton();
			this.lvTypes = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.columnHeader3 = new ColumnHeader();
			this.groupBox1 = new GroupBox();
			this.chkIncludeNames = new CheckBox();
			this.dtpTo = new DateTimePicker();
			this.dtpFrom = new DateTimePicker();
			this.label2 = new Label();
			this.label1 = new Label();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.checkAllItems = new CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// rdHoliday
			// 
			this.rdHoliday.AutoSize = true;
			this.rdHoliday.Checked = true;
			this.rdHoliday.Location = new System.Drawing.Point(8, 8);
			this.rdHoliday.Name = "rdHoliday";
			this.rdHoliday.Size = new System.Drawing.Size(109, 17);
			this.rdHoliday.TabIndex = 0;
			this.rdHoliday.TabStop = true;
			this.rdHoliday.Text = "&Holiday calendars";
			this.rdHoliday.UseVisualStyleBackColor = true;
			this.rdHoliday.CheckedChanged += new EventHandler(this.rdRollover_CheckedChanged);
			// 
			// rdRollover
			// 
			this.rdRollover.AutoSize = true;
			this.rdRollover.Location = new System.Drawing.Point(131, 8);
			this.rdRollover.Name = "rdRollover";
			this.rdRollover.Size = new System.Drawing.Size(113, 17);
			this.rdRollover.TabIndex = 1;
			this.rdRollover.Text = "&Rollover calendars";
			this.rdRollover.UseVisualStyleBackColor = true;
			this.rdRollover.CheckedChanged += new EventHandler(this.rdRollover_CheckedChanged);
			// 
			// lvTypes
			// 
			this.lvTypes.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
			this.lvTypes.CheckBoxes = true;
			this.lvTypes.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3});
			this.lvTypes.FullRowSelect = true;
			this.lvTypes.Location = new System.Drawing.Point(8, 31);
			this.lvTypes.Name = "lvTypes";
			this.lvTypes.Size = new System.Drawing.Size(537, 198);
			this.lvTypes.TabIndex = 2;
			this.lvTypes.UseCompatibleStateImageBehavior = false;
			this.lvTypes.View = System.Windows.Forms.View.Details;
			this.lvTypes.KeyUp += new KeyEventHandler(this.lvTypes_KeyUp);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "     Name";
			this.columnHeader1.Width = 189;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Code";
			this.columnHeader2.Width = 178;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Description";
			this.columnHeader3.Width = 214;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.chkIncludeNames);
			this.groupBox1.Controls.Add(this.dtpTo);
			this.groupBox1.Controls.Add(this.dtpFrom);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(8, 235);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(537, 78);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Options";
			// 
			// chkIncludeNames
			// 
			this.chkIncludeNames.AutoSize = true;
			this.chkIncludeNames.Location = new System.Drawing.Point(9, 53);
			this.chkIncludeNames.Name = "chkIncludeNames";
			this.chkIncludeNames.Size = new System.Drawing.Size(95, 17);
			this.chkIncludeNames.TabIndex = 4;
			this.chkIncludeNames.Text = "&Include names";
			this.chkIncludeNames.UseVisualStyleBackColor = true;
			// 
			// dtpTo
			// 
			this.dtpTo.CustomFormat = "dd/MMM/yyyy";
			this.dtpTo.Format = DateTimePickerFormat.Custom;
			this.dtpTo.Location = new System.Drawing.Point(234, 27);
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.Size = new System.Drawing.Size(138, 20);
			this.dtpTo.TabIndex = 3;
			// 
			// dtpFrom
			// 
			this.dtpFrom.CustomFormat = "dd/MMM/yyyy";
			this.dtpFrom.Format = DateTimePickerFormat.Custom;
			this.dtpFrom.Location = new System.Drawing.Point(49, 27);
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.Size = new System.Drawing.Size(138, 20);
			this.dtpFrom.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(201, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "&To:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(33, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "&From:";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnOK.Location = new System.Drawing.Point(379, 320);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(465, 319);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// checkAllItems
			// 
			this.checkAllItems.Anchor = AnchorStyles.None;
			this.checkAllItems.AutoSize = true;
			this.checkAllItems.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkAllItems.Location = new System.Drawing.Point(14, 37);
			this.checkAllItems.Name = "checkAllItems";
			this.checkAllItems.Size = new System.Drawing.Size(15, 14);
			this.checkAllItems.TabIndex = 0;
			this.checkAllItems.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.checkAllItems.UseVisualStyleBackColor = true;
			this.checkAllItems.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
			// 
			// frmSelectCalendar
			// 
			AcceptButton = this.btnOK;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = this.btnCancel;
			ClientSize = new System.Drawing.Size(554, 352);
			this.Controls.Add(this.checkAllItems);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lvTypes);
			this.Controls.Add(this.rdRollover);
			this.Controls.Add(this.rdHoliday);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmSelectCalendar";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Calendars";
			Load += new EventHandler(this.frmCalendars_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// Rows add a URI and a type in the same order, so SelUris and SelCalendarTypes line up by
		/// index. Both dates drop their time of day.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e) {
			var uris = new StringCollection();
			var types = new API.CalendarTypes();
			foreach (ListViewItem item in lvTypes.CheckedItems) {
				var sd = new RangeUri($"{item.SubItems[1].Text}", "default", dtpFrom.Value.Date, dtpTo.Value.Date);
				sd.SetParameterAsBoolean("IncludeNames", chkIncludeNames.Checked);
				uris.Add(sd.GetOriginalUri());
				types.Add((API.CalendarType)item.Tag);
			}
			this._Manager.SelUris = uris;
			this._Manager.SelCalendarTypes = types;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void LoadCalendars(CalendarBaseType type) {
			// If this box was checked, clearing it raises its handler, which unchecks every
			// current row before the list is cleared.
			this.checkAllItems.Checked = false;
			this.lvTypes.Items.Clear();
			// Names can be included only for holiday calendars.
			this.chkIncludeNames.Enabled = type != CalendarBaseType.Rollover;

			foreach (API.CalendarType tp in _Manager.Types.CalendarTypes.GetCalendarTypes(type)) {
				var item = new ListViewItem{ImageIndex = 0, Text = $"{tp.Name}"};
				item.SubItems.Add($"{tp.Code}");
				item.SubItems.Add($"{tp.Description}");
				if (this._Uris.Any()) {
					//see if uri is in existing selection
					if (this._Uris.ContainsStartingWith($"range://{tp.Code}/", true)) {
						item.Checked = true;
					}
				}
				this.lvTypes.Items.Add(item);
				// Tag holds the calendar type that btnOK_Click casts back when OK is pressed.
				item.Tag = tp;
			}
			if (!this._Uris.Any() || this._ByUser) return;
			//Find start and end
			if (this._Uris[0].Contains("IncludeNames")) {
				chkIncludeNames.Checked = true;
			}
			var u = new RangeUri(this._Uris[0], RangeKind.Series);
			var c = CalendarInfo.GetCalendar(u.Frequency);
			// Setting rdRollover raises CheckedChanged, which reloads the list for rollover types
			// before this call goes on.
			if (c.BaseType == CalendarBaseType.Rollover) {
				this.rdRollover.Checked = true;
				this._ByUser = true;
			}
			this._ByUser = true;
			// A missing date in the preset URI leaves that picker at its current value.
			if (!u.FromDate.Date.IsMissing()) {
				this.dtpFrom.Value = u.FromDate;
			}
			if (!u.ToDate.Date.IsMissing()) {
				this.dtpTo.Value = u.ToDate;
			}
		}

		/// <summary>
		/// Both radio buttons share this handler, so one switch reloads the list once for each
		/// button.
		/// </summary>
		private void rdRollover_CheckedChanged(object sender, EventArgs e) {
			LoadCalendars(this.rdHoliday.Checked ? CalendarBaseType.Holiday : CalendarBaseType.Rollover);
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e) {
			var chk = (CheckBox)sender;
			if (chk.Checked) {
				foreach (ListViewItem item in this.lvTypes.Items) {
					item.Checked = true;
				}
			} else {
				foreach (ListViewItem item in this.lvTypes.Items) {
					item.Checked = false;
				}
			}
		}

		private void lvTypes_KeyUp(object sender, KeyEventArgs e) {
			if (e.KeyCode != Keys.F5) return;
			// F5 resets the calendar type metadata, then reloads the list for the current radio
			// choice.
			_Manager.Types.ResetTypes(MetaType.CalendarTypes);
			rdRollover_CheckedChanged(null, null);
		}

		private void frmCalendars_Load(object sender, EventArgs e) {
			this.SuspendLayout();
			//Image list
			Settings.SettingsManager.ApplyTheme(this);
			lvTypes.SmallImageList = ObteTo.Gdm.Resources.GlobalResources.NewImageList(ImageSize.Size16);
			ObteTo.Gdm.Resources.GlobalResources.AddGlbResImages(lvTypes.SmallImageList,
				new[] { 1134 }, ImageSize.Size16);
			this.ResumeLayout();
			LoadCalendars(CalendarBaseType.Holiday);
		}
	}
}
