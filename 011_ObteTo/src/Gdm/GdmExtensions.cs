using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ObteTo.Gdm.Core;
using Ixbetia.WinAPI;
using XtremeCommandBars;
using AxXtremeCommandBars;

namespace ObteTo.Gdm
{
    [CLSCompliant(false)]
    public static partial class GdmExtensions
    {
        private static VisualStyleRenderer _Renderer;
        
        private static long _PrevKeyTick;

        /// <summary>
        /// Used to determine whether a <see cref="Screen"/> is considered a wide screen.
        /// </summary>
        /// <param name="screen">The 
        /// <see cref="Screen"/> to test.</param>
        /// <returns>A value indicating whether the <see cref="Screen"/> is wide screen.</returns>
        public static bool IsWideScreen(this Screen screen)
        {
            // The result is reduced to lowest terms, so the test below depends only on the
            // proportion, never on the pixel count. A screen of zero width or height gives a
            // divisor of 0 and the division inside CalcAspectRatio throws DivideByZeroException.
            var size = CalcAspectRatio(screen);
            // This is the remainder of the reduced width divided by the reduced height. For
            // example, 1920x1080 reduces to 16:9 and 16 % 9 = 7, so it counts as wide. 1280x1024
            // reduces to 5:4 and 5 % 4 = 1, so it does not. 1680x1050 reduces to 8:5 and 8 % 5 =
            // 3, so it does. A portrait screen such as 9:16 gives 9 % 16 = 9, so it also passes
            // this test.
            return size.Width % size.Height >= 3;
        }
        
        /// <summary>
        /// Determines whether a <see cref="Screen"/> is in Portrait mode.
        /// </summary>
        /// <param name="screen">The 
        /// <see cref="Screen"/> to test.</param>
        /// <returns>A value indicating whether the <see cref="Screen"/> is in Portrait mode.</returns>
        public static bool IsPortrait(this Screen screen)
        {
            return (screen.Bounds.Height > screen.Bounds.Width);
        }

        /// <summary>
        /// Determines whether a <see cref="Screen"/> is in Landscape mode.
        /// </summary>
        /// <param name="screen">The 
        /// <see cref="Screen"/> to test.</param>
        /// <returns>A value indicating whether the <see cref="Screen"/> is in Landscape mode.</returns>
        public static bool IsLandscape(this Screen screen)
        {
            return (screen.Bounds.Width > screen.Bounds.Height);
        }
        
        /// <summary>
        /// Calculates the aspect ratio (width:height) of a <see cref="Screen"/> which is the 
        /// greatest common divisor of the length and width.
        /// </summary>
        /// <param name="screen">The 
        /// <see cref="Screen"/> to calculate.</param>
        /// <returns>The greatest common divisor of the length and width.</returns>
        public static Size CalcAspectRatio(this Screen screen)
        {
            return CalcAspectRatio(screen.Bounds.Width, screen.Bounds.Height);
        }
        
        /// <summary>
        /// Calculates the aspect ratio (width:height) of a <see cref="Rectangle"/> which is the 
        /// greatest common divisor of the length and width.
        /// </summary>
        /// <param name="rectangle">The 
        /// <see cref="Rectangle"/> to calculate.</param>
        /// <returns>The greatest common divisor of the length and width.</returns>
        public static Size CalcAspectRatio(this Rectangle rectangle)
        {
            return CalcAspectRatio(rectangle.Size);
        }

        /// <summary>
        /// Calculates the aspect ratio (width:height) of a <see cref="Size"/> which is the 
        /// greatest common divisor of the length and width.
        /// </summary>
        /// <param name="size">The 
        /// <see cref="Size"/> to calculate.</param>
        /// <returns>The greatest common divisor of the length and width.</returns>
        public static Size CalcAspectRatio(this Size size)
        {
            return CalcAspectRatio(size.Width, size.Height);
        }

        /// <summary>
        /// Calculates the center <see cref="Point"/> of a <see cref="Size"/> to another.
        /// </summary>
        /// <param name="source">The 
        /// <see cref="Size"/> to calculate.</param>
        /// <param name="destination">The
        /// <see cref="Size"/> to target.</param>
        /// <returns>the center <see cref="Point"/> of a <see cref="Size"/> to another.</returns>
        public static Point CalcCenter(this Size source, Size destination)
        {
            // Each half is found with integer division before subtracting, so odd sizes round
            // down. For example, a 101x51 source in a 200x100 destination gives (100 - 50, 50 -
            // 25) = (50, 25). A source larger than the destination gives negative coordinates.
            return new Point((destination.Width / 2) - (source.Width / 2),
                (destination.Height / 2) - (source.Height / 2));
        }

        /// <summary>
        /// Calculates the percent of a <see cref="Rectangle"/>.
        /// </summary>
        /// <param name="bounds">The <see cref="Rectangle"/> to calculate.</param>
        /// <param name="percent">The percent value to calculate.</param>
        public static Rectangle CalcPercent(this Rectangle bounds, Single percent)
        {
            // Only the size is scaled and the location is kept. Rectangle.Round then rounds each
            // float value to the nearest integer.
            return Rectangle.Round(CalcPercent((RectangleF)bounds, percent));
        }

        /// <summary>
        /// Calculates the percent of a <see cref="RectangleF"/>.
        /// </summary>
        /// <param name="bounds">The <see cref="RectangleF"/> to calculate.</param>
        /// <param name="percent">The percent value to calculate.</param>
        public static RectangleF CalcPercent(this RectangleF bounds, Single percent)
        {
            return new RectangleF(bounds.Location, bounds.Size.CalcPercent(percent));
        }

        /// <summary>
        /// Calculates the percent of a <see cref="Size"/>.
        /// </summary>
        /// <param name="size">The <see cref="Size"/> to calculate.</param>
        /// <param name="percent">The percent value to calculate.</param>
        public static Size CalcPercent(this Size size, Single percent)
        {
            // The result is rounded, so small sizes can lose precision. For example, 3x3 at 50
            // percent gives 1.5x1.5, which rounds to 2x2.
            return Size.Round(CalcPercent((SizeF)size, percent));
        }

        /// <summary>
        /// Calculates the percent of a <see cref="SizeF"/>.
        /// </summary>
        /// <param name="size">The <see cref="SizeF"/> to calculate.</param>
        /// <param name="percent">The percent value to calculate.</param>
        public static SizeF CalcPercent(this SizeF size, Single percent)
        {
            // The percent is taken of 100, so 50 halves each side and 200 doubles it. A negative
            // percent gives a negative size.
            return new SizeF(
                (size.Width / 100f) * percent, 
                (size.Height / 100f) * percent);
        }
        
        /// <summary>
        /// Calculates the percent of a <see cref="Rectangle"/>.
        /// </summary>
        /// <param name="bounds">The <see cref="Rectangle"/> to calculate.</param>
        /// <param name="width">The percent value of width to calculate.</param>
        /// <param name="height">The percent value of height to calculate.</param>
        public static Rectangle CalcPercent(this Rectangle bounds, Single width, Single height)
        {
            return Rectangle.Round(CalcPercent((RectangleF)bounds, width, height));
        }
        
        /// <summary>
        /// Calculates the percent of a <see cref="RectangleF"/>.
        /// </summary>
        /// <param name="bounds">The <see cref="RectangleF"/> to calculate.</param>
        /// <param name="width">The percent value of width to calculate.</param>
        /// <param name="height">The percent value of height to calculate.</param>
        public static RectangleF CalcPercent(this RectangleF bounds, Single width, Single height)
        {
            return new RectangleF(bounds.Location, bounds.Size.CalcPercent(width, height));
        }
        
