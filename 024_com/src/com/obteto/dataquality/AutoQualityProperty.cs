namespace com.obteto.dataquality
{
	/// <summary>
	/// Wrapper for PropertyItem used for auto quality property selection.
	/// </summary>
	public class AutoQualityProperty : com.obteto.types.type.PropertyItem
	{
		public AutoQualityProperty()
		{
		}
		public AutoQualityProperty(com.obteto.types.type.PropertyItem p1)
		{
		}
		/// <summary>
		/// Both clone overloads return null rather than a wrapped copy.
		/// </summary>
		public static AutoQualityProperty clone(com.obteto.types.type.PropertyItem p1)
		{
			return null;
		}
		public static AutoQualityProperty[] clone(com.obteto.types.type.PropertyItem[] p1)
		{
			return null;
		}
	}

}
