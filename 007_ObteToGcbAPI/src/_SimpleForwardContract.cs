/*
 * Declares the COM contract for a SimpleForwardContract. It covers serialisation, copying, and
 * descriptive strings such as role, source, status, profile, price type, period and data source.
 * It also holds the numeric value, its change and an update time.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.InteropServices;
using System.Web.Services;
using ObteTo;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;

namespace ObteTo.Gcb.API
{
	[EditorBrowsable(EditorBrowsableState.Never)]  
	[CLSCompliant(false)]
	[Guid("50F0AA65-D94D-4408-A65A-E63F14061033")]
	public interface _SimpleForwardContract
	{
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		SimpleForwardContract Clone();
		
		void CopyFrom(SimpleForwardContract contract);

		void CopyTo(SimpleForwardContract contract);

		string Role { get; set; }

		string Source { get; set; }

		string Status { get; set; }

		string StatusInformation { get; set; }

		string Profile { get; set; }

		string PriceType { get; set; }

		string Period { get; set; }

		string DataSource { get; set; }

		/// <summary>
		/// FairValueCompliance is typed int, while Value and Change are double.
		/// </summary>
		int FairValueCompliance { get; set; }

		double Value { get; set; }

		double Change { get; set; }

		DateTime UpdateTime { get; set; }

		object Tag { get; set; }
	}
}
