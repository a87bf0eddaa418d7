using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Extensibility
{
    using ObteTo.Gdm.Resources;

    /// <summary>
    /// Every member passes this assembly's own resource table to the shared GlobalResources loader,
    /// so keys resolve against "ObteTo.Gdm.Extensibility.Properties.Resources" and not the host's
    /// resources. Adding a resource here needs no code change; a new kind of resource needs a
    /// matching GlobalResources overload.
    /// </summary>
    internal static class ResModule
    {
        // static members
        private static readonly System.Resources.ResourceManager _Resources = new System.Resources.ResourceManager("ObteTo.Gdm.Extensibility.Properties.Resources", typeof(ResModule).Assembly);

        /// <summary>
        /// Loads string resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string LoadResData(string key)
        {
            // The lookup and any failure handling for an unknown key are left to GlobalResources;
            // this wrapper adds none.
            return GlobalResources.LoadResData(_Resources, key);
        }

        /// <summary>
        /// Loads string resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string LoadResData(string key, Encoding encoding)
        {
            // Use this overload when the stored bytes are not in the default text encoding; the
            // caller picks how they are decoded.
            return GlobalResources.LoadResData(_Resources, key, encoding);
        }

        /// <summary>
        /// Loads byte array resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static byte[] LoadResBytes(string key)
        {
            return GlobalResources.LoadResBytes(_Resources, key);
        }

        /// <summary>
        /// Loads stream resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static UnmanagedMemoryStream LoadResStream(string key)
        {
            // The returned stream is handed to the caller, who should dispose it.
            return GlobalResources.LoadResStream(_Resources, key);
        }

        /// <summary>
        /// Loads image resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <param name="state"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Image LoadResImage(string key, ImageState state, ImageSize size = ImageSize.Small)
        {
            // The state selects a variant of the same image key; the size defaults to the small
            // 16x16 form when omitted.
            return GlobalResources.LoadResImage(_Resources, key, state, size);
        }

        /// <summary>
        /// Loads image resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <param name="state"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Bitmap LoadResBitmap(string key, ImageState state, ImageSize size = ImageSize.Small)
        {
            return GlobalResources.LoadResBitmap(_Resources, key, state, size);
        }

        /// <summary>
        /// Loads image resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Image LoadResImage(string key, ImageSize size = ImageSize.Small)
        {
            // Same as the stateful overload but without a state, so the loader's default variant
            // is used.
            return GlobalResources.LoadResImage(_Resources, key, size);
        }

        /// <summary>
        /// Loads image resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Bitmap LoadResBitmap(string key, ImageSize size = ImageSize.Small)
        {
            return GlobalResources.LoadResBitmap(_Resources, key, size);
        }

        /// <summary>
        /// Loads image resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Image LoadResImage(string key, Size size)
        {
            // An explicit Size allows dimensions outside the ImageSize presets.
            return GlobalResources.LoadResImage(_Resources, key, size);
        }

        /// <summary>
        /// Loads image resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Bitmap LoadResBitmap(string key, Size size)
        {
            return GlobalResources.LoadResBitmap(_Resources, key, size);
        }

        /// <summary>
        /// Loads image resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static Image? LoadResIconImage(string key)
        {
            // Icon loaders are declared nullable, so callers must handle a null result.
            return GlobalResources.LoadResIconImage(_Resources, key);
        }

        /// <summary>
        /// Loads image resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static Bitmap? LoadResIconBitmap(string key)
        {
            return GlobalResources.LoadResIconBitmap(_Resources, key);
        }

        /// <summary>
        /// Loads image resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Image? LoadResIconImage(string key, ImageSize size)
        {
            return GlobalResources.LoadResIconImage(_Resources, key, size);
        }

        /// <summary>
        /// Loads image resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Bitmap? LoadResIconBitmap(string key, ImageSize size)
        {
            return GlobalResources.LoadResIconBitmap(_Resources, key, size);
        }

        /// <summary>
        /// Loads image resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Image? LoadResIconImage(string key, Size size)
        {
            return GlobalResources.LoadResIconImage(_Resources, key, size);
        }

        /// <summary>
        /// Loads image resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Bitmap? LoadResIconBitmap(string key, Size size)
        {
            return GlobalResources.LoadResIconBitmap(_Resources, key, size);
        }

        /// <summary>
        /// Loads icon resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static Icon? LoadResIcon(string key)
        {
            // Nullable return: check for null before assigning to a form or control.
            return GlobalResources.LoadResIcon(_Resources, key);
        }

        /// <summary>
        /// Loads icon resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Icon? LoadResIcon(string key, ImageSize size)
        {
            return GlobalResources.LoadResIcon(_Resources, key, size);
        }

        /// <summary>
        /// Loads icon resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Icon? LoadResIcon(string key, Size size)
        {
            return GlobalResources.LoadResIcon(_Resources, key, size);
        }

        /// <summary>
        /// Loads cursor resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static Cursor? LoadResCursor(string key)
        {
            // Nullable return: a null cursor must not be assigned as the active cursor without a
            // fallback.
            return GlobalResources.LoadResCursor(_Resources, key);
        }

        /// <summary>
        /// String used for menu displays ...
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string? LoadResMenuString(int id)
        {
            // Menu strings are looked up by numeric id; the nullable return means a missing id can
            // yield null.
            return GlobalResources.LoadResMenuString(_Resources, id);
        }

        /// <summary>
        /// String used for menu displays ...
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string LoadResMenuString(int id, params object?[]? args)
        {
            // The formatted overload returns a non-null string, with args inserted into the loaded
            // text.
            return GlobalResources.LoadResMenuString(_Resources, id, args);
        }

        /// <summary>
        /// String used for menu displays ...
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string? LoadResMenuString(string key, int id)
        {
            // The key narrows the lookup before the id is applied.
            return GlobalResources.LoadResMenuString(_Resources, key, id);
        }

        /// <summary>
        /// String used for menu displays ...
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string LoadResMenuString(string key, int id, params object?[]? args)
        {
            return GlobalResources.LoadResMenuString(_Resources, key, id, args);
        }

        /// <summary>
        /// Loads string resources ...
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string? LoadResString(int id)
        {
            // Nullable result: use the args overload when a non-null string is required.
            return GlobalResources.LoadResString(_Resources, id);
        }

        /// <summary>
        /// Loads string resources ...
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string LoadResString(int id, params object?[]? args)
        {
            return GlobalResources.LoadResString(_Resources, id, args);
        }

        /// <summary>
        /// Loads string resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string? LoadResString(string key)
        {
            // Lookup by name rather than numeric id; may yield null.
            return GlobalResources.LoadResString(_Resources, key);
        }

        /// <summary>
        /// Loads string resources ...
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string LoadResString(string key, params object?[]? args)
        {
            // Non-null form of the keyed lookup, with args formatted into the loaded text.
            return GlobalResources.LoadResString(_Resources, key, args);
        }
    }
}
