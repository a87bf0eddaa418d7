using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

using Ixbetia.WinACL;

namespace ObteTo.Gdm.QualityManager
{
	partial class QualityManager
	{
        /// <summary>
        /// Shows the quality check manager as a modal dialog or modeless window.
        /// </summary>
        /// <param name="owner">An implementation of IWin32Window that defines the window to which the modal dialog box is to be a modal of.</param>
        /// <param name="modeless">True if the manager should be shown in a modeless window; otherwise, false to show as a modal dialog.</param>
        /// <returns>The result of the dialog.</returns>
		public DialogResult ShowQualityManager(IWin32Window owner = null, bool modeless = false)
		{
			// Refused when group policy disables the manager or the feature is off; the result is
			// Cancel.
			if (GroupPolicies.DisableDataQualityManager || !FeatureControl.DataQualityManager)
			{
				ErrorDialog.Show(GqmError.FeatureNotAvailable, TaskDialogIcon.None, TaskDialogButton.OK);
				return DialogResult = DialogResult.Cancel;
			}

			WaitCursor.Show();

			DialogResult = DialogResult.None;
			if (owner == null)
				owner = modeless ? null : Form.ActiveForm;

			if (modeless)
			{
				// Only one quality check manager per application
				var form = Application.OpenForms.Find<frmQualityManager>();
				if (form == null)
				{
					// Reset all before creating the form.
					ResetQualityTypes(QualityCheckType.Unspecified);

					form = new frmQualityManager(this);
					form.SetShowOptions(FormShowOption.MdiBringToFront | FormShowOption.MdiFillMain);
					form.Show();
				}
				else
				{
					form.Restore();
				}
			}
			else
			{
				// Reset all before creating the form.
				ResetQualityTypes(QualityCheckType.Unspecified);

				using (var form = new frmQualityManager(this))
				{
					form.SetShowOptions(FormShowOption.MdiBringToFront | FormShowOption.MdiFillMain | FormShowOption.MdiShowStatus);
					form.ShowDialog(owner);
				}
			}

			return DialogResult;
		}
	}
}
