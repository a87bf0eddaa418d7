namespace ObteTo.Gdm.API {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.CodeDom.Compiler;

	///<Summary>Comment Type: RECORD</Summary>
	[GuidAttribute("73058010-72FE-4F38-AE42-510B9F7FDBFC")]
	[CLSCompliant( false )]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _TenorVersion	{
		///<Summary>Returns a string containing data in xml format.</Summary>
		string ToXml();
		///<Summary>Loads an object from data passed in xml format.</Summary>
		void FromXml(string xml);
		///<Summary>Returns a string containing data in json format.</Summary>
		string ToJson();
		///<Summary>Loads an object from data passed in json format.</Summary>
		void FromJson(string json);
		///<Summary>Creates a new object that is a copy of the current object.</Summary>
		TenorVersion Clone();
		///<Summary>Copies data from the target object.</Summary>
		void CopyFrom(TenorVersion version);
		///<Summary>Copies data to the target object.</Summary>
		void CopyTo(TenorVersion version);
		///<Summary>Tenor Id.</Summary>
		int TenorId	{
			get;
			// TenorId ties this version to its parent tenor.
			set;
		}
		///<Summary>Whether this is an archive version.</Summary>
		bool IsArchived	{
			get;
			// Archived versions are kept for history.
			set;
		}
		///<Summary>Range Uri.</Summary>
		string RangeUri	{
			get;
			set;
		}
		///<Summary>Origin of this Tenor Version.</Summary>
		OriginKind Origin	{
			get;
		}
		///<Summary>Returns the Id of this Tenor Version.</Summary>
		int Id	{
			get;
			set;
		}
		///<Summary>Returns the name of this Tenor Version.</Summary>
		string Name	{
			get;
			set;
		}
		///<Summary>Returns the Resource of this Tenor Version.</Summary>
		string Resource	{
			get;
			set;
		}
		///<Summary>Returns the source of this Tenor Version.</Summary>
		string Source	{
			get;
			set;
		}
		///<Summary>Returns the modifier of this Tenor Version.</Summary>
		string ModifiedBy	{
			get;
			set;
		}
		///<Summary>Returns the reason of this Tenor Version.</Summary>
		string ModifiedReason	{
			get;
			set;
		}
		///<Summary>Returns the modified date of this Tenor Version.</Summary>
		DateTime ModifiedDate	{
			get;
			set;
		}
		///<Summary>Returns the status as integer of this Tenor Version.</Summary>
		int StatusAsInt	{
			get;
			// StatusAsInt and Status expose the same status in two forms.
			set;
		}
		///<Summary>Returns the status of this Tenor Version.</Summary>
		VersionStatus Status	{
			get;
			// SetStatus sets or clears the bits given by mask, according to state.
			set;
		}
		///<Summary>Returns the status as a text of this Tenor Version.</Summary>
		string StatusText	{
			get;
		}
		///<Summary>Returns the state of this Tenor Version.</Summary>
		VersionState State	{
			get;
			set;
		}
		///<Summary>Returns the uri .</Summary>
		string Uri	{
			get;
			set;
		}
		///<Summary>Returns the permission of currently logged in user .</Summary>
		Permission Permission	{
			get;
		}
		///<Summary>Returns the permission of currently logged-in user in text form.</Summary>
		string PermissionText	{
			get;
		}
		///<Summary>A tag.</Summary>
		Object Tag	{
			get;
			set;
		}
		///<Summary>Determines whether the format if of type Formula, Dated Copy,
		///Special Copy or Final Copy.</Summary>
		bool IsFormula	{
			// IsFormula covers the formula, dated, special and final copy formats.
			get;
		}
		///<Summary>Determines whether the state flag is applicable to Dated Copy.</Summary>
		bool IsDatedCopy	{
			// IsDatedCopy, IsSpecialCopy and IsFinalCopy test single state flags.
			get;
		}
		///<Summary>Determines whether the state flag is applicable to Special Copy.</Summary>
		bool IsSpecialCopy	{
			get;
		}
		///<Summary>Determines whether the state flag is applicable to Final Copy.</Summary>
		bool IsFinalCopy	{
			get;
		}
		///<Summary>Sets the Status of the Tenor Version.</Summary>
		void SetStatus(VersionStatus mask, bool state);
		///<Summary>Determines whether a user has sufficient permission to perform
		///an operation.</Summary>
		bool HasPermission(Permission permission);
		///<Summary>Returns a string that represents the current object.</Summary>
		string ToString();
	}
}
