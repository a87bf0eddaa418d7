using System;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Controls;

using Ixbetia.WinACL;

namespace ObteTo.Gdm.QualityManager
{
	partial class QualityManager
	{
		#region Dialog Methods

		/// <summary>
		/// Shows the quality check picker.
		/// </summary>
        /// <param name="type">The type of quality check to show.</param>
        /// <param name="owner">A <see cref="IWin32Window"/> that the form should be parented to.</param>
        /// <returns>Returns a <see cref="DialogResult"/></returns>
		public DialogResult ShowSelectQualityCheck(QualityCheckType type, IWin32Window owner = null)
		{
            return ShowSelectQualityCheck(type, 0, owner);
		}

		/// <summary>
		/// An excludeId of 0 is what the public overload passes, meaning no check is excluded.
		/// </summary>
		internal DialogResult ShowSelectQualityCheck(QualityCheckType type, int excludeId, IWin32Window owner = null)
		{
			WaitCursor.Show();

			// The selection is cleared before the picker opens, so after a cancel no earlier pick
			// is left selected.
			_SelDataQuality = null;

			if (owner == null)
				owner = Form.ActiveForm;

			DialogResult result;
			using (var form = new frmQualityCheckPkr(this, type, excludeId))
			{
				DialogResult = result = form.ShowDialog(owner);
			}

			return result;
		}

		/// <summary>
		/// Shows the quality check editor.
		/// </summary>
        /// <param name="type">The type of quality check to add.</param>
        /// <param name="owner">A <see cref="IWin32Window"/> that the form should be parented to.</param>
        /// <returns>Returns a <see cref="DialogResult"/></returns>
        public DialogResult ShowAddQualityCheck(QualityCheckType type, IWin32Window owner = null)
		{
			return ShowAddQualityCheck(new AutomaticDataQuality(type), owner);
		}

		/// <summary>
		/// Shows the quality check editor to create or edit a quality check.
		/// </summary>
        /// <param name="check">The quality check to create or edit.</param>
        /// <param name="owner">A <see cref="IWin32Window"/> that the form should be parented to.</param>
        /// <returns>Returns a <see cref="DialogResult"/></returns>
        public DialogResult ShowAddQualityCheck(AutomaticDataQuality check, IWin32Window owner = null)
		{
			return ShowEditQualityCheck(check, GqmMsg.None, owner);
		}

		/// <summary>
		/// Shows the quality check editor.
		/// </summary>
        /// <param name="check">A quality check to edit.</param>
        /// <param name="owner">A <see cref="IWin32Window"/> that the form should be parented to.</param>
        /// <returns>Returns a <see cref="DialogResult"/></returns>
        public DialogResult ShowEditQualityCheck(AutomaticDataQuality check, IWin32Window owner = null)
		{
			return ShowEditQualityCheck(check, GqmMsg.None, owner);
		}

		/// <summary>
		/// An Id below 1 means a check that has not been saved yet, so the create permission is
		/// checked before the editor opens. Editing an existing check is not gated here.
		/// </summary>
		internal DialogResult ShowEditQualityCheck(AutomaticDataQuality check, GqmMsg msg, IWin32Window owner = null)
		{
			if (check != null && check.Id < 1 && !PolicyControl.CanCreateChecks(check.Type))
			{
				ErrorDialog.Show(GqmError.CreateAccessDenied, TaskDialogIcon.None, TaskDialogButton.OK);

				// Setting DialogResult to Abort lets callers that read the property instead of the
				// return value also see the refusal.
				DialogResult = DialogResult.Abort;
				return DialogResult.Abort;
			}

			WaitCursor.Show();

			// Reset the selected data quality.
			_SelDataQuality = null;

			if (owner == null)
				owner = Form.ActiveForm;

			DialogResult result;
			using (var form = new frmQualityCheck(this, check, msg))
			{
				DialogResult = result = form.ShowDialog(owner);
			}

			return result;
		}

		#endregion
	}
}
