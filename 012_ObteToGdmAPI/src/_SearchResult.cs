/*
 * Declares the COM-visible contract for the result of a search. It holds a total size, a Kind with
 * its int id, an origin and origin id, and one collection property for each kind of result, from
 * model infos to formula models, along with serialization, clone, copy and Reset.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.ComponentModel;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	[Guid("24DC7638-F0AD-48B9-BE12-6140FFA4F11A")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _SearchResult
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		SearchResult Clone();
		void CopyFrom(SearchResult result);
		void CopyTo(SearchResult result);
		int KindId { get; set; }
		/// <summary>
		/// TotalSize is settable on its own and is not tied to the count of any result collection
		/// in the interface.
		/// </summary>
		int TotalSize { get; set; }
		ModelInfos ModelInfos { get; set; }
		GroupInfos GroupInfos { get; set; }
		TemplateInfos TemplateInfos { get; set; }
		ModelProperties ModelProperties { get; set; }
		Events Events { get; set; }
		AuditInfos AuditInfos { get; set; }
		/// <summary>
		/// Each result kind has its own collection property, so adding a kind means adding a member
		/// after the existing ones to keep the COM slot layout.
		/// </summary>
		Notifications Notifications { get; set; }
		ModelPropertyTable PropertyTable { get; set; }
		FormulaModels FormulaModels { get; set; }
		int OriginId { get; set; }
		SearchKind Kind { get; set; }
		OriginKind Origin { get; set; }
		object Tag { get; set; }
		void Reset();
	}
}