        /// <summary>
        /// Calculates the percent of a <see cref="Size"/>.
        /// </summary>
        /// <param name="size">The <see cref="Size"/> to calculate.</param>
        /// <param name="width">The percent value of width to calculate.</param>
        /// <param name="height">The percent value of height to calculate.</param>
        public static Size CalcPercent(this Size size, Single width, Single height)
        {
            return Size.Round(CalcPercent((SizeF)size, width, height));
        }
        
        /// <summary>
        /// Calculates the percent of a <see cref="SizeF"/>.
        /// </summary>
        /// <param name="size">The <see cref="SizeF"/> to calculate.</param>
        /// <param name="width">The percent value of width to calculate.</param>
        /// <param name="height">The percent value of height to calculate.</param>
        public static SizeF CalcPercent(this SizeF size, Single width, Single height)
        {
            // Width and height are scaled on their own. For example, 200x100 at width 50 and
            // height 25 gives 100x25.
            return new SizeF(
                (size.Width / 100f) * width, 
                (size.Height / 100f) * height);
        }

        /// <summary>
        /// Calculates the aspect ratio (width:height) of a <see cref="Size"/> value which is the 
        /// greatest common divisor of the length and width.
        /// </summary>
        /// <param name="width">The Width value.</param>
        /// <param name="height">The Height value.</param>
        /// <returns>The greatest common divisor of the length and width.</returns>
        private static Size CalcAspectRatio(Int32 width, Int32 height)
        {
            // Absolute values are taken so a negative width or height, which a Rectangle or Size
            // can hold, still gives a positive ratio. The sign of the input is never carried into
            // the result.
            var size = new Size(Math.Abs(width), Math.Abs(height));
            // Both sides are divided by their greatest common divisor. For example, 1920 and 1080
            // share 120, which gives 16:9. If both values are 0, the divisor is 0 and the division
            // below throws. If only one is 0, the other becomes the divisor, so 0x768 gives 0:1.
            var divisor = CalcGreatestCommonDivisor(size.Width, size.Height);
            // Integer division here is exact, because the divisor divides both sides evenly.
            return new Size(size.Width / divisor, size.Height / divisor);
        }

        /// <summary>
        /// Calculates the greatest common divisor of length and width.
        /// </summary>
        /// <param name="left">The left value.</param>
        /// <param name="right">The right value.</param>
        /// <returns>The greatest common divisor of the length and width.</returns>
        private static Int32 CalcGreatestCommonDivisor(Int32 left, Int32 right)
        {
            // This is Euclid's algorithm done as a loop, so large values never deepen the stack.
            // For example, (1920, 1080) goes to (1080, 840), then (840, 240), then (240, 120),
            // then (120, 0), and returns 120.
            while (true)
            {
                // When the second value reaches 0, the first value holds the divisor. With right =
                // 0 on entry, left is returned unchanged, including 0 when both inputs are 0.
                if (right == 0) return left;
                var temp = left;
                left = right;
                // The remainder is always smaller than right, so the pair shrinks every pass and
                // the loop ends for non-negative inputs.
                right = temp % right;
            }
        }

        /// <summary>
        /// Determines whether <see cref="CompilerResults"/> contains errors.
        /// </summary>
        /// <param name="results">The <see cref="CompilerResults"/> to test.</param>
        /// <returns>A value indicating whether it contains errors.</returns>
        public static Boolean ContainsErrors(this CompilerResults results)
        {
            // Only entries that are not warnings count, so a result holding just warnings reports
            // no errors.
            return results.Errors.Cast<CompilerError>().Any(err => (err.IsWarning == false));
        }

        /// <summary>
        /// Determines whether <see cref="CompilerResults"/> contains warnings.
        /// </summary>
        /// <param name="results">The <see cref="CompilerResults"/> to test.</param>
        /// <returns>A value indicating whether it contains warnings.</returns>
        public static Boolean ContainsWarnings(this CompilerResults results)
        {
            // This is true if at least one entry in Errors is a warning, whether or not real
            // errors are also present.
            return results.Errors.Cast<CompilerError>().Any(err => err.IsWarning);
        }

        /// <summary>
        /// Converts a collection of strings to a <see cref="DataObject" />.
        /// </summary>
        public static DataObject AsDataObject(this IEnumerable<String> collection)
        {
            var data = new DataObject();
            // The data is stored in two formats: the string collection itself, and the same items
            // joined with CRLF as text. This lets plain-text drop targets read it as separate
            // lines.
            data.SetData(collection);
            data.SetData(Join(collection, "\r\n"));
            return data;
        }

        /// <summary>
        /// Executes a command on the specified <see cref="WebBrowser"/>.
        /// </summary>
        /// <param name="control">The <see cref="WebBrowser"/>.</param>
        /// <param name="cmdId">An <see cref="OLECMDID"/> which specifies the command to execute.</param>
        /// <param name="options">An <see cref="OLECMDEXECOPT"/> which specifies how the object should execute the command.</param>
        /// <param name="wParam">An argument for command execution.</param>
        /// <param name="lParam">An argument for command execution.</param>
        /// <returns>The command result value; otherwise, <b>null</b>.</returns>
        public static Object ExecCmd(this WebBrowser control, OLECMDID cmdId, OLECMDEXECOPT options = OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, Object wParam = null, Object lParam = null)
        {
            try
            {
                // The call is late-bound through dynamic on the underlying browser ActiveX object.
                // Both a missing ActiveX instance and a failed command end up in the catch below.
                return ((dynamic)control.ActiveXInstance).ExecWB(cmdId, options, wParam, lParam);
            }
            catch (Exception ex)
            {
                // Failures are logged with every argument, and the method then falls through to
                // return null.
                Logger.Add(ex, String.Format("GdmExtensions_ExecCmd({0}, {1}, {2}, {3})", cmdId, options, wParam, lParam));
            }
            // Null means either a failure or a command that produces no value. Callers cannot tell
            // these two cases apart.
            return null;
        }

        /// <summary>
        /// Loads a <see cref="Cursor"/> using a specified key.
        /// </summary>
        /// <param name="manager">The <see cref="ResourceManager"/>.</param>
        /// <param name="key">The string ID.</param>
        /// <returns>The corresponding Cursor; otherwise, Null.</returns>
        public static Cursor LoadCursor(this ResourceManager manager, String key)
        {
            try
            {
                // Any failure, including a missing key or stream data that is not a cursor, is
                // swallowed and gives null.
                return new Cursor(manager.GetStream(key));
            } catch
            {
                return null;
            }
        }

        /// <summary>
        /// Loads an Icon (Bitmap) from a <see cref="ResourceManager"/>.
        /// </summary>
        /// <param name="manager">The <see cref="ResourceManager"/>.</param>
        /// <param name="key">The string ID.</param>
        /// <returns>An Icon that represents the loaded image.</returns>
        public static Bitmap LoadIconBitmap(this ResourceManager manager, String key)
        {
            return LoadIcon(manager, key)?.ToBitmap();
        }
        
        /// <summary>
        /// Loads an Icon (Bitmap) from a <see cref="ResourceManager"/>.
        /// </summary>
        /// <param name="manager">The <see cref="ResourceManager"/>.</param>
        /// <param name="key">The string ID.</param>
        /// <param name="size">An <see cref="ImageSize"/> to convert.</param>
        /// <returns>An Icon that represents the loaded image.</returns>
        public static Bitmap LoadIconBitmap(this ResourceManager manager, String key, ImageSize size)
        {
            var icon = LoadIcon(manager, key);
            return icon?.ToBitmap(size);
        }

