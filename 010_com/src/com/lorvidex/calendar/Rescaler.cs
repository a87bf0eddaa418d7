namespace com.lorvidex.calendar
{
	/// <summary>
	/// Class that acts as a converter to scale data up or down to range  
	/// </summary>
	public class Rescaler
    {
		public Rescaler() {}
		/// <summary>
		/// This returns null, not the input array, for any pair of ranges.
		/// </summary>
		public static double[] rescale( RangeUri p1 , RangeUri p2 , double[] p3 ) { return default;}
	}
}
