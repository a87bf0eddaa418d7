/*
 * Gives this assembly one shared resource manager for its Properties.Resources table, with typed
 * loaders over it. Each method passes its key or numeric id, plus any size, state, encoding or
 * format arguments, to the matching GlobalResources method along with that manager. Lookup rules,
 * fallbacks and errors therefore all come from GlobalResources. The loaders cover strings, raw
 * bytes, streams, images, bitmaps, icons, cursors and menu strings. Image overloads take either a
 * named ImageSize, which defaults to Small, or an exact Size.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Run
{
    /// <summary>
    /// The attribute makes the debugger step over these one-line forwarders instead of into them.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static class ResModule
    {
        /// <summary>
        /// Created once in the static constructor and read by every method; it is never replaced.
        /// </summary>
        private static readonly System.Resources.ResourceManager _Resources;

        /// <summary>
        /// Constant key string for other code to use; nothing in this class reads it.
        /// </summary>
        public const string ASNK_CODEEDITOR = "Settings.Scripting.Environment";

        /// <summary>
        /// Runs once before the first member is used, so the manager exists before any load call.
        /// The base name must match the embedded resource name, or no lookup will find anything.
        /// </summary>
        static ResModule()
        {
            _Resources = new System.Resources.ResourceManager("ObteTo.Gdm.Run.Properties.Resources", typeof(ResModule).Assembly);
        }

        public static string LoadResData(string key)
        {
            return GlobalResources.LoadResData(_Resources, key);
        }

        /// <summary>
        /// Same as the one-argument form, but the caller chooses the text encoding that
        /// GlobalResources uses.
        /// </summary>
        public static string LoadResData(string key, Encoding encoding)
        {
            return GlobalResources.LoadResData(_Resources, key, encoding);
        }

        /// <summary>
        /// Returns the raw resource bytes just as GlobalResources yields them.
        /// </summary>
        public static byte[] LoadResBytes(string key)
        {
            return GlobalResources.LoadResBytes(_Resources, key);
        }

        public static UnmanagedMemoryStream LoadResStream(string key)
        {
            return GlobalResources.LoadResStream(_Resources, key);
        }

        /// <summary>
        /// The ImageState overloads pick an image variant by state as well as by size.
        /// </summary>
        public static Image LoadResImage(string key, ImageState state, ImageSize size = ImageSize.Small)
        {
            return GlobalResources.LoadResImage(_Resources, key, state, size);
        }

        public static Bitmap LoadResBitmap(string key, ImageState state, ImageSize size = ImageSize.Small)
        {
            return GlobalResources.LoadResBitmap(_Resources, key, state, size);
        }

        public static Image LoadResImage(string key, ImageSize size = ImageSize.Small)
        {
            return GlobalResources.LoadResImage(_Resources, key, size);
        }

        public static Bitmap LoadResBitmap(string key, ImageSize size = ImageSize.Small)
        {
            return GlobalResources.LoadResBitmap(_Resources, key, size);
        }

        /// <summary>
        /// Taking a Size instead of an ImageSize lets callers ask for exact pixel dimensions.
        /// </summary>
        public static Image LoadResImage(string key, System.Drawing.Size size)
        {
            return GlobalResources.LoadResImage(_Resources, key, size);
        }

        public static Bitmap LoadResBitmap(string key, System.Drawing.Size size)
        {
            return GlobalResources.LoadResBitmap(_Resources, key, size);
        }

        /// <summary>
        /// The icon image and bitmap loaders go through the icon methods of GlobalResources, not
        /// the plain image ones.
        /// </summary>
        public static System.Drawing.Image LoadResIconImage(string key)
        {
            return GlobalResources.LoadResIconImage(_Resources, key);
        }

        public static System.Drawing.Bitmap LoadResIconBitmap(string key)
        {
            return GlobalResources.LoadResIconBitmap(_Resources, key);
        }

        public static System.Drawing.Image LoadResIconImage(string key, ImageSize size)
        {
            return GlobalResources.LoadResIconImage(_Resources, key, size);
        }

        public static Bitmap LoadResIconBitmap(string key, ImageSize size)
        {
            return GlobalResources.LoadResIconBitmap(_Resources, key, size);
        }

        public static Image LoadResIconImage(string key, System.Drawing.Size size)
        {
            return GlobalResources.LoadResIconImage(_Resources, key, size);
        }

        public static Bitmap LoadResIconBitmap(string key, System.Drawing.Size size)
        {
            return GlobalResources.LoadResIconBitmap(_Resources, key, size);
        }

        /// <summary>
        /// Returns an Icon object itself, not an image made from it.
        /// </summary>
        public static Icon LoadResIcon(string key)
        {
            return GlobalResources.LoadResIcon(_Resources, key);
        }

        public static Icon LoadResIcon(string key, ImageSize size)
        {
            return GlobalResources.LoadResIcon(_Resources, key, size);
        }

        public static Icon LoadResIcon(string key, System.Drawing.Size size)
        {
            return GlobalResources.LoadResIcon(_Resources, key, size);
        }

        public static Cursor LoadResCursor(string key)
        {
            return GlobalResources.LoadResCursor(_Resources, key);
        }

        /// <summary>
        /// Menu strings are found by numeric id; the overloads that take a key also pass that key
        /// on.
        /// </summary>
        public static string LoadResMenuString(int id)
        {
            return GlobalResources.LoadResMenuString(_Resources, id);
        }

        /// <summary>
        /// The format arguments are passed on unchanged, and formatting happens in GlobalResources.
        /// </summary>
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

        /// <summary>
        /// String lookups come in id-based and key-based forms, each with an overload that forwards
        /// format arguments.
        /// </summary>
        public static string LoadResString(int id)
        {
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
    }
}
