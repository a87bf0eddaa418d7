using System.CodeDom;

namespace com.lorvidex.calendar
{
	/// <summary >
	/// Generate ticker codes that identify a market: Platinum Jan 2012 ==&gt; XC.F1201
    /// </summary>
	public class CommodityTicker
    {
		/// <summary>
		/// The ticker comment gives the shape: Platinum Jan 2012 becomes XC.F1201.
		/// </summary>
		public CommodityTicker() {}
		public string toString() {return default;}
		/// <summary>
		/// This returns null, so setDelivery cannot start a chain.
		/// </summary>
		public CommodityTicker setDelivery( PeriodCode p1 ) { return default;}
		public CommodityTicker setTicker( string p1 ) { return default;}
		public CommodityTicker withCode( string p1 ) { return default;}
		public string getTicker() { return default;}
		public PeriodCode getDelivery() { return default;}
    }
}
