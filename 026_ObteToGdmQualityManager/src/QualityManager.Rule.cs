/*
 * Opens the rule picker and rule calibration dialogs, and caches rule packages and standard checks
 * from the server. Each dialog clears the selection field it belongs to before opening, so a
 * previous selection is not read as this dialog's result. GetRulePackage maps each check type to a
 * named package, fetches it once, and keeps it per type. Types with no mapping, or packages the
 * server does not return, are cached as an empty package.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Intelligence.API;
using ObteTo.Gdm.Dialogs;

namespace ObteTo.Gdm.QualityManager
{
	partial class QualityManager
	{
		/// <summary>
		/// Shows the rule picker for the specified type of quality check.
		/// </summary>
        /// <param name="type">The type of quality check to show.</param>
        /// <param name="owner">A <see cref="IWin32Window"/> that the form should be parented to.</param>
        /// <returns>Returns a <see cref="DialogResult"/></returns>
		public DialogResult ShowSelectRule(QualityCheckType type, IWin32Window owner = null)
		{
			WaitCursor.Show();

			// Records the check type being picked for, and clears any earlier rule.
			_SelCheckType = type;
			_SelRule = null;

			if (owner == null)
				owner = Form.ActiveForm;

			DialogResult result;
			using (var form = new frmSelectRule(this, type))
			{
				DialogResult = result = form.ShowDialog(owner);
			}

			return result;
		}

		internal DialogResult ShowEditRuleCalibration(AutomaticDataQuality check, NodeItem calibration, IWin32Window owner = null)
		{
			// Opens the calibration form as editable.
			return ShowEditRuleCalibration(check, calibration, false, owner);
		}

		internal DialogResult ShowEditRuleCalibration(AutomaticDataQuality check, NodeItem calibration, bool readOnly, IWin32Window owner = null)
		{
			WaitCursor.Show();

			_SelRuleCalibration = null;

			if (owner == null)
				owner = Form.ActiveForm;

			DialogResult result;
			using (var form = new frmRuleCalibration(this, check, calibration, readOnly))
			{
				DialogResult = result = form.ShowDialog(owner);
			}

			return result;
		}

		internal RulePackage GetRulePackage(QualityCheckType type)
		{
			// Returns the cached package without contacting the server.
			if (_CustomRules != null && _CustomRules.ContainsKey(type))
				return _CustomRules[type];

			using (new WaitCursor())
			{
				RulePackage customRules = null;

				// Created lazily; the reset methods set it back to null.
				if (_CustomRules == null)
					_CustomRules = new Dictionary<QualityCheckType, RulePackage>();

				switch (type)
				{
					case QualityCheckType.PreUpdate:
						customRules = IntelligenceAPI.GetLatestRulePackage("QUALITY.RULES.AUTO");
						break;
					
					case QualityCheckType.PostUpdate:
						customRules = IntelligenceAPI.GetLatestRulePackage("QUALITY.RULES.AUTOPOST");
						break;
					
					case QualityCheckType.Derivation:
						customRules = IntelligenceAPI.GetLatestRulePackage("DERIVATION.RULES");
						break;

					case QualityCheckType.Integration:
						customRules = IntelligenceAPI.GetLatestRulePackage("INTEGRATION.RULES");
						break;

					case QualityCheckType.MultiSource:
						customRules = IntelligenceAPI.GetLatestRulePackage("QUALITY.RULES.MULTISOURCE");
						break;

					case QualityCheckType.Alert:
						customRules = IntelligenceAPI.GetLatestRulePackage("ALERT.RULES");
						break;

					case QualityCheckType.Approve:
						customRules = IntelligenceAPI.GetLatestRulePackage("QUALITY.RULES.APPROVE");
						break;

					// Both property types use the same package, but each type has its own cache
					// entry, so the package is fetched once per type.
					case QualityCheckType.PreUpdateProperty:
					case QualityCheckType.PostUpdateProperty:
						customRules = IntelligenceAPI.GetLatestRulePackage("QUALITY.RULES.PROPERTY");
						break;
				}

				// Unmapped types such as Unspecified, or a null from the server, get an empty
				// package, so later calls do not ask the server again.
				if (customRules == null)
					customRules = new RulePackage();

				_CustomRules.Add(type, customRules);
			}
			return _CustomRules[type];
		}

		internal StandardChecks StandardChecks
		{
			// If the server returns null, the next read tries again.
			get
			{
				if (_StandardChecks != null)
					return _StandardChecks;

				using (new WaitCursor())
					_StandardChecks = API.GetAllStandardChecks();

				return _StandardChecks;
			}
		}
	}
}
