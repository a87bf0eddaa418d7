/*
 * parse returns null for any string, so it never yields a RangeUri.
 */
using org.joda.time;

namespace com.lorvidex.calendar
{
	public class RangeHelper
    {
		public RangeHelper() {} 
		public static RangeUri parse( string p1 ) { return default;}
	}
}
