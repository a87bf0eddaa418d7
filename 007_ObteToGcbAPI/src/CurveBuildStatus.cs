using System;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API {
	/// <summary>Represents a collection of <c>CurveBuildStatus</c>.</summary>
	[Serializable]
	[ComVisible(false)]
	public class CurveBuildStatuses : Entities<CurveBuildStatuses, CurveBuildStatus> {
		/// <inheritdoc/>
		protected override int Compare(CurveBuildStatus x, CurveBuildStatus y) {
			// Any sort mode other than the secondary column orders by build status.
			switch (base.SortBy) {
				case SortByMethod.SecondaryColumn:
					return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
				default:
					return x.Status.CompareTo(y.Status);
			}
		}

		/// <summary>Finds the status that belongs to the specified uri.</summary>
		public CurveBuildStatus Find(string uri) {
			return Find(uri, FindByMethod.Uri);
		}

		/// <summary>Finds an item by the specified expression from this collection.</summary>
		public override CurveBuildStatus Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) {
			// The find method argument is ignored; matching is always by uri. A null expression
			// becomes an empty string, which does not equal a null uri under string.Compare, so a
			// null search does not find items with a null uri.
			return this.FirstOrDefault(p => (string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0));
		}

		/// <summary>Gets <c>CurveBuildStatus</c> instance which belongs to the specified uri. If there are multiple instances which belongs to the specified uri, the first match result is returned, otherwise <c>null</c> if not found.</summary>
		/// <param name="uri">The uri of referenced instance.</param>
		public CurveBuildStatus this[string uri] {
			// Returns the first match when several items share a uri, or null when none match.
			get { return Find(uri); }
		}

		/// <summary>
		/// Removes the item that belongs to the specified uri if found.
		/// </summary>
		/// <param name="uri">The uri of instance to remove.</param>
		public void Remove(string uri) {
			// Removes only the first item with this uri; the rest stay in the collection.
			Remove(Find(uri));
		}

		/// <summary>Searches for the specified uri within the collection.</summary>
		public bool Contains(string uri) {
			return (Find(uri) != null);
		}

		/// <summary>Initializes a new instance of <c>CurveBuildStatuses</c> with a default initial capacity.</summary>
		public CurveBuildStatuses() : base(50) {
		}

		/// <summary>Initializes a new instance of <c>CurveBuildStatuses</c> with the specified capacity.</summary>
		/// <param name="capacity">The number of elements the collection can initially hold.</param>
		public CurveBuildStatuses(int capacity) : base(capacity) {
		}

		/// <summary>Initializes a new instance of <c>CurveBuildStatuses</c> with the supplied <c>in</c> infos.</summary>
		/// <param name="infos">An enumerable set of <c>CurveBuildStatus</c> instances to initialize this collection.</param>
		public CurveBuildStatuses(System.Collections.Generic.IEnumerable<CurveBuildStatus> infos) : base(infos) {
		}
	}

	/// <summary>Represents an instance of curve build status.</summary>
	[Serializable, ComVisible(false), DataContract, XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
	public class CurveBuildStatus : IEntity<CurveBuildStatus> {
		DateTime _OnDate;
		string _Message;
		string _ModifiedBy;
		CurveStatus _Status;
		QualityStatus _QualityStatus;
		CurveInputStatuses _CurveInputs;
		LogEntries _LogEntries;
		bool _IsLocked;
		bool _IsApproved;
		string _Uri;
		object _Tag;

		/// <summary>Returns a xml representation of this instance.</summary>
		public virtual string ToXml() {
			return BaseGlobals.ConvertToXml<CurveBuildStatus>(this);
		}

		/// <summary>Sets the properties of this instance to properties of given xml.</summary>
		/// <param name="xml">The source xml of this instance.</param>
		public virtual void FromXml(string xml) {
			// Values are copied into this instance rather than replacing it, the same as the other
			// FromXml and FromJson methods.
			CopyFrom(BaseGlobals.ConvertFromXml<CurveBuildStatus>(xml));
		}

		/// <summary>Returns a json representation of this instance.</summary>
		public virtual string ToJson() {
			return BaseGlobals.ConvertToJson<CurveBuildStatus>(this);
		}

		/// <summary>Sets the properties of this instance to properties of given json.</summary>
		/// <param name="json">The source json of this instance.</param>
		public virtual void FromJson(string json) {
			CopyFrom(BaseGlobals.ConvertFromJson<CurveBuildStatus>(json));
		}

		public CurveBuildStatus Clone() {
			CurveBuildStatus info = new CurveBuildStatus();
			CopyTo(info);
			return info;
		}

		/// <summary>
		/// Tag is not copied, so a clone starts with no user data. Input statuses and log entries
		/// are deep cloned, and the backing fields are read so the lazy getters on the source do
		/// not create empty collections.
		/// </summary>
		public virtual void CopyFrom(CurveBuildStatus info) {
			_OnDate = info.OnDate;
			_Message = info.Message;
			_ModifiedBy = info.ModifiedBy;
			_Status = info.Status;
			_QualityStatus = info.QualityStatus;
			_IsLocked = info.IsLocked;
			_IsApproved = info.IsApproved;
			_Uri = info.Uri;
			_CurveInputs = ((info._CurveInputs == null) ? null : info._CurveInputs.Clone());
			_LogEntries = ((info._LogEntries == null) ? null : info._LogEntries.Clone());
		}

		public virtual void CopyTo(CurveBuildStatus info) {
			info.CopyFrom(this);
		}

		/// <summary>Gets or sets date of this instance.</summary>
		[XmlIgnore, GdmElement(GdmElementFlags.IdentifierElement)]
		public DateTime OnDate {
			get { return _OnDate; }
			set { _OnDate = value; }
		}

		/// <summary>Gets or sets date of this instance as string.</summary>
		[XmlElement("Ondate", IsNullable = true), DataMember(Name = "Ondate"), GdmElement(GdmElementFlags.IdentifierElement)]
		public string OnDateAsString {
			// Only the day survives this round trip; the time of day is dropped. For example, 3
			// March 2024 at 14:30 is written as "03-03-2024" and read back as midnight.
			get { return _OnDate.ToString("dd-MM-yyyy"); }
			set { OnDate = ObteTo.Gdm.Core.CoreGlobals.ParseDateTime(value); }
		}

		/// <summary>Gets or sets the status messge of this instance.</summary>
		[XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.IdentifierElement)]
		public string Message {
			get { return _Message; }
			set { _Message = value; }
		}

		/// <summary>Gets or sets the last operator id of this instance.</summary>
		[XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.IdentifierElement)]
		public string ModifiedBy {
			get { return _ModifiedBy; }
			set { _ModifiedBy = value; }
		}

		/// <summary>Gets or sets the curve status of this instance.</summary>
		[XmlElement, DataMember, GdmElement(GdmElementFlags.IdentifierElement)]
		public CurveStatus Status {
			get { return _Status; }
			set { _Status = value; }
		}

		/// <summary>Gets or sets the quality status of this instance.</summary>
		[XmlElement, DataMember, GdmElement(GdmElementFlags.IdentifierElement)]
		public QualityStatus QualityStatus {
			get { return _QualityStatus; }
			set { _QualityStatus = value; }
		}

		/// <summary>Gets or sets the <c>true</c> if this curve is locked, otherwise <c>false</c>.</summary>
		[XmlElement, DataMember, GdmElement(GdmElementFlags.IdentifierElement)]
		public bool IsLocked {
			get { return _IsLocked; }
			set { _IsLocked = value; }
		}

		/// <summary>Gets or sets the <c>true</c> if this curve is approved, otherwise <c>false</c>.</summary>
		[XmlElement, DataMember, GdmElement(GdmElementFlags.IdentifierElement)]
		public bool IsApproved {
			get { return _IsApproved; }
			set { _IsApproved = value; }
		}

		/// <summary>Gets or sets the uniform resource identifier of the curve related with this instance.</summary>
		[XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.IdentifierElement)]
		public string Uri {
			get { return _Uri; }
			set { _Uri = value; }
		}

		/// <summary>Gets or sets input statuses of this instance if any otherwise <c>null</c>.</summary>
		[XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.ComplexElement)]
		public CurveInputStatuses CurveInputs {
			// Never returns null: reading the property creates and keeps an empty collection, so
			// this always returns something even after the setter is given null. Use
			// HasCurveInputs to test for content without creating one.
			get { return (_CurveInputs ?? (_CurveInputs = new CurveInputStatuses())); }
			set { _CurveInputs = value; }
		}

		/// <summary>Gets a value indicating if there is one or more curve input status.</summary>
		public bool HasCurveInputs {
			get { return ((_CurveInputs != null) && (_CurveInputs.Count > 0)); }
		}

		/// <summary>Gets or sets log entries of this instance if any otherwise <c>null</c>.</summary>
		[XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.ComplexElement)]
		public LogEntries LogEntries {
			// Like CurveInputs, reading this creates an empty collection on demand, so
			// HasLogEntries is the way to check without allocating.
			get { return (_LogEntries ?? (_LogEntries = new LogEntries())); }
			set { _LogEntries = value; }
		}

		/// <summary>Gets a value indicating if there is one or more log entry.</summary>
		public bool HasLogEntries {
			get { return ((_LogEntries != null) && (_LogEntries.Count > 0)); }
		}

		/// <summary>Gets or sets user data of this instance.</summary>
		[XmlIgnore]
		public object Tag {
			get { return _Tag; }
			set { _Tag = value; }
		}

		/// <summary>Converts this instance to a <c>CurveStatusInfo</c> instance.</summary>
		public CurveStatusInfo GetInfo() {
			return new CurveStatusInfo(this);
		}
	}
}
