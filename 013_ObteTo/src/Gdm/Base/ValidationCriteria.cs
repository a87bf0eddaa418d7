/*
 * Holds validation criteria as two integers, a base type id and an option mask. BaseType and
 * OptionFlags are enum views that cast those same fields in both directions. As in SortColumn,
 * Clone, FromXml and FromJson all copy through CopyFrom, and Tag is not copied. IsEmpty compares
 * the serialized XML of this instance with that of a freshly built one rather than checking
 * fields, and Reset returns both integers to the state the parameterless constructor leaves.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gdm.Base
{
    [Serializable]
    [DataContract]
    [ComDefaultInterface(typeof(_ValidationCriteria))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("58359099-EEA3-4b20-8E97-2D89271E11AF")]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    public class ValidationCriteria : IEntity<ValidationCriteria>, IReadOnlyEntity<ValidationCriteria>, ICloneable<ValidationCriteria>, ICopyable<ValidationCriteria>, IReplicable, _ValidationCriteria
    {
        #region Instance Fields

        private Int32 _BaseTypeId;

        private Int32 _Options;

        private Object _Tag;

        #endregion

        #region Instance Methods

        #region Public Methods

        public virtual String ToXml()
        {
            return BaseGlobals.ConvertToXml<ValidationCriteria>(this);
        }

        public virtual void FromXml(String xml)
        {
            // Parses into a temporary instance and copies its two integers onto this one. Tag
            // keeps its old value.
            this.CopyFrom(BaseGlobals.ConvertFromXml<ValidationCriteria>(xml));
        }

        public virtual String ToJson()
        {
            return BaseGlobals.ConvertToJson<ValidationCriteria>(this);
        }

        public virtual void FromJson(String json)
        {
            this.CopyFrom(BaseGlobals.ConvertFromJson<ValidationCriteria>(json));
        }

        #endregion
        #region IEntity Members
        public ValidationCriteria Clone()
        {
            var instance = new ValidationCriteria();

            this.CopyTo(instance);

            return instance;
        }
        #endregion

        #region IEntity2 Members
        public virtual void CopyFrom(ValidationCriteria criteria)
        {
            // Only the two stored integers are copied. The enum views read these fields, so they
            // need no copying of their own.
            _BaseTypeId = criteria.BaseTypeId;
            _Options = criteria.Options;
        }

        public virtual void CopyTo(ValidationCriteria criteria)
        {
            criteria.CopyFrom(this);
        }

        #endregion

        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        [DataMember]
        public Int32 BaseTypeId
        {
            get { return _BaseTypeId; }
            set { _BaseTypeId = value; }
        }

        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        [DataMember]
        public Int32 Options
        {
            get { return _Options; }
            set { _Options = value; }
        }

        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        [XmlIgnore]
        public BaseType BaseType
        {
            // A plain cast. An id with no named BaseType member, such as 7, reads back as
            // (BaseType)7 instead of failing.
            get { return (BaseType)_BaseTypeId; }
            set { _BaseTypeId = (Int32)value; }
        }

        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        [XmlIgnore]
        public ValidationCriteriaOption OptionFlags
        {
            // Combined flags keep all their bits through the cast in both directions. The typed
            // view is XmlIgnore, so only the integer Options is marked for serialization.
            get { return (ValidationCriteriaOption)_Options; }
            set { _Options = (Int32)value; }
        }

        [XmlIgnore]
        public Object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        /// <summary>
        /// Determines whether the criteria is empty.
        /// </summary>
        /// <returns>true if the criteria is empty; otherwise, false.</returns>
        public Boolean IsEmpty()
        {
            // Serializes this instance and a new default one and compares the texts ignoring case.
            // Because the enum views and Tag carry XmlIgnore, the result depends on BaseTypeId and
            // Options matching their defaults. Each call serializes twice.
            return String.Compare(this.ToXml(), new ValidationCriteria().ToXml(), StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Resets the current criteria.
        /// </summary>
        public void Reset()
        {
            // Leaves the same two zero values a parameterless constructor gives. Tag is not
            // cleared.
            _BaseTypeId = 0;
            _Options = 0;
        }

        #endregion

        #region Constructors and Destructors

        public ValidationCriteria()
        {

        }

        public ValidationCriteria(BaseType baseType)
            : this()
        {
            // The enum is stored as its integer value, and Options stays zero.
            _BaseTypeId = (Int32)baseType;
        }

        public ValidationCriteria(ValidationCriteriaOption options)
            : this()
        {
            _Options = (Int32)options;
        }

        public ValidationCriteria(BaseType baseType, ValidationCriteriaOption options)
            : this()
        {
            // Both values are stored as integers, exactly as the single-argument constructors
            // store them.
            _BaseTypeId = (Int32)baseType;
            _Options = (Int32)options;
        }

        #endregion
    }
}
