namespace com.obteto.data.accessor.chronos
{
	/// <summary>
	/// Native accessor for Chronos.
	/// </summary>
	public class ChronosNativeAccessor
	{
		/// <summary>
		/// Holds no state; construction has no side effects.
		/// </summary>
		public ChronosNativeAccessor()
		{
		}
	}

}
