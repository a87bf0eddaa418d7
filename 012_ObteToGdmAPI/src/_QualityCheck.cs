/*
 * Declares the COM-visible member set for a quality check record. It covers XML and JSON
 * round-tripping, cloning and copying between instances, and settable fields for the record's
 * identity, type, status, user names, time windows and suspect counts, along with its attached
 * data suspects. The Guid attribute fixes the interface identity that COM clients bind to, and
 * EditorBrowsable hides the interface from IntelliSense listings.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.ComponentModel;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Member order sets the slot layout that early-bound COM clients compile against, so inserting
	/// or reordering members here breaks those clients.
	/// </summary>
	[Guid("5A30E4D5-8D9E-4AC7-93C0-0E03BA54291E")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _QualityCheck
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		QualityCheck Clone();
		void CopyFrom(QualityCheck check);
		void CopyTo(QualityCheck check);
		int Id { get; set; }
		/// <summary>
		/// The int-typed and enum-typed accessors are declared side by side, and the interface
		/// itself does not tie the two together.
		/// </summary>
		int QualityTypeAsInt { get; set; }
		QualityCheckType QualityType { get; set; }
		int StatusAsInt { get; set; }
		QualityCheckStatus Status { get; set; }
		bool RejectUpdate { get; set; }
		string TestNames { get; set; }
		string SearchDescription { get; set; }
		string ProcessLog { get; set; }
		string Property { get; set; }
		string RejectReason { get; set; }
		string User { get; set; }
		string AllocatedTo { get; set; }
		string QualityName { get; set; }
		string PropertyName { get; set; }
		DateTime StartTime { get; set; }
		DateTime EndTime { get; set; }
		DateTime StartObservation { get; set; }
		DateTime EndObservation { get; set; }
		int SeriesCount { get; set; }
		int ObservationCount { get; set; }
		int SuspectCount { get; set; }
		int NewSuspectCount { get; set; }
		int OpenSuspectCount { get; set; }
		DataSuspects DataSuspects { get; set; }
		/// <summary>
		/// HasDataSuspects is read-only, unlike the DataSuspects property it sits beside.
		/// </summary>
		bool HasDataSuspects { get; }
		string Uri { get; set; }
		/// <summary>
		/// Typed as object, so COM clients see it as a VARIANT and may store any value.
		/// </summary>
		object Tag { get; set; }
	}
}
