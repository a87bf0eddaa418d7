using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API;

/// <summary>Provides a list of server settings.</summary>
[Serializable]
[Guid("2104994A-C921-4302-B6EE-6024B5207903")]
[ComDefaultInterface(typeof(_ServerSettings))]
[ClassInterface(ClassInterfaceType.None)]
public class ServerSettings : Entities<ServerSettings, ServerSetting>, _ServerSettings
{
    IEnumerator _ServerSettings.GetEnumerator()
    {
        return GetEnumerator();
    }

    ServerSetting[] _ServerSettings.ToArray()
    {
        return ToArray();
    }

    void _ServerSettings.FromArray(ref ServerSetting[] settings)
    {
        FromArray(settings);
    }

    bool _ServerSettings.Swap(int fromIndex, int toIndex)
    {
        return Swap(fromIndex, toIndex);
    }

    void _ServerSettings.AddRange(ServerSettings settings)
    {
        AddRange(settings);
    }

    void _ServerSettings.InsertRange(int index, ServerSettings settings)
    {
        InsertRange(index, settings);
    }

    void _ServerSettings.RemoveRange(int index, int count)
    {
        RemoveRange(index, count);
    }

    ServerSettings _ServerSettings.GetRange(int index, int count)
    {
        // The range is wrapped in a new ServerSettings so COM callers get the same collection type
        // back.
        return new ServerSettings(GetRange(index, count));
    }

    void _ServerSettings.Reverse()
    {
        Reverse();
    }

    void _ServerSettings.ReverseRange(int index, int count)
    {
        ReverseRange(index, count);
    }

    void _ServerSettings.Remove(ServerSetting setting)
    {
        base.Remove(setting);
    }

    Int32Collection _ServerSettings.GetIds()
    {
        return new Int32Collection(this.GetIds());
    }

    StringCollection _ServerSettings.GetUris()
    {
        return new StringCollection(this.GetUris());
    }

    /// <summary>
    /// Text sort keys compare ordinally ignoring case; any sort mode not listed, including the
    /// default, orders by DisplayName.
    /// </summary>
    protected override int Compare(ServerSetting x, ServerSetting y)
    {
        return base.SortBy switch
        {
            SortByMethod.Id => x.Id.CompareTo(y.Id),
            SortByMethod.Section => string.Compare(x.Section, y.Section, StringComparison.OrdinalIgnoreCase),
            SortByMethod.Key => string.Compare(x.Key, y.Key, StringComparison.OrdinalIgnoreCase),
            SortByMethod.Value => string.Compare(x.Value, y.Value, StringComparison.OrdinalIgnoreCase),
            _ => string.Compare(x.DisplayName, y.DisplayName, StringComparison.OrdinalIgnoreCase),
        };
    }

    /// <summary>Finds a server setting based on a specific section and key.</summary>
    /// <param name="section">The specific section of the server setting.</param>
    /// <param name="key">The key associated with this server setting.</param>
    /// <param name="ignoreCase">If true perform case insensitive search, otherwise if false.</param>
    /// <returns>The server setting information if found, otherwise null/nothing.</returns>
    public ServerSetting Find(string section, string key, bool ignoreCase = true)
    {
        // Returns the first match only; when section and key are duplicated, later entries are
        // hidden from Find and SetValue.
        return this.FirstOrDefault((ServerSetting p) => string.Compare(p.Section, section, ignoreCase) == 0 && string.Compare(p.Key, key, ignoreCase) == 0);
    }

    /// <summary>Finds a server setting based on a specific id.</summary>
    /// <param name="id">The unique id of the server setting.</param>
    /// <returns>The server setting information if found, otherwise null/nothing.</returns>
    public ServerSetting Find(int id)
    {
        return Find(id, FindByMethod.Id);
    }

    /// <summary>Finds a server setting based on a specific key.</summary>
    /// <param name="key">The key name of the server setting.</param>
    /// <returns>The server setting information if found, otherwise null/nothing.</returns>
    public ServerSetting Find(string key)
    {
        return Find(key, FindByMethod.Name);
    }

    /// <summary>Finds a server setting based on a specific expression.</summary>
    /// <param name="expression">The expression to search for.</param>
    /// <param name="findBy">How the expression is to be searched.</param>
    /// <param name="excludeId">Excludes certain unique ids. Specfy a value of <c>int.MinValue</c> to bypass.</param>
    /// <param name="ignoreCase">If true perform case insensitive search, otherwise if false.</param>
    /// <returns>The server setting information if found, otherwise null/nothing.</returns>
    public override ServerSetting Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
    {
        // The Id search ignores excludeId; only the Key and Display searches skip that id.
        return findBy switch
        {
            FindByMethod.Id => this.FirstOrDefault((ServerSetting p) => p.Id == Convert.ToInt32(expression)),
            FindByMethod.Key => this.FirstOrDefault((ServerSetting p) => string.Compare(p.Key, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId),
            FindByMethod.DisplayName => this.FirstOrDefault((ServerSetting p) => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId),
            _ => Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Key, excludeId, ignoreCase),
        };
    }

