/*
 * Describes an action through its members: XML and JSON round-tripping, cloning and copying,
 * identity and text fields, Settings, Inputs and Outputs as Variables, and Transitions as strings.
 * _Activation declares the same members in the same order.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Guid("9135AB7C-5975-4C66-81EE-17527A51AD05")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Action
	{
		/// <summary>
		/// When exposed to COM, member order sets slot order, so inserting or reordering members
		/// changes the layout seen by compiled clients.
		/// </summary>
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		Action Clone();
		void CopyFrom(Action action);
		void CopyTo(Action action);
		string ClassName { get; set; }
		string Editor { get; set; }
		Variables Settings { get; set; }
		/// <summary>
		/// Read-only flag paired with Settings; Inputs, Outputs and Transitions have matching flags
		/// below.
		/// </summary>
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
