/*
 * Declares one global variable record: XML and JSON round-tripping, cloning, copying to or from
 * another instance, and a string Name, a string Value and an object Tag.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;

namespace ObteTo.Gcb.API
{
	[Guid("E0543AA9-5EB1-4A70-89EC-1225FBDADFA3")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _GlobalVariable
	{
		//Methods

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		GlobalVariable Clone();

		void CopyFrom(GlobalVariable variable);

		void CopyTo(GlobalVariable variable);

		// Properties

		string Name { get; set; }

		string Value { get; set; }

		object Tag { get; set; }
	}
}
