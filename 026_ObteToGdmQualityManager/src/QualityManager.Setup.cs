using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Intelligence.API;

namespace ObteTo.Gdm.QualityManager
{
	partial class QualityManager
	{
		/// <summary>
		/// Resets the cached quality checks, standard checks and quality rules.
		/// </summary>
		public void ResetQualityTypes(QualityCheckType type)
		{
			// The type argument is ignored; every cache is cleared whatever type is passed.
			_DataQualities = null;
			_StandardChecks = null;
			_CustomRules = null;
		}

		/// <summary>
		/// Resets the quality manager to resets all reset-able manager and properties, 
		/// such as selected quality type, quality check, quality rules, and so on.
		/// </summary>
		public new void Reset()
		{
			// Clears the selections as well as the caches, then the base state.
			_SelCheckType = QualityCheckType.Unspecified;
			_SelDataQuality = null;
			_SelRule = null;
			_SelRuleCalibration = null;
			_StandardChecks = null;
			_CustomRules = null;
			_DataQualities = null;
			base.Reset();
		}
	}
}
