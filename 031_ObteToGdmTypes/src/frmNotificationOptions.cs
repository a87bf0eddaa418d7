/*
 * A modal dialog that edits the email options of one notification digest and the global tray-alert
 * options, each on its own tab. The constructor records which tabs to show. On load the form is
 * themed and given its images and help texts, then InitializeOptions fills the controls of each
 * chosen tab and removes the other tab. OK stays disabled until a handler sees a change. Pressing
 * OK writes the email tab back to the digest through the manager, writes the alert tab to
 * SettingsManager, and closes. The preview buttons render a sample digest through the nested
 * report handler or pop up a test alert.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Types
{
	internal class frmNotificationOptions : Form
	{
		private readonly TypesManager _MngRef;
		private readonly NotificationDigest _Digest;
		/// <summary>
		/// Flags for the tabs to show; btnOK_Click and InitializeOptions read them, so both act
		/// only on the same tabs.
		/// </summary>
		private readonly NotificationOptionPage _Pages;

		private IContainer components;
		internal TabControl tbPages;
		internal TabPage tpEmails;
		internal TabPage tpAlerts;
		internal Label Label1;
		internal Label Label2;
		internal Label Label3;
		internal Label Label5;
		internal PictureBox imgEmail;
		internal PictureBox imgTemplate;
		internal Label lblEmailsInfo;
		internal Label lblTemplateInfo;
		internal Separator Separator1;
		internal Label Label7;
		internal PictureBox imgTheme;
		internal Label lblThemeInfo;
		internal PictureBox imgSpeaker;
		internal Label lblSoundInfo;
		internal PictureBox imgAlert;
		internal Label lblAlertsInfo;
		internal Label Label12;
		internal Label Label11;
		internal Separator Separator3;
		internal Separator Separator2;
		internal Label lblResetInfo;
		internal Label Label4;
		internal Label Label6;
		internal Label Label9;
		internal Label Label8;
		internal Label lblConsolidateInfo;
		internal TrayAlert TrayAlert1;
		internal Button btnCancel;
		internal Button btnOK;
		internal TextBox txtDailySubject;
		internal TextBox txtHourlySubject;
		internal Button btnViewTemplate;
		internal ComboBox cmbTemplate;
		internal NumericUpDown udMaxEmails;
		internal Button btnReset;
		internal DateTimePicker dtpDailyTime;
		internal Button btnViewTheme;
		internal ComboBox cmbTheme;
		internal Button btnPlay;
		internal ComboBox cmbSound;
		internal NumericUpDown udAutoHideInterval;
		internal NumericUpDown udDelayInterval;
		internal CheckBox chkConsolidate;
		internal ComboBox cmbAnimation;

		public frmNotificationOptions(TypesManager manager, NotificationDigest digest, NotificationOptionPage pages)
		{
			InitializeComponent();
			_MngRef = manager;
			_Digest = digest;
			// If the caller passes no recognised page bit, for example 0, every page is shown, so
			// the dialog is never empty.
			_Pages = (pages & NotificationOptionPage.All) == 0 ? NotificationOptionPage.All : pages;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// If the digest update fails, the method returns before the alert tab is saved and
			// before closing, so the user can correct the values and press OK again.
			if (_Pages.HasFlag(NotificationOptionPage.Emails))
			{
				_Digest.DailySubject = Strings.Trim(txtDailySubject.Text);
				_Digest.HourlySubject = Strings.Trim(txtHourlySubject.Text);
				// Stores the time of day as minutes after midnight: 18:30 gives 18*60+30 = 1110.
				_Digest.DailyTime = Convert.ToInt32(dtpDailyTime.Value.TimeOfDay.TotalMinutes);
				_Digest.MaxEmailsDaily = Convert.ToInt32(udMaxEmails.Value);
				if (cmbTemplate.SelectedItem != null) _Digest.TemplateId = cmbTemplate.GetSelData<int>();

				if (_MngRef.UpdateDigest(_Digest)) _MngRef.SelDigest = _Digest;
				else return;
			}

			if (_Pages.HasFlag(NotificationOptionPage.Alerts))
			{
				SettingsManager.SetValue("AlertAutoHideInterval", Convert.ToInt32(udAutoHideInterval.Value));
				SettingsManager.SetValue("AlertDelayInterval", Convert.ToInt32(udDelayInterval.Value));
				SettingsManager.SetValue("AlertGrouping", chkConsolidate.Checked);
				// Sound and theme are saved by their display text, and InitializeOptions selects
				// them again by that text.
				SettingsManager.SetValue("AlertSound", cmbSound.Text);
				SettingsManager.SetValue("AlertTheme", cmbTheme.Text);
				SettingsManager.SetValue("AlertAnimation", cmbAnimation.GetSelData<int>());
				SettingsManager.Save();
			}

			DialogResult = DialogResult.OK;
			Close();
		}


		private void btnViewTemplate_Click(object sender, EventArgs e)
		{
			if (cmbTemplate.SelectedItem == null) return;
			WaitCursor.Show();
			var id = cmbTemplate.GetSelData<int>();
			// Data 0 is the "Default" entry added in InitializeOptions, so it uses the built-in
			// template resource; any other id is fetched through the manager's API.
			var content = id == 0 ? ResModule.LoadResData("DIGEST_TEMPLATE") : _MngRef.API.GetTransform(id).Content;
			// Combines the built-in sample data with the chosen template and hands them to
			// DigestReportHandler, which renders them as HTML.
			_MngRef.Transforms.ShowReport(new ReportTask(new DigestReportHandler.ReportData(ResModule.LoadResData("DIGEST_SAMPLE"),
				content), new DigestReportHandler()), null);
		}

		private void btnViewTheme_Click(object sender, EventArgs e)
		{
			TrayAlert1.ApplyTheme(cmbTheme.Text);
			TrayAlert1.Animation = (TrayAlertAnimation)cmbAnimation.GetSelData<int>();
			// Shows the popup with placeholder text so that only the chosen theme and animation
			// differ.
			TrayAlert1.ShowPopup("Veldelia Notification", "Action:\r\nEntity:\r\nUri:", "More Details\r\nDismiss");
		}

		private void btnPlay_Click(object sender, EventArgs e)
		{
			GdmGlobals.PlaySound(cmbSound.Text);
		}

		private void btnReset_Click(object sender, EventArgs e)
		{
			// This changes the shared digest object at once, but the manager receives it only when
			// OK calls UpdateDigest.
			_Digest.EmailsCount = -1;
			btnOK.Enabled = true;
		}

		/// <summary>
		/// Several controls share this handler, including the hourly subject and the consolidate
		/// checkbox.
		/// </summary>
		private void txtDailySubject_TextChanged(object sender, EventArgs e)
		{
			btnOK.Enabled = true;
		}

		/// <summary>
		/// The numeric and time controls of both tabs share this handler, so each of them copies
		/// the auto-hide seconds to the preview timeout in milliseconds (5 becomes 5000).
		/// </summary>
		private void udAutoHideInterval_ValueChanged(object sender, EventArgs e)
		{
			TrayAlert1.Timeout = Convert.ToInt32(udAutoHideInterval.Value) * 1000;
			btnOK.Enabled = true;
		}

		private void cmbTemplate_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnViewTemplate.Enabled = cmbTemplate.SelectedItem != null;
			btnOK.Enabled = true;
		}

		private void cmbTheme_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Theme items are numbered from 1 upward, so this tests for a listed theme. The
			// animation combo shares this handler but reads cmbTheme.
			btnViewTheme.Enabled = cmbTheme.SelectedItem != null && cmbTheme.GetSelData<int>() > 0;
			btnOK.Enabled = true;
		}

		private void cmbSound_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Play is enabled only for items whose data value is positive.
			btnPlay.Enabled = cmbSound.SelectedItem != null && cmbSound.GetSelData<int>() > 0;
			btnOK.Enabled = true;
		}

		/// <summary>
		/// Runs from the Load handler after the images and texts are set. Filling the controls
		/// fires the change handlers above.
		/// </summary>
		private void InitializeOptions()
		{
			SuspendLayout();
			if (_Pages.HasFlag(NotificationOptionPage.Emails))
			{
				txtDailySubject.Text = _Digest.DailySubject;
				txtHourlySubject.Text = _Digest.HourlySubject;
				dtpDailyTime.Value = DateTime.Today.AddMinutes(_Digest.DailyTime);
				// A stored maximum of 0 is shown as 100, which is also the designer's default.
				udMaxEmails.SetValue(_Digest.MaxEmailsDaily == 0 ? 100 : _Digest.MaxEmailsDaily);

				// Reset is offered only when the digest's email count is above zero.
				btnReset.Enabled = _Digest.EmailsCount > 0;

				cmbTemplate.Items.Add(new ItemData("Default", 0));
				// Only transform types in the "Digest Template" category (case ignored) are listed
				// after the Default entry.
				cmbTemplate.Items.AddRange(_MngRef.TransformTypes.Where(p => 
						string.Compare(p.Category, "Digest Template", StringComparison.OrdinalIgnoreCase) == 0).Select(
					p => new ItemData(p.DisplayName, p.Id)).ToArray());
				cmbTemplate.SelectByData(_Digest.TemplateId);
				// If the saved template id is not in the list, the selection falls back to
				// Default.
				if (cmbTemplate.SelectedIndex == -1) cmbTemplate.SelectedIndex = 0;
			}
			else tbPages.TabPages.Remove(tpEmails);

			if (_Pages.HasFlag(NotificationOptionPage.Alerts))
			{
				udAutoHideInterval.SetValue(GlobalSettings.AlertAutoHideInterval);
				udDelayInterval.SetValue(GlobalSettings.AlertDelayInterval);
				chkConsolidate.Checked = GlobalSettings.AlertGrouping;

				// The list starts with entries from a resource string split on ";" and ":", and
				// then adds the .wav files of the Windows media folder, except the one named
				// "System", in proper case.
				cmbSound.Populate(ResModule.LoadResString(253), ";", ":");
				if (Directory.Exists(GdmGlobals.GetWindowsMedia()))
				{
					var items = new List<ItemData>(50);
					foreach (var fn in Directory.GetFiles(GdmGlobals.GetWindowsMedia(), "*.wav")
						.Where(fn => string.Compare("System", Path.GetFileNameWithoutExtension(fn), StringComparison.OrdinalIgnoreCase) != 0))
						items.Add(new ItemData(Strings.StrConv(Path.GetFileNameWithoutExtension(fn), StrConvType.ProperCase), items.Count));
					cmbSound.Items.AddRange(items.ToArray());
				}

				cmbSound.SelectByItem(GlobalSettings.AlertSound, true);
				// If the saved sound text matches no item, the item with data 1 is selected.
				if (cmbSound.SelectedIndex == -1) cmbSound.SelectByData(1);

				var its = new List<ItemData>(10);
				// Themes get data values 1, 2, 3… in the order GetThemeNames returns them.
				foreach (var s in TrayAlert.GetThemeNames()) its.Add(new ItemData(s, its.Count + 1));
				cmbTheme.Items.AddRange(its.ToArray());
				cmbTheme.SelectByItem(GlobalSettings.AlertTheme, true);
				if (cmbTheme.SelectedIndex == -1) cmbTheme.SelectByData(0);

				cmbAnimation.PopulateEnum<TrayAlertAnimation>();
				cmbAnimation.SelectByData(Convert.ToInt32(GlobalSettings.AlertAnimation));
				// If the saved animation value is not in the enum list, Slide is selected.
				if (cmbAnimation.SelectedIndex == -1) cmbAnimation.SelectByData(Convert.ToInt32(TrayAlertAnimation.Slide));
			}
			else tbPages.TabPages.Remove(tpAlerts);

			ResumeLayout();
			// OK is disabled only after all controls are filled, because the change events fired
			// during filling enable it.
			btnOK.Enabled = false;
		}

		private void frmNotificationOptions_Load(object sender, EventArgs e)
		{
			SuspendLayout();
			SettingsManager.ApplyTheme(this);

			// TrayAlert1 is an invisible preview control that starts from the saved alert
			// settings.
			TrayAlert1.ApplyTheme(GlobalSettings.AlertTheme);
			TrayAlert1.Animation = GlobalSettings.AlertAnimation;
			TrayAlert1.Timeout = GlobalSettings.AlertTimeout;
			TrayAlert1.Visible = false;

			imgEmail.Image = GlobalResources.LoadGlbResImage(1564, ImageSize.Large);
			imgTemplate.Image = GlobalResources.LoadGlbResImage(1565, ImageSize.Large);
			imgAlert.Image = GlobalResources.LoadGlbResImage(1570, ImageSize.Large);
			imgSpeaker.Image = GlobalResources.LoadGlbResIcon(1785).ToBitmap();
			imgTheme.Image = GlobalResources.LoadGlbResImage(1571, ImageSize.Large);
			btnPlay.Image = GlobalResources.LoadGlbResImage(1512, ImageSize.Small);

			lblEmailsInfo.Text = ResModule.LoadResString(238);
			lblResetInfo.Text = ResModule.LoadResString(239);
			lblTemplateInfo.Text = ResModule.LoadResString(240);
			lblAlertsInfo.Text = ResModule.LoadResString(241);
			lblConsolidateInfo.Text = ResModule.LoadResString(242);
			lblSoundInfo.Text = ResModule.LoadResString(243);
			lblThemeInfo.Text = ResModule.LoadResString(244);
			ResumeLayout();

			InitializeOptions();
		}

		private void frmNotificationOptions_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Gives focus back to the owner window, if there is one, when the dialog closes.
			Owner?.Activate();
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null) components.Dispose();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(frmNotificationOptions));
			tbPages = new TabControl();
			tpEmails = new TabPage();
			lblResetInfo = new Label();
			btnReset = new Button();
			udMaxEmails = new NumericUpDown();
			Label7 = new Label();
			btnViewTemplate = new Button();
			cmbTemplate = new ComboBox();
			lblTemplateInfo = new Label();
			Label5 = new Label();
			imgTemplate = new PictureBox();
			Separator1 = new Separator();
			Label3 = new Label();
			txtHourlySubject = new TextBox();
			Label1 = new Label();
			txtDailySubject = new TextBox();
			Label2 = new Label();
			imgEmail = new PictureBox();
			lblEmailsInfo = new Label();
			dtpDailyTime = new DateTimePicker();
			tpAlerts = new TabPage();
			Label9 = new Label();
			Label8 = new Label();
			cmbAnimation = new ComboBox();
			TrayAlert1 = new TrayAlert();
			lblConsolidateInfo = new Label();
			udDelayInterval = new NumericUpDown();
			chkConsolidate = new CheckBox();
			Label6 = new Label();
			udAutoHideInterval = new NumericUpDown();
			Label4 = new Label();
			btnPlay = new Button();
			cmbSound = new ComboBox();
			btnViewTheme = new Button();
			cmbTheme = new ComboBox();
			Label12 = new Label();
			Label11 = new Label();
			Separator3 = new Separator();
			Separator2 = new Separator();
			imgTheme = new PictureBox();
			lblThemeInfo = new Label();
			imgSpeaker = new PictureBox();
			lblSoundInfo = new Label();
			imgAlert = new PictureBox();
			lblAlertsInfo = new Label();
			btnCancel = new Button();
			btnOK = new Button();
			tbPages.SuspendLayout();
			tpEmails.SuspendLayout();
			((ISupportInitialize)udMaxEmails).BeginInit();
			((ISupportInitialize)imgTemplate).BeginInit();
			((ISupportInitialize)imgEmail).BeginInit();
			tpAlerts.SuspendLayout();
			((ISupportInitialize)udDelayInterval).BeginInit();
			((ISupportInitialize)udAutoHideInterval).BeginInit();
			((ISupportInitialize)imgTheme).BeginInit();
			((ISupportInitialize)imgSpeaker).BeginInit();
			((ISupportInitialize)imgAlert).BeginInit();
			SuspendLayout();

			// tbPages
			tbPages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			tbPages.Controls.Add(tpEmails);
			tbPages.Controls.Add(tpAlerts);
			tbPages.Location = new Point(8, 8);
			tbPages.Name = "tbPages";
			tbPages.SelectedIndex = 0;
			tbPages.Size = new Size(429, 436);
			tbPages.TabIndex = 0;

			// tpEmails
			tpEmails.Controls.Add(lblResetInfo);
			tpEmails.Controls.Add(btnReset);
			tpEmails.Controls.Add(udMaxEmails);
			tpEmails.Controls.Add(Label7);
			tpEmails.Controls.Add(btnViewTemplate);
			tpEmails.Controls.Add(cmbTemplate);
			tpEmails.Controls.Add(lblTemplateInfo);
			tpEmails.Controls.Add(Label5);
			tpEmails.Controls.Add(imgTemplate);
			tpEmails.Controls.Add(Separator1);
			tpEmails.Controls.Add(Label3);
			tpEmails.Controls.Add(txtHourlySubject);
			tpEmails.Controls.Add(Label1);
			tpEmails.Controls.Add(txtDailySubject);
			tpEmails.Controls.Add(Label2);
			tpEmails.Controls.Add(imgEmail);
			tpEmails.Controls.Add(lblEmailsInfo);
			tpEmails.Controls.Add(dtpDailyTime);
			tpEmails.Location = new Point(4, 22);
			tpEmails.Name = "tpEmails";
			tpEmails.Padding = new Padding(3);
			tpEmails.Size = new Size(421, 410);
			tpEmails.TabIndex = 0;
			tpEmails.Text = "Emails";
			tpEmails.UseVisualStyleBackColor = true;

			// lblResetInfo
			lblResetInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblResetInfo.Location = new Point(99, 160);
			lblResetInfo.Name = "lblResetInfo";
			lblResetInfo.Size = new Size(217, 32);
			lblResetInfo.TabIndex = 9;
			lblResetInfo.Text = "info...";

			// btnReset
			btnReset.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnReset.Enabled = false;
			btnReset.Location = new Point(322, 160);
			btnReset.Name = "btnReset";
			btnReset.Size = new Size(80, 24);
			btnReset.TabIndex = 10;
			btnReset.Text = "&Reset";
			btnReset.UseVisualStyleBackColor = true;
			btnReset.Click += btnReset_Click;

			// udMaxEmails
			udMaxEmails.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			udMaxEmails.Location = new Point(346, 134);
			udMaxEmails.Maximum = 999;
			udMaxEmails.Minimum = 1;
			udMaxEmails.Name = "udMaxEmails";
			udMaxEmails.Size = new Size(56, 20);
			udMaxEmails.TabIndex = 8;
			udMaxEmails.TextAlign = HorizontalAlignment.Right;
			udMaxEmails.Value = 100;
			udMaxEmails.ValueChanged += udAutoHideInterval_ValueChanged;

			// Label7
			Label7.AutoSize = true;
			Label7.Location = new Point(99, 136);
			Label7.Name = "Label7";
			Label7.Size = new Size(202, 13);
			Label7.TabIndex = 7;
			Label7.Text = "Ma&ximum number of direct emails in a day";

			// btnViewTemplate
			btnViewTemplate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnViewTemplate.Enabled = false;
			btnViewTemplate.Location = new Point(322, 285);
			btnViewTemplate.Name = "btnViewTemplate";
			btnViewTemplate.Size = new Size(80, 24);
			btnViewTemplate.TabIndex = 14;
			btnViewTemplate.Text = "&Preview";
			btnViewTemplate.UseVisualStyleBackColor = true;
			btnViewTemplate.Click += btnViewTemplate_Click;

			// cmbTemplate
			cmbTemplate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			cmbTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbTemplate.FormattingEnabled = true;
			cmbTemplate.Location = new Point(102, 260);
			cmbTemplate.Name = "cmbTemplate";
			cmbTemplate.Size = new Size(300, 21);
			cmbTemplate.TabIndex = 13;
			cmbTemplate.SelectedIndexChanged += cmbTemplate_SelectedIndexChanged;

			// lblTemplateInfo
			lblTemplateInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblTemplateInfo.Location = new Point(99, 217);
			lblTemplateInfo.Name = "lblTemplateInfo";
			lblTemplateInfo.Size = new Size(314, 32);
			lblTemplateInfo.TabIndex = 12;
			lblTemplateInfo.Text = "info...";

			// Label5
			Label5.AutoSize = true;
			Label5.Location = new Point(5, 199);
			Label5.Name = "Label5";
			Label5.Size = new Size(51, 13);
			Label5.TabIndex = 11;
			Label5.Text = "&Template";

			// imgTemplate
			imgTemplate.Location = new Point(8, 217);
			imgTemplate.Name = "imgTemplate";
			imgTemplate.Size = new Size(32, 32);
			imgTemplate.TabIndex = 24;
			imgTemplate.TabStop = false;

			// Separator1
			Separator1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Separator1.Location = new Point(65, 206);
			Separator1.Name = "Separator1";
			Separator1.Size = new Size(339, 2);
			Separator1.TabIndex = 26;

			// Label3
			Label3.AutoSize = true;
			Label3.Location = new Point(12, 77);
			Label3.Name = "Label3";
			Label3.Size = new Size(77, 13);
			Label3.TabIndex = 3;
			Label3.Text = "&Hourly subject:";

			// txtHourlySubject
			txtHourlySubject.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			txtHourlySubject.Location = new Point(102, 74);
			txtHourlySubject.MaxLength = 250;
			txtHourlySubject.Name = "txtHourlySubject";
			txtHourlySubject.Size = new Size(300, 20);
			txtHourlySubject.TabIndex = 4;
			txtHourlySubject.TextChanged += txtDailySubject_TextChanged;

			// Label1
			Label1.AutoSize = true;
			Label1.Location = new Point(99, 110);
			Label1.Name = "Label1";
			Label1.Size = new Size(145, 13);
			Label1.TabIndex = 5;
			Label1.Text = "Ti&me to deliver the daily email";

			// txtDailySubject
			txtDailySubject.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			txtDailySubject.Location = new Point(102, 48);
			txtDailySubject.MaxLength = 250;
			txtDailySubject.Name = "txtDailySubject";
			txtDailySubject.Size = new Size(300, 20);
			txtDailySubject.TabIndex = 2;
			txtDailySubject.TextChanged += txtDailySubject_TextChanged;

			// Label2
			Label2.AutoSize = true;
			Label2.Location = new Point(12, 51);
			Label2.Name = "Label2";
			Label2.Size = new Size(70, 13);
			Label2.TabIndex = 1;
			Label2.Text = "&Daily subject:";

			// imgEmail
			imgEmail.Location = new Point(8, 8);
			imgEmail.Name = "imgEmail";
			imgEmail.Size = new Size(32, 32);
			imgEmail.TabIndex = 16;
			imgEmail.TabStop = false;

			// lblEmailsInfo
			lblEmailsInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblEmailsInfo.Location = new Point(99, 8);
			lblEmailsInfo.Name = "lblEmailsInfo";
			lblEmailsInfo.Size = new Size(314, 32);
			lblEmailsInfo.TabIndex = 0;
			lblEmailsInfo.Text = "info...";

			// dtpDailyTime
			dtpDailyTime.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			dtpDailyTime.CustomFormat = "HH:mm";
			dtpDailyTime.Format = DateTimePickerFormat.Custom;
			dtpDailyTime.Location = new Point(346, 108);
			dtpDailyTime.Name = "dtpDailyTime";
			dtpDailyTime.ShowUpDown = true;
			dtpDailyTime.Size = new Size(56, 20);
			dtpDailyTime.TabIndex = 6;
			dtpDailyTime.ValueChanged += udAutoHideInterval_ValueChanged;

			// tpAlerts
			tpAlerts.Controls.Add(Label9);
			tpAlerts.Controls.Add(Label8);
			tpAlerts.Controls.Add(cmbAnimation);
			tpAlerts.Controls.Add(TrayAlert1);
			tpAlerts.Controls.Add(lblConsolidateInfo);
			tpAlerts.Controls.Add(udDelayInterval);
			tpAlerts.Controls.Add(chkConsolidate);
			tpAlerts.Controls.Add(Label6);
			tpAlerts.Controls.Add(udAutoHideInterval);
			tpAlerts.Controls.Add(Label4);
			tpAlerts.Controls.Add(btnPlay);
			tpAlerts.Controls.Add(cmbSound);
			tpAlerts.Controls.Add(btnViewTheme);
			tpAlerts.Controls.Add(cmbTheme);
			tpAlerts.Controls.Add(Label12);
			tpAlerts.Controls.Add(Label11);
			tpAlerts.Controls.Add(Separator3);
			tpAlerts.Controls.Add(Separator2);
			tpAlerts.Controls.Add(imgTheme);
			tpAlerts.Controls.Add(lblThemeInfo);
			tpAlerts.Controls.Add(imgSpeaker);
			tpAlerts.Controls.Add(lblSoundInfo);
			tpAlerts.Controls.Add(imgAlert);
			tpAlerts.Controls.Add(lblAlertsInfo);
			tpAlerts.Location = new Point(4, 22);
			tpAlerts.Name = "tpAlerts";
			tpAlerts.Padding = new Padding(3);
			tpAlerts.Size = new Size(421, 410);
			tpAlerts.TabIndex = 1;
			tpAlerts.Text = "Alerts";
			tpAlerts.UseVisualStyleBackColor = true;

			// Label9
			Label9.AutoSize = true;
			Label9.Location = new Point(12, 347);
			Label9.Name = "Label9";
			Label9.Size = new Size(33, 13);
			Label9.TabIndex = 13;
			Label9.Text = "&Style:";

			// Label8
			Label8.AutoSize = true;
			Label8.Location = new Point(12, 375);
			Label8.Name = "Label8";
			Label8.Size = new Size(56, 13);
			Label8.TabIndex = 15;
			Label8.Text = "&Animation:";

			// cmbAnimation
			cmbAnimation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			cmbAnimation.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbAnimation.FormattingEnabled = true;
			cmbAnimation.Location = new Point(102, 371);
			cmbAnimation.Name = "cmbAnimation";
			cmbAnimation.Size = new Size(216, 21);
			cmbAnimation.TabIndex = 16;
			cmbAnimation.SelectedIndexChanged += cmbTheme_SelectedIndexChanged;

			// TrayAlert1
			TrayAlert1.Animation = TrayAlertAnimation.Fade;
			TrayAlert1.BackColor = Color.FromArgb(255, 255, 255);
			TrayAlert1.BackgroundImage = (Image)resources.GetObject("TrayAlert1.BackgroundImage");
			TrayAlert1.BackgroundImageLayout = ImageLayout.Center;
			TrayAlert1.BorderColor = SystemColors.ActiveBorder;
			TrayAlert1.BorderStyle = BorderStyle.FixedSingle;
			TrayAlert1.Font = new Font("Segoe UI", 8F, FontStyle.Bold);
			TrayAlert1.FooterBackColor = Color.FromArgb(255, 255, 255);
			TrayAlert1.FooterForeColor = SystemColors.HotTrack;
			TrayAlert1.ForeColor = Color.FromArgb(63, 63, 63);
			TrayAlert1.HeaderBackColor = Color.FromArgb(255, 255, 255);
			TrayAlert1.HeaderForeColor = Color.FromArgb(63, 63, 63);
			TrayAlert1.HeaderIcon = (Icon)resources.GetObject("TrayAlert1.HeaderIcon");
			TrayAlert1.Icon = (Icon)resources.GetObject("TrayAlert1.Icon");
			TrayAlert1.Location = new Point(3, 383);
			TrayAlert1.MaximumSize = new Size(28, 24);
			TrayAlert1.MinimumSize = new Size(28, 24);
			TrayAlert1.Name = "TrayAlert1";
			TrayAlert1.PopupHeight = 100;
			TrayAlert1.PopupWidth = 375;
			TrayAlert1.Size = new Size(28, 24);
			TrayAlert1.TabIndex = 41;
			TrayAlert1.Text = "TrayAlert1";
			TrayAlert1.Timeout = 5000;
			TrayAlert1.Transparency = 255;
			TrayAlert1.Visible = true;

			// lblConsolidateInfo
			lblConsolidateInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblConsolidateInfo.Location = new Point(119, 140);
			lblConsolidateInfo.Name = "lblConsolidateInfo";
			lblConsolidateInfo.Size = new Size(285, 32);
			lblConsolidateInfo.TabIndex = 40;
			lblConsolidateInfo.Text = "info...";

			// udDelayInterval
			udDelayInterval.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			udDelayInterval.Location = new Point(363, 84);
			udDelayInterval.Maximum = 60;
			udDelayInterval.Name = "udDelayInterval";
			udDelayInterval.Size = new Size(39, 20);
			udDelayInterval.TabIndex = 4;
			udDelayInterval.TextAlign = HorizontalAlignment.Right;
			udDelayInterval.Value = 3;
			udDelayInterval.ValueChanged += udAutoHideInterval_ValueChanged;

			// chkConsolidate
			chkConsolidate.AutoSize = true;
			chkConsolidate.Checked = true;
			chkConsolidate.CheckState = CheckState.Checked;
			chkConsolidate.Location = new Point(102, 124);
			chkConsolidate.Name = "chkConsolidate";
			chkConsolidate.Size = new Size(158, 17);
			chkConsolidate.TabIndex = 5;
			chkConsolidate.Text = "&Consolidate identical events";
			chkConsolidate.UseVisualStyleBackColor = true;
			chkConsolidate.CheckedChanged += txtDailySubject_TextChanged;

			// Label6
			Label6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Label6.Location = new Point(99, 86);
			Label6.Name = "Label6";
			Label6.Size = new Size(248, 32);
			Label6.TabIndex = 3;
			Label6.Text = "&Delay the specified number of seconds between multiple instant alerts";

			// udAutoHideInterval
			udAutoHideInterval.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			udAutoHideInterval.Location = new Point(363, 50);
			udAutoHideInterval.Maximum = 60;
			udAutoHideInterval.Name = "udAutoHideInterval";
			udAutoHideInterval.Size = new Size(39, 20);
			udAutoHideInterval.TabIndex = 2;
			udAutoHideInterval.TextAlign = HorizontalAlignment.Right;
			udAutoHideInterval.Value = 5;
			udAutoHideInterval.ValueChanged += udAutoHideInterval_ValueChanged;

			// Label4
			Label4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Label4.Location = new Point(99, 52);
			Label4.Name = "Label4";
			Label4.Size = new Size(248, 32);
			Label4.TabIndex = 1;
			Label4.Text = "&Automatically hide the instant alert after the specified number of seconds";

			// btnPlay
			btnPlay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnPlay.Enabled = false;
			btnPlay.Location = new Point(380, 249);
			btnPlay.Name = "btnPlay";
			btnPlay.Size = new Size(22, 22);
			btnPlay.TabIndex = 9;
			btnPlay.UseVisualStyleBackColor = true;
			btnPlay.Click += btnPlay_Click;

			// cmbSound
			cmbSound.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			cmbSound.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbSound.FormattingEnabled = true;
			cmbSound.Location = new Point(102, 250);
			cmbSound.Name = "cmbSound";
			cmbSound.Size = new Size(274, 21);
			cmbSound.TabIndex = 8;
			cmbSound.SelectedIndexChanged += cmbSound_SelectedIndexChanged;

			// btnViewTheme
			btnViewTheme.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnViewTheme.Enabled = false;
			btnViewTheme.Location = new Point(322, 369);
			btnViewTheme.Name = "btnViewTheme";
			btnViewTheme.Size = new Size(80, 24);
			btnViewTheme.TabIndex = 17;
			btnViewTheme.Text = "&Preview";
			btnViewTheme.UseVisualStyleBackColor = true;
			btnViewTheme.Click += btnViewTheme_Click;

			// cmbTheme
			cmbTheme.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			cmbTheme.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbTheme.FormattingEnabled = true;
			cmbTheme.Location = new Point(102, 344);
			cmbTheme.Name = "cmbTheme";
			cmbTheme.Size = new Size(300, 21);
			cmbTheme.TabIndex = 14;
			cmbTheme.SelectedIndexChanged += cmbTheme_SelectedIndexChanged;

			// Label12
			Label12.AutoSize = true;
			Label12.Location = new Point(5, 283);
			Label12.Name = "Label12";
			Label12.Size = new Size(40, 13);
			Label12.TabIndex = 11;
			Label12.Text = "&Theme";

			// Label11
			Label11.AutoSize = true;
			Label11.Location = new Point(5, 181);
			Label11.Name = "Label11";
			Label11.Size = new Size(38, 13);
			Label11.TabIndex = 6;
			Label11.Text = "&Sound";

			// Separator3
			Separator3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Separator3.Location = new Point(52, 290);
			Separator3.Name = "Separator3";
			Separator3.Size = new Size(355, 2);
			Separator3.TabIndex = 28;

			// Separator2
			Separator2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Separator2.Location = new Point(52, 188);
			Separator2.Name = "Separator2";
			Separator2.Size = new Size(355, 2);
			Separator2.TabIndex = 27;

			// imgTheme
			imgTheme.Location = new Point(8, 301);
			imgTheme.Name = "imgTheme";
			imgTheme.Size = new Size(32, 32);
			imgTheme.TabIndex = 22;
			imgTheme.TabStop = false;

			// lblThemeInfo
			lblThemeInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblThemeInfo.Location = new Point(99, 301);
			lblThemeInfo.Name = "lblThemeInfo";
			lblThemeInfo.Size = new Size(314, 32);
			lblThemeInfo.TabIndex = 12;
			lblThemeInfo.Text = "info...";

			// imgSpeaker
			imgSpeaker.Location = new Point(8, 199);
			imgSpeaker.Name = "imgSpeaker";
			imgSpeaker.Size = new Size(32, 32);
			imgSpeaker.TabIndex = 20;
			imgSpeaker.TabStop = false;

			// lblSoundInfo
			lblSoundInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblSoundInfo.Location = new Point(99, 199);
			lblSoundInfo.Name = "lblSoundInfo";
			lblSoundInfo.Size = new Size(314, 40);
			lblSoundInfo.TabIndex = 7;
			lblSoundInfo.Text = "info...";

			// imgAlert
			imgAlert.Location = new Point(8, 8);
			imgAlert.Name = "imgAlert";
			imgAlert.Size = new Size(32, 32);
			imgAlert.TabIndex = 18;
			imgAlert.TabStop = false;

			// lblAlertsInfo
			lblAlertsInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblAlertsInfo.Location = new Point(99, 8);
			lblAlertsInfo.Name = "lblAlertsInfo";
			lblAlertsInfo.Size = new Size(314, 32);
			lblAlertsInfo.TabIndex = 0;
			lblAlertsInfo.Text = "info...";

			// btnCancel
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(357, 450);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(80, 24);
			btnCancel.TabIndex = 2;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;

			// btnOK
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOK.Enabled = false;
			btnOK.Location = new Point(271, 450);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(80, 24);
			btnOK.TabIndex = 1;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += btnOK_Click;

			// frmNotificationOptions
			AcceptButton = btnOK;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new Size(444, 482);
			Controls.Add(btnCancel);
			Controls.Add(btnOK);
			Controls.Add(tbPages);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmNotificationOptions";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Notification Options";
			FormClosed += frmNotificationOptions_FormClosed;
			Load += frmNotificationOptions_Load;
			tbPages.ResumeLayout(false);
			tpEmails.ResumeLayout(false);
			tpEmails.PerformLayout();
			((ISupportInitialize)udMaxEmails).EndInit();
			((ISupportInitialize)imgTemplate).EndInit();
			((ISupportInitialize)imgEmail).EndInit();
			tpAlerts.ResumeLayout(false);
			tpAlerts.PerformLayout();
			((ISupportInitialize)udDelayInterval).EndInit();
			((ISupportInitialize)udAutoHideInterval).EndInit();
			((ISupportInitialize)imgTheme).EndInit();
			((ISupportInitialize)imgSpeaker).EndInit();
			((ISupportInitialize)imgAlert).EndInit();
			ResumeLayout(false);
		}

		/// <summary>
		/// Renders a ReportData pair as HTML for btnViewTemplate_Click and supports only the HTML
		/// format.
		/// </summary>
		private class DigestReportHandler : ReportHandler
		{
			public override Type Type { get => typeof(ReportData); }
			public override ReportFormat Formats => ReportFormat.Html;

			public override bool Transform(ReportTask task)
			{
				var data = task.GetData<ReportData>();
				// Any format other than HTML is refused with false before anything is converted.
				if (task.Format != ReportFormat.Html) return false;

				// Success is judged by whether the task now holds a result, not by the return
				// value of the conversion.
				task.Result = ConvertToHtml(data.Sample, data.Template);
				return task.HasResult;
			}

			/// <summary>
			/// An immutable pair of the sample digest data and the template content passed in
			/// through ReportTask.
			/// </summary>
			internal class ReportData
			{
				public string Sample { get; }
				public string Template { get; }

				public ReportData(string sample, string template)
				{
					Sample = sample;
					Template = template;
				}
			}
		}
	}
}
