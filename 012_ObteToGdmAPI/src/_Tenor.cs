namespace ObteTo.Gdm.API {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.CodeDom.Compiler;

	///<Summary>Comment Type: RECORD</Summary>
	[GuidAttribute("BBAA87AE-FEE8-473F-873A-C240F28F4FA4")]
	[CLSCompliant( false )]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Tenor	{
		///<Summary>Returns a string containing data in xml format.</Summary>
		string ToXml();
		///<Summary>Loads an object from data passed in xml format.</Summary>
		void FromXml(string xml);
		///<Summary>Returns a string containing data in json format.</Summary>
		string ToJson();
		///<Summary>Loads an object from data passed in json format.</Summary>
		void FromJson(string json);
		///<Summary>Creates a new object that is a copy of the current object.</Summary>
		Tenor Clone(bool children);
		///<Summary>Copies data from the target object.</Summary>
		void CopyFrom(Tenor tenor, bool children);
		///<Summary>Copies data to the target object.</Summary>
		void CopyTo(Tenor tenor, bool children);
		///<Summary>A list of identities.</Summary>
		Identities Identities	{
			// Clone, CopyFrom and CopyTo take a children flag that decides whether nested data
			// comes along too.
			get;
			set;
		}
		///<Summary>A list of tenor versions.</Summary>
		TenorVersions Versions	{
			get;
			set;
		}
		///<Summary>Determines whether tenor versions exist.</Summary>
		bool HasVersions	{
			// Check HasVersions before enumerating Versions.
			get;
		}
		///<Summary>Determines whether identities exists.</Summary>
		bool HasIdentities	{
			// Check HasIdentities before reading Identities.
			get;
		}
		///<Summary>Specifies the Curve id of this Tenor.</Summary>
		int CurveId	{
			get;
			// CurveId links this tenor to its owning curve.
			set;
		}
		///<Summary>Specifies the Node Item properties of this Tenor.</Summary>
		PropertyItems Properties	{
			get;
			set;
		}
		///<Summary>Determines whether properties exist.</Summary>
		bool HasProperties	{
			get;
		}
		///<Summary>Specifies the Tenor Id.</Summary>
		int Id	{
			get;
			set;
		}
		///<Summary>Specifies the Tenor Name.</Summary>
		string Name	{
			get;
			set;
		}
		///<Summary>Specifies the Data Type of this Tenor.</Summary>
		int DataTypeId	{
			get;
			set;
		}
		///<Summary>Specifies the Provider for this Tenor.</Summary>
		string Provider	{
			get;
			set;
		}
		///<Summary>Specifies the Currency for this Tenor.</Summary>
		string Currency	{
			get;
			set;
		}
		///<Summary>Specifies the Unit for this Tenor.</Summary>
		string Unit	{
			get;
			set;
		}
		///<Summary>Specifies the Default version text.</Summary>
		string DefaultVersion	{
			get;
			set;
		}
		///<Summary>Determines whether this is relative.</Summary>
		bool Relative	{
			get;
			set;
		}
		///<Summary>Specifies the uri for this tenor.</Summary>
		string Uri	{
			get;
			set;
		}
		///<Summary>Gets the permission of currently logged-in user.</Summary>
		Permission Permission	{
			get;
		}
		///<Summary>Gets the permission of currently logged-in user in text form.</Summary>
		string PermissionText	{
			get;
		}
		///<Summary>A tag.</Summary>
		Object Tag	{
			get;
			set;
		}
		///<Summary>Origin of this Tenor.</Summary>
		OriginKind Origin	{
			// Origin is read-only and set by the service.
			get;
		}
		///<Summary>Determines whether a user has sufficient permission to perform
		///an operation.</Summary>
		bool HasPermission(Permission permission);
		///<Summary>Returns a string that represents the current object.</Summary>
		string ToString();
	}
}
