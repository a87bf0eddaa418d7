/*
 * Exposes one Unit to COM callers: XML and JSON round trips, Clone, CopyFrom and CopyTo against
 * another Unit, settable scalar fields and flags, and a read-only Permission checked through
 * HasPermission.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Xml.Serialization;


using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;


namespace ObteTo.Gdm.API
{
    [Guid("79135855-BAE2-464D-B244-C75184E1A824")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _Unit 
	{
		string ToXml();
		void FromXml(string xml);

		string ToJson();
		void FromJson(string json);

		Unit Clone();

		void CopyFrom(Unit unit);
		void CopyTo(Unit unit);

		int Id { get; set; }
		string Code { get; set; }
		string Name { get; set; }
		bool IsBase { get; set; }
		bool IsTimeBased { get; set; }
		bool IsMetric { get; set; }
		double Factor { get; set; }
		double TimeFactor { get; set; }
		int DimensionId { get; set; }
		int ParentId { get; set; }
		bool IsSystem { get; set; }

		/// <summary>
		/// Dimension and DimensionId are separate settable members. This contract does not say
		/// whether setting one updates the other, so check the implementation before setting only
		/// one.
		/// </summary>
		UnitDimension Dimension { get; set; }

		string AttributesText { get; }

		Permission Permission { get; }
		string PermissionText { get; }
		string Uri { get; set; }

		string DisplayName { get; }

		object Tag { get; set; }

		bool HasPermission(Permission permission);
	}
}
