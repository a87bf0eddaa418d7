/*
 * Declares one forward contract record: text serialization, cloning and copying, string
 * descriptors such as commodity, supplier, period and product, an UpdateTime, a double Value and
 * an integer OrderNo.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;

namespace ObteTo.Gcb.API
{
	[Guid("D0B95136-40A0-4D80-9952-8F1780F50C63")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _ForwardContract
	{
		//Methods

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		ForwardContract Clone();

		void CopyFrom(ForwardContract contract);

		void CopyTo(ForwardContract contract);

		/// <summary>
		/// ToString is listed so that the override can also be reached through the interface type,
		/// for example by interop clients.
		/// </summary>
		string ToString();

		// Properties

		string Role { get; set; }

		string Source { get; set; }

		string Commodity { get; set; }

		string Supplier { get; set; }

		string MarketBasis { get; set; }

		string Period { get; set; }

		string Product { get; set; }

		string Profile { get; set; }

		DateTime UpdateTime { get; set; }

		string PriceType { get; set; }

		double Value { get; set; }

		int OrderNo { get; set; }

		object Tag { get; set; }

		string Category { get; set; }
	}
}
