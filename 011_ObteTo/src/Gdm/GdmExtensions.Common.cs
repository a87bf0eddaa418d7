using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using Microsoft.Win32;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm
{
    // Small general helpers that the pieces of this part and the parts above it call and that no
    // compiled part holds.
    public static partial class GdmExtensions
    {
        /// <summary>The [Description] text of an enum value; the fallback when it has none.</summary>
        public static string GetDescription(this Enum value, string defaultValue = null)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field != null ? (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) : null;
            return attribute != null ? attribute.Description : (defaultValue ?? value.ToString());
        }

        /// <summary>The texts without repeats; ignoreCase makes "Abc" and "abc" one.</summary>
        public static IEnumerable<string> Distinct(this IEnumerable<string> source, bool ignoreCase)
        {
            return source.Distinct(ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
        }
        /// <summary>Reads a whole number written in invariant form; 0 when it is not one.</summary>
        public static int ParseInteger(this string value)
        {
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result) ? result : 0;
        }

        /// <summary>The object stored under the key; null when there is none.</summary>
        public static object LoadObject(this System.Resources.ResourceManager manager, string key)
        {
            return manager.GetObject(key);
        }

        /// <summary>The image stored under this key in the resources; null when there is none.</summary>
        public static Image LoadImage(this string key, System.Resources.ResourceManager manager)
        {
            return manager.GetObject(key) as Image;
        }

        /// <summary>The leading run of letters ("GDM2" gives "GDM", "Step12" gives "Step").</summary>
        public static string GetStartingLetters(this string value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            var length = 0;
            while (length < value.Length && char.IsLetter(value[length])) length++;
            return value.Substring(0, length);
        }

        /// <summary>The texts joined with the separator; RemoveEmptyEntries leaves out null and empty ones.</summary>
        public static string Join(this IEnumerable<string> source, string separator, StringSplitOptions options = StringSplitOptions.None)
        {
            if (source == null) return string.Empty;
            return string.Join(separator ?? string.Empty, options == StringSplitOptions.RemoveEmptyEntries ? source.Where(s => !string.IsNullOrEmpty(s)) : source);
        }

        /// <summary>The index at which the item keeps the sorted list sorted (after items equal to it).</summary>
        public static int InsertIndexOf<T>(this IList<T> list, T item, IComparer<T> comparer)
        {
            comparer = comparer ?? Comparer<T>.Default;
            int low = 0, high = list.Count;
            while (low < high)
            {
                var middle = (low + high) / 2;
                if (comparer.Compare(list[middle], item) <= 0) low = middle + 1;
                else high = middle;
            }
            return low;
        }

        /// <summary>Adds the pairs; a key already there gets the later value.</summary>
        public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IEnumerable<KeyValuePair<TKey, TValue>> items)
        {
            foreach (var item in items) dictionary[item.Key] = item.Value;
        }

        /// <summary>Removes the keys; keys not there are passed over.</summary>
        public static void RemoveRange<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IEnumerable<TKey> keys)
        {
            foreach (var key in keys) dictionary.Remove(key);
        }

        /// <summary>True when the key holds a value of that name.</summary>
        public static bool ContainsValue(this RegistryKey key, string name)
        {
            return key.GetValueNames().Contains(name ?? string.Empty, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>The value as text; null when the key holds no value of that name.</summary>
        public static string GetValueAsString(this RegistryKey key, string name)
        {
            var value = key.GetValue(name);
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>True when the key has a subkey at the path (relative, with backslashes).</summary>
        public static bool ContainsKey(this RegistryKey key, string path)
        {
            using (var subKey = key.OpenSubKey(path, false))
            {
                return subKey != null;
            }
        }

        /// <summary>
        /// The default value of the subkey (as the settings keep their StateInfo marker), or the value
        /// of that name in it, as text; null when the subkey or the value is not there.
        /// </summary>
        public static string GetSubKeyValueAsString(this RegistryKey key, string subKeyName, string name = null)
        {
            using (var subKey = key.OpenSubKey(subKeyName, false))
            {
                return subKey?.GetValueAsString(name);
            }
        }

        /// <summary>The value as a whole number (DWORD or numeric text); the default when missing or not a number.</summary>
        public static int GetValueAsInteger(this RegistryKey key, string name, int defaultValue = 0)
        {
            var value = key.GetValue(name, defaultValue);
            return value != null && Information.IsNumeric(value) ? Convert.ToInt32(Conversion.Val(value)) : defaultValue;
        }

        /// <summary>True for TimeSpan.MinValue or TimeSpan.MaxValue, the "not set" marks.</summary>
        public static bool IsMinOrMax(this TimeSpan value)
        {
            return value == TimeSpan.MinValue || value == TimeSpan.MaxValue;
        }

        /// <summary>The pixel size of an <see cref="ImageSize"/>; empty for Automatic and Standard.</summary>
        public static Size GetSize(this ImageSize size)
        {
            return size > ImageSize.Automatic ? new Size((int)size, (int)size) : Size.Empty;
        }

        /// <summary>The icon at the given size; Automatic and Standard keep it as it is.</summary>
        public static Icon ToIcon(this Icon icon, ImageSize size)
        {
            return ToIcon(icon, size.GetSize(), true);
        }

        /// <summary>
        /// The image of the icon that best fits the size; with exact, one of another size is
        /// redrawn at the size asked for. An empty size keeps the icon as it is.
        /// </summary>
        public static Icon ToIcon(this Icon icon, Size size, bool exact)
        {
            if (icon == null || size.IsEmpty) return icon;
            var result = new Icon(icon, size);
            if (!exact || result.Size == size) return result;
            using (var bitmap = ToBitmap(result, size))
                return Icon.FromHandle(bitmap.GetHicon());
        }

        /// <summary>The icon at the given size, redrawn when it holds no image of that size.</summary>
        public static Icon ToIcon(this Icon icon, Size size)
        {
            return ToIcon(icon, size, true);
        }

        /// <summary>The icon as an image of its own size.</summary>
        public static Image ToImage(this Icon icon)
        {
            return icon?.ToBitmap();
        }

        /// <summary>The image scaled by the screen's DPI factor; at 96 DPI the image itself.</summary>
        public static Image ResizeToDpi(this Image image)
        {
            return image is Bitmap bitmap ? ResizeToDpi(bitmap) : image;
        }

        /// <summary>The bitmap scaled by the screen's DPI factor; at 96 DPI the bitmap itself.</summary>
        public static Bitmap ResizeToDpi(this Bitmap image)
        {
            if (image == null) return null;
            var size = GdmGlobals.SetDpiSize(image.Size);
            if (size == image.Size) return image;
            var result = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
            using (var graphics = Graphics.FromImage(result))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, new Rectangle(Point.Empty, size));
            }
            return result;
        }

        /// <summary>A copy of the image with each old colour drawn as the new colour at the same index.</summary>
        public static Image ReplaceColor(this Image image, Color[] oldColors, Color[] newColors)
        {
            if (image == null) return null;
            var count = Math.Min(oldColors?.Length ?? 0, newColors?.Length ?? 0);
            var map = new ColorMap[count];
            for (var i = 0; i < count; i++) map[i] = new ColorMap { OldColor = oldColors[i], NewColor = newColors[i] };
            var result = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            using (var graphics = Graphics.FromImage(result))
            using (var attributes = new ImageAttributes())
            {
                attributes.SetRemapTable(map);
                graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
            return result;
        }

        /// <summary>The icon drawn as a bitmap of the given size (its own size for Automatic and Standard).</summary>
        public static Bitmap ToBitmap(this Icon icon, ImageSize size)
        {
            return ToBitmap(icon, size.GetSize());
        }

        /// <summary>The icon drawn as a 32-bit bitmap of the given size; an empty size keeps its own.</summary>
        public static Bitmap ToBitmap(this Icon icon, Size size)
        {
            if (icon == null) return null;
            if (size.IsEmpty) return icon.ToBitmap();
            var bitmap = new Bitmap(size.Width, size.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (var graphics = Graphics.FromImage(bitmap))
            using (var source = new Icon(icon, size))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawIcon(source, new Rectangle(Point.Empty, size));
            }
            return bitmap;
        }
    }
}
