using System;
using System.Data;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API {
	/// <summary>Represents an instance of forward curve.</summary>
	[Serializable]
	[ComDefaultInterface(typeof(_ForwardCurve))]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("96AFA66A-A79D-4479-9D7C-2ABFAD78D295")]
	[DataContract, XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
	public class ForwardCurve : CurveData, IEntity<ForwardCurve>, IDataView, _ForwardCurve {
		string _ExpiryCalendar;
		CurveTenors _Tenors;

		/// <summary>Returns the a <c>DataTable</c> representing tenors.</summary>
		public DataTable ToDataTable() {
			// With no tenors set, an empty table with no columns is returned rather than null, so
			// callers can bind it without a null check.
			return ((_Tenors == null) ? (new DataTable()) : _Tenors.ToDataTable());
		}

		/// <summary>Returns the a <c>DataSet</c> representing tenors.</summary>
		public DataSet ToDataSet() {
			return ToDataTable().AsDataSet();
		}

		/// <summary>Returns a xml representation of this instance.</summary>
		public override string ToXml() {
			return BaseGlobals.ConvertToXml<ForwardCurve>(this);
		}

		/// <summary>Sets the properties of this instance to properties of given xml.</summary>
		/// <param name="xml">The source xml of this instance.</param>
		public override void FromXml(string xml) {
			// The xml is read into a new instance whose values are then copied in, so this object
			// keeps its identity and any reference held to it stays valid.
			CopyFrom(BaseGlobals.ConvertFromXml<ForwardCurve>(xml));
		}

		/// <summary>Returns a json representation of this instance.</summary>
		public override string ToJson() {
			return BaseGlobals.ConvertToJson<ForwardCurve>(this);
		}

		/// <summary>Sets the properties of this instance to properties of given json.</summary>
		/// <param name="json">The source json of this instance.</param>
		public override void FromJson(string json) {
			CopyFrom(BaseGlobals.ConvertFromJson<ForwardCurve>(json));
		}

		public ForwardCurve Clone() {
			ForwardCurve info = new ForwardCurve();
			CopyTo(info);
			return info;
		}

		/// <summary>
		/// Tenors are cloned rather than shared, so later edits to the source curve's tenors do not
		/// show up in this copy.
		/// </summary>
		public virtual void CopyFrom(ForwardCurve curve) {
			base.CopyFrom(curve);

			_ExpiryCalendar = curve.ExpiryCalendar;
			_Tenors = (curve.Tenors == null) ? null : curve.Tenors.Clone();
		}

		public override void CopyTo(CurveData data) {
			// A forward curve target receives all values; any other curve receives the base values.
			ForwardCurve curve = data as ForwardCurve;
			if (curve != null) {
				curve.CopyFrom(this);
			} else {
				data.CopyFrom(this);
			}
		}

		public virtual void CopyTo(ForwardCurve curve) {
			curve.CopyFrom(this);
		}

		/// <summary>Gets or sets the expiry calendar name of this curve.</summary>
		[XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.IdentifierElement)]
		public string ExpiryCalendar {
			get { return _ExpiryCalendar; }
			set { _ExpiryCalendar = value; }
		}

		/// <summary>Gets or sets tenors of this instance if any otherwise <code>null</code>.</summary>
		[XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.ComplexElement)]
		public CurveTenors Tenors {
			get { return _Tenors; }
			set { _Tenors = value; }
		}

		/// <summary>Gets a value indicating if this instance has any tenors.</summary>
		public bool HasTenors {
			// An empty tenor collection counts the same as none.
			get { return ((_Tenors != null) && (_Tenors.Count > 0)); }
		}
	}
}
