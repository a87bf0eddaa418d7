/*
 * Declares a COM-visible contract for a string vector that carries range, model and permission
 * metadata. Its members cover XML and JSON round-tripping, cloning and copying between instances,
 * and in-place edits of the value array. Its signatures take and return the concrete StringVector
 * class rather than this interface. Initialize pairs a range URI with a value array.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Collections;
using System.Runtime.CompilerServices;
using ObteTo.Gdm.Base;

namespace ObteTo.DataLibrary
{
	#region StringVector Interface
	/// <summary>
	/// The fixed Guid gives COM clients a stable interface identifier. Changing it, or reordering
	/// or inserting members below, breaks binaries built against the current layout.
	/// EditorBrowsable(Never) hides the interface from IntelliSense in other assemblies.
	/// </summary>
	[Guid("B0DCE31B-6C50-48E3-B46E-7433B71C68A7")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StringVector
	{
		string   ToXml();
		void     FromXml(string xml);

		string   ToJson();
		void     FromJson(string json);

		StringVector  Clone();
		void     CopyFrom(StringVector series);
		void     CopyTo(StringVector series);

		void     Append(string value);
		/// <summary>
		/// The array is passed by ref, so an implementation may reassign the caller's variable as
		/// well as read it, and callers must pass a variable rather than an expression.
		/// </summary>
		void     AppendRange(ref string[] values);
		void     Prepend(string value);
		void     PrependRange(ref string[] values);
		void     Fill(string  value);
		void     FillRange(int fromIndex, int toIndex, string value);
		void     Overlay(ref string[] values, int sourceIndex, int destinationIndex, int length);
		void     SetValue(int index, string value);

		/// <summary>
		/// Null and Empty are instance properties rather than constants, so callers read the marker
		/// values from the vector itself.
		/// </summary>
		string   Null {get;}
		string   Empty {get;}
		int      Size {get;}

		/// <summary>
		/// Data has a setter as well as a getter, so the whole array can be swapped through the
		/// interface, not only edited element by element.
		/// </summary>
		string[] Data {get; set;}
		BaseType BaseType {get;}
		DataResultType ResultType {get;}
		AccessorType AccessorType {get;}
		bool     IsSeries {get;}
		bool     IsVector {get;}

		Permission Permission {get;}
		string   PermissionText {get;}
		bool     ReadOnly {get;}
		string   ModelUri {get;}
		string   AliasUri {get;}
		string   ModelName {get;}
		string   ModelDescription {get;}
		string   DisplayName {get;}
		string   TimeZone {get;}
		string   ServerTimeZone {get;}
		string   FullRangeUri {get;}
		string   RequestedRangeUri {get;}
		
		DataProperties Properties {get; set;}
		bool     HasProperties {get;}
		
		string   RangeUri {get; set;}
		RangeUri Range {get;}

		object   Tag {get; set;}
		
		bool     IsMissing(string value);
		bool     IsEmpty();
		bool     IsValid();
		bool     SequenceEquals(StringVector vector);
		
		IEnumerator   GetEnumerator();

		string   this [int index]{get; set;}

		bool     Initialize(string rangeUri, ref string[] values);
		/// <summary>
		/// This IndexOf maps an int to an int, unlike the collection interfaces' IndexOf, which
		/// looks up an item.
		/// </summary>
		int      IndexOf(int index);
		int[]    GetIndexes();
		bool     HasPermission(Permission permission);
	}
	#endregion
}
