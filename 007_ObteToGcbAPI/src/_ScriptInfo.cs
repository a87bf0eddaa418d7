/*
 * Declares the COM contract for a ScriptInfo record. It has the same descriptive members as the
 * Script contract, including version and URI, but has no Content or HasContent member.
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
	[Guid("EE845CB5-0F5A-4C6F-A11B-55A526C8A76D")]
	public interface _ScriptInfo
	{
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		ScriptInfo Clone();
		
		void CopyFrom(ScriptInfo script);

		void CopyTo(ScriptInfo script);

		int Id { get; set; }

		string Name { get; set; }

		string Category { get; set; }

		ScriptType Type { get; set; }

		ScriptLanguage Language { get; set; }

		string Description { get; set; }

		VersionInformation Version { get; set; }

		/// <summary>
		/// HasVersion is read-only, so callers can query it but only change it by way of Version.
		/// </summary>
		bool HasVersion { get; }

		string Uri { get; set; }

		object Tag { get; set; }
	}
}
