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
	/// <summary>
	/// COM-visible contract for a single tenor and value pair; the tenor is a string, not a date.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]  
	[CLSCompliant(false)]
	[Guid("26CBE0B5-BB3F-42B6-9688-59BB0A6E3E70")]
	public interface _StatisticsTenorValue
	{
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		StatisticsTenorValue Clone();
		
		void CopyFrom(StatisticsTenorValue item);

		void CopyTo(StatisticsTenorValue item);

		/// <summary>
        /// Gets or sets the tenor of the value
        /// </summary>
		string Tenor { get; set; }

        /// <summary>
        /// Gets or sets the value
        /// </summary>
        double Value { get; set; }

		/// <summary>
		/// Tag is an arbitrary caller object kept with the pair.
		/// </summary>
		object Tag { get; set; }
	}
}
