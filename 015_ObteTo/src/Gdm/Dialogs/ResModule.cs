using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using ObteTo.Gdm.Resources;

#pragma warning disable IDE1006
#pragma warning disable RCS1132
#pragma warning disable S109

namespace ObteTo.Gdm.Dialogs;

/// <summary>
/// Defines the <see cref="ResModule" />.
/// </summary>
internal static class ResModule
{
	/// <summary>
	/// Defines the _Resources.
	/// </summary>
	private static readonly System.Resources.ResourceManager _Resources;

	/// <summary>
	/// Defines the SELPKR_FREQUENCIES.
	/// </summary>
	public const int SELPKR_FREQUENCIES = 1;

	/// <summary>
	/// Defines the SELPKR_SCALES.
	/// </summary>
	public const int SELPKR_SCALES = 2;

	/// <summary>
	/// The GetSeparator.
	/// </summary>
	/// <param name="delimiter">The delimiter<see cref="DelimiterKind"/>.</param>
	/// <returns>The <see cref="string"/>.</returns>
	public static string GetSeparator(DelimiterKind delimiter)
	{
		// Automatic avoids clashing with the culture's decimal mark. When the decimal separator is
		// ",", it returns ";", so a value like 3,5 is not split. Otherwise it returns ",". Tab and
		// any unlisted kind fall through to a tab.
		return delimiter switch
		{
			DelimiterKind.Comma => ",",
			DelimiterKind.Semicolon => ";",
			DelimiterKind.Automatic => Application.CurrentCulture.NumberFormat.NumberDecimalSeparator == "," ? ";" : ",",
			_ => "\t",
		};
	}

	/// <summary>
	/// The LoadResData.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <returns>The <see cref="string"/>.</returns>
	public static string LoadResData(string key)
	{
		// Each loader forwards to GlobalResources with this assembly's resource manager, so keys
		// are looked up only in this module's resources.
		return GlobalResources.LoadResData(_Resources, key);
	}

	/// <summary>
	/// The LoadResData.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <param name="encoding">The encoding<see cref="System.Text.Encoding"/>.</param>
	/// <returns>The <see cref="string"/>.</returns>
	public static string LoadResData(string key, System.Text.Encoding encoding)
	{
		// Same lookup as the single-argument form, with the caller choosing the text encoding.
		return GlobalResources.LoadResData(_Resources, key, encoding);
	}

	/// <summary>
	/// The LoadResBytes.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <returns>The <see cref="byte[]"/>.</returns>
	public static byte[] LoadResBytes(string key)
	{
		// Returns the raw resource bytes for the key as GlobalResources supplies them.
		return GlobalResources.LoadResBytes(_Resources, key);
	}

	/// <summary>
	/// The LoadResStream.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <returns>The <see cref="UnmanagedMemoryStream"/>.</returns>
	public static UnmanagedMemoryStream LoadResStream(string key)
	{
		// The stream comes straight from GlobalResources. Disposing it is left to the caller.
		return GlobalResources.LoadResStream(_Resources, key);
	}

	/// <summary>
	/// The LoadResImage.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <param name="state">The state<see cref="ImageState"/>.</param>
	/// <param name="size">The size<see cref="ImageSize"/>.</param>
	/// <returns>The <see cref="Image"/>.</returns>
	public static Image LoadResImage(string key, ImageState state, ImageSize size = ImageSize.Small)
	{
		// Image overloads take either a state and a preset size, a preset size alone, or an
		// explicit Size. The preset defaults to Small16.
		return GlobalResources.LoadResImage(_Resources, key, state, size);
	}

	/// <summary>
	/// The LoadResBitmap.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <param name="state">The state<see cref="ImageState"/>.</param>
	/// <param name="size">The size<see cref="ImageSize"/>.</param>
	/// <returns>The <see cref="Bitmap"/>.</returns>
	public static Bitmap LoadResBitmap(string key, ImageState state, ImageSize size = ImageSize.Small)
	{
		// The Bitmap variants mirror the Image overloads with the same arguments.
		return GlobalResources.LoadResBitmap(_Resources, key, state, size);
	}

