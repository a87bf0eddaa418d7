/*
 * Declares the COM contract for a ShapeDefinition. It covers serialisation, copying, and identity
 * fields such as id, URI, category, name and description. It also holds build and run types, a
 * script name, a schedule string and CurveProperties.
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
	[Guid("7270EEB6-9FF3-423B-88E4-2583D8AEA8BC")]
	public interface _ShapeDefinition
	{
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		ShapeDefinition Clone();
		
		void CopyFrom(ShapeDefinition definition);

		void CopyTo(ShapeDefinition definition);

		int Id { get; set; }

		string Uri { get; set; }

		string Category { get; set; }

		string Name { get; set; }

		string Description { get; set; }

		ShapeBuildType BuildType { get; set; }

		ShapeRunType RunType { get; set; }

		string ScriptName { get; set; }

		string Schedule { get; set; }

		object Tag { get; set; }

		/// <summary>
		/// Properties is settable, while HasProperties beside it has only a getter.
		/// </summary>
		CurveProperties Properties { get; set; }

		bool HasProperties { get; }
	}
}
