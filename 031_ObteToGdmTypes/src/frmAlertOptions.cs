using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Types
{
	/// <summary>
	/// The delivery options of one or more alert groups at once (TypesManager.ShowEditAlertOptions):
	/// direct alert, direct e-mail, hourly (digest) and daily (summary) e-mail. A box starts checked
	/// when every group has the option, grey when only some have it; on OK the options the user
	/// set or cleared are written to each group through UpdateAlertGroup (a grey box leaves each
	/// group as it was). At least one delivery must remain, as in the alert group dialog.
	/// </summary>
	internal class frmAlertOptions : Form
	{
		private readonly TypesManager _MngRef;
		private readonly List<NotificationAlert> _Groups;

		private CheckBox chkDirectAlert;
		private CheckBox chkDirectEmail;
		private CheckBox chkDigestEmail;
		private CheckBox chkSummaryEmail;
		private Button btnOK;
		private Button btnCancel;

		public frmAlertOptions(TypesManager manager, IEnumerable<int> alertGroupIds)
		{
			InitializeComponent();
			_MngRef = manager;
			_Groups = (alertGroupIds ?? Enumerable.Empty<int>()).Select(id => _MngRef.AlertGroups.Find(id)).Where(g => g is object).ToList();
		}

		private IEnumerable<KeyValuePair<CheckBox, AlertOption>> Boxes => new[]
		{
			new KeyValuePair<CheckBox, AlertOption>(chkDirectAlert, AlertOption.DirectAlert),
			new KeyValuePair<CheckBox, AlertOption>(chkDirectEmail, AlertOption.DirectEmail),
			new KeyValuePair<CheckBox, AlertOption>(chkDigestEmail, AlertOption.DigestEmail),
			new KeyValuePair<CheckBox, AlertOption>(chkSummaryEmail, AlertOption.SummaryEmail),
		};

		/// <summary>The options of a group after the boxes are applied (grey boxes keep its own).</summary>
		private AlertOption Apply(AlertOption options)
		{
			foreach (var box in Boxes)
			{
				if (box.Key.CheckState == CheckState.Checked)
					options |= box.Value;
				else if (box.Key.CheckState == CheckState.Unchecked)
					options &= ~box.Value;
			}
			return options;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			const AlertOption deliveries = AlertOption.DirectAlert | AlertOption.DirectEmail | AlertOption.DigestEmail | AlertOption.SummaryEmail;
			if (_Groups.Any(g => (Apply(g.AlertOptions) & deliveries) == 0))
			{
				TaskDialog.Show(ResModule.LoadResString(100), TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
				return;
			}

			foreach (var group in _Groups)
			{
				var options = Apply(group.AlertOptions);
				if (options == group.AlertOptions)
					continue;
				var item = group.Clone();
				item.AlertOptions = options;
				if (!_MngRef.UpdateAlertGroup(ref item))
					return;
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		private void frmAlertOptions_Load(object sender, EventArgs e)
		{
			SuspendLayout();
			SettingsManager.ApplyTheme(this);
			ResumeLayout();

			foreach (var box in Boxes)
			{
				int count = _Groups.Count(g => g.AlertOptions.HasFlag(box.Value));
				box.Key.ThreeState = count > 0 && count < _Groups.Count;
				box.Key.CheckState = count == 0 ? CheckState.Unchecked : count == _Groups.Count ? CheckState.Checked : CheckState.Indeterminate;
			}
			btnOK.Enabled = _Groups.Count > 0;
		}

		private void InitializeComponent()
		{
			chkDirectAlert = new CheckBox { Text = "Direct &Alert", Location = new Point(16, 16), AutoSize = true, TabIndex = 0 };
			chkDirectEmail = new CheckBox { Text = "Direct &Email", Location = new Point(16, 42), AutoSize = true, TabIndex = 1 };
			chkDigestEmail = new CheckBox { Text = "&Hourly Email", Location = new Point(16, 68), AutoSize = true, TabIndex = 2 };
			chkSummaryEmail = new CheckBox { Text = "&Daily Email", Location = new Point(16, 94), AutoSize = true, TabIndex = 3 };
			btnOK = new Button { Text = "OK", Location = new Point(74, 128), Size = new Size(75, 23), TabIndex = 4 };
			btnCancel = new Button { Text = "Cancel", Location = new Point(155, 128), Size = new Size(75, 23), TabIndex = 5, DialogResult = DialogResult.Cancel };
			btnOK.Click += btnOK_Click;

			SuspendLayout();
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(242, 163);
			Controls.AddRange(new Control[] { chkDirectAlert, chkDirectEmail, chkDigestEmail, chkSummaryEmail, btnOK, btnCancel });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Alert Options";
			Load += frmAlertOptions_Load;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
