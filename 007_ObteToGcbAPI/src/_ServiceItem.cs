/*
 * Declares the COM contract for one ServiceItem: serialisation, copying, name, FinaliserType and
 * parameters.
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
	[Guid("D442BF02-C448-462E-8555-FC680D045E5B")]
	public interface _ServiceItem
	{
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		ServiceItem Clone();
		
		void CopyFrom(ServiceItem item);

		void CopyTo(ServiceItem item);

		string Name { get; set; }

		/// <summary>
		/// Parameters is typed FinaliserParameterInfos here, whereas ServiceInfo uses
		/// FinaliserParameters. Id has only a getter.
		/// </summary>
		FinaliserParameterInfos Parameters { get; set; }

		bool HasParameters { get; }

		object Tag { get; set; }

		int Id { get; }

		FinaliserType Type { get; set; }
	}
}
