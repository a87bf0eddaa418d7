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
    /// Represents a collection of AuditPolicy classes.
    /// </summary>
    [Serializable]
    [Guid("F745B1B7-D4F3-444b-9A08-0DC4DDF6B472")]
    [ComDefaultInterface(typeof(_AuditPolicies))]
    [ClassInterface(ClassInterfaceType.None)]
    public class AuditPolicies : Entities<AuditPolicies, AuditPolicy>, _AuditPolicies
    {
        #region <Implemented _AuditPolicies Methods>
        /// <summary>
        /// See _AuditPolicies.GetEnumerator.
        /// </summary>
        System.Collections.IEnumerator _AuditPolicies.GetEnumerator()
        {
            return base.GetEnumerator();
        }
        /// <summary>
        /// See _AuditPolicies.ToArray.
        /// </summary>
        AuditPolicy[] _AuditPolicies.ToArray()
        {
            return base.ToArray();
        }
        /// <summary>
        /// See _AuditPolicies.FromArray.
        /// </summary>
        void _AuditPolicies.FromArray(ref AuditPolicy[] policies)
        {
            base.FromArray(policies);
        }
        /// <summary>
        /// See _AuditPolicies.Swap.
        /// </summary>
        bool _AuditPolicies.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }
        /// <summary>
        /// See _AuditPolicies.AddRange.
        /// </summary>
        void _AuditPolicies.AddRange(AuditPolicies policies)
        {
            base.AddRange(policies);
        }
        /// <summary>
        /// See _AuditPolicies.InsertRange.
        /// </summary>
        void _AuditPolicies.InsertRange(int index, AuditPolicies policies)
        {
            base.InsertRange(index, policies);
        }
        /// <summary>
        /// See _AuditPolicies.RemoveRange.
        /// </summary>
        void _AuditPolicies.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }
        /// <summary>
        /// See _AuditPolicies.GetUris.
        /// </summary>
        StringCollection _AuditPolicies.GetUris()
        {
            return new StringCollection(this.GetUris());
        }
        /// <summary>
        /// See _AuditPolicies.GetRange.
        /// </summary>
        AuditPolicies _AuditPolicies.GetRange(int index, int count)
        {
            return new AuditPolicies(base.GetRange(index, count));
        }
        /// <summary>
        /// See _AuditPolicies.GetIds.
        /// </summary>
        Int32Collection _AuditPolicies.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }
        /// <summary>
        /// See _AuditPolicies.Reverse.
        /// </summary>
        void _AuditPolicies.Reverse()
        {
            base.Reverse();
        }
        /// <summary>
        /// See _AuditPolicies.ReverseRange.
        /// </summary>
        void _AuditPolicies.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }
        /// <summary>
        /// See _AuditPolicies.Remove.
        /// </summary>
        void _AuditPolicies.Remove(AuditPolicy policy)
        {
            base.Remove(policy);
        }
        #endregion

        #region <Protected Override Methods>
        /// <summary>
        /// Comparison for sorting order based on SortBy property.
        /// </summary>
        /// <param name="x">AuditPolicy x to compare.</param>
        /// <param name="y">AuditPolicy y to compare.</param>
        /// <returns>The comparison result.</returns>
        protected override int Compare(AuditPolicy x, AuditPolicy y)
        {
            int result;
            // Only Id gets its own ordering here. Every other SortBy value sorts by Uri, ordinally
            // and ignoring case.
            switch (base.SortBy)
            {
                case SortByMethod.Id:
                    result = x.Id.CompareTo(y.Id);
                    break;
                default:
                    result = String.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                    break;
            }
            return result;
        }
        #endregion

        #region <Public Methods>
        /// <summary>
        /// Finds the AuditPolicy classes with whose Id properties matches with the specified expression.
        /// </summary>
        /// <param name="id">Id to look for.</param>
        /// <returns>The AuditPolicy that has a matching Id.</returns>
        public AuditPolicy Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        /// <summary>
        /// Finds the AuditPolicy classes with whose Uri property matches with the specified expression.
        /// </summary>
        /// <param name="uri">Uri to look for.</param>
        /// <returns>The AuditPolicy that has a matching Uri.</returns>
        public AuditPolicy Find(string uri)
        {
            return Find(uri, FindByMethod.Uri);
        }

        /// <summary>
        /// Finds the AuditPolicy classes with whose Id properties matches with the specified expression.
        /// </summary>
        /// <param name="expression">Object to search with.</param>
        /// <param name="findBy">Type of search.</param>
        /// <param name="excludeId">Id of the AuditPolicy to avoid match.</param>
        /// <param name="ignoreCase">True if string comparison should be case insensitive; False otherwise.</param>
        /// <returns>The AuditPolicy with whose Id has a matching criteria.</returns>
        public override AuditPolicy Find(object expression, Base.FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            AuditPolicy result;
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Convert.ToInt32 runs for each element and throws on an expression that isn't
                    // numeric, for example "abc". A null expression converts to zero, so it
                    // matches an unassigned Id.
                    result = this.FirstOrDefault(p => p.Id != excludeId && p.Id == Convert.ToInt32(expression));
                    break;
                case FindByMethod.Uri:
                    result = this.FirstOrDefault(p => p.Id != excludeId && String.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0);
                    break;
                default:
                    // Values that look numeric are searched as an Id, and anything else as a Uri.
                    // For example, "42" finds Id 42, while "42x" is looked up as a Uri. The
                    // recursive call always uses Id or Uri, so it cannot loop.
                    result = this.Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Uri, excludeId, ignoreCase);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Reset the Ids to zero.
        /// </summary>
        public virtual void ResetIds()
        {
            // Clears this collection's Ids and those of every contained policy and event, which
            // lets the set be saved again as new records.
            this.ForEach(p => p.ResetIds());
        }

        /// <summary>
        /// Gets the combined categories for all the added AuditPolicy classes.
        /// </summary>
        /// <returns>PolicyCategory enum.</returns>
        public PolicyCategory GetCategories()
        {
            // The category flags are derived from the URIs alone, so an empty collection yields
            // whatever BaseGlobals returns for no URIs.
            return BaseGlobals.GetPolicyCategories(this.Select(pl => pl.Uri));
        }
        #endregion

        #region <Public Properties>
        /// <summary>
        /// Gets the AuditPolicy for the specified uri.
        /// </summary>
        /// <param name="uri">The uri.</param>
        /// <returns>AuditPolicy.</returns>
        public AuditPolicy this[string uri] { get { return Find(uri); } }
        #endregion

        #region <Overloads>
        /// <summary>
        /// Removes the AuditPolicy class with specific Id if found in this collection.
        /// </summary>
        /// <param name="id">The Id to search with.</param>
        public void Remove(int id)
        {
            // If no policy has this Id, null is passed on to the base Remove.
            Remove(this.Find(id));
        }

        /// <summary>
        /// Removes the AuditPolicy class with specific Uri if found in this collection.
        /// </summary>
        /// <param name="uri">The Uri to search with.</param>
        public void Remove(string uri)
        {
            Remove(this.Find(uri));
        }

        /// <summary>
        /// Checks if the AuditPolicy class with specific Id exists in this collection.
        /// </summary>
        /// <param name="id">The Id to look for.</param>
        /// <returns>True if found, false otherwise.</returns>
        public bool Contains(int id)
        {
            return (this.Find(id) != null);
        }

        /// <summary>
        /// Checks if the AuditPolicy class with specific Uri exists in this collection.
        /// </summary>
        /// <param name="uri">The Uri to look for.</param>
        /// <returns>True if found, false otherwise.</returns>
        public bool Contains(string uri)
        {
            return (this.Find(uri) != null);
        }
        #endregion

        #region <Constructors>
        /// <summary>
        /// Initialize a new instance of AuditPolicies class.
        /// </summary>
        public AuditPolicies() : base(30) { }

        /// <summary>
        /// Initialize a new instance of AuditPolicies class.
        /// </summary>
        /// <param name="capacity">Initial capacity.</param>
        public AuditPolicies(int capacity) : base(capacity) { }

        /// <summary>
        /// Initialize a new instance of AuditPolicies class.
        /// </summary>
        public AuditPolicies(IEnumerable<AuditPolicy> policies) : base(policies) { }
        #endregion

    } // AuditPolicies

    /// <summary>
    /// Represents a Audit policy for a specific entity. 
    /// </summary>
    [Serializable, DataContract]
    [Guid("CF3619AD-03F3-47f1-A944-5A6C17612BBF")]
    [ComDefaultInterface(typeof(_AuditPolicy))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.audit")]
    public class AuditPolicy : IEntity<AuditPolicy>, IReadOnlyEntity<AuditPolicy>, IIdentifier, IId, IUri, _AuditPolicy
    {
        #region <Private Fields>
        private int _Id;
        private string _Uri;
        private bool _Enabled;
        /// <summary>
        /// Initialised so that a new policy always has a non-null, empty event list.
        /// </summary>
        private AuditEvents _Events = new AuditEvents();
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
            CopyFrom(BaseGlobals.ConvertFromXml<AuditPolicy>(xml));
        }

        /// <summary>
        /// Returns a Json string representation of this instance.
        /// </summary>
        /// <returns>The Json string.</returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<AuditPolicy>(this);
        }

        /// <summary>
        /// Loads this instance from the specified Json string.
        /// </summary>
        /// <param name="json">The Json string.</param>
        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<AuditPolicy>(json));
        }

        /// <summary>
        /// Returns a clone of this instance.
        /// </summary>
        /// <returns>An AuditPolicy.</returns>
        public AuditPolicy Clone()
        {
            AuditPolicy policy = new AuditPolicy();
            CopyTo(policy);
            return policy;
        }

        /// <summary>
        /// Copy the values of the specified instance into this instance.
        /// </summary>
        /// <param name="policy">The AuditPolicy to copy from.</param>
        public virtual void CopyFrom(AuditPolicy policy)
        {
            // Tag is not copied, so the target keeps its own Tag.
            _Id = policy.Id;
            _Uri = policy.Uri;
            _Enabled = policy.Enabled;
            // The events are deep-copied so the copy and the source never share one list. A null
            // source list becomes an empty list, so after a copy Events is never null.
            _Events = policy.Events != null ? policy.Events.Clone() : new AuditEvents();
        }

        /// <summary>
        /// Copy the values of this instance into the specified instance.
        /// </summary>
        /// <param name="policy">The AuditPolicy to copy into.</param>
        public virtual void CopyTo(AuditPolicy policy)
        {
            policy.CopyFrom(this);
        }

        /// <summary>
        /// Reset the Ids of this instance and its events to zero.
        /// </summary>
        public virtual void ResetIds()
        {
            _Id = 0;
            // The Events setter accepts null, so this check is needed before recursing into the
            // events.
            if (_Events != null)
            {
                _Events.ResetIds();
            }
        }
        #endregion

        #region <Public Properties>
        /// <summary>
        /// Gets or sets the Id of policy.
        /// </summary>
        [DataMember]
        [GdmElement(GdmElementFlags.DataElement)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Gets or sets the Uri of entity.
        /// </summary>
        [XmlElement(IsNullable = true), DataMember]
        [GdmElement(GdmElementFlags.DataElement)]
        public string Uri
        {
            get { return _Uri; }
            set { _Uri = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the policy is enabled.
        /// </summary>
        [DataMember]
        [GdmElement(GdmElementFlags.DataElement)]
        public bool Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }

        /// <summary>
        /// Gets or sets the audited events.
        /// </summary>
        [XmlElement(IsNullable = true), DataMember]
        [GdmElement(GdmElementFlags.IncludeDefault)]
        public AuditEvents Events
        {
            get { return _Events; }
            set { _Events = value; }
        }

        /// <summary>
        /// Checks if instance has events.
        /// </summary>
        [XmlIgnore]
        public bool HasEvents
        {
            // Null and empty both count as having no events.
            get { return _Events != null && _Events.Count > 0; }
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
        #endregion

        #region <Object Overrides>
        /// <summary>
        /// Converts the current instance into a string representation.
        /// </summary>
        /// <returns>A string representation of the current instance.</returns>
        public override string ToString()
        {
            return this.Uri;
        }

        /// <summary>
        /// Get the category this AuditPolicy instance.
        /// </summary>
        /// <param name="policy">AuditPolicy to deduce from.</param>
        /// <returns>A PolicyCategory.</returns>
        public static PolicyCategory GetCategory(AuditPolicy policy)
        {
            // Throws NullReferenceException when policy is null. This returns a PolicyCategory,
            // which is a different type from the AuditEventCategory returned by
            // AuditEvent.GetCategory.
            return BaseGlobals.GetPolicyCategory(policy.Uri);
        }
        #endregion

        #region <Public Methods>
        /// <summary>
        /// Returns the AuditEvent for its id.
        /// </summary>
        /// <param name="id">Unique Id.</param>
        /// <returns>The AuditEvent.</returns>
        public AuditEvent FindEvent(int id)
        {
            return FindEvent(id, FindByMethod.Id);
        }

        /// <summary>
        /// Returns the AuditEvent for its name.
        /// </summary>
        /// <param name="name">Unique name.</param>
        /// <returns>The AuditEvent.</returns>
        public AuditEvent FindEvent(string name)
        {
            return FindEvent(name, FindByMethod.Name);
        }

        /// <summary>
        /// Finds the AuditEvent classes with whose Id properties matches with the specified expression.
        /// </summary>
        /// <param name="expression">Object to search with.</param>
        /// <param name="findBy">Type of search.</param>
        /// <param name="excludeId">Id of the AuditEvent to avoid match.</param>
        /// <param name="ignoreCase">True if string comparison should be case insensitive; False otherwise.</param>
        /// <returns>The AuditEvent with whose Id has a matching criteria.</returns>
        public AuditEvent FindEvent(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // Returns null both when Events is null and when nothing matches, so callers cannot
            // tell the two cases apart.
            return this.Events?.Find(expression, findBy, excludeId, ignoreCase);
        }
        #endregion

        #region <Constructors>
        /// <summary>
        /// Initializes a new instance of AuditPolicy class.
        /// </summary>
        public AuditPolicy() : base() { }

        /// <summary>
        /// Initializes a new instance of AuditPolicy class.
        /// </summary>
        public AuditPolicy(string uri, bool enabled) : this()
        {
            _Uri = uri;
            _Enabled = enabled;
        }

        /// <summary>
        /// Initializes a new instance of AuditPolicy class.
        /// </summary>
        public AuditPolicy(string uri, AuditEvents events, bool enabled) : this(uri, enabled)
        {
            // A null argument keeps the empty list set by the field initialiser. A non-null list
            // is stored by reference, not copied, so later changes made through the caller's list
            // show up in this policy.
            if (events != null)
            {
                _Events = events;
            }
        }

        #endregion

    } // AuditPolicy
} // ObteTo.Gdm.API
