using System;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Microsoft.Win32;
using Ixbetia.WinAGL;
using GM = ObteTo.Gdm.Core.CoreGlobals;
using Registry = Ixbetia.WinAGL.Registry;
using static ObteTo.Gdm.Core.Conversion;

namespace ObteTo.Gdm.Vba
{
    /// <summary>
    /// Provides Registry settings retrieval and storing.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_VbaRegistry))]
    [Guid("69756B79-F13A-4CA7-82F8-96C0D4614314")]
    public class VbaRegistry : _VbaRegistry
    {
        #region Fields
        /// <summary>
        /// Every property and method forwards to this object, which also holds the last exception.
        /// </summary>
        private readonly Registry _Reg;
        #endregion

        #region Properties
        /// <summary>
        /// Gets/sets the computer name from where to get/set registry information.
        /// </summary>
        public string Computer
        {
            get { return _Reg.Computer; }
            set { _Reg.Computer = value; }
        }

        /// <summary>
        /// Gets/sets the hive of registry where data should be get from and set to.
        /// </summary>
        public VbaRegistryHive Hive
        {
            get { return (VbaRegistryHive)_Reg.Hive; }
            // Cast by number to RegistryHive, so the VbaRegistryHive values must match the .NET
            // enum.
            set { _Reg.Hive = (RegistryHive)value; }
        }

        /// <summary>
        /// Gets the type of registry value to get or set.
        /// </summary>
        public VbaRegistryValueKind Type
        {
            // Read-only; it reports the kind of the value the Registry currently holds.
            get { return (VbaRegistryValueKind)_Reg.Type; }
        }

        /// <summary>
        /// Gets/sets the current section to access.
        /// </summary>
        public string Section
        {
            get { return _Reg.Section; }
            set { _Reg.Section = value; }
        }

        /// <summary>
        /// Gets/sets the key which value to get and set.
        /// </summary>
        public string Key
        {
            get { return _Reg.Key; }
            set { _Reg.Key = value; }
        }

        /// <summary>
        /// Gets/sets the value of the key in native format.
        /// </summary>
        public object Value
        {
            get { return _Reg.Value; }
            set { _Reg.Value = value; }
        }

        /// <summary>
        /// Gets/sets the value of the key in string format.
        /// </summary>
        public string ValueAsString
        {
            // Convert.ToString returns an empty string, not null, when no value is held.
            get { return Convert.ToString(_Reg.Value); }
            set { _Reg.Value = value; }
        }

        /// <summary>
        /// Gets/sets the value of the key in integer format.
        /// </summary>
        public int ValueAsInteger
        {
            get { return Convert.ToInt32(Val(_Reg.Value)); }
            set { _Reg.Value = value; }
        }

        /// <summary>
        /// Gets/sets the value of the key in boolean format.
        /// </summary>
        public bool ValueAsBoolean
        {
            get { return Convert.ToBoolean(Val(_Reg.Value)); }
            // Written as 1 or 0, matching the numeric path the getter reads back through Val.
            set { _Reg.Value = value ? 1 : 0; }
        }

        /// <summary>
        /// Gets/sets the value of the key in datetime format.
        /// </summary>
        public DateTime ValueAsDateTime
        {
            get { return GM.ParseDateTime(Convert.ToString(_Reg.Value)); }
            // Written in the fixed "dd-MM-yyyy HH:mm:ss" pattern with GM.DefaultCulture. The
            // getter's GM.ParseDateTime must accept this pattern, or the value does not
            // round-trip.
            set { _Reg.Value = value.ToString("dd-MM-yyyy HH:mm:ss", GM.DefaultCulture); }
        }

        /// <summary>
        /// Gets/sets the value of the key in double precision format.
        /// </summary>
        public double ValueAsDouble
        {
            get { return Convert.ToDouble(Val(_Reg.Value)); }
            set { _Reg.Value = value; }
        }
        #endregion

        #region Constructor
        public VbaRegistry()
        {
            // Defaults to the current-user hive until Hive is set.
            _Reg = new Registry
            {
                Hive = RegistryHive.CurrentUser
            };
        }
        #endregion

        #region Methods
        #region Set

        /// <summary>
        /// Sets a value of a key under the current section using the specified value type.
        /// </summary>
        /// <param name="section">A string value containing the section that the key should be retrieved from.</param>
        /// <param name="key">A string value containing the key name of the registry entry.</param>
        /// <param name="value">The value to set, pass 1 as True and 0 as False for boolean values.</param>
        ///<param name="type">A value of VbaRegistryValueKind containing the registry type.</param>
        public void SetValue(string section, string key, object value, VbaRegistryValueKind type)
            => _Reg.SetValue(section, key, value, (RegistryValueKind)type);

        /// <summary>
        /// Sets a value as a string.
        /// </summary>
        /// <param name="section">A string value containing the section that the key should be retrieved from.</param>
        /// <param name="key">A string value containing the key name of the registry entry.</param>
        /// <param name="value">The value to set as a string.</param>
        public void SetValueAsString(string section, string key, string value) => _Reg.SetValue(section, key, value);

        /// <summary>
        /// Sets a value as a boolean.
        /// </summary>
        /// <param name="section">A string value containing the section that the key should be retrieved from.</param>
        /// <param name="key">A string value containing the key name of the registry entry.</param>
        /// <param name="value">The value to set as a boolean.</param>
        public void SetValueAsBoolean(string section, string key, bool value)
            => _Reg.SetValue(section, key, value ? 1 : 0);

        /// <summary>
        /// Sets a value as an integer.
        /// </summary>
        /// <param name="section">A string value containing the section that the key should be retrieved from.</param>
        /// <param name="key">A string value containing the key name of the registry entry.</param>
        /// <param name="value">The value to set as an integer.</param>
        public void SetValueAsInteger(string section, string key, int value) => _Reg.SetValue(section, key, value);

