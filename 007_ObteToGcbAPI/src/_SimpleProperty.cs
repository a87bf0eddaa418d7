/*
 * Declares the COM contract for one SimpleProperty: a name with a string Value. The value can also
 * be read and written through typed members. Formatting methods take a style string, and
 * conversions go to integer, double, boolean and DateTime.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.InteropServices;
using System.Web.Services;
using ObteTo;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;

namespace ObteTo.Gcb.API
{
	[EditorBrowsable(EditorBrowsableState.Never)]  
	[CLSCompliant(false)]
	[Guid("11E1220C-11B1-48B5-9CEC-232CCD678D9F")]
	public interface _SimpleProperty
	{
		string ToXml();
		
		void FromXml(string xml);
		
		string ToJson();
		
		void FromJson(string json);
		
		SimpleProperty Clone();
		
		void CopyFrom(SimpleProperty item);

		void CopyTo(SimpleProperty item);

		string Name { get; set; }

		string Value { get; set; }

		object Tag { get; set; }

        double ValueAsDouble { get; set; }

        int ValueAsInteger { get; set; }

        bool ValueAsBoolean { get; set; }

        DateTime ValueAsDateTime { get; set; }

		void Reset();

		/// <summary>
		/// Each Format method's style defaults to an empty string, so callers can omit it.
		/// </summary>
		string FormatBoolean(string style = "");

		string FormatInteger(string style = "");

		string FormatDouble(string style = "");

        string FormatDateTime(string style = "");

        /// <summary>
        /// FormatValue takes a BaseType to choose the target type, in addition to the style.
        /// </summary>
        string FormatValue(BaseType type, string style = "");

		/// <summary>
		/// IsEmpty and Reset are declared alongside the To conversions, which take no arguments.
		/// </summary>
		bool IsEmpty();

		int ToInteger();

		double ToDouble();

		bool ToBoolean();

		DateTime ToDateTime();
	}
}
