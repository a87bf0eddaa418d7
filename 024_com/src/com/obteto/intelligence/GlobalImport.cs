namespace com.obteto.intelligence
{
	/// <summary>
	/// Imports used when importing functions or other code during GenIQ startup.
	/// </summary>
	public class GlobalImport : RuleImport
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public GlobalImport()
		{
		}
	}
}
