using System.Runtime;


#pragma warning disable 1591

namespace com.obteto.intelligence
{
	/// <java-name>
	/// com/obteto/intelligence/RulePackageType
	/// </java-name>
	public enum RulePackageType
	{
		/// <java-name>
		/// CurveConstruction
		/// </java-name>
		CurveConstruction = 0,
		/// <java-name>
		/// CurvePreConstruction
		/// </java-name>
		CurvePreConstruction = 1,
		/// <java-name>
		/// CurvePostConstruction
		/// </java-name>
		CurvePostConstruction = 2,
		/// <java-name>
		/// CurveValidation
		/// </java-name>
		CurveValidation = 3,
		/// <java-name>
		/// CurveAnalysis
		/// </java-name>
		CurveAnalysis = 4,
		/// <java-name>
		/// TimeSeriesValidation
		/// </java-name>
		TimeSeriesValidation = 5,
		/// <java-name>
		/// ManualActions
		/// </java-name>
		ManualActions = 6,
		/// <java-name>
		/// System
		/// </java-name>
		System = 7,
	}
}
#pragma warning restore 1591