        /// <summary>
        /// Loads an Icon (Bitmap) from a <see cref="ResourceManager"/>.
        /// </summary>
        /// <param name="manager">The <see cref="ResourceManager"/>.</param>
        /// <param name="key">The string ID.</param>
        /// <param name="size">An <see cref="Size"/> to convert.</param>
        /// <returns>An Icon that represents the loaded image.</returns>
        public static Bitmap LoadIconBitmap(this ResourceManager manager, String key, Size size)
        {
            var icon = LoadIcon(manager, key);
            return icon?.ToBitmap(size);
        }
        
        /// <summary>
        /// Loads an Image from a <see cref="ResourceManager"/>.
        /// </summary>
        /// <param name="manager">The <see cref="ResourceManager"/>.</param>
        /// <param name="key">The string ID.</param>
        /// <returns>An Image that represents the loaded image.</returns>
        public static Image LoadIconImage(this ResourceManager manager, String key)
        {
            var icon = LoadIcon(manager, key);
            return icon?.ToImage();
        }
        
        /// <summary>
        /// Loads an Image from a <see cref="ResourceManager"/>.
        /// </summary>
        /// <param name="manager">The <see cref="ResourceManager"/>.</param>
        /// <param name="key">The string ID.</param>
        /// <param name="size">An <see cref="ImageSize"/> to convert.</param>
        /// <returns>An Image that represents the loaded image.</returns>
        public static Image LoadIconImage(this ResourceManager manager, String key, ImageSize size)
        {
            var icon = LoadIcon(manager, key);
            return icon?.ToImage(size);
        }

        /// <summary>
        /// Loads an Image from a <see cref="ResourceManager"/>.
        /// </summary>
        /// <param name="manager">The <see cref="ResourceManager"/>.</param>
        /// <param name="key">The string ID.</param>
        /// <param name="size">An <see cref="Size"/> to convert.</param>
        /// <returns>An Image that represents the loaded image.</returns>
        public static Image LoadIconImage(this ResourceManager manager, String key, Size size)
        {
            var icon = LoadIcon(manager, key);
            return icon?.ToImage(size);
        }
        
        /// <summary>
        /// Loads an Icon from a <see cref="ResourceManager"/>.
        /// </summary>
        /// <param name="manager">The <see cref="ResourceManager"/>.</param>
        /// <param name="key">The string ID.</param>
        /// <param name="size">An <see cref="ImageSize"/> to convert.</param>
        /// <returns>An Icon that represents the loaded icon.</returns>
        public static Icon LoadIcon(this ResourceManager manager, String key, ImageSize size)
        {
            // At Standard size the icon is returned as stored, with no conversion.
            if (size != ImageSize.Standard)
            {
                var icon = LoadIcon(manager, key);
                return icon?.ToIcon(size);
            }
            return LoadIcon(manager, key);
        }
        
        /// <summary>
        /// Loads an Icon from a <see cref="ResourceManager"/>.
        /// </summary>
        /// <param name="manager">The <see cref="ResourceManager"/>.</param>
        /// <param name="key">The string ID.</param>
        /// <param name="size">An <see cref="Size"/> to convert.</param>
        /// <returns>An Icon that represents the loaded icon.</returns>
        public static Icon LoadIcon(this ResourceManager manager, String key, Size size)
        {
            var icon = LoadIcon(manager, key);
            return icon?.ToIcon(size);
        }
        
        /// <summary>
        /// Loads an Icon from a <see cref="ResourceManager"/>.
        /// </summary>
        /// <param name="manager">The <see cref="ResourceManager"/>.</param>
        /// <param name="key">The string ID.</param>
        /// <returns>An Icon that represents the loaded icon.</returns>
        public static Icon LoadIcon(this ResourceManager manager, String key)
        {
            // The "as" cast returns null both for a missing key and for a resource that is not an
            // Icon. Every LoadIcon and LoadIconBitmap overload relies on this null through its
            // "?." call.
            return (manager.GetObject(key) as Icon);
        }

        /// <summary>
        /// Loads an Image from a <see cref="ResourceManager"/>.
        /// </summary>
        /// <param name="manager">The <see cref="ResourceManager"/>.</param>
        /// <param name="key">The string ID.</param>
        /// <returns>The corresponding Image; otherwise, Null.</returns>
        public static Image LoadImage(this ResourceManager manager, String key)
        {
            var source = (manager.GetObject(key) as Image);
            if (source == null)
            {
                // Try High-DPI Source
                source = (manager.GetObject(String.Format("{0}@{1}x", key, GdmGlobals.DpiScaleFactor.Width)) as Image);
                if (source == null)
                {
                    // Try Standard with High-DPI Resize
                    var standard = (manager.GetObject(String.Concat(key, "@1x")) as Image);
                    // If none of the three keys is found, the result is null rather than an
                    // exception. A resource that exists but is not an Image also counts as
                    // missing.
                    if (standard == null) return null;
                    // Only the "@1x" fallback is resized. An image found under the plain key or
                    // the scaled key is returned at its stored size.
                    source = standard.ResizeToDpi();
                }
            }
            return source;
        }
        
        /// <summary>
        /// Loads a Bitmap from a <see cref="ResourceManager"/>.
        /// </summary>
        /// <param name="manager">The <see cref="ResourceManager"/>.</param>
        /// <param name="key">The string ID.</param>
        /// <returns>The corresponding Bitmap; otherwise, Null.</returns>
        public static Bitmap LoadBitmap(this ResourceManager manager, String key)
        {
            // This uses the same three-step lookup as LoadImage. Here a resource must be a Bitmap,
            // so other Image types such as metafiles are treated as missing.
            var source = (manager.GetObject(key) as Bitmap);
            if (source == null)
            {
                // Try High-DPI Source
                source = (manager.GetObject(String.Format("{0}@{1}x", key, GdmGlobals.DpiScaleFactor.Width)) as Bitmap);
                if (source == null)
                {
                    // Try Standard with High-DPI Resize
                    var standard = (manager.GetObject(String.Concat(key, "@1x")) as Bitmap);
                    // Null is returned only when the plain, scaled and "@1x" keys all fail.
                    if (standard == null) return null;
                    source = standard.ResizeToDpi();
                }
            }
            return source;
        }

        /// <summary>
        /// Loads a menu string.
        /// </summary>
        /// <param name="manager">The <see cref="ResourceManager"/>.</param>
        /// <param name="id">The ID of the string.</param>
        /// <returns>The corresponding String Value.</returns>
        public static String LoadMenuString(this ResourceManager manager, int id)
        {
            // Menu strings use keys of the form "M" followed by the id. For example, id 12 reads
            // "M12".
            return manager.LoadString("M" + id);
        }

        /// <summary>
        /// Load a multi-language string.
        /// </summary>
        /// <param name="manager">The <see cref="ResourceManager"/>.</param>
        /// <param name="id">The ID of the string.</param>
        /// <param name="args">Parameters.</param>
        /// <returns>The corresponding String value.</returns>
        public static String LoadMenuString(this ResourceManager manager, int id, params Object[] args)
        {
            return manager.LoadString("M" + id, args);
        }

        /// <summary>
        /// Loads a menu string.
        /// </summary>
        /// <param name="manager">The <see cref="ResourceManager"/>.</param>
        /// <param name="key">The string key.</param>
        /// <param name="id">The ID of the string.</param>
        /// <returns>The corresponding String Value.</returns>
        public static String LoadMenuString(this ResourceManager manager, String key, int id)
        {
            // Keyed menu strings use the form "M{id}.{key}". For example, id 12 with key "Tip"
            // reads "M12.Tip".
            return manager.LoadString(String.Format("M{0}.{1}", id, key));
        }
        
