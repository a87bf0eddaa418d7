/*
 * Declares the COM-visible contract for a quality check search criteria object. It has
 * serialization, clone and copy members, and settable filters for names, type, status,
 * suspect-count bounds, date bounds, modification details, a free-text expression, custom property
 * criteria and sort columns. It also declares read-only Has* queries and an IsEmpty test that
 * report which parts are set, and several Reset methods that clear state.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.ComponentModel;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// The Guid pins this interface's COM identity, so it has to stay unchanged while COM clients
	/// depend on it.
	/// </summary>
	[Guid("995C8056-57E5-42EB-99B8-D493AE93F6C3")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _QualityCheckSearchCriteria
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		QualityCheckSearchCriteria Clone();
		void CopyFrom(QualityCheckSearchCriteria criteria);
		void CopyTo(QualityCheckSearchCriteria criteria);
		string Dataset { get; set; }
		string QualityName { get; set; }
		string TestName { get; set; }
		string Property { get; set; }
		string AllocatedTo { get; set; }
		int QualityTypeAsInt { get; set; }
		QualityCheckType QualityType { get; set; }
		int StatusAsInt { get; set; }
		QualityCheckStatus Status { get; set; }
		/// <summary>
		/// Suspect counts and new-suspect counts are each declared as a separate Start and End
		/// member, and the interface sets no rule linking them.
		/// </summary>
		int StartSuspectCount { get; set; }
		int EndSuspectCount { get; set; }
		int StartNewSuspectCount { get; set; }
		int EndNewSuspectCount { get; set; }
		DateTime StartIndex { get; set; }
		DateTime EndIndex { get; set; }
		string Expression { get; set; }
		string ModifiedRange { get; set; }
		DateTime ModifiedFrom { get; set; }
		DateTime ModifiedTo { get; set; }
		string ModifiedBy { get; set; }
		bool Custom { get; set; }
		/// <summary>
		/// Custom, CustomCriteria and HasCustomCriteria are three independent members here, with
		/// only the last one read-only.
		/// </summary>
		PropertyItems CustomCriteria { get; set; }
		SortColumns SortOrder { get; set; }
		bool StrictMatch { get; set; }
		object Tag { get; set; }
		bool HasExpression { get; }
		bool HasCustomCriteria { get; }
		bool HasSortOrder { get; }
		/// <summary>
		/// IsEmpty is a method, while the other state checks are read-only properties.
		/// </summary>
		bool IsEmpty();
		/// <summary>
		/// Three separate reset entry points are declared, so the range and the sort order can each
		/// be reset without calling the full Reset.
		/// </summary>
		void Reset();
		void ResetRange();
		void ResetSortOrder();
	}
}
