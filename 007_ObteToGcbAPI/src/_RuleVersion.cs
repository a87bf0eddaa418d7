/*
 * Declares the COM contract for a single RuleVersion record: XML and JSON serialisation, Clone,
 * CopyFrom and CopyTo, and its identity, modification details, version number and deploy state.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.InteropServices;
using System.Web.Services;
using ObteTo;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;

namespace ObteTo.Gcb.API
{
	[EditorBrowsable(EditorBrowsableState.Never)]  
	[CLSCompliant(false)]
	[Guid("BE46F8FC-27A0-4695-BDC7-08ED95A44CA9")]
	public interface _RuleVersion
	{
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		RuleVersion Clone();

		void CopyFrom(RuleVersion info);

		void CopyTo(RuleVersion info);

		int Id { get; set; }

		string Name { get; set; }

		string ModifiedDateAsString { get; set; }

		DateTime ModifiedDate { get; set; }

		string ModifiedBy { get; set; }

		string ModifiedReason { get; set; }

		int Version { get; set; }

		/// <summary>
		/// VersionStateAsInt is typed int next to the DeployState-typed VersionState, and
		/// ModifiedDateAsString is a string next to DateTime ModifiedDate.
		/// </summary>
		int VersionStateAsInt { get; set; }

		DeployState VersionState { get; set; }

		object Tag { get; set; }
	}
}
