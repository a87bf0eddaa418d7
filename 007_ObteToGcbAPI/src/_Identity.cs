/*
 * Declares one identity record with XML and JSON round-tripping, cloning, copying to or from
 * another instance, and settable Code, Type and Tag fields.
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
	[Guid("16C8D35D-42C8-4BBC-8004-B3D4E2F98AF6")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Identity
	{
		//Methods

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		Identity Clone();

		void CopyFrom(Identity identity);

		void CopyTo(Identity identity);

		// Properties

		string Code { get; set; }

		string Type { get; set; }

		object Tag { get; set; }
	}
}