	/// <summary>
	/// The LoadResImage.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <param name="size">The size<see cref="ImageSize"/>.</param>
	/// <returns>The <see cref="Image"/>.</returns>
	public static Image LoadResImage(string key, ImageSize size = ImageSize.Small)
	{
		return GlobalResources.LoadResImage(_Resources, key, size);
	}

	/// <summary>
	/// The LoadResBitmap.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <param name="size">The size<see cref="ImageSize"/>.</param>
	/// <returns>The <see cref="Bitmap"/>.</returns>
	public static Bitmap LoadResBitmap(string key, ImageSize size = ImageSize.Small)
	{
		return GlobalResources.LoadResBitmap(_Resources, key, size);
	}

	/// <summary>
	/// The LoadResImage.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <param name="size">The size<see cref="Size"/>.</param>
	/// <returns>The <see cref="Image"/>.</returns>
	public static Image LoadResImage(string key, Size size)
	{
		return GlobalResources.LoadResImage(_Resources, key, size);
	}

	/// <summary>
	/// The LoadResBitmap.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <param name="size">The size<see cref="Size"/>.</param>
	/// <returns>The <see cref="Bitmap"/>.</returns>
	public static Bitmap LoadResBitmap(string key, Size size)
	{
		return GlobalResources.LoadResBitmap(_Resources, key, size);
	}

	/// <summary>
	/// The LoadResIconImage.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <returns>The <see cref="Image"/>.</returns>
	public static Image LoadResIconImage(string key)
	{
		// The icon-image loaders resolve the key as an icon resource rather than an image
		// resource.
		return GlobalResources.LoadResIconImage(_Resources, key);
	}

	/// <summary>
	/// The LoadResIconBitmap.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <returns>The <see cref="Bitmap"/>.</returns>
	public static Bitmap LoadResIconBitmap(string key)
	{
		return GlobalResources.LoadResIconBitmap(_Resources, key);
	}

	/// <summary>
	/// The LoadResIconImage.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <param name="size">The size<see cref="ImageSize"/>.</param>
	/// <returns>The <see cref="Image"/>.</returns>
	public static Image LoadResIconImage(string key, ImageSize size)
	{
		return GlobalResources.LoadResIconImage(_Resources, key, size);
	}

	/// <summary>
	/// The LoadResIconBitmap.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <param name="size">The size<see cref="ImageSize"/>.</param>
	/// <returns>The <see cref="Bitmap"/>.</returns>
	public static Bitmap LoadResIconBitmap(string key, ImageSize size)
	{
		return GlobalResources.LoadResIconBitmap(_Resources, key, size);
	}

	/// <summary>
	/// The LoadResIconImage.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <param name="size">The size<see cref="Size"/>.</param>
	/// <returns>The <see cref="Image"/>.</returns>
	public static Image LoadResIconImage(string key, Size size)
	{
		return GlobalResources.LoadResIconImage(_Resources, key, size);
	}

	/// <summary>
	/// The LoadResIconBitmap.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <param name="size">The size<see cref="Size"/>.</param>
	/// <returns>The <see cref="Bitmap"/>.</returns>
	public static Bitmap LoadResIconBitmap(string key, Size size)
	{
		return GlobalResources.LoadResIconBitmap(_Resources, key, size);
	}

	/// <summary>
	/// The LoadResIcon.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <returns>The <see cref="Icon"/>.</returns>
	public static Icon LoadResIcon(string key)
	{
		// Icon overloads follow the same pattern: no size, a preset size, or an explicit Size.
		return GlobalResources.LoadResIcon(_Resources, key);
	}

	/// <summary>
	/// The LoadResIcon.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <param name="size">The size<see cref="ImageSize"/>.</param>
	/// <returns>The <see cref="Icon"/>.</returns>
	public static Icon LoadResIcon(string key, ImageSize size)
	{
		return GlobalResources.LoadResIcon(_Resources, key, size);
	}

