/*
 * Loads strings, raw data, streams, images, icons and cursors from this assembly's embedded
 * resource set. It does so by handing one shared ResourceManager to GlobalResources. The manager
 * is built once in the static constructor. Each method passes that manager, along with its key or
 * numeric id, to the GlobalResources method of the same name, so lookup, argument handling and
 * image sizing all happen there.
 */
using System.IO;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using ImageState = ObteTo.Gdm.ImageState;
using ImageSize = ObteTo.Gdm.ImageSize;
using g = ObteTo.Gdm.Resources.GlobalResources;


namespace ObteTo.Gdm.Extensibility
{
    internal static class ResModule
    {
        #region Load Resource Methods

        /// <summary>
        /// Built once and then shared by every loader; because it is readonly, it cannot be swapped
        /// for another resource set.
        /// </summary>
        private static readonly ResourceManager _Resources;

        static ResModule()
        {
            // The base name must match an embedded resources name in this assembly. If it does
            // not, ResourceManager fails when a resource is first read, not at construction.
            _Resources = new ResourceManager("ObteTo.Gdm.Extensibility.Properties.Resources", typeof(ResModule).Assembly);
        }

        /// <summary>
        /// Each overload is a one-line forward, so a missing key or id is handled entirely by
        /// GlobalResources.
        /// </summary>
        public static string LoadResData(string key) { return g.LoadResData(_Resources, key); }
        public static string LoadResData(string key, Encoding encoding) { return g.LoadResData(_Resources, key, encoding); }
        public static byte[] LoadResBytes(string key) { return g.LoadResBytes(_Resources, key); }
        public static UnmanagedMemoryStream LoadResStream(string key) { return g.LoadResStream(_Resources, key); }
        /// <summary>
        /// Image and bitmap overloads without a size argument use ImageSize.Size16, and the Size
        /// overloads pass exact dimensions instead. The state overloads also pass an ImageState.
        /// </summary>
        public static Image LoadResImage(string key, ImageState state, ImageSize size = ImageSize.Size16) { return g.LoadResImage(_Resources, key, state, size); }
        public static Bitmap LoadResBitmap(string key, ImageState state, ImageSize size = ImageSize.Size16) { return g.LoadResBitmap(_Resources, key, state, size); }
        public static Image LoadResImage(string key, ImageSize size = ImageSize.Size16) { return g.LoadResImage(_Resources, key, size); }
        public static Bitmap LoadResBitmap(string key, ImageSize size = ImageSize.Size16) { return g.LoadResBitmap(_Resources, key, size); }
        public static Image LoadResImage(string key, Size size) { return g.LoadResImage(_Resources, key, size); }
        public static Bitmap LoadResBitmap(string key, Size size) { return g.LoadResBitmap(_Resources, key, size); }
        /// <summary>
        /// The icon-image overloads mirror the plain image ones: key only, key with ImageSize, or
        /// key with Size.
        /// </summary>
        public static Image LoadResIconImage(string key) { return g.LoadResIconImage(_Resources, key); }
        public static Bitmap LoadResIconBitmap(string key) { return g.LoadResIconBitmap(_Resources, key); }
        public static Image LoadResIconImage(string key, ImageSize size) { return g.LoadResIconImage(_Resources, key, size); }
        public static Bitmap LoadResIconBitmap(string key, ImageSize size) { return g.LoadResIconBitmap(_Resources, key, size); }
        public static Image LoadResIconImage(string key, Size size) { return g.LoadResIconImage(_Resources, key, size); }
        public static Bitmap LoadResIconBitmap(string key, Size size) { return g.LoadResIconBitmap(_Resources, key, size); }
        public static Icon LoadResIcon(string key) { return g.LoadResIcon(_Resources, key); }
        public static Icon LoadResIcon(string key, ImageSize size) { return g.LoadResIcon(_Resources, key, size); }
        public static Icon LoadResIcon(string key, Size size) { return g.LoadResIcon(_Resources, key, size); }
        public static Cursor LoadResCursor(string key) { return g.LoadResCursor(_Resources, key); }
        /// <summary>
        /// Numeric ids and string keys are separate overloads. The params versions hand their args
        /// on with the id unchanged.
        /// </summary>
        public static string LoadResMenuString(int id) { return g.LoadResMenuString(_Resources, id); }
        public static string LoadResMenuString(int id, params object[] args) { return g.LoadResMenuString(_Resources, id, args); }
        public static string LoadResMenuString(string key, int id) { return g.LoadResMenuString(_Resources, key, id); }
        public static string LoadResMenuString(string key, int id, params object[] args) { return g.LoadResMenuString(_Resources, key, id, args); }
        public static string LoadResString(int id) { return g.LoadResString(_Resources, id); }
        public static string LoadResString(int id, params object[] args) { return g.LoadResString(_Resources, id, args); }
        public static string LoadResString(string key) { return g.LoadResString(_Resources, key); }
        public static string LoadResString(string key, params object[] args) { return g.LoadResString(_Resources, key, args); }

        #endregion
    }
}
