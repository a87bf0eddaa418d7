using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Represents a collection of AuditInfo classes.
    /// </summary>
    [Serializable]
    [Guid("1A1B2487-8A70-4f0a-B8B2-B02F5EF550AD")]
    [ComDefaultInterface(typeof(_AuditInfos))]
    [ClassInterface(ClassInterfaceType.None)]
    public class AuditInfos : Entities<AuditInfos, AuditInfo>, _AuditInfos
    {
        #region <Implemented _AuditInfos Methods>
        /// <summary>
        /// See _AuditInfos.GetEnumerator.
        /// </summary>
        System.Collections.IEnumerator _AuditInfos.GetEnumerator()
        {
            return base.GetEnumerator();
        }
        /// <summary>
        /// See _AuditInfos.ToArray.
        /// </summary>
        AuditInfo[] _AuditInfos.ToArray()
        {
            return base.ToArray();
        }
        /// <summary>
        /// See _AuditInfos.FromArray.
        /// </summary>
        void _AuditInfos.FromArray(ref AuditInfo[] infos)
        {
            base.FromArray(infos);
        }
        /// <summary>
        /// See _AuditInfos.Swap.
        /// </summary>
        bool _AuditInfos.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }
        /// <summary>
        /// See _AuditInfos.AddRange.
        /// </summary>
        void _AuditInfos.AddRange(AuditInfos infos)
        {
            base.AddRange(infos);
        }
        /// <summary>
        /// See _AuditInfos.InsertRange.
        /// </summary>
        void _AuditInfos.InsertRange(int index, AuditInfos infos)
        {
            base.InsertRange(index, infos);
        }
        /// <summary>
        /// See _AuditInfos.RemoveRange.
        /// </summary>
        void _AuditInfos.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }
        /// <summary>
        /// See _AuditInfos.GetUris.
        /// </summary>
        StringCollection _AuditInfos.GetUris()
        {
            // Wraps the URIs in a StringCollection so COM clients get a concrete collection type.
            return new StringCollection(this.GetUris());
        }
        /// <summary>
        /// See _AuditInfos.GetRange.
        /// </summary>
        AuditInfos _AuditInfos.GetRange(int index, int count)
        {
            // Wraps the range in a new AuditInfos so COM callers get the collection type rather
            // than a generic list.
            return new AuditInfos(base.GetRange(index, count));
        }
        /// <summary>
        /// See _AuditInfos.GetIds.
        /// </summary>
        Int32Collection _AuditInfos.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }
        /// <summary>
        /// See _AuditInfos.Reverse.
        /// </summary>
        void _AuditInfos.Reverse()
        {
            base.Reverse();
        }
        /// <summary>
        /// See _AuditInfos.ReverseRange.
        /// </summary>
        void _AuditInfos.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }
        /// <summary>
        /// See _AuditInfos.Remove.
        /// </summary>
        void _AuditInfos.Remove(AuditInfo audit)
        {
            base.Remove(audit);
        }
        #endregion

        #region <Protected Override Methods>
        /// <summary>
        /// Comparison for sorting order based on SortBy property.
        /// </summary>
        /// <param name="x">AuditInfo x to compare.</param>
        /// <param name="y">AuditInfo y to compare.</param>
        /// <returns>The comparison result.</returns>
        protected override int Compare(AuditInfo x, AuditInfo y)
        {
            int result;
            // SortBy values without a case here, including Id, fall back to chronological order by
            // LoggedOn. String keys compare ordinally and case-insensitively, so a null string
            // sorts before any non-null string.
            switch (SortBy)
            {
                case SortByMethod.Event:
                    result = String.Compare(x.Action, y.Action, StringComparison.OrdinalIgnoreCase);
                    break;
                case SortByMethod.Client:
                    result = String.Compare(x.ClientName, y.ClientName, StringComparison.OrdinalIgnoreCase);
                    break;
                case SortByMethod.Resource:
                    result = String.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                    break;
                case SortByMethod.User:
                    result = String.Compare(x.User, y.User, StringComparison.OrdinalIgnoreCase);
                    break;
                default:
                    // LoggedOn returns the serializable form of the stored time, so two records
                    // compare on the same representation that was written out.
                    result = x.LoggedOn.CompareTo(y.LoggedOn);
                    break;
            }
            return result;
        }
        #endregion

        #region <Public Methods>
        /// <summary>
        /// Finds the AuditInfo class whose Uri property matches with the specified expression.
        /// </summary>
        /// <param name="uri">String value to search with.</param>
        /// <returns>The AuditInfo which has a matching Uri.</returns>
        public AuditInfo Find(string uri)
        {
            // The lookup is case-insensitive because the ignoreCase parameter defaults to true.
            return Find(uri, FindByMethod.Uri);
        }

        /// <summary>
        /// Finds the AuditInfo class whose properties match with the specified expression.
        /// </summary>
        /// <param name="expression">Object to search with.</param>
        /// <param name="findBy">Type of search.</param>
        /// <param name="excludeId">Id of the AuditInfo to avoid match.</param>
        /// <param name="ignoreCase">True if string comparison should be case insensitive; False otherwise.</param>
        /// <returns>The AuditInfo which has a matching criteria.</returns>
        public override AuditInfo Find(object expression, Base.FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            AuditInfo result;
            switch (findBy)
            {
                case FindByMethod.Event:
                    // Only the first match is returned, in the collection's current order. Sorting
                    // first changes which record is found when several share the same value.
                    // excludeId is accepted but not used in any branch.
                    result = this.FirstOrDefault(p => String.Compare(p.Action, Convert.ToString(expression), ignoreCase) == 0);
                    break;
                case FindByMethod.User:
                    result = this.FirstOrDefault(p => String.Compare(p.User, Convert.ToString(expression), ignoreCase) == 0);
                    break;
                default:
                    // Every findBy value other than Event and User searches by Uri, including Id.
                    // A null expression converts to an empty string, which matches only an empty
                    // Uri, since String.Compare orders null before the empty string.
                    result = this.FirstOrDefault(p => String.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0);
                    break;
            }
            return result;
        }
        #endregion

        #region <Public Properties>
        /// <summary>
        /// Gets the AuditInfo for the specified uri.
        /// </summary>
        /// <param name="uri">The uri.</param>
        /// <returns>AuditInfo.</returns>
        public AuditInfo this[string uri] { get { return Find(uri); } }
        #endregion

        #region <Overloads>
        /// <summary>
        /// Removes the AuditInfo class with specific Uri if found in this collection.
        /// </summary>
        /// <param name="uri">The Uri to search with.</param>
        public void Remove(string uri)
        {
            // If no record has this Uri, null is passed on to the base Remove.
            Remove(this.Find(uri));
        }

        /// <summary>
        /// Checks if the AuditInfo class with specific Uri exists in this collection.
        /// </summary>
        /// <param name="uri">The Uri to look for.</param>
        /// <returns>True if found, false otherwise.</returns>
        public bool Contains(string uri)
        {
            // Matches case-insensitively, so "A" and "a" are treated as the same Uri.
            return (this.Find(uri) != null);
        }
        #endregion

        /// <summary>
        /// Initialize a new instance of AuditInfos class.
        /// </summary>
        public AuditInfos() : base(100) {}

        /// <summary>
        /// Initialize a new instance of AuditInfos class.
        /// </summary>
        /// <param name="capacity">Initial capacity.</param>
        public AuditInfos(int capacity) : base(capacity) { }

        /// <summary>
        /// Initialize a new instance of AuditInfos class.
        /// </summary>
        public AuditInfos(IEnumerable<AuditInfo> infos) : base(infos) { }

    } // AuditInfos

    /// <summary>
    /// Represents an audit record within the system.
    /// </summary>
    [Serializable, DataContract]
    [Guid("BED8327C-2B97-46aa-973B-4AFFBE465A44")]
    [ComDefaultInterface(typeof(_AuditInfo))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.audit")]
    public class AuditInfo : IEntity<AuditInfo>, IReadOnlyEntity<AuditInfo>, IIdentifier, IId, IUri, _AuditInfo
    {
        #region <Private Fields>
        private int _Id;
        private string _Action;
        private string _Host;
        private string _Details;
        private DateTime _LoggedOn;
        private string _Uri;
        private string _User;
        private string _ClientName;
        private object _Tag;
        #endregion

        #region <Utility Methods>
        /// <summary>
        /// Returns a Xml string representation of this instance.
        /// </summary>
        /// <returns>The Xml string.</returns>
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Loads this instance from the specified Xml string.
        /// </summary>
        /// <param name="xml">The Xml string.</param>
        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<AuditInfo>(xml));
        }

        /// <summary>
        /// Returns a Json string representation of this instance.
        /// </summary>
        /// <returns>The Json string.</returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<AuditInfo>(this);
        }

        /// <summary>
        /// Loads this instance from the specified Json string.
        /// </summary>
        /// <param name="json">The Json string.</param>
        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<AuditInfo>(json));
        }

        /// <summary>
        /// Returns a clone of this instance.
        /// </summary>
        /// <returns>An AuditInfo.</returns>
        public AuditInfo Clone()
        {
            AuditInfo audit = new AuditInfo();
            CopyTo(audit);
            return audit;
        }

        /// <summary>
        /// Copy the values of the specified instance into this instance.
        /// </summary>
        /// <param name="audit">The AuditInfo to copy from.</param>
        public virtual void CopyFrom(AuditInfo audit)
        {
            // Tag is not copied, so a clone starts with the target's existing Tag.
            _Id = audit.Id;
            _Action = audit.Action;
            _Host = audit.Host;
            _Details = audit.Details;
            _LoggedOn = audit.LoggedOn;
            _Uri = audit.Uri;
            _User = audit.User;
            _ClientName = audit.ClientName;
        }

        /// <summary>
        /// Copy the values of this instance into the specified instance.
        /// </summary>
        /// <param name="audit">The AuditInfo to copy into.</param>
        public virtual void CopyTo(AuditInfo audit)
        {
            audit.CopyFrom(this);
        }
        #endregion

        #region <Public Properties>
        /// <summary>
        /// Gets or sets the Id of the audit record.
        /// </summary>
        [DataMember]
        [GdmElement(GdmElementFlags.DataElement)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Gets or sets the Event name triggered.
        /// </summary>
        [XmlElement(IsNullable = true), DataMember]
        [GdmElement(GdmElementFlags.DataElement)]
        public string Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        /// <summary>
        /// Gets or sets the HostName of logon.
        /// </summary>
        [XmlElement(IsNullable = true), DataMember]
        [GdmElement(GdmElementFlags.DataElement)]
        public string Host
        {
            get { return _Host; }
            set { _Host = value; }
        }

        /// <summary>
        /// Gets or sets the Event details.
        /// </summary>
        [XmlElement(IsNullable = true), DataMember]
        [GdmElement(GdmElementFlags.IncludeDetaileadXml)]
        public string Details
        {
            get { return _Details; }
            set { _Details = value; }
        }

        /// <summary>
        /// Gets or sets the event time.
        /// </summary>
        [XmlElement(IsNullable = false), DataMember]
        [GdmElement(GdmElementFlags.DataElement)]
        public DateTime LoggedOn
        {
            // The value is normalised on every read, so callers always see the serializable form
            // no matter how it was stored.
            get { return CoreGlobals.GetSerializableDateTime(_LoggedOn); }
            // Stored as local time. A UTC value assigned here comes back converted through the
            // local form, not as the raw input.
            set { _LoggedOn = CoreGlobals.GetLocalDateTime(value); }
        }

        /// <summary>
        /// Gets or sets the Uri of the audited resource.
        /// </summary>
        [XmlElement(IsNullable = true), DataMember]
        [GdmElement(GdmElementFlags.DataElement)]
        public string Uri
        {
            get { return _Uri; }
            set { _Uri = value; }
        }

        /// <summary>
        /// Gets or sets the User who triggered the event.
        /// </summary>
        [XmlElement(IsNullable = true), DataMember]
        [GdmElement(GdmElementFlags.DataElement)]
        public string User
        {
            get { return _User; }
            set { _User = value; }
        }

        /// <summary>
        /// Gets or sets the application type.
        /// </summary>
        [XmlElement(ElementName = "ApplicationType", IsNullable = true)]
        [DataMember(Name = "ApplicationType")]
        [GdmElement(GdmElementFlags.DataElement)]
        public string ClientName
        {
            get { return _ClientName; }
            set { _ClientName = value; }
        }
        #endregion

        #region <Object Overrides>
        /// <summary>
        /// Converts the current instance into a string representation.
        /// </summary>
        /// <returns>A string representation of the current instance.</returns>
        public override string ToString()
        {
            // Returns null when Uri is unset.
            return this.Uri;
        }

        /// <summary>
        /// Gets or sets the Tag.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        /// <summary>
        /// Initialize a new instance of AuditInfo class.
        /// </summary>
        public AuditInfo()
            : base()
        { }
        #endregion

    } // AuditInfo
} // ObteTo.Gdm.API
