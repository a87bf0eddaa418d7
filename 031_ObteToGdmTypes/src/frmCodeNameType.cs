using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Types
{
	/// <summary>
	/// The add/edit dialog of the simple meta types (group, identity, reason, event, time zone and
	/// calendar types) that the TypesManager opens with <c>new frmXxxType(this, type)</c>: code,
	/// name and description, checked and saved the way frmLinkType does it. A null item creates a
	/// new type; an existing one keeps its code, and is read-only when it is a system type or the
	/// policy does not allow it to be updated. The derived forms only say how their type is found,
	/// created and updated.
	/// </summary>
	internal abstract class frmCodeNameType : Form
	{
		protected readonly TypesManager _MngRef;
		protected readonly DialogActionEventHandler _Callback;
		private readonly string _HelpTopic;
		private bool _ReadOnly;

		internal Label Label1;
		internal Label Label2;
		internal Label Label3;
		internal TextBox txtCode;
		internal TextBox txtName;
		internal TextBox txtDescription;
		internal Button btnOK;
		internal Button btnCancel;
		internal Label lblParent;
		internal ComboBox cmbParent;

		protected frmCodeNameType(TypesManager manager, string caption, string helpTopic)
		{
			InitializeComponent();
			_MngRef = manager;
			_Callback = ((Ixbetia.WinACL.Dialogs)manager).AcquireCallback();
			_HelpTopic = helpTopic;
			Text = caption;
		}

		/// <summary>True when an existing item is edited.</summary>
		protected abstract bool IsEdit { get; }
		/// <summary>True when the existing item is a system type or may not be updated.</summary>
		protected abstract bool IsReadOnly { get; }
		protected abstract string ItemCode { get; }
		protected abstract string ItemName { get; }
		protected abstract string ItemDescription { get; }
		/// <summary>True when another type of this kind already has the code.</summary>
		protected abstract bool CodeExists(string code);
		/// <summary>True when another type of this kind (not the edited one) already has the name.</summary>
		protected abstract bool NameExists(string name);
		/// <summary>The new type, not saved yet, whose create permission is checked.</summary>
		protected abstract object NewItem(string code, string name, string desc);
		protected abstract bool CanCreate(object item);
		/// <summary>Saves the new type through the manager and selects it; false keeps the dialog open.</summary>
		protected abstract bool Create(object item);
		/// <summary>Saves the name and description of the edited type and selects it.</summary>
		protected abstract bool Update(string name, string desc);

		/// <summary>False for the types that carry no description; the box is then hidden.</summary>
		protected virtual bool HasDescription => true;

		/// <summary>
		/// The caption of the parent the item belongs to (supplier, content, package ...), shown
		/// as a list to pick from; null when the type has no parent.
		/// </summary>
		protected virtual string ParentCaption => null;
		/// <summary>The parents to pick from, as (name, id).</summary>
		protected virtual IEnumerable<KeyValuePair<string, int>> ParentItems => Enumerable.Empty<KeyValuePair<string, int>>();
		/// <summary>The parent selected when the dialog opens (-1 for none).</summary>
		protected virtual int ParentId => -1;
		/// <summary>The picked parent's id, -1 when none is picked.</summary>
		protected int SelParentId => cmbParent.SelectedItem is KeyValuePair<string, int> p ? p.Value : -1;

		/// <summary>Extra fields a derived form checks and reads into its item before saving.</summary>
		protected virtual bool ValidateExtra() => true;

		private void btnOK_Click(object sender, EventArgs e)
		{
			string code = Strings.Trim(txtCode.Text);
			string name = Strings.Trim(txtName.Text);
			string desc = Strings.Trim(txtDescription.Text);

			if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(code) || (ParentCaption is object && SelParentId == -1))
			{
				TaskDialog.Show(ResModule.LoadResString(100), TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
				return;
			}
			if (!ValidateExtra())
				return;

			if (!IsEdit)
			{
				if (Information.IsNumeric(code))
				{
					TaskDialog.Show(ResModule.LoadResString(101), TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
					txtCode.SelectAll();
					txtCode.Select();
					return;
				}
				if (CodeExists(code))
				{
					TaskDialog.Show("The code '" + code + "' already exists.", TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
					txtCode.SelectAll();
					txtCode.Select();
					return;
				}
				if (NameExists(name) && TaskDialog.Show("The name '" + name + "' already exists. Use it anyway?", TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null, null) == TaskDialogButton.No)
				{
					txtName.SelectAll();
					txtName.Select();
					return;
				}

				var item = NewItem(code, name, desc);
				if (!CanCreate(item))
				{
					ErrorDialog.Show(GenericError.CreateDenied, code, TaskDialogIcon.None, TaskDialogButton.OK, null, null);
					txtCode.SelectAll();
					txtCode.Select();
					return;
				}
				if (_Callback is object)
				{
					var e1 = new DialogActionEventArgs(DialogAction.Create, item);
					_Callback(this, e1);
					if (e1.Cancel)
						return;
					if (e1.Handled)
					{
						DialogResult = DialogResult.None;
						Close();
						return;
					}
				}
				if (!Create(item))
					return;
			}
			else
			{
				if (NameExists(name) && TaskDialog.Show("The name '" + name + "' already exists. Use it anyway?", TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null, null) == TaskDialogButton.No)
				{
					txtName.SelectAll();
					txtName.Select();
					return;
				}
				if (!Update(name, desc))
					return;
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		private void Field_TextChanged(object sender, EventArgs e)
		{
			btnOK.Enabled = !_ReadOnly;
		}

		private void txtCode_GotFocus(object sender, EventArgs e)
		{
			GdmGlobals.EditFilter.Attach(txtCode, EditFilterType.AlphaNumeric, "[A-Z][a-z][0-9]_-.", GlobalSettings.CodeCharacterCasing);
		}

		private void frmCodeNameType_Load(object sender, EventArgs e)
		{
			SuspendLayout();
			SettingsManager.ApplyTheme(this);
			Label3.Visible = txtDescription.Visible = HasDescription;
			if (ParentCaption is object)
			{
				lblParent.Text = ParentCaption;
				lblParent.Visible = cmbParent.Visible = true;
				cmbParent.DisplayMember = "Key";
				foreach (var p in ParentItems)
				{
					cmbParent.Items.Add(p);
					if (p.Value == ParentId)
						cmbParent.SelectedItem = p;
				}
				cmbParent.Enabled = !IsEdit || !IsReadOnly;
				Height += 27;
			}
			ResumeLayout();

			if (IsEdit)
			{
				txtCode.Text = ItemCode;
				txtName.Text = ItemName;
				if (HasDescription)
					txtDescription.Text = ItemDescription;
				txtCode.ReadOnly = true;
				_ReadOnly = IsReadOnly;
				if (_ReadOnly)
				{
					Text = ResModule.LoadResString(145, Text);
					txtName.ReadOnly = true;
					txtDescription.ReadOnly = true;
				}
			}

			txtCode.Select();
			// Filling the fields raised TextChanged; OK stays off until the user edits one.
			btnOK.Enabled = false;
		}

		private void frmCodeNameType_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			HelpManager.ShowHelp(_HelpTopic);
		}

		private void frmCodeNameType_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (Owner is object)
				Owner.Activate();
		}

		private void InitializeComponent()
		{
			Label1 = new Label { Text = "&Code:", Location = new Point(12, 15), AutoSize = true };
			Label2 = new Label { Text = "&Name:", Location = new Point(12, 42), AutoSize = true };
			Label3 = new Label { Text = "&Description:", Location = new Point(12, 69), AutoSize = true };
			txtCode = new TextBox { Location = new Point(96, 12), Size = new Size(140, 20), MaxLength = 50, TabIndex = 0 };
			txtName = new TextBox { Location = new Point(96, 39), Size = new Size(260, 20), MaxLength = 100, TabIndex = 1 };
			txtDescription = new TextBox { Location = new Point(96, 66), Size = new Size(260, 60), Multiline = true, MaxLength = 255, TabIndex = 2 };
			btnOK = new Button { Text = "OK", Location = new Point(200, 140), Size = new Size(75, 23), TabIndex = 4 };
			btnCancel = new Button { Text = "Cancel", Location = new Point(281, 140), Size = new Size(75, 23), TabIndex = 5, DialogResult = DialogResult.Cancel };

			txtCode.TextChanged += Field_TextChanged;
			txtName.TextChanged += Field_TextChanged;
			txtDescription.TextChanged += Field_TextChanged;
			lblParent = new Label { Location = new Point(12, 135), AutoSize = true, Visible = false };
			cmbParent = new ComboBox { Location = new Point(96, 132), Size = new Size(260, 21), DropDownStyle = ComboBoxStyle.DropDownList, TabIndex = 3, Visible = false };
			cmbParent.SelectedIndexChanged += Field_TextChanged;
			btnOK.Anchor = btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			txtCode.GotFocus += txtCode_GotFocus;
			btnOK.Click += btnOK_Click;

			SuspendLayout();
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(368, 175);
			Controls.AddRange(new Control[] { Label1, Label2, Label3, txtCode, txtName, txtDescription, lblParent, cmbParent, btnOK, btnCancel });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Load += frmCodeNameType_Load;
			HelpRequested += frmCodeNameType_HelpRequested;
			FormClosed += frmCodeNameType_FormClosed;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
