/*
 * A dialog that checks a typed username and password against the server before accepting them as
 * the selected user. The constructor clones the manager's server address, and Load fills the texts
 * and the autocomplete list, and prefills the username when a user id is given. On OK the name is
 * looked up in the manager's users. For a non-Windows account, a connection is tested with the
 * typed credentials; on success a clone of the user carrying them becomes the manager's SelUser
 * and the form closes with OK. Every failure shows a message and returns focus to the username
 * box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

using Ixbetia.WinACL;

#nullable enable
namespace ObteTo.Gdm.Security
{
	internal class frmAuthenticateUser : Form
	{
		private readonly SecurityManager? _MngRef;
		private readonly int _UserId;
		private readonly ServerUri _Uri;
		private IContainer? components;
		internal GroupBox GroupBox2;
		internal PictureBox imgAccount;
		internal Label Label5;
		internal Label Label6;
		internal Label lblAlert;
		internal Label lblInfo;
		internal TextBox txtPassword;
		internal TextBox txtUsername;
		internal Button btnCancel;
		internal Button btnOK;

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The username is trimmed, but the password is used exactly as typed.
			string? uname = Strings.Trim(txtUsername.Text), passwd = txtPassword.Text;
			ServerUri svr_uri = _Uri.Clone();
			// A password is required only while its box is enabled. When txtUsername_TextChanged
			// has disabled it for the login id, an empty password passes this check.
			if (string.IsNullOrEmpty(uname) || (txtPassword.Enabled && string.IsNullOrWhiteSpace(passwd)))
			{
				TaskDialog.Show(ResModule.LoadResString(100));
				return;
			}
			User? user = _MngRef!.Users.Find(uname);
			if (user != null)
			{
				// 014 has no directory sign-in method (the base refused one): any account but a
				// Windows one can be checked with the typed password.
				if (user.AuthenticationMethod != AuthenticationMethod.Windows)
				{
					// The typed credentials are set on svr_uri, not on _Uri.
					svr_uri.UseWindowsAuthentication = false;
					svr_uri.Username = uname;
					svr_uri.Password = passwd;
					if (ServiceActions.TestConnection(svr_uri, out Exception? ex))
					{
						user = user.Clone();
						user.Username = uname;
						user.Password = passwd;
						_MngRef.SelUser = user;
						this.DialogResult = DialogResult.OK;
						this.Close();
						return;
					}
					if (ex != null)
						TaskDialog.Show("User Credentials", ResModule.LoadResString(155, uname), ex, TaskDialogIcon.ShieldErrorRedBar);
					else
						TaskDialog.Show(ResModule.LoadResString(155, uname), TaskDialogIcon.Error);
					txtUsername.Select();
					return;
				}
				// Reached when the account uses Windows authentication.
				TaskDialog.Show(ResModule.LoadResString(189), TaskDialogIcon.Error);
				txtUsername.Select();
				return;
			}
			// Reached when no user has that name.
			TaskDialog.Show(ResModule.LoadResString(154, uname), TaskDialogIcon.Error);
			txtUsername.Select();
		}

		private void txtUsername_TextChanged(object? sender, EventArgs e)
		{
			// Both text boxes share this handler. If the server address has no user set and the
			// trimmed name equals LoginId ignoring case, e.g. "ADMIN" against "admin", the
			// password is cleared and disabled; in any other case it is enabled.
			if (sender.Equals(txtUsername) && !_Uri.IsUserSet && string.Compare(Strings.Trim(txtUsername.Text), _Uri.LoginId, StringComparison.OrdinalIgnoreCase) == 0)
			{
				txtPassword.Clear();
				txtPassword.Enabled = false;
			}
			else txtPassword.Enabled = true;
			btnOK.Enabled = true;
		}

		private void txtPassword_GotFocus(object? sender, EventArgs e)
		{
			((TextBox)sender).SelectAll();
			// Each time the box gains focus, the shared edit filter is attached to it with the
			// listed character set.
			GdmGlobals.EditFilter.Attach((TextBox)sender, EditFilterType.Search, "[A-Z][a-z][0-9] `~!@#$%^*()_+-={}|[]\\:\";'<>?,./", CharacterCasing.Normal);
		}

		private void frmAuthenticateUser_Load(object? sender, EventArgs e)
		{
			this.SuspendLayout();
			SettingsManager.ApplyTheme(this);
			imgAccount.Image = GlobalResources.LoadGlbResImage(913, ImageSize.Image32x32);
			GlobalResources.AddFieldReqIcon(new Control[] { txtUsername, txtPassword });
			lblInfo.Text = ResModule.LoadResString(152);
			lblAlert.Text = ResModule.LoadResString(153);
			this.ResumeLayout();

			if (!string.IsNullOrEmpty(Strings.Trim(_MngRef!.Title)))
				this.Text = _MngRef.Title;
			if (!string.IsNullOrEmpty(Strings.Trim(_MngRef.Description)))
			{
				// The first line of Description replaces the info text and the second replaces the
				// alert; with a single line, the alert is cleared.
				string[] lst = Strings.Split(Strings.Trim(_MngRef.Description)!, "\r\n");
				if (lst.Length > 0)
					lblInfo.Text = lst[0];
				lblAlert.Text = lst.Length > 1 ? lst[1] : null;
			}
			_MngRef.PopulateSecurityList(txtUsername.AutoCompleteCustomSource, SecurityType.Users);
			if (_UserId != 0)
			{
				User? user = _MngRef.Users.Find(_UserId);
				if (user != null)
					txtUsername.Text = user.Username;
			}
			// Prefilling the username fires TextChanged, which enables OK, so it is disabled again
			// here until the user edits a field.
			btnOK.Enabled = false;
		}

		private void frmAuthenticateUser_FormClosed(object? sender, FormClosedEventArgs e) => Owner?.Activate();

		public frmAuthenticateUser(SecurityManager? manager, int userId)
		{
			InitializeComponent();
			this._MngRef = manager;
			this._UserId = userId;
			_Uri = _MngRef!.API.ServerUri.Clone();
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
			GroupBox2 = new GroupBox();
			lblAlert = new Label();
			txtPassword = new TextBox();
			Label6 = new Label();
			txtUsername = new TextBox();
			Label5 = new Label();
			lblInfo = new Label();
			imgAccount = new PictureBox();
			btnCancel = new Button();
			btnOK = new Button();
			GroupBox2.SuspendLayout();
			((ISupportInitialize)imgAccount).BeginInit();
			this.SuspendLayout();

			GroupBox2.Controls.Add(lblAlert);
			GroupBox2.Controls.Add(txtPassword);
			GroupBox2.Controls.Add(Label6);
			GroupBox2.Controls.Add(txtUsername);
			GroupBox2.Controls.Add(Label5);
			GroupBox2.Controls.Add(lblInfo);
			GroupBox2.Controls.Add(imgAccount);
			GroupBox2.Location = new System.Drawing.Point(8, 8);
			GroupBox2.Name = "GroupBox2";
			GroupBox2.Size = new System.Drawing.Size(406, 147);
			GroupBox2.TabIndex = 0;
			GroupBox2.TabStop = false;
			GroupBox2.Text = "Account details";

			lblAlert.Location = new System.Drawing.Point(83, 112);
			lblAlert.Name = "lblAlert";
			lblAlert.Size = new System.Drawing.Size(302, 32);
			lblAlert.TabIndex = 5;
			lblAlert.Text = "alert...";

			txtPassword.Location = new System.Drawing.Point(86, 89);
			txtPassword.MaxLength = 50;
			txtPassword.Name = "txtPassword";
			txtPassword.Size = new System.Drawing.Size(299, 20);
			txtPassword.TabIndex = 4;
			txtPassword.UseSystemPasswordChar = true;
			txtPassword.TextChanged += new EventHandler(txtUsername_TextChanged);
			txtPassword.GotFocus += new EventHandler(txtPassword_GotFocus);

			Label6.AutoSize = true;
			Label6.Location = new System.Drawing.Point(17, 92);
			Label6.Name = "Label6";
			Label6.Size = new System.Drawing.Size(56, 13);
			Label6.TabIndex = 3;
			Label6.Text = "Pass&word:";

			txtUsername.AutoCompleteSource = AutoCompleteSource.CustomSource;
			txtUsername.Location = new System.Drawing.Point(86, 63);
			txtUsername.MaxLength = 50;
			txtUsername.Name = "txtUsername";
			txtUsername.Size = new System.Drawing.Size(299, 20);
			txtUsername.TabIndex = 2;
			txtUsername.TextChanged += new EventHandler(txtUsername_TextChanged);

			Label5.AutoSize = true;
			Label5.Location = new System.Drawing.Point(17, 66);
			Label5.Name = "Label5";
			Label5.Size = new System.Drawing.Size(58, 13);
			Label5.TabIndex = 1;
			Label5.Text = "&Username:";

			lblInfo.Location = new System.Drawing.Point(83, 21);
			lblInfo.Name = "lblInfo";
			lblInfo.Size = new System.Drawing.Size(302, 32);
			lblInfo.TabIndex = 0;
			lblInfo.Text = "info...";

			imgAccount.Location = new System.Drawing.Point(12, 21);
			imgAccount.Name = "imgAccount";
			imgAccount.Size = new System.Drawing.Size(32, 32);
			imgAccount.TabIndex = 20;
			imgAccount.TabStop = false;

			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(335, 161);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(80, 24);
			btnCancel.TabIndex = 2;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;

			btnOK.Enabled = false;
			btnOK.Location = new System.Drawing.Point(249, 161);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(80, 24);
			btnOK.TabIndex = 1;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new EventHandler(btnOK_Click);

			this.AcceptButton = btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = btnCancel;
			this.ClientSize = new System.Drawing.Size(422, 192);
			this.Controls.Add(btnCancel);
			this.Controls.Add(btnOK);
			this.Controls.Add(GroupBox2);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAuthenticateUser";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Authenticate User";
			this.FormClosed += new FormClosedEventHandler(frmAuthenticateUser_FormClosed);
			this.Load += new EventHandler(frmAuthenticateUser_Load);
			GroupBox2.ResumeLayout(false);
			GroupBox2.PerformLayout();
			((ISupportInitialize)imgAccount).EndInit();
			this.ResumeLayout(false);
		}
	}
}
#nullable restore
