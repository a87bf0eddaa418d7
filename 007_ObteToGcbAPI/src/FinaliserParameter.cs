/*
 * Holds one named finaliser parameter with its description, type, default value and option string,
 * on top of what FinaliserParameterInfo already carries. The XML and JSON readers deserialize into
 * a temporary instance and then copy it onto this object, so callers holding a reference keep the
 * same object. Clone, CopyTo and CopyFrom all funnel through CopyFrom, which copies the base part
 * first and then the four local fields. Category classifies string parameters by the ending of
 * their inherited Name.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    [Guid("43AA2EDE-2C1D-48FD-8165-AFF500F67263")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_FinaliserParameter))]
    [XmlType(Namespace="java:com.lorvidex.curvebuilder.entity")]
    public class FinaliserParameter : FinaliserParameterInfo, IEntity<FinaliserParameter>, _FinaliserParameter
    {
        #region Methods

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            // Deserializes into a new object and copies its fields onto this one, so the identity
            // of this instance is kept.
            CopyFrom(BaseGlobals.ConvertFromXml<FinaliserParameter>(xml));
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<FinaliserParameter>(json));
        }

        public FinaliserParameter Clone()
        {
            // Always creates a plain FinaliserParameter, even when called on a subclass instance.
            var param = new FinaliserParameter();

            CopyTo(param);

            return param;
        }

        public virtual void CopyFrom(FinaliserParameter parameter)
        {
            // The base part (Name, Value and the rest of the info) is copied first; the four local
            // fields follow. The parameter must not be null.
            base.CopyFrom(parameter);

            Description = parameter.Description;
            DefaultValue = parameter.DefaultValue;
            Options = parameter.Options;
            Type = parameter.Type;
        }

        public virtual void CopyTo(FinaliserParameter parameter)
        {
            // Reverses the direction so that copying logic lives only in CopyFrom.
            parameter.CopyFrom(this);
        }

        #endregion

        #region Properties

        private string _Description;
        [XmlElement(IsNullable = true)]
        [System.Runtime.Serialization.DataMember]
        [GdmElement(GdmElementFlags.InsertUpdate)]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private ParameterType _Type;
        [XmlElement]
        [System.Runtime.Serialization.DataMember]
        [GdmElement(GdmElementFlags.InsertUpdate)]
        public ParameterType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private string _DefaultValue;
        [XmlElement(IsNullable = true)]
        [System.Runtime.Serialization.DataMember]
        [GdmElement(GdmElementFlags.InsertUpdate)]
        public string DefaultValue
        {
            get { return _DefaultValue; }
            set { _DefaultValue = value; }
        }

        private string _Options;
        [XmlElement(IsNullable = true)]
        [System.Runtime.Serialization.DataMember]
        [GdmElement(GdmElementFlags.InsertUpdate)]
        public string Options
        {
            get { return _Options; }
            set { _Options = value; }
        }

        [XmlIgnore]
        public ValueCategory Category
        {
            // Only parameters of ParameterType.String are classified; every other type yields
            // Unknown whatever its name.
            get { return Type == ParameterType.String ? GetCategory(Name) : ValueCategory.Unknown; }
        }

        /// <summary>
        /// Classifies by case-insensitive suffix of the name, e.g. "DbPassword" or "adminpass" give
        /// Password, "DateRange" gives Range, "HolidayCalendarCode" gives Calendar, "JobCronRule"
        /// gives CronRule. No two suffixes can match the same name, so the order of the checks does
        /// not change the result.
        /// </summary>
        public static ValueCategory GetCategory(string name)
        {
            // Null and any unmatched name (including an empty string) give Unknown.
            if (name == null)
            {
                return ValueCategory.Unknown;
            }

            if (name.EndsWith("Password", StringComparison.OrdinalIgnoreCase) ||
                name.EndsWith("Pass", StringComparison.OrdinalIgnoreCase))
            {
                return ValueCategory.Password;
            }

            // "RangeUri" needs its own check because such a name does not end with "Range".
            if (name.EndsWith("RangeUri", StringComparison.OrdinalIgnoreCase) ||
                name.EndsWith("Range", StringComparison.OrdinalIgnoreCase))
            {
                return ValueCategory.Range;
            }

            if (name.EndsWith("Calendar", StringComparison.OrdinalIgnoreCase) ||
                name.EndsWith("CalendarCode", StringComparison.OrdinalIgnoreCase))
            {
                return ValueCategory.Calendar;
            }

            if (name.EndsWith("CronExpression", StringComparison.OrdinalIgnoreCase) ||
                name.EndsWith("CronRule", StringComparison.OrdinalIgnoreCase))
            {
                return ValueCategory.CronRule;
            }

            return ValueCategory.Unknown;
        }

        #endregion

        #region Constructors

        public FinaliserParameter()
        {

        }

        /// <summary>
        /// Only Name and Value come from the item; Description, Type, DefaultValue and Options keep
        /// their defaults.
        /// </summary>
        public FinaliserParameter(IReadOnlyPropertyItem item)
            : this(new FinaliserParameterInfo { Name = item.Name, Value = item.Value })
        {

        }

        public FinaliserParameter(FinaliserParameterInfo parameter)
            : base(parameter)
        {

        }

        /// <summary>
        /// Copies the same four fields as CopyFrom, after the base constructor has copied the
        /// inherited part.
        /// </summary>
        public FinaliserParameter(FinaliserParameter parameter)
            : base(parameter)
        {
            Description = parameter.Description;
            Type = parameter.Type;
            DefaultValue = parameter.DefaultValue;
            Options = parameter.Options;
        }
        #endregion
    }
}
