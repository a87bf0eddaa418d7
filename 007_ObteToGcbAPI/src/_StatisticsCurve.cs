/*
 * Declares the COM contract for a StatisticsCurve. It covers serialisation, copying, and a
 * StatisticsTenorValues list with a read-only HasTenors flag.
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
	[Guid("87A20556-0D54-4A2B-8BF4-DF9FB46F87A1")]
	public interface _StatisticsCurve
	{
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		StatisticsCurve Clone();
		
		void CopyFrom(StatisticsCurve statistics);

		void CopyTo(StatisticsCurve statistics);

		/// <summary>Tenors and their values</summary>
		StatisticsTenorValues Tenors { get; set; }

        /// <summary>Is there any tenors</summary>
        bool HasTenors { get; }

		/// <summary>
		/// Tag is typed object, so any value can be attached.
		/// </summary>
		object Tag { get; set; }
	}
}