        /// <summary>
        /// Load a multi-language string.
        /// </summary>
        /// <param name="manager">The <see cref="ResourceManager"/>.</param>
        /// <param name="key">The string key.</param>
        /// <param name="id">The ID of the string.</param>
        /// <param name="args">Parameters.</param>
        /// <returns>The corresponding String value.</returns>
        public static String LoadMenuString(this ResourceManager manager, String key, int id, params Object[] args)
        {
            return manager.LoadString(String.Format("M{0}.{1}", id, key), args);
        }

        /// <summary>
        /// Show a <see cref="CommandBarControl"/> on the <see cref="AxCommandBars"/>.
        /// </summary>
        /// <param name="control">The <see cref="AxCommandBars"/>.</param>
        /// <param name="type">The <see cref="XTPControlType"/>.</param>
        /// <param name="id">The id of the command control.</param>
        public static void ShowControl(this AxCommandBars control, XTPControlType type, int id)
        {
            // The trailing true passes the library's recursive search flag, so controls inside
            // popups can be found as well as those on top-level bars. An unknown id does nothing.
            CommandBarControl barControl = control.FindControl(type, id, null, true);
            if (barControl != null)
            {
                barControl.Visible = true;
            }
        }

        /// <summary>
        /// Hide a <see cref="CommandBarControl"/> on the <see cref="AxCommandBars"/>.
        /// </summary>
        /// <param name="control">The <see cref="AxCommandBars"/>.</param>
        /// <param name="type">The <see cref="XTPControlType"/>.</param>
        /// <param name="id">The id of the command control.</param>
        public static void HideControl(this AxCommandBars control, XTPControlType type, int id)
        {
            CommandBarControl barControl = control.FindControl(type, id, null, true);
            if (barControl != null)
            {
                barControl.Visible = false;
            }
        }

        /// <summary>
        /// Redraws the layout of the <see cref="AxCommandBars"/>
        /// </summary>
        /// <param name="control">The <see cref="AxCommandBars"/>.</param>
        public static void RedrawLayout(this AxCommandBars control)
        {
            // Metrics are refreshed before the layout is recalculated, so the new layout uses the
            // current sizes.
            control.PaintManager.RefreshMetrics();
            control.RecalcLayout();
        }

        /// <summary>
        /// Select an item on the <see cref="CommandBarComboBox"/> by text.
        /// </summary>
        /// <param name="control">The <see cref="CommandBarComboBox"/>.</param>
        /// <param name="text">The text to search.</param>
        /// <param name="ignoreCase">Value whether to ignore case.</param>
        public static void SelectItemByText(this CommandBarComboBox control, String text, Boolean ignoreCase = true)
        {
            for (Int32 i = 0; i <= control.ListCount; i++)
            {
                // The first matching entry wins, and no match leaves the selection unchanged.
                if (String.Compare(control.List[i], text, ignoreCase) == 0)
                {
                    control.ListIndex = i;
                    return;
                }
            }
        }
        
        /// <summary>
        /// Gets the data of an item by text.
        /// </summary>
        /// <param name="control">The <see cref="CommandBarComboBox"/>.</param>
        /// <param name="text">The text to search.</param>
        /// <param name="ignoreCase">Value whether to ignore case.</param>
        public static int GetItemByData(this CommandBarComboBox control, String text, Boolean ignoreCase = true)
        {
            for (Int32 i = 0; i <= control.ListCount; i++)
            {
                if (String.Compare(control.List[i], text, ignoreCase) == 0)
                {
                    // This returns the item data of the first entry whose text matches, or -1 when
                    // no entry matches. A real item data value of -1 cannot be told apart from no
                    // match.
                    return control.get_ItemData(i);
                }
            }
            return -1;
        }

