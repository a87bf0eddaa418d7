using System;
using System.Drawing;
using System.Linq;
using Ixbetia.WinAPI;

namespace Ixbetia.WinADL
{
    /// <summary>
    /// The debugger steps over every method in this class. Every conversion between two non-RGB
    /// spaces goes through whole-number RGB, so each hop rounds to integer channels.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    public static class ColorSpace
    {
        /// <summary>
        /// Alpha is ignored, so colours differing only in transparency have distance 0.
        /// </summary>
        public static double GetColorDistance(Color color1, Color color2)
        {
            // Get the color's doubles (byte/255).
            double c1R = color1.R / 255.0d;
            double c1G = color1.G / 255.0d;
            double c1B = color1.B / 255.0d;
            double c2R = color2.R / 255.0d;
            double c2G = color2.G / 255.0d;
            double c2B = color2.B / 255.0d;

            return GetColorDistance(c1R, c1G, c1B, c2R, c2G, c2B);
        }

        /// <summary>
        /// Euclidean distance in 0–1 RGB. It ranges from 0 for equal colours to √3 ≈ 1.732 for
        /// black against white. Red against black is 1.0.
        /// </summary>
        public static double GetColorDistance(double r1, double g1, double b1, double r2, double g2, double b2)
        {
            // Calculate distance of matched pixel.
            double diffR = r2 - r1;
            double diffG = g2 - g1;
            double diffB = b2 - b1;
            return Math.Sqrt((diffR * diffR) + (diffG * diffG) + (diffB * diffB));
        }

        public static Color GetContrastColor(Color value)
        {
            // Weighted luminance on a 0–1 scale. Pure yellow gives 0.886 and pure blue 0.114.
            double luminance = (0.299 * value.R + 0.587 * value.G + 0.114 * value.B) / 255;
            // Colours brighter than 0.5 get black text and the rest get white. Exactly 0.5 gets
            // white.
            int contrastValue = 1 - luminance < 0.5 ? 0 : 255;

            return Color.FromArgb(contrastValue, contrastValue, contrastValue);
        }

        public static Color SetColorHue(Color color, int percent)
        {
            // ToWin32 packs only R, G and B into an int with red in the low byte. The colour
            // returned below always has alpha 255, whatever the input had.
            int col = ColorTranslator.ToWin32(color);
            col = SetColorHue(col, percent);

            return ColorTranslator.FromWin32(col);
        }

        public static int SetColorHue(int color, int percent)
        {
            // The percent is multiplied by ten before the call, so 50 is passed as 500 and 100 as
            // 1000.
            return WinDeclarations.ColorAdjustLuma(color, percent * 10, true);
        }

        public static Color[] GetWheelColors(int alpha)
        {
            // Alpha must be 0–255, or Color.FromArgb throws ArgumentException.
            Color[] colors = new Color[1536];
            int x = 0;
            for (int i = 0; i < 1536; i++)
            {
                // Spreads the 0–255 hue scale over 1536 slots. Each whole hue value covers about
                // six consecutive entries, so neighbours repeat. Slot 768 gives 127, which is
                // about 179.3 degrees. The last slot gives 254, never 255.
                x = (int)((i * 255.0d) / 1536.0d);

                // Saturation and brightness of 255 exceed 1, so HsbToColor scales them to 1.0 and
                // scales the hue byte to degrees.
                Color color = ColorSpace.HsbToColor(x, 255, 255);

                colors[i] = Color.FromArgb(alpha, color.R, color.G, color.B);
            }

            return colors;
        }

        public static Color[] GetSpectrumColors()
        {
            return GetSpectrumColors(255);
        }

        public static Color[] GetSpectrumColors(int alpha)
        {
            // Six ramps of 256 entries each: red to yellow, yellow to green, green to cyan, cyan
            // to blue, blue to magenta, magenta back towards red. Each ramp starts on the colour
            // the previous one ended on, so entries 255 and 256 are both (255, 255, 0). Alpha must
            // be 0–255.
            Color[] colors = new Color[1536];

            for (int x = 0; x < 256; x++)
            {
                colors[x] = Color.FromArgb(alpha, 255, x, 0);
            }

            for (int x = 0; x < 256; x++)
            {
                colors[x + 256] = Color.FromArgb(alpha, 255 - x, 255, 0);
            }

            for (int x = 0; x < 256; x++)
            {
                colors[x + 512] = Color.FromArgb(alpha, 0, 255, x);
            }

            for (int x = 0; x < 256; x++)
            {
                colors[x + 768] = Color.FromArgb(alpha, 0, 255 - x, 255);
            }

            for (int x = 0; x < 256; x++)
            {
                colors[x + 1024] = Color.FromArgb(alpha, x, 0, 255);
            }

            for (int x = 0; x < 256; x++)
            {
                // The last entry is (255, 0, 1), one step short of the red at index 0, so the
                // array can wrap without a duplicate at the seam.
                colors[x + 1280] = Color.FromArgb(alpha, 255, 0, 255 - x);
            }

            return colors;
        }

        /// <summary>
        /// Goes hex to RGB to XYZ to Lab, and any string FromHtml rejects fails in the first step.
        /// </summary>
        public static CIELab HexToLab(string color)
        {
            return RgbToLab(HexToRgb(color));
        }

        public static CIEXYZ HexToXyz(string color)
        {
            return RgbToXyz(HexToRgb(color));
        }

        public static YUV HexToYuv(string color)
        {
            return RgbToYuv(HexToRgb(color));
        }

        public static CMYK HexToCmyk(string color)
        {
            return RgbToCmyk(HexToRgb(color));
        }

        public static HSL HexToHsl(string color)
        {
            return RgbToHsl(HexToRgb(color));
        }

        public static HSB HexToHsb(string color)
        {
            return RgbToHsb(HexToRgb(color));
        }

        /// <summary>
        /// There is no fallback here. Input that FromHtml cannot read is not retried the way
        /// HexToColor retries it.
        /// </summary>
        public static RGB HexToRgb(string color)
        {
            return new RGB(ColorTranslator.FromHtml(color));
        }

        public static Color HexToColor(string color)
        {
            // Only uppercase A–F are recognised. Any other non-digit, including a lowercase
            // letter, parses as 0, so "1F" gives 31 but "1f" gives 16.
            int ParseInt(string value)
            {
                switch (value)
                {
                    case "A":
                        return 10;
                    case "B":
                        return 11;
                    case "C":
                        return 12;
                    case "D":
                        return 13;
                    case "E":
                        return 14;
                    case "F":
                        return 15;
                    default:
                        int.TryParse(value, out var result);
                        return result;
                }
            }

            // Null, empty or whitespace input returns Color.Empty, not an exception. This also
            // guarantees the trimmed string below has a first character.
            if (string.IsNullOrWhiteSpace(color))
            {
                return Color.Empty;
            }

            try
            {
                // When FromHtml throws, the empty catch discards the exception and the manual
                // parse below takes over.
                return ColorTranslator.FromHtml(color);
            }
            catch { }

            color = color.Trim();
            if (color[0] == '#')
            {
                color = color.Substring(1, color.Length - 1);
            }

            // At least six characters must remain after the '#' is removed, or Substring throws
            // ArgumentOutOfRangeException. Anything past the sixth is ignored.
            string red = color.Substring(0, 2);
            string green = color.Substring(2, 2);
            string blue = color.Substring(4, 2);

            red = Convert.ToString((ParseInt(red.Substring(0, 1)) * 16) + (ParseInt(red.Substring(1, 1))));
            green = Convert.ToString((ParseInt(green.Substring(0, 1)) * 16) + (ParseInt(green.Substring(1, 1))));
            blue = Convert.ToString((ParseInt(blue.Substring(0, 1)) * 16) + (ParseInt(blue.Substring(1, 1))));

            // The manual path always returns alpha 255.
            return Color.FromArgb(Convert.ToInt32(red), Convert.ToInt32(green), Convert.ToInt32(blue));
        }


        /// <summary>
        /// Rgb representation for Gdi+ Color Structure
        /// </summary>
        public static int RgbToWin32(RGB rgb)
        {
            return ColorTranslator.ToWin32(RgbToColor(rgb));
        }

        /// <summary>
        /// Rgb representation for Ole Color Type
        /// </summary>
        public static int RgbToOle(RGB rgb)
        {
            return ColorTranslator.ToOle(RgbToColor(rgb));
        }

        /// <summary>
        /// Rgb representation for Web Hexadecimal Color String
        /// </summary>
        public static string RgbToHtml(RGB rgb)
        {
            return ColorTranslator.ToHtml(RgbToColor(rgb));
        }

        /// <summary>
        /// Convert Gdi+ Color Structure presentation to Rgb
        /// </summary>
        public static RGB Win32ToRgb(int color)
        {
            return new RGB(ColorTranslator.FromWin32(color));
        }

        /// <summary>
        /// Convert Ole Color Type presentation to Rgb
        /// </summary>
        public static RGB OleToRgb(int color)
        {
            return new RGB(ColorTranslator.FromOle(color));
        }

        /// <summary>
        /// Convert Web Html Hexadecimal Color String to Rgb
        /// </summary>
        public static RGB HtmlToRgb(string color)
        {
            return new RGB(ColorTranslator.FromHtml(color));
        }

        /// <summary>
        /// Convert Gdi+ Color Structure to Rgb
        /// </summary>
        public static RGB ColorToRgb(Color color)
        {
            return new RGB(color);
        }

        /// <summary>
        /// Rgb to Gdi+ Color Structure
        /// </summary>
        public static Color RgbToColor(RGB rgb)
        {
            // Color.FromArgb throws ArgumentException for any channel outside 0–255, and the
            // result has alpha 255.
            return Color.FromArgb(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Rgb to Hsl
        /// </summary>
        public static HSL RgbToHsl(Color color)
        {
            return RgbToHsl(color.R, color.G, color.B);
        }

        /// <summary>
        /// Convert Rgb to Hsl
        /// </summary>
        public static HSL RgbToHsl(RGB rgb)
        {
            return RgbToHsl(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Rgb to Hsl
        /// </summary>
        public static HSL RgbToHsl(int red, int green, int blue)
        {
            double h = 0;
            double s = 0;
            double r = (double)(red) / 255;
            double g = (double)(green) / 255;
            double b = (double)(blue) / 255;
            double v;
            double m;

            v = Math.Max(r, Math.Max(g, b));
            m = Math.Min(r, Math.Min(g, b));

            // Greys get hue 0 by convention, because the hue formulas would divide by zero.
            if (v == m)
            {
                h = 0.0f;
            }
            else if (v == r && g >= b)
            {
                h = 60.0f * ((g - b) / (v - m));
            }
            else if (v == r && g < b)
            {
                // The +360 keeps hue in [0, 360) when red is the maximum and blue exceeds green.
                h = (60.0f * ((g - b) / (v - m))) + 360.0f;
            }
            else if (v == g)
            {
                h = (60.0f * ((b - r) / (v - m))) + 120.0f;
            }
            else if (v == b)
            {
                h = (60.0f * ((r - g) / (v - m))) + 240.0f;
            }

            double l = (v + m) / 2;

            if (l == 0.0f || v == m)
            {
                s = 0.0f;
            }
            else if (0.0f < l && l <= 0.5f)
            {
                s = (v - m) / (v + m);
            }
            else if (l > 0.5f)
            {
                s = (v - m) / (2 - (v + m));
            }

            // Rounds hue, saturation and lightness to two decimals through a culture-consistent
            // format and parse. (255, 128, 0) gives (30.12, 1, 0.5).
            return new HSL(double.Parse(String.Format("{0:0.##}", h)), double.Parse(String.Format("{0:0.##}", s)), double.Parse(String.Format("{0:0.##}", l)));
        }

        /// <summary>
        /// Convert Rgb to Hsb
        /// </summary>
        public static HSB RgbToHsb(Color color)
        {
            return RgbToHsb(color.R, color.G, color.B);
        }

        /// <summary>
        /// Convert Rgb to Hsb
        /// </summary>
        public static HSB RgbToHsb(RGB rgb)
        {
            return RgbToHsb(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Rgb to Hsb
        /// </summary>
        public static HSB RgbToHsb(int red, int green, int blue)
        {
            double r = (double)(red) / 255;
            double g = (double)(green) / 255;
            double b = (double)(blue) / 255;
            double h = 0.0;
            double s;
            double v;
            double min;
            double max;

            max = Math.Max(r, Math.Max(g, b));
            min = Math.Min(r, Math.Min(g, b));

            // A grey (r = g = b) always satisfies max == r and g >= b. So only this branch needs
            // the zero-range check, and the later branches never divide by zero.
            if (max == r && g >= b)
            {
                if (max - min == 0)
                {
                    h = 0;
                }
                else
                {
                    h = 60 * (g - b) / (max - min);
                }
            }
            else if (max == r && g < b)
            {
                // Adding 360 keeps the hue non-negative when blue exceeds green under a red
                // maximum. (255, 0, 128) gives -30.1 + 360 = 329.9.
                h = 60 * (g - b) / (max - min) + 360;
            }
            else if (max == g)
            {
                h = 60 * (b - r) / (max - min) + 120;
            }
            else if (max == b)
            {
                h = 60 * (r - g) / (max - min) + 240;
            }

            // Black has max 0, and this guard returns saturation 0 instead of dividing by zero.
            // (255, 128, 0) gives hue 30.12, saturation 1, brightness 1, with no rounding, unlike
            // RgbToHsl.
            s = (max == 0) ? 0.0 : (1.0 - ((double)min / (double)max));

            v = max;

            return new HSB(h, s, v);
        }

        /// <summary>
        /// Convert Rgb to Cmyk
        /// </summary>
        public static CMYK RgbToCmyk(Color color)
        {
            return RgbToCmyk(color.R, color.G, color.B);
        }

        /// <summary>
        /// Convert Rgb to Cmyk
        /// </summary>
        public static CMYK RgbToCmyk(RGB rgb)
        {
            return RgbToCmyk(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Rgb to Cmyk
        /// </summary>
        public static CMYK RgbToCmyk(int red, int green, int blue)
        {
            double cyan = (double)(255 - red) / 255; ;
            double magenta = (double)(255 - green) / 255;
            double yellow = (double)(255 - blue) / 255;

            // The smallest of C, M and Y becomes the black component, and the rest is rescaled by
            // what is left. (255, 128, 0) gives C 0, M 0.498, Y 1, K 0. A mid grey gives only K
            // 0.498.
            double MinCMY = Math.Min(cyan, Math.Min(magenta, yellow));
            // Cyan, magenta and yellow are all exactly 1.0 only for (0, 0, 0). This branch avoids
            // dividing by zero for pure black.
            if (MinCMY != 1.0F)
            {
                return new CMYK(
                    (cyan - MinCMY) / (1 - MinCMY),
                    (magenta - MinCMY) / (1 - MinCMY),
                    (yellow - MinCMY) / (1 - MinCMY),
                    MinCMY);
            }
            else
            {
                return new CMYK(0.0F, 0.0F, 0.0F, 1.0F);
            }
        }

        /// <summary>
        /// Convert Rgb to Yuv
        /// </summary>
        public static YUV RgbToYuv(Color color)
        {
            return RgbToYuv(color.R, color.G, color.B);
        }

        /// <summary>
        /// Convert Rgb to Yuv
        /// </summary>
        public static YUV RgbToYuv(RGB rgb)
        {
            return RgbToYuv(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Rgb to CIE Yuv
        /// </summary>
        public static YUV RgbToYuv(int red, int green, int blue)
        {
            YUV ret = new YUV();
            double r = (double)(red) / 255;
            double g = (double)(green) / 255;
            double b = (double)(blue) / 255;

            // Y uses the same weights as GetContrastColor. The U and V coefficients each sum to
            // zero, so any grey gives U = V = 0.
            ret.Y = 0.2990 * r + 0.5870 * g + 0.1140 * b;
            ret.U = -0.147137697516930 * r - 0.288862302483070 * g + 0.436 * b;
            ret.V = 0.615 * r - 0.5149857346647646 * g - 0.10001426533523537 * b;

            return ret;
        }

        /// <summary>
        /// Convert Rgb to CIE Xyz
        /// </summary>
        public static CIEXYZ RgbToXyz(Color color)
        {
            return RgbToXyz(color.R, color.G, color.B);
        }

        /// <summary>
        /// Convert Rgb to CIE Xyz
        /// </summary>
        public static CIEXYZ RgbToXyz(RGB rgb)
        {
            return RgbToXyz(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Rgb to CIE Xyz
        /// </summary>
        public static CIEXYZ RgbToXyz(int red, int green, int blue)
        {
            double r = (double)(red) / 255;
            double g = (double)(green) / 255;
            double b = (double)(blue) / 255;
            // Values at or below 0.04045 use the linear segment, so the darkest inputs are divided
            // by 12.92 instead of raised to a power.
            double r2 = r > 0.04045 ? Math.Pow((r + 0.055) / 1.055, 2.4) : (r / 12.92);
            double g2 = g > 0.04045 ? Math.Pow((g + 0.055) / 1.055, 2.4) : (g / 12.92);
            double b2 = b > 0.04045 ? Math.Pow((b + 0.055) / 1.055, 2.4) : (b / 12.92);

            // XYZ comes out on a 0–1 scale: white gives (0.9505, 1.0, 1.089). XyzToLab divides by
            // CIEXYZ.D65, so that reference has to use this same scale.
            return new CIEXYZ(
                r2 * 0.4124 + g2 * 0.3576 + b2 * 0.1805,
                r2 * 0.2126 + g2 * 0.7152 + b2 * 0.0722,
                r2 * 0.0193 + g2 * 0.1192 + b2 * 0.9505);
        }

        /// <summary>
        /// Convert Rgb to Lab
        /// </summary>
        public static CIELab RgbToLab(Color color)
        {
            return XyzToLab(RgbToXyz(color.R, color.G, color.B));
        }

        /// <summary>
        /// Convert Rgb to Lab
        /// </summary>
        public static CIELab RgbToLab(RGB rgb)
        {
            return XyzToLab(RgbToXyz(rgb.Red, rgb.Green, rgb.Blue));
        }

        /// <summary>
        /// Convert Rgb to Lab
        /// </summary>
        public static CIELab RgbToLab(int red, int green, int blue)
        {
            return XyzToLab(RgbToXyz(red, green, blue));
        }

        /// <summary>
        /// Rgb to Web Hexadecimal representation
        /// </summary>
        public static string RgbToHex(Color color)
        {
            return RgbToHex(color.R, color.G, color.B);
        }

        /// <summary>
        /// Rgb to Web Hexadecimal representation
        /// </summary>
        public static string RgbToHex(RGB rgb)
        {
            return RgbToHex(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Rgb to Web Hexadecimal representation
        /// </summary>
        public static string RgbToHex(int red, int green, int blue)
        {
            // x2 pads to at least two lowercase digits but does not clip, so channels must stay in
            // 0–255 for a seven-character result. (255, 128, 0) gives "#ff8000".
            return String.Format("#{0:x2}{1:x2}{2:x2}", red, green, blue);
        }

        /// <summary>
        /// Hsb representation for Gdi+ Color Structure
        /// </summary>
        public static int HsbToWin32(HSB hsb)
        {
            return ColorTranslator.ToWin32(HsbToColor(hsb));
        }

        /// <summary>
        /// Hsb representation for Ole Color Type
        /// </summary>
        public static int HsbToOle(HSB hsb)
        {
            return ColorTranslator.ToOle(HsbToColor(hsb));
        }

        /// <summary>
        /// Hsb representation for Web Hexadecimal Color String
        /// </summary>
        public static string HsbToHtml(HSB hsb)
        {
            return ColorTranslator.ToHtml(HsbToColor(hsb));
        }

        /// <summary>
        /// Convert Gdi+ Color Structure presentation to Hsb
        /// </summary>
        public static HSB Win32ToHsb(int color)
        {
            return new HSB(ColorTranslator.FromWin32(color));
        }

        /// <summary>
        /// Convert Ole Color Type presentation to Hsb
        /// </summary>
        public static HSB OleToHsb(int color)
        {
            return new HSB(ColorTranslator.FromOle(color));
        }

        /// <summary>
        /// Convert Web Html Hexadecimal Color String to Hsb
        /// </summary>
        public static HSB HtmlToHsb(string color)
        {
            return new HSB(ColorTranslator.FromHtml(color));
        }

        /// <summary>
        /// Convert Gdi+ Color Structure to Hsb
        /// </summary>
        public static HSB ColorToHsb(Color color)
        {
            return ColorSpace.RgbToHsb(ColorSpace.ColorToRgb(color));
        }

        public static RGB HsbToRgb(double hue, double saturation, double brightness)
        {
            return HsbToRgb(new HSB(hue, saturation, brightness));
        }

        /// <summary>
        /// Convert Hsb to Rgb
        /// </summary>
        public static RGB HsbToRgb(HSB hsb)
        {
            double red = 0.0;
            double green = 0.0;
            double blue = 0.0;

            // Zero saturation gives a grey at the brightness level, and hue is ignored.
            if (hsb.Saturation == 0)
            {
                red = green = blue = hsb.Brightness;
            }
            else
            {
                double hh = hsb.Hue / 60;
                int i = (int)Math.Floor(hh);

                double ff = hh - i;

                // pp is the lowest channel, and qq and tt fall and rise across the sector. Hue 30
                // gives sector 0, fraction 0.5, so tt = 0.5 and the colour is (255, 128, 0).
                double pp = hsb.Brightness * (1.0 - hsb.Saturation);
                double qq = hsb.Brightness * (1.0 - (hsb.Saturation * ff));
                double tt = hsb.Brightness * (1.0 - (hsb.Saturation * (1.0 - ff)));

                // The sector index has to be 0 to 5, so hue must lie in [0, 360). Any other index
                // falls to the default branch and leaves all three channels at 0.
                switch (i)
                {
                    case 0:
                        red = hsb.Brightness;
                        green = tt;
                        blue = pp;
                        break;
                    case 1:
                        red = qq;
                        green = hsb.Brightness;
                        blue = pp;
                        break;
                    case 2:
                        red = pp;
                        green = hsb.Brightness;
                        blue = tt;
                        break;
                    case 3:
                        red = pp;
                        green = qq;
                        blue = hsb.Brightness;
                        break;
                    case 4:
                        red = tt;
                        green = pp;
                        blue = hsb.Brightness;
                        break;
                    case 5:
                        red = hsb.Brightness;
                        green = pp;
                        blue = qq;
                        break;
                    default:
                        break;
                }
            }

            // Each channel is formatted to two decimals and parsed back, both in the current
            // culture, so the round trip also works where the decimal separator is a comma.
            // Convert.ToInt32 then rounds halves to the nearest even number. Hue 30 at full
            // saturation and brightness gives green 127.5, which becomes 128.
            return new RGB(
                Convert.ToInt32(double.Parse(String.Format("{0:0.00}", red * 255))),
                Convert.ToInt32(double.Parse(String.Format("{0:0.00}", green * 255))),
                Convert.ToInt32(double.Parse(String.Format("{0:0.00}", blue * 255))));
        }

        public static Color HsbToColor(double hue, double saturation, double brightness)
        {
            return HsbToColor(new HSB(hue, saturation, brightness));
        }

        /// <summary>
        /// Convert Hsb to Gdi+ Color Structure
        /// </summary>
        public static Color HsbToColor(HSB hsb)
        {
            RGB rgb = ColorSpace.HsbToRgb(hsb);

            return Color.FromArgb(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Hsb to Gdi+ Color Structure
        /// </summary>
        public static Color HsbToColor(int hue, int saturation, int brightness)
        {
            // Ajustar de 0-255 a 0-360, 0-1, 0-1
            double newHue = 0.0;
            double newSaturation = 0.0;
            double newBrightness = 0.0;

            if (hue > 360 || saturation > 1 || brightness > 1)
            {
                // Maps the 0–255 hue scale onto degrees: 128 gives 180.7. 255 gives 360, which the
                // modulo folds back to 0, so HsbToRgb still lands in sector 0.
                newHue = ((hue / 255.0d) * 360.0d) % 360;
                newSaturation = saturation / 255.0d;
                newBrightness = brightness / 255.0d;
            }

            return HsbToColor(new HSB(newHue, newSaturation, newBrightness));
        }

        /// <summary>
        /// Convert Hsb to Hsl
        /// </summary>
        public static HSL HsbToHsl(HSB hsb)
        {
            return HsbToHsl(hsb.Hue, hsb.Saturation, hsb.Brightness);
        }

        /// <summary>
        /// Convert Hsb to Hsl
        /// </summary>
        public static HSL HsbToHsl(double hue, double saturation, double brightness)
        {
            // HSB to HSL goes through integer RGB, so the result is quantised. HsbToHsl(30, 1, 1)
            // becomes RGB (255, 128, 0), then HSL hue 30.12 rather than 30.
            RGB rgb = ColorSpace.HsbToRgb(new HSB(hue, saturation, brightness));

            return ColorSpace.RgbToHsl(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Hsb to Cmyk
        /// </summary>
        public static CMYK HsbToCmyk(HSB hsb)
        {
            return HsbToCmyk(hsb.Hue, hsb.Saturation, hsb.Brightness);
        }

        /// <summary>
        /// Convert Hsb to Cmyk
        /// </summary>
        public static CMYK HsbToCmyk(double hue, double saturation, double brightness)
        {
            RGB rgb = ColorSpace.HsbToRgb(new HSB(hue, saturation, brightness));

            return ColorSpace.RgbToCmyk(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Hsb to Yuv
        /// </summary>
        public static YUV HsbToYuv(HSB hsb)
        {
            return HsbToYuv(hsb.Hue, hsb.Saturation, hsb.Brightness);
        }

        /// <summary>
        /// Convert Hsb to Yuv
        /// </summary>
        public static YUV HsbToYuv(double hue, double saturation, double brightness)
        {
            RGB rgb = ColorSpace.HsbToRgb(new HSB(hue, saturation, brightness));

            return ColorSpace.RgbToYuv(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Hsb to Lab
        /// </summary>
        public static CIELab HsbToLab(HSB hsb)
        {
            return ColorSpace.RgbToLab(ColorSpace.HsbToRgb(hsb));
        }

        /// <summary>
        /// Convert Hsb to Xyz
        /// </summary>
        public static CIEXYZ HsbToXyz(HSB hsb)
        {
            return ColorSpace.RgbToXyz(ColorSpace.HsbToRgb(hsb));
        }

        /// <summary>
        /// Convert Hsb to Web Hexadecimal
        /// </summary>
        public static string HsbToHex(HSB hsb)
        {
            return ColorSpace.RgbToHex(ColorSpace.HsbToRgb(hsb));
        }

        /// <summary>
        /// Rgb representation for Gdi+ Color Structure
        /// </summary>
        public static int HslToWin32(HSL hsl)
        {
            return ColorTranslator.ToWin32(HslToColor(hsl));
        }

        /// <summary>
        /// Rgb representation for Ole Color Type
        /// </summary>
        public static int HslToOle(HSL hsl)
        {
            return ColorTranslator.ToOle(HslToColor(hsl));
        }

        /// <summary>
        /// Rgb representation for Web Hexadecimal Color String
        /// </summary>
        public static string HslToHtml(HSL hsl)
        {
            return ColorTranslator.ToHtml(HslToColor(hsl));
        }

        /// <summary>
        /// Convert Gdi+ Color Structure presentation to Hsl
        /// </summary>
        public static HSL Win32ToHsl(int color)
        {
            return new HSL(ColorTranslator.FromWin32(color));
        }

        /// <summary>
        /// Convert Ole Color Type presentation to Hsl
        /// </summary>
        public static HSL OleToHsl(int color)
        {
            return new HSL(ColorTranslator.FromOle(color));
        }

        /// <summary>
        /// Convert Web Html Hexadecimal Color String to Hsl
        /// </summary>
        public static HSL HtmlToHsl(string color)
        {
            return new HSL(ColorTranslator.FromHtml(color));
        }

        /// <summary>
        /// Convert Gdi+ Color Structure to Hsl
        /// </summary>
        public static HSL ColorToHsl(Color color)
        {
            return ColorSpace.RgbToHsl(ColorSpace.ColorToRgb(color));
        }

        /// <summary>
        /// Convert Hsl to Rgb
        /// </summary>
        public static RGB HslToRgb(HSL hsl)
        {
            return HslToRgb(hsl.Hue, hsl.Saturation, hsl.Luminance);
        }

        /// <summary>
        /// Convert Hsl to Rgb
        /// </summary>
        public static RGB HslToRgb(double hue, double saturation, double luminance)
        {
            // With no saturation the result is a grey from lightness alone, and hue is ignored.
            // Lightness 0.5 gives 127.5, which rounds to 128.
            if (saturation == 0)
            {
                return new RGB(
                    Convert.ToInt32(double.Parse(String.Format("{0:0.00}", luminance * 255))),
                    Convert.ToInt32(double.Parse(String.Format("{0:0.00}", luminance * 255))),
                    Convert.ToInt32(double.Parse(String.Format("{0:0.00}", luminance * 255))));
            }
            else
            {
                // q is the upper channel level and p the lower one. Below half lightness q grows
                // with lightness, above it q approaches 1.
                double q = luminance < 0.5 ? (luminance * (1 + saturation)) : (luminance + saturation - (luminance * saturation));
                double p = (2 * luminance) - q;

                // Hue becomes a fraction of a turn. Red, green and blue read it at offsets of
                // +1/3, 0 and -1/3.
                double ch = hue / 360;
                double[] rgb_t = new double[] {
                    ch + 0.3333333333333333,
                    ch,
                    ch - 0.3333333333333333
                };

                // One +1 or -1 brings each offset back into [0, 1] only while hue stays within
                // 0–360.
                for (int i = 0; i < 3; i++)
                {
                    if (rgb_t[i] < 0)
                    {
                        rgb_t[i]++;
                    }

                    if (rgb_t[i] > 1)
                    {
                        rgb_t[i]--;
                    }

                    // Piecewise ramp: rising from p over the first sixth, flat at q until one
                    // half, falling to p by two thirds, then p. Hue 0, saturation 1, lightness 0.5
                    // gives (255, 0, 0).
                    if ((rgb_t[i] * 6) < 1.0)
                    {
                        rgb_t[i] = p + ((q - p) * 6 * rgb_t[i]);
                    }
                    else if ((rgb_t[i] * 2) < 1.0)
                    {
                        rgb_t[i] = q;
                    }
                    else if ((rgb_t[i] * 3) < 2.0)
                    {
                        rgb_t[i] = p + ((q - p) * (0.6666666666666666 - rgb_t[i]) * 6);
                    }
                    else
                    {
                        rgb_t[i] = p;
                    }
                }

                return new RGB(
                    Convert.ToInt32(double.Parse(String.Format("{0:0.00}", rgb_t[0] * 255))),
                    Convert.ToInt32(double.Parse(String.Format("{0:0.00}", rgb_t[1] * 255))),
                    Convert.ToInt32(double.Parse(String.Format("{0:0.00}", rgb_t[2] * 255))));
            }
        }

        /// <summary>
        /// Convert Hsl to Gdi+ Color Structure
        /// </summary>
        public static Color HslToColor(HSL hsl)
        {
            return HslToColor(hsl.Hue, hsl.Saturation, hsl.Luminance);
        }

        public static Color HslToColor(double hue, double saturation, double luminance)
        {
            RGB rgb = ColorSpace.HslToRgb(hue, saturation, luminance);

            return Color.FromArgb(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Hsl to Hsb
        /// </summary>
        public static HSB HslToHsb(HSL hsl)
        {
            return HslToHsb(hsl.Hue, hsl.Saturation, hsl.Luminance);
        }

        /// <summary>
        /// Convert Hsl to Hsb
        /// </summary>
        public static HSB HslToHsb(double hue, double saturation, double luminance)
        {
            RGB rgb = ColorSpace.HslToRgb(hue, saturation, luminance);

            return ColorSpace.RgbToHsb(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Hsl to Cmyk
        /// </summary>
        public static CMYK HslToCmyk(HSL hsl)
        {
            return HslToCmyk(hsl.Hue, hsl.Saturation, hsl.Luminance);
        }

        /// <summary>
        /// Convert Hsl to Cmyk
        /// </summary>
        public static CMYK HslToCmyk(double hue, double saturation, double luminance)
        {
            RGB rgb = ColorSpace.HslToRgb(hue, saturation, luminance);

            return ColorSpace.RgbToCmyk(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Hsl to Yuv
        /// </summary>
        public static YUV HslToYuv(HSL hsl)
        {
            return HslToYuv(hsl.Hue, hsl.Saturation, hsl.Luminance);
        }

        /// <summary>
        /// Convert Hsl to Yuv
        /// </summary>
        public static YUV HslToYuv(double hue, double saturation, double luminance)
        {
            RGB rgb = ColorSpace.HslToRgb(hue, saturation, luminance);

            return ColorSpace.RgbToYuv(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Hsl to Lab
        /// </summary>
        public static CIELab HslToLab(HSL hsl)
        {
            return RgbToLab(HslToRgb(hsl));
        }

        /// <summary>
        /// Convert Hsl to Xyz
        /// </summary>
        public static CIEXYZ HslToXyz(HSL hsl)
        {
            return RgbToXyz(HslToRgb(hsl));
        }

        /// <summary>
        /// Convert Hsl to Web Hexadecimal
        /// </summary>
        public static string HslToHex(HSL hsl)
        {
            return ColorSpace.RgbToHex(ColorSpace.HslToRgb(hsl));
        }

        /// <summary>
        /// Cmyk representation for Gdi+ Color Structure
        /// </summary>
        public static int CmykToWin32(CMYK cmyk)
        {
            return ColorTranslator.ToWin32(CmykToColor(cmyk));
        }

        /// <summary>
        /// Rgb representation for Ole Color Type
        /// </summary>
        public static int CmykToOle(CMYK cmyk)
        {
            return ColorTranslator.ToOle(CmykToColor(cmyk));
        }

        /// <summary>
        /// Cmyk representation for Web Hexadecimal Color String
        /// </summary>
        public static string CmykToHtml(CMYK cmyk)
        {
            return ColorTranslator.ToHtml(CmykToColor(cmyk));
        }

        /// <summary>
        /// Convert Gdi+ Color Structure representation to Cmyk
        /// </summary>
        public static CMYK Win32ToCmyk(int color)
        {
            return new CMYK(ColorTranslator.FromWin32(color));
        }

        /// <summary>
        /// Convert Ole Color Type representation to Cmyk
        /// </summary>
        public static CMYK OleToCmyk(int color)
        {
            return new CMYK(ColorTranslator.FromOle(color));
        }

        /// <summary>
        /// Convert Web Html Hexadecimal Color String to Cmyk
        /// </summary>
        public static CMYK HtmlToCmyk(string color)
        {
            return new CMYK(ColorTranslator.FromHtml(color));
        }

        /// <summary>
        /// Convert Gdi+ Color Structure to Cmyk
        /// </summary>
        public static CMYK ColorToCmyk(Color color)
        {
            return ColorSpace.RgbToCmyk(ColorSpace.ColorToRgb(color));
        }

        /// <summary>
        /// Convert Cmyk to Gdi+ Color Structure
        /// </summary>
        public static Color CmykToColor(double cyan, double magenta, double yellow, double black)
        {
            return CmykToColor(new CMYK(cyan, magenta, yellow, black));
        }

        /// <summary>
        /// Convert Cmyk to Gdi+ Color Structure
        /// </summary>
        public static Color CmykToColor(CMYK cmyk)
        {
            // Same formula as CmykToRgb, and the two must change together. M 0.5 with the other
            // inks at 0 gives green 127.5, which rounds to 128.
            int red = Convert.ToInt32((1 - cmyk.Cyan) * (1 - cmyk.Black) * 255);
            int green = Convert.ToInt32((1 - cmyk.Magenta) * (1 - cmyk.Black) * 255);
            int blue = Convert.ToInt32((1 - cmyk.Yellow) * (1 - cmyk.Black) * 255);

            return Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// Convert Cmyk to Rgb
        /// </summary>
        public static RGB CmykToRgb(CMYK cmyk)
        {
            return CmykToRgb(cmyk.Cyan, cmyk.Magenta, cmyk.Yellow, cmyk.Black);
        }

        /// <summary>
        /// Convert Cmyk to Rgb
        /// </summary>
        public static RGB CmykToRgb(double cyan, double magenta, double yellow, double black)
        {
            int red = Convert.ToInt32((1 - cyan) * (1 - black) * 255);
            int green = Convert.ToInt32((1 - magenta) * (1 - black) * 255);
            int blue = Convert.ToInt32((1 - yellow) * (1 - black) * 255);

            return new RGB(red, green, blue);
        }

        /// <summary>
        /// Convert Cmyk to Hsl
        /// </summary>
        public static HSL CmykToHsl(CMYK cmyk)
        {
            return CmykToHsl(cmyk.Cyan, cmyk.Magenta, cmyk.Yellow, cmyk.Black);
        }

        /// <summary>
        /// Convert Cmyk to Hsl
        /// </summary>
        public static HSL CmykToHsl(double cyan, double magenta, double yellow, double black)
        {
            RGB rgb = ColorSpace.CmykToRgb(cyan, magenta, yellow, black);

            return ColorSpace.RgbToHsl(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Cmyk to Hsb
        /// </summary>
        public static HSB CmykToHsb(CMYK cmyk)
        {
            return CmykToHsb(cmyk.Cyan, cmyk.Magenta, cmyk.Yellow, cmyk.Black);
        }

        /// <summary>
        /// Convert Cmyk to Hsb
        /// </summary>
        public static HSB CmykToHsb(double cyan, double magenta, double yellow, double black)
        {
            RGB rgb = ColorSpace.CmykToRgb(cyan, magenta, yellow, black);

            return ColorSpace.RgbToHsb(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Cmyk to Yuv
        /// </summary>
        public static YUV CmykToYuv(CMYK cmyk)
        {
            return CmykToYuv(cmyk.Cyan, cmyk.Magenta, cmyk.Yellow, cmyk.Black);
        }

        /// <summary>
        /// Convert Cmyk to Yuv
        /// </summary>
        public static YUV CmykToYuv(double cyan, double magenta, double yellow, double black)
        {
            RGB rgb = ColorSpace.CmykToRgb(cyan, magenta, yellow, black);

            return ColorSpace.RgbToYuv(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Cmyk to Xyz
        /// </summary>
        public static CIEXYZ CmykToXyz(CMYK cmyk)
        {
            return ColorSpace.RgbToXyz(ColorSpace.CmykToRgb(cmyk));
        }

        /// <summary>
        /// Convert Cmyk to Lab
        /// </summary>
        public static CIELab CmykToLab(CMYK cmyk)
        {
            return RgbToLab(CmykToRgb(cmyk));
        }

        /// <summary>
        /// Convert Cmyk to Web Hexadecimal
        /// </summary>
        public static string CmykToHex(CMYK cmyk)
        {
            return ColorSpace.RgbToHex(ColorSpace.CmykToRgb(cmyk));
        }

        /// <summary>
        /// Yuv representation for Gdi+ Color Structure
        /// </summary>
        public static int YuvToWin32(YUV yuv)
        {
            return ColorTranslator.ToWin32(YuvToColor(yuv));
        }

        /// <summary>
        /// Yuv representation for Ole Color Type
        /// </summary>
        public static int YuvToOle(YUV yuv)
        {
            return ColorTranslator.ToOle(YuvToColor(yuv));
        }

        /// <summary>
        /// Yuv representation for Web Hexadecimal Color String
        /// </summary>
        public static string YuvToHtml(YUV yuv)
        {
            return ColorTranslator.ToHtml(YuvToColor(yuv));
        }

        /// <summary>
        /// Convert Gdi+ Color Structure presentation to Yuv
        /// </summary>
        public static YUV Win32ToYuv(int color)
        {
            return new YUV(ColorTranslator.FromWin32(color));
        }

        /// <summary>
        /// Convert Ole Color Type presentation to Yuv
        /// </summary>
        public static YUV OleToYuv(int color)
        {
            return new YUV(ColorTranslator.FromOle(color));
        }

        /// <summary>
        /// Convert Web Html Hexadecimal Color String to Yuv
        /// </summary>
        public static YUV HtmlToYuv(string color)
        {
            return new YUV(ColorTranslator.FromHtml(color));
        }

        /// <summary>
        /// Convert Gdi+ Color Structure to Yuv
        /// </summary>
        public static YUV ColorToYuv(Color color)
        {
            return ColorSpace.RgbToYuv(ColorSpace.ColorToRgb(color));
        }

        /// <summary>
        /// Convert Yuv to Rgb
        /// </summary>
        public static RGB YuvToRgb(YUV yuv)
        {
            return YuvToRgb(yuv.Y, yuv.U, yuv.V);
        }

        /// <summary>
        /// Convert Yuv to Rgb
        /// </summary>
        public static RGB YuvToRgb(double y, double u, double v)
        {
            // Inverse of RgbToYuv. Rounding is half to even and nothing is clamped. Y = 0.5 with U
            // = V = 0 gives 127.5 per channel, which becomes 128.
            return new RGB()
            {
                Red = Convert.ToInt32((y + 1.1398373983739838 * v) * 255),
                Green = Convert.ToInt32((y - 0.39465170435897035 * u - 0.5805986066674976 * v) * 255),
                Blue = Convert.ToInt32((y + 2.032110091743119 * u) * 255),
            };
        }

        /// <summary>
        /// Convert Yuv to Gdi+ Color Structure
        /// </summary>
        public static Color YuvToColor(double y, double u, double v)
        {
            // Color.FromArgb throws ArgumentException when a channel falls outside 0–255, which
            // YUV triples outside the RGB gamut produce.
            RGB rgb = ColorSpace.YuvToRgb(y, u, v);

            return Color.FromArgb(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Yuv to Gdi+ Color Structure
        /// </summary>
        public static Color YuvToColor(YUV yuv)
        {
            RGB rgb = ColorSpace.YuvToRgb(yuv);

            return Color.FromArgb(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Yuv to Hsl
        /// </summary>
        public static HSL YuvToHsl(YUV yuv)
        {
            return YuvToHsl(yuv.Y, yuv.U, yuv.V);
        }

        /// <summary>
        /// Convert Yuv to Hsl
        /// </summary>
        public static HSL YuvToHsl(double y, double u, double v)
        {
            RGB rgb = ColorSpace.YuvToRgb(y, u, v);

            return ColorSpace.RgbToHsl(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Yuv to Hsb
        /// </summary>
        public static HSB YuvToHsb(YUV yuv)
        {
            return YuvToHsb(yuv.Y, yuv.U, yuv.V);
        }

        /// <summary>
        /// Convert Yuv to Hsb
        /// </summary>
        public static HSB YuvToHsb(double y, double u, double v)
        {
            RGB rgb = ColorSpace.YuvToRgb(y, u, v);

            return ColorSpace.RgbToHsb(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Yuv to Cmyk
        /// </summary>
        public static CMYK YuvToCmyk(YUV yuv)
        {
            return YuvToCmyk(yuv.Y, yuv.U, yuv.V);
        }

        /// <summary>
        /// Convert Yuv to Cmyk
        /// </summary>
        public static CMYK YuvToCmyk(double y, double u, double v)
        {
            RGB rgb = ColorSpace.YuvToRgb(y, u, v);

            return ColorSpace.RgbToCmyk(rgb.Red, rgb.Green, rgb.Blue);
        }

        /// <summary>
        /// Convert Yuv to Xyz
        /// </summary>
        public static CIEXYZ YuvToXyz(YUV yuv)
        {
            return ColorSpace.RgbToXyz(ColorSpace.YuvToRgb(yuv));
        }

        /// <summary>
        /// Convert Yuv to Lab
        /// </summary>
        public static CIELab YuvToLab(YUV yuv)
        {
            return ColorSpace.RgbToLab(ColorSpace.YuvToRgb(yuv));
        }

        /// <summary>
        /// Convert Yuv to Web Hexadecimal
        /// </summary>
        public static string YuvToHex(YUV yuv)
        {
            return ColorSpace.RgbToHex(ColorSpace.YuvToRgb(yuv));
        }

        /// <summary>
        /// Xyz representation for Gdi+ Color Structure
        /// </summary>
        public static int XyzToWin32(CIEXYZ xyz)
        {
            return ColorTranslator.ToWin32(XyzToColor(xyz));
        }

        /// <summary>
        /// Xyz representation for Ole Color Type
        /// </summary>
        public static int XyzToOle(CIEXYZ xyz)
        {
            return ColorTranslator.ToOle(XyzToColor(xyz));
        }

        /// <summary>
        /// Xyz representation for Web Hexadecimal Color String
        /// </summary>
        public static string XyzToHtml(CIEXYZ xyz)
        {
            return ColorTranslator.ToHtml(XyzToColor(xyz));
        }

        /// <summary>
        /// Convert Gdi+ Color Structure presentation to Xyz
        /// </summary>
        public static CIEXYZ Win32ToXyz(int color)
        {
            return new CIEXYZ(ColorTranslator.FromWin32(color));
        }

        /// <summary>
        /// Convert Ole Color Type presentation to Xyz
        /// </summary>
        public static CIEXYZ OleToXyz(int color)
        {
            return new CIEXYZ(ColorTranslator.FromOle(color));
        }

        /// <summary>
        /// Convert Web Html Hexadecimal Color String to Xyz
        /// </summary>
        public static CIEXYZ HtmlToXyz(string color)
        {
            return new CIEXYZ(ColorTranslator.FromHtml(color));
        }

        /// <summary>
        /// Convert Gdi+ Color Structure to Xyz
        /// </summary>
        public static CIEXYZ ColorToXyz(Color color)
        {
            return ColorSpace.RgbToXyz(ColorSpace.ColorToRgb(color));
        }

        /// <summary>
        /// Convert Xyz to Gdi+ Color Structure
        /// </summary>
        public static Color XyzToColor(CIEXYZ xyz)
        {
            return RgbToColor(XyzToRgb(xyz));
        }

        /// <summary>
        /// Convert Xyz to Hsb
        /// </summary>
        public static HSB XyzToHsb(CIEXYZ xyz)
        {
            return RgbToHsb(XyzToRgb(xyz));
        }

        /// <summary>
        /// Convert Xyz to Hsl
        /// </summary>
        public static HSL XyzToHsl(CIEXYZ xyz)
        {
            return RgbToHsl(XyzToRgb(xyz));
        }

        /// <summary>
        /// Convert Xyz to Yuv
        /// </summary>
        public static YUV XyzToYuv(CIEXYZ xyz)
        {
            return RgbToYuv(XyzToRgb(xyz));
        }

        /// <summary>
        /// Convert Xyz to Cmyk
        /// </summary>
        public static CMYK XyzToCmyk(CIEXYZ xyz)
        {
            return RgbToCmyk(XyzToRgb(xyz));
        }

        /// <summary>
        /// Convert Xyz to Rgb
        /// </summary>
        public static RGB XyzToRgb(CIEXYZ xyz)
        {
            return XyzToRgb(xyz.X, xyz.Y, xyz.Z);
        }

        /// <summary>
        /// Convert Xyz to Rgb
        /// </summary>
        public static RGB XyzToRgb(double x, double y, double z)
        {
            // Approximately inverts the matrix in RgbToXyz, so XYZ is expected on the same 0–1
            // scale.
            double[] rgb = new double[]
            {
                (x * 3.2410) - (y * 1.5374) - (z * 0.4986),
                (-x * 0.9692) + (y * 1.8760) + (z * 0.0416),
                (x * 0.0556) - (y * 0.2040) + (z * 1.0570)
            };

            for (int i = 0; i < 3; i++)
            {
                // Negative values from out-of-gamut XYZ take the linear branch. Math.Pow with a
                // fractional exponent would return NaN for them.
                rgb[i] = rgb[i] <= 0.0031308 ? 12.92 * rgb[i] : 1.055 * Math.Pow(rgb[i], 1.0 / 2.4) - 0.055;
            }

            // Channels are rounded but not clamped. Out-of-gamut XYZ or Lab can give values
            // outside 0–255, and the Color-returning paths then throw in Color.FromArgb.
            return new RGB(
                Convert.ToInt32(double.Parse(String.Format("{0:0.00}", rgb[0] * 255))),
                Convert.ToInt32(double.Parse(String.Format("{0:0.00}", rgb[1] * 255))),
                Convert.ToInt32(double.Parse(String.Format("{0:0.00}", rgb[2] * 255))));
        }

        /// <summary>
        /// Convert Xyz to Lab
        /// </summary>
        public static CIELab XyzToLab(CIEXYZ xyz)
        {
            return XyzToLab(xyz.X, xyz.Y, xyz.Z);
        }

        /// <summary>
        /// Convert Xyz to Lab
        /// </summary>
        public static CIELab XyzToLab(double x, double y, double z)
        {
            double Fxyz(double t)
            {
                // Below 0.008856 a straight line replaces the cube root, which is very steep near
                // zero. At t = 0 the function gives 16/116, so black yields L = 0.
                return (t > 0.008856) ? Math.Pow(t, 1.0d / 3.0d) : 7.787 * t + 16.0 / 116.0;
            }

            CIELab lab = CIELab.Empty;

            // L runs from 0 for black to 100 when Y equals the reference white's Y.
            lab.L = 116 * Fxyz(y / CIEXYZ.D65.Y) - 16;
            lab.A = 500 * (Fxyz(x / CIEXYZ.D65.X) - Fxyz(y / CIEXYZ.D65.Y));
            lab.B = 200 * (Fxyz(y / CIEXYZ.D65.Y) - Fxyz(z / CIEXYZ.D65.Z));

            return lab;
        }

        /// <summary>
        /// Convert Xyz to Web Hexadecimal
        /// </summary>
        public static string XyzToHex(CIEXYZ xyz)
        {
            return ColorSpace.RgbToHex(ColorSpace.XyzToRgb(xyz));
        }

        /// <summary>
        /// Lab representation for Gdi+ Color Structure
        /// </summary>
        public static int LabToWin32(CIELab lab)
        {
            return ColorTranslator.ToWin32(LabToColor(lab));
        }

        /// <summary>
        /// Lab representation for Ole Color Type
        /// </summary>
        public static int LabToOle(CIELab lab)
        {
            return ColorTranslator.ToOle(LabToColor(lab));
        }

        /// <summary>
        /// Lab representation for Web Hexadecimal Color String
        /// </summary>
        public static string LabToHtml(CIELab lab)
        {
            return ColorTranslator.ToHtml(LabToColor(lab));
        }

        /// <summary>
        /// Convert Gdi+ Color Structure presentation to Lab
        /// </summary>
        public static CIELab Win32ToLab(int color)
        {
            return new CIELab(ColorTranslator.FromWin32(color));
        }

        /// <summary>
        /// Convert Ole Color Type presentation to Lab
        /// </summary>
        public static CIELab OleToLab(int color)
        {
            return new CIELab(ColorTranslator.FromOle(color));
        }

        /// <summary>
        /// Convert Web Html Hexadecimal Color String to Lab
        /// </summary>
        public static CIELab HtmlToLab(string color)
        {
            return new CIELab(ColorTranslator.FromHtml(color));
        }

        /// <summary>
        /// Convert Gdi+ Color Structure to Lab
        /// </summary>
        public static CIELab ColorToLab(Color color)
        {
            return ColorSpace.RgbToLab(ColorSpace.ColorToRgb(color));
        }

        /// <summary>
        /// Convert Lab to Gdi+ Color Structure
        /// </summary>
        public static Color LabToColor(CIELab lab)
        {
            return RgbToColor(LabToRgb(lab));
        }

        /// <summary>
        /// Convert Lab to Xyz
        /// </summary>
        public static CIEXYZ LabToXyz(CIELab lab)
        {
            return LabToXyz(lab.L, lab.A, lab.B);
        }

        /// <summary>
        /// Convert Lab to Xyz
        /// </summary>
        public static CIEXYZ LabToXyz(double l, double a, double b)
        {
            // These undo the last step of XyzToLab: fY comes from L alone, and a and b offset it
            // for X and Z.
            double fY = (l + 16.0) / 116.0;
            double fX = fY + a / 500.0;
            double fZ = fY - b / 200.0;

            // (24/116)^3 is about 0.008856, the same cutoff XyzToLab uses, so both directions
            // switch branches at the same point.
            return new CIEXYZ(
                (fX > 24.0 / 116.0) ? CIEXYZ.D65.X * (fX * fX * fX) : (fX - 16.0 / 116.0) * 3.0 * 0.04280618311533888 * CIEXYZ.D65.X,
                (fY > 24.0 / 116.0) ? CIEXYZ.D65.Y * (fY * fY * fY) : (fY - 16.0 / 116.0) * 3.0 * 0.04280618311533888 * CIEXYZ.D65.Y,
                (fZ > 24.0 / 116.0) ? CIEXYZ.D65.Z * (fZ * fZ * fZ) : (fZ - 16.0 / 116.0) * 3.0 * 0.04280618311533888 * CIEXYZ.D65.Z);
        }

        /// <summary>
        /// Convert Lab to Rgb
        /// </summary>
        public static RGB LabToRgb(double l, double a, double b)
        {
            // Lab reaches RGB only through XYZ, so it shares XyzToRgb's rounding and lack of
            // clamping.
            return ColorSpace.XyzToRgb(LabToXyz(l, a, b));
        }

        /// <summary>
        /// Convert Lab to Rgb
        /// </summary>
        public static RGB LabToRgb(CIELab lab)
        {
            return ColorSpace.XyzToRgb(LabToXyz(lab));
        }

        /// <summary>
        /// Convert Lab to Hsb
        /// </summary>
        public static HSB LabToHsb(CIELab lab)
        {
            return RgbToHsb(LabToRgb(lab));
        }

        /// <summary>
        /// Convert Lab to Hsl
        /// </summary>
        public static HSL LabToHsl(CIELab lab)
        {
            return RgbToHsl(LabToRgb(lab));
        }

        /// <summary>
        /// Convert Lab to Cmyk
        /// </summary>
        public static CMYK LabToCmyk(CIELab lab)
        {
            return RgbToCmyk(LabToRgb(lab));
        }

        /// <summary>
        /// Convert Lab to Yuv
        /// </summary>
        public static YUV LabToYuv(CIELab lab)
        {
            return RgbToYuv(LabToRgb(lab));
        }

        /// <summary>
        /// Convert Lab to Web Hexadecimal
        /// </summary>
        public static string LabToHex(CIELab lab)
        {
            return RgbToHex(LabToRgb(lab));
        }
    }
}
