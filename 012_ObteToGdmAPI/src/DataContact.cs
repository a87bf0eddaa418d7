/*
 * Holds one contact's fields for COM clients and for XML and data-contract serialization, and
 * converts the contact to and from XML or JSON through BaseGlobals. FromXml and FromJson parse
 * into a temporary DataContact and pour its values into this one through CopyFrom. Clone and
 * CopyTo also go through CopyFrom, so CopyFrom alone decides which fields move between instances.
 * FullName is worked out from the two name fields on each read rather than stored.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [Serializable]
    [Guid("2F36DBA0-F7A4-4D74-BF9D-DF58C6529893")]
    [ComDefaultInterface(typeof(_DataContact))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.datacontent")]
    [DataContract]
    public class DataContact : IEntity<DataContact>, IId, _DataContact
    {
        #region Private Property Declarations

        private int _Id;

        private string _FirstName;

        private string _LastName;

        private string _Email;

        private string _Company;

        private string _Department;

        private string _Telephone;

        private string _Mobile;

        private string _JobFunction;

        private string _Details;

        private int _SupplierId;

        /// <summary>
        /// _Tag is the only field CopyFrom does not copy, so Clone, FromXml and FromJson leave a
        /// Tag as it was; it is also left out of XML and data-contract output.
        /// </summary>
        private object _Tag;

        #endregion

        #region COM Stuff

        [GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
        [DataMember()]
        public int Id { get => _Id; set => _Id = value; }

        [GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
        [XmlElement(IsNullable = true)]
        [DataMember()]
        public string FirstName { get => _FirstName; set => _FirstName = value; }

        [GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
        [XmlElement(IsNullable = true)]
        [DataMember()]
        public string LastName { get => _LastName; set => _LastName = value; }

        [GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
        [XmlElement(IsNullable = true)]
        [DataMember()]
        public string Company { get => _Company; set => _Company = value; }

        [GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
        [XmlElement(IsNullable = true)]
        [DataMember()]
        public string Department { get => _Department; set => _Department = value; }

        [GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
        [XmlElement(IsNullable = true)]
        [DataMember()]
        public string Email { get => _Email; set => _Email = value; }

        /// <summary>
        /// Written as TelephoneDirect in both XML and data-contract output, so renaming the
        /// property leaves the wire format unchanged; Details is handled the same way and is
        /// written as Detail.
        /// </summary>
        [DataMember(Name = "TelephoneDirect")]
        [GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
        [XmlElement(ElementName = "TelephoneDirect", IsNullable = true)]
        public string Telephone { get => _Telephone; set => _Telephone = value; }

        [GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
        [XmlElement(IsNullable = true)]
        [DataMember()]
        public string Mobile { get => _Mobile; set => _Mobile = value; }

        [GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
        [XmlElement(IsNullable = true)]
        [DataMember()]
        public string JobFunction { get => _JobFunction; set => _JobFunction = value; }

        [GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
        [XmlElement("Detail", IsNullable = true)]
        [DataMember(Name = "Detail")]
        public string Details { get => _Details; set => _Details = value; }

        [GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
        [DataMember()]
        public int SupplierId { get => _SupplierId; set => _SupplierId = value; }

        /// <summary>
        /// Has no setter and no DataMember, so it is never read back in. Each access joins
        /// _FirstName, Strings.Space(1) and _LastName and passes the result to Strings.Trim; string
        /// concatenation turns a null name into an empty one.
        /// </summary>
        [GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
        [XmlIgnore()]
        public string FullName => Strings.Trim(_FirstName + Strings.Space(1) + _LastName);

        [XmlIgnore()]
        public object Tag { get => _Tag; set => _Tag = value; }

        #endregion

        #region Constructors

        public DataContact()
        {
            _Id = 0;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so _Id is 0 before the names are set.
        /// </summary>
        public DataContact(string firstName, string lastName) : this()
        {
            _FirstName = firstName;
            _LastName = lastName;
        }

        #endregion

        #region ICloneable<DataContact> Members

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<DataContact>(this);
        }

        /// <summary>
        /// Copies the parsed values over this instance instead of replacing it, so existing
        /// references to this object see the loaded data.
        /// </summary>
        public virtual void FromXml(string xml)
        {
            this.CopyFrom(BaseGlobals.ConvertFromXml<DataContact>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<DataContact>(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<DataContact>(json));
        }

        /// <summary>
        /// Goes through CopyTo and therefore CopyFrom, so a field appears in clones only if
        /// CopyFrom assigns it.
        /// </summary>
        public DataContact Clone()
        {
            var newDataContact = new DataContact();
            this.CopyTo(newDataContact);
            return newDataContact;
        }

        /// <summary>
        /// Reads the source's properties without a null check, so a null contact throws
        /// NullReferenceException.
        /// </summary>
        public virtual void CopyFrom(DataContact contact)
        {
            _Id = contact.Id;
            _FirstName = contact.FirstName;
            _LastName = contact.LastName;
            _Company = contact.Company;
            _Department = contact.Department;
            _Email = contact.Email;
            _Telephone = contact.Telephone;
            _Mobile = contact.Mobile;
            _JobFunction = contact.JobFunction;
            _Details = contact.Details;
            _SupplierId = contact.SupplierId;
        }

        /// <summary>
        /// Reverses the direction by having the target pull from this instance, so a subclass that
        /// overrides the virtual CopyFrom controls the copy.
        /// </summary>
        public virtual void CopyTo(DataContact contact)
        {
            contact.CopyFrom(this);
        }

        #endregion
    }
}
