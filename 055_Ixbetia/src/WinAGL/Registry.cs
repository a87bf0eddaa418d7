/*
 * Reads and writes Windows registry values through Microsoft.Win32.RegistryKey, where Section is a
 * subkey path under a chosen hive and Key names a value inside it. The hive handle, local or on a
 * remote Computer, and the section key are opened lazily on first use and then cached. Changing
 * Hive or Computer closes both handles, while changing Section closes only the key. Most
 * operations clear the stored error, catch any failure into Exception and return a default, so
 * callers check HasException afterwards. The ReadTest and WriteTest helpers probe access by
 * opening a key through RegOpenKeyEx.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
using Ixbetia.WinAPI;
using static Ixbetia.WinAPI.WinDeclarations;

namespace Ixbetia.WinAGL;

[DebuggerStepThrough]
public class Registry : IDisposable
{
    private RegistryHive _Hive;
    /// <summary>
    /// Cached base key for _Hive on _Computer; _RegKey is opened from it and must be closed before
    /// it.
    /// </summary>
    private RegistryKey _RegHive;
    private RegistryKey _RegKey;
    /// <summary>
    /// Last caught error; most members reset it to null on entry, so it reflects only the latest
    /// call.
    /// </summary>
    private Exception _Exception;
    private string _Computer;
    private string _Section;
    private string _Key;

    /// <summary>
    /// When no key can be opened, RegKey is null and the write is skipped; the open failure still
    /// shows in Exception, because RegKey records it after this clear.
    /// </summary>
    public void SetValue(string key, object value)
    {
        ClearException();
        try
        {
            RegKey?.SetValue(key, value);
        }
        catch (Exception ex)
        {
            _Exception = ex;
        }
    }

    public void SetValue(string key, object value, RegistryValueKind type)
    {
        ClearException();
        try
        {
            RegKey?.SetValue(key, value, type);
        }
        catch (Exception ex)
        {
            _Exception = ex;
        }
    }

    /// <summary>
    /// Setting Section first closes the cached key only when the section really differs (compared
    /// without case), so the next write reopens or creates the new subkey.
    /// </summary>
    public void SetValue(string section, string key, object value)
    {
        Section = section;
        SetValue(key, value);
    }

    public void SetValue(string section, string key, object value, RegistryValueKind type)
    {
        Section = section;
        SetValue(key, value, type);
    }

    /// <summary>
    /// Hive is set before Section because a new hive closes both cached handles, and the section
    /// must then be opened under the new hive.
    /// </summary>
    public void SetValue(RegistryHive hive, string section, string key, object value)
    {
        Hive = hive;
        Section = section;
        SetValue(key, value);
    }

    public void SetValue(RegistryHive hive, string section, string key, object value, RegistryValueKind type)
    {
        Hive = hive;
        Section = section;
        SetValue(key, value, type);
    }

    public object GetValue(string key, object @default = null)
    {
        ClearException();
        try
        {
            // Returns @default when no key is open, when the value is missing or null, and,
            // through the catch, on any error.
            return RegKey?.GetValue(key, @default) ?? @default;
        }
        catch (Exception ex)
        {
            _Exception = ex;
        }
        return @default;
    }

    public object GetValue(string section, string key, object @default = null)
    {
        Section = section;
        return GetValue(key, @default);
    }

    public object GetValue(RegistryHive hive, string section, string key, object @default = null)
    {
        Hive = hive;
        Section = section;
        return GetValue(key, @default);
    }

    /// <summary>
    /// Kind of the value named by Key; no open key, a missing value or any other failure gives
    /// Unknown, and a failure is kept in Exception.
    /// </summary>
    public RegistryValueKind Type
    {
        get
        {
            ClearException();
            try
            {
                return RegKey?.GetValueKind(_Key) ?? RegistryValueKind.Unknown;
            }
            catch (Exception ex)
            {
                _Exception = ex;
            }
            return RegistryValueKind.Unknown;
        }
    }

    /// <summary>
    /// Any failure, including having no open key, counts as absent; unlike the other members, this
    /// neither clears nor records Exception.
    /// </summary>
    public bool KeyExist
    {
        get
        {
            try
            {
                RegKey.GetValueKind(_Key);
                return true;
            }
            catch { return false; }
        }
    }

    /// <summary>
    /// Uses the Key property as the value name; the getter returns null on failure.
    /// </summary>
    public object Value
    {
        get
        {
            ClearException();
            try { return RegKey?.GetValue(_Key); }
            catch (Exception ex) { _Exception = ex; }
            return null;
        }
        set
        {
            ClearException();
            try { RegKey?.SetValue(_Key, value); }
            catch (Exception ex) { _Exception = ex; }
        }
    }

    /// <summary>
    /// Deletes a value, not a subkey; passing false means a missing value is not an error.
    /// </summary>
    public void DeleteKey(string name)
    {
        ClearException();
        try { RegKey?.DeleteValue(name, false); }
        catch (Exception ex) { _Exception = ex; }
    }

    /// <summary>
    /// With children, the whole subkey tree is deleted. Without it, DeleteSubKey ignores a missing
    /// subkey but fails into Exception if the subkey still has subkeys of its own.
    /// </summary>
    public void DeleteSection(string name, bool children)
    {
        ClearException();
        if (children)
        {
            try { RegKey?.DeleteSubKeyTree(name); }
            catch (Exception ex) { _Exception = ex; }
        }
        else
            DeleteSection(name);
    }

    public void DeleteSection(string name)
    {
        ClearException();
        try { RegKey?.DeleteSubKey(name, false); }
        catch (Exception ex) { _Exception = ex; }
    }

    public int KeyCount
    {
        get
        {
            ClearException();
            try { return RegKey?.ValueCount ?? 0; }
            catch (Exception ex) { _Exception = ex; }
            return 0;
        }
    }

    public string[] GetSections()
    {
        ClearException();
        try { return RegKey?.GetSubKeyNames() ?? []; }
        catch (Exception ex) { _Exception = ex; }
        return [];
    }

    public string[] GetKeys()
    {
        ClearException();
        try { return RegKey?.GetValueNames() ?? []; }
        catch (Exception ex) { _Exception = ex; }
        return [];
    }

    public int SectionCount
    {
        get
        {
            ClearException();
            try { return RegKey?.SubKeyCount ?? 0; }
            catch (Exception ex) { _Exception = ex; }
            return 0;
        }
    }

    /// <summary>
    /// Key only names a value and opens nothing, so changing it needs no reset; it is stored after
    /// Strings.Trim.
    /// </summary>
    public string Key { get => _Key; set => _Key = Strings.Trim(value); }

    public string Section
    {
        get => _Section;
        set
        {
            // Compared without case against the trimmed input, so 'Software\X' and 'software\x'
            // reuse the open key; any real change closes it for a lazy reopen.
            if (string.Compare(_Section, Strings.Trim(value), StringComparison.OrdinalIgnoreCase) == 0)
                return;
            _Section = Strings.Trim(value);
            ResetKey();
        }
    }

    public string Computer
    {
        get => _Computer;
        set
        {
            // An empty or null Computer means the local machine; a change closes the hive and the
            // key so the next access opens on the new target.
            if (string.Compare(_Computer, value, StringComparison.OrdinalIgnoreCase) == 0)
                return;
            _Computer = value;
            ResetHive();
        }
    }

    public RegistryHive Hive
    {
        get => _Hive;
        set
        {
            if (_Hive == value)
                return;
            _Hive = value;
            ResetHive();
        }
    }

    /// <summary>
    /// Flushes only handles that are already open; nothing is opened here.
    /// </summary>
    public void Flush()
    {
        _RegKey?.Flush();
        _RegHive?.Flush();
    }

    /// <summary>
    /// Opens the hive root (empty subkey name) with the given access mask; a return of 0 from
    /// RegOpenKeyEx means the open succeeded.
    /// </summary>
    public bool WriteTest()
    {
        nint hKey = IntPtr.Zero;
        return RegOpenKeyEx(WinGlobals.GetRegistryHandle(_Hive), string.Empty, 0, 0x20006, ref hKey) == 0;
    }

    public static bool WriteTest(RegistryHive hive)
    {
        nint hKey = IntPtr.Zero;
        return RegOpenKeyEx(WinGlobals.GetRegistryHandle(hive), string.Empty, 0, 0x20006, ref hKey) == 0;
    }

    /// <summary>
    /// Here section is a path relative to the hive root rather than the current Section.
    /// </summary>
    public bool WriteTest(string section)
    {
        nint hKey = IntPtr.Zero;
        return RegOpenKeyEx(WinGlobals.GetRegistryHandle(_Hive), section, 0, 0x20006, ref hKey) == 0;
    }

    public static bool WriteTest(RegistryHive hive, string section)
    {
        nint hKey = IntPtr.Zero;
        return RegOpenKeyEx(WinGlobals.GetRegistryHandle(hive), section, 0, 0x20006, ref hKey) == 0;
    }

    public bool ReadTest()
    {
        nint hKey = IntPtr.Zero;
        return RegOpenKeyEx(WinGlobals.GetRegistryHandle(_Hive), string.Empty, 0, 0x20019, ref hKey) == 0;
    }

    public static bool ReadTest(RegistryHive hive)
    {
        nint hKey = IntPtr.Zero;
        return RegOpenKeyEx(WinGlobals.GetRegistryHandle(hive), string.Empty, 0, 0x20019, ref hKey) == 0;
    }

    public bool ReadTest(string section)
    {
        nint hKey = IntPtr.Zero;
        return RegOpenKeyEx(WinGlobals.GetRegistryHandle(_Hive), section, 0, 0x20019, ref hKey) == 0;
    }

    public static bool ReadTest(RegistryHive hive, string section)
    {
        nint hKey = IntPtr.Zero;
        return RegOpenKeyEx(WinGlobals.GetRegistryHandle(hive), section, 0, 0x20019, ref hKey) == 0;
    }

    /// <summary>
    /// CreateSubKey opens the section and creates it when it is missing. If the read-write attempt
    /// throws, a read-only open is tried; the first error stays in _Exception even when that retry
    /// succeeds. If both attempts fail, _RegKey stays null, so the next access tries again.
    /// </summary>
    private RegistryKey RegKey
    {
        get
        {
            if (_RegKey is not null)
                return _RegKey;
            try { _RegKey = RegHive?.CreateSubKey(_Section, RegistryKeyPermissionCheck.ReadWriteSubTree); }
            catch (Exception ex)
            {
                _Exception = ex;
                try { _RegKey = RegHive?.CreateSubKey(_Section, RegistryKeyPermissionCheck.ReadSubTree); }
                catch (Exception exc) { _Exception = exc; }
            }
            return _RegKey;
        }
    }

    private RegistryKey RegHive
    {
        get
        {
            if (_RegHive is not null)
                return _RegHive;
            ClearException();
            // An empty Computer takes the local hive from WinGlobals; otherwise OpenRemoteBaseKey
            // connects to the named machine.
            try { _RegHive = string.IsNullOrEmpty(_Computer) ? WinGlobals.GetRegistryKey(_Hive) : RegistryKey.OpenRemoteBaseKey(_Hive, _Computer); }
            catch (Exception ex)
            {
                _Exception = ex;
                // On failure no hive is opened, so the next access tries again, and the error stays recorded.
                _RegHive = null;
            }
            return _RegHive;
        }
    }

    private void ResetKey()
    {
        if (_RegKey is null)
            return;
        _RegKey.Close();
        _RegKey.Dispose();
        _RegKey = null;
    }

    private void ResetHive()
    {
        // The section key is closed first because it was opened from the hive.
        ResetKey();
        if (_RegHive is null)
            return;
        _RegHive.Close();
        _RegHive?.Dispose();
        _RegHive = null;
    }

    public void Dispose() => ResetHive();

    public void ClearException() => _Exception = null;

    public bool HasException => _Exception is not null;

    public Exception Exception => _Exception;

    /// <summary>
    /// Defaults are the current-user hive, the local machine, and an empty section and key.
    /// </summary>
    public Registry()
    {
        _Hive = RegistryHive.CurrentUser;
        _Computer = string.Empty;
        _Section = string.Empty;
        _Key = string.Empty;
    }
}
