/*
 * A WinForms control that shows the account a job runs under and lets the user change it.
 * Initialize must be called with a SecurityManager first; until then SetUser and the Change button
 * do nothing. The button opens the manager's authentication dialog and, on OK, takes the manager's
 * SelUser, shows it and raises OnChange, which also sets Changed. Callers check HasSelUser or
 * IsUserSelected before reading SelUser.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ObteTo.Gdm.API;

#nullable enable
namespace ObteTo.Gdm.Security
{
	public class UserPicker : UserControl
	{
		private SecurityManager? _MngRef;
		private bool _Initialized;
		private bool _Changed;
		private bool _ReadOnly;
		private User? _User;
		private List<EventHandler>? e_OnChange;
		private IContainer? components;
		private GroupBox GroupBox1;
		private TextBox txtUser;
		private Label Label11;
		private Button btnUser;
		internal PictureBox pbUser;
		private Label Label12;

		private void btnUser_Click(object? sender, EventArgs e)
		{
			// Nothing changes when Initialize has not run or the dialog does not return OK.
			if (!(_Initialized && _MngRef!.ShowAuthenticateUser(_User!) == DialogResult.OK))
				return;
			_User = _MngRef.SelUser.Clone();
			txtUser.Text = _User!.FullName + " (" + _User.Username + ")";
			RaiseOnChange();
		}

		/// <summary>
		/// With no selected user, or one whose username is empty, this shows a resource message and
		/// moves focus to the Change button so the caller can stop.
		/// </summary>
		public bool IsUserSelected()
		{
			if (HasSelUser)
				return true;
			Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(190));
			btnUser.Select();
			return false;
		}

		public void SetUser(User? user) => SetUser(user, false);

		/// <summary>
		/// A null user falls back to the manager's current user. The readOnly flag only ever locks
		/// the control; a later call with false does not unlock the text box or the button.
		/// </summary>
		public void SetUser(User? user, bool readOnly)
		{
			if (!_Initialized)
				return;
			_User = user != null ? user.Clone() : _MngRef!.GetCurrentUser();
			_ReadOnly = readOnly;
			// Only accounts using directory sign-in are kept; otherwise nothing is selected,
			// HasSelUser turns false and the text box keeps its old text.
			// 014 has no directory sign-in method (the base refused one): Windows accounts stand out.
			if (_User.AuthenticationMethod == AuthenticationMethod.Windows)
				_User = null;
			if (_User != null)
				txtUser.Text = _User.FullName + " (" + _User.Username + ")";
			if (!_ReadOnly)
				return;
			txtUser.ReadOnly = true;
			btnUser.Enabled = false;
		}

		[Browsable(false)]
		public bool HasSelUser=>!string.IsNullOrEmpty(_User?.Username);

		[Browsable(false)]
		public User? SelUser=>_User;

		[Browsable(false)]
		public bool Changed => _Changed;

		public event EventHandler? OnChange
		{
			// Handlers go into a list created on first subscription; a handler added twice runs
			// twice.
			add => (e_OnChange ?? (e_OnChange = new List<EventHandler>())).Add(value!);
			remove => e_OnChange?.Remove(value!);
		}

		/// <summary>
		/// Handlers run in subscription order, and null entries are skipped.
		/// </summary>
		protected internal void RaiseOnChange(object? sender, EventArgs e) => e_OnChange?.ForEach(h => h?.Invoke(sender, e));

		protected internal void RaiseOnChange()
		{
			_Changed = true;
			RaiseOnChange(this, EventArgs.Empty);
		}

		/// <summary>
		/// Only the first call with a non-null manager takes effect. On a server using Veldelia
		/// authentication no default user is loaded, so HasSelUser stays false until one is picked.
		/// </summary>
		public void Initialize(SecurityManager? manager)
		{
			if (_Initialized || manager == null)
				return;
			this._MngRef = manager;
			_Initialized = true;
			if (this._MngRef.ServerUri.AuthenticationMethod == AuthenticationMethod.Veldelia)
				return;
			_User = this._MngRef.GetCurrentUser();
			txtUser.Text = _User.FullName + " (" + _User.Username + ")";
		}

		private void UserPicker_Load(object sender, EventArgs e)
		{
			this.SuspendLayout();
			// Matches the 451x91 size set in InitializeComponent.
			MinimumSize = new System.Drawing.Size(451, 91);
			pbUser.Image = Resources.GlobalResources.LoadGlbResImage(913, ImageSize.Image32x32);
			this.ResumeLayout();
		}

		public UserPicker()
		{
			InitializeComponent();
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

		private void InitializeComponent()
		{
			GroupBox1 = new GroupBox();
			txtUser = new TextBox();
			Label11 = new Label();
			btnUser = new Button();
			pbUser = new PictureBox();
			Label12 = new Label();
			GroupBox1.SuspendLayout();
			((ISupportInitialize)pbUser).BeginInit();
			this.SuspendLayout();

			GroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			GroupBox1.Controls.Add(txtUser);
			GroupBox1.Controls.Add(Label11);
			GroupBox1.Controls.Add(btnUser);
			GroupBox1.Controls.Add(pbUser);
			GroupBox1.Controls.Add(Label12);
			GroupBox1.Location = new System.Drawing.Point(0, 0);
			GroupBox1.Name = "GroupBox1";
			GroupBox1.Size = new System.Drawing.Size(451, 90);
			GroupBox1.TabIndex = 0;
			GroupBox1.TabStop = false;
			GroupBox1.Text = "Privilege level";

			txtUser.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			txtUser.BackColor = System.Drawing.SystemColors.Window;
			txtUser.ForeColor = System.Drawing.SystemColors.GrayText;
			txtUser.Location = new System.Drawing.Point(94, 55);
			txtUser.MaxLength = 250;
			txtUser.Name = "txtUser";
			txtUser.ReadOnly = true;
			txtUser.Size = new System.Drawing.Size(256, 20);
			txtUser.TabIndex = 2;

			Label11.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Label11.Location = new System.Drawing.Point(91, 19);
			Label11.Name = "Label11";
			Label11.Size = new System.Drawing.Size(343, 32);
			Label11.TabIndex = 0;
			Label11.Text = "Specify the user under which you want to run this job";

			btnUser.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnUser.Location = new System.Drawing.Point(354, 53);
			btnUser.Name = "btnUser";
			btnUser.Size = new System.Drawing.Size(80, 24);
			btnUser.TabIndex = 3;
			btnUser.Text = "C&hange...";
			btnUser.UseVisualStyleBackColor = true;
			btnUser.Click += new EventHandler(btnUser_Click);

			pbUser.Location = new System.Drawing.Point(8, 19);
			pbUser.Name = "pbUser";
			pbUser.Size = new System.Drawing.Size(32, 32);
			pbUser.TabIndex = 17;
			pbUser.TabStop = false;

			Label12.AutoSize = true;
			Label12.Location = new System.Drawing.Point(12, 58);
			Label12.Name = "Label12";
			Label12.Size = new System.Drawing.Size(44, 13);
			Label12.TabIndex = 1;
			Label12.Text = "&Run as:";

			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(GroupBox1);
			this.Name = "UserPicker";
			this.Size = new System.Drawing.Size(451, 91);
			this.Load += new EventHandler(UserPicker_Load);
			GroupBox1.ResumeLayout(false);
			GroupBox1.PerformLayout();
			((ISupportInitialize)pbUser).EndInit();
			this.ResumeLayout(false);
		}
	}
}
#nullable restore
