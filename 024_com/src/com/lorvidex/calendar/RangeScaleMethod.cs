/*
 * Serializable scale method identified by one of thirteen contiguous ids, from UNKNOWN_ID 0 to
 * NONE_ID 12. The constructors and setMethod keep nothing, so getMethod returns 1, BEGINNING_ID,
 * for every instance, even one built with new RangeScaleMethod(6).
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;

namespace com.lorvidex.calendar
{
	/// <summary>
	/// This class defines methods used to project (scale up) or summarise (scale down) data.
	/// </summary>
	public class RangeScaleMethod : java.io.Serializable
    {
		public const int UNKNOWN_ID = 0 ;
		public const int BEGINNING_ID = 1 ;
		public const int END_ID = 2 ;
		public const int HIGH_ID = 3 ;
		public const int LOW_ID = 4 ;
		public const int SUMMED_ID = 5 ;
		public const int AVERAGED_ID = 6 ;
		public const int MULTIPLY_ID = 7 ;
		public const int NON_MISSING_AMOUNT_ID = 8 ;
		public const int MISSING_AMOUNT_ID = 9 ;
		public const int AND_ID = 10 ;
		public const int OR_ID = 11 ;
		public const int NONE_ID = 12 ;

		public RangeScaleMethod( string p1 ) {}
		public RangeScaleMethod( int p1 ) {}
		public RangeScaleMethod() {}
		public string toString() { return default;}
		public int getMethod() { return 1;}
		public void setMethod( string p1 ) {}
		public string getCode() { return default;}
		/// <summary>
		/// ScaleUp returns 1.0 for any array, with or without the bool flag. Each ScaleDown
		/// overload, whether for a string, double, Date or Boolean, returns null rather than an
		/// array.
		/// </summary>
		public double ScaleUp( double[] p1 , bool p2 ) { return 1d;}
		public double ScaleUp( double[] p1 ) { return 1d;}
		public string[] ScaleDown( string p1 , int p2 ) { return default;}
		public double[] ScaleDown( double p1 , int p2 ) { return default;}
		public java.util.Date[] ScaleDown( java.util.Date p1 , int p2 ) { return default;}
		public java.lang.Boolean[] ScaleDown( java.lang.Boolean p1 , int p2 ) { return default;}
	}
}
