/*
 * Represents a matrix profile that adds a holiday calendar and an on-date range string to the
 * shared profile data. Every copy and load path funnels into CopyFrom: FromXml and FromJson
 * deserialize a new instance and copy it into this one, Clone copies into a new
 * default-constructed object, and CopyTo calls the target's CopyFrom.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace ObteTo.Gdm.API
{
	[Guid("1DDF6266-672E-4EEA-833D-5890D683BD83")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_MatrixInfo))]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    [DataContract]
    [Serializable()]
	public class MatrixInfo : ProfileBase, IEntity<MatrixInfo>, _MatrixInfo
	{
        /// <summary>
        /// Set only by the property setters and CopyFrom; no constructor assigns them, so they
        /// start null.
        /// </summary>
        string _HolidayCalendar;
        string _OnDateRange;

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this); ;
        }
        /// <summary>
        /// Replaces this object's contents in place rather than returning a new object, so existing
        /// references see the loaded data.
        /// </summary>
        public override void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<MatrixInfo>(xml));
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }
        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<MatrixInfo>(json));
        }

        #region IClonable
		public MatrixInfo Clone()
		{
            MatrixInfo matrix = new MatrixInfo();
			this.CopyTo(matrix);
			return matrix;
		}
        #endregion

        #region ICopyable
        /// <summary>
        /// Copies the base profile fields first, then the two matrix strings; a field added to this
        /// class must be copied here too, or Clone and loading will drop it.
        /// </summary>
        public virtual void CopyFrom(MatrixInfo matrix)
        {
            base.CopyFrom(matrix);
            _HolidayCalendar = matrix.HolidayCalendar;
            _OnDateRange = matrix.OnDateRange;
		}

		/// <summary>
		/// Goes through the target's CopyFrom, so an override on the target decides what is copied.
		/// </summary>
		public virtual void CopyTo(MatrixInfo matrix)
		{
            matrix.CopyFrom(this);
		}
        #endregion

        #region Properties
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.All)]
		public string HolidayCalendar { set { _HolidayCalendar = value; } get { return _HolidayCalendar; } }

		/// <summary>
		/// XML and data-contract output both use the name OndateRange, not the property name, so
		/// renaming the property leaves serialized documents unchanged.
		/// </summary>
		[XmlElement("OndateRange", IsNullable = true)]
		[DataMember(Name = "OndateRange")]
		[GdmElement(GdmElementFlags.All)]
		public string OnDateRange  { set { _OnDateRange = value; } get { return _OnDateRange; } }

        /// <summary>
        /// The same value for every instance, whatever its data.
        /// </summary>
        public override OriginKind Origin
        {
            get { return OriginKind.Matrix; }
        }
	    #endregion

		#region Constructors
		public MatrixInfo() : base() {}
        public MatrixInfo(
            string name,
            int typeId
            ) : base(name, typeId)
        {
        }
        public MatrixInfo(
            string name,
            int typeId,
            string currency,
            string provider
            ) : base(name, typeId, currency, provider)
        {
        }
        public MatrixInfo(
            string name,
            int typeId,
            string currency,
            string provider,
            string unit
            ) : base(name, typeId, currency, provider, unit)
        {
        }        
        #endregion
	}
}