    /// <summary>Gets a value (as double) based on a known server setting section and key.</summary>
    /// <param name="section">The section of the server setting.</param>
    /// <param name="key">The key associated with the server setting.</param>
    /// <returns>A double precision number associated with the server setting, otherwise 0.0.</returns>
    public double GetValueAsDouble(string section, string key)
    {
        // Passes null when the setting is missing or empty, so the result is whatever ParseDouble
        // returns for null.
        return CoreGlobals.ParseDouble(GetValue(section, key));
    }

    /// <summary>Gets a value (as double) based on a known server setting section and key.</summary>
    /// <param name="section">The section of the server setting.</param>
    /// <param name="key">The key associated with the server setting.</param>
    /// <param name="defaultValue">The default value to assume if the server setting value is null or empty.</param>
    /// <returns>A double precision number associated with the server setting, otherwise default value.</returns>
    public double GetValueAsDouble(string section, string key, double defaultValue)
    {
        // The default is turned to text with the current culture and then parsed again, so its
        // value depends on ParseDouble reading that format back.
        return CoreGlobals.ParseDouble(GetValue(section, key, defaultValue.ToString()));
    }

    /// <summary>Gets a value (as integer) based on a known server setting section and key.</summary>
    /// <param name="section">The section of the server setting.</param>
    /// <param name="key">The key associated with the server setting.</param>
    /// <returns>An integer number associated with the server setting, otherwise 0.</returns>
    public int GetValueAsInteger(string section, string key)
    {
        return CoreGlobals.ParseInteger(GetValue(section, key));
    }

    /// <summary>Gets a value (as integer) based on a known server setting section and key.</summary>
    /// <param name="section">The section of the server setting.</param>
    /// <param name="key">The key associated with the server setting.</param>
    /// <param name="defaultValue">The default value to assume if the server setting value is null or empty.</param>
    /// <returns>An integer number associated with the server setting, otherwise default value.</returns>
    public int GetValueAsInteger(string section, string key, int defaultValue)
    {
        return CoreGlobals.ParseInteger(GetValue(section, key, defaultValue.ToString()));
    }

    /// <summary>Gets a value (as DateTime) based on a known server setting section and key.</summary>
    /// <param name="section">The section of the server setting.</param>
    /// <param name="key">The key associated with the server setting.</param>
    /// <returns>A date time associated with the server setting, otherwise 1/1/1980 12:00:00 AM.</returns>
    public DateTime GetValueAsDateTime(string section, string key)
    {
        return CoreGlobals.ParseDateTime(GetValue(section, key));
    }

    /// <summary>Gets a value (as DateTime) based on a known server setting section and key.</summary>
    /// <param name="section">The section of the server setting.</param>
    /// <param name="key">The key associated with the server setting.</param>
    /// <param name="defaultValue">The default value to assume if the server setting value is null or empty.</param>
    /// <returns>A date time associated with the server setting, otherwise 1/1/1980 12:00:00 AM.</returns>
    public DateTime GetValueAsDateTime(string section, string key, DateTime defaultValue)
    {
        // The default goes through the current culture's date format and is parsed back, so the
        // result can differ from the value passed in.
        return CoreGlobals.ParseDateTime(GetValue(section, key, defaultValue.ToString()));
    }

    /// <summary>Gets a value (as boolean) based on a known server setting section and key.</summary>
    /// <param name="section">The section of the server setting.</param>
    /// <param name="key">The key associated with the server setting.</param>
    /// <returns>A boolean value associated with the server setting, otherwise false.</returns>
    public bool GetValueAsBoolean(string section, string key)
    {
        return CoreGlobals.ParseBoolean(GetValue(section, key));
    }

    /// <summary>Gets a value (as boolean) based on a known server setting section and key.</summary>
    /// <param name="section">The section of the server setting.</param>
    /// <param name="key">The key associated with the server setting.</param>
    /// <param name="defaultValue">The default value to assume if the server setting value is null or empty.</param>
    /// <returns>A boolean value associated with the server setting, otherwise default value.</returns>
    public bool GetValueAsBoolean(string section, string key, bool defaultValue)
    {
        // The default becomes "True" or "False", while SetValueAsBoolean stores "1" or "0";
        // ParseBoolean has to read both.
        return CoreGlobals.ParseBoolean(GetValue(section, key, defaultValue.ToString()));
    }

