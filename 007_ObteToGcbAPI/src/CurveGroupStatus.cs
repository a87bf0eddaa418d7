using System;
using System.Linq;
using System.Xml.Serialization;
using System.Data;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Collections.Generic;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API {
	/// <summary>Represents a collection of <c>CurveGroupStatus</c>.</summary>
	[Serializable]
	[ComVisible(false)]
	public class CurveGroupStatuses : Entities<CurveGroupStatuses, CurveGroupStatus> {
		/// <summary>Converts this collection into <c>DataTable</c>.</summary>
		public DataTable ToGroupStatusTable() {
			DataTable table = new DataTable();
			table.Columns.Add(new DataColumn("Group", typeof(string)));
			table.Columns.Add(new DataColumn("Total", typeof(int)));
			table.Columns.Add(new DataColumn("C:Success", typeof(int)));
			table.Columns.Add(new DataColumn("C:Waiting", typeof(int)));
			table.Columns.Add(new DataColumn("C:Warning", typeof(int)));
			table.Columns.Add(new DataColumn("C:Failed", typeof(int)));
			table.Columns.Add(new DataColumn("C:Holiday", typeof(int)));
			table.Columns.Add(new DataColumn("Q:Valid", typeof(int)));
			table.Columns.Add(new DataColumn("Q:Plausible", typeof(int)));
			table.Columns.Add(new DataColumn("Q:Failed", typeof(int)));
			table.Columns.Add(new DataColumn("Q:Unchecked", typeof(int)));

			// Groups with an empty uri and repeated uris (compared without case) are skipped, so
			// each group gives at most one row.
			foreach (GroupStatusInfo info in GetGroupStatusInfos()) {
				DataRow row = table.NewRow();
				row["Group"] = info.Uri;
				row["Total"] = info.Total;
				row["C:Success"] = info.CurveScore.Success;
				row["C:Waiting"] = info.CurveScore.Waiting;
				row["C:Warning"] = info.CurveScore.Warning;
				row["C:Failed"] = info.CurveScore.Failed;
				row["C:Holiday"] = info.CurveScore.Holiday;
				row["Q:Valid"] = info.QualityScore.Valid;
				row["Q:Plausible"] = info.QualityScore.Plausible;
				row["Q:Failed"] = info.QualityScore.Failed;
				row["Q:Unchecked"] = info.QualityScore.Unchecked;
				table.Rows.Add(row);
			}
			return table;
		}

		/// <summary>Converts this collection into curve <c>DataTable</c>.</summary>
		public DataTable ToCurveStatusTable() {
			DataTable table = new DataTable();
			table.Columns.Add(new DataColumn("Uri", typeof(string)));
			// These columns hold flag values, while GetInfo and CurveStatusInfo take and produce
			// the status types, so the values put into the rows must be of the flag types.
			table.Columns.Add(new DataColumn("CurveStatus", typeof(CurveStatusFlags)));
			table.Columns.Add(new DataColumn("QualityStatus", typeof(QualityStatusFlags)));
			table.Columns.Add(new DataColumn("Message", typeof(string)));

			foreach (CurveStatusInfo info in GetCurveStatusInfos()) {
				DataRow row = table.NewRow();
				row["Uri"] = info.Uri;
				row["CurveStatus"] = info.CurveStatus;
				row["QualityStatus"] = info.QualityStatus;
				row["Message"] = info.Message;
				table.Rows.Add(row);
			}
			return table;
		}

		/// <inheritdoc/>
		protected override int Compare(CurveGroupStatus x, CurveGroupStatus y) {
			switch (base.SortBy) {
				default:
					// Every sort mode orders by uri, ignoring case.
					return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
			}
		}

		/// <summary>Finds the group status that belongs to the specified group uri.</summary>
		public CurveGroupStatus Find(string name) {
			// As in the other collections, the find method is ignored and matching is by uri.
			return Find(name, FindByMethod.Key);
		}

		/// <summary>Finds an item by the specified expression from this collection.</summary>
		public override CurveGroupStatus Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) {
			return this.FirstOrDefault(p => (string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0));
		}

		/// <summary>Returns enumerable collection of <c>GroupStatusInfo</c>.</summary>
		public IEnumerable<GroupStatusInfo> GetGroupStatusInfos() {
			HashSet<string> hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			// The set fills as the query is enumerated, and each call makes a new set, so
			// duplicates are removed within each enumeration and not across calls.
			return (from cs in this where (!string.IsNullOrEmpty(cs.Uri) && hs.Add(cs.Uri)) select cs.GetInfo());
		}

		/// <summary>Returns enumerable collection of <c>CurveStatusInfo</c>.</summary>
		public IEnumerable<CurveStatusInfo> GetCurveStatusInfos() {
			HashSet<string> hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			// Only statuses with no group uri are read, so only top-level groups are used. A curve
			// uri that shows up in more than one group is listed once, using the first group in
			// the order enumerated.
			return (from cs in this where (string.IsNullOrEmpty(cs.GroupUri)) from info in cs.GetStatusInfos() where hs.Add(info.Uri) select info);
		}

		/// <summary>Initializes a new instance of <c>CurveGroupStatuses</c> with a default initial capacity.</summary>
		public CurveGroupStatuses() : base(50) {
		}

		/// <summary>Initializes a new instance of <c>CurveGroupStatuses</c> with the specified capacity.</summary>
		/// <param name="capacity">The number of elements the collection can initially hold.</param>
		public CurveGroupStatuses(int capacity) : base(capacity) {
		}

		/// <summary>Initializes a new instance of <c>CurveGroupStatuses</c> with the supplied <c>in</c> infos.</summary>
		/// <param name="infos">An enumerable set of <c>CurveGroupStatus</c> instances to initialize this collection.</param>
		public CurveGroupStatuses(System.Collections.Generic.IEnumerable<CurveGroupStatus> infos) : base(infos) {
		}
	}

	/// <summary>Represents an instance of curve group status.</summary>
	[Serializable, ComVisible(false), DataContract, XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
	public class CurveGroupStatus : IEntity<CurveGroupStatus>, IUri {
		CurveBuildStatuses _ContentStatuses;
		DateTime _OnDate;
		bool _FinaliserTriggered;
		string _GroupUri;
		string _Uri;
		object _Tag;

		/// <summary>Returns a xml representation of this instance.</summary>
		public virtual string ToXml() {
			return BaseGlobals.ConvertToXml<CurveGroupStatus>(this);
		}

		/// <summary>Sets the properties of this instance to properties of given xml.</summary>
		/// <param name="xml">The source xml of this instance.</param>
		public virtual void FromXml(string xml) {
			CopyFrom(BaseGlobals.ConvertFromXml<CurveGroupStatus>(xml));
		}

		/// <summary>Returns a json representation of this instance.</summary>
		public virtual string ToJson() {
			return BaseGlobals.ConvertToJson<CurveGroupStatus>(this);
		}

		/// <summary>Sets the properties of this instance to properties of given json.</summary>
		/// <param name="json">The source json of this instance.</param>
		public virtual void FromJson(string json) {
			CopyFrom(BaseGlobals.ConvertFromJson<CurveGroupStatus>(json));
		}

		public CurveGroupStatus Clone() {
			CurveGroupStatus info = new CurveGroupStatus();
			CopyTo(info);
			return info;
		}

		/// <summary>
		/// Tag is not copied. Content statuses are cloned through the backing field, so a source
		/// with none keeps null rather than getting an empty collection.
		/// </summary>
		public virtual void CopyFrom(CurveGroupStatus info) {
			_GroupUri = info.GroupUri;
			_Uri = info.Uri;
			_OnDate = info.OnDate;
			_FinaliserTriggered = info.FinaliserTriggered;
			_ContentStatuses = ((info._ContentStatuses == null) ? null : info._ContentStatuses.Clone());
		}

		public virtual void CopyTo(CurveGroupStatus info) {
			info.CopyFrom(this);
		}

		/// <summary>Gets or sets the group uri of this instance.</summary>
		[XmlElement("GroupId", IsNullable = true), DataMember(Name = "GroupId"), GdmElement(GdmElementFlags.IdentifierElement)]
		public string GroupUri {
			get { return _GroupUri; }
			set { _GroupUri = value; }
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
			// As with the build status, only the day is kept in the string form.
			get { return _OnDate.ToString("dd-MM-yyyy"); }
			set { OnDate = ObteTo.Gdm.Core.CoreGlobals.ParseDateTime(value); }
		}

		/// <summary>Gets or sets if finaliser is triggered for this instance.</summary>
		[XmlElement, DataMember, GdmElement(GdmElementFlags.IdentifierElement)]
		public bool FinaliserTriggered {
			get { return _FinaliserTriggered; }
			set { _FinaliserTriggered = value; }
		}

		/// <summary>Gets or sets the uniform resource identifier of the curve related with this instance.</summary>
		[XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.IdentifierElement)]
		public string Uri {
			get { return _Uri; }
			set { _Uri = value; }
		}

		/// <summary>Gets or sets content statuses of this instance if any otherwise <c>null</c>.</summary>
		[XmlElement("ContentStatus", IsNullable = true), DataMember(Name = "ContentStatus"), GdmElement(GdmElementFlags.ComplexElement)]
		public CurveBuildStatuses ContentStatuses {
			// Reading this creates an empty collection if there was none, so GetStatusInfos gives
			// this side effect on groups that had no content.
			get { return (_ContentStatuses ?? (_ContentStatuses = new CurveBuildStatuses())); }
			set { _ContentStatuses = value; }
		}

		/// <summary>Gets a value indicating if there is one or more content status.</summary>
		public bool HasContentStatuses {
			get { return ((_ContentStatuses != null) && (_ContentStatuses.Count > 0)); }
		}

		/// <summary>Gets or sets user data of this instance.</summary>
		[XmlIgnore]
		public object Tag {
			get { return _Tag; }
			set { _Tag = value; }
		}

		/// <summary>Converts this instance to a <c>GroupStatusInfo</c> instance.</summary>
		public GroupStatusInfo GetInfo() {
			return new GroupStatusInfo(this);
		}

		/// <summary>Returns enumerable collection of curve <c>StatusInfo</c>.</summary>
		public IEnumerable<CurveStatusInfo> GetStatusInfos() {
			// Content entries with no uri are left out.
			return (from cs in ContentStatuses where !string.IsNullOrEmpty(cs.Uri) select cs.GetInfo());
		}
	}
}
