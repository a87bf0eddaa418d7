/*
 * Defines a value type bundling table export options, and a modal dialog that creates or edits one
 * scheduled task through the shared `Tasks` collection. The dialog runs in create mode when
 * constructed with a null task and in edit mode otherwise, and `_Task` holds the saved task once
 * OK succeeds. Every task name is stored with the fixed "GDM6H38D0_" prefix, which the dialog adds
 * when saving or looking up and strips when displaying. Account fields gate credential checks, and
 * in edit mode they unlock only after the program or parameters change.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;

namespace ObteTo.Gdm.Dialogs
{
	internal struct TableOptionsInfo
	{
		public PropertyItems Columns;

		public DelimiterKind Delimiter;

		public bool OnlySelected;

		/// <summary>
		/// Defaults the delimiter to Tab and OnlySelected to true.
		/// </summary>
		public TableOptionsInfo(PropertyItems columns)
			: this(columns, DelimiterKind.Tab, true)
		{
		}

		/// <summary>
		/// Keeps the given delimiter and defaults OnlySelected to true.
		/// </summary>
		public TableOptionsInfo(PropertyItems columns, DelimiterKind delimiter)
			: this(columns, delimiter, true)
		{
		}

		public TableOptionsInfo(PropertyItems columns, DelimiterKind delimiter, bool onlySelected)
		{
			Columns = columns;
			Delimiter = delimiter;
			OnlySelected = onlySelected;
		}
	}
	internal class frmTask : Form
	{
		private readonly CommonDialogs _MngRef;

		private readonly Tasks _Tasks;

		/// <summary>
		/// Null means create mode; after a successful OK it holds the created or edited task,
		/// exposed through SelTask.
		/// </summary>
		private Task _Task;

		private bool _ByCode;

		/// <summary>
		/// Set only by Browse; when no file was browsed it stays null, so the working directory
		/// passed on create is null.
		/// </summary>
		private string _ScriptPath;

		private IContainer components;

		internal GroupBox GroupBox1;

		internal GroupBox GroupBox2;

		internal Label Label3;

		internal Label Label4;

		internal Label Label1;

		internal PictureBox imgProgram;

		internal PictureBox imgAccount;

		internal Label Label7;

		internal Label Label9;

		internal Label Label5;

		internal Label Label8;

		internal Label Label2;

		internal Label Label6;

		internal Button btnOK;

		internal Button btnCancel;

		internal TextBox txtParameters;

		internal Button btnBrowse;

		internal TextBox txtProgram;

		internal TextBox txtComments;

		internal TextBox txtName;

		internal TextBox txtPassword;

		internal TextBox txtUsername;

		public Task SelTask => _Task;

		/// <summary>
		/// Validates the fields in a fixed order and stops at the first failure, focusing the
		/// offending box. It then either adds a new task or saves changes to the existing one, and
		/// closes with OK only if saving did not throw.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			string program = Strings.Trim(txtProgram.Text);
			string parameters = Strings.Trim(txtParameters.Text);
			string name = Strings.Trim(txtName.Text);
			string comments = Strings.Trim(txtComments.Text);
			// Username and password are taken as typed, unlike the trimmed fields above.
			string username = txtUsername.Text;
			string password = txtPassword.Text;
			if (string.IsNullOrEmpty(program))
			{
				TaskDialog.Show(ResModule.LoadResString(312), TaskDialogIcon.Error);
				txtProgram.Select();
				return;
			}
			if (!File.Exists(program))
			{
				TaskDialog.Show(ResModule.LoadResString(313), TaskDialogIcon.Error);
				txtProgram.Select();
				return;
			}
			// The name is checked only when creating, since edit mode disables the name box.
			if (object.Equals(_Task, null))
			{
				if (string.IsNullOrEmpty(name))
				{
					TaskDialog.Show(ResModule.LoadResString(310), TaskDialogIcon.Error);
					txtName.Select();
					return;
				}
				if (!object.Equals(FindTask(name), null))
				{
					TaskDialog.Show(ResModule.LoadResString(311), TaskDialogIcon.Error);
					txtName.Select();
					return;
				}
			}
			// The account fields are enabled in create mode, and in edit mode only after the
			// program or parameters were edited.
			if (txtUsername.Enabled)
			{
				if (string.IsNullOrEmpty(username))
				{
					TaskDialog.Show(ResModule.LoadResString(320), TaskDialogIcon.Error);
					txtUsername.Select();
					return;
				}
				if (string.IsNullOrEmpty(password))
				{
					TaskDialog.Show(ResModule.LoadResString(321), TaskDialogIcon.Error);
					txtPassword.Select();
					return;
				}
			}
			if (object.Equals(_Task, null))
			{
				Task task = null;
				try
				{
					task = _Tasks.Add("GDM6H38D0_" + name, program, parameters, Path.GetDirectoryName(_ScriptPath), username, password);
				}
				catch (UnauthorizedAccessException)
				{
					TaskDialog.Show(ResModule.LoadResString(315), TaskDialogIcon.Warning);
					txtUsername.Select();
					txtUsername.SelectAll();
					return;
				}
				catch (Exception ex)
				{
					TaskDialog.Show("Scheduled Tasks", ResModule.LoadResString(322), ex, TaskDialogIcon.Error);
					return;
				}
				if (!object.Equals(task, null))
				{
					// The comment is applied after Add, so a second Save is needed to persist it.
					task.Comment = comments;
					task.Save();
					_Task = task;
				}
			}
			else
			{
				_Task.Comment = comments;
				try
				{
					// Program, parameters and working directory are written only together with
					// fresh credentials. Otherwise Save() persists just the comment.
					if (txtUsername.Enabled)
					{
						_Task.Program = program;
						_Task.Parameters = parameters;
						if (_ScriptPath != null)
						{
							_Task.WorkingDirectory = Path.GetDirectoryName(_ScriptPath);
						}
						_Task.Save(username, password);
					}
					else
					{
						_Task.Save();
					}
				}
				catch (UnauthorizedAccessException)
				{
					TaskDialog.Show(ResModule.LoadResString(316), TaskDialogIcon.Warning);
					txtUsername.Select();
					txtUsername.SelectAll();
					return;
				}
				catch (Exception ex)
				{
					TaskDialog.Show("Scheduled Tasks", ResModule.LoadResString(323), ex, TaskDialogIcon.Error);
					return;
				}
			}
			base.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Lets the user pick a file and turns it into a program plus parameters. This mapping
		/// happens only when AppInfo.IsGdm; otherwise the extension is null and the default branch
		/// stores the file as the program.
		/// </summary>
		private void btnBrowse_Click(object sender, EventArgs e)
		{
			_MngRef.Title = "Browse";
			_MngRef.Filter = ResModule.LoadResString(314);
			_MngRef.FilterIndex = 0;
			_MngRef.ShowOpenFile();
			if (_MngRef.Canceled)
			{
				return;
			}
			string filename = _MngRef.Filename;
			string extension = AppInfo.IsGdm ? Strings.LCase(Path.GetExtension(filename)) : null;
			switch (extension)
			{
			case ".gdmcs":
			case ".gdmvb":
			{
				string path = Path.Combine(GdmGlobals.BinFolder, "ObteTo.Gdm.Run.exe");
				if (File.Exists(path))
				{
					txtProgram.Text = path;
					// Example: picking C:\s\a.gdmcs gives parameters /run "C:\s\a.gdmcs". The
					// .gdmej/.gdmij case below appends /NoUI.
					txtParameters.Text = "/run \"" + filename + "\"";
				}
				else
				{
					// Without the runner executable, the file is passed to Explorer.exe to open.
					txtProgram.Text = Path.Combine(WinGlobals.GetWindowsFolder(), "Explorer.exe");
					txtParameters.Text = filename;
				}
				break;
			}
			case ".gdmej":
			case ".gdmij":
			{
				string path = Path.Combine(GdmGlobals.BinFolder, "ObteTo.Gdm.Run.exe");
				if (File.Exists(path))
				{
					txtProgram.Text = path;
					txtParameters.Text = "/run \"" + filename + "\" /NoUI";
				}
				else
				{
					txtProgram.Text = Path.Combine(WinGlobals.GetWindowsFolder(), "Explorer.exe");
					txtParameters.Text = filename;
				}
				break;
			}
			default:
				txtProgram.Text = filename;
				break;
			}
			_ScriptPath = filename;
			// A name the user already typed is never overwritten.
			if (string.IsNullOrEmpty(Strings.Trim(txtName.Text)))
			{
				txtName.Text = Path.GetFileNameWithoutExtension(filename);
			}
		}

		private void txtName_GotFocus(object sender, EventArgs e)
		{
			GdmGlobals.EditFilter.Attach(txtName, EditFilterType.Filenames);
		}

		private void txtProgram_LostFocus(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(Strings.Trim(txtProgram.Text)) && string.IsNullOrEmpty(Strings.Trim(txtName.Text)))
			{
				txtName.Text = Path.GetFileNameWithoutExtension(Strings.Trim(txtProgram.Text));
			}
		}

		/// <summary>
		/// Shared TextChanged handler for all five text boxes. Any edit enables OK, which starts
		/// disabled.
		/// </summary>
		private void txtProgram_TextChanged(object sender, EventArgs e)
		{
			if (_ByCode)
			{
				return;
			}
			// Editing only the comment, name or account fields does not unlock credentials, so a
			// comment-only change saves without them.
			if (!object.Equals(_Task, null) && (sender.Equals(txtProgram) || sender.Equals(txtParameters)))
			{
				txtUsername.Enabled = true;
				txtPassword.Enabled = true;
			}
			btnOK.Enabled = true;
		}

		/// <summary>
		/// Matches on the prefixed name, ignoring case. Any exception while enumerating tasks is
		/// treated as not found.
		/// </summary>
		private Task FindTask(string name)
		{
			try
			{
				return System.Linq.Enumerable.FirstOrDefault(_Tasks.Cast<Task>(), (Task tsk) => string.Compare(tsk.Name, "GDM6H38D0_" + name, StringComparison.OrdinalIgnoreCase) == 0);
			}
			catch
			{
			}
			return null;
		}

		private void frmTask_Load(object sender, EventArgs e)
		{
			SuspendLayout();
			SettingsManager.ApplyTheme(this);
			imgProgram.Image = GlobalResources.LoadGlbResImage(1510, ImageSize.Large);
			imgAccount.Image = GlobalResources.LoadGlbResImage(913, ImageSize.Large);
			GlobalResources.AddFieldReqIcon(new Control[4] { txtProgram, txtName, txtUsername, txtPassword }, false);
			Label7.Text = ResModule.LoadResString(317);
			Label9.Text = ResModule.LoadResString(318);
			Label8.Text = ResModule.LoadResString(319);
			ResumeLayout();
			if (!object.Equals(_Task, null))
			{
				// Strings.Mid is 1-based and the prefix is 10 characters, so "GDM6H38D0_Backup"
				// displays as "Backup".
				txtName.Text = Strings.Mid(_Task.Name, Strings.Len("GDM6H38D0_") + 1);
				txtName.Enabled = false;
				txtProgram.Text = _Task.Program;
				txtParameters.Text = _Task.Parameters;
				txtComments.Text = _Task.Comment;
				txtUsername.Text = _Task.AccountName;
				// Credentials stay locked until txtProgram_TextChanged sees a program or
				// parameters edit.
				txtUsername.Enabled = false;
				txtPassword.Enabled = false;
				_ByCode = false;
			}
			// Runs after the fields are filled, so the text changes made above do not leave OK
			// enabled.
			btnOK.Enabled = false;
		}

		private void frmTask_FormClosed(object sender, FormClosedEventArgs e)
		{
			Owner?.Activate();
		}

		public frmTask(CommonDialogs manager, Tasks tasks, Task task)
		{
			InitializeComponent();
			_MngRef = manager;
			_Tasks = tasks;
			_Task = task;
		}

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

		/// <summary>
		/// Every text box, comments included, routes TextChanged to txtProgram_TextChanged. Cancel
		/// closes the dialog through its DialogResult, with no handler.
		/// </summary>
		private void InitializeComponent()
		{
			btnOK = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			GroupBox1 = new System.Windows.Forms.GroupBox();
			Label7 = new System.Windows.Forms.Label();
			imgProgram = new System.Windows.Forms.PictureBox();
			txtComments = new System.Windows.Forms.TextBox();
			txtName = new System.Windows.Forms.TextBox();
			Label4 = new System.Windows.Forms.Label();
			Label1 = new System.Windows.Forms.Label();
			txtParameters = new System.Windows.Forms.TextBox();
			Label3 = new System.Windows.Forms.Label();
			btnBrowse = new System.Windows.Forms.Button();
			txtProgram = new System.Windows.Forms.TextBox();
			Label2 = new System.Windows.Forms.Label();
			GroupBox2 = new System.Windows.Forms.GroupBox();
			Label8 = new System.Windows.Forms.Label();
			txtPassword = new System.Windows.Forms.TextBox();
			Label6 = new System.Windows.Forms.Label();
			txtUsername = new System.Windows.Forms.TextBox();
			Label5 = new System.Windows.Forms.Label();
			Label9 = new System.Windows.Forms.Label();
			imgAccount = new System.Windows.Forms.PictureBox();
			GroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)imgProgram).BeginInit();
			GroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)imgAccount).BeginInit();
			SuspendLayout();
			btnOK.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
			btnOK.Enabled = false;
			btnOK.Location = new System.Drawing.Point(244, 404);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(80, 24);
			btnOK.TabIndex = 2;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new System.EventHandler(btnOK_Click);
			btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(330, 404);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(80, 24);
			btnCancel.TabIndex = 3;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			GroupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			GroupBox1.Controls.Add(Label7);
			GroupBox1.Controls.Add(imgProgram);
			GroupBox1.Controls.Add(txtComments);
			GroupBox1.Controls.Add(txtName);
			GroupBox1.Controls.Add(Label4);
			GroupBox1.Controls.Add(Label1);
			GroupBox1.Controls.Add(txtParameters);
			GroupBox1.Controls.Add(Label3);
			GroupBox1.Controls.Add(btnBrowse);
			GroupBox1.Controls.Add(txtProgram);
			GroupBox1.Controls.Add(Label2);
			GroupBox1.Location = new System.Drawing.Point(8, 8);
			GroupBox1.Name = "GroupBox1";
			GroupBox1.Size = new System.Drawing.Size(402, 237);
			GroupBox1.TabIndex = 0;
			GroupBox1.TabStop = false;
			GroupBox1.Text = "Task details";
			Label7.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			Label7.Location = new System.Drawing.Point(89, 16);
			Label7.Name = "Label7";
			Label7.Size = new System.Drawing.Size(293, 32);
			Label7.TabIndex = 0;
			Label7.Text = "task info...";
			imgProgram.Location = new System.Drawing.Point(12, 16);
			imgProgram.Name = "imgProgram";
			imgProgram.Size = new System.Drawing.Size(32, 32);
			imgProgram.TabIndex = 19;
			imgProgram.TabStop = false;
			txtComments.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			txtComments.Location = new System.Drawing.Point(92, 177);
			txtComments.MaxLength = 255;
			txtComments.Multiline = true;
			txtComments.Name = "txtComments";
			txtComments.Size = new System.Drawing.Size(290, 48);
			txtComments.TabIndex = 9;
			txtComments.TextChanged += new System.EventHandler(txtProgram_TextChanged);
			txtName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			txtName.Location = new System.Drawing.Point(92, 151);
			txtName.MaxLength = 75;
			txtName.Name = "txtName";
			txtName.Size = new System.Drawing.Size(290, 20);
			txtName.TabIndex = 7;
			txtName.TextChanged += new System.EventHandler(txtProgram_TextChanged);
			txtName.GotFocus += new System.EventHandler(txtName_GotFocus);
			Label4.AutoSize = true;
			Label4.Location = new System.Drawing.Point(17, 177);
			Label4.Name = "Label4";
			Label4.Size = new System.Drawing.Size(59, 13);
			Label4.TabIndex = 8;
			Label4.Text = "&Comments:";
			Label1.AutoSize = true;
			Label1.Location = new System.Drawing.Point(17, 154);
			Label1.Name = "Label1";
			Label1.Size = new System.Drawing.Size(38, 13);
			Label1.TabIndex = 6;
			Label1.Text = "&Name:";
			txtParameters.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			txtParameters.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
			txtParameters.Location = new System.Drawing.Point(92, 116);
			txtParameters.Name = "txtParameters";
			txtParameters.Size = new System.Drawing.Size(290, 20);
			txtParameters.TabIndex = 5;
			txtParameters.TextChanged += new System.EventHandler(txtProgram_TextChanged);
			Label3.AutoSize = true;
			Label3.Location = new System.Drawing.Point(17, 119);
			Label3.Name = "Label3";
			Label3.Size = new System.Drawing.Size(63, 13);
			Label3.TabIndex = 4;
			Label3.Text = "Para&meters:";
			btnBrowse.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			btnBrowse.Location = new System.Drawing.Point(302, 86);
			btnBrowse.Name = "btnBrowse";
			btnBrowse.Size = new System.Drawing.Size(80, 24);
			btnBrowse.TabIndex = 3;
			btnBrowse.Text = "&Browse...";
			btnBrowse.UseVisualStyleBackColor = true;
			btnBrowse.Click += new System.EventHandler(btnBrowse_Click);
			txtProgram.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			txtProgram.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
			txtProgram.Location = new System.Drawing.Point(92, 63);
			txtProgram.Name = "txtProgram";
			txtProgram.Size = new System.Drawing.Size(290, 20);
			txtProgram.TabIndex = 2;
			txtProgram.TextChanged += new System.EventHandler(txtProgram_TextChanged);
			txtProgram.LostFocus += new System.EventHandler(txtProgram_LostFocus);
			Label2.AutoSize = true;
			Label2.Location = new System.Drawing.Point(17, 66);
			Label2.Name = "Label2";
			Label2.Size = new System.Drawing.Size(49, 13);
			Label2.TabIndex = 1;
			Label2.Text = "&Program:";
			GroupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			GroupBox2.Controls.Add(Label8);
			GroupBox2.Controls.Add(txtPassword);
			GroupBox2.Controls.Add(Label6);
			GroupBox2.Controls.Add(txtUsername);
			GroupBox2.Controls.Add(Label5);
			GroupBox2.Controls.Add(Label9);
			GroupBox2.Controls.Add(imgAccount);
			GroupBox2.Location = new System.Drawing.Point(8, 251);
			GroupBox2.Name = "GroupBox2";
			GroupBox2.Size = new System.Drawing.Size(402, 147);
			GroupBox2.TabIndex = 1;
			GroupBox2.TabStop = false;
			GroupBox2.Text = "Account details";
			Label8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			Label8.Location = new System.Drawing.Point(89, 112);
			Label8.Name = "Label8";
			Label8.Size = new System.Drawing.Size(293, 32);
			Label8.TabIndex = 5;
			Label8.Text = "alert info...";
			txtPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			txtPassword.Location = new System.Drawing.Point(92, 89);
			txtPassword.Name = "txtPassword";
			txtPassword.Size = new System.Drawing.Size(290, 20);
			txtPassword.TabIndex = 4;
			txtPassword.UseSystemPasswordChar = true;
			txtPassword.TextChanged += new System.EventHandler(txtProgram_TextChanged);
			Label6.AutoSize = true;
			Label6.Location = new System.Drawing.Point(17, 92);
			Label6.Name = "Label6";
			Label6.Size = new System.Drawing.Size(56, 13);
			Label6.TabIndex = 3;
			Label6.Text = "Pass&word:";
			txtUsername.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			txtUsername.Location = new System.Drawing.Point(92, 63);
			txtUsername.Name = "txtUsername";
			txtUsername.Size = new System.Drawing.Size(290, 20);
			txtUsername.TabIndex = 2;
			txtUsername.TextChanged += new System.EventHandler(txtProgram_TextChanged);
			Label5.AutoSize = true;
			Label5.Location = new System.Drawing.Point(17, 66);
			Label5.Name = "Label5";
			Label5.Size = new System.Drawing.Size(58, 13);
			Label5.TabIndex = 1;
			Label5.Text = "&Username:";
			Label9.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			Label9.Location = new System.Drawing.Point(89, 21);
			Label9.Name = "Label9";
			Label9.Size = new System.Drawing.Size(293, 32);
			Label9.TabIndex = 0;
			Label9.Text = "account info...";
			imgAccount.Location = new System.Drawing.Point(12, 21);
			imgAccount.Name = "imgAccount";
			imgAccount.Size = new System.Drawing.Size(32, 32);
			imgAccount.TabIndex = 20;
			imgAccount.TabStop = false;
			base.AcceptButton = btnOK;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = btnCancel;
			base.ClientSize = new System.Drawing.Size(418, 435);
			base.Controls.Add(GroupBox2);
			base.Controls.Add(GroupBox1);
			base.Controls.Add(btnCancel);
			base.Controls.Add(btnOK);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmTask";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Task";
			FormClosed += new System.Windows.Forms.FormClosedEventHandler(frmTask_FormClosed);
			base.Load += new System.EventHandler(frmTask_Load);
			GroupBox1.ResumeLayout(false);
			GroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)imgProgram).EndInit();
			GroupBox2.ResumeLayout(false);
			GroupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)imgAccount).EndInit();
			ResumeLayout(false);
		}
	}
}
