namespace java.util
{
	#region AbstractMap

	/// <summary>
	/// Wrapper class for java.util.AbstractMap
	/// </summary>
	public abstract class AbstractMap : Map
    {
		#region Constructors

		/// <summary>
		/// Empty base; map behaviour lives only in the subclasses' own stubs.
		/// </summary>
		protected AbstractMap() { }

		#endregion Constructors
	}
	#endregion AbstractMap
}