    /// <summary>Gets the server setting value based on a known section and key.</summary>
    /// <param name="section">The specific section associated with the server setting.</param>
    /// <param name="key">The specific key used to retrieve the server setting value.</param>
    /// <param name="defaultValue">The default value to return in case the server setting value is null or empty.</param>
    /// <returns>The server setting value or default value in case null or empty.</returns>
    public string GetValue(string section, string key, string defaultValue = null)
    {
        // Lookup is always case-insensitive, no matter how the setting was stored.
        ServerSetting setting = this.FirstOrDefault((ServerSetting p) => string.Compare(p.Section, section, StringComparison.OrdinalIgnoreCase) == 0 && string.Compare(p.Key, key, StringComparison.OrdinalIgnoreCase) == 0);
        // An empty value counts as missing and returns the default; a value made only of spaces is
        // returned as it is.
        if (setting != null && !string.IsNullOrEmpty(setting.Value))
        {
            return setting.Value;
        }
        return defaultValue;
    }

    /// <summary>Sets the server setting value based on a known section and key.</summary>
    /// <param name="section">The specific section associated with the server setting.</param>
    /// <param name="key">The specific key used to set the server setting value.</param>
    /// <param name="value">The server setting value to set.</param>
    /// <returns>The server setting information that has been modified.</returns>
    public ServerSetting SetValue(string section, string key, string value)
    {
        return SetValue(section, key, BaseType.String, value);
    }

    /// <summary>Sets the server setting value based on a known section and key.</summary>
    /// <param name="section">The specific section associated with the server setting.</param>
    /// <param name="key">The specific key used to set the server setting value.</param>
    /// <param name="type">The server setting value type.</param>
    /// <param name="value">The server setting value to set.</param>
    /// <returns>The server setting information that has been modified.</returns>
    public ServerSetting SetValue(string section, string key, BaseType type, string value)
    {
        // Matches case-insensitively, so writing a key with different casing updates the existing
        // entry and keeps its first casing and its type.
        ServerSetting setting = Find(section, key);
        if (setting == null)
        {
            setting = new ServerSetting(section, key, type, value);
            // A new entry takes the given type; an existing entry keeps its type and only its
            // Value changes.
            Add(setting);
        }
        else
        {
            setting.Value = value;
        }
        return setting;
    }

    /// <summary>Sets the server setting value based on a known section and key.</summary>
    /// <param name="section">The specific section associated with the server setting.</param>
    /// <param name="key">The specific key used to set the server setting value.</param>
    /// <param name="value">The server setting value to set.</param>
    /// <returns>The server setting information that has been modified.</returns>
    public ServerSetting SetValueAsDateTime(string section, string key, DateTime value)
    {
        // Written with the fixed default culture so the stored text does not depend on the
        // machine's regional settings.
        return SetValue(section, key, BaseType.DateTime, value.ToString(CoreGlobals.DefaultCulture));
    }

    /// <summary>Sets the server setting value based on a known section and key.</summary>
    /// <param name="section">The specific section associated with the server setting.</param>
    /// <param name="key">The specific key used to set the server setting value.</param>
    /// <param name="value">The server setting value to set.</param>
    /// <returns>The server setting information that has been modified.</returns>
    public ServerSetting SetValueAsInteger(string section, string key, int value)
    {
        return SetValue(section, key, BaseType.Numeric, value.ToString(CoreGlobals.DefaultCulture));
    }

    /// <summary>Sets the server setting value based on a known section and key.</summary>
    /// <param name="section">The specific section associated with the server setting.</param>
    /// <param name="key">The specific key used to set the server setting value.</param>
    /// <param name="value">The server setting value to set.</param>
    /// <returns>The server setting information that has been modified.</returns>
    public ServerSetting SetValueAsDouble(string section, string key, double value)
    {
        // This stores the entry with the Integer type while the text may contain a decimal part,
        // for example "2.5".
        return SetValue(section, key, BaseType.Numeric, value.ToString(CoreGlobals.DefaultCulture));
    }

    /// <summary>Sets the server setting value based on a known section and key.</summary>
    /// <param name="section">The specific section associated with the server setting.</param>
    /// <param name="key">The specific key used to set the server setting value.</param>
    /// <param name="value">The server setting value to set.</param>
    /// <returns>The server setting information that has been modified.</returns>
    public ServerSetting SetValueAsBoolean(string section, string key, bool value)
    {
        // Booleans are stored as "1" or "0", not "True" or "False".
        return SetValue(section, key, BaseType.Boolean, Convert.ToString(Convert.ToInt32(value ? 1 : 0)));
    }

