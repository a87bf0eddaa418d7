/*
 * Routes every resource lookup of this assembly through one ResourceManager bound to the
 * Properties.Resources base name in this assembly. Each public method hands that manager, with its
 * own arguments unchanged, to the GlobalResources method of the same name, so the lookup, decoding
 * and formatting rules live there. Callers need no setup, because the manager is created when the
 * class is first used.
 */
using System.Reflection;
using System.Text;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Resources;


namespace ObteTo.Gdm.Extensibility
{
 internal static class ResModule
 {
     /// <summary>
     /// The doubled backslash is a C# escape, so the constant holds a single backslash between its
     /// two path parts.
     /// </summary>
     public const string ChartViewerSettings = "Settings\\ChartViewer";
     public const string AdvancedChartSettingView = "AdvancedChartSettingView";

     /// <summary>
     /// Created once, at type initialization, and shared by every loader below. A ResourceManager
     /// reads its resources lazily, so a wrong base name or assembly only shows up when a key is
     /// first requested.
     /// </summary>
     static readonly System.Resources.ResourceManager _Resources = new System.Resources.ResourceManager("ObteTo.Gdm.Extensibility.Properties.Resources", typeof(ResModule).Assembly);

     #region R E S O U R C E S

     public static string LoadResData(string key)
     {
         return GlobalResources.LoadResData(_Resources, key);
     }

     /// <summary>
     /// Same as the overload above, but the caller's Encoding is passed through to GlobalResources
     /// as well.
     /// </summary>
     public static string LoadResData(string key, Encoding encoding)
     {
         return GlobalResources.LoadResData(_Resources, key, encoding);
     }

     public static byte[] LoadResBytes(string key)
     {
         return GlobalResources.LoadResBytes(_Resources, key);
     }

     public static System.IO.UnmanagedMemoryStream LoadResStream(string key)
     {
         return GlobalResources.LoadResStream(_Resources, key);
     }

     /// <summary>
     /// Size16 is an optional default, and C# compiles it into each call site, so a changed default
     /// reaches callers only after they are rebuilt. A call that gives a key and no ImageState
     /// binds to the key-and-ImageSize overload further down instead.
     /// </summary>
     public static Image LoadResImage(string key, ImageState state, ImageSize size = ImageSize.Size16)
     {
         return GlobalResources.LoadResImage(_Resources, key, state, size);
     }

     public static Bitmap LoadResBitmap(string key, ImageState state, ImageSize size = ImageSize.Size16)
     {
         return GlobalResources.LoadResBitmap(_Resources, key, state, size);
     }

     public static Image LoadResImage(string key, ImageSize size = ImageSize.Size16)
     {
         return GlobalResources.LoadResImage(_Resources, key, size);
     }

     public static Bitmap LoadResBitmap(string key, ImageSize size = ImageSize.Size16)
     {
         return GlobalResources.LoadResBitmap(_Resources, key, size);
     }

     /// <summary>
     /// The Size overloads take an explicit System.Drawing.Size instead of one of the ImageSize
     /// values.
     /// </summary>
     public static Image LoadResImage(string key, Size size)
     {
         return GlobalResources.LoadResImage(_Resources, key, size);
     }

     public static Bitmap LoadResBitmap(string key, Size size)
     {
         return GlobalResources.LoadResBitmap(_Resources, key, size);
     }

     /// <summary>
     /// Icon loaders follow the same pattern, but their overloads have no optional sizes, so the
     /// size must always be written out or left off entirely.
     /// </summary>
     public static Image LoadResIconImage(string key)
     {
         return GlobalResources.LoadResIconImage(_Resources, key);
     }

     public static Bitmap LoadResIconBitmap(string key)
     {
         return GlobalResources.LoadResIconBitmap(_Resources, key);
     }

     public static Image LoadResIconImage(string key, ImageSize size)
     {
         return GlobalResources.LoadResIconImage(_Resources, key, size);
     }

     public static Bitmap LoadResIconBitmap(string key, ImageSize size)
     {
         return GlobalResources.LoadResIconBitmap(_Resources, key, size);
     }

     public static Image LoadResIconImage(string key, Size size)
     {
         return GlobalResources.LoadResIconImage(_Resources, key, size);
     }

     public static Bitmap LoadResIconBitmap(string key, Size size)
     {
         return GlobalResources.LoadResIconBitmap(_Resources, key, size);
     }

     public static Icon LoadResIcon(string key)
     {
         return GlobalResources.LoadResIcon(_Resources, key);
     }

     public static Icon LoadResIcon(string key, ImageSize size)
     {
         return GlobalResources.LoadResIcon(_Resources, key, size);
     }

     public static Icon LoadResIcon(string key, Size size)
     {
         return GlobalResources.LoadResIcon(_Resources, key, size);
     }

     public static Cursor LoadResCursor(string key)
     {
         return GlobalResources.LoadResCursor(_Resources, key);
     }

     /// <summary>
     /// Menu strings are found by numeric id alone or by a key plus an id. The params overloads
     /// pass their format arguments along.
     /// </summary>
     public static string LoadResMenuString(int id)
     {
         return GlobalResources.LoadResMenuString(_Resources, id);
     }

     public static string LoadResMenuString(int id, params object[] args)
     {
         return GlobalResources.LoadResMenuString(_Resources, id, args);
     }

     public static string LoadResMenuString(string key, int id)
     {
         return GlobalResources.LoadResMenuString(_Resources, key, id);
     }

     public static string LoadResMenuString(string key, int id, params object[] args)
     {
         return GlobalResources.LoadResMenuString(_Resources, key, id, args);
     }

     public static string LoadResString(int id)
     {
         return GlobalResources.LoadResString(_Resources, id);
     }

     public static string LoadResString(int id, params object[] args) 
     {
         return GlobalResources.LoadResString(_Resources, id, args);
     }

     /// <summary>
     /// A call with only a key binds here rather than to the params overload below, because C#
     /// prefers a normal call over an expanded params call.
     /// </summary>
     public static string LoadResString(string key)
     {
         return GlobalResources.LoadResString(_Resources, key);
     }

     public static string LoadResString(string key, params object[] args)
     {
         return GlobalResources.LoadResString(_Resources, key, args);
     }

     #endregion
 }
}
