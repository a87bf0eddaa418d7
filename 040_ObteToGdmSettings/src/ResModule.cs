/*
 * Gives this assembly's code one place to load strings, bytes, streams, images, icons and cursors
 * from its embedded resources. A single ResourceManager is bound to this assembly's
 * Properties.Resources base name and created once at type initialization. It is passed, with the
 * key or id, on every call to the shared GlobalResources helpers, which do the lookup and
 * conversion. The class keeps no other state, so calls may come in any order.
 */
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;

namespace ObteTo.Gdm.Settings
{
    internal static class ResModule
    {
        /// <summary>
        /// The base name must match the embedded resource's full name in this assembly.
        /// ResourceManager reports a mismatch only when a lookup runs, not here.
        /// </summary>
        private static readonly ResourceManager _Resources = new ResourceManager("ObteTo.Gdm.Settings.Properties.Resources", typeof(ResModule).Assembly);

        public static string LoadResData(string key)
        {
            return Resources.GlobalResources.LoadResData(_Resources, key);
        }

        public static string LoadResData(string key, Encoding encoding)
        {
            return Resources.GlobalResources.LoadResData(_Resources, key, encoding);
        }

        public static byte[] LoadResBytes(string key)
        {
            return Resources.GlobalResources.LoadResBytes(_Resources, key);
        }

        public static UnmanagedMemoryStream LoadResStream(string key)
        {
            return Resources.GlobalResources.LoadResStream(_Resources, key);
        }

        /// <summary>
        /// Image loaders come in three size forms: ImageSize with Small as the default, ImageSize
        /// without a default for icons, and an explicit Size.
        /// </summary>
        public static Image LoadResImage(string key, ImageState state, ImageSize size = ImageSize.Small)
        {
            return Resources.GlobalResources.LoadResImage(_Resources, key, state, size);
        }

        public static Bitmap LoadResBitmap(string key, ImageState state, ImageSize size = ImageSize.Small)
        {
            return Resources.GlobalResources.LoadResBitmap(_Resources, key, state, size);
        }

        /// <summary>
        /// A call with only a key, such as LoadResImage(name), binds here with ImageSize.Small,
        /// because the ImageState overloads need a state argument.
        /// </summary>
        public static Image LoadResImage(string key, ImageSize size = ImageSize.Small)
        {
            return Resources.GlobalResources.LoadResImage(_Resources, key, size);
        }

        public static Bitmap LoadResBitmap(string key, ImageSize size = ImageSize.Small)
        {
            return Resources.GlobalResources.LoadResBitmap(_Resources, key, size);
        }

        public static Image LoadResImage(string key, Size size)
        {
            return Resources.GlobalResources.LoadResImage(_Resources, key, size);
        }

        public static Bitmap LoadResBitmap(string key, Size size)
        {
            return Resources.GlobalResources.LoadResBitmap(_Resources, key, size);
        }

        /// <summary>
        /// A call with only a key binds to this overload rather than the ImageSize one, which has
        /// no default for icon images.
        /// </summary>
        public static Image LoadResIconImage(string key)
        {
            return Resources.GlobalResources.LoadResIconImage(_Resources, key);
        }

        public static Bitmap LoadResIconBitmap(string key)
        {
            return Resources.GlobalResources.LoadResIconBitmap(_Resources, key);
        }

        public static Image LoadResIconImage(string key, ImageSize size)
        {
            return Resources.GlobalResources.LoadResIconImage(_Resources, key, size);
        }

        public static Bitmap LoadResIconBitmap(string key, ImageSize size)
        {
            return Resources.GlobalResources.LoadResIconBitmap(_Resources, key, size);
        }

        public static Image LoadResIconImage(string key, Size size)
        {
            return Resources.GlobalResources.LoadResIconImage(_Resources, key, size);
        }

        public static Bitmap LoadResIconBitmap(string key, Size size)
        {
            return Resources.GlobalResources.LoadResIconBitmap(_Resources, key, size);
        }

        public static Icon LoadResIcon(string key)
        {
            return Resources.GlobalResources.LoadResIcon(_Resources, key);
        }

        public static Icon LoadResIcon(string key, ImageSize size)
        {
            return Resources.GlobalResources.LoadResIcon(_Resources, key, size);
        }

        public static Icon LoadResIcon(string key, Size size)
        {
            return Resources.GlobalResources.LoadResIcon(_Resources, key, size);
        }

        public static Cursor LoadResCursor(string key)
        {
            return Resources.GlobalResources.LoadResCursor(_Resources, key);
        }

        /// <summary>
        /// A call with just an id binds to this overload, not the params one, because C# prefers a
        /// match without an expanded params array.
        /// </summary>
        public static string LoadResMenuString(int id)
        {
            return Resources.GlobalResources.LoadResMenuString(_Resources, id);
        }

        public static string LoadResMenuString(int id, params object[] args)
        {
            return Resources.GlobalResources.LoadResMenuString(_Resources, id, args);
        }

        /// <summary>
        /// Here the key comes first and the id second, unlike the id-only overloads.
        /// </summary>
        public static string LoadResMenuString(string key, int id)
        {
            return Resources.GlobalResources.LoadResMenuString(_Resources, key, id);
        }

        public static string LoadResMenuString(string key, int id, params object[] args)
        {
            return Resources.GlobalResources.LoadResMenuString(_Resources, key, id, args);
        }

        /// <summary>
        /// Strings are looked up either by numeric id or by key; the params overloads pass the
        /// argument array along with the id or key.
        /// </summary>
        public static string LoadResString(int id)
        {
            return Resources.GlobalResources.LoadResString(_Resources, id);
        }

        public static string LoadResString(int id, params object[] args)
        {
            return Resources.GlobalResources.LoadResString(_Resources, id, args);
        }

        public static string LoadResString(string key)
        {
            return Resources.GlobalResources.LoadResString(_Resources, key);
        }

        public static string LoadResString(string key, params object[] args)
        {
            return Resources.GlobalResources.LoadResString(_Resources, key, args);
        }
    }
}