        /// <summary>
        /// Sets a value as a double.
        /// </summary>
        /// <param name="section">A string value containing the section that the key should be retrieved from.</param>
        /// <param name="key">A string value containing the key name of the registry entry.</param>
        /// <param name="value">The value to set as a double.</param>
        public void SetValueAsDouble(string section, string key, double value) => _Reg.SetValue(section, key, value);

        /// <summary>
        /// Sets a value as a DateTime.
        /// </summary>
        /// <param name="section">A string value containing the section that the key should be retrieved from.</param>
        /// <param name="key">A string value containing the key name of the registry entry.</param>
        /// <param name="value">The value to set as a DateTime.</param>
        public void SetValueAsDateTime(string section, string key, DateTime value) => _Reg.SetValue(section, key, value);
        #endregion

        #region Returns
        /// <summary>
        /// Gets the value of a key under the current section.
        /// </summary>
        /// <param name="section">A string value containing the section that the key should be retrieved from.</param>
        /// <param name="key">A string value containing the key name of the registry entry.</param>
        /// <param name="default">A variant expression containing the value to return if the value is not found, default is null.</param>
        public object GetValue(string section, string key, object @default = null) => _Reg.GetValue(section, key, @default);

        /// <summary>
        /// Gets the value of a key as a string.
        /// </summary>
        /// <param name="section">A string value containing the section that the key should be retrieved from.</param>
        /// <param name="key">A string value containing the key name of the registry entry.</param>
        /// <param name="default">A variant expression containing the value to return if the value is not found.</param>
        public string GetValueAsString(string section, string key, string @default = null) => Convert.ToString(_Reg.GetValue(section, key, @default));

        /// <summary>
        /// Gets the value of a key as an integer.
        /// </summary>
        /// <param name="section">A string value containing the section that the key should be retrieved from.</param>
        /// <param name="key">A string value containing the key name of the registry entry.</param>
        /// <param name="default">A variant expression containing the value to return if the value is not found, default is 0.</param>
        public int GetValueAsInteger(string section, string key, int @default = 0)
            => Convert.ToInt32(Val(_Reg.GetValue(section, key, @default)));

        /// <summary>
        /// Gets the value of a key as a double.
        /// </summary>
        /// <param name="section">A string value containing the section that the key should be retrieved from.</param>
        /// <param name="key">A string value containing the key name of the registry entry.</param>
        /// <param name="default">A variant expression containing the value to return if the value is not found, default is 0.</param>
        public double GetValueAsDouble(string section, string key, double @default = 0.0)
            => Convert.ToDouble(Val(_Reg.GetValue(section, key, @default)));

        /// <summary>
        /// Gets the value of a key as a boolean.
        /// </summary>
        /// <param name="section">A string value containing the section that the key should be retrieved from.</param>
        /// <param name="key">A string value containing the key name of the registry entry.</param>
        /// <param name="default">A variant expression containing the value to return if the value is not found, default is false.</param>
        public bool GetValueAsBoolean(string section, string key, bool @default = false)
            => Convert.ToBoolean(Val(_Reg.GetValue(section, key, @default)));
        #endregion

        #region Delete

        /// <summary>
        /// Deletes a specified section of the registry.
        /// </summary>
        /// <param name="name">A string value containing the name of the section to delete.</param>
        /// <param name="children">A boolean value equal to True if child sections should be deleted as well.</param>
        public void DeleteSection(string name, bool children = false) => _Reg.DeleteSection(name, children);

        /// <summary>
        /// Deletes a specified key of the current registry section.
        /// </summary>
        /// <param name="name">A string value containing the name of the key to delete.</param>
        public void DeleteKey(string name) => _Reg.DeleteKey(name);
        #endregion

        /// <summary>
        /// Flushes the current registry section.
        /// </summary>
        public void Flush() => _Reg.Flush();

        /// <summary>
        /// Returns the number of child sections within the current section.
        /// </summary>
        public int SectionCount => _Reg.SectionCount;

        /// <summary>
        /// Returns the number of keys within the current section.
        /// </summary>
        public int KeyCount => _Reg.KeyCount;

        /// <summary>
        /// Gets whether the current key exist within the current section or not.
        /// </summary>
        public bool KeyExist => _Reg.KeyExist;

        /// <summary>
        /// Returns a collection of child sections within the current section.
        /// </summary>
        public StringCollection GetSections() => new StringCollection(_Reg.GetSections());

        /// <summary>
        /// Returns a collection of keys within the current section.
        /// </summary>
        public StringCollection GetKeys() => new StringCollection(_Reg.GetKeys());
        
        /// <summary>
        /// Runs an read test agains the current registry section and/or the registry root.
        /// </summary>
        /// <param name="section">The section to test access on, if null a test against the root is tested.</param>
        /// <returns></returns>
        public bool ReadTest(string section = null)
            => !string.IsNullOrEmpty(section) ? _Reg.ReadTest(section) : _Reg.ReadTest();

        /// <summary>
        /// Runs a write test against the current registry section and/or the registry root.
        /// </summary>
        /// <param name="section">The section to test access on, if null a test against the root is tested.</param>
        /// <returns></returns>
        public bool WriteTest(string section = null)
            => !string.IsNullOrEmpty(section) ? _Reg.WriteTest(section) : _Reg.WriteTest();

        /// <summary>
        /// Returns true if an exception is occurred.
        /// </summary>
        public bool HasException => _Reg.Exception != null;

        /// <summary>
        /// Gets the last error that was occurred during processing.
        /// </summary>
        public ExceptionEventArgs Exception => _Reg.Exception != null ? new ExceptionEventArgs(_Reg.Exception) : null;
        
        #endregion
    }
}
