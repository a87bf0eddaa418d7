/*
 * Gives the IDE one static entry point to its own embedded resources. Each loader passes the same
 * ResourceManager, bound to this assembly's Properties.Resources table, to the matching
 * GlobalResources helper, along with the caller's key, id, size, state or format arguments. It
 * also works out where the application and its Bin folder live. All fields are set once in the
 * static constructor, which runs before any member is first used.
 */
#region using

using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Resources;

#endregion

namespace ObteTo.Gcb.Ide
{
    internal static class ResModule
    {
        // Private Concrete Properties
        private static readonly System.Resources.ResourceManager _Resources;

        /// <summary>
        /// Set from the directory of the executing assembly's file.
        /// </summary>
        private static readonly string _AppFolder; // Typically Gcb folder
        /// <summary>
        /// Either AppFolder\Bin, if that directory exists when the type loads, or the shared
        /// GdmGlobals.BinFolder. It is not rechecked later.
        /// </summary>
        private static readonly string _BinFolder; // Typically Bin folder

        // API Properties

        public static string BinFolder
        {
            get { return _BinFolder; }
        }

        public static string AppFolder
        {
            get { return _AppFolder; }
        }

        // Load stuff

        public static string LoadResData(string key)
        {
            return GlobalResources.LoadResData(_Resources, key);
        }

        public static string LoadResData(string key, Encoding encoding)
        {
            // Same lookup as the one-argument overload, but with an explicit text encoding handed
            // to GlobalResources.
            return GlobalResources.LoadResData(_Resources, key, encoding);
        }

        public static byte[] LoadResBytes(string key)
        {
            return GlobalResources.LoadResBytes(_Resources, key);
        }

        public static UnmanagedMemoryStream LoadResStream(string key)
        {
            return GlobalResources.LoadResStream(_Resources, key);
        }

        // Icon array handling

        /// <param name="key">Icon resource name without size suffix</param>
        /// <param name="state">Icon state: Enabled, Disabled, Hot</param>
        /// <param name="size">Icon size: 16x16 (default), 32x32 or 48x48 (retina)</param>
        /// <returns></returns>
        /// <remarks>Returns icon from the resx resources library</remarks>
        public static Image LoadResImage(string key, ImageState state, ImageSize size = ImageSize.Small)
        {
            // Forwards key, state and size unchanged, and the size defaults to ImageSize.Small
            // when omitted.
            return GlobalResources.LoadResImage(_Resources, key, state, size);
        }

        /// <summary>
        /// The Bitmap loaders mirror the Image overloads with the same arguments.
        /// </summary>
        public static Bitmap LoadResBitmap(string key, ImageState state, ImageSize size = ImageSize.Small)
        {
            return GlobalResources.LoadResBitmap(_Resources, key, state, size);
        }

        public static Image LoadResImage(string key, ImageSize size = ImageSize.Small)
        {
            // These overloads take no state argument. The Size overloads below take an exact pixel
            // size instead of an ImageSize value.
            return GlobalResources.LoadResImage(_Resources, key, size);
        }

        public static Bitmap LoadResBitmap(string key, ImageSize size = ImageSize.Small)
        {
            return GlobalResources.LoadResBitmap(_Resources, key, size);
        }

        public static Image LoadResImage(string key, Size size)
        {
            return GlobalResources.LoadResImage(_Resources, key, size);
        }

        public static Bitmap LoadResBitmap(string key, Size size)
        {
            return GlobalResources.LoadResBitmap(_Resources, key, size);
        }

        public static Image LoadResIconImage(string key)
        {
            // The icon loaders forward to separate GlobalResources icon helpers, in Image, Bitmap
            // or Icon form, with no size, an ImageSize or an exact Size.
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

        // Cursor handling

        /// <param name="key">Cursor resource name</param>
        /// <returns></returns>
        /// <remarks>Returns a Cursor from the resx resources library</remarks>
        public static Cursor LoadResCursor(string key)
        {
            return GlobalResources.LoadResCursor(_Resources, key);
        }

        public static string LoadResMenuString(int id)
        {
            // Menu strings are looked up by numeric id, optionally together with a key, and the
            // params overloads pass their format arguments through.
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
            // Plain strings by numeric id or by key. MyApp and frmSplash use the id form, with
            // format arguments for the splash labels.
            return GlobalResources.LoadResString(_Resources, id);
        }

        public static string LoadResString(int id, params object[] args)
        {
            return GlobalResources.LoadResString(_Resources, id, args);
        }

        public static string LoadResString(string key)
        {
            return GlobalResources.LoadResString(_Resources, key);
        }

        public static string LoadResString(string key, params object[] args)
        {
            return GlobalResources.LoadResString(_Resources, key, args);
        }

        static ResModule()
        {
            // Taken from the assembly's file location, so it does not depend on the current
            // working directory.
            _AppFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The base name must match the embedded resources' namespace-qualified name, or
            // lookups through _Resources fail.
            _Resources = new System.Resources.ResourceManager("ObteTo.Gcb.Ide.Properties.Resources", typeof(ResModule).Assembly);
            var binFolder = Path.Combine(_AppFolder, "Bin");
            // Example: with a Bin subfolder beside the assembly, BinFolder is AppFolder\Bin;
            // without one, GdmGlobals.BinFolder is used.
            _BinFolder = Directory.Exists(binFolder) ? binFolder : GdmGlobals.BinFolder;
        }
    }
}
