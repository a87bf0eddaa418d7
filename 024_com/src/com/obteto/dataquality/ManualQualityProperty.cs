namespace com.obteto.dataquality
{
	/// <summary>
	/// Wrapper for PropertyItem used for manual quality property selection.
	/// </summary>
	public class ManualQualityProperty : com.obteto.types.type.PropertyItem
	{
		public ManualQualityProperty()
		{
		}
		public ManualQualityProperty(com.obteto.types.type.PropertyItem p1)
		{
		}
		/// <summary>
		/// Both clone overloads return null rather than a wrapped copy.
		/// </summary>
		public static ManualQualityProperty clone(com.obteto.types.type.PropertyItem p1)
		{
			return null;
		}
		public static ManualQualityProperty[] clone(com.obteto.types.type.PropertyItem[] p1)
		{
			return null;
		}
	}

}
