/*
 * Declares one fired rule record: text serialization, cloning and copying, a rule name, a long
 * ExecutionTime, and string arrays of input, output and session variables.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;

namespace ObteTo.Gcb.API
{
	[Guid("D7023AC0-BCCD-4A7A-B515-C0303D35605A")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _FiredRule
	{
		//Methods

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		FiredRule Clone();

		void CopyFrom(FiredRule rule);

		void CopyTo(FiredRule rule);

		// Properties

		string RuleName { get; set; }

		long ExecutionTime { get; set; }

		string[] InputVariables { get; set; }

		/// <summary>
		/// Each variable array has a get-only Has flag beside it, so presence can be checked
		/// without reading the array.
		/// </summary>
		bool HasInputVariables { get; }

		string[] OutputVariables { get; set; }

		bool HasOutputVariables { get; }

		string[] SessionVariables { get; set; }

		bool HasSessionVariables { get; }

		object Tag { get; set; }
	}
}
