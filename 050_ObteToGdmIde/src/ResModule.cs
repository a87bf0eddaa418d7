/*
 * Gives the IDE one place to load its own resources: strings by numeric id or key, with or without
 * format arguments, plus raw data, byte arrays, streams, images, bitmaps, icons and cursors. Every
 * method passes the same `_Resources` manager as the first argument to the matching
 * `GlobalResources` helper and returns what that helper returns. The overloads differ only in how
 * the size or state of an image is chosen. The static constructor builds the manager once, so
 * callers never have to initialise anything before calling these methods.
 */
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.WebSockets;
using Microsoft.VisualBasic.CompilerServices;
namespace ObteTo.Gdm.Ide
{
    internal static class ResModule
    {
        /// <summary>
        /// Shared by every loader below. It is assigned only in the static constructor, so it is
        /// set before any method can run.
        /// </summary>
        private static readonly System.Resources.ResourceManager _Resources;

        /// <summary>
        /// This is a compile-time constant, so its value is copied into any caller at build time
        /// rather than read from this class when the program runs.
        /// </summary>
        public const string DEFAULT_WORKSPACE = "_DefaultWorkspace";

        /// <summary>
        /// Text loaders: this overload passes only the key, while the next one also passes the
        /// encoding the caller chooses.
        /// </summary>
        public static string LoadResData(string key)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResData(_Resources, key);
        }

        public static string LoadResData(string key, System.Text.Encoding encoding)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResData(_Resources, key, encoding);
        }

        /// <summary>
        /// Raw-data loaders: the bytes, or the unmanaged stream, are returned exactly as
        /// `GlobalResources` produces them for this manager.
        /// </summary>
        public static byte[] LoadResBytes(string key)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResBytes(_Resources, key);
        }

        public static UnmanagedMemoryStream LoadResStream(string key)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResStream(_Resources, key);
        }

        /// <summary>
        /// Image and bitmap loaders that take an `ImageState` as well as a size. They default to
        /// `ImageSize.Small` when the caller gives no size.
        /// </summary>
        public static Image LoadResImage(string key, ImageState state, ImageSize size = ImageSize.Small)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResImage(_Resources, key, state, size);
        }

        public static Bitmap LoadResBitmap(string key, ImageState state, ImageSize size = ImageSize.Small)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResBitmap(_Resources, key, state, size);
        }

        /// <summary>
        /// These overloads take no state and pick only an `ImageSize`, again defaulting to `Small`.
        /// </summary>
        public static Image LoadResImage(string key, ImageSize size = ImageSize.Small)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResImage(_Resources, key, size);
        }

        public static Bitmap LoadResBitmap(string key, ImageSize size = ImageSize.Small)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResBitmap(_Resources, key, size);
        }

        /// <summary>
        /// An explicit pixel `Size` replaces the `ImageSize` enumeration here.
        /// </summary>
        public static Image LoadResImage(string key, Size size)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResImage(_Resources, key, size);
        }

        public static Bitmap LoadResBitmap(string key, Size size)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResBitmap(_Resources, key, size);
        }

        /// <summary>
        /// Icon-to-image loaders follow the same three size forms: the default, an `ImageSize`, or
        /// a pixel `Size`.
        /// </summary>
        public static Image LoadResIconImage(string key)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResIconImage(_Resources, key);
        }

        public static Bitmap LoadResIconBitmap(string key)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResIconBitmap(_Resources, key);
        }

        public static Image LoadResIconImage(string key, ImageSize size)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResIconImage(_Resources, key, size);
        }

        public static Bitmap LoadResIconBitmap(string key, ImageSize size)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResIconBitmap(_Resources, key, size);
        }

        public static Image LoadResIconImage(string key, Size size)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResIconImage(_Resources, key, size);
        }

        public static Bitmap LoadResIconBitmap(string key, Size size)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResIconBitmap(_Resources, key, size);
        }

        /// <summary>
        /// These return an `Icon` object and use the same size forms as the image loaders.
        /// </summary>
        public static Icon LoadResIcon(string key)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResIcon(_Resources, key);
        }

        public static Icon LoadResIcon(string key, ImageSize size)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResIcon(_Resources, key, size);
        }

        public static Icon LoadResIcon(string key, Size size)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResIcon(_Resources, key, size);
        }

        public static Cursor LoadResCursor(string key)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResCursor(_Resources, key);
        }

        /// <summary>
        /// Menu strings are looked up by numeric id, optionally under a key. The `params` overloads
        /// forward the format arguments unchanged.
        /// </summary>
        public static string LoadResMenuString(int id)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResMenuString(_Resources, id);
        }

        public static string LoadResMenuString(int id, params object[] args)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResMenuString(_Resources, id, args);
        }

        public static string LoadResMenuString(string key, int id)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResMenuString(_Resources, key, id);
        }

        public static string LoadResMenuString(string key, int id, params object[] args)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResMenuString(_Resources, key, id, args);
        }

        /// <summary>
        /// General strings are looked up by numeric id or by key. The overloads with `params`
        /// forward the format arguments.
        /// </summary>
        public static string LoadResString(int id)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResString(_Resources, id);
        }

        public static string LoadResString(int id, params object[] args)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResString(_Resources, id, args);
        }

        public static string LoadResString(string key)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResString(_Resources, key);
        }

        public static string LoadResString(string key, params object[] args)
        {
            return ObteTo.Gdm.Resources.GlobalResources.LoadResString(_Resources, key, args);
        }

        /// <summary>
        /// The runtime runs a static constructor once, before the first use of any member of this
        /// class. This guarantees `_Resources` is ready before the first load.
        /// </summary>
        static ResModule()
        {
            // The base name and the assembly tie lookups to this assembly's `Properties.Resources`
            // table. A `ResourceManager` reads nothing until a resource is actually requested.
            _Resources = new System.Resources.ResourceManager("ObteTo.Gdm.Ide.Properties.Resources", typeof(ResModule).Assembly);
        }
    }
}
