/*
 * Declares the COM contract for one ServiceInfo. It covers serialisation, copying, and its name,
 * description, FinaliserType and FinaliserParameters.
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
	[Guid("2A364F2F-7D7F-4AA1-8EA9-BF0DB1989647")]
	public interface _ServiceInfo
	{
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		ServiceInfo Clone();
		
		void CopyFrom(ServiceInfo info);

		void CopyTo(ServiceInfo info);

		string Name { get; set; }

		FinaliserParameters Parameters { get; set; }

		bool HasParameters { get; }

		object Tag { get; set; }

		/// <summary>
		/// Id has only a getter here, so COM clients can read it but not assign it through this
		/// interface.
		/// </summary>
		int Id { get; }

		string Description { get; set; }

		FinaliserType Type { get; set; }
	}
}
