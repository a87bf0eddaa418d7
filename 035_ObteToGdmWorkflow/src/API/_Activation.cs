/*
 * Describes an activation with the same members as _Action: XML and JSON conversion, Clone,
 * CopyFrom and CopyTo, class name, editor and Settings, identity and text, Inputs, Outputs,
 * Transitions and an untyped Tag.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	/// <summary>
	/// The fixed Guid identifies this interface to COM, and EditorBrowsable hides it from editor
	/// member lists.
	/// </summary>
	[Guid("A2261869-D753-43AE-BB61-975C42D91C88")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Activation
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		Activation Clone();
		void CopyFrom(Activation activation);
		void CopyTo(Activation activation);
		string ClassName { get; set; }
		string Editor { get; set; }
		Variables Settings { get; set; }
		bool HasSettings { get; }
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
		string DisplayCategory { get; }
	}
}
