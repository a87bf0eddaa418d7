using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Vba
{
	/// <summary>
	///  VbaRegistry interface definition.
	/// </summary>
	[Guid("EC694BE0-5F55-46ED-B05E-366624621D9C")]
	[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
	public interface _VbaRegistry
	{
		/// <summary>
		/// Gets or sets the computer name.
		/// </summary>
		/// <value>
		/// The computer.
		/// </value>
		string Computer { get; set; }

		/// <summary>
		/// Gets or sets the current hive.
		/// </summary>
		/// <value>
		/// The hive.
		/// </value>
		VbaRegistryHive Hive { get; set; }

		/// <summary>
		/// Gets the current value type.
		/// </summary>
		/// <value>
		/// The type.
		/// </value>
		VbaRegistryValueKind Type { get; }

		/// <summary>
		///  Gets or sets the current section.
		/// </summary>
		string Section { get; set; }

		/// <summary>
		///  Gets or sets the current key.
		/// </summary>
		string Key { get; set; }

		/// <summary>
		///  Gets or sets the current value.
		/// </summary>
		object Value { get; set; }

		/// <summary>
		///  Gets or sets the current value as a string.
		/// </summary>
		string ValueAsString { get; set; }

		/// <summary>
		///  Gets or sets the current value as an integer.
		/// </summary>
		int ValueAsInteger { get; set; }

		/// <summary>
		///  Gets or sets the current value as a boolean.
		/// </summary>
		bool ValueAsBoolean { get; set; }

		/// <summary>
		///  Gets or sets the current value as a date.
		/// </summary>
		DateTime ValueAsDateTime { get; set; }

		/// <summary>
		///  Gets or sets the current value as a double.
		/// </summary>
		double ValueAsDouble { get; set; }

		/// <summary>
		///  Gets the section count.
		/// </summary>
		int SectionCount { get; }

		/// <summary>
		///  Gets the key count.
		/// </summary>
		int KeyCount { get; }

		/// <summary>
		///  Gets whether the key exists or not.
		/// </summary>
		bool KeyExist { get; }

		/// <summary>
		///  Gets whether the registry has thrown an exception or not.
		/// </summary>
		bool HasException { get; }

		/// <summary>
		///  Gets the last exception event.
		/// </summary>
		ExceptionEventArgs Exception { get; }

		/// <summary>
		/// Sets the value of a key.
		/// </summary>
		/// <param name="section">The section.</param>
		/// <param name="key">The key.</param>
		/// <param name="value">The value.</param>
		/// <param name="type">The value type.</param>
		void SetValue(string section, string key, object value, VbaRegistryValueKind type);

		/// <summary>
		///  Sets the value (as string) of a key.
		/// </summary>
		/// <param name="section">The section.</param>
		/// <param name="key">The key.</param>
		/// <param name="value">The value.</param>
		void SetValueAsString(string section, string key, string value);

		/// <summary>
		///  Sets the value (as boolean) of a key.
		/// </summary>
		/// <param name="section">The section.</param>
		/// <param name="key">The key.</param>
		/// <param name="value">The value.</param>
		void SetValueAsBoolean(string section, string key, bool value);

		/// <summary>
		///  Sets the value (as integer) of a key.
		/// </summary>
		/// <param name="section">The section.</param>
		/// <param name="key">The key.</param>
		/// <param name="value">The value.</param>
		void SetValueAsInteger(string section, string key, int value);

		/// <summary>
		///  Sets the value (as double) of a key.
		/// </summary>
		/// <param name="section">The section.</param>
		/// <param name="key">The key.</param>
		/// <param name="value">The value.</param>
		void SetValueAsDouble(string section, string key, double value);

		/// <summary>
		///  Sets the value (as data time) of a key.
		/// </summary>
		/// <param name="section">The section.</param>
		/// <param name="key">The key.</param>
		/// <param name="value">The value.</param>
		void SetValueAsDateTime(string section, string key, DateTime value);

		/// <summary>
		/// Gets the value of a key (as object).
		/// </summary>
		/// <param name="section">The section.</param>
		/// <param name="key">The key.</param>
		/// <param name="default">The default.</param>
		object GetValue(string section, string key, object @default = null);

		/// <summary>
		/// Gets the value of a key (as string).
		/// </summary>
		/// <param name="section">The section.</param>
		/// <param name="key">The key.</param>
		/// <param name="default">The default.</param>
		string GetValueAsString(string section, string key, string @default = null);

		/// <summary>
		/// Gets the value of a key (as integer).
		/// </summary>
		/// <param name="section">The section.</param>
		/// <param name="key">The key.</param>
		/// <param name="default">The default.</param>
		int GetValueAsInteger(string section, string key, int @default = 0);

		/// <summary>
		/// Gets the value of a key (as double).
		/// </summary>
		/// <param name="section">The section.</param>
		/// <param name="key">The key.</param>
		/// <param name="default">The default.</param>
		double GetValueAsDouble(string section, string key, double @default = 0);

		/// <summary>
		/// Gets the value of a key (as boolean).
		/// </summary>
		/// <param name="section">The section.</param>
		/// <param name="key">The key.</param>
		/// <param name="default">The default.</param>
		bool GetValueAsBoolean(string section, string key, bool @default = false);

		/// <summary>
		///  Deletes a section.
		/// </summary>
		/// <param name="name">The section name.</param>
		/// <param name="children">if set to <c>true</c> [delete section children].</param>
		void DeleteSection(string name, bool children = false);

		/// <summary>
		///  Deletes a key.
		/// </summary>
		/// <param name="name">The key name.</param>
		void DeleteKey(string name);

		/// <summary>
		///  Flushes all settings back to the registry.
		/// </summary>
		void Flush();

		/// <summary>
		///  Gets the section names.
		/// </summary>
		StringCollection GetSections();

		/// <summary>
		///  Gets the key names.
		/// </summary>
		StringCollection GetKeys();

		/// <summary>
		///  Check reading permissions on all section or a specific one.
		/// </summary>
		/// <param name="section">Registry section name path.</param>
		bool ReadTest(string section = null);

		/// <summary>
		///  Check writing permissions on all section or a specific one.
		/// </summary>
		/// <param name="section">Registry section name path.</param>
		bool WriteTest(string section = null);
	}
}
