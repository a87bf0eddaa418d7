/*
 * Loads this assembly's embedded resources for the extensibility code. A static constructor
 * creates one ResourceManager for the "ObteTo.Gdm.Extensibility.Properties.Resources" base name,
 * and each public method hands it, with its own arguments, to the GlobalResources method of the
 * same name, so lookup, conversion and failure handling are GlobalResources' own. The class
 * carries no access modifier, so it is internal to this assembly.
 */
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Dialogs;

namespace ObteTo.Gdm.Extensibility
{
    static class ResModule
    {
        /// <summary>
        /// Set once in the static constructor and shared by every loader below.
        /// </summary>
        private static readonly System.Resources.ResourceManager _Resources;

        public static string LoadResData(string key) { return GlobalResources.LoadResData(_Resources, key); }
        /// <summary>
        /// Overload that lets the caller choose the text encoding for the resource data.
        /// </summary>
        public static string LoadResData(string key, System.Text.Encoding encoding) { return GlobalResources.LoadResData(_Resources, key, encoding); }
        public static byte[] LoadResBytes(string key) { return GlobalResources.LoadResBytes(_Resources, key); }
        public static System.IO.UnmanagedMemoryStream LoadResStream(string key) { return GlobalResources.LoadResStream(_Resources, key); }

        /// <summary>
        /// Image loaders take a key plus an ImageState, an ImageSize defaulting to Small, or an
        /// explicit Size.
        /// </summary>
        public static System.Drawing.Image LoadResImage(string key, ImageState state, ImageSize size = ImageSize.Small) { return GlobalResources.LoadResImage(_Resources, key, state, size); }
        public static System.Drawing.Bitmap LoadResBitmap(string key, ImageState state, ImageSize size = ImageSize.Small) { return GlobalResources.LoadResBitmap(_Resources, key, state, size); }

        public static System.Drawing.Image LoadResImage(string key, ImageSize size = ImageSize.Small) { return GlobalResources.LoadResImage(_Resources, key, size); }
        public static System.Drawing.Bitmap LoadResBitmap(string key, ImageSize size = ImageSize.Small) { return GlobalResources.LoadResBitmap(_Resources, key, size); }
        public static System.Drawing.Image LoadResImage(string key, Size size) { return GlobalResources.LoadResImage(_Resources, key, size); }
        public static System.Drawing.Bitmap LoadResBitmap(string key, Size size) { return GlobalResources.LoadResBitmap(_Resources, key, size); }

        /// <summary>
        /// Icon image and bitmap variants, again with no size, an ImageSize or a Size.
        /// </summary>
        public static System.Drawing.Image LoadResIconImage(string key) { return GlobalResources.LoadResIconImage(_Resources, key); }
        public static System.Drawing.Bitmap LoadResIconBitmap(string key) { return GlobalResources.LoadResIconBitmap(_Resources, key); }
        public static System.Drawing.Image LoadResIconImage(string key, ImageSize size) { return GlobalResources.LoadResIconImage(_Resources, key, size); }
        public static System.Drawing.Bitmap LoadResIconBitmap(string key, ImageSize size) { return GlobalResources.LoadResIconBitmap(_Resources, key, size); }
        public static System.Drawing.Image LoadResIconImage(string key, Size size) { return GlobalResources.LoadResIconImage(_Resources, key, size); }
        public static System.Drawing.Bitmap LoadResIconBitmap(string key, Size size) { return GlobalResources.LoadResIconBitmap(_Resources, key, size); }

        /// <summary>
        /// Returns System.Drawing.Icon objects in the same three size forms.
        /// </summary>
        public static System.Drawing.Icon LoadResIcon(string key) { return GlobalResources.LoadResIcon(_Resources, key); }
        public static System.Drawing.Icon LoadResIcon(string key, ImageSize size) { return GlobalResources.LoadResIcon(_Resources, key, size); }
        public static System.Drawing.Icon LoadResIcon(string key, Size size) { return GlobalResources.LoadResIcon(_Resources, key, size); }

        public static Cursor LoadResCursor(string key) { return GlobalResources.LoadResCursor(_Resources, key); }

        /// <summary>
        /// Menu strings are looked up by numeric id alone or together with a string key, each with
        /// an optional params argument list.
        /// </summary>
        public static string LoadResMenuString(int id) { return GlobalResources.LoadResMenuString(_Resources, id); }
        public static string LoadResMenuString(int id, params object[] args) { return GlobalResources.LoadResMenuString(_Resources, id, args); }
        public static string LoadResMenuString(string key, int id) { return GlobalResources.LoadResMenuString(_Resources, key, id); }
        public static string LoadResMenuString(string key, int id, params object[] args) { return GlobalResources.LoadResMenuString(_Resources, key, id, args); }

        /// <summary>
        /// Plain strings by numeric id or by key, each with an optional params argument list.
        /// </summary>
        public static string LoadResString(int id) { return GlobalResources.LoadResString(_Resources, id); }
        public static string LoadResString(int id, params object[] args) { return GlobalResources.LoadResString(_Resources, id, args); }
        public static string LoadResString(string key) { return GlobalResources.LoadResString(_Resources, key); }
        public static string LoadResString(string key, params object[] args) { return GlobalResources.LoadResString(_Resources, key, args); }


        /// <summary>
        /// The runtime runs this once, before the first use of any member, so _Resources is ready
        /// for every call; ResourceManager does not look for the resource set here, so a wrong base
        /// name surfaces only on the first lookup.
        /// </summary>
        static ResModule()
        {
            _Resources = new System.Resources.ResourceManager("ObteTo.Gdm.Extensibility.Properties.Resources", typeof(ResModule).Assembly);
        }
    }
}