    /// <summary>Checks if a server setting information has a value.</summary>
    /// <param name="section">The section associated with the server setting.</param>
    /// <param name="key">The key associated with the server setting.</param>
    /// <returns>True if a server setting information contains a value, otherwise false.</returns>
    /// <remarks>This method performs a case insensitive search.</remarks>
    public bool HasValue(string section, string key)
    {
        return HasValue(section, key, ignoreCase: true);
    }

    /// <summary>Checks if a server setting information has a value.</summary>
    /// <param name="section">The section associated with the server setting.</param>
    /// <param name="key">The key associated with the server setting.</param>
    /// <param name="ignoreCase">If true a case insensitive search is used.</param>
    /// <returns>True if a server setting information contains a value, otherwise false.</returns>
    public bool HasValue(string section, string key, bool ignoreCase)
    {
        StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
        // Unlike GetValue, a value made only of spaces counts as no value here because it is
        // trimmed first.
        return this.Any((ServerSetting setting) => string.Compare(setting.Section, section, comparison) == 0 && string.Compare(setting.Key, key, comparison) == 0 && !string.IsNullOrEmpty(Strings.Trim(setting.Value)));
    }

    /// <summary>Gets all server settings that are not managed by the system (will not return Intelligence specific).</summary>
    /// <returns>An enumerator to iterate on all server settings that are configurable.</returns>
    public IEnumerable<ServerSetting> GetConfigurable()
    {
        // Excludes every setting flagged IsSystem; the section filter below works on this reduced
        // set.
        return this.Where((ServerSetting p) => !p.IsSystem);
    }

    /// <summary>Gets all configurable server settings under a specific section (will not return Intelligence specific).</summary>
    /// <param name="section">The specific section to enumerate.</param>
    /// <returns>An enumerator to iterate on all server settings that are configurable.</returns>
    public IEnumerable<ServerSetting> GetConfigurable(string section)
    {
        return GetConfigurable().Where((ServerSetting p) => string.Compare(p.Section, section, StringComparison.OrdinalIgnoreCase) == 0);
    }

    /// <summary>Gets a server setting given a specific key.</summary>
    public ServerSetting this[string key] => Find(key);

    /// <summary>Removes a server setting information from the collection by its unique id.</summary>
    /// <param name="id">The unique id of the server setting to be removed.</param>
    public void Remove(int id)
    {
        // Find returns null when the id is missing, so the base Remove gets null in that case.
        Remove(Find(id));
    }

    /// <summary>Remove a server setting information from the collection by its key.</summary>
    /// <param name="key">The key of the server setting.</param>
    public void Remove(string key)
    {
        // The key goes through the Name search, so a digits-only key is taken as an id.
        Remove(Find(key));
    }

    /// <summary>Removes a server setting information from the collection based on a known section and key.</summary>
    /// <param name="section">The preference section associated with the server setting to be removed.</param>
    /// <param name="key">The key associated with the server setting to be removed.</param>
    public void Remove(string section, string key)
    {
        Remove(Find(section, key));
    }

    /// <summary>Checks if a server setting is in the collection by its unique id.</summary>
    /// <param name="id">The unique id of the server setting to search for.</param>
    /// <returns>True if the unique id specifed is in the collection, otherwise false.</returns>
    public bool Contains(int id)
    {
        // The Id search converts its expression with Convert.ToInt32, so an id always matches by
        // number.
        return Find(id) != null;
    }

    /// <summary>Checks if a server setting is in the collection by its key.</summary>
    /// <param name="key">The key of the server setting to search for.</param>
    /// <returns>True if the key specifed is in the collection, otherwise false.</returns>
    public bool Contains(string key)
    {
        // The same Key-or-Id rule as Find(string) applies, so "42" checks for id 42, not for a key
        // named "42".
        return Find(key) != null;
    }

    /// <summary>Checks if a server setting is in the collection by its section and key.</summary>
    /// <param name="section">The section part of the server setting to search for.</param>
    /// <param name="key">The key part of the server setting to search for.</param>
    /// <returns>True if the key specifed is in the collection, otherwise false.</returns>
    public bool Contains(string section, string key)
    {
        return Find(section, key) != null;
    }

    /// <summary>Initializes a new instance of the collection with the specified capacity.</summary>
    public ServerSettings()
        : base(30)
    {
    }

    /// <summary>Initializes a new instance of the collection that is empty and has the specified initial capacity.</summary>
    /// <param name="capacity">The number of elements that the new collection can initially store.</param>
    public ServerSettings(int capacity)
        : base(capacity)
    {
    }

    /// <summary>Initializes a new instance of the collection through copy constructor.</summary>
    /// <param name="settings">The server setting information to copy references from.</param>
    public ServerSettings(IEnumerable<ServerSetting> settings)
        : base(settings)
    {
    }
}
