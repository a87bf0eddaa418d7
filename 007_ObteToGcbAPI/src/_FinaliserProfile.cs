/*
 * Declares one finaliser profile record: XML and JSON round-tripping, cloning, copying to or from
 * another instance, and settable fields that include a ServiceItems collection and an Id.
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
	[Guid("C16DCB4C-6DB0-45BF-B44B-ECE15D7A3706")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _FinaliserProfile
	{
		//Methods

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		FinaliserProfile Clone();

		void CopyFrom(FinaliserProfile profile);

		void CopyTo(FinaliserProfile profile);

		// Properties

		string Name { get; set; }

		ServiceItems Services { get; set; }

		/// <summary>
		/// HasServices and DisplayName have only getters, so callers can read them but cannot
		/// assign them through this interface.
		/// </summary>
		bool HasServices { get; }

		object Tag { get; set; }

		string DisplayName { get; }

		bool IsSystem { get; set; }

		int Id { get; set; }

		string Code { get; set; }

		string Description { get; set; }

		string Uri { get; set; }
	}
}
