/*
 * Describes a calendar type built on TypeBase. It adds a numeric base type, an algorithm string
 * and a description, and reads and writes them through BaseGlobals XML and JSON conversion.
 * Loading reads into a temporary instance and then calls CopyFrom, which first copies the base
 * fields and then this class's fields. BaseType is an enum view over the stored BaseTypeId
 * integer. IsValid and Uri are computed from Code and Algorithm.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Xml;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    [Guid("989FB576-17BA-46C3-B0C1-4D7868D78ED0")]
    [DataContract]
    [Serializable]
    [XmlType(TypeName = "CalendarType", Namespace = "java:com.lorvidex.types.type")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_CalendarType))]
    public class CalendarType : TypeBase, IEntity<CalendarType>, ICalendarInfo, _CalendarType
    {
        #region VARIABLES

        private int _BaseTypeId;

        private string _Algorithm;

        private string _Description;

        #endregion

        #region METHODS

        #region INTERFACE IEntity

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Unlike AccessType.FromXml, this keeps no current values: every field that CopyFrom
        /// handles comes from the XML.
        /// </summary>
        public override void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<CalendarType>(xml));
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<CalendarType>(json));
        }

        public CalendarType Clone()
        {
            var dup = new CalendarType();
            CopyTo(dup);
            return dup;
        }

        /// <summary>
        /// The base fields are copied first, then the three fields declared here. A null argument
        /// throws a NullReferenceException.
        /// </summary>
        public virtual void CopyFrom(CalendarType type)
        {
            base.CopyFrom(type);
            _BaseTypeId = type.BaseTypeId;
            _Algorithm = type.Algorithm;
            _Description = type.Description;
        }

        public virtual void CopyTo(CalendarType type)
        {
            type.CopyFrom(this);
        }

        #endregion

        #endregion

        #region PROPERTIES

        [DataMember]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.ReadOnly)]
        public int BaseTypeId
        {
            get { return _BaseTypeId; }
            set { _BaseTypeId = value; }
        }

        /// <summary>
        /// Algorithm is serialized under the name Detail in both data-contract and XML output.
        /// </summary>
        [DataMember(Name = "Detail")]
        [XmlElement("Detail", IsNullable = true)]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.ReadOnly)]
        public string Algorithm
        {
            get { return _Algorithm; }
            set { _Algorithm = value; }
        }

        [DataMember]
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.ReadOnly)]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        [XmlIgnore]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.ReadOnly)]
        public CalendarBaseType BaseType
        {
            // The int-to-enum cast does not check its value, so a BaseTypeId with no matching
            // CalendarBaseType member is returned unchanged as an unnamed enum value.
            get { return (CalendarBaseType)_BaseTypeId; }
            set { _BaseTypeId = (int)value; }
        }

        [XmlIgnore]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.ReadOnly)]
        public override string Uri
        {
            get { return "calendartype://" + Code; }
            set { ; }
        }

        public bool IsValid
        {
            // Code and Algorithm must both be non-empty after Strings.Trim. A whitespace-only
            // algorithm makes the type invalid.
            get { return (!string.IsNullOrEmpty(Strings.Trim(Code)) && !string.IsNullOrEmpty(Strings.Trim(Algorithm))); }
        }

        #endregion

        #region CONSTRUCTORS

        public CalendarType() { }

        /// <summary>
        /// Description stays null here. Only the ICalendarInfo constructor fills it in.
        /// </summary>
        public CalendarType(string code, string name, string algorithm, CalendarBaseType baseType)
            : base(code, name)
        {
            _Algorithm = algorithm;
            _BaseTypeId = (int)baseType;
        }

        /// <summary>
        /// Copies Code, Name, Algorithm, BaseType and Description from info. IconId is not copied
        /// and keeps its default.
        /// </summary>
        public CalendarType(ICalendarInfo info)
            : this(info.Code, info.Name, info.Algorithm, info.BaseType)
        {
            _Description = info.Description;
        }

        #endregion

        #region INTERFACE ICalendarInfo

        #region PROPERTIES			

        /// <summary>
        /// Through _CalendarType, IconId reads and writes the IconId inherited from the base class.
        /// </summary>
        int _CalendarType.IconId
        {
            get { return IconId; }
            set { IconId = value; }
        }

        #endregion

        #endregion
    }
}
