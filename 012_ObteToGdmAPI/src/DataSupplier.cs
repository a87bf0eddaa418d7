/*
 * Represents a supplier record that extends DataSupplierInfo with two collections, Contents and
 * Contacts, and converts to and from XML and JSON through BaseGlobals. Deserialising, cloning and
 * copying all pass through CopyFrom, which copies the inherited fields and then replaces both
 * collections, so every copy path follows the same rules. The lookup methods hand the search to
 * one of the two collections and return null when that collection is null. EnforceRelations pushes
 * a supplier id down to every contact and content once the collections are built or changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
    [Guid("FC7A4D19-80F1-4D14-90F8-3B0D22131ECE")]
    [ComDefaultInterface(typeof(_DataSupplier))]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable()]
    [DataContract()]
    [XmlType(Namespace = "java:com.lorvidex.datacontent")]
    public class DataSupplier : DataSupplierInfo, IEntity<DataSupplier>, ICloneable<DataSupplier>, ICopyable<DataSupplier>, _DataSupplier
    {
        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            // Deserialises into a temporary supplier and copies it in, so this instance stays the
            // one callers hold. Permission and IsSystem, which the XML does not carry, are kept.
            var permission = Permission;
            var isSystem = IsSystem;
            CopyFrom(BaseGlobals.ConvertFromXml<DataSupplier>(xml));
            Permission = permission;
            IsSystem = isSystem;
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            // Same pattern as FromXml: parse into a new supplier, then copy its state over this
            // one, keeping the Permission.
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<DataSupplier>(json));
            Permission = permission;
        }

        /// <summary>
        /// Hides the inherited Clone with new, so a call through a DataSupplier reference gives a
        /// DataSupplier with its collections, while a call through a DataSupplierInfo reference
        /// still reaches the base version.
        /// </summary>
        public new DataSupplier Clone()
        {
            DataSupplier clone = new DataSupplier();
            this.CopyTo(clone);
            return clone;
        }

        public virtual void CopyFrom(DataSupplier supplier)
        {
            base.CopyFrom(supplier);

            // When the source collection is null or has Count 0, this supplier gets a new empty
            // collection instead of null.
            _Contents = supplier.HasContents ? supplier.Contents.Clone() : new DataContents();
            _Contacts = supplier.HasContacts ? supplier.Contacts.Clone() : new DataContacts();
        }

        public virtual void CopyTo(DataSupplier supplier)
        {
            // Delegates to the target's CopyFrom, so an override of CopyFrom on the target's type
            // also decides what CopyTo and Clone copy.
            supplier.CopyFrom(this);
        }

        public override void ResetIds()
        {
            // Null-conditional because the Contents and Contacts setters accept null; child ids
            // are reset before the base fields.
            this._Contents?.ResetIds();
            this._Contacts?.ResetIds();
            base.ResetIds();
        }

        #region Search methods

        public DataContent FindContent(int id)
        {
            return FindContent(id, FindByMethod.Id);
        }

        public DataContent FindContent(string code)
        {
            return FindContent(code, FindByMethod.Code);
        }

        public DataContent FindContent(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Returns null without searching when Contents is null; excludeId, with its
            // int.MinValue default, and ignoreCase pass through unchanged.
            return this._Contents?.Find(expression, findBy, excludeId, ignoreCase);
        }

        public DataContentSet FindSet(int id)
        {
            return FindSet(id, FindByMethod.Id);
        }

        public DataContentSet FindSet(string code)
        {
            return FindSet(code, FindByMethod.Code);
        }

        /// <summary>
        /// Sets, files, licenses and dataset packages are all searched through Contents, not
        /// through a separate collection on the supplier.
        /// </summary>
        public DataContentSet FindSet(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this._Contents?.FindSet(expression, findBy, excludeId, ignoreCase);
        }

        public DataContentFile FindFile(int id)
        {
            return FindFile(id, FindByMethod.Id);
        }

        public DataContentFile FindFile(string code)
        {
            return FindFile(code, FindByMethod.Code);
        }

        public DataContentFile FindFile(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this._Contents?.FindFile(expression, findBy, excludeId, ignoreCase);
        }

        public DataLicense FindLicense(int id)
        {
            return FindLicense(id, FindByMethod.Id);
        }

        public DataLicense FindLicense(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this._Contents?.FindLicense(expression, findBy, excludeId, ignoreCase);
        }

        public DataContact FindContact(int id)
        {
            return FindContact(id, FindByMethod.Id);
        }

        public DataContact FindContact(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Searches Contacts rather than Contents, and returns null when Contacts is null.
            return this._Contacts?.Find(expression, findBy, excludeId, ignoreCase);
        }

        public DatasetPackage FindSetPackage(int id)
        {
            return FindSetPackage(id, FindByMethod.Id);
        }

        public DatasetPackage FindSetPackage(string code)
        {
            return FindSetPackage(code, FindByMethod.Code);
        }

        public DatasetPackage FindSetPackage(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this._Contents?.FindSetPackage(expression, findBy, excludeId, ignoreCase);
        }

        #endregion Search methods

        #region Property methods

        public bool HasSets()
        {
            // A null or empty Contents gives false without testing any content; otherwise the
            // result is Contents.Contains with the predicate.
            if (this.HasContents)
            {
                return this.Contents.Contains(p => p.HasSets);
            }
     
            return false;
        }

        public bool HasFiles()
        {
            if (this.HasContents)
            {
                return this.Contents.Contains(p => p.HasFiles);
            }

            return false;
        }

        public bool HasLicenses()
        {
            if (this.HasContents)
            {
                return this.Contents.Contains(p => p.HasLicenses);
            }

            return false;
        }

        public bool HasDatasetPackages()
        {
            if (this.HasContents)
            {
                // Unlike the three checks above, HasDatasetPackages is called as a method on each
                // content, not read as a property.
                return this.Contents.Contains(p => p.HasDatasetPackages());
            }

            return false;
        }
        #endregion 

        /// <summary>
        /// Both collections start empty rather than null, but the public setters can still store
        /// null, which is why the code uses HasContents, HasContacts and null-conditional access.
        /// </summary>
        private DataContents _Contents = new DataContents();
        private DataContacts _Contacts = new DataContacts();

        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElementAttribute(GdmElementFlags.EntitiesCollection)]
        public DataContents Contents
        {
            get => _Contents;
            set => _Contents = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElementAttribute(GdmElementFlags.EntitiesCollection)]
        public DataContacts Contacts
        {
            get => _Contacts;
            set => _Contacts = value;
        }

        /// <summary>
        /// False for both a null collection and one with Count 0.
        /// </summary>
        [XmlIgnore]
        public bool HasContents => _Contents != null && _Contents.Count > 0;

        [XmlIgnore]
        public bool HasContacts => _Contacts != null && _Contacts.Count > 0;

        public void EnforceRelations()
        {
            // Stamps children with whatever value Id holds at the moment of the call, so Id must
            // be assigned first.
            EnforceRelations(Id);
        }

        public void EnforceRelations(int supplierId)
        {
            // Contacts only receive SupplierId. Contents receive SupplierId and then run their own
            // EnforceRelations to carry the relation further down. A null Contacts is skipped,
            // while a null Contents ends the method.
            if (_Contacts != null)
            {
                foreach (DataContact contact in _Contacts)
                {
                    contact.SupplierId = supplierId;
                }
            }

            if (_Contents == null)
                return;

            foreach (DataContent content in _Contents)
            {
                content.SupplierId = supplierId;
                content.EnforceRelations();
            }
        }

        public DataSupplier()
        { }

        public DataSupplier(DataSupplierInfo supplier) : base()
        {
            // The argument is typed as DataSupplierInfo, so this class's CopyFrom overload, the
            // one that clones Contents and Contacts, is not applicable and is not the one called.
            this.CopyFrom(supplier);
        }

        /// <summary>
        /// Chains to the three-argument constructor with Details set to null.
        /// </summary>
        public DataSupplier(string code, string name) : this(code, name, null)
        { }

        public DataSupplier(string code, string name, string details)
            : this()
        {
            Code = code;
            Name = name;
            Details = details;
        }
    }
}
