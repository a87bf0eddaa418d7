/*
 * Declares the COM contract for a shape record. It holds a URI, a shape URI, a ContractDataSeries,
 * a process log and version information. Its Clone, CopyFrom and CopyTo members are typed to
 * ShapeInfo.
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
	[Guid("C7857DB9-6227-47DE-99F2-4A624AA79529")]
	public interface _Shape
	{
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		ShapeInfo Clone();
		
		void CopyFrom(ShapeInfo shape);

		void CopyTo(ShapeInfo shape);

		string Uri { get; set; }

		string ShapeUri { get; set; }

		/// <summary>
		/// Gets or sets the series of the forward curve
		/// </summary>
		ContractDataSeries Series { get; set; }

		/// <summary>
		/// HasSeries, HasProcessLog and HasVersion are get-only, so they can only be changed by way
		/// of the matching settable members.
		/// </summary>
		bool HasSeries { get; }

		/// <summary>
		/// Gets or sets the process log 
		/// </summary>
		string ProcessLog { get; set; }

		bool HasProcessLog { get; }

		VersionInformation Version { get; set; }

		bool HasVersion { get; }

		object Tag { get; set; }
	}
}
