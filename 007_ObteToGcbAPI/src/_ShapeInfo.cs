/*
 * Declares the COM contract for a ShapeInfo. It covers serialisation, copying, a URI and shape
 * URI, an on-date held both as DateTime and as string, and version information.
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
	[Guid("81575D29-59A0-49C1-B567-B7EDDC6E2344")]
	public interface _ShapeInfo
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

		DateTime OnDate { get; set; }

		/// <summary>
		/// OnDateAsString is typed string alongside the DateTime OnDate, and HasVersion is
		/// read-only.
		/// </summary>
		string OnDateAsString { get; set; }

		VersionInformation Version { get; set; }

		bool HasVersion { get; }

		object Tag { get; set; }
	}
}
