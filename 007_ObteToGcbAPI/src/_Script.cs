/*
 * Declares the COM contract for one Script. It covers serialisation, Clone, CopyFrom and CopyTo,
 * and descriptive fields such as id, name, category, type, language, URI and version. It also
 * carries the script Content.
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
	[Guid("F6CADB5F-3A20-4266-960F-2F834CD64EB0")]
	public interface _Script
	{
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		Script Clone();
		
		void CopyFrom(Script script);

		void CopyTo(Script script);

		int Id { get; set; }

		string Name { get; set; }

		string Category { get; set; }

		ScriptType Type { get; set; }

		ScriptLanguage Language { get; set; }

		string Description { get; set; }

		string Content { get; set; }

		/// <summary>
		/// HasContent and HasVersion have no setter, so callers set Content or Version and can only
		/// read these flags.
		/// </summary>
		bool HasContent { get; }

		VersionInformation Version { get; set; }

		bool HasVersion { get; }

		string Uri { get; set; }

		object Tag { get; set; }
	}
}
