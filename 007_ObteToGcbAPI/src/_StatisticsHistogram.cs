/*
 * Declares the COM contract for a StatisticsHistogram. It covers serialisation, copying, tenors
 * and a get-only HasTenors flag.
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
	[Guid("A5D2DA6B-1FD3-4BA5-AC10-C2C3F5E5A1E6")]
	public interface _StatisticsHistogram
	{
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		StatisticsHistogram Clone();
		
		void CopyFrom(StatisticsHistogram statistics);

		void CopyTo(StatisticsHistogram statistics);

		/// <summary>Tenors and their values</summary>
		StatisticsTenorXYArrays Tenors { get; set; }

        /// <summary>Is there any tenors</summary>
        bool HasTenors { get; }

		/// <summary>
		/// Unlike the curve's tenor list, Tenors here is typed StatisticsTenorXYArrays, and Tag
		/// takes any object.
		/// </summary>
		object Tag { get; set; }
	}
}
