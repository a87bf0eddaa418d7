/*
 * A dialog that creates a new unit or edits an existing one through TypesManager. The constructor
 * takes the manager's callback and works out read-only mode. Load fills the dimension list and the
 * fields, then disables OK until a field changes. For a new unit, OK rejects a numeric or
 * duplicate code and checks create permission; for an existing unit it checks for a duplicate name
 * and read-only mode. Both paths offer the built unit to the callback before CreateUnit or
 * UpdateUnit runs, and they set SelUnit on success.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using static ObteTo.Gdm.Core.Strings;
using static ObteTo.Gdm.Core.CoreGlobals;
using static ObteTo.Gdm.Core.Information;

namespace ObteTo.Gdm.Types
{
	internal class frmUnit : Form
	{
		private readonly TypesManager _MngRef;
		private readonly Ixbetia.WinACL.DialogActionEventHandler _Callback;
		private readonly Unit _SelItem;
		/// <summary>
		/// True only for an existing unit that is a system unit or whose Uri the policy will not
		/// let this user update.
		/// </summary>
		private readonly bool _ReadOnly;

		private IContainer components;
		internal GroupBox GroupBox1;
		internal Label Label1;
		internal Label Label2;
		internal Label Label3;
		internal Label Label4;
		internal Label Label5;
		internal Label Label6;
		internal TextBox txtCode;
		internal TextBox txtName;
		internal ComboBox cmbDimension;
		internal CheckBox chkBase;
		internal CheckBox chkTimeBased;
		internal CheckBox chkMetric;
		internal TextBox txtFactor;
		internal TextBox txtTimeFactor;
		internal Button btnDependents;
		internal Button btnOK;
		internal Button btnCancel;

		private void btnOK_Click(object sender, EventArgs e)
		{
			string unitCode = Trim(txtCode.Text), unitName = Trim(txtName.Text);
			double unitFactor = ParseDouble(txtFactor.Text), timeFactor = ParseDouble(txtTimeFactor.Text);
			// Stays -1 when no dimension is selected, so the check below rejects it along with any
			// id below 1.
			var selCode = -1;

			if (cmbDimension.SelectedItem != null)
				selCode = cmbDimension.GetSelData<int>(0);

			// Check for invalid data...
			if (string.IsNullOrEmpty(unitName) || string.IsNullOrEmpty(unitCode) || selCode < 1)
			{
				Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(100), Ixbetia.WinACL.TaskDialogIcon.UserGraphical, Ixbetia.WinACL.TaskDialogButton.OK);
				return;
			}

			if (_SelItem == null) // New item...
			{
				// Only new units reach this check, because an existing unit's code is read-only.
				if (IsNumeric(unitCode)) // Check for numeric code...
				{
					Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(101), Ixbetia.WinACL.TaskDialogIcon.UserGraphical, Ixbetia.WinACL.TaskDialogButton.OK);
					txtCode.SelectAll(); txtCode.Select();
					return;
				}

				// Check for duplicate code...
				if (_MngRef.SystemUnits.Find(unitCode) != null)
				{
					Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(210, unitCode), Ixbetia.WinACL.TaskDialogIcon.UserGraphical, Ixbetia.WinACL.TaskDialogButton.OK);
					txtCode.SelectAll(); txtCode.Select();
					return;
				}

				// Check for duplicate name...
				if (_MngRef.SystemUnits.Find(unitName, FindByMethod.DisplayName) != null)
				{
					// A duplicate name is only a warning: Yes keeps going, and No puts focus back
					// on the name.
					if (Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(211, unitName), Ixbetia.WinACL.TaskDialogIcon.UserQuestion, Ixbetia.WinACL.TaskDialogButton.Yes | Ixbetia.WinACL.TaskDialogButton.No) == Ixbetia.WinACL.TaskDialogButton.No) { txtName.SelectAll(); txtName.Select(); return; }
				}

				var unt = new Unit() { Code = unitCode, Name = unitName, DimensionId = selCode, IsBase = chkBase.Checked, IsMetric = chkMetric.Checked, IsTimeBased = chkTimeBased.Checked, Factor = unitFactor, TimeFactor = timeFactor };

				// Check the key security...
				if (_MngRef.PolicyControl.CanCreate(unt.Uri))
				{
					// If the callback sets Cancel, the dialog stays open. If it sets Handled, the
					// dialog closes with DialogResult.None and CreateUnit is skipped, so the
					// caller never sees OK.
					if (_Callback != null)
					{
						var args = new Ixbetia.WinACL.DialogActionEventArgs(Ixbetia.WinACL.DialogAction.Add, unt);
						_Callback(this, args);
						if (args.Cancel) return;
						if (args.Handled)
						{
							DialogResult = DialogResult.None;
							Close();
							return;
						}
					}

					// Add data entity...
					if (!_MngRef.CreateUnit(ref unt))
						return;

					// CreateUnit takes the unit by ref, so SelUnit gets whatever instance it
					// leaves in unt.
					_MngRef.SelUnit = unt; DialogResult = DialogResult.OK;
					Close();
				}
				else
				{
					ErrorDialog.Show(GenericError.AccessDenied, ResModule.LoadResString(213, unt.Code));
					txtCode.SelectAll(); txtCode.Select();
				}
			}
			else // Editing old item...
			{
				// Check for duplicate name...
				if (_MngRef.SystemUnits.Find(unitName, FindByMethod.DisplayName, _SelItem.Id) != null && string.Compare(_SelItem.Name, unitName, StringComparison.OrdinalIgnoreCase) != 0)
				{
					// The Find skips the unit's own Id, and a name that matches the old one
					// ignoring case never prompts. For example, renaming "meter" to "Meter" asks
					// nothing.
					if (Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(211, unitName), Ixbetia.WinACL.TaskDialogIcon.UserQuestion, Ixbetia.WinACL.TaskDialogButton.Yes | Ixbetia.WinACL.TaskDialogButton.No) == Ixbetia.WinACL.TaskDialogButton.No) { txtName.SelectAll(); txtName.Select(); return; }
				}

				if (_ReadOnly) { ErrorDialog.Show(GenericError.UpdateDenied, _SelItem.Uri); return; }

				// Edits go to a clone, so _SelItem stays unchanged when the callback cancels or
				// UpdateUnit fails. Code is not copied back and keeps the clone's value.
				Unit updateItem = _SelItem.Clone();
				updateItem.Name = unitName;
				updateItem.DimensionId = selCode;
				updateItem.IsBase = chkBase.Checked;
				updateItem.IsMetric = chkMetric.Checked;
				updateItem.IsTimeBased = chkTimeBased.Checked;
				updateItem.Factor = unitFactor;
				updateItem.TimeFactor = timeFactor;

				if (_Callback != null)
				{
					var args = new Ixbetia.WinACL.DialogActionEventArgs(Ixbetia.WinACL.DialogAction.Update, updateItem);
					_Callback(this, args);
					if (args.Cancel) return;
					if (args.Handled)
					{
						DialogResult = DialogResult.None;
						Close();
						return;
					}
				}

				// Update data entity...
				if (!_MngRef.UpdateUnit(ref updateItem))
					return;

				// SelUnit is looked up again by Id in Units rather than taken from updateItem.
				_MngRef.SelUnit = _MngRef.Units.Find(updateItem.Id);
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void btnDependents_Click(object sender, EventArgs e)
		{
			// The button is only visible for an existing unit, so _SelItem is set here.
			_MngRef.Transforms.ShowReport(new ReportTask(_MngRef.Units.GetDependentUnits(_SelItem)), null, true);
		}

		private void txtCode_TextChanged(object sender, EventArgs e)
		{
			// Shared by every text, checkbox and combo change handler, so any edit re-enables OK.
			btnOK.Enabled = true;
		}

		private void txtCode_GotFocus(object sender, EventArgs e)
		{
			if (sender.Equals(txtCode))
			{
				// The code box gets a custom character filter whose casing comes from global
				// settings. The factor boxes get a decimal filter.
				GdmGlobals.EditFilter.Attach(txtCode, Ixbetia.WinACL.EditFilterType.Custom, "[A-Z][a-z][0-9]_-.", Settings.GlobalSettings.CodeCharacterCasing);
			}
			else if (sender.Equals(txtFactor) || sender.Equals(txtTimeFactor))
			{
				GdmGlobals.EditFilter.Attach((TextBox)sender, Ixbetia.WinACL.EditFilterType.Decimal, CharacterCasing.Normal);
			}
		}

		private void txtFactor_LostFocus(object sender, EventArgs e)
		{
			// Read-only factor boxes are left as they are.
			if (sender is TextBox textBox && textBox.ReadOnly)
				return;

			double number;
			// A failed parse leaves number at 0. Text such as "abc" becomes "0", and valid text is
			// rewritten in current-culture form.
			double.TryParse(((TextBox)sender).Text, out number);
			((TextBox)sender).Text = number.ToString();
		}

		private void frmUnit_Load(object sender, EventArgs e)
		{
			SuspendLayout();
			SettingsManager.ApplyTheme(this);
			// Marks as required the three fields that btnOK_Click rejects when empty.
			GlobalResources.AddFieldReqIcon(new Control[] { txtCode, txtName, cmbDimension }, false);
			ResumeLayout();

			// The list is filled before SelectByData below, so the unit's dimension can be found
			// in it.
			_MngRef.PopulateQuickList(cmbDimension, QuickType.UnitDimensions);

			if (_SelItem != null) // Showing an existing item...
			{
				txtCode.Text = _SelItem.Code;
				txtName.Text = _SelItem.Name;
				cmbDimension.SelectByData(_SelItem.DimensionId);
				chkBase.Checked = _SelItem.IsBase;
				chkMetric.Checked = _SelItem.IsMetric;
				chkTimeBased.Checked = _SelItem.IsTimeBased;
				txtFactor.Text = _SelItem.Factor.ToString();
				txtTimeFactor.Text = _SelItem.TimeFactor.ToString();
				txtCode.ReadOnly = true;

				btnDependents.Enabled = _MngRef.Units.GetDependentUnits(_SelItem).Any();
				btnDependents.Visible = true;

				if (_SelItem.IsSystem || _ReadOnly) // Is a system item, we only want to display the item...
				{
					new[] { txtFactor, txtTimeFactor }.SetReadOnlyState(true);
					new Control[] { cmbDimension, chkBase, chkMetric, chkTimeBased }.SetEnabledState(false);
				}
				if (_ReadOnly)
				{
					// Resource 145 is built around the current title to mark the dialog as
					// read-only.
					Text = ResModule.LoadResString(145, Text);
					txtName.ReadOnly = true;
				}
			}
			// OK is disabled last because filling the fields above fires the change handlers that
			// enable it.
			txtCode.Select();

			// Disable controls...
			btnOK.Enabled = false;
		}

		private void frmUnit_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			HelpManager.ShowHelp("idh_units");
		}

		private void frmUnit_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Hands focus back to the owning window, if there is one.
			Owner?.Activate();
		}

		public frmUnit(TypesManager manager, Unit selItem)
		{
			InitializeComponent();

			_MngRef = manager;
			_Callback = manager.AcquireCallback();
			_SelItem = selItem;
			// A null selItem means a new unit, which is never read-only.
			_ReadOnly = _SelItem != null && (_SelItem.IsSystem || !_MngRef.PolicyControl.CanUpdate(_SelItem.Uri));
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
					components.Dispose();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Builds the controls. Their change events all go to txtCode_TextChanged, both factor
		/// boxes share the focus handlers, and Cancel closes through CancelButton with
		/// DialogResult.Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			btnOK = new Button();
			chkBase = new CheckBox();
			btnCancel = new Button();
			txtName = new TextBox();
			GroupBox1 = new GroupBox();
			txtTimeFactor = new TextBox();
			txtFactor = new TextBox();
			cmbDimension = new ComboBox();
			Label6 = new Label();
			Label5 = new Label();
			chkTimeBased = new CheckBox();
			chkMetric = new CheckBox();
			Label4 = new Label();
			Label3 = new Label();
			Label2 = new Label();
			txtCode = new TextBox();
			Label1 = new Label();
			btnDependents = new Button();
			GroupBox1.SuspendLayout();
			SuspendLayout();

			// btnOK
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOK.Enabled = false;
			btnOK.Location = new Point(209, 176);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(80, 24);
			btnOK.TabIndex = 2;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += btnOK_Click;

			// chkBase
			chkBase.AutoSize = true;
			chkBase.Location = new Point(79, 106);
			chkBase.Name = "chkBase";
			chkBase.Size = new Size(50, 17);
			chkBase.TabIndex = 7;
			chkBase.Text = "&Base";
			chkBase.UseVisualStyleBackColor = true;
			chkBase.CheckedChanged += txtCode_TextChanged;

			// btnCancel
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(295, 176);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(80, 24);
			btnCancel.TabIndex = 3;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;

			// txtName
			txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			txtName.Location = new Point(79, 45);
			txtName.MaxLength = 30;
			txtName.Name = "txtName";
			txtName.Size = new Size(270, 20);
			txtName.TabIndex = 3;
			txtName.TextChanged += txtCode_TextChanged;

			// GroupBox1
			GroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			GroupBox1.Controls.Add(txtTimeFactor);
			GroupBox1.Controls.Add(txtFactor);
			GroupBox1.Controls.Add(cmbDimension);
			GroupBox1.Controls.Add(Label6);
			GroupBox1.Controls.Add(Label5);
			GroupBox1.Controls.Add(chkTimeBased);
			GroupBox1.Controls.Add(chkMetric);
			GroupBox1.Controls.Add(Label4);
			GroupBox1.Controls.Add(Label3);
			GroupBox1.Controls.Add(chkBase);
			GroupBox1.Controls.Add(txtName);
			GroupBox1.Controls.Add(Label2);
			GroupBox1.Controls.Add(txtCode);
			GroupBox1.Controls.Add(Label1);
			GroupBox1.Location = new Point(8, 8);
			GroupBox1.Name = "GroupBox1";
			GroupBox1.Size = new Size(367, 162);
			GroupBox1.TabIndex = 0;
			GroupBox1.TabStop = false;
			GroupBox1.Text = "Details";

			// txtTimeFactor
			txtTimeFactor.Location = new Point(252, 129);
			txtTimeFactor.Name = "txtTimeFactor";
			txtTimeFactor.Size = new Size(97, 20);
			txtTimeFactor.TabIndex = 13;
			txtTimeFactor.Text = "0";
			txtTimeFactor.TextAlign = HorizontalAlignment.Right;
			txtTimeFactor.TextChanged += txtCode_TextChanged;
			txtTimeFactor.GotFocus += txtCode_GotFocus;
			txtTimeFactor.LostFocus += txtFactor_LostFocus;

			// txtFactor
			txtFactor.Location = new Point(79, 129);
			txtFactor.Name = "txtFactor";
			txtFactor.Size = new Size(97, 20);
			txtFactor.TabIndex = 11;
			txtFactor.Text = "1";
			txtFactor.TextAlign = HorizontalAlignment.Right;
			txtFactor.TextChanged += txtCode_TextChanged;
			txtFactor.GotFocus += txtCode_GotFocus;
			txtFactor.LostFocus += txtFactor_LostFocus;

			// cmbDimension
			cmbDimension.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			cmbDimension.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbDimension.FormattingEnabled = true;
			cmbDimension.Location = new Point(79, 79);
			cmbDimension.Name = "cmbDimension";
			cmbDimension.Size = new Size(270, 21);
			cmbDimension.Sorted = true;
			cmbDimension.TabIndex = 5;
			cmbDimension.SelectedIndexChanged += txtCode_TextChanged;

			// Label6
			Label6.AutoSize = true;
			Label6.Location = new Point(183, 132);
			Label6.Name = "Label6";
			Label6.Size = new Size(63, 13);
			Label6.TabIndex = 12;
			Label6.Text = "Time fact&or:";

			// Label5
			Label5.AutoSize = true;
			Label5.Location = new Point(6, 132);
			Label5.Name = "Label5";
			Label5.Size = new Size(40, 13);
			Label5.TabIndex = 10;
			Label5.Text = "&Factor:";

			// chkTimeBased
			chkTimeBased.AutoSize = true;
			chkTimeBased.Location = new Point(205, 106);
			chkTimeBased.Name = "chkTimeBased";
			chkTimeBased.Size = new Size(81, 17);
			chkTimeBased.TabIndex = 9;
			chkTimeBased.Text = "&Time-based";
			chkTimeBased.UseVisualStyleBackColor = true;
			chkTimeBased.CheckedChanged += txtCode_TextChanged;

			// chkMetric
			chkMetric.AutoSize = true;
			chkMetric.Location = new Point(140, 106);
			chkMetric.Name = "chkMetric";
			chkMetric.Size = new Size(55, 17);
			chkMetric.TabIndex = 8;
			chkMetric.Text = "&Metric";
			chkMetric.UseVisualStyleBackColor = true;
			chkMetric.CheckedChanged += txtCode_TextChanged;

			// Label4
			Label4.AutoSize = true;
			Label4.Location = new Point(6, 107);
			Label4.Name = "Label4";
			Label4.Size = new Size(54, 13);
			Label4.TabIndex = 6;
			Label4.Text = "&Attributes:";

			// Label3
			Label3.AutoSize = true;
			Label3.Location = new Point(6, 82);
			Label3.Name = "Label3";
			Label3.Size = new Size(59, 13);
			Label3.TabIndex = 4;
			Label3.Text = "&Dimension:";

			// Label2
			Label2.AutoSize = true;
			Label2.Location = new Point(6, 48);
			Label2.Name = "Label2";
			Label2.Size = new Size(38, 13);
			Label2.TabIndex = 2;
			Label2.Text = "&Name:";

			// txtCode
			txtCode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			txtCode.Location = new Point(79, 19);
			txtCode.MaxLength = 15;
			txtCode.Name = "txtCode";
			txtCode.Size = new Size(270, 20);
			txtCode.TabIndex = 1;
			txtCode.TextChanged += txtCode_TextChanged;
			txtCode.GotFocus += txtCode_GotFocus;

			// Label1
			Label1.AutoSize = true;
			Label1.Location = new Point(6, 22);
			Label1.Name = "Label1";
			Label1.Size = new Size(35, 13);
			Label1.TabIndex = 0;
			Label1.Text = "&Code:";

			// btnDependents
			btnDependents.Location = new Point(8, 176);
			btnDependents.Name = "btnDependents";
			btnDependents.Size = new Size(148, 24);
			btnDependents.TabIndex = 1;
			btnDependents.Text = "&View Dependent Units...";
			btnDependents.UseVisualStyleBackColor = true;
			btnDependents.Visible = false;
			btnDependents.Click += btnDependents_Click;

			// frmUnit
			AcceptButton = btnOK;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new Size(384, 208);
			Controls.Add(btnDependents);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			Controls.Add(GroupBox1);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmUnit";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Unit Type";
			FormClosed += frmUnit_FormClosed;
			Load += frmUnit_Load;
			HelpRequested += frmUnit_HelpRequested;
			GroupBox1.ResumeLayout(false);
			GroupBox1.PerformLayout();
			ResumeLayout(false);
		}
	}
}
