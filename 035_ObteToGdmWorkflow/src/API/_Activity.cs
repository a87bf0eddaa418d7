/*
 * Describes an activity: the _Action member list without ClassName, Editor, Settings and
 * HasSettings. It keeps XML and JSON conversion, Clone, CopyFrom, CopyTo, Id, the text fields,
 * Inputs, Outputs, Transitions, Tag and the Has* flags.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Guid("5128F4B8-9885-47D0-B01F-5F3B589370F3")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Activity
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		Activity Clone();
		void CopyFrom(Activity activity);
		void CopyTo(Activity activity);
		int Id { get; set; }
		string Name { get; set; }
		string Category { get; set; }
		string Description { get; set; }
		Variables Inputs { get; set; }
		Variables Outputs { get; set; }
		StringCollection Transitions { get; set; }
		object Tag { get; set; }
		bool HasInputs { get; }
		bool HasOutputs { get; }
		bool HasTransitions { get; }
		/// <summary>
		/// DisplayCategory is read-only, unlike the settable Category.
		/// </summary>
		string DisplayCategory { get; }
	}
}