        /// <summary>
        /// Select an item on the <see cref="CommandBarComboBox"/> by data.
        /// </summary>
        /// <param name="control">The <see cref="CommandBarComboBox"/>.</param>
        /// <param name="data">The item data to search.</param>
        public static void SelectItemByData(this CommandBarComboBox control, int data)
        {
            for (Int32 i = 0; i <= control.ListCount; i++)
            {
                // The first entry with matching item data is selected. If nothing matches, the
                // selection stays as it is.
                if (control.get_ItemData(i) == data)
                {
                    control.ListIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Adds an action to the <see cref="CommandBars"/>.
        /// </summary>
        /// <param name="control">The <see cref="CommandBars"/> to add.</param>
        /// <param name="id">An identifier associated with the <see cref="CommandBarAction"/>.</param>
        /// <param name="caption">The caption of the <see cref="CommandBarAction"/>.</param>
        /// <param name="toolTipText">The short description of the <see cref="CommandBarAction"/>.</param>
        /// <param name="description">The long description of the <see cref="CommandBarAction"/>.</param>
        /// <param name="enabled">Specifies the enabled state of the <see cref="CommandBarAction"/>.</param>
        /// <param name="checked">Specifies the checked state of the <see cref="CommandBarAction"/>.</param>
        /// <param name="visible">Specifies the visible state of the <see cref="CommandBarAction"/>.</param>
        public static CommandBarAction AddAction(this CommandBars control, Int32 id, String caption, String toolTipText = null, String description = null, Boolean enabled = true, Boolean @checked = false, Boolean visible = true)
        {
            return Add(control.Actions, id, caption, toolTipText, description, enabled, @checked, visible);
        }
        
        /// <summary>
        /// Update an action to the <see cref="CommandBars"/>.
        /// </summary>
        /// <param name="control">The <see cref="CommandBars"/> to update.</param>
        /// <param name="id">An identifier associated with the <see cref="CommandBarAction"/>.</param>
        /// <param name="caption">The caption of the <see cref="CommandBarAction"/>.</param>
        /// <param name="toolTipText">The short description of the <see cref="CommandBarAction"/>.</param>
        /// <param name="description">The long description of the <see cref="CommandBarAction"/>.</param>
        /// <param name="enabled">Specifies the enabled state of the <see cref="CommandBarAction"/>.</param>
        /// <param name="checked">Specifies the checked state of the <see cref="CommandBarAction"/>.</param>
        /// <param name="visible">Specifies the visible state of the <see cref="CommandBarAction"/>.</param>
        public static CommandBarAction UpdateAction(this CommandBars control, Int32 id, String caption, String toolTipText = null, String description = null, Boolean enabled = true, Boolean @checked = false, Boolean visible = true)
        {
            return UpdateAction(control.Actions, id, caption, toolTipText, description, enabled, @checked, visible);
        }
        
        /// <summary>
        /// Adds an action to the <see cref="AxCommandBars"/>.
        /// </summary>
        /// <param name="control">The <see cref="AxCommandBars"/> to add.</param>
        /// <param name="id">An identifier associated with the <see cref="CommandBarAction"/>.</param>
        /// <param name="caption">The caption of the <see cref="CommandBarAction"/>.</param>
        /// <param name="toolTipText">The short description of the <see cref="CommandBarAction"/>.</param>
        /// <param name="description">The long description of the <see cref="CommandBarAction"/>.</param>
        /// <param name="enabled">Specifies the enabled state of the <see cref="CommandBarAction"/>.</param>
        /// <param name="checked">Specifies the checked state of the <see cref="CommandBarAction"/>.</param>
        /// <param name="visible">Specifies the visible state of the <see cref="CommandBarAction"/>.</param>
        public static CommandBarAction AddAction(this AxCommandBars control, Int32 id, String caption, String toolTipText = null, String description = null, Boolean enabled = true, Boolean @checked = false, Boolean visible = true)
        {
            return Add(control.Actions, id, caption, toolTipText, description, enabled, @checked, visible);
        }
        
        /// <summary>
        /// Update an action to the <see cref="AxCommandBars"/>.
        /// </summary>
        /// <param name="control">The <see cref="AxCommandBars"/> to update.</param>
        /// <param name="id">An identifier associated with the <see cref="CommandBarAction"/>.</param>
        /// <param name="caption">The caption of the <see cref="CommandBarAction"/>.</param>
        /// <param name="toolTipText">The short description of the <see cref="CommandBarAction"/>.</param>
        /// <param name="description">The long description of the <see cref="CommandBarAction"/>.</param>
        /// <param name="enabled">Specifies the enabled state of the <see cref="CommandBarAction"/>.</param>
        /// <param name="checked">Specifies the checked state of the <see cref="CommandBarAction"/>.</param>
        /// <param name="visible">Specifies the visible state of the <see cref="CommandBarAction"/>.</param>
        public static CommandBarAction UpdateAction(this AxCommandBars control, Int32 id, String caption, String toolTipText = null, String description = null, Boolean enabled = true, Boolean @checked = false, Boolean visible = true)
        {
            return UpdateAction(control.Actions, id, caption, toolTipText, description, enabled, @checked, visible);
        }

        /// <summary>
        /// Adds an action to the <see cref="CommandBarActions"/>.
        /// </summary>
        /// <param name="control">The <see cref="CommandBarActions"/> to add.</param>
        /// <param name="id">An identifier associated with the <see cref="CommandBarAction"/>.</param>
        /// <param name="caption">The caption of the <see cref="CommandBarAction"/>.</param>
        /// <param name="toolTipText">The short description of the <see cref="CommandBarAction"/>.</param>
        /// <param name="description">The long description of the <see cref="CommandBarAction"/>.</param>
        /// <param name="enabled">Specifies the enabled state of the <see cref="CommandBarAction"/>.</param>
        /// <param name="checked">Specifies the checked state of the <see cref="CommandBarAction"/>.</param>
        /// <param name="visible">Specifies the visible state of the <see cref="CommandBarAction"/>.</param>
        public static CommandBarAction Add(this CommandBarActions control, Int32 id, String caption, String toolTipText = null, String description = null, Boolean enabled = true, Boolean @checked = false, Boolean visible = true)
        {
            // If an action with this id already exists, it is returned as it is. The caption,
            // texts and states passed to this call are then not applied, so use UpdateAction to
            // change them.
            var item = Find(control, id);
            if (item != null)
            {
                return item;
            }
            // The action is created with empty texts and filled in by SetInfo. This keeps the
            // fallback rules for tooltip and description in one place.
            item = control.Add(id, String.Empty, String.Empty, String.Empty, String.Empty);
            SetInfo(item, caption, toolTipText, description, enabled, @checked, visible);
            return item;
        }
        
        /// <summary>
        /// Update an action to the <see cref="CommandBarActions"/>.
        /// </summary>
        /// <param name="control">The <see cref="CommandBarActions"/> to update.</param>
        /// <param name="id">An identifier associated with the <see cref="CommandBarAction"/>.</param>
        /// <param name="caption">The caption of the <see cref="CommandBarAction"/>.</param>
        /// <param name="toolTipText">The short description of the <see cref="CommandBarAction"/>.</param>
        /// <param name="description">The long description of the <see cref="CommandBarAction"/>.</param>
        /// <param name="enabled">Specifies the enabled state of the <see cref="CommandBarAction"/>.</param>
        /// <param name="checked">Specifies the checked state of the <see cref="CommandBarAction"/>.</param>
        /// <param name="visible">Specifies the visible state of the <see cref="CommandBarAction"/>.</param>
        public static CommandBarAction UpdateAction(this CommandBarActions control, Int32 id, String caption, String toolTipText = null, String description = null, Boolean enabled = true, Boolean @checked = false, Boolean visible = true)
        {
            var action = Find(control, id);
            // An unknown id returns null and nothing is created. Only Add creates actions.
            if (null == action) return action;
            SetInfo(action, caption, toolTipText, description, enabled, @checked, visible);
            return action;
        }

        /// <summary>
        /// Updates the info of a <see cref="CommandBarAction"/>.
        /// </summary>
        /// <param name="action">The <see cref="CommandBarAction"/> to update.</param>
        /// <param name="caption">The caption of the <see cref="CommandBarAction"/>.</param>
        /// <param name="toolTipText">The short description of the <see cref="CommandBarAction"/>.</param>
        /// <param name="description">The long description of the <see cref="CommandBarAction"/>.</param>
        /// <param name="enabled">Specifies the enabled state of the <see cref="CommandBarAction"/>.</param>
        /// <param name="checked">Specifies the checked state of the <see cref="CommandBarAction"/>.</param>
        /// <param name="visible">Specifies the visible state of the <see cref="CommandBarAction"/>.</param>
        public static void SetInfo(this CommandBarAction action, String caption, String toolTipText = null, String description = null, Boolean enabled = true, Boolean @checked = false, Boolean visible = true)
        {
            if (String.IsNullOrEmpty(toolTipText))
            {
                // When no tooltip is given, one is built from the trimmed caption with the "&"
                // mnemonic marker and the "..." ellipsis removed by Core.Strings.Replace. This
                // means a caption like "&Open..." gives a readable tooltip.
                toolTipText = Core.Strings.Replace(Core.Strings.Replace(Core.Strings.Trim(caption), "&", String.Empty, 1, 1, false), "...", String.Empty, 1, 1, false);
            }
            action.Caption = caption ?? String.Empty;
            // Tooltip and description fall back to each other, so setting either one fills both.
            // Empty text is stored instead of null.
            action.TooltipText = toolTipText ?? description ?? String.Empty;
            // This runs after the tooltip has already been derived from the caption, so the
            // description usually gets that derived text when none is passed.
            action.DescriptionText = description ?? toolTipText ?? String.Empty;
            action.Enabled = enabled;
            action.Checked = @checked;
            action.Visible = visible;
        }

        /// <summary>
        /// Finds an action inside the <see cref="AxCommandBars"/>.
        /// </summary>
        /// <param name="control">The <see cref="AxCommandBars"/>  to search.</param>
        /// <param name="id">An identifier associated with the <see cref="CommandBarAction"/> to find.</param>
        public static CommandBarAction FindAction(this AxCommandBars control, Int32 id)
        {
            return Find(control.Actions, id);
        }

        /// <summary>
        /// Finds an action inside the <see cref="CommandBars"/>.
        /// </summary>
        /// <param name="control">The <see cref="CommandBars"/>  to search.</param>
        /// <param name="id">An identifier associated with the <see cref="CommandBarAction"/> to find.</param>
        public static CommandBarAction FindAction(this CommandBars control, Int32 id)
        {
            return Find(control.Actions, id);
        }

        /// <summary>
        /// Finds an action inside the <see cref="CommandBarActions"/>.
        /// </summary>
        /// <param name="control">The <see cref="CommandBarActions"/> to search.</param>
        /// <param name="id">An identifier associated with the <see cref="CommandBarAction"/> to find.</param>
        public static CommandBarAction Find(this CommandBarActions control, Int32 id)
        {
            // This is a linear scan over all actions. If duplicate ids exist, the first match
            // wins.
            return control.Cast<CommandBarAction>().FirstOrDefault(ca => ca.Id == id);
        }

        /// <summary>
        /// Determines whether the <see cref="AxCommandBars"/> contains an action.
        /// </summary>
        /// <param name="control">The <see cref="AxCommandBars"/> to test.</param>
        /// <param name="id">An identifier associated with the <see cref="CommandBarAction"/> to find.</param>
        public static Boolean ContainsAction(this AxCommandBars control, Int32 id)
        {
            return Contains(control.Actions, id);
        }

        /// <summary>
        /// Determines whether the <see cref="CommandBars"/> contains an action.
        /// </summary>
        /// <param name="control">The <see cref="CommandBars"/> to test.</param>
        /// <param name="id">An identifier associated with the <see cref="CommandBarAction"/> to find.</param>
        public static Boolean ContainsAction(this CommandBars control, Int32 id)
        {
            return Contains(control.Actions, id);
        }

        /// <summary>
        /// Determines whether the <see cref="CommandBarActions"/> contains an action.
        /// </summary>
        /// <param name="control">The <see cref="CommandBarActions"/> to test.</param>
        /// <param name="id">An identifier associated with the <see cref="CommandBarAction"/> to find.</param>
        public static Boolean Contains(this CommandBarActions control, Int32 id)
        {
            return control.Cast<CommandBarAction>().Any(ca => ca.Id == id);
        }
        
        /// <summary>
        /// Adds a spacer to the <see cref="IMenuBar"/> system.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> interface.</param>
        /// <param name="width">The control width.</param>
        /// <seealso cref="RibbonGroup.AddSpacer"/>
        public static void AddSpacer(this IMenuBar control, int width)
        {
            AddSpacer(control.Controls, width);
        }
        
        /// <summary>
        /// Adds a spacer to the <see cref="IMenuBar"/> system.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> interface.</param>
        /// <param name="width">The control width.</param>
        /// <param name="options">The <see cref="CommandBarControlOption"/> to apply.</param>
        /// <seealso cref="RibbonGroup.AddSpacer"/>
        public static void AddSpacer(this IMenuBar control, int width, CommandBarControlOption options)
        {
            AddSpacer(control.Controls, width, options);
        }
        
        /// <summary>
        /// Adds a specialized <see cref="CommandBarControl"/> 
        /// to the <see cref="IMenuBar"/> system.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> <see cref="CommandBarControls"/>.</param>
        /// <param name="type">The command bar control type.</param>
        /// <param name="id">The command bar control id.</param>
        /// <param name="caption">The command bar control caption.</param>
        /// <seealso cref="RibbonGroup.AddEx"/>
        public static CommandBarControl AddEx(this IMenuBar control, XTPControlType type, int id, string caption)
        {
            return AddEx(control.Controls, type, id, caption);
        }
        
        /// <summary>
        /// Adds a specialized <see cref="CommandBarControl"/> 
        /// to the <see cref="IMenuBar"/> system.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> <see cref="CommandBarControls"/>.</param>
        /// <param name="type">The command bar control type.</param>
        /// <param name="id">The command bar control id.</param>
        /// <seealso cref="RibbonGroup.AddEx"/>
        public static CommandBarControl AddEx(this IMenuBar control, XTPControlType type, int id)
        {
            return AddEx(control.Controls, type, id);
        }
        
        /// <summary>
        /// Adds a specialized <see cref="CommandBarControl"/> 
        /// to the <see cref="IMenuBar"/> system.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> <see cref="CommandBarControls"/>.</param>
        /// <param name="type">The command bar control type.</param>
        /// <param name="id">The command bar control id.</param>
        /// <param name="options">The <see cref="CommandBarControlOption"/> to apply.</param>
        /// <seealso cref="RibbonGroup.AddEx"/>
        public static CommandBarControl AddEx(this IMenuBar control, XTPControlType type, int id, CommandBarControlOption options)
        {
            return AddEx(control.Controls, type, id, options);
        }
        
        /// <summary>
        /// Adds a specialized <see cref="CommandBarControl"/> 
        /// to the <see cref="IMenuBar"/> system.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> <see cref="CommandBarControls"/>.</param>
        /// <param name="type">The command bar control type.</param>
        /// <param name="id">The command bar control id.</param>
        /// <param name="caption">The command bar control caption.</param>
        /// <param name="options">The <see cref="CommandBarControlOption"/> to apply.</param>
        /// <seealso cref="RibbonGroup.AddEx"/>
        public static CommandBarControl AddEx(this IMenuBar control, XTPControlType type, int id, string caption, CommandBarControlOption options)
        {
            return AddEx(control.Controls, type, id, caption, options);
        }

        /// <summary>
        /// Inserts a specialized <see cref="CommandBarControl"/> 
        /// to the <see cref="IMenuBar"/> system.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> <see cref="CommandBarControls"/>.</param>
        /// <param name="type">The command bar control type.</param>
        /// <param name="id">The command bar control id.</param>
        /// <param name="before">The command bar control id to insert before.</param>
        /// <seealso cref="RibbonGroup.Insert"/>
        public static CommandBarControl Insert(this IMenuBar control, XTPControlType type, int id, int before)
        {
            return Insert(control.Controls, type, id, before);
        }
        
        /// <summary>
        /// Inserts a specialized <see cref="CommandBarControl"/> 
        /// to the <see cref="IMenuBar"/> system.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> <see cref="CommandBarControls"/>.</param>
        /// <param name="type">The command bar control type.</param>
        /// <param name="id">The command bar control id.</param>
        /// <param name="caption">The command bar control caption.</param>
        /// <param name="before">The command bar control id to insert before.</param>
        /// <seealso cref="RibbonGroup.Insert"/>
        public static CommandBarControl Insert(this IMenuBar control, XTPControlType type, int id, string caption, int before)
        {
            return Insert(control.Controls, type, id, caption, before);
        }
        
        /// <summary>
        /// Inserts a specialized <see cref="CommandBarControl"/> 
        /// to the <see cref="IMenuBar"/> system.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> <see cref="CommandBarControls"/>.</param>
        /// <param name="type">The command bar control type.</param>
        /// <param name="id">The command bar control id.</param>
        /// <param name="before">The command bar control id to insert before.</param>
        /// <param name="options">The <see cref="CommandBarControlOption"/> to apply.</param>
        /// <seealso cref="RibbonGroup.Insert"/>
        public static CommandBarControl Insert(this IMenuBar control, XTPControlType type, int id, int before, CommandBarControlOption options)
        {
            return Insert(control.Controls, type, id, before, options);
        }
        
        /// <summary>
        /// Inserts a specialized <see cref="CommandBarControl"/> 
        /// to the <see cref="IMenuBar"/> system.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> <see cref="CommandBarControls"/>.</param>
        /// <param name="type">The command bar control type.</param>
        /// <param name="id">The command bar control id.</param>
        /// <param name="caption">The command bar control caption.</param>
        /// <param name="before">The command bar control id to insert before.</param>
        /// <param name="options">The <see cref="CommandBarControlOption"/> to apply.</param>
        /// <seealso cref="RibbonGroup.Insert"/>
        public static CommandBarControl Insert(this IMenuBar control, XTPControlType type, int id, string caption, int before, CommandBarControlOption options)
        {
            return Insert(control.Controls, type, id, caption, before, options);
        }
        
        /// <summary>
        /// Inserts a specialized <see cref="CommandBarControl"/> 
        /// to the <see cref="IMenuBar"/> system.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> <see cref="CommandBarControls"/>.</param>
        /// <param name="type">The command bar control type.</param>
        /// <param name="id">The command bar control id.</param>
        /// <param name="after">The command bar control id to insert after.</param>
        /// <seealso cref="RibbonGroup.InsertAfter"/>
        public static CommandBarControl InsertAfter(this IMenuBar control, XTPControlType type, int id, int after)
        {
            return InsertAfter(control.Controls, type, id, after);
        }
        
        /// <summary>
        /// Inserts a specialized <see cref="CommandBarControl"/> 
        /// to the <see cref="IMenuBar"/> system.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> <see cref="CommandBarControls"/>.</param>
        /// <param name="type">The command bar control type.</param>
        /// <param name="id">The command bar control id.</param>
        /// <param name="caption">The command bar control caption.</param>
        /// <param name="after">The command bar control id to insert after.</param>
        /// <seealso cref="RibbonGroup.InsertAfter"/>
        public static CommandBarControl InsertAfter(this IMenuBar control, XTPControlType type, int id, string caption, int after)
        {
            return InsertAfter(control.Controls, type, id, caption, after);
        }
        
        /// <summary>
        /// Inserts a specialized <see cref="CommandBarControl"/> 
        /// to the <see cref="IMenuBar"/> system.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> <see cref="CommandBarControls"/>.</param>
        /// <param name="type">The command bar control type.</param>
        /// <param name="id">The command bar control id.</param>
        /// <param name="after">The command bar control id to insert after.</param>
        /// <param name="options">The <see cref="CommandBarControlOption"/> to apply.</param>
        /// <seealso cref="RibbonGroup.InsertAfter"/>
        public static CommandBarControl InsertAfter(this IMenuBar control, XTPControlType type, int id, int after, CommandBarControlOption options)
        {
            return InsertAfter(control.Controls, type, id, after, options);
        }
        
        /// <summary>
        /// Inserts a specialized <see cref="CommandBarControl"/> 
        /// to the <see cref="IMenuBar"/> system.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> <see cref="CommandBarControls"/>.</param>
        /// <param name="type">The command bar control type.</param>
        /// <param name="id">The command bar control id.</param>
        /// <param name="caption">The command bar control caption.</param>
        /// <param name="after">The command bar control id to insert after.</param>
        /// <param name="options">The <see cref="CommandBarControlOption"/> to apply.</param>
        /// <seealso cref="RibbonGroup.InsertAfter"/>
        public static CommandBarControl InsertAfter(this IMenuBar control, XTPControlType type, int id, string caption, int after, CommandBarControlOption options)
        {
            return InsertAfter(control.Controls, type, id, caption, after, options);
        }
        
        /// <summary>
        /// Inserts a specialized <see cref="CommandBarControl"/> 
        /// to the <see cref="IMenuBar"/> system.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> <see cref="CommandBarControls"/>.</param>
        /// <param name="type">The command bar control type.</param>
        /// <param name="id">The command bar control id.</param>
        /// <param name="before">The command bar control id to insert before.</param>
        /// <seealso cref="RibbonGroup.InsertBefore"/>
        public static CommandBarControl InsertBefore(this IMenuBar control, XTPControlType type, int id, int before)
        {
            return InsertBefore(control.Controls, type, id, before);
        }
        
        /// <summary>
        /// Inserts a specialized <see cref="CommandBarControl"/> 
        /// to the <see cref="IMenuBar"/> system.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> <see cref="CommandBarControls"/>.</param>
        /// <param name="type">The command bar control type.</param>
        /// <param name="id">The command bar control id.</param>
        /// <param name="caption">The command bar control caption.</param>
        /// <param name="before">The command bar control id to insert before.</param>
        /// <seealso cref="RibbonGroup.InsertBefore"/>
        public static CommandBarControl InsertBefore(this IMenuBar control, XTPControlType type, int id, string caption, int before)
        {
            return InsertBefore(control.Controls, type, id, caption, before);
        }
        
        /// <summary>
        /// Inserts a specialized <see cref="CommandBarControl"/> 
        /// to the <see cref="IMenuBar"/> system.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> <see cref="CommandBarControls"/>.</param>
        /// <param name="type">The command bar control type.</param>
        /// <param name="id">The command bar control id.</param>
        /// <param name="before">The command bar control id to insert before.</param>
        /// <param name="options">The <see cref="CommandBarControlOption"/> to apply.</param>
        /// <seealso cref="RibbonGroup.InsertBefore"/>
        public static CommandBarControl InsertBefore(this IMenuBar control, XTPControlType type, int id, int before, CommandBarControlOption options)
        {
            return InsertBefore(control.Controls, type, id, before, options);
        }
        
        /// <summary>
        /// Inserts a specialized <see cref="CommandBarControl"/> 
        /// to the <see cref="IMenuBar"/> system.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> <see cref="CommandBarControls"/>.</param>
        /// <param name="type">The command bar control type.</param>
        /// <param name="id">The command bar control id.</param>
        /// <param name="caption">The command bar control caption.</param>
        /// <param name="before">The command bar control id to insert before.</param>
        /// <param name="options">The <see cref="CommandBarControlOption"/> to apply.</param>
        /// <seealso cref="RibbonGroup.InsertBefore"/>
        public static CommandBarControl InsertBefore(this IMenuBar control, XTPControlType type, int id, string caption, int before, CommandBarControlOption options)
        {
            return InsertBefore(control.Controls, type, id, caption, before, options);
        }

        /// <summary>
        /// Finds the index of a <see cref="CommandBarControl"/>.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> interface.</param>
        /// <param name="id">The command bar control id.</param>
        /// <param name="type">The command bar control type.</param>
        /// <seealso cref="RibbonGroup.FindIndex"/>
        public static int FindIndex(this IMenuBar control, int id, XTPControlType type = XTPControlType.xtpControlError)
        {
            return FindIndex(control.Controls, id, type);
        }
        
        /// <summary>
        /// Removes a <see cref="CommandBarControl"/>.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> interface.</param>
        /// <param name="type">The command bar control type to remove.</param>
        /// <param name="id">The command bar control id to remove.</param>
        /// <seealso cref="RibbonGroup.Remove"/>
        public static void Remove(this IMenuBar control, XTPControlType type, int id)
        {
            Remove(control.Controls, type, id);
        }
        
        /// <summary>
        /// Removes a <see cref="CommandBarControl"/>.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> interface.</param>
        /// <param name="id">The command bar control id to remove.</param>
        /// <seealso cref="RibbonGroup.Remove"/>
        public static void Remove(this IMenuBar control, int id)
        {
            Remove(control.Controls, id);
        }
        
        /// <summary>
        /// Sets the specified options for the menu bar.
        /// </summary>
        /// <param name="control">The <see cref="IMenuBar"/> interface.</param>
        /// <param name="options">The <see cref="MenuBarOption"/> to apply.</param>
        public static void SetOptions(this IMenuBar control, MenuBarOption options)
        {
            // The flags start empty and are only sent to EnableDocking when one of them is set.
            // Existing docking settings stay as they are when neither option is given.
            XTPToolBarFlags flags = 0;
            if (options.HasFlag(MenuBarOption.Stretched))
            {
                flags |= XTPToolBarFlags.xtpFlagStretched;
            }
            
            if (options.HasFlag(MenuBarOption.HideWrap))
            {
                flags |= XTPToolBarFlags.xtpFlagHideWrap;
            }
            
            // XTPToolBarFlags is an enum, so a value greater than 0 means at least one flag was
            // set.
            if (flags > 0)
            {
                control.EnableDocking(flags);
            }

            // NotCustomizable turns off every route by which a user could change the bar:
            // customisation, context menu, close button and expand button, and it also changes the
            // gripper style.
            if (options.HasFlag(MenuBarOption.NotCustomizable))
            {
                control.Customizable = false;
                control.ContextMenuPresent = false;
                control.Closeable = false;
                control.ShowExpandButton = false;
                control.ModifyStyle(XTPCommandBarStyle.XTP_CBRS_GRIPPER, XTPCommandBarStyle.XTP_CBRS_GRIPPER);
            }
            
            // Visibility is always written, so a bar without the Hidden option is made visible
            // even if it was hidden before.
            control.Visible = !options.HasFlag(MenuBarOption.Hidden);
        }
        
        /// <summary>
        /// Adds a <see cref="RibbonBar"/> control.
        /// </summary>
        /// <param name="control">The <see cref="AxCommandBars"/>.</param>
        /// <param name="name">The name of the command bar to add.</param>
        /// <param name="options">The <see cref="RibbonBarOption"/> to apply.</param>
        public static RibbonBar AddRibbonBar(this AxCommandBars control, string name, RibbonBarOption options)
        {
            var ribbon = control.AddRibbonBar(name);
            
            if (options.HasFlag(RibbonBarOption.Stretched))
            {
                // Stretched is the only docking flag applied to a ribbon.
                ribbon.EnableDocking(XTPToolBarFlags.xtpFlagStretched);
            }
            
            // The frame theme is applied through ActiveMenuBar, and the cast throws
            // InvalidCastException if that bar is not a RibbonBar.
            if (options.HasFlag(RibbonBarOption.EnableFrameTheme))
            {
                ((RibbonBar)control.ActiveMenuBar).EnableFrameTheme();
            }
            
            // Every Hide option is inverted and written unconditionally, so an option that is not
            // set turns that feature on.
            ribbon.TabsVisible = !options.HasFlag(RibbonBarOption.HideTabs);
            ribbon.ShowQuickAccess = !options.HasFlag(RibbonBarOption.HideQuickAccess);
            ribbon.ControlQuickAccess.Visible = !options.HasFlag(RibbonBarOption.HideQuickAccessMenu);
            ribbon.AllowMinimize = !options.HasFlag(RibbonBarOption.HideMinimize);
            ribbon.AllowQuickAccessCustomization = !options.HasFlag(RibbonBarOption.HideCustomize);
            ribbon.Visible = !options.HasFlag(RibbonBarOption.Hidden);
            
            return ribbon;
        }
        
        /// <summary>
        /// Adds a <see cref="RibbonTab"/> control.
        /// </summary>
        /// <param name="control">The <see cref="IRibbonBar"/> interface.</param>
        /// <param name="id">The id of the <see cref="RibbonTab"/>.</param>
        /// <param name="caption">The caption of the <see cref="RibbonTab"/>.</param>
        /// <param name="options">The <see cref="RibbonTabOption"/> for the <see cref="RibbonTab"/>.</param>
        public static RibbonTab AddTab(this IRibbonBar control, int id, string caption, RibbonTabOption options = RibbonTabOption.None)
        {
            // Passing TabCount as the index puts the new tab at the end.
            return InsertTab(control, control.TabCount, id, caption, options);
        }
        
        /// <summary>
        /// Inserts a <see cref="RibbonTab"/> control.
        /// </summary>
        /// <param name="control">The <see cref="IRibbonBar"/> interface.</param>
        /// <param name="index">The order in which to insert.</param>
        /// <param name="id">The id of the <see cref="RibbonTab"/>.</param>
        /// <param name="caption">The caption of the <see cref="RibbonTab"/>.</param>
        /// <param name="options">The <see cref="RibbonTabOption"/> for the <see cref="RibbonTab"/>.</param>
        public static RibbonTab InsertTab(this IRibbonBar control, int index, int id, string caption, RibbonTabOption options = RibbonTabOption.None)
        {
            var tab = control.InsertTab(index, caption);
            // The id is assigned after insertion, because the library's InsertTab takes only an
            // index and a caption.
            tab.Id = id;
            tab.Visible = !options.HasFlag(RibbonTabOption.Hidden);
            if (options.HasFlag(RibbonTabOption.Selected))
            {
                // The Selected option only ever selects a tab. Leaving it out does not deselect
                // the current tab.
                tab.Selected = true;
            }
            return tab;
        }
        
        /// <summary>
        /// Inserts a <see cref="RibbonTab"/> control.
        /// </summary>
        /// <param name="control">The <see cref="IRibbonBar"/> interface.</param>
        /// <param name="tabId">The id of the <see cref="RibbonTab"/> to insert before.</param>
        /// <param name="id">The id of the <see cref="RibbonTab"/>.</param>
        /// <param name="caption">The caption of the <see cref="RibbonTab"/>.</param>
        /// <param name="options">The <see cref="RibbonTabOption"/> for the <see cref="RibbonTab"/>.</param>
        public static RibbonTab InsertTabEx(this IRibbonBar control, int tabId, int id, string caption, RibbonTabOption options = RibbonTabOption.None)
        {
            int index = GetTabIndex(control, tabId);
            // An unknown tab id appends the new tab at the end instead of failing.
            if (index == -1)
            {
                index = control.TabCount;
            }
            return InsertTab(control, index, id, caption, options);
        }
        
        /// <summary>
        /// Finds a <see cref="RibbonTab"/>.
        /// </summary>
        /// <param name="control">The <see cref="IRibbonBar"/> interface.</param>
        /// <param name="caption">The caption to match.</param>
        /// <seealso cref="RibbonBar.FindTab"/>
        public static RibbonTab FindTab(this IRibbonBar control, string caption)
        {
            // The comparison is ordinal and ignores case. It is made against the raw caption, so
            // mnemonic "&" characters must match too. If several tabs match, the first one wins.
            return control.Cast<RibbonTab>().FirstOrDefault(rtb => string.Compare(rtb.Caption, caption, StringComparison.OrdinalIgnoreCase) == 0);
        }
        
        /// <summary>
        /// Highlight a <see cref="RibbonTab"/>.
        /// </summary>
        /// <param name="control">The <see cref="IRibbonBar"/> interface.</param>
        /// <param name="id">The id of the <see cref="RibbonTab"/>.</param>
        /// <param name="color">The <see cref="XTPRibbonTabContextColor"/> to set.</param>
        /// <param name="caption">The new caption for the <see cref="RibbonTab"/>.</param>
        /// <param name="visible">Specifies the visibility.</param>
        /// <param name="select">Specifies whether to select the tab.</param>
        public static void HighlightTab(this IRibbonBar control, int id, XTPRibbonTabContextColor color, string caption = null, bool visible = true, bool select = true)
        {
            // Any colour other than None highlights the tab. None is sent to UnhighlightTab, which
            // clears the colour and keeps the caption untouched.
            if (color != XTPRibbonTabContextColor.xtpRibbonTabContextColorNone)
            {
                var tab = control.FindTab(id);
                // An unknown id is ignored without an error, so callers can highlight tabs that
                // may not have been created.
                if(tab == null)
                {
                    return;
                }
                tab.Color = color;
                // The caption falls back in order: the explicit argument, then the context caption
                // already on the tab, then the tab caption with mnemonics stripped. The doubled
                // "&&" is first parked as "·" so that removing single "&" mnemonic markers leaves
                // it alone, and it is then restored as one literal "&". For example, "Save &&
                // &Load" becomes "Save & Load". A "·" already in the caption also comes out as
                // "&".
                tab.ContextCaption = caption ?? tab.ContextCaption ?? tab.Caption.Replace("&&", "·").Replace("&", string.Empty).Replace("·", "&");
                tab.Visible = visible;
                // A tab is selected only when it is also made visible. A hidden tab is never
                // selected by this call.
                if (visible && select)
                {
                    tab.Selected = true;
                }
            }
            else
            {
                control.UnhighlightTab(id, visible);
            }
        }

        /// <summary>
        /// Unhighlight a <see cref="RibbonTab"/>.
        /// </summary>
        /// <param name="control">The <see cref="IRibbonBar"/> interface.</param>
        /// <param name="id">The id of the <see cref="RibbonTab"/>.</param>
        /// <param name="visible">Specifies the visibility.</param>
        public static void UnhighlightTab(this IRibbonBar control, int id, bool visible = true)
        {
            // An unknown id is ignored without an error.
            var tab = control.FindTab(id);
            if (tab == null)
            {
                return;
            }
            tab.Color = XTPRibbonTabContextColor.xtpRibbonTabContextColorNone;
            tab.Visible = visible;
        }
    }
}
