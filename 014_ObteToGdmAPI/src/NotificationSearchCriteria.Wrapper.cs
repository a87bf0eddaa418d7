/*
 * Declares the COM contract for a notification search filter. It holds URI, module, entity and
 * action fields, and a modified-date window given either as text or as From and To dates. It also
 * holds custom criteria, sort columns and a strict-match flag. Separate Reset members clear
 * everything, only the range, or only the sort order.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// The fixed Guid pins the interface's COM identity, and EditorBrowsable Never keeps it out of
	/// IntelliSense listings.
	/// </summary>
	[Guid("A79FC005-EA6F-4C7C-A9B4-F45D1908B20B")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _NotificationSearchCriteria
	{
		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		NotificationSearchCriteria Clone();

		void CopyFrom(NotificationSearchCriteria criteria);

		void CopyTo(NotificationSearchCriteria criteria);

		string Uri { get; set; }

		string Module { get; set; }

		string Entity { get; set; }

		string Action { get; set; }

		string Details { get; set; }

		string Expression { get; set; }

		string ModifiedRange { get; set; }

		DateTime ModifiedFrom { get; set; }

		DateTime ModifiedTo { get; set; }

		string User { get; set; }

		bool Custom { get; set; }
		
		PropertyItems CustomCriteria { get; set; }

		PropertyItems Properties { get; set; }

		SortColumns SortOrder { get; set; }

		bool StrictMatch { get; set; }

		object Tag { get; set; }

		bool HasExpression { get; }

		bool HasCustomCriteria { get; }

		bool HasSortOrder { get; }

		bool IsEmpty();

		void Reset();

		void ResetRange();

		void ResetSortOrder();

		bool IsDismissed { get; set; }
	}
}
