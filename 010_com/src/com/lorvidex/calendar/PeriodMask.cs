namespace com.lorvidex.calendar
{
	/// <summary>
	/// Mask that describes the parts of a period that are active
    /// </summary>
	public class PeriodMask
    {
		/// <summary>
		/// A mask marks which sub-periods of a period are active.
		/// </summary>
		public PeriodMask() {}
		public string toString() { return default;}
		public bool isDefault() { return true;}
		public bool[] getMask() { return default;}
		public string getPattern() { return default;}
		public PeriodMask setPattern( string p1 ) { return default;}
		/// <summary>
		/// This returns true for every index, including negative ones.
		/// </summary>
		public bool usePeriod( int p1 ) { return true;}
	}
}
