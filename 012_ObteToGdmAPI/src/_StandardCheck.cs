/*
 * Declares the COM-visible member set for a standard check definition. It has serialization, clone
 * and copy members, id, name, category and description fields, and a string collection of
 * properties with a read-only HasProperties query.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.ComponentModel;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	[Guid("115A60F9-D3D7-4280-8861-D14D8284F81C")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StandardCheck
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		StandardCheck Clone();
		void CopyFrom(StandardCheck check);
		void CopyTo(StandardCheck check);
		int Id { get; set; }
		string Name { get; set; }
		string Category { get; set; }
		string Description { get; set; }
		/// <summary>
		/// Unlike most records here, this one has no Uri member, so its collection interface has no
		/// GetUris.
		/// </summary>
		StringCollection Properties { get; set; }
		bool HasProperties { get; }
		object Tag { get; set; }
	}
}
