/*
 * Gives code in this assembly static loaders for text, encoded text, bytes, streams, images,
 * bitmaps, icons, cursors and menu strings. Each loader passes one shared ResourceManager, plus
 * the caller's key, id, size or format arguments, to the matching GlobalResources method and
 * returns that result directly. The manager is created once, in the static constructor, before any
 * loader can run. It is bound to the base name ObteTo.Gdm.Types.Properties.Resources in this
 * assembly, so every lookup here reads from that resource set.
 */
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using ObteTo.Gdm.Resources;
using global::System.ComponentModel;
using global::System.Text;

namespace ObteTo.Gdm.Types;

internal static class ResModule
{
    /// <summary>
    /// Shared by every loader below and assigned only in the static constructor, so it is never
    /// null by the time a loader runs.
    /// </summary>
    private static readonly global::System.Resources.ResourceManager _Resources;

    /// <summary>
    /// Runs once, before the first member access. Constructing a ResourceManager loads nothing yet,
    /// so a base name that doesn't match the embedded resource surfaces on the first lookup, not
    /// here.
    /// </summary>
    static ResModule()
    {
        _Resources = new System.Resources.ResourceManager("ObteTo.Gdm.Types.Properties.Resources", typeof(ResModule).Assembly);
    }

    public static string LoadResData(string key)
    {
        return GlobalResources.LoadResData(_Resources, key);
    }

    /// <summary>
    /// Same key lookup as the single-argument overload, with the caller's Encoding passed on as
    /// well.
    /// </summary>
    public static string LoadResData(string key, Encoding encoding)
    {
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

    #region Images

    /// <summary>
    /// The image and bitmap loaders come in three sizing forms: a state plus a size enum, a size
    /// enum alone (both defaulting to Size16), or an explicit Size. The Image and Bitmap variants
    /// differ only in return type.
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

    public static Image LoadResImage(string key, Size size)
    {
        return GlobalResources.LoadResImage(_Resources, key, size);
    }

    public static Bitmap LoadResBitmap(string key, Size size)
    {
        return GlobalResources.LoadResBitmap(_Resources, key, size);
    }

    /// <summary>
    /// Icon-based loaders mirror the image ones: no size, an ImageSize, or an explicit Size.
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

    /// <summary>
    /// Cursor lookup takes only a key and has no sizing overload.
    /// </summary>
    public static Cursor LoadResCursor(string key)
    {
        return GlobalResources.LoadResCursor(_Resources, key);
    }

    #endregion

    #region Strings

    public static string LoadResMenuString(int id)
    {
        return GlobalResources.LoadResMenuString(_Resources, id);
    }

    /// <summary>
    /// The params array goes through as-is, so LoadResMenuString(5, "a") passes args = { "a" }.
    /// </summary>
    public static string LoadResMenuString(int id, params object[] args)
    {
        return GlobalResources.LoadResMenuString(_Resources, id, args);
    }

    /// <summary>
    /// Menu strings can be qualified by a key as well as an id. Here a string followed by an int is
    /// read as key and id, whereas LoadResString("x", 5) below binds to the key overload with args
    /// = { 5 }.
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
    /// String lookups work by numeric id or by string key. Calling with a single int, e.g.
    /// LoadResString(100), picks this non-params overload. LoadResString(164, name) picks the next
    /// one, with args = { name }.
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

    #endregion
}
