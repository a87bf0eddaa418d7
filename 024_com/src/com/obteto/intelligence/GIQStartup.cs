namespace com.obteto.intelligence
{
	/// <summary>
	/// Run the com.obteto.intelligence.GIQStartup before FactInit End.
	/// </summary>
	public class GIQStartup
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public GIQStartup()
		{
		}

		/// <summary>
		/// init method.
		/// </summary>
		public virtual void init()
		{
		}
	}
}
