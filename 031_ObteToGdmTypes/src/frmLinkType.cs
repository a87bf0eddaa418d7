/*
 * A dialog that creates a new link type, or shows and edits an existing one, through a
 * TypesManager. Passing no selected item puts it in create mode. Passing an item puts it in edit
 * mode, and that mode is read-only for system types or when policy denies update. On OK it
 * validates the input and checks uniqueness and policy. It then offers the change to the manager's
 * callback, which may cancel or take it over. Otherwise it calls the manager's create or update,
 * sets the manager's selected link type and closes with OK.
 */
#pragma warning disable 436
#region "Microsoft.VisualBasic::ImportResolver"

using Microsoft.Win32;
using Ixbetia.WinACL;
using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Tools;

#endregion

namespace ObteTo.Gdm.Types
{
	internal class frmLinkType : Form
	{
		#region "Private Methods"

		private readonly TypesManager _MngRef;
		/// <summary>
		/// Callback obtained from the manager in the constructor. It may be null, in which case the
		/// manager does the work directly.
		/// </summary>
		private readonly DialogActionEventHandler _Callback;
		/// <summary>
		/// Null means create mode, and non-null means edit mode. Every branch in Load and
		/// btnOK_Click is chosen by this.
		/// </summary>
		private readonly LinkType _SelItem;
		/// <summary>
		/// True only for an existing item that is a system type or whose Uri the policy will not
		/// let be updated. It is always false in create mode.
		/// </summary>
		private readonly bool _ReadOnly;

