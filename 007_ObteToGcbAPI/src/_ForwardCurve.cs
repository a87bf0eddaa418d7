/*
 * Declares one forward curve record with text serialization, cloning and copying. It holds a
 * CurveTenors set, an Identities collection and a CurveProperties collection, each paired with a
 * get-only Has flag, plus name, profile, date and URI fields.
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
	[Guid("A747024D-6C3D-497F-9576-39BCBD3427BD")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _ForwardCurve
	{
		//Methods

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		ForwardCurve Clone();

		void CopyFrom(ForwardCurve curve);

		void CopyTo(ForwardCurve curve);

		// Properties

		string ExpiryCalendar { get; set; }

		CurveTenors Tenors { get; set; }

		bool HasTenors { get; }

		string Name { get; set; }

		string Profile { get; set; }

		/// <summary>
		/// OnDate and OnDateAsString are separate settable properties. The interface itself does
		/// not state how the two relate.
		/// </summary>
		DateTime OnDate { get; set; }

		string OnDateAsString { get; set; }

		string Uri { get; set; }

		Identities Identities { get; set; }

		bool HasIdentities { get; }

		CurveProperties Properties { get; set; }

		bool HasProperties { get; }

		object Tag { get; set; }

		bool TenorRelative { get; set; }
	}
}
