namespace ObteTo.Gdm.API {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.CodeDom.Compiler;

	///<Summary>Comment Type: RECORD</Summary>
	[GuidAttribute("61094406-506F-4EDC-B942-91C05BBEC9EA")]
	[CLSCompliant( false )]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _TimeZoneType	{
		///<Summary>Returns a string containing data in xml format.</Summary>
		string ToXml();
		///<Summary>Loads an object from data passed in xml format.</Summary>
		void FromXml(string xml);
		///<Summary>Returns a string containing data in json format.</Summary>
		string ToJson();
		///<Summary>Loads an object from data passed in json format.</Summary>
		void FromJson(string json);
		///<Summary>Creates a new object that is a copy of the current object.</Summary>
		TimeZoneType Clone();
		///<Summary>Copies data from the target object.</Summary>
		void CopyFrom(TimeZoneType type);
		///<Summary>Copies data to the target object.</Summary>
		void CopyTo(TimeZoneType type);
		///<Summary>Specifies the DST code.</Summary>
		string DstCode	{
			// DstCode, JavaId and WindowsId map one zone onto the naming of each platform.
			get;
			set;
		}
		///<Summary>Specifies the Java id.</Summary>
		string JavaId	{
			get;
			set;
		}
		///<Summary>Specifies the Windows id.</Summary>
		string WindowsId	{
			get;
			set;
		}
		///<Summary>Specifies the Uri.</Summary>
		string Uri	{
			get;
			set;
		}
		///<Summary>Returns the display name.</Summary>
		string DisplayName	{
			get;
		}
		///<Summary>Returns the system name.</Summary>
		string SystemName	{
			// DisplayName and SystemName are derived and read-only.
			get;
		}
		///<Summary>Specifies the Id.</Summary>
		int Id	{
			get;
			set;
		}
		///<Summary>Specifies the Code.</Summary>
		string Code	{
			get;
			set;
		}
		///<Summary>Specifies the Name.</Summary>
		string Name	{
			get;
			set;
		}
		///<Summary>Specifies the Icon Id.</Summary>
		int IconId	{
			get;
			set;
		}
		///<Summary>Determines whehter this is a system item.</Summary>
		bool IsSystem	{
			get;
			// System items are built in.
			set;
		}
		///<Summary>Gets the permission of currently logged-in user.</Summary>
		Permission Permission	{
			// Permission is read-only because it belongs to the logged-in user.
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
		///<Summary>Determines whether a user has sufficient permission to perform
		///an operation.</Summary>
		bool HasPermission(Permission permission);
		///<Summary>Returns a string that represents the current object.</Summary>
		string ToString();
		/// <summary>
		/// Hashing and equality are redeclared so that zone types can be compared through this
		/// interface.
		/// </summary>
		int GetHashCode();
		bool Equals(object obj);
	}
}