		private void btnOK_Click(object sender, EventArgs e)
		{
			string code, name, desc;

			// check mandatory fields
			code = Strings.Trim(txtCode.Text);
			name = Strings.Trim(txtName.Text);
			desc = Strings.Trim(txtDescription.Text);
			// Values are trimmed first, so a code or name of only spaces counts as missing. The
			// description may be empty.
			if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(code))
			{
				TaskDialog.Show(ResModule.LoadResString(100), TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
				return;
			}

			// create/update type
			if (_SelItem is null)
			{
				// check if code is numeric
				if (Information.IsNumeric(code))
				{
					// Code cannot be numeric
					TaskDialog.Show(ResModule.LoadResString(101), TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
					txtCode.SelectAll();
					txtCode.Select();
					return;
				}

				// check if code is unique
				if (_MngRef.LinkTypes.Find(code) is object)
				{
					// Link Type code already exists
					TaskDialog.Show(ResModule.LoadResString(258, code), TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
					txtCode.SelectAll();
					txtCode.Select();
					return;
				}

				// check if name is unique
				if (_MngRef.LinkTypes.StartingWith(p => p.Name, name).Any())
				{
					// Link Type name already exists
					if (TaskDialog.Show(ResModule.LoadResString(259, name), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null, null) == TaskDialogButton.No)
					{
						txtName.SelectAll();
						txtName.Select();
						return;
					}
				}

				// create type
				var item = new LinkType() { Code = code, Name = name, Description = desc };
				// The policy is asked about the new item's Uri before the callback or the manager
				// sees it.
				if (_MngRef.PolicyControl.CanCreate(item.Uri))
				{
					// invoke callback
					if (_Callback is object)
					{
						// If the callback sets Cancel, the dialog stays open. If it sets Handled,
						// the dialog closes with DialogResult.None and the manager's create is
						// skipped.
						var e1 = new DialogActionEventArgs(DialogAction.Create, item);
						_Callback(this, e1);
						if (e1.Cancel)
						{
							return;
						}
						else if (e1.Handled)
						{
							this.DialogResult = DialogResult.None;
							this.Close();
							return;
						}
					}

					// create
					if (_MngRef.CreateLinkType(ref item) == false)
					{
						// When the manager reports failure, the dialog stays open so the user can
						// correct the input.
						return;
					}

					// set selection
					_MngRef.SelLinkType = item;

					// exit
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
				else
				{
					// Create Link Type (error)
					ErrorDialog.Show(GenericError.AccessDenied, ResModule.LoadResString(260, item.Code), TaskDialogIcon.None, TaskDialogButton.OK, null, null);
					txtCode.SelectAll();
					txtCode.Select();
					return;
				}
			}
			else
			{
				// check if name is unique
				var existing = _MngRef.LinkTypes.StartingWith(p => p.Name, name).FirstOrDefault(p => p.Id != _SelItem.Id);
				if (existing is object && 0 != string.Compare(_SelItem.Name, name, StringComparison.OrdinalIgnoreCase))
				{
					// Link Type name already exists
					if (TaskDialog.Show(ResModule.LoadResString(259, name), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null, null) == TaskDialogButton.No)
					{
						txtName.SelectAll();
						txtName.Select();
						return;
					}
				}

				// check if readonly
				if (_ReadOnly)
				{
					// Operation not allowed for uri '{0}'
					ErrorDialog.Show(GenericError.AccessDenied, _SelItem.Uri, TaskDialogIcon.None, TaskDialogButton.OK, null, null);
					// The read-only check comes after the name prompt, so a read-only item can
					// still show that prompt before being refused.
					return;
				}

				// update type
				var updated = _SelItem.Clone();
				updated.Name = name;
				updated.Description = desc;

				// invoke callback
				if (_Callback is object)
				{
					var e1 = new DialogActionEventArgs(DialogAction.Update, updated);
					_Callback(this, e1);
					if (e1.Cancel)
					{
						return;
					}
					else if (e1.Handled)
					{
						DialogResult = DialogResult.None;
						Close();
						return;
					}
				}

				// update
				if (_MngRef.UpdateLinkType(ref updated) == false)
				{
					return;
				}

				// set selection
				_MngRef.SelLinkType = _MngRef.LinkTypes.Find(updated.Id);

				// exit
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void txtCode_TextChanged(object sender, EventArgs e)
		{
			// Text changes in the name and description boxes are also wired here. Any edit enables
			// OK, after Load disabled it.
			btnOK.Enabled = true;
		}

		/// <summary>
		/// The character filter and casing for the code box are attached again each time it gains
		/// focus.
		/// </summary>
		private void txtCode_GotFocus(object sender, EventArgs e)
		{
			// set input filter type
			GdmGlobals.EditFilter.Attach(txtCode, EditFilterType.AlphaNumeric, "[A-Z][a-z][0-9]_-.", GlobalSettings.CodeCharacterCasing);
		}

		private void frmLinkType_Load(object sender, EventArgs e)
		{
			// apply settings
			this.SuspendLayout();
			SettingsManager.ApplyTheme(this);
			new[] { txtCode, txtName }.AddFieldReqIcon();
			this.ResumeLayout();

			// set dialog
			if (_SelItem is object)
			{
				// display item attributes
				txtCode.Text = _SelItem.Code;
				txtName.Text = _SelItem.Name;
				txtDescription.Text = _SelItem.Description;
				// Code is shown but locked in edit mode, matching the update path that never sets
				// it.
				txtCode.ReadOnly = true;

				// set read-only state
				if (_ReadOnly)
				{
					// The title is rebuilt from resource 145 with the current title passed in as
					// an argument.
					this.Text = ResModule.LoadResString(145, this.Text);
					new[] { txtName, txtDescription }.SetReadOnlyState(true);
				}
			}

			// set default focus
			txtCode.Select();
			// OK starts disabled so an untouched dialog cannot be submitted. It also runs after
			// the fields are filled, so the filling does not enable it.
			btnOK.Enabled = false;
		}

		private void frmLinkType_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			HelpManager.ShowHelp("idh_linktypes");
		}

		private void frmLinkType_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Activating the owner returns focus to the calling window after the dialog closes.
			if (Owner is object)
				Owner.Activate();
		}

		#endregion

		#region "Class Implementation"

		public frmLinkType(TypesManager manager, LinkType selItem)
		{
			// class constructor
			InitializeComponent();

			// initialize object
			_MngRef = manager;
			_Callback = ((Ixbetia.WinACL.Dialogs)manager).AcquireCallback();
			_SelItem = selItem;

			// get read-only state
			_ReadOnly = _SelItem is object && (((TypeBase)_SelItem).IsSystem || !_MngRef.PolicyControl.CanUpdate(((TypeBase)_SelItem).Uri));
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				// The designer may leave components null, hence the check before disposing.
				if (disposing && components is object)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		#endregion

		#region "Windows Form Designer"

		private System.ComponentModel.IContainer components;
		internal GroupBox GroupBox1;
		internal Label Label1;
		internal Label Label3;
		internal Label Label2;
		internal TextBox txtName;
		internal TextBox txtCode;
		internal TextBox txtDescription;
		internal Button btnOK;
		internal Button btnCancel;

		/// <summary>
		/// Code, name and description are limited to 30, 50 and 250 characters. OK is the accept
		/// button, and Cancel closes with DialogResult.Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnCancel = new Button();
			this.GroupBox1 = new GroupBox();
			this.txtDescription = new TextBox();
			this.txtName = new TextBox();
			this.Label3 = new Label();
			this.Label2 = new Label();
			this.txtCode = new TextBox();
			this.Label1 = new Label();
			this.btnOK = new Button();
			this.GroupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			// btnCancel
			//
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(299, 149);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			//
			// GroupBox1
			//
			this.GroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.GroupBox1.Controls.Add(this.txtDescription);
			this.GroupBox1.Controls.Add(this.txtName);
			this.GroupBox1.Controls.Add(this.Label3);
			this.GroupBox1.Controls.Add(this.Label2);
			this.GroupBox1.Controls.Add(this.txtCode);
			this.GroupBox1.Controls.Add(this.Label1);
			this.GroupBox1.Location = new Point(8, 8);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new Size(371, 135);
			this.GroupBox1.TabIndex = 0;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Details";
			//
			// txtDescription
			//
			this.txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txtDescription.Location = new Point(83, 71);
			this.txtDescription.MaxLength = 250;
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new Size(270, 45);
			this.txtDescription.TabIndex = 5;
			this.txtDescription.TextChanged += new EventHandler(this.txtCode_TextChanged);
			//
			// txtName
			//
			this.txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txtName.Location = new Point(83, 45);
			this.txtName.MaxLength = 50;
			this.txtName.Name = "txtName";
			this.txtName.Size = new Size(270, 20);
			this.txtName.TabIndex = 3;
			this.txtName.TextChanged += new EventHandler(this.txtCode_TextChanged);
			//
			// Label3
			//
			this.Label3.AutoSize = true;
			this.Label3.Location = new Point(6, 74);
			this.Label3.Name = "Label3";
			this.Label3.Size = new Size(63, 13);
			this.Label3.TabIndex = 4;
			this.Label3.Text = "&Description:";
			//
			// Label2
			//
			this.Label2.AutoSize = true;
			this.Label2.Location = new Point(6, 48);
			this.Label2.Name = "Label2";
			this.Label2.Size = new Size(38, 13);
			this.Label2.TabIndex = 2;
			this.Label2.Text = "&Name:";
			//
			// txtCode
			//
			this.txtCode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txtCode.Location = new Point(83, 19);
			this.txtCode.MaxLength = 30;
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new Size(270, 20);
			this.txtCode.TabIndex = 1;
			this.txtCode.TextChanged += new EventHandler(this.txtCode_TextChanged);
			this.txtCode.GotFocus += new EventHandler(this.txtCode_GotFocus);
			//
			// Label1
			//
			this.Label1.AutoSize = true;
			this.Label1.Location = new Point(6, 22);
			this.Label1.Name = "Label1";
			this.Label1.Size = new Size(35, 13);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "&Code:";
			//
			// btnOK
			//
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new Point(213, 149);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			//
			// frmLinkType
			//
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(388, 181);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.GroupBox1);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLinkType";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Link Type";
			this.FormClosed += new FormClosedEventHandler(this.frmLinkType_FormClosed);
			this.Load += new EventHandler(this.frmLinkType_Load);
			this.HelpRequested += new HelpEventHandler(this.frmLinkType_HelpRequested);
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
