/*
 * Describes a named argument holding a Value, with XML and JSON conversion, cloning, copying, a
 * Tag object and a HasValue flag.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Guid("CDC8F0B7-85B0-457C-AE6A-8EDF43E3B287")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Argument
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		Argument Clone();
		void CopyFrom(Argument argument);
		void CopyTo(Argument argument);
		string Name { get; set; }
		/// <summary>
		/// The property shares its name with its type, Value.
		/// </summary>
		Value Value { get; set; }
		object Tag { get; set; }
		bool HasValue { get; }
	}
}