	/// <summary>
	/// The LoadResIcon.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <param name="size">The size<see cref="Size"/>.</param>
	/// <returns>The <see cref="Icon"/>.</returns>
	public static Icon LoadResIcon(string key, Size size)
	{
		return GlobalResources.LoadResIcon(_Resources, key, size);
	}

	/// <summary>
	/// The LoadResCursor.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <returns>The <see cref="Cursor"/>.</returns>
	public static Cursor LoadResCursor(string key)
	{
		// Cursor lookup goes through the same manager and key.
		return GlobalResources.LoadResCursor(_Resources, key);
	}

	/// <summary>
	/// The LoadResMenuString.
	/// </summary>
	/// <param name="id">The id<see cref="int"/>.</param>
	/// <returns>The <see cref="string"/>.</returns>
	public static string LoadResMenuString(int id)
	{
		// Menu strings are looked up by numeric id, optionally qualified by a key. The args
		// overloads pass values on for formatting.
		return GlobalResources.LoadResMenuString(_Resources, id);
	}

	/// <summary>
	/// The LoadResMenuString.
	/// </summary>
	/// <param name="id">The id<see cref="int"/>.</param>
	/// <param name="args">The args<see cref="object[]"/>.</param>
	/// <returns>The <see cref="string"/>.</returns>
	public static string LoadResMenuString(int id, params object[] args)
	{
		return GlobalResources.LoadResMenuString(_Resources, id, args);
	}

	/// <summary>
	/// The LoadResMenuString.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <param name="id">The id<see cref="int"/>.</param>
	/// <returns>The <see cref="string"/>.</returns>
	public static string LoadResMenuString(string key, int id)
	{
		return GlobalResources.LoadResMenuString(_Resources, key, id);
	}

	/// <summary>
	/// The LoadResMenuString.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <param name="id">The id<see cref="int"/>.</param>
	/// <param name="args">The args<see cref="object[]"/>.</param>
	/// <returns>The <see cref="string"/>.</returns>
	public static string LoadResMenuString(string key, int id, params object[] args)
	{
		return GlobalResources.LoadResMenuString(_Resources, key, id, args);
	}

	/// <summary>
	/// The LoadResString.
	/// </summary>
	/// <param name="id">The id<see cref="int"/>.</param>
	/// <returns>The <see cref="string"/>.</returns>
	public static string LoadResString(int id)
	{
		// String lookups accept an int id or a string key. The params overloads pass args for
		// formatting.
		return GlobalResources.LoadResString(_Resources, id);
	}

	/// <summary>
	/// The LoadResString.
	/// </summary>
	/// <param name="id">The id<see cref="int"/>.</param>
	/// <param name="args">The args<see cref="object[]"/>.</param>
	/// <returns>The <see cref="string"/>.</returns>
	public static string LoadResString(int id, params object[] args)
	{
		return GlobalResources.LoadResString(_Resources, id, args);
	}

	/// <summary>
	/// The LoadResString.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <returns>The <see cref="string"/>.</returns>
	public static string LoadResString(string key)
	{
		return GlobalResources.LoadResString(_Resources, key);
	}

	/// <summary>
	/// The LoadResString.
	/// </summary>
	/// <param name="key">The key<see cref="string"/>.</param>
	/// <param name="args">The args<see cref="object[]"/>.</param>
	/// <returns>The <see cref="string"/>.</returns>
	public static string LoadResString(string key, params object[] args)
	{
		return GlobalResources.LoadResString(_Resources, key, args);
	}

	/// <summary>
	/// Initializes static members of the <see cref="ResModule"/> class.
	/// </summary>
	static ResModule()
	{
		// The base name must match the embedded resource name in this assembly, or every lookup
		// above fails. The static constructor runs before the first member is used.
		_Resources = new System.Resources.ResourceManager("ObteTo.Gdm.Dialogs.Properties.Resources", typeof(ResModule).Assembly);
	}
}
