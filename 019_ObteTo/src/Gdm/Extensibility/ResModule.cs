/*
 * Wraps the shared GlobalResources loaders so that code in this assembly passes only a key or a
 * numeric id. Each method forwards its own arguments after the single ResourceManager field and
 * returns the helper's result unchanged. The field is set in the static constructor, which runs
 * before any loader, so no method sees it unset. Overloads differ only in how an image or icon
 * size is given (an ImageSize, or an explicit Size) and in whether strings are found by int id or
 * by string key.
 */
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Gives this assembly access to its own localized resources; every loader passes the single
    /// shared resource manager to the global loading helpers.
    /// </summary>
    internal static class ResModule
    {
        #region Fields

        /// <summary>
        /// Readonly and assigned only in the static constructor, so every loader uses the same base
        /// name and assembly for each lookup.
        /// </summary>
        private static readonly System.Resources.ResourceManager _Resources;

        #endregion Fields

        #region Methods

        public static string LoadResData(string key)
        {
            return GlobalResources.LoadResData(_Resources, key);
        }

        /// <summary>
        /// The encoding is handed to the helper as given; the one-argument overload above leaves
        /// that choice to the helper.
        /// </summary>
        public static string LoadResData(string key, System.Text.Encoding encoding)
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
        /// state has no default, so a call with only a key binds to the ImageSize overload below
        /// instead. Omitting size gives ImageSize.Small, as with every image and bitmap overload
        /// here that takes an ImageSize.
        /// </summary>
        public static System.Drawing.Image LoadResImage(string key, ImageState state, ImageSize size = ImageSize.Small)
        {
            return GlobalResources.LoadResImage(_Resources, key, state, size);
        }

        public static System.Drawing.Bitmap LoadResBitmap(string key, ImageState state, ImageSize size = ImageSize.Small)
        {
            return GlobalResources.LoadResBitmap(_Resources, key, state, size);
        }

        public static System.Drawing.Image LoadResImage(string key, ImageSize size = ImageSize.Small)
        {
            return GlobalResources.LoadResImage(_Resources, key, size);
        }

        public static System.Drawing.Bitmap LoadResBitmap(string key, ImageSize size = ImageSize.Small)
        {
            return GlobalResources.LoadResBitmap(_Resources, key, size);
        }

        /// <summary>
        /// An explicit Size is passed through unchanged, for sizes that no ImageSize value names.
        /// </summary>
        public static System.Drawing.Image LoadResImage(string key, System.Drawing.Size size)
        {
            return GlobalResources.LoadResImage(_Resources, key, size);
        }

        public static System.Drawing.Bitmap LoadResBitmap(string key, System.Drawing.Size size)
        {
            return GlobalResources.LoadResBitmap(_Resources, key, size);
        }

        /// <summary>
        /// The key-only icon loaders pass no size at all, so the size is left to the helper rather
        /// than defaulting to Small like the image loaders above.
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

        public static System.Drawing.Bitmap LoadResIconBitmap(string key, ImageSize size)
        {
            return GlobalResources.LoadResIconBitmap(_Resources, key, size);
        }

        public static System.Drawing.Image LoadResIconImage(string key, System.Drawing.Size size)
        {
            return GlobalResources.LoadResIconImage(_Resources, key, size);
        }

        public static System.Drawing.Bitmap LoadResIconBitmap(string key, System.Drawing.Size size)
        {
            return GlobalResources.LoadResIconBitmap(_Resources, key, size);
        }

        public static System.Drawing.Icon LoadResIcon(string key)
        {
            return GlobalResources.LoadResIcon(_Resources, key);
        }

        public static System.Drawing.Icon LoadResIcon(string key, ImageSize size)
        {
            return GlobalResources.LoadResIcon(_Resources, key, size);
        }

        public static System.Drawing.Icon LoadResIcon(string key, System.Drawing.Size size)
        {
            return GlobalResources.LoadResIcon(_Resources, key, size);
        }

        public static System.Windows.Forms.Cursor LoadResCursor(string key)
        {
            return GlobalResources.LoadResCursor(_Resources, key);
        }

        /// <summary>
        /// A call with no extra arguments binds here rather than to the params overload below,
        /// because C# prefers the normal form over the expanded params form.
        /// </summary>
        public static string LoadResMenuString(int id)
        {
            return GlobalResources.LoadResMenuString(_Resources, id);
        }

        public static string LoadResMenuString(int id, params object[] args)
        {
            return GlobalResources.LoadResMenuString(_Resources, id, args);
        }

        /// <summary>
        /// These overloads send a string key along with the id, and any args, to the helper.
        /// </summary>
        public static string LoadResMenuString(string key, int id)
        {
            return GlobalResources.LoadResMenuString(_Resources, key, id);
        }

        public static string LoadResMenuString(string key, int id, params object[] args)
        {
            return GlobalResources.LoadResMenuString(_Resources, key, id, args);
        }

        /// <summary>
        /// An int argument selects an id lookup and a string selects a key lookup. Args, when
        /// given, pass through unchanged.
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

        #endregion Methods

        /// <summary>
        /// The resource manager is built once, on first use of any loader, from the embedded
        /// resources of this assembly; the base name must match the embedded resource name or every
        /// lookup finds nothing.
        /// </summary>
        static ResModule()
        {
            // typeof(ResModule).Assembly ties the manager to the assembly that defines this class.
            // Lookups therefore search that assembly's embedded resources and the satellite
            // assemblies the ResourceManager finds for it.
            _Resources = new System.Resources.ResourceManager("ObteTo.Gdm.Extensibility.Properties.Resources", typeof(ResModule).Assembly);
        }
    }
}
