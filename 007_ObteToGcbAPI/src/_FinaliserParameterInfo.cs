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
	/// <summary>
	/// Class followed similar structure as other classes like FinaliserParameters etc.
	/// There are more custom types, so can not be genericise by passing appropriate static methods. For example FinaliserParameterInfo has a FinaliserName attribute.
	/// </summary>
	[Guid("7C212B86-703F-46E5-B836-6DA41B27BF17")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _FinaliserParameterInfo
	{
		//Methods

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		FinaliserParameterInfo Clone();

		void CopyFrom(FinaliserParameterInfo parameter);

		void CopyTo(FinaliserParameterInfo parameter);

		void Reset();

		string FormatBoolean(string style = "");

		string FormatInteger(string style = "");

		string FormatDouble(string style = "");

		string FormatDateTime(string style = "");

		bool IsEmpty();

		int ToInteger();

		double ToDouble();

		bool ToBoolean();

		DateTime ToDateTime();

		// Properties

		string Name { get; set; }

		string Value { get; set; }

		object Tag { get; set; }

        double ValueAsDouble { get; set; }

        int ValueAsInteger { get; set; }

        bool ValueAsBoolean { get; set; }

        DateTime ValueAsDateTime { get; set; }

        string FinaliserName { get; set; }

        FinaliserType FinaliserType { get; set; }
	}
}
