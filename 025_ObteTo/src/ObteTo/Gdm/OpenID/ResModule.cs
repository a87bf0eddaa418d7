namespace ObteTo.Gdm.OpenID
{
  using ObteTo.Gdm.Core;
  using Microsoft.Win32;
  using System;
  using System.Diagnostics;
  using System.Drawing;
  using System.IO;
  using System.Reflection;
  using System.Resources;
  using System.Text;

  /// <summary>Resources module</summary>
  [DebuggerStepThrough]
  internal static class ResModule
  {
    /// <summary>
    /// Created once in the static constructor and shared by all LoadRes overloads.
    /// </summary>
    private static readonly ResourceManager _Resources;
    /// <summary>
    /// Null until AppName is first read, then cached.
    /// </summary>
    private static string _AppName;

    /// <summary>Get application module name (usually .exe file name) for localization</summary>
    public static string AppName
    {
      get
      {
        // When there is no entry assembly, the process name is used; it has no ".exe" suffix, so
        // SetBrowserEmulation would return early for that name.
        return _AppName ?? (_AppName = (Assembly.GetEntryAssembly() != null ? Path.GetFileName(Assembly.GetEntryAssembly().Location) : Process.GetCurrentProcess().ProcessName).ToLower());
      }
    }

    public static void SetBrowserEmulation(string name)
    {
      // Only executable names are written; the check is case-sensitive.
      if(string.IsNullOrEmpty(name) || !name.EndsWith(".exe"))
        return;
      // Any failure, such as denied registry access, is ignored, so the emulation setting is
      // best-effort.
      try
      {
        // http://stackoverflow.com/questions/16195010/control-webbrowser-issue
        using(var key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", true, RegistryOptions.Volatile))
        {
          const int value = 10001; // IE10 Standards mode
          // Writes only when the value is missing or different, so repeat calls leave the registry
          // unchanged.
          if(!key.ContainsValue(name) || key.GetValueAsInteger(name, 0) != value)
            key.SetValue(name, value);
        }
      }
      catch
      {
      }
    }

    public static string LoadResData(string key)
    {
      return _Resources.LoadData(key);
    }

    public static string LoadResData(string key, Encoding encoding)
    {
      return _Resources.LoadData(key, encoding);
    }

    public static byte[] LoadResBytes(string key)
    {
      return _Resources.LoadBytes(key);
    }

    public static UnmanagedMemoryStream LoadResStream(string key)
    {
      return _Resources.LoadStream(key);
    }

    public static Icon LoadResIcon(string key)
    {
      return _Resources.GetObject(key) as Icon;
    }

    public static string LoadResString(int id)
    {
      return _Resources.LoadString(id);
    }

    public static string LoadResString(int id, params object[] args)
    {
      return _Resources.LoadString(id, args);
    }

    public static string LoadResString(string key)
    {
      return _Resources.LoadString(key);
    }

    public static string LoadResString(string key, params object[] args)
    {
      return _Resources.LoadString(key, args);
    }

    static ResModule()
    {
      // The base name must match the embedded resource name; a mismatch surfaces as
      // MissingManifestResourceException on the first lookup, not here.
      _Resources = new ResourceManager("ObteTo.Gdm.OpenID.Properties.Resources", typeof(ResModule).Assembly);
    }
  }
}
