using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{		
	/// <summary>
	///  A key/value pair that belong to a notification definition. This property controls how the notification processor
	///  will process notification alert items, such as emails and logging.
	/// </summary>
	[Guid("3914D7E9-12ED-48E7-81A0-3B2D0305F25B")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _NotificationProperty
	{
		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		NotificationProperty Clone();

		void CopyFrom(NotificationProperty item);

		void CopyTo(NotificationProperty item);

		int Id { get; set; }
	
		string Name { get; set; }
	
		int TypeId { get; set; }
	
		/// <summary>
		/// Value holds the text form; the ValueAs properties read and write the same data typed by
		/// Type.
		/// </summary>
		string Value { get; set; }
	
		BaseType Type { get; set; }
	
		object Tag { get; set; }

		double ValueAsDouble { get; set; }

		int ValueAsInteger { get; set; }

		bool ValueAsBoolean { get; set; }

		DateTime ValueAsDateTime { get; set; }

		void Reset();

		/// <summary>
		/// An empty style string asks for the default format.
		/// </summary>
		string FormatBoolean(string style = "");

		string FormatInteger(string style = "");

		string FormatDouble(string style = "");

		string FormatDateTime(string style = "");

		/// <summary>
		/// FormatValue formats according to the given type, not necessarily the property's own
		/// Type.
		/// </summary>
		string FormatValue(BaseType type, string style = "");

		/// <summary>
		/// Call IsEmpty before the To conversions when the stored text may be blank.
		/// </summary>
		bool IsEmpty();

		int ToInteger();

		double ToDouble();

		bool ToBoolean();

		DateTime ToDateTime();
	}
}
