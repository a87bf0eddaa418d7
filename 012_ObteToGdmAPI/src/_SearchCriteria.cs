/*
 * Declares the COM-visible contract for a general search request. It holds one criteria object for
 * each search area (model, group, template, event, property, audit and notification) next to a
 * Kind selector and its int id, and it adds serialization, clone, copy, emptiness queries and
 * Reset.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.ComponentModel;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	[Guid("3E8B4F70-D68B-4171-A226-B69BBE89AA0A")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _SearchCriteria
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		SearchCriteria Clone();
		void CopyFrom(SearchCriteria criteria);
		void CopyTo(SearchCriteria criteria);
		int KindId { get; set; }
		/// <summary>
		/// There is a separate criteria property for each search area, and the interface does not
		/// say which one Kind selects.
		/// </summary>
		ModelSearchCriteria ModelCriteria { get; set; }
		GroupSearchCriteria GroupCriteria { get; set; }
		TemplateSearchCriteria TemplateCriteria { get; set; }
		EventSearchCriteria EventCriteria { get; set; }
		PropertySearchCriteria PropertyCriteria { get; set; }
		AuditSearchCriteria AuditCriteria { get; set; }
		NotificationSearchCriteria NotificationCriteria { get; set; }
		SearchKind Kind { get; set; }
		object Tag { get; set; }
		/// <summary>
		/// HasExpression and HasCriteria are read-only, while IsEmpty is a method, so COM clients
		/// call the two forms differently.
		/// </summary>
		bool HasExpression { get; }
		bool HasCriteria { get; }
		bool IsEmpty();
		void Reset();
	}
}
