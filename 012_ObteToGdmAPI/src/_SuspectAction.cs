/*
 * Declares the COM-visible member set for an action taken on a data suspect. It has serialization,
 * clone and copy members, an id, the action in both int and enum form, the owning data suspect id,
 * notes, who took it and when, and a Tag.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.ComponentModel;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	[Guid("E071B21B-6EC6-4C61-A4D3-398F365DE834")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _SuspectAction
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		SuspectAction Clone();
		void CopyFrom(SuspectAction action);
		void CopyTo(SuspectAction action);
		int Id { get; set; }
		/// <summary>
		/// ActionAsInt and Action are separate settable members, and the interface sets no rule
		/// between them.
		/// </summary>
		int ActionAsInt { get; set; }
		SuspectActionStatus Action { get; set; }
		int DataSuspectId { get; set; }
		string Notes { get; set; }
		string TakenBy { get; set; }
		DateTime ActionTime { get; set; }
		/// <summary>
		/// There is no Uri member, so the collection interface has no GetUris.
		/// </summary>
		object Tag { get; set; }
	}
}
