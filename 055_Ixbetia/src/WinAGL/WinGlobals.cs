/*
 * Collects static helpers and extension methods that wrap Win32, shell and .NET framework calls
 * for a WinForms application: random and time-based ids, activation contexts, INI profile files,
 * gzip and SHA-256 helpers, shell file operations, style and message tweaks for tree, list, text
 * and combo controls, DPI scaling and width-bound text shortening. Most methods are thin adapters:
 * they build a buffer or struct, call a WinDeclarations import, and turn a zero or failing result
 * into a fallback such as an empty string, null, false or the input itself. Only a few pieces of
 * state are shared across calls: a lazily created Random, two cached regular expressions used by
 * CompactString, and screen DPI values read once by the static constructor. Overload families
 * funnel into one full overload, so the defaults are decided in that last method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;
using Ixbetia.WinAPI;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace Ixbetia.WinAGL
{
    [DebuggerStepThrough]
    public static partial class WinGlobals
    {

        #region Global Variables

        /// <summary>
        /// Created on first read of Rnd and then reused, so every random value drawn through Rnd
        /// comes from one generator instance.
        /// </summary>
        private static Random _Rnd;
        /// <summary>
        /// Cached patterns for the word-boundary mode of CompactString. _PrevWord finds the partial
        /// word ending at the left cut, and _NextWord the word run starting at the right cut. Each
        /// is built the first time it is needed and kept for later calls.
        /// </summary>
        private static Regex _PrevWord;
        private static Regex _NextWord;

        #endregion

        #region Structs

        /// <summary>
        /// Minimal IEnumString over a fixed string array, handed to the shell autocomplete object
        /// in EnableAutoCompleteEdit. That object pulls suggestions in batches with Next, rewinds
        /// with Reset, and may Clone or Skip. The cursor _Index is the only mutable state, so each
        /// enumerator tracks its own position.
        /// </summary>
        private class AutoCompleteCustomList : ComTypes.IEnumString
        {
            #region Fields

            /// <summary>
            /// _Values is kept as passed in. _Index is the position of the next string Next will
            /// hand out, and it may run past the end after Skip.
            /// </summary>
            private readonly string[] _Values;
            private int _Index;

            #endregion

            /// <summary>
            /// Copies up to celt strings from the cursor into rgelt and advances the cursor by the
            /// number copied. Example: five values, cursor at 3, celt 4: two strings go into
            /// rgelt[0] and rgelt[1], the cursor becomes 5, 2 is written to pceltFetched, and 1 is
            /// returned because fewer than celt were delivered. rgelt must hold at least celt
            /// slots.
            /// </summary>
            public int Next(int celt, string[] rgelt, IntPtr pceltFetched)
            {
                // A negative request is rejected with an error HRESULT before the cursor or the
                // output array is touched.
                if (celt < 0)
                {
                    return unchecked((int)0x80070057);
                }

                var fetched = 0;
                while (_Index < _Values.Length && fetched < celt)
                {
                    rgelt[fetched] = _Values[_Index];
                    ++fetched;
                    ++_Index;
                }

                // The fetched-count pointer may be zero, so it is written only when the caller
                // supplied one.
                if (pceltFetched != IntPtr.Zero)
                {
                    Marshal.WriteInt32(pceltFetched, fetched);
                }

                // Returning 1 rather than 0 tells the caller the list ran out before celt items.
                // This also covers a cursor already at the end, where nothing is fetched.
                if (fetched != celt)
                {
                    return 1;
                }

                return 0;
            }

            /// <summary>
            /// Moves the cursor forward without clamping and reports 1 once it has reached or
            /// passed the last index. Example with three values: from 0, Skip(2) leaves the cursor
            /// at 2 and returns 0, while Skip(3) leaves it at 3 and returns 1. A cursor past the
            /// end simply makes the next Next fetch nothing.
            /// </summary>
            public int Skip(int celt)
            {
                _Index += celt;
                if (_Index > _Values.Length - 1)
                {
                    return 1;
                }

                return 0;
            }

            /// <summary>
            /// Rewinds the cursor so the next Next starts again at the first value; the array
            /// itself is unchanged.
            /// </summary>
            public void Reset()
            {
                _Index = 0;
            }

            /// <summary>
            /// The clone starts at the same position over a copied array, so advancing either
            /// enumerator leaves the other where it was.
            /// </summary>
            public void Clone(out ComTypes.IEnumString ppenum)
            {
                ppenum = new AutoCompleteCustomList(_Index, (string[])_Values.Clone());
            }

            /// <summary>
            /// index sets the starting cursor, 0 for a fresh list. The array reference is stored as
            /// given, so Clone and EnableAutoCompleteEdit hand in their own copies.
            /// </summary>
            public AutoCompleteCustomList(int index, string[] values)
            {
                _Index = index;
                _Values = values;
            }
        }

        #endregion

        #region Constants

        /// <summary>
        /// Marker placed where CompactString removes text. Every candidate is measured with the
        /// marker included, so its width is already part of each fit test.
        /// </summary>
        private const string ELLIPSIS_CHARS = "...";

        #endregion

        /// <summary>
        /// Lazily creates the shared generator on first access; later reads return the same
        /// instance.
        /// </summary>
        public static Random Rnd
        {
            get
            {
                return _Rnd ?? (_Rnd = new Random());
            }
        }

        /// <summary>
        /// Builds an address text aligned to 64 KB. Example: NextDouble 0.5 gives 32511*0.5+256 =
        /// 16511.5. Convert.ToInt32 rounds that to the even 16512, and 16512*65536 = 0x40800000,
        /// returned as "0x40800000".
        /// </summary>
        public static string NewBaseAddress()
        {
            // A value from 256 to 32767 times 65536: 0x1000000 to 0x7fff0000, so the hex text
            // always ends in four zeros.
            return "0x" + (Convert.ToInt32(32511 * Rnd.NextDouble() + 256) * 65536).ToString("x").ToLower();
        }

        /// <summary>
        /// Checks only the major version number reported by Environment.OSVersion; a major version
        /// of 6 or more passes. The DWM, list-view group and Vista-style helpers below use it as
        /// their gate.
        /// </summary>
        internal static bool VistaOrHigher()
        {
            return Environment.OSVersion.Version.Major >= 6;
        }

        /// <summary>
        /// Replaces the content of secureString with password, one character at a time.
        /// </summary>
        public static void SetPassword(this SecureString secureString, string password)
        {
            // Clear or AppendChar would throw on a read-only SecureString, so such a string is
            // left exactly as it was.
            if (secureString.IsReadOnly())
            {
                return;
            }

            // Clearing happens before the blank check. So when Strings.Trim of the password gives
            // null or empty, the secure string ends up emptied rather than keeping its old
            // content.
            secureString.Clear();
            if (string.IsNullOrEmpty(Strings.Trim(password)))
            {
                return;
            }

            // Reached only with a non-blank password; the ?? guard keeps the loop from ever
            // enumerating null.
            foreach (char chr in password ?? "")
            {
                secureString.AppendChar(chr);
            }
        }

        /// <summary>
        /// Strict form: a missing manifest, or a failure to create or activate its context, throws
        /// instead of running action.
        /// </summary>
        public static void InitializeManifest(string manifest, Action action)
        {
            InitializeManifest(manifest, action, false);
        }

        /// <summary>
        /// Runs action while the activation context described by the manifest file is active. The
        /// nested try/finally blocks undo the work in reverse order: the context is deactivated
        /// with the cookie from activation, then the handle is released, even when action throws.
        /// With ignoreErrors, every failure to find, create or activate the context falls back to
        /// running action once without it.
        /// </summary>
        public static void InitializeManifest(string manifest, Action action, bool ignoreErrors)
        {
            // Checked first, so the strict form fails before any native call when the file is
            // missing.
            if (!File.Exists(manifest) && !ignoreErrors)
            {
                throw new Exception("Manifest file not found.\r\n" + manifest);
            }

            if (File.Exists(manifest))
            {
                // CreateActCtx only accepts the struct when cbSize carries its own size; lpSource
                // points the context at the manifest path.
                var actCtx = new ACTCTX
                {
                    cbSize = Marshal.SizeOf(typeof(ACTCTX)),
                    lpSource = manifest
                };
                var hActCtx = WinDeclarations.CreateActCtx(ref actCtx);
                // -1 is the failure handle. The Win32 error is read right after the failing call,
                // before later calls can overwrite it.
                if (hActCtx == new IntPtr(-1))
                {
                    if (!ignoreErrors)
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                    }

                    action.Invoke();
                    return;
                }

                // From here on the handle exists, so the outer finally releases it on every path,
                // including the early returns below.
                try
                {
                    IntPtr intPtr;
                    // intPtr receives the activation cookie that DeactivateActCtx needs to undo
                    // this activation.
                    if (!WinDeclarations.ActivateActCtx(hActCtx, out intPtr))
                    {
                        if (!ignoreErrors)
                        {
                            throw new Win32Exception(Marshal.GetLastWin32Error());
                        }

                        action.Invoke();
                        return;
                    }

                    // action runs only while the context is active. The inner finally deactivates
                    // before the outer one releases the handle, keeping the required order.
                    try
                    {
                        action.Invoke();
                        return;
                    }
                    finally
                    {
                        WinDeclarations.DeactivateActCtx(0, intPtr);
                    }
                }
                finally
                {
                    WinDeclarations.ReleaseActCtx(hActCtx);
                }
            }

            // Only a missing manifest gets here, because an existing one always returns or throws
            // above. With the strict form that case already threw, so here action runs without a
            // context.
            if (ignoreErrors)
            {
                action.Invoke();
            }
        }

        /// <summary>
        /// Pulls the numeric HRESULT out of a COM exception message ending in "(Exception from
        /// HRESULT: 0x...)". Example: a message ending in "(Exception from HRESULT: 0x80001234)"
        /// yields " 0x80001234". That text loses "0x", is trimmed and is parsed as hex to the
        /// negative int -2147478988, since eight hex digits fill all 32 bits. Returns 0 for a null
        /// message, a missing marker or closing parenthesis, or text that is not hex.
        /// </summary>
        public static int GetCOMErrorNo(string message)
        {
            // The null-conditional chain turns a null message into -1, so no search or parse is
            // attempted.
            var startIndex = message?.IndexOf("(Exception from HRESULT:", StringComparison.OrdinalIgnoreCase) ?? -1;
            try
            {
                if (startIndex > -1)
                {
                    startIndex += "(Exception from HRESULT:".Length;
                    // Despite its name, length is the position of the first ')' after the marker,
                    // so the number text runs from startIndex for that position minus startIndex
                    // characters.
                    var length = message.IndexOf(")", startIndex, StringComparison.Ordinal);
                    if (length > -1)
                    {
                        return int.Parse(message.Substring(startIndex, length - startIndex).Replace("0x", string.Empty).Trim(), NumberStyles.HexNumber);
                    }
                }
            }
            catch { } // intentionally left blank

            return 0;
        }

        #region Registry Functions

        /// <summary>
        /// Maps a hive to the matching static root key of Microsoft.Win32.Registry. Nothing is
        /// opened here, so the same root instances are returned on every call. Any enum value
        /// without a case falls back to CurrentUser.
        /// </summary>
        public static RegistryKey GetRegistryKey(this RegistryHive hive)
        {
            switch (hive)
            {
                case RegistryHive.ClassesRoot:
                    return Microsoft.Win32.Registry.ClassesRoot;
                case RegistryHive.CurrentUser:
                    return Microsoft.Win32.Registry.CurrentUser;
                case RegistryHive.LocalMachine:
                    return Microsoft.Win32.Registry.LocalMachine;
                case RegistryHive.Users:
                    return Microsoft.Win32.Registry.Users;
                case RegistryHive.CurrentConfig:
                    return Microsoft.Win32.Registry.CurrentConfig;
                case RegistryHive.PerformanceData:
                    return Microsoft.Win32.Registry.PerformanceData;
            }

            return Microsoft.Win32.Registry.CurrentUser;
        }

        /// <summary>
        /// Returns a fixed predefined handle value for a hive, for native registry calls that take
        /// a handle instead of a RegistryKey. The values sit in a small range just above
        /// int.MinValue, and a hive without a case gets the CurrentUser value. new IntPtr(int)
        /// sign-extends in a 64-bit process, so the handle keeps the same negative value there.
        /// </summary>
        public static IntPtr GetRegistryHandle(this RegistryHive hive)
        {
            switch (hive)
            {
                case RegistryHive.ClassesRoot:
                    return new IntPtr(int.MinValue);
                case RegistryHive.CurrentUser:
                    return new IntPtr(-2147483647);
                case RegistryHive.LocalMachine:
                    return new IntPtr(-2147483646);
                case RegistryHive.Users:
                    return new IntPtr(-2147483645);
                case RegistryHive.CurrentConfig:
                    return new IntPtr(-2147483643);
                case RegistryHive.PerformanceData:
                    return new IntPtr(-2147483644);
            }

            return new IntPtr(-2147483647);
        }

        #endregion

        #region Array Functions

        /// <summary>
        /// Decodes the bytes as 7-bit ASCII. Any byte above 127 comes back as '?', so the round
        /// trip is exact only for ASCII text.
        /// </summary>
        public static string ByteArrayToString(byte[] data)
        {
            return new ASCIIEncoding().GetString(data);
        }

        /// <summary>
        /// Convert.ToString maps null to an empty string, so a null argument yields an empty array.
        /// Other objects are encoded through their string form.
        /// </summary>
        public static byte[] StringToByteArray(Object data)
        {
            return new ASCIIEncoding().GetBytes(Convert.ToString(data));
        }

        /// <summary>
        /// Each character outside ASCII becomes the byte 63 ('?'); a null string throws
        /// ArgumentNullException from GetBytes.
        /// </summary>
        public static byte[] StringToByteArray(string data)
        {
            return new ASCIIEncoding().GetBytes(data);
        }

        #endregion

        #region Date/Time Functions

        /// <summary>
        ///     Returns the count of weeks in the given month. Assuming a
        ///     default of Sunday for the start of the week.
        /// </summary>
        /// <param name="month">Month to check. Uses the year and month property.</param>
        /// <param name="firstDayOfWeek">First day of the week.</param>
        public static int WeeksInMonth(DateTime month, DayOfWeek firstDayOfWeek = DayOfWeek.Sunday)
        {
            // Only the year and month of month are used; starting from the 1st drops the day and
            // the time.
            var start = new DateTime(month.Year, month.Month, 1);

            var days = DateTime.DaysInMonth(start.Year, start.Month);

            // dow is the number of days in the first, possibly partial, week: from the 1st up to
            // the day before the next firstDayOfWeek. Example: with firstDayOfWeek Sunday (0), a
            // month starting on Wednesday (3) gives 0+7-3 = 4 days, Wednesday to Saturday. A month
            // starting on Sunday gives the full 7.
            var dow = Convert.ToInt32(firstDayOfWeek) + 7 - Convert.ToInt32(start.DayOfWeek);

            // When firstDayOfWeek comes later in the week than the 1st's weekday, the sum exceeds
            // 7 and is reduced. Example: Monday (1) as first day and a Sunday 1st give 8, reduced
            // to 1, so the first week is that Sunday alone.
            if (dow > 7)
            {
                dow = dow % 7;
            }

            // Counts one for the first week, plus the whole weeks in the remaining days, plus one
            // more when days are left over. Example: 31 days with dow 4 leave 27 days: floor(27/7)
            // = 3 full weeks and 27 % 7 = 6 leftover days, so 1+3+1 = 5 weeks.
            return Convert.ToInt32(1 + Convert.ToInt32(Math.Floor((days - dow) / 7d)) +
                                   Convert.ToInt32(Convert.ToBoolean((days - dow) % 7) ? 1 : 0));
        }

        #endregion

        #region Bitwise Functions

        /// <summary>
        ///     Convert an array of one-based indices to the bit-
        ///     wise mask to enable them.
        /// </summary>
        /// <param name="indices">Indices of the one-based bits you want to enable.</param>
        public static int IndicesToMask(int[] indices)
        {
            // Indices outside 1..31 are silently dropped, so the sign bit is never set, and
            // duplicates do no harm because bits are ORed. Shift binds looser than subtraction, so
            // each index sets bit ps-1. Example: {1, 3, 32} keeps 1 and 3 and gives 1|4 = 5.
            return
                indices.Where(ps => ps >= 1 && ps <= 31)
                       .Aggregate(0, (current, ps) => current | 1 << ps - 1);
        }

        /// <summary>
        ///     Convert a bit-wise mask to an array of one-based indices.
        /// </summary>
        /// <param name="mask">Bitwise integer to convert.</param>
        public static int[] MaskToIndices(int mask)
        {
            // Makes two passes over the bits. The first counts set bits to size the array; the
            // second writes the 1-based position of each set bit in ascending order. Example: mask
            // 10 (binary 1010) counts 2 and returns {2, 4}, the inverse of IndicesToMask.
            var result = 0;
            var ps = 0;
            // The loop ends once no set bits remain at or above ps. A zero mask yields an empty
            // array. So does a negative mask, since an arithmetic shift of a negative number stays
            // negative and the condition fails at once.
            while (mask >> ps > 0)
            {
                result += 1 & mask >> ps;
                ps++;
            }

            var indices = new int[result];
            result = 0;
            ps = 0;
            while (mask >> ps > 0)
            {
                if ((1 & mask >> ps) == 1)
                {
                    indices[result] = ps + 1;
                    result += 1;
                }

                ps++;
            }

            return indices;
        }

        #endregion

        #region File/Folder Size Functions

        /// <summary>
        /// Formats a byte count through StrFormatByteSize64 into a 255-character buffer. A zero
        /// return from the call falls back to the plain decimal number.
        /// </summary>
        public static string BytesToStr(this long bytes)
        {
            var ret = new StringBuilder(255);
            return WinDeclarations.StrFormatByteSize64(bytes, ret, 255) == 0 ? Convert.ToString(bytes) : ret.ToString();
        }

        #endregion

        #region String Functions

        /// <summary>
        ///     Calculate the display width of the given text based on
        ///     the width of the window for the control.
        /// </summary>
        /// <param name="hWnd">Handle to the control.</param>
        /// <param name="text">Text rendered in the control.</param>
        /// <returns>width of the text in pixels</returns>
        public static int CalTextWidth(IntPtr hWnd, string text)
        {
            // Measures text with whatever font is selected in the window's device context and
            // returns only the width. The DC from GetDC is released right after the measurement.
            var size = new SIZE();
            var hDC = WinDeclarations.GetDC(hWnd);
            WinDeclarations.GetTextExtentPoint32(hDC, text, text.Length, ref size);
            WinDeclarations.ReleaseDC(hWnd, hDC);
            return size.cX;
        }

        #endregion

        #region Data Functions

        /// <summary>
        ///     Create a string of randomly generated letters.
        /// </summary>
        /// <returns>A string of randomly generated letters.</returns>
        public static string CreateRndId()
        {
            // Defaults flow to the full overload: no prefix or suffix, length 0 (turned into 30
            // there), no breaks and the default letter set.
            return CreateRndId(null, null, 0);
        }

        /// <summary>
        ///     Create a string of the specified length of
        ///     randomly generated letters.
        /// </summary>
        /// <param name="length">Max length of the string to create.</param>
        public static string CreateRndId(int length)
        {
            // Uses the default letter set and no prefix, suffix or breaks; a length of 0 still
            // means 30.
            return CreateRndId(null, null, length);
        }

        /// <summary>
        ///     Create a string of the specified length of randomly generated letters
        ///     using the letters specified (include numbers and punctuation as desired).
        /// </summary>
        /// <param name="length">Max length of the string to create.</param>
        /// <param name="letters">Array of letters (can be letters, numbers, and punctuation) to use when constructing the randomized string.</param>
        public static string CreateRndId(int length, string letters)
        {
            // letters is used as given; a blank string switches back to the default set in the
            // full overload.
            return CreateRndId(null, null, length, letters);
        }

        /// <summary>
        ///     Create a string of the specified length of randomly generated letters
        ///     using the prefix and suffix specified, if desired.
        /// </summary>
        /// <param name="prefix">Desired prefix of the generated rndId.</param>
        /// <param name="suffix">Desired suffix of the generated rndId.</param>
        /// <param name="length">Max length of the string to crate.</param>
        /// <returns></returns>
        public static string CreateRndId(string prefix, string suffix, int length)
        {
            // The full overload drops the suffix whenever prefix is null or empty.
            return CreateRndId(prefix, suffix, length, null);
        }

        /// <summary>
        ///     Create a string of the specified length of randomly generated letters
        ///     using the prefix and suffix desired, if desired.
        /// </summary>
        /// <param name="prefix">Desired prefix of the generated rndId.</param>
        /// <param name="suffix">Desired suffix of the generated rndId.</param>
        /// <param name="length">Max length of the string to create.</param>
        /// <param name="letters">Array of letters (can be letters, numbers, and punctuation) to use when constructing the randomized string.</param>
        public static string CreateRndId(string prefix, string suffix, int length, string letters)
        {
            // Forwards with breakAt 0, so no separator is inserted.
            return CreateRndId(prefix, suffix, length, 0, null, letters);
        }

        /// <summary>
        ///     Create a string of the specified length of randomly generated letters
        ///     insertting the specified character (if any) after every set of characters.
        /// </summary>
        /// <param name="breakAt">Number of letters to generate before inserting the break character.</param>
        /// <param name="breakChar">Character to insert in the break process.</param>
        /// <param name="length">Max length of the string to create.</param>
        public static string CreateRndId(int breakAt, string breakChar, int length)
        {
            // No prefix or suffix; breaks happen only when breakChar is non-empty.
            return CreateRndId(null, null, length, breakAt, breakChar, null);
        }

        /// <summary>
        ///     Create a string of the specified length of randomly generated letters
        ///     insertting the specified character (if any) after every set of characters.
        /// </summary>
        /// <param name="breakAt">Number of letters to generate before inserting the break character.</param>
        /// <param name="breakChar">Character to insert in the break process.</param>
        /// <param name="length">Max length of the string to create.</param>
        /// <param name="letters">Array of letters (can be letters, numbers, and punctuation) to use when constructing the randomized string.</param>
        public static string CreateRndId(int breakAt, string breakChar, int length, string letters)
        {
            return CreateRndId(null, null, length, breakAt, breakChar, letters);
        }

        /// <summary>
        ///     Create a string of the specified length of randomly generated letters
        ///     insertting the specified character (if any) after every set of characters
        ///     using the prefix and suffix specified, if desired.
        /// </summary>
        /// <param name="prefix">Desired prefix of the generated rndId.</param>
        /// <param name="suffix">Desired suffix of the generated rndId.</param>
        /// <param name="length">Max length of the string to create.</param>
        /// <param name="breakAt">Number of letters to generate before inserting the break character.</param>
        /// <param name="breakChar">Character to insert in the break process.</param>
        /// <param name="letters">Array of letters (can be letters, numbers, and punctuation) to use when constructing the randomized string.</param>
        public static string CreateRndId(string prefix, string suffix, int length, int breakAt, string breakChar,
            string letters)
        {
            // Builds length random characters from letters using cryptographic random bytes,
            // optionally inserting breakChar after every breakAt characters. The result is then
            // wrapped in prefix and suffix and the whole is lower-cased. Example: length 8,
            // breakAt 4, breakChar "-" and the default letters give a text shaped like
            // "k3f9-x2ab".
            if (string.IsNullOrEmpty(prefix))
            {
                prefix = string.Empty;
            }

            if (suffix == null)
            {
                suffix = string.Empty;
            }

            // This check runs after the prefix has been normalized, so a suffix survives only
            // together with a non-empty prefix.
            if (string.IsNullOrEmpty(prefix))
            {
                suffix = string.Empty;
            }

            // 0 selects the default length of 30; a negative length throws OverflowException when
            // the byte array is created.
            if (length == 0)
            {
                length = 30;
            }

            // A letter set that Strings.Trim reports as null or empty falls back to the 36
            // lowercase letters and digits below.
            if (string.IsNullOrEmpty(Strings.Trim(letters)))
            {
                letters = @"abcdefghijklmnopqrstuvwxyz1234567890";
            }

            // Without a separator there is nothing to insert, so breakAt is forced to 0 and the
            // plain loop is used.
            if (string.IsNullOrEmpty(breakChar))
            {
                breakChar = string.Empty;
                breakAt = 0;
            }

            var arrLetters = letters.ToCharArray();

            var oneByte = new byte[1];
            var rng = new RNGCryptoServiceProvider();
            rng.GetNonZeroBytes(oneByte);

            // One random byte per output character; GetNonZeroBytes yields values from 1 to 255.
            var oBytes = new byte[length];
            rng.GetNonZeroBytes(oBytes);

            var rndId = new StringBuilder(length);
            if (breakAt == 0)
            {
                foreach (var oByte in oBytes)
                {
                    // Each byte picks a letter by remainder. Example with the default 36 letters:
                    // byte 40 gives 40 % 36 = 4, the letter 'e'; byte 36 gives 0, the letter 'a'.
                    rndId.Append(arrLetters[oByte % arrLetters.Length]);
                }
            }
            else
            {
                // ps is the 1-based count of characters written so far. A separator follows each
                // multiple of breakAt except after the final character. Example: length 8, breakAt
                // 4: after the 4th character ps % 4 == 0 and 4 < 8, so the separator is added;
                // after the 8th ps >= length, so none is.
                var ps = 1;
                foreach (var oByte in oBytes)
                {
                    rndId.Append(arrLetters[oByte % arrLetters.Length]);
                    if (ps >= length || ps % breakAt != 0)
                    {
                        ps++;
                        continue;
                    }

                    rndId.Append(breakChar);
                    ps++;
                }
            }

            // Lower-casing covers prefix, suffix, separator and any custom letters, so upper-case
            // letters in a supplied set never appear in the result.
            return (prefix + rndId + suffix).ToLower();
        }

        /// <summary>
        /// Packs the local time into a 17-digit text: a four-digit year, two digits each for month,
        /// day, 24-hour hour, minute and second, then three-digit milliseconds. SplitTimeId reads
        /// the same layout back. Calls closer together than the clock's resolution give the same
        /// id.
        /// </summary>
        public static string CreateTimeId()
        {
            var createTime = DateTime.Now;
            return
                $"{createTime.Year:0000}{createTime.Month:00}{createTime.Day:00}{createTime.Hour:00}{createTime.Minute:00}{createTime.Second:00}{createTime.Millisecond:000}";
        }

        /// <summary>
        /// Delegates entirely to Strings.IsEmail.
        /// </summary>
        public static bool IsEmail(string email)
        {
            return Strings.IsEmail(email);
        }

        /// <summary>
        ///     Splits the e-mail address into a Username and a Domain
        /// </summary>
        /// <param name="email">The e-mail address.</param>
        /// <param name="username">Username of the e-mail address.</param>
        /// <param name="domain">Domain of the e-mail address.</param>
        public static void SplitEmail(string email, out string username, out string domain)
        {
            // Drops the display name and the full address part returned by the five-output
            // overload.
            SplitEmail(email, out _, out username, out domain, out _);
        }

        /// <summary>
        /// Splits a mail text made of a display name followed by an address in brackets. All
        /// outputs start empty, so a blank input, or a text without a recognisable address, leaves
        /// them empty.
        /// </summary>
        public static void SplitEmail(string email, out string name, out string username, out string domain,
            out string emailId)
        {
            email = Strings.Trim(email);
            name = string.Empty;
            username = string.Empty;
            domain = string.Empty;
            emailId = string.Empty;
            if (string.IsNullOrEmpty(email))
            {
                return;
            }

            // The display name is everything before the first opening bracket of any of the four
            // kinds, trimmed. A bracket at position 0 gives an empty name, and without a bracket
            // no name is set.
            var position = email.IndexOfAny(new[] { '(', '[', '<', '{' });
            if (position > -1)
            {
                name = email.Substring(0, position).Trim();
            }

            // The first address found anywhere in the text is used, and matching ignores case. The
            // domain must contain at least one dot. A new Regex is built on every call.
            var reg =
                new Regex(
                    @"(?<email>(?<username>[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*)@(?<domain>(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?))",
                    RegexOptions.IgnoreCase);
            var match = reg.Match(email);
            // A failed match returns empty group values, which keeps all three outputs empty.
            emailId = match.Groups["email"].Value;
            username = match.Groups["username"].Value;
            domain = match.Groups["domain"].Value;
        }

        /// <summary>
        /// Removes every occurrence of each value's string form, one value after another, so later
        /// values see the text already shortened. Example: "aabb" with "ab" then "a": the first
        /// pass leaves "ab" and the second leaves "b". A null text or a null array returns text
        /// unchanged.
        /// </summary>
        public static string StripOf(string text, params object[] values)
        {
            if (text == null || values == null)
            {
                return text;
            }

            for (var ps = 0; ps < values.Length; ps++)
            {
                text = text.Replace(Convert.ToString(values[ps]), string.Empty);
            }

            return text;
        }

        /// <summary>
        /// Trims the characters in stripChars from both ends of text through StrTrim; characters
        /// inside the text are kept. Example: "--ab-c--" with "-" gives "ab-c".
        /// </summary>
        public static string StripOf(string text, string stripChars, int digits = 3)
        {
            var outValue = new StringBuilder(text);
            WinDeclarations.StrTrim(outValue, stripChars);
            return outValue.ToString();
        }

        /// <summary>
        /// Formats the time elapsed from startTime to now.
        /// </summary>
        public static string TimeToStr(DateTime startTime, int digits = 3)
        {
            return TimeToStr(startTime, DateTime.Now, digits);
        }

        /// <summary>
        /// TotalSeconds is cast to int before the multiplication, so fractions of a second are
        /// dropped: 2.7 seconds become 2000 milliseconds.
        /// </summary>
        public static string TimeToStr(DateTime startTime, DateTime endTime, int digits = 3)
        {
            return TimeToStr((int)(endTime - startTime).TotalSeconds * 1000, digits);
        }

        /// <summary>
        /// StrFromTimeInterval writes a readable duration into a 255-character buffer, keeping
        /// digits significant digits. A zero return falls back to the raw millisecond count.
        /// </summary>
        public static string TimeToStr(int milliseconds, int digits = 3)
        {
            var outValue = new StringBuilder(255);
            return WinDeclarations.StrFromTimeInterval(outValue, 255, milliseconds, digits) == 0
                ? Convert.ToString(milliseconds)
                : outValue.ToString();
        }

        /// <summary>
        /// The result starts with the first character unchanged, followed by digit codes: BFPV 1,
        /// CGJKQSXZ 2, DT 3, L 4, MN 5, R 6. It holds at most four characters, letters outside
        /// these groups add nothing, and a doubled last letter adds 0.
        /// </summary>
        public static string SoundEx(string expression)
        {
            // Upper-casing lets the ordinal group lookups match. An input that is empty after
            // trimming makes Substring(0, 1) throw ArgumentOutOfRangeException.
            expression = Strings.Trim(expression).ToUpper();
            var code = expression.Substring(0, 1);
            // ps indexes the letter being coded. Each pass may first step over a letter that
            // repeats the previous one or shares its group, then codes the letter it lands on.
            var ps = 1;
            while (code.Length != 4 && ps < expression.Length)
            {
                var letter = expression.Substring(ps, 1);
                var previousLetter = expression.Substring(ps - 1, 1);
                // A repeat of the previous letter, or a second letter from the same BFPV,
                // CGJKQSXZ, DT or MN group, is skipped so that a run counts once. Example: in "PF"
                // the F is skipped, nothing is left, and 0 is appended, giving "P0".
                if (letter == previousLetter)
                {
                    ps++;
                }
                else if ("BFPV".IndexOf(letter, StringComparison.Ordinal) > -1)
                {
                    if ("BFPV".IndexOf(previousLetter, StringComparison.Ordinal) > -1)
                    {
                        ps++;
                    }
                }
                else if ("CGJKQSXZ".IndexOf(letter, StringComparison.Ordinal) > -1)
                {
                    if ("CGJKQSXZ".IndexOf(previousLetter, StringComparison.Ordinal) > -1)
                    {
                        ps++;
                    }
                }
                else if ("DT".IndexOf(letter, StringComparison.Ordinal) > -1)
                {
                    if ("DT".IndexOf(previousLetter, StringComparison.Ordinal) > -1)
                    {
                        ps++;
                    }
                }
                else if ("MN".IndexOf(letter, StringComparison.Ordinal) > -1 &&
                         "MN".IndexOf(previousLetter, StringComparison.Ordinal) > -1)
                {
                    ps++;
                }

                // Running off the end after a skip appends 0. Example: "ANN" codes the first N as
                // 5, skips the second N and then adds 0, giving "A50".
                if (ps >= expression.Length)
                {
                    code += @"0";
                }
                else
                {
                    // Letters outside the six groups, such as vowels, H, W, Y or digits, add
                    // nothing. The code may therefore stay shorter than four: "AB" returns "A1"
                    // with no padding. Example: "ROBERT" gives R, then B=1, R=6 and T=3, so
                    // "R163".
                    letter = expression.Substring(ps, 1);
                    if ("BFPV".IndexOf(letter, StringComparison.Ordinal) > -1)
                    {
                        code += @"1";
                    }
                    else if ("CGJKQSXZ".IndexOf(letter, StringComparison.Ordinal) > -1)
                    {
                        code += @"2";
                    }
                    else if ("DT".IndexOf(letter, StringComparison.Ordinal) > -1)
                    {
                        code += @"3";
                    }
                    else if ("L".IndexOf(letter, StringComparison.Ordinal) > -1)
                    {
                        code += @"4";
                    }
                    else if ("MN".IndexOf(letter, StringComparison.Ordinal) > -1)
                    {
                        code += @"5";
                    }
                    else if ("R".IndexOf(letter, StringComparison.Ordinal) > -1)
                    {
                        code += @"6";
                    }
                }

                ps++;
            }

            return code;
        }

        /// <summary>
        /// Parses the 17-digit layout written by CreateTimeId back into a DateTime. value stays
        /// DateTime.MinValue when the text is not numeric or is shorter than 17 characters.
        /// Characters after the 17th are ignored.
        /// </summary>
        public static void SplitTimeId(string timeId, out DateTime value)
        {
            value = DateTime.MinValue;
            if (!Microsoft.VisualBasic.Information.IsNumeric(timeId)) return;
            //Length minimum
            if (timeId.Length < 17) return;
            // it's numeric
            if (!Microsoft.VisualBasic.Information.IsNumeric(timeId)) return;
            // convert
            var year = Convert.ToInt32(timeId.Substring(0, 4));
            // Fixed offsets: year at 0 (four digits); month at 4, day at 6, hour at 8, minute at
            // 10 and second at 12 (two digits each); milliseconds at 14 (three digits).
            var month = Convert.ToInt32(timeId.Substring(4, 2));
            var day = Convert.ToInt32(timeId.Substring(6, 2));
            var hour = Convert.ToInt32(timeId.Substring(8, 2));
            var minute = Convert.ToInt32(timeId.Substring(10, 2));
            var second = Convert.ToInt32(timeId.Substring(12, 2));
            var milli = Convert.ToInt32(timeId.Substring(14, 3));
            // Numeric text with impossible parts, such as month 13 or hour 25, makes the DateTime
            // constructor throw ArgumentOutOfRangeException instead of leaving MinValue.
            value = new DateTime(year, month, day, hour, minute, second, milli);
        }

        #endregion

        #region Help Functions

        /// <summary>
        ///     Invokes the help file at specific location.
        /// </summary>
        /// <param name="helpFile">Path and filename of the help file.</param>
        /// <param name="contextId">Context ID (aka map number) of the item you wish to load in the help file.</param>
        public static void ShowHelpTopic(string helpFile, int contextId)
        {
            // Opens the HTML help file at the topic for contextId, with no owner window; a missing
            // file makes the call a silent no-op. contextId goes by reference, as the import takes
            // it.
            if (File.Exists(helpFile))
            {
                WinDeclarations.HtmlHelp(IntPtr.Zero, helpFile, 0xf, ref contextId);
            }
        }

        #endregion

        #region Loging Functions

        /// <summary>
        /// Local-account form: the domain is passed as null.
        /// </summary>
        public static WindowsImpersonationContext ImpersonateUser(string username, string password)
        {
            return ImpersonateUser(null, username, password);
        }

        /// <summary>
        /// Returns null when logon fails. Otherwise the thread runs as that user until the returned
        /// context is undone or disposed.
        /// </summary>
        public static WindowsImpersonationContext ImpersonateUser(string domain, string username, string password)
        {
            return GetWindowsIdentity(domain, username, password)?.Impersonate();
        }

        public static WindowsIdentity GetWindowsIdentity(string username, string password)
        {
            return GetWindowsIdentity(null, username, password);
        }

        /// <summary>
        /// Logs the user on, duplicates the resulting token and wraps the duplicate in a
        /// WindowsIdentity; any failing step leaves ret null. RevertToSelf runs first and ends
        /// whatever impersonation the calling thread had. That impersonation is not restored
        /// afterwards.
        /// </summary>
        public static WindowsIdentity GetWindowsIdentity(string domain, string username, string password)
        {
            WindowsIdentity ret = null;
            var handle = IntPtr.Zero;
            var dupeToken = IntPtr.Zero;
            if (WinDeclarations.RevertToSelf())
            {
                if (WinDeclarations.LogonUser(username, domain, password, 2, 0, ref handle))
                {
                    if (WinDeclarations.DuplicateToken(handle, 2, ref dupeToken))
                    {
                        // WindowsIdentity keeps its own duplicate of the token, which is why both
                        // native handles can be closed below without invalidating ret.
                        ret = new WindowsIdentity(dupeToken);
                    }
                }
            }

            // Both handles are closed whether or not the steps succeeded; IntPtr.Zero marks a
            // handle that was never opened.
            if (!dupeToken.Equals(IntPtr.Zero))
            {
                WinDeclarations.CloseHandle(dupeToken);
            }

            if (!handle.Equals(IntPtr.Zero))
            {
                WinDeclarations.CloseHandle(handle);
            }

            return ret;
        }

        #endregion

        #region Mini-Dump Functions

        /// <summary>
        ///     Creates a dump file.
        /// </summary>
        /// <param name="filename">Filename you wish to write the dump into.</param>
        /// <returns>Try if successful, false otherwise.</returns>
        public static bool CreateCrashDump(string filename)
        {
            // Writes a normal minidump.
            return CreateCrashDump(filename, MINIDUMP_TYPE.MiniDumpNormal);
        }

        /// <summary>
        ///     Creates a dump file.
        /// </summary>
        /// <param name="filename">Filename you wish to write the dump into.</param>
        /// <param name="type">An option list of what to dump.</param>
        /// <returns>Try if successful, false otherwise.</returns>
        public static bool CreateCrashDump(string filename, MINIDUMP_TYPE type)
        {
            // Creates or truncates filename, then writes a minidump of the current process into it
            // through the raw file handle. Returns the result of MiniDumpWriteDump; an exception,
            // such as an invalid or locked path, gives false. The file stays on disk even when
            // writing the dump fails.
            FileStream fs = null;
            var success = false;
            try
            {
                var proc = Process.GetCurrentProcess();
                fs = File.Open(filename, FileMode.Create);
                // The process handle and the raw handle from SafeFileHandle are only borrowed for
                // this call; the stream stays open until the dump is written.
                success = WinDeclarations.MiniDumpWriteDump(proc.Handle, proc.Id, fs.SafeFileHandle.DangerousGetHandle(),
                    type, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
                fs.Close();
            }
            catch
            {
                fs?.Close();
            }

            return success;
        }

        #endregion

        #region PE Functions

        /// <summary>
        ///     Return platform type the filename was compiled for.
        /// </summary>
        public static int GetPlatformType(string filename)
        {
            // Reads the 16-bit field four bytes past the PE header offset, right after the 4-byte
            // header signature, which in the PE format is the machine value. Returns 0 for a
            // missing file or any read or index error.
            if (!File.Exists(filename))
            {
                return 0;
            }

            try
            {
                using (var stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    // Only the first 4096 bytes are read. If the header offset (the 32-bit value
                    // at offset 60) points beyond them, BitConverter throws and the result is 0.
                    // In a shorter file the unread bytes stay zero.
                    var bytes = new byte[4096];
                    stream.Read(bytes, 0, 4096);
                    return BitConverter.ToUInt16(bytes, BitConverter.ToInt32(bytes, 60) + 4);
                }
            }
            catch
            {
                return 0;
            }
        }

        #endregion

        #region Message Functions

        /// <summary>
        /// A zero pointer gives a default T instead of failing. Otherwise the struct is marshaled
        /// into a new managed value and the native memory is left untouched.
        /// </summary>
        public static T Unpack<T>(IntPtr value) where T : struct
        {
            return value == IntPtr.Zero ? new T() : (T)Marshal.PtrToStructure(value, typeof(T));
        }

        /// <summary>
        /// Allocates HGlobal memory sized for T and marshals value into it; the caller owns the
        /// block and must release it with Free&lt;T&gt;. fDeleteOld is false because the fresh
        /// block holds nothing to clean up.
        /// </summary>
        public static IntPtr Pack<T>(ref T value) where T : struct
        {
            var ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(T)));
            Marshal.StructureToPtr(value, ptr, false);
            return ptr;
        }

        /// <summary>
        /// Writing a default T with fDeleteOld true first frees any memory the old contents own,
        /// such as marshaled strings, before the block itself is freed. value is then set to zero,
        /// so a second call returns at once.
        /// </summary>
        public static void Free<T>(ref IntPtr value) where T : struct
        {
            if (value == IntPtr.Zero)
            {
                return;
            }

            Marshal.StructureToPtr(new T(), value, true);
            Marshal.FreeHGlobal(value);
            value = IntPtr.Zero;
        }

        /// <summary>
        /// Reads count consecutive native pointers, each IntPtr.Size bytes apart, and converts each
        /// one to a Unicode string. A zero pointer is accepted only with count 0, giving an empty
        /// array, and a zero entry in the table becomes null.
        /// </summary>
        [CLSCompliant(false)]
        public static string[] UnpackStringArray(IntPtr value, uint count)
        {
            if (value == IntPtr.Zero && count != 0)
            {
                throw new Exception("Invalid arguments");
            }

            var strArray = new string[count];
            var ptr = 0;
            for (var ps = 0; ps < count; ps++)
            {
                strArray[ps] = Marshal.PtrToStringUni(Marshal.ReadIntPtr(value, ptr));
                ptr += IntPtr.Size;
            }

            return strArray;
        }

        #endregion

        #region Profile Functions

        /// <summary>
        /// Returns the section names of an INI file. The API fills the buffer with names separated
        /// by nulls and ends it with an extra null. The returned length leaves out that last null,
        /// so one trailing null is cut before splitting. Example: "A\0B\0" with length 4 becomes
        /// "A\0B" and then {"A", "B"}. A missing file or an empty result gives an empty array.
        /// </summary>
        public static string[] GetPrivateProfileSectionNames(string filename)
        {
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
            {
                return new string[0];
            }

            // The block is allocated at 65525 bytes while the call is told 32767; it is freed on
            // both return paths.
            var buffer = Marshal.AllocCoTaskMem(65525);
            var length = WinDeclarations.GetPrivateProfileSectionNames(buffer, 32767, filename);
            if (length == 0)
            {
                Marshal.FreeCoTaskMem(buffer);
                return new string[0];
            }

            var names = Marshal.PtrToStringAnsi(buffer, length);
            Marshal.FreeCoTaskMem(buffer);
            return names.Substring(0, names.Length - 1).Split('\0');
        }

        /// <summary>
        /// Returns the key=value entries of one INI section, split the same way as the section
        /// names.
        /// </summary>
        public static KeyValuePair<string, string>[] GetPrivateProfileSection(string section, string filename)
        {
            // Splits at the first '='. Example: "size=10=x" gives key "size" and value "10=x". An
            // entry without '=', or starting with '=', becomes the key with an empty value, so
            // "=x" yields key "=x".
            KeyValuePair<string, string> ParseProfileKeyValue(string keyValue)
            {
                var position = keyValue.IndexOf('=');
                if (position <= 0)
                {
                    return new KeyValuePair<string, string>(keyValue, string.Empty);
                }

                return new KeyValuePair<string, string>(keyValue.Substring(0, position), keyValue.Substring(position + 1));
            }

            if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
            {
                return new KeyValuePair<string, string>[0];
            }

            var buffer = Marshal.AllocCoTaskMem(65525);
            var length = WinDeclarations.GetPrivateProfileSection(section, buffer, 32767, filename);
            if (length == 0)
            {
                Marshal.FreeCoTaskMem(buffer);
                return new KeyValuePair<string, string>[0];
            }

            var lines = Marshal.PtrToStringAnsi(buffer, length);
            Marshal.FreeCoTaskMem(buffer);
            // One trailing null is cut before splitting, as in GetPrivateProfileSectionNames.
            return lines.Substring(0, lines.Length - 1).Split('\0').Select(ParseProfileKeyValue).ToArray();
        }

        /// <summary>
        /// Null default: a missing file or an empty result returns null.
        /// </summary>
        public static string GetPrivateProfileString(string section, string key, string filename)
        {
            return GetPrivateProfileString(section, key, null, filename);
        }

        /// <summary>
        /// Returns defaultValue when the file is missing. Otherwise the API copies either the
        /// stored value or defaultValue into the buffer, and a zero length, meaning nothing was
        /// copied, also returns defaultValue.
        /// </summary>
        public static string GetPrivateProfileString(string section, string key, string defaultValue, string filename)
        {
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
            {
                return defaultValue;
            }

            var buffer = Marshal.AllocCoTaskMem(32767);
            var length = WinDeclarations.GetPrivateProfileString(section, key, defaultValue, buffer, 32767, filename);
            if (length == 0)
            {
                Marshal.FreeCoTaskMem(buffer);
                return defaultValue;
            }

            var value = Marshal.PtrToStringAnsi(buffer, length);
            Marshal.FreeCoTaskMem(buffer);
            return value;
        }

        /// <summary>
        /// Writes a whole section. Pairs are joined as "key=value" separated by nulls, with one
        /// more null at the end. The terminating null added when the string is marshaled then gives
        /// the double null the API expects. An empty array sends just "\0".
        /// </summary>
        public static bool WritePrivateProfileSection(string section, KeyValuePair<string, string>[] keyValues, string filename)
        {
            return WinDeclarations.WritePrivateProfileSection(section,
                string.Join("\0", keyValues.Select(kv => kv.Key + "=" + kv.Value)) + "\0", filename);
        }

        /// <summary>
        /// Thin wrapper; the arguments go to the API unchanged.
        /// </summary>
        public static bool WritePrivateProfileString(string section, string key, string value, string filename)
        {
            return WinDeclarations.WritePrivateProfileString(section, key, value, filename);
        }

        #endregion

        #region Assembly Functions

        /// <summary>
        /// Decides whether a file is a .NET assembly by reading its PE header directly. Files named
        /// in excludeList, with or without extension and ignoring case, are rejected before the
        /// file is opened. Any read error, including a file that is not PE, yields false, and the
        /// stream is closed in every case.
        /// </summary>
        public static bool IsAssembly(string filename, params string[] excludeList)
        {
            if (!File.Exists(filename) || excludeList != null &&
                (excludeList.Contains(Path.GetFileNameWithoutExtension(filename), StringComparer.OrdinalIgnoreCase) ||
                 excludeList.Contains(Path.GetFileName(filename), StringComparer.OrdinalIgnoreCase)))
            {
                return false;
            }

            Stream stream = null;
            var result = false;
            try
            {
                stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
                var reader = new BinaryReader(stream);
                var dataDirectoryRva = new uint[16];
                var dataDirectorySize = new uint[16];
                // The 32-bit value at offset 60 is the offset of the PE header. The reads that
                // follow step over the 4-byte signature and the 20-byte file header, leaving the
                // stream at the start of the optional header.
                stream.Position = 60;
                var peHeader = reader.ReadUInt32();
                stream.Position = peHeader;
                reader.ReadUInt32();
                reader.ReadUInt16();
                reader.ReadUInt16();
                reader.ReadUInt32();
                reader.ReadUInt32();
                reader.ReadUInt32();
                reader.ReadUInt16();
                reader.ReadUInt16();
                // The optional header's magic tells PE32 (0x10b) from PE32+ (0x20b), whose data
                // directories start 16 bytes later.
                var dataDirectoryStart = Convert.ToUInt16(Convert.ToUInt16(stream.Position) + (reader.ReadUInt16() == 0x20b ? 112 : 96));
                // stream.Position is read before the magic because C# evaluates operands left to
                // right. So 96 or 112 is added to the start of the optional header, not to the
                // position after the magic. Convert.ToUInt16 throws when that sum passes 65535,
                // which ends in false.
                stream.Position = dataDirectoryStart;
                // Reads only the first 15 directory entries, indices 0 to 14.
                for (var ps = 0; ps <= 14; ps++)
                {
                    dataDirectoryRva[ps] = reader.ReadUInt32();
                    dataDirectorySize[ps] = reader.ReadUInt32();
                }

                // Index 14 is the CLI runtime header entry of the PE format; a non-zero address
                // there marks managed code.
                result = dataDirectoryRva[14] != 0;
            }
            catch { } // intentionally left blank
            finally
            {
                stream?.Close();
            }

            return result;
        }

        #endregion

        #region Compression Functions

        /// <summary>
        /// Reads the whole input file into memory, gzips it and writes the result only when
        /// compression succeeded. Any exception, such as a missing input, gives false and writes
        /// nothing.
        /// </summary>
        public static bool CompressFile(string inputFile, string outputFile)
        {
            try
            {
                byte[] output;
                if (Compress(File.ReadAllBytes(inputFile), out output))
                {
                    File.WriteAllBytes(outputFile, output);
                    return true;
                }
            }
            catch { } // intentionally left blank

            return false;
        }

        /// <summary>
        /// Same as CompressFile in reverse; data that is not gzip fails inside Decompress and
        /// returns false.
        /// </summary>
        public static bool DecompressFile(string inputFile, string outputFile)
        {
            try
            {
                byte[] output;
                if (Decompress(File.ReadAllBytes(inputFile), out output))
                {
                    File.WriteAllBytes(outputFile, output);
                    return true;
                }
            }
            catch { } // intentionally left blank

            return false;
        }

        /// <summary>
        /// Converts text to UTF-8 bytes, gzips them and encodes the result as Base64. The success
        /// flag is dropped, so a failure shows only as a null result.
        /// </summary>
        public static string Compress(string input)
        {
            string output;
            Compress(input, null, out output);
            return output;
        }

        public static bool Compress(string input, out string output)
        {
            return Compress(input, null, out output);
        }

        /// <summary>
        /// A null encoding means UTF-8; decompressing must use the same encoding to get the text
        /// back.
        /// </summary>
        public static bool Compress(string input, Encoding encoding, out string output)
        {
            return Compress((encoding ?? Encoding.UTF8).GetBytes(input), out output);
        }

        /// <summary>
        /// Signed bytes are first mapped to their unsigned equivalents by SByteToByte.
        /// </summary>
        [CLSCompliant(false)]
        public static bool Compress(sbyte[] input, out string output)
        {
            return Compress(SByteToByte(input), out output);
        }

        /// <summary>
        /// Base64 keeps the compressed bytes text-safe; output is null on failure.
        /// </summary>
        public static bool Compress(byte[] input, out string output)
        {
            byte[] bytes;
            if (Compress(input, out bytes))
            {
                output = Convert.ToBase64String(bytes);
                return true;
            }

            output = null;
            return false;
        }

        /// <summary>
        /// Closing the GZipStream before ToArray flushes the final compressed block and trailer;
        /// read any earlier, the buffer would be incomplete. ToArray still works after that close
        /// has also closed the MemoryStream. On any exception, output is an empty array.
        /// </summary>
        public static bool Compress(byte[] input, out byte[] output)
        {
            try
            {
                using (var ms = new MemoryStream())
                {
                    using (var gzip = new GZipStream(ms, CompressionMode.Compress))
                    {
                        gzip.Write(input, 0, input.Length);
                        gzip.Close();
                        output = ms.ToArray();
                        return true;
                    }
                }
            }
            catch
            {
                output = new byte[0];
                return false;
            }
        }

        /// <summary>
        /// Inverse of Compress(string); a failure again shows only as null.
        /// </summary>
        public static string Decompress(string input)
        {
            string output;
            Decompress(input, null, out output);
            return output;
        }

        public static bool Decompress(string input, out string output)
        {
            return Decompress(input, null, out output);
        }

        /// <summary>
        /// Decodes the decompressed bytes with encoding, or UTF-8 when it is null.
        /// </summary>
        public static bool Decompress(string input, Encoding encoding, out string output)
        {
            byte[] bytes;
            if (Decompress(input, out bytes))
            {
                output = (encoding ?? Encoding.UTF8).GetString(bytes);
                return true;
            }

            output = null;
            return false;
        }

        /// <summary>
        /// Returns signed bytes through ByteToSByte, and an empty array on failure.
        /// </summary>
        [CLSCompliant(false)]
        public static bool Decompress(string input, out sbyte[] output)
        {
            byte[] bytes;
            if (Decompress(input, out bytes))
            {
                output = ByteToSByte(bytes);
                return true;
            }

            output = new sbyte[0];
            return false;
        }

        /// <summary>
        /// Convert.FromBase64String runs outside any try, so text that is not valid Base64 throws
        /// FormatException to the caller instead of returning false. Every string overload above
        /// that reaches this method behaves the same way.
        /// </summary>
        public static bool Decompress(string input, out byte[] output)
        {
            return Decompress(Convert.FromBase64String(input), out output);
        }

        /// <summary>
        /// Decompresses into memory with 513-byte reads until Read returns 0. Input that is not
        /// gzip data throws inside the try and gives false with an empty output.
        /// </summary>
        public static bool Decompress(byte[] input, out byte[] output)
        {
            var buffer = new byte[513];
            try
            {
                using (var gzip = new GZipStream(new MemoryStream(input), CompressionMode.Decompress))
                {
                    using (var ms = new MemoryStream())
                    {
                        var read = gzip.Read(buffer, 0, buffer.Length);
                        while (read > 0)
                        {
                            ms.Write(buffer, 0, read);
                            read = gzip.Read(buffer, 0, buffer.Length);
                        }

                        output = ms.ToArray();
                        return true;
                    }
                }
            }
            catch
            {
                output = new byte[0];
                return false;
            }
        }

        /// <summary>
        /// Reinterprets each byte as two's complement: 0 to 127 stay the same and 128 to 255 become
        /// value-256. Example: 200 becomes -56.
        /// </summary>
        [CLSCompliant(false)]
        public static sbyte[] ByteToSByte(byte[] data)
        {
            var result = new sbyte[data.Length];
            for (var ps = 0; ps < data.Length; ps++)
            {
                result[ps] = data[ps] <= 127 ? Convert.ToSByte(data[ps]) : Convert.ToSByte(data[ps] - 256);
            }

            return result;
        }

        /// <summary>
        /// Inverse of ByteToSByte: negative values get 256 added, so -56 becomes 200.
        /// </summary>
        [CLSCompliant(false)]
        public static byte[] SByteToByte(sbyte[] data)
        {
            var result = new byte[data.Length];
            for (var ps = 0; ps < data.Length; ps++)
            {
                int value = data[ps];
                result[ps] = value >= 0 ? Convert.ToByte(data[ps]) : Convert.ToByte(value + 256);
            }

            return result;
        }

        #endregion

        #region Hash Functions

        /// <summary>
        /// Produces upper-case hex pairs joined by hyphens. Example: {0x0A, 0xFF} gives "0A-FF".
        /// </summary>
        public static string HashToStr(byte[] hash)
        {
            return BitConverter.ToString(hash);
        }

        /// <summary>
        /// True only for equal length and equal bytes in the same order; a null hash1 throws
        /// ArgumentNullException.
        /// </summary>
        public static bool CompareHash(byte[] hash1, byte[] hash2)
        {
            return hash1.SequenceEqual(hash2);
        }

        /// <summary>
        /// SHA-256 over the UTF-8 bytes of data. The 32-byte hash prints as 95 characters: 64 hex
        /// digits and 31 hyphens.
        /// </summary>
        public static string ComputeHashToStr(string data)
        {
            using (var sha = new SHA256Managed())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(data)));
            }
        }

        public static string ComputeHashToStr(byte[] data)
        {
            using (var sha = new SHA256Managed())
            {
                return BitConverter.ToString(sha.ComputeHash(data));
            }
        }

        /// <summary>
        /// Hashes from the stream's current position to its end; the stream is left at the end and
        /// not closed.
        /// </summary>
        public static string ComputeHashToStr(Stream data)
        {
            using (var sha = new SHA256Managed())
            {
                return BitConverter.ToString(sha.ComputeHash(data));
            }
        }

        /// <summary>
        /// Same hashes as the string-returning forms, as raw 32-byte arrays.
        /// </summary>
        public static byte[] ComputeHash(string data)
        {
            using (var sha = new SHA256Managed())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(data));
            }
        }

        public static byte[] ComputeHash(byte[] data)
        {
            using (var sha = new SHA256Managed())
            {
                return sha.ComputeHash(data);
            }
        }

        public static byte[] ComputeHash(Stream data)
        {
            using (var sha = new SHA256Managed())
            {
                return sha.ComputeHash(data);
            }
        }

        #endregion

        #region RTF Functions

        /// <summary>
        /// All four RTF, HTML and XAML helpers pass straight through to MarkupConverter, where the
        /// conversion itself happens.
        /// </summary>
        public static string ConvertRtfToHtml(string rtfText)
        {
            return MarkupConverter.ConvertRtfToHtml(rtfText);
        }

        public static string ConvertHtmlToRtf(string htmlText)
        {
            return MarkupConverter.ConvertHtmlToRtf(htmlText);
        }

        public static string ConvertXamlToHtml(string xamlText)
        {
            return MarkupConverter.ConvertXamlToHtml(xamlText);
        }

        public static string ConvertHtmlToXaml(string htmlText)
        {
            return MarkupConverter.ConvertHtmlToXaml(htmlText);
        }

        #endregion

        #region Sound Functions

        /// <summary>
        /// The default flags play without falling back to the system default sound and return at
        /// once while the sound plays.
        /// </summary>
        public static void PlaySound(string sound,
            PlaySoundFlags flags = PlaySoundFlags.NoDefault | PlaySoundFlags.Async)
        {
            WinDeclarations.PlaySound(sound, IntPtr.Zero, (int)flags);
        }

        /// <summary>
        /// resHandle is passed along for sounds stored as resources of a module.
        /// </summary>
        public static void PlaySound(string sound, IntPtr resHandle,
            PlaySoundFlags flags = PlaySoundFlags.NoDefault | PlaySoundFlags.Async)
        {
            WinDeclarations.PlaySound(sound, resHandle, (int)flags);
        }

        /// <summary>
        /// Plays a file with a fixed flag combination instead of PlaySoundFlags.
        /// </summary>
        public static void PlaySoundFile(string filename)
        {
            WinDeclarations.PlaySound(filename, IntPtr.Zero, 0x00020000 | 0x00002000 | 0x0001);
        }

        /// <summary>
        /// Same call as PlaySoundFile, with a different fixed flag set.
        /// </summary>
        public static void PlaySystemEvent(string eventName)
        {
            WinDeclarations.PlaySound(eventName, IntPtr.Zero, 0x00010000 | 0x00002000 | 0x0001);
        }

        /// <summary>
        /// A null sound name stops whatever sound PlaySound is playing.
        /// </summary>
        public static void StopSound()
        {
            WinDeclarations.PlaySound(null, IntPtr.Zero, 0x0040);
        }

        #endregion

        #region Windows Functions

        /// <summary>
        /// Adds a path to the shell's recent-documents list; ClearRecentDocuments below passes null
        /// with the same flag, which clears the list.
        /// </summary>
        public static void AddRecentDocument(string filename)
        {
            WinDeclarations.SHAddToRecentDocs(2, filename);
        }

        public static void ClearRecentDocuments()
        {
            WinDeclarations.SHAddToRecentDocs(2, null);
        }

        /// <summary>
        /// Reads the computer name into a 255-character buffer. size goes in as the capacity and
        /// comes back as the length; failure returns an empty string.
        /// </summary>
        public static string GetComputerName()
        {
            var name = new StringBuilder(255);
            var size = 255;
            return WinDeclarations.GetComputerName(name, ref size) == 0 ? string.Empty : name.ToString();
        }

        /// <summary>
        /// Defaults to the user principal name format.
        /// </summary>
        public static string GetUserName()
        {
            return GetUserName(ExtendedNameFormat.NameUserPrincipal);
        }

        /// <summary>
        /// GetUserNameEx fills a 32767-character buffer in the requested format; failure returns an
        /// empty string.
        /// </summary>
        public static string GetUserName(ExtendedNameFormat format)
        {
            var lpUsername = new StringBuilder(32767);
            var size = 32767;
            return WinDeclarations.GetUserNameEx((int)format, lpUsername, ref size)
                ? lpUsername.ToString()
                : string.Empty;
        }

        /// <summary>
        ///     Returns the fully qualified path and filename of the given file
        ///     relative to the current working directory.
        /// </summary>
        /// <param name="filename">File to obtain the full path from.</param>
        public static string GetFullPath(string filename)
        {
            // Resolves filename against the current working directory; on a zero return the input
            // comes back unchanged.
            var path = new StringBuilder(1024);
            var file = 0;
            return WinDeclarations.GetFullPathName(filename, 255, path, ref file) == 0
                ? filename
                : path.ToString();
        }

        /// <summary>
        ///     Returns the full long path and filename of a specified path and filename.
        ///     This function verifies the path name to make sure it conforms to the 8.3
        ///     naming rules and returns the long path and filename.
        /// </summary>
        /// <param name="path">Path to use to obtain the full path from.</param>
        /// <returns>the fully qualified path and filename.</returns>
        public static string GetLongPath(string path)
        {
            // Expands short 8.3 components to long names; a path that cannot be resolved is
            // returned as given.
            var fullPath = new StringBuilder(1024);
            var size = 255;
            return WinDeclarations.GetLongPathName(path, fullPath, ref size) == 0 ? path : fullPath.ToString();
        }

        /// <summary>
        ///     ]Returns the 8.3 full path and filename of a specified path and filename.
        ///     This function verifies the path name to make sure it conforms to the 8.3
        ///     naming rules and returns the short path and filename.
        /// </summary>
        /// <param name="path">Path to use to obtain the full path from.</param>
        /// <returns>the fully qualified short path and filename.</returns>
        public static string GetShortPath(string path)
        {
            // Converts the path to its 8.3 form; a path that cannot be resolved is returned as
            // given.
            var fullPath = new StringBuilder(32767);
            var size = 32767;
            return WinDeclarations.GetShortPathName(path, fullPath, ref size) == 0 ? path : fullPath.ToString();
        }

        /// <summary>
        ///     Returns the root of the given path and filename.
        /// </summary>
        /// <param name="path">Path to use to obtain the full path from.</param>
        /// <returns>Root of the path and filename.</returns>
        public static string StripOfRoot(string path)
        {
            // PathStripToRoot edits the builder in place, keeping only the root. Example:
            // "C:\dir\file.txt" becomes "C:\".
            var newPath = new StringBuilder(path, 1024);
            WinDeclarations.PathStripToRoot(newPath);
            return newPath.ToString();
        }

        /// <summary>
        ///     Strips of the path part of a given path and filename.
        /// </summary>
        /// <param name="path">Path to use to obtain the full path from.</param>
        /// <returns>Root of the path and filename.</returns>
        public static string StripOfFilename(string path)
        {
            // PathStripPath keeps only the last component. Example: "C:\dir\file.txt" becomes
            // "file.txt".
            var newPath = new StringBuilder(path, 1024);
            WinDeclarations.PathStripPath(newPath);
            return newPath.ToString();
        }

        /// <summary>
        ///     Adds a backslash to the end of path and filename if it is not already 
        ///     there, and then appends filename. It no longer checks for correct 
        ///     filename and path syntax.
        /// </summary>
        /// <param name="path">File path.</param>
        /// <param name="filename">Filename.</param>
        /// <returns>A path or filename.</returns>
        public static string AddFilePath(string path, string filename)
        {
            // PathAppend joins with exactly one backslash. Example: "C:\dir" and "f.txt" give
            // "C:\dir\f.txt".
            var newPath = new StringBuilder(path, 1024);
            WinDeclarations.PathAppend(newPath, filename);
            return newPath.ToString();
        }

        public static string AddFileExtension(string filename, string extension)
        {
            // PathAddExtension appends extension only when filename has none, so "a.txt" with
            // ".log" stays "a.txt".
            var newPath = new StringBuilder(filename, 1024);
            WinDeclarations.PathAddExtension(newPath, extension);
            return newPath.ToString();
        }

        /// <summary>
        /// Fills the type name and small icon with one SHGetFileInfo call and the large icon with a
        /// second, each using a fixed flag set. A zero result from either call ends early but still
        /// returns true, leaving the outputs empty or null; false comes only from an exception.
        /// Icon.FromHandle wraps the returned handles without taking ownership of them.
        /// </summary>
        public static bool GetFileInfo(string filename, out string fileType, out Icon smallIcon, out Icon largeIcon)
        {
            fileType = string.Empty;
            smallIcon = null;
            largeIcon = null;
            try
            {
                var fInfo = new SHFILEINFO();
                if (WinDeclarations.SHGetFileInfo(filename, 128, ref fInfo, Marshal.SizeOf(fInfo), 1297) == 0)
                {
                    return true;
                }

                fileType = fInfo.szTypeName;
                if (fInfo.hIcon != IntPtr.Zero)
                {
                    smallIcon = Icon.FromHandle(fInfo.hIcon);
                }

                // A fresh struct keeps the first call's values from showing through if the second
                // call writes less.
                fInfo = new SHFILEINFO();
                if (WinDeclarations.SHGetFileInfo(filename, 128, ref fInfo, Marshal.SizeOf(fInfo), 272) == 0)
                {
                    return true;
                }

                if (fInfo.hIcon != IntPtr.Zero)
                {
                    largeIcon = Icon.FromHandle(fInfo.hIcon);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public static bool DeleteFile(string source)
        {
            // No progress title and flags 0.
            return DeleteFile(source, string.Empty, 0);
        }

        [CLSCompliant(false)]
        public static bool DeleteFile(string source, FileOperations flags)
        {
            return DeleteFile(source, string.Empty, flags);
        }

        /// <summary>
        /// Deletes through the shell. pFrom has to be a list ending in two nulls, hence the
        /// appended "\0\0", and the active window owns any dialogs. Success needs both a zero
        /// return and no aborted operation, so a cancelled confirmation returns false.
        /// </summary>
        [CLSCompliant(false)]
        public static bool DeleteFile(string source, string title, FileOperations flags)
        {
            var shFileOpStruct = new SHFILEOPSTRUCT
            {
                hWnd = WinDeclarations.GetActiveWindow(),
                lpszProgressTitle = title,
                wFunc = 3,
                pFrom = source + @"" + "\0" + "\0",
                fFlags = (ushort)flags
            };
            return WinDeclarations.SHFileOperation(ref shFileOpStruct) == 0 &&
                   shFileOpStruct.fAnyOperationsAborted == 0;
        }

        public static bool MoveFile(string source, string destination)
        {
            // No progress title and flags 0.
            return MoveFile(source, destination, string.Empty, 0);
        }

        [CLSCompliant(false)]
        public static bool MoveFile(string source, string destination, FileOperations flags)
        {
            return MoveFile(source, destination, string.Empty, flags);
        }

        /// <summary>
        /// Same pattern as DeleteFile, with wFunc selecting the move and pTo also ending in two
        /// nulls.
        /// </summary>
        [CLSCompliant(false)]
        public static bool MoveFile(string source, string destination, string title, FileOperations flags)
        {
            var shFileOpStruct = new SHFILEOPSTRUCT
            {
                hWnd = WinDeclarations.GetActiveWindow(),
                lpszProgressTitle = title,
                wFunc = 1,
                pFrom = source + @"" + "\0" + "\0",
                pTo = destination + @"" + "\0" + "\0",
                fFlags = (ushort)flags
            };
            return WinDeclarations.SHFileOperation(ref shFileOpStruct) == 0 &&
                   shFileOpStruct.fAnyOperationsAborted == 0;
        }

        public static bool CopyFile(string source, string destination)
        {
            // No progress title and flags 0.
            return CopyFile(source, destination, string.Empty, 0);
        }

        [CLSCompliant(false)]
        public static bool CopyFile(string source, string destination, FileOperations flags)
        {
            return CopyFile(source, destination, string.Empty, flags);
        }

        /// <summary>
        /// Same as MoveFile, with wFunc selecting the copy.
        /// </summary>
        [CLSCompliant(false)]
        public static bool CopyFile(string source, string destination, string title, FileOperations flags)
        {
            var shFileOpStruct = new SHFILEOPSTRUCT
            {
                hWnd = WinDeclarations.GetActiveWindow(),
                lpszProgressTitle = title,
                wFunc = 2,
                pFrom = source + @"" + "\0" + "\0",
                pTo = destination + @"" + "\0" + "\0",
                fFlags = (ushort)flags
            };
            return WinDeclarations.SHFileOperation(ref shFileOpStruct) == 0 &&
                   shFileOpStruct.fAnyOperationsAborted == 0;
        }

        /// <summary>
        /// Finds the program registered to open filename, using the Windows folder as the default
        /// directory. FindExecutable reports success with values above 32; anything else yields an
        /// empty string.
        /// </summary>
        public static string LocateRegisteredApp(string filename)
        {
            var pFilePath = new StringBuilder(1024);
            return WinDeclarations.FindExecutable(filename, GetWindowsFolder(), pFilePath) > 32
                ? pFilePath.ToString()
                : string.Empty;
        }

        /// <summary>
        ///     Locate the specified filename located in the current Windows PATH.
        /// </summary>
        /// <param name="filename">Filename to locate.</param>
        /// <param name="path">Path to use to obtain the full path from. When NULL, current working directory is used.</param>
        public static string LocateFile(string filename, string path = null)
        {
            // SearchPath looks for filename in path, or in the system search order when path is
            // null, with no default extension. A file that is not found gives an empty string.
            var buffer = new StringBuilder(1024);
            var filePart = 0;
            return WinDeclarations.SearchPath(path, filename, null, 1024, buffer, ref filePart) == 0
                ? string.Empty
                : buffer.ToString();
        }

        /// <summary>
        /// PathAddBackslash appends a backslash only when the path lacks one.
        /// </summary>
        public static string PhrasePath(string path)
        {
            var newPath = new StringBuilder(path, 260);
            WinDeclarations.PathAddBackslash(newPath);
            return newPath.ToString();
        }

        /// <summary>
        ///     Returns a temporary filename in the %temp% folder.
        /// </summary>
        public static string GetTempFile()
        {
            // No folder, prefix or suffix: a bare GUID name in the temp folder.
            return GetTempFile(null, "", "");
        }

        /// <summary>
        ///     Returns a temporary filename in the specified or, if not, the %temp% folder.
        /// </summary>
        /// <param name="path">Path to create the file.</param>
        /// <param name="prefix">Prefix to use for filename.</param>
        /// <param name="suffix">Suffix to use for filename.</param>
        public static string GetTempFile(string path, string prefix = "", string suffix = "")
        {
            // Builds a name only; no file is created. Example: prefix "rpt_" and suffix ".txt"
            // with a blank path give the temp folder plus "rpt_", a 36-character GUID and ".txt".
            // If anything throws, such as Path.Combine rejecting invalid characters, the
            // parameterless overload is used instead, which drops prefix and suffix.
            try
            {
                if (string.IsNullOrWhiteSpace(path))
                {
                    path = GetTempFolder();
                }

                var filename = prefix + Guid.NewGuid().ToString("D") + suffix;
                return Path.Combine(path, filename);
            }
            catch
            {
                return GetTempFile();
            }
        }

        /// <summary>
        ///     Returns the %temp% folder.
        /// </summary>
        public static string GetTempFolder()
        {
            // GetTempPath fills a 1024-character buffer; its result ends with a backslash.
            var fullPath = new StringBuilder(1024);
            WinDeclarations.GetTempPath(1024, fullPath);
            return fullPath.ToString();
        }

        /// <summary>
        ///     Returns a unique temporary folder in the current folder or, if desired, the specified folder.
        /// </summary>
        /// <param name="path">Path to create the file.</param>
        /// <param name="prefix">Prefix of the folder.</param>
        /// <param name="suffix">Suffix of the folder.</param>
        /// <param name="create">TRUE to create folder (default), FALSE otherwise.</param>
        public static string GetTempFolder(string path, string prefix = "", string suffix = "",
            bool create = true)
        {
            // Builds prefix + GUID + suffix under path, adding a backslash first when one is
            // missing, and creates the folder unless create is false. A blank path means the temp
            // folder. If creation or anything else throws, the plain temp folder itself is
            // returned, not a new unique subfolder.
            if (string.IsNullOrEmpty(Strings.Trim(path)))
            {
                path = GetTempFolder();
            }

            try
            {
                if (!string.IsNullOrEmpty(path) && !path.EndsWith("\\"))
                {
                    path += "\\";
                }

                path = path + prefix + Guid.NewGuid().ToString("D") + suffix;
                if (create)
                {
                    Directory.CreateDirectory(path);
                }

                return path;
            }
            catch
            {
                return GetTempFolder();
            }
        }

        /// <summary>
        ///     Returns the current Windows folder installed on the machine.
        /// </summary>
        public static string GetWindowsFolder()
        {
            // Reads the Windows folder into a 260-character buffer.
            var sysString = new StringBuilder(260);
            WinDeclarations.GetWindowsDirectory(sysString, 260);
            return sysString.ToString();
        }

        /// <summary>
        ///     Returns the current Windows system folder installed on the machine.
        /// </summary>
        public static string GetSystemFolder()
        {
            // Reads the system folder into a 260-character buffer.
            var sysString = new StringBuilder(260);
            WinDeclarations.GetSystemDirectory(sysString, 260);
            return sysString.ToString();
        }

        #endregion

        #region Graphic Functions

        public static bool SaveImageAs(string source, string destination,
            PictureFormat format = PictureFormat.JPEG)
        {
            try
            {
                // Image.FromFile keeps the source file locked until Dispose, so a destination
                // equal to the source makes Save fail and returns false. Any other failure also
                // returns false.
                var img = Image.FromFile(source);
                img.Save(destination, GetImgFormat(format));
                img.Dispose();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Resizes an image into a thumbnail and saves it in the requested format; height comes
        /// before width in the parameters. With aspectRatio, only one requested dimension is
        /// honoured and the other follows from the image's proportions.
        /// </summary>
        public static bool SaveImageBySize(string source, string destination, int height, int width,
            bool aspectRatio = true, PictureFormat format = PictureFormat.JPEG)
        {
            try
            {
                var img = Image.FromFile(source);
                Image.GetThumbnailImageAbort nothing = callback_ImgResize;
                Image imgResized;
                if (aspectRatio)
                {
                    long h, w;
                    //decide the width/height to use to preserve the image aspect ratio
                    if (width >= height)
                    {
                        // When width is the larger request, it drives the size: an image already
                        // that wide keeps its size, otherwise height follows the ratio. Example:
                        // an 800x600 image and a 400x300 request give w = 400 and h = 400 /
                        // (800/600) = 300.
                        if (img.Width == width)
                        {
                            h = img.Height;
                            w = img.Width;
                        }
                        else
                        {
                            w = width;
                            h = Convert.ToInt64(w / ((double)img.Width / img.Height));
                        }
                    }
                    else
                    {
                        // When height is the larger request, it drives the size. Example: an
                        // 800x600 image and a 200x400 request give h = 400 and w = 400 / (600/800)
                        // = 533.3, which Convert.ToInt64 rounds to 533.
                        if (img.Height == height)
                        {
                            h = img.Height;
                            w = img.Width;
                        }
                        else
                        {
                            h = height;
                            w = Convert.ToInt64(h / ((double)img.Height / img.Width));
                        }
                    }

                    // GetThumbnailImage requires an abort callback; callback_ImgResize always
                    // answers false.
                    imgResized = img.GetThumbnailImage(Convert.ToInt32(w), Convert.ToInt32(h), nothing, IntPtr.Zero);
                }
                else //apply new sizing
                {
                    imgResized = img.GetThumbnailImage(width, height, nothing, IntPtr.Zero);
                }

                // The source is disposed before saving, which releases its file lock so the
                // resized image can be written to the source path.
                img.Dispose();
                imgResized.Save(destination, GetImgFormat(format));
                imgResized.Dispose();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Maps the PictureFormat enum to GDI+ image formats; values without a case save as JPEG.
        /// </summary>
        private static ImageFormat GetImgFormat(PictureFormat format)
        {
            switch (format)
            {
                case PictureFormat.BMP:
                    return ImageFormat.Bmp;
                case PictureFormat.GIF:
                    return ImageFormat.Gif;
                case PictureFormat.JPEG:
                    return ImageFormat.Jpeg;
                case PictureFormat.PNG:
                    return ImageFormat.Png;
                case PictureFormat.TIFF:
                    return ImageFormat.Tiff;
                case PictureFormat.EMF:
                    return ImageFormat.Emf;
                case PictureFormat.WMF:
                    return ImageFormat.Wmf;
                case PictureFormat.ICO:
                    return ImageFormat.Icon;
                default:
                    return ImageFormat.Jpeg;
            }
        }

        /// <summary>
        /// Never asks GetThumbnailImage to abort.
        /// </summary>
        private static bool callback_ImgResize()
        {
            return false;
        }

        #endregion

        #region Windows Functions

        /// <summary>
        ///     Enables the blur effect for the control.
        /// </summary>
        /// <param name="control">The control to apply.</param>
        /// <param name="enable">True to enable, false otherwise.</param>
        public static bool EnableBlurBehindWindow(this Control control, bool enable)
        {
            // Without desktop composition nothing is changed and false is returned. Otherwise the
            // control's background is set to black before blur is applied with no region and no
            // maximize transition.
            if (!IsCompositionEnabled())
            {
                return false; // DWM not enabled
            }

            control.BackColor = Color.Black;
            return EnableBlurBehindWindow(control, enable, IntPtr.Zero, false);
        }

        /// <summary>
        ///     Enables the blur effect for the control.
        /// </summary>
        /// <param name="control">The control to apply.</param>
        /// <param name="enable">True to enable, false otherwise.</param>
        /// <param name="region">Handle for the region.</param>
        /// <param name="transitionOnMaximized">True to transition the effect.</param>
        public static bool EnableBlurBehindWindow(this Control control, bool enable, IntPtr region,
            bool transitionOnMaximized)
        {
            if (!IsCompositionEnabled())
            {
                return false; // DWM not enabled
            }

            // dwFlags marks fEnable and fTransitionOnMaximized as set. Bit 2 is added, together
            // with hRegionBlur, only when enabling with a non-zero region. Success is an HRESULT
            // of 0.
            var bb = new DWM_BLURBEHIND
            {
                dwFlags = (1 | 4),
                fEnable = enable,
                fTransitionOnMaximized = transitionOnMaximized
            };
            if (enable && !region.Equals(IntPtr.Zero))
            {
                bb.dwFlags |= 2;
                bb.hRegionBlur = region;
            }

            return (WinDeclarations.DwmEnableBlurBehindWindow(control.Handle, ref bb) == 0);
        }

        /// <summary>
        ///     Extends the window frame into the client area of the control.
        /// </summary>
        /// <param name="handle">The handle to window.</param>
        /// <param name="left">Extension margin for left side of window.</param>
        /// <param name="right">Extension margin for right side of window.</param>
        /// <param name="top">Extension margin for top side of window.</param>
        /// <param name="bottom">Extension margin for bottom side of window.</param>
        public static bool ExtendFrameIntoClient(IntPtr handle, int left, int right, int top, int bottom)
        {
            // MARGINS is built with left, right, top and bottom in the order given.
            return ExtendFrameIntoClient(handle, new MARGINS(left, right, top, bottom));
        }

        /// <summary>
        ///     Extends the window frame into the client area of the control.
        /// </summary>
        /// <param name="handle">The handle of the window.</param>
        /// <param name="margins">The extended margins.</param>
        public static bool ExtendFrameIntoClient(IntPtr handle, MARGINS margins)
        {
            // && short-circuits, so the DWM call is skipped entirely when composition is off.
            return IsCompositionEnabled() && (WinDeclarations.DwmExtendFrameIntoClientArea(handle, ref margins) == 0);
        }

        /// <summary>
        ///     Checks if the DWM composition is enabled.
        /// </summary>
        /// <returns>True if Desktop Window Manager (DWM) is running.</returns>
        public static bool IsCompositionEnabled()
        {
            // DWM exists only from Windows Vista (major version 6) on, so older systems return
            // false without calling into dwmapi.
            if (!VistaOrHigher())
            {
                return false;
            }

            var result = false;
            // Both an S_OK result and a true flag are needed.
            return (WinDeclarations.DwmIsCompositionEnabled(ref result) == 0) && result;
        }

        #endregion

        #region XML Functions

        public static string ConvertToXml<T>(T value)
        {
            return ConvertToXml(value, typeof(T));
        }

        /// <summary>
        /// Serializes value as type into memory and decodes the bytes as UTF-8 text; a new
        /// XmlSerializer is built on every call.
        /// </summary>
        public static string ConvertToXml(object value, Type type)
        {
            using (var ms = new MemoryStream())
            {
                var ser = new XmlSerializer(type);
                ser.Serialize(ms, value);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        public static string ConvertToXml<T>(T value, string rootName)
        {
            return ConvertToXml(value, typeof(T), rootName);
        }

        /// <summary>
        /// Same as above, but XmlAttributeOverrides renames the root element of type to rootName.
        /// ConvertFromXml needs the same rootName to read the result back.
        /// </summary>
        public static string ConvertToXml(object value, Type type, string rootName)
        {
            using (var ms = new MemoryStream())
            {
                var attrs = new XmlAttributes();
                var xmlOver = new XmlAttributeOverrides();
                attrs.XmlRoot = new XmlRootAttribute(rootName);
                xmlOver.Add(type, attrs);
                var ser = new XmlSerializer(type, xmlOver);
                ser.Serialize(ms, value);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        public static T ConvertFromXml<T>(string xml)
        {
            return (T)ConvertFromXml(xml, typeof(T));
        }

        /// <summary>
        /// Encodes xml as UTF-8 bytes for the serializer. Text that does not match type throws
        /// InvalidOperationException from Deserialize.
        /// </summary>
        public static object ConvertFromXml(string xml, Type type)
        {
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                var ser = new XmlSerializer(type);
                return ser.Deserialize(ms);
            }
        }

        public static T ConvertFromXml<T>(string xml, string rootName)
        {
            return (T)ConvertFromXml(xml, typeof(T), rootName);
        }

        /// <summary>
        /// Reads XML whose root was renamed to rootName; the override must match the name used when
        /// writing.
        /// </summary>
        public static object ConvertFromXml(string xml, Type type, string rootName)
        {
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                var attrs = new XmlAttributes();
                var xmlOver = new XmlAttributeOverrides();
                attrs.XmlRoot = new XmlRootAttribute(rootName);
                xmlOver.Add(type, attrs);
                var ser = new XmlSerializer(type, xmlOver);
                return ser.Deserialize(ms);
            }
        }

        /// <summary>
        /// Creates the attribute through the owner document, attaches it, replacing any attribute
        /// of the same name, and then sets its value. Called on an XmlDocument itself,
        /// OwnerDocument is null and a NullReferenceException follows.
        /// </summary>
        public static XmlAttribute AddXmlAttribute(this XmlNode node, string name, string value = null)
        {
            var attr = node.OwnerDocument.CreateAttribute(name);
            node.Attributes.SetNamedItem(attr);
            attr.Value = value;
            return attr;
        }

        /// <summary>
        /// Creates a child element and appends it as the last child. With cDataSec the value goes
        /// into a CDATA section, even when it is null; otherwise InnerText is set only for a
        /// non-null value.
        /// </summary>
        public static XmlNode AddXmlNode(this XmlNode parent, string name, string value = null, bool cDataSec = false)
        {
            var node = parent.OwnerDocument.CreateElement(name);
            if (cDataSec)
            {
                node.AppendChild(parent.OwnerDocument.CreateCDataSection(value));
            }
            else if (value != null)
            {
                node.InnerText = value;
            }

            parent.AppendChild(node);
            return node;
        }

        /// <summary>
        /// Same as AddXmlNode, but the new element is not inserted; the caller places it.
        /// </summary>
        public static XmlNode CreateXmlNode(this XmlNode owner, string name, string value = null,
            bool cDataSec = false)
        {
            var node = owner.OwnerDocument.CreateElement(name);
            if (cDataSec)
            {
                node.AppendChild(owner.OwnerDocument.CreateCDataSection(value));
            }
            else if (value != null)
            {
                node.InnerText = value;
            }

            return node;
        }

        #endregion

        #region Progress Bar

        public static ProgressBarState SetProgressBarState(this ProgressBar control, ProgressBarState state)
        {
            return SetProgressBarState(control.Handle, state);
        }

        /// <summary>
        /// Sends the control a message carrying state in wParam and casts the control's answer back
        /// to ProgressBarState.
        /// </summary>
        public static ProgressBarState SetProgressBarState(IntPtr handle, ProgressBarState state)
        {
            return (ProgressBarState)WinDeclarations.SendMessageByVal(handle, 1040, (int)state, 0);
        }

        /// <summary>
        /// Reads the current state with a second message that takes no parameters.
        /// </summary>
        public static ProgressBarState GetProgressBarState(IntPtr handle)
        {
            return (ProgressBarState)WinDeclarations.SendMessageByVal(handle, 1041, 0, 0);
        }

        #endregion

        public static void SetExtendedFlags(this TreeView control, TreeViewStyle style, object wParam = null,
            object lParam = null)
        {
            SetExtendedFlags(control.Handle, style, wParam, lParam);
        }

        /// <summary>
        /// Always switches the style on; SetExtendedStyle is the way to turn it off.
        /// </summary>
        public static void SetExtendedFlags(IntPtr handle, TreeViewStyle style, object wParam = null,
            object lParam = null)
        {
            SetExtendedStyle(handle, style, true);
        }

        public static void SetExtendedStyle(this TreeView control, TreeViewStyle style, bool state)
        {
            SetExtendedStyle(control.Handle, style, state);
        }

        /// <summary>
        /// Applies one TreeViewStyle. Extended styles go through WinDeclarations.SetExtendedStyle
        /// with the same pair of message ids and one bit each. TrackSelect, InfoTip, SingleExpand,
        /// NoHScroll and NoEvenHeight instead change one bit of the window long at index -16. state
        /// is passed through to either helper.
        /// </summary>
        public static void SetExtendedStyle(IntPtr handle, TreeViewStyle style, bool state)
        {
            switch (style)
            {
                case TreeViewStyle.AutoScroll:
                    WinDeclarations.SetExtendedStyle(handle, 0x112C, 0x112D, 0x0020, state);
                    break;
                case TreeViewStyle.DimmedCheckbox:
                    WinDeclarations.SetExtendedStyle(handle, 0x112C, 0x112D, 0x0200, state);
                    break;
                case TreeViewStyle.DoubleBuffer:
                    WinDeclarations.SetExtendedStyle(handle, 0x112C, 0x112D, 0x0004, state);
                    break;
                case TreeViewStyle.ExclusionCheckbox:
                    WinDeclarations.SetExtendedStyle(handle, 0x112C, 0x112D, 0x0100, state);
                    break;
                case TreeViewStyle.FadeInOutExpandos:
                    WinDeclarations.SetExtendedStyle(handle, 0x112C, 0x112D, 0x0040, state);
                    break;
                case TreeViewStyle.MultiSelect:
                    WinDeclarations.SetExtendedStyle(handle, 0x112C, 0x112D, 0x0002, state);
                    break;
                case TreeViewStyle.TrackSelect:
                    WinDeclarations.SetWindowLong(handle, -16, 0x0200, state);
                    break;
                case TreeViewStyle.InfoTip:
                    WinDeclarations.SetWindowLong(handle, -16, 0x0800, state);
                    break;
                case TreeViewStyle.SingleExpand:
                    WinDeclarations.SetWindowLong(handle, -16, 0x0400, state);
                    break;
                case TreeViewStyle.NoHScroll:
                    WinDeclarations.SetWindowLong(handle, -16, 0x8000, state);
                    break;
                case TreeViewStyle.NoEvenHeight:
                    WinDeclarations.SetWindowLong(handle, -16, 0x4000, state);
                    break;
                case TreeViewStyle.RichToolTip:
                    WinDeclarations.SetExtendedStyle(handle, 0x112C, 0x112D, 0x0010, state);
                    break;
                // VistaStyle bundles fade-in expandos, double buffering, track select and the
                // Explorer theme. Turning it off clears the three styles and passes a null theme
                // name. Before Vista it does nothing.
                case TreeViewStyle.VistaStyle:
                    if (VistaOrHigher())
                    {
                        if (state)
                        {
                            SetExtendedStyle(handle, TreeViewStyle.FadeInOutExpandos, true);
                            SetExtendedStyle(handle, TreeViewStyle.DoubleBuffer, true);
                            SetExtendedStyle(handle, TreeViewStyle.TrackSelect, true);
                            WinDeclarations.SetWindowTheme(handle, "Explorer");
                            return;
                        }

                        SetExtendedStyle(handle, TreeViewStyle.FadeInOutExpandos, false);
                        SetExtendedStyle(handle, TreeViewStyle.DoubleBuffer, false);
                        SetExtendedStyle(handle, TreeViewStyle.TrackSelect, false);
                        WinDeclarations.SetWindowTheme(handle, null);
                    }

                    break;
            }
        }

        /// <summary>
        /// Convenience overload for int handles; the value is widened to an IntPtr.
        /// </summary>
        public static void SetExtendedFlags(int hWnd, TreeViewStyle style, object wParam = null,
            object lParam = null)
        {
            SetExtendedFlags(new IntPtr(hWnd), style, wParam, lParam);
        }

        /// <summary>
        /// Hit-tests the current cursor position, converted to the tree's client coordinates,
        /// rather than a position from an event, so it should be called while the click is handled.
        /// None is treated as Label, and the location must match exactly. Any exception gives
        /// false.
        /// </summary>
        public static bool IsTreeNodeClicked(this TreeView treeView, TreeViewHitTestLocations location)
        {
            try
            {
                var pos = new POINT();
                WinDeclarations.GetCursorPos(ref pos);
                WinDeclarations.ScreenToClient(treeView.Handle, ref pos);
                if (location == TreeViewHitTestLocations.None)
                {
                    location = TreeViewHitTestLocations.Label;
                }

                return treeView.HitTest(pos.X, pos.Y).Location == location;
            }
            catch
            {
                return false;
            }
        }

        public static void SetExtendedFlags(this ListView control, ListViewStyle style, object wParam = null,
            object lParam = null)
        {
            SetExtendedFlags(control.Handle, style, wParam, lParam);
        }

        /// <summary>
        /// Most styles are switched on through SetExtendedStyle. IconSpacing uses wParam and
        /// lParam, and FixColSelRect queries the control instead.
        /// </summary>
        public static void SetExtendedFlags(IntPtr handle, ListViewStyle style, object wParam = null,
            object lParam = null)
        {
            switch (style)
            {
                case ListViewStyle.BorderSelect:
                case ListViewStyle.DoubleBuffer:
                case ListViewStyle.VistaStyle:
                    SetExtendedStyle(handle, style, true);
                    break;
                case ListViewStyle.AutoCheckList:
                case ListViewStyle.AutoSizeColumns:
                case ListViewStyle.ColumnOverflow:
                    SetExtendedStyle(handle, style, true);
                    break;
                case ListViewStyle.ColumnSnapPoints:
                case ListViewStyle.FlatScrollBar:
                case ListViewStyle.HeaderInAllViews:
                    SetExtendedStyle(handle, style, true);
                    break;
                case ListViewStyle.TrackSelect:
                case ListViewStyle.OneClickActivate:
                case ListViewStyle.TwoClickActivate:
                    SetExtendedStyle(handle, style, true);
                    break;
                case ListViewStyle.HideLabels:
                case ListViewStyle.InfoTip:
                case ListViewStyle.JustifyColumns:
                    SetExtendedStyle(handle, style, true);
                    break;
                case ListViewStyle.LabelTip:
                    SetExtendedStyle(handle, style, true);
                    break;
                // IconSpacing sends the two values combined by WinDeclarations.MakeLong.
                // Convert.ToInt16 turns a null argument into 0 and throws OverflowException above
                // 32767.
                case ListViewStyle.IconSpacing:
                    WinDeclarations.SendMessageByVal(handle, 0x1035, 0,
                        WinDeclarations.MakeLong(Convert.ToInt16(wParam), Convert.ToInt16(lParam)));
                    break;
                // FixColSelRect pumps pending messages with DoEvents, asks the list for a handle
                // and queries that window. Only when the answer is 1 is the list's client width
                // sent to the list, followed by another DoEvents.
                case ListViewStyle.FixColSelRect:
                    Application.DoEvents();
                    if (WinDeclarations.SendMessage(
                        new IntPtr(WinDeclarations.SendMessage(handle, 0x101f)), 0x1200) == 1)
                    {
                        var rect = new RECT();
                        WinDeclarations.GetClientRect(handle, ref rect);
                        WinDeclarations.SendMessageByVal(handle, 0x101e, 0, rect.Right);
                        Application.DoEvents();
                    }

                    break;
            }
        }

        public static void SetExtendedStyle(this ListView control, ListViewStyle style, bool state)
        {
            SetExtendedStyle(control.Handle, style, state);
        }

        /// <summary>
        /// All ListView styles share one message pair and differ only in the bit. ColumnOverflow
        /// uses the top bit, which needs an unchecked cast to fit an int.
        /// </summary>
        public static void SetExtendedStyle(IntPtr handle, ListViewStyle style, bool state)
        {
            switch (style)
            {
                case ListViewStyle.BorderSelect:
                    WinDeclarations.SetExtendedStyle(handle, 0x1036, 0x1037, 0x8000, state);
                    break;
                case ListViewStyle.DoubleBuffer:
                    WinDeclarations.SetExtendedStyle(handle, 0x1036, 0x1037, 0x00010000, state);
                    break;
                case ListViewStyle.AutoCheckList:
                    WinDeclarations.SetExtendedStyle(handle, 0x1036, 0x1037, 0x08000000, state);
                    break;
                case ListViewStyle.AutoSizeColumns:
                    WinDeclarations.SetExtendedStyle(handle, 0x1036, 0x1037, 0x10000000, state);
                    break;
                case ListViewStyle.ColumnOverflow:
                    WinDeclarations.SetExtendedStyle(handle, 0x1036, 0x1037, unchecked((int)0x80000000), state);
                    break;
                case ListViewStyle.ColumnSnapPoints:
                    WinDeclarations.SetExtendedStyle(handle, 0x1036, 0x1037, 0x40000000, state);
                    break;
                case ListViewStyle.HeaderInAllViews:
                    WinDeclarations.SetExtendedStyle(handle, 0x1036, 0x1037, 0x2000000, state);
                    break;
                case ListViewStyle.FlatScrollBar:
                    WinDeclarations.SetExtendedStyle(handle, 0x1036, 0x1037, 0x00000100, state);
                    break;
                case ListViewStyle.HideLabels:
                    WinDeclarations.SetExtendedStyle(handle, 0x1036, 0x1037, 0x00020000, state);
                    break;
                case ListViewStyle.InfoTip:
                    WinDeclarations.SetExtendedStyle(handle, 0x1036, 0x1037, 0x00000400, state);
                    break;
                case ListViewStyle.JustifyColumns:
                    WinDeclarations.SetExtendedStyle(handle, 0x1036, 0x1037, 0x00200000, state);
                    break;
                case ListViewStyle.LabelTip:
                    WinDeclarations.SetExtendedStyle(handle, 0x1036, 0x1037, 0x00004000, state);
                    break;
                case ListViewStyle.TrackSelect:
                    WinDeclarations.SetExtendedStyle(handle, 0x1036, 0x1037, 0x0008, state);
                    break;
                case ListViewStyle.OneClickActivate:
                    WinDeclarations.SetExtendedStyle(handle, 0x1036, 0x1037, 0x0040, state);
                    break;
                case ListViewStyle.TwoClickActivate:
                    WinDeclarations.SetExtendedStyle(handle, 0x1036, 0x1037, 0x0080, state);
                    break;
                // VistaStyle toggles double buffering and the Explorer theme together, passing a
                // null theme name when turning it off. Before Vista it does nothing.
                case ListViewStyle.VistaStyle:
                    if (VistaOrHigher())
                    {
                        if (state)
                        {
                            SetExtendedStyle(handle, ListViewStyle.DoubleBuffer, true);
                            WinDeclarations.SetWindowTheme(handle, "Explorer");
                            return;
                        }

                        SetExtendedStyle(handle, ListViewStyle.DoubleBuffer, false);
                        WinDeclarations.SetWindowTheme(handle, null);
                    }

                    break;
            }
        }

        /// <summary>
        /// Convenience overload for int handles.
        /// </summary>
        public static void SetExtendedFlags(int hWnd, ListViewStyle style, object wParam = null,
            object lParam = null)
        {
            SetExtendedFlags(new IntPtr(hWnd), style, wParam, lParam);
        }

        /// <summary>
        /// Reports which bulk selection commands make sense. Only multi-select lists are inspected;
        /// for others, 0 is returned with every flag false. Example: 5 items with 2 selected make
        /// selectAll (2 &lt; 4), deselectAll (2 &gt;= 2) and invertSelection (2 != 4) all true;
        /// with 4 selected, selectAll and invertSelection become false. With nothing selected, only
        /// selectAll can be true, when there is more than one item.
        /// </summary>
        public static int GetListItemsState(this ListView control, out bool selectAll, out bool deselectAll,
            out bool invertSelection)
        {
            selectAll = false;
            deselectAll = false;
            invertSelection = false;
            if (!control.MultiSelect)
            {
                return 0;
            }

            var handle = control.Handle;
            var count = WinDeclarations.SendMessage(handle, 4100);
            var numSelected = WinDeclarations.SendMessage(handle, 4146);
            if (numSelected > 0)
            {
                selectAll = numSelected < count - 1;
                deselectAll = numSelected >= 2;
                invertSelection = numSelected != count - 1;
            }
            else
            {
                selectAll = count > 1;
            }

            return numSelected;
        }

        /// <summary>
        /// Applies a bulk selection change through item-state messages; single-select or empty
        /// lists are left alone.
        /// </summary>
        public static void SetListItemsState(this ListView control, ListItemsState state = ListItemsState.SelectAll, int count = 0)
        {
            if (!control.MultiSelect)
            {
                return;
            }

            var handle = control.Handle;
            var numItems = WinDeclarations.SendMessage(handle, 4100);
            if (numItems < 1)
            {
                return;
            }

            // StateMask 2 limits every change to one state bit. State -1 sets that bit and 0
            // clears it, and item index -1 applies the change to every item at once.
            var lvitem = new LVITEM { StateMask = 2 };
            switch (state)
            {
                case ListItemsState.SelectAll:
                    lvitem.State = -1;
                    WinDeclarations.SendMessage(handle, 4139, -1, ref lvitem);
                    return;
                case ListItemsState.DeselectAll:
                    lvitem.State = 0;
                    WinDeclarations.SendMessage(handle, 4139, -1, ref lvitem);
                    return;
                // InvertSelection flips each item when some but not all are selected, testing each
                // item's bit with a state query. When all are selected it clears them; when none
                // are, it selects all. Example: 4 items with 1 and 3 selected end with 0 and 2
                // selected.
                case ListItemsState.InvertSelection:
                    var numSelected = WinDeclarations.SendMessage(handle, 4146);
                    if (numSelected > 0)
                    {
                        if (numSelected != numItems)
                        {
                            for (var ix = 0; ix < numItems; ix++)
                            {
                                if (WinDeclarations.SendMessageByVal(handle, 4140, ix, 2) != 2)
                                {
                                    lvitem.State = -1;
                                    WinDeclarations.SendMessage(handle, 4139, ix, ref lvitem);
                                }
                                else
                                {
                                    lvitem.State = 0;
                                    WinDeclarations.SendMessage(handle, 4139, ix, ref lvitem);
                                }
                            }

                            break;
                        }

                        lvitem.StateMask = 2;
                        lvitem.State = 0;
                        WinDeclarations.SendMessage(handle, 4139, -1, ref lvitem);
                        break;
                    }

                    lvitem.State = -1;
                    WinDeclarations.SendMessage(handle, 4139, -1, ref lvitem);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Applies state 8 to every group. Count, unlike Any, runs the predicate for each group, so
        /// every group gets the message; the result is true when at least one call succeeded.
        /// </summary>
        public static bool SetAllGroupsCollapsible(this ListView listView)
        {
            var count = listView.Groups.Cast<ListViewGroup>().Count(gp => SetGroupState(listView, gp, 8));
            return count > 0;
        }

        /// <summary>
        /// Applies state 8 to every group, with the same counting as above.
        /// </summary>
        public static bool ExpandAllGroups(this ListView listView)
        {
            var count = listView.Groups.Cast<ListViewGroup>().Count(gp => SetGroupState(listView, gp, 8));
            return count > 0;
        }

        public static bool ExpandGroup(this ListView listView, ListViewGroup group)
        {
            return SetGroupState(listView, group, 8);
        }

        /// <summary>
        /// Applies state 9 to every group, with the same counting.
        /// </summary>
        public static bool CollapseAllGroups(this ListView listView)
        {
            var count = listView.Groups.Cast<ListViewGroup>().Count(gp => SetGroupState(listView, gp, 9));
            return count > 0;
        }

        public static bool CollapseGroup(this ListView listView, ListViewGroup group)
        {
            return SetGroupState(listView, group, 9);
        }

        /// <summary>
        /// Uses state 8 when state is true and 0 when it is false.
        /// </summary>
        public static bool SetGroupCollapsible(this ListView listView, ListViewGroup group, bool state)
        {
            return SetGroupState(listView, group, state ? 8 : 0);
        }

        /// <summary>
        /// Sends one LVGROUP update for group. Groups must be shown and the system must be Vista or
        /// later, else false. The native group id comes from the non-public ID property by
        /// reflection, or from the group's index when that property does not exist; mask 4 selects
        /// the state member. The struct is copied into HGlobal memory that finally frees. true
        /// means the message was sent, not that the control accepted it; an exception gives false.
        /// </summary>
        public static bool SetGroupState(this ListView listView, ListViewGroup group, int state)
        {
            if (!listView.ShowGroups || !VistaOrHigher())
            {
                return false; // not enabled
            }

            var groupId = GetGroupId(group);
            var pLvGroup = IntPtr.Zero;

            var sizeLvg = Marshal.SizeOf(typeof(LVGROUP));
            var lvg = new LVGROUP
            {
                cbSize = sizeLvg,
                state = state,
                mask = 4,
                iGroupId = groupId ?? listView.Groups.IndexOf(group)
            };

            try
            {
                pLvGroup = Marshal.AllocHGlobal(sizeLvg);
                Marshal.StructureToPtr(lvg, pLvGroup, true);
                WinDeclarations.SendMessage(listView.Handle, 4243, lvg.iGroupId, pLvGroup);
                return true;
            }
            catch { } // intentionally left blank
            finally
            {
                if (pLvGroup != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pLvGroup);
                }
            }

            return false;
        }

        /// <summary>
        /// Reads the non-public instance property "ID" by reflection; the result is null when the
        /// running ListViewGroup has no such property.
        /// </summary>
        private static int? GetGroupId(ListViewGroup group)
        {
            var propertyInfo = group.GetType().GetProperty("ID", BindingFlags.NonPublic | BindingFlags.Instance);

            if (propertyInfo == null)
                return null;

            var value = propertyInfo.GetValue(group, null);
            return (int?)value;
        }

        /// <summary>
        /// Computes the same flags as the ListView version. count is the reply to the first message
        /// plus one, and the tests use count - 1, which is that reply itself. Example: a reply of 5
        /// with 2 selected sets all three flags; with all 5 selected, selectAll and invertSelection
        /// are false.
        /// </summary>
        public static int GetListItemsState(this ListBox control, out bool selectAll, out bool deselectAll,
            out bool invertSelection)
        {
            selectAll = false;
            deselectAll = false;
            invertSelection = false;
            if (control.SelectionMode != SelectionMode.MultiExtended &&
                control.SelectionMode != SelectionMode.MultiSimple)
            {
                return 0;
            }

            var handle = control.Handle;
            var count = WinDeclarations.SendMessage(handle, 395) + 1;
            var numSelected = WinDeclarations.SendMessage(handle, 400);
            if (numSelected > 0)
            {
                selectAll = numSelected < count - 1;
                deselectAll = numSelected >= 2;
                invertSelection = numSelected != count - 1;
            }
            else
            {
                selectAll = count > 1;
            }

            return numSelected;
        }

        /// <summary>
        /// Bulk selection for multi-select list boxes. LB_SELITEMRANGEEX selects the range when its
        /// first argument is below the second and deselects it when above. That is the only
        /// difference between SelectAll (0, count) and DeselectAll (count, 0).
        /// </summary>
        public static void SetListItemsState(this ListBox control, ListItemsState state, int count = 0)
        {
            if (control.SelectionMode != SelectionMode.MultiExtended &&
                control.SelectionMode != SelectionMode.MultiSimple)
            {
                return;
            }

            var handle = control.Handle;
            var itemCount = WinDeclarations.SendMessage(handle, Constants.LB_GETCOUNT);
            if (itemCount < 1)
            {
                return;
            }

            switch (state)
            {
                case ListItemsState.SelectAll:
                    WinDeclarations.SendMessageByVal(handle, Constants.LB_SELITEMRANGEEX, 0, itemCount);
                    break;
                case ListItemsState.DeselectAll:
                    WinDeclarations.SendMessageByVal(handle, Constants.LB_SELITEMRANGEEX, itemCount, 0);
                    break;
                case ListItemsState.InvertSelection:
                    // InvertSelection fetches the selected indexes into an array one slot larger
                    // than needed. If every item was selected, it clears them all; otherwise it
                    // selects everything and then unselects each previously selected index with
                    // LB_SETSEL false. Example: 4 items with 1 and 3 selected end with 0 and 2
                    // selected. With nothing selected, everything is selected.
                    var numSelected = WinDeclarations.SendMessage(handle, Constants.LB_GETSELCOUNT);
                    if (numSelected > 0)
                    {
                        var selectedIndexes = new int[numSelected + 1];
                        // numSelected is passed as the capacity, and the first array element by
                        // reference as the start of the buffer the list box fills.
                        var fetchedCount = WinDeclarations.SendMessage(handle, Constants.LB_GETSELITEMS, ref numSelected, ref selectedIndexes[0]);
                        if (fetchedCount > 0)
                        {
                            if (fetchedCount == itemCount)
                            {
                                WinDeclarations.SendMessageByVal(handle, Constants.LB_SELITEMRANGEEX, itemCount, 0);
                            }
                            else
                            {
                                WinDeclarations.SendMessageByVal(handle, Constants.LB_SELITEMRANGEEX, 0, itemCount);
                                for (var ix = 0; ix < fetchedCount; ix++)
                                {
                                    WinDeclarations.SendMessageByVal(handle, Constants.LB_SETSEL, 0, selectedIndexes[ix]);
                                }
                            }
                        }
                    }
                    else
                    {
                        WinDeclarations.SendMessageByVal(handle, Constants.LB_SELITEMRANGEEX, 0, itemCount);
                    }

                    break;
            }
        }

        public static void SetExtendedFlags(this TextBox control, TextBoxStyle style, object wParam = null,
            object lParam = null)
        {
            SetExtendedFlags(control.Handle, style, wParam, lParam);
        }

        /// <summary>
        /// UpperCase, LowerCase and AutoCompleteEdit go to SetExtendedStyle with state true.
        /// Margins sets both margins at once from wParam and lParam combined by MakeLong, with null
        /// counting as 0.
        /// </summary>
        public static void SetExtendedFlags(IntPtr handle, TextBoxStyle style, object wParam = null,
            object lParam = null)
        {
            switch (style)
            {
                case TextBoxStyle.AutoCompleteEdit:
                case TextBoxStyle.UpperCase:
                case TextBoxStyle.LowerCase:
                    SetExtendedStyle(handle, style, true);
                    break;
                case TextBoxStyle.Margins:
                    WinDeclarations.SendMessageByVal(handle, 0xd3, 3,
                        WinDeclarations.MakeLong(Convert.ToInt16(wParam), Convert.ToInt16(lParam)));
                    break;
            }
        }

        /// <summary>
        /// Applies the ES_EX_ styles to an edit box: with ES_EX_AUTOSELECT the whole text is
        /// selected whenever the box gets the focus (by key or by click). ES_EX_SELECTBACKCOLOR
        /// asks for the given selection colours; they are not applied, since a standard edit box
        /// draws its selection with the system highlight colours.
        /// </summary>
        public static void SetExtendedFlags(this TextBox box, TextBoxStyle styles, Color selectBackColor, Color selectForeColor)
        {
            if ((styles & TextBoxStyle.ES_EX_AUTOSELECT) == TextBoxStyle.ES_EX_AUTOSELECT)
            {
                // entered is shared by both handlers; it is true from focus entry until the next
                // mouse-up.
                bool entered = false;
                // New handlers are added on every call and are never removed here.
                box.Enter += (s, e) =>
                {
                    entered = true;
                    // BeginInvoke defers SelectAll until focus handling has finished. The handle
                    // check avoids BeginInvoke on a box whose window does not exist yet, which
                    // would throw.
                    if (box.IsHandleCreated)
                        box.BeginInvoke(new Action(box.SelectAll));
                };
                // A click that gives the focus would put the caret at the click; the text is
                // selected again once the button is released.
                box.MouseUp += (s, e) =>
                {
                    // A selection the user dragged is kept; only a bare caret left by the focusing
                    // click is replaced with a full selection.
                    if (entered && box.SelectionLength == 0)
                        box.SelectAll();
                    // Cleared, so later clicks inside an already focused box place the caret
                    // normally.
                    entered = false;
                };
            }
        }

        public static void SetExtendedStyle(this TextBox control, TextBoxStyle style, bool state)
        {
            SetExtendedStyle(control.Handle, style, state);
        }

        /// <summary>
        /// Case and number styles are bits in the window long at index -16. NormalCase clears both
        /// case bits whatever state says. Styles without a case, such as AutoCompleteEdit, do
        /// nothing here.
        /// </summary>
        public static void SetExtendedStyle(IntPtr handle, TextBoxStyle style, bool state)
        {
            switch (style)
            {
                case TextBoxStyle.LowerCase:
                    WinDeclarations.SetWindowLong(handle, -16, 0x0010, state);
                    break;
                case TextBoxStyle.UpperCase:
                    WinDeclarations.SetWindowLong(handle, -16, 0x0008, state);
                    break;
                case TextBoxStyle.NormalCase:
                    WinDeclarations.SetWindowLong(handle, -16, 0x0008 | 0x0010, false);
                    break;
                case TextBoxStyle.Numbers:
                    WinDeclarations.SetWindowLong(handle, -16, 0x2000, state);
                    break;
            }
        }

        /// <summary>
        /// Forwards with no format.
        /// </summary>
        public static IAutoComplete2 EnableAutoComplete(this TextBox control, string[] suggestions,
            AUTOCOMPLETEOPTIONS options = AUTOCOMPLETEOPTIONS.ACO_DEFAULT)
        {
            return EnableAutoComplete(control, suggestions, null, options);
        }

        /// <summary>
        /// Tries the shell's COM autocomplete first, clearing the WinForms custom source so the two
        /// do not both run. If creating or wiring the COM object throws, WinForms' own autocomplete
        /// is set up from options and suggestions instead. In that case null is returned, so a null
        /// result means there is no COM object to release.
        /// </summary>
        public static IAutoComplete2 EnableAutoComplete(this TextBox control, string[] suggestions, string format,
            AUTOCOMPLETEOPTIONS options = AUTOCOMPLETEOPTIONS.ACO_DEFAULT)
        {
            try
            {
                control.AutoCompleteCustomSource = null;
                return EnableAutoCompleteEdit(control.Handle, suggestions, format, options);
            }
            catch
            {
                if (options.HasFlag(AUTOCOMPLETEOPTIONS.ACO_AUTOAPPEND))
                {
                    control.AutoCompleteMode |= AutoCompleteMode.Append;
                }

                if (options.HasFlag(AUTOCOMPLETEOPTIONS.ACO_AUTOSUGGEST))
                {
                    control.AutoCompleteMode |= AutoCompleteMode.Suggest;
                }

                //there is no other provided source to auto complete than a file type...
                control.AutoCompleteSource = AutoCompleteSource.CustomSource;
                control.AutoCompleteCustomSource.AddRange(suggestions);
            }

            return null;
        }

        public static IAutoComplete2 EnableAutoCompleteEdit(IntPtr handle, string[] suggestions, string format,
            AUTOCOMPLETEOPTIONS options = AUTOCOMPLETEOPTIONS.ACO_DEFAULT)
        {
            // Creates the shell autocomplete object from CLSID_AutoComplete and binds it to the
            // edit window. ToArray hands it a private copy of suggestions, so later changes to the
            // caller's array are not seen. The returned object is what DisableAutoCompleteEdit
            // needs to turn it off.
            var autoObject =
                (IAutoComplete2)Activator.CreateInstance(
                    Type.GetTypeFromCLSID(new Guid(CLSID_AutoComplete)));
            autoObject.Init(handle, new AutoCompleteCustomList(0, suggestions.ToArray()), null, format);
            autoObject.SetOptions(options);
            autoObject.Enable(true);
            return autoObject;
        }

        public static void DisableAutoComplete(this TextBox control, IAutoComplete2 iac)
        {
            control.AutoCompleteCustomSource = null;
            DisableAutoCompleteEdit(iac);
        }

        /// <summary>
        /// Ignores null. Enable(false) runs before ReleaseComObject, and the reference must not be
        /// used after the release.
        /// </summary>
        public static void DisableAutoCompleteEdit(IAutoComplete2 iac)
        {
            if (iac == null)
            {
                return;
            }

            iac.Enable(false);
            Marshal.ReleaseComObject(iac);
        }

        public static void SetExtendedFlags(this ComboBox control, ComboBoxStyle style, object wParam = null,
            object lParam = null)
        {
            SetExtendedFlags(control.Handle, style, wParam, lParam);
        }

        /// <summary>
        /// Like the TextBox version; in SetExtendedStyle only the case styles have an effect.
        /// </summary>
        public static void SetExtendedFlags(IntPtr handle, ComboBoxStyle style, object wParam = null,
            object lParam = null)
        {
            switch (style)
            {
                case ComboBoxStyle.AutoCompleteEdit:
                case ComboBoxStyle.LowerCase:
                case ComboBoxStyle.UpperCase:
                    SetExtendedStyle(handle, style, true);
                    break;
            }
        }

        public static void SetExtendedStyle(this ComboBox control, ComboBoxStyle style, bool state)
        {
            SetExtendedStyle(control.Handle, style, state);
        }

        /// <summary>
        /// The case bits differ from the edit-box ones. NormalCase clears both whatever state says.
        /// </summary>
        public static void SetExtendedStyle(IntPtr handle, ComboBoxStyle style, bool state)
        {
            switch (style)
            {
                case ComboBoxStyle.LowerCase:
                    WinDeclarations.SetWindowLong(handle, -16, 0x4000, state);
                    break;
                case ComboBoxStyle.UpperCase:
                    WinDeclarations.SetWindowLong(handle, -16, 0x2000, state);
                    break;
                case ComboBoxStyle.NormalCase:
                    WinDeclarations.SetWindowLong(handle, -16, 0x2000 | 0x4000, false);
                    break;
            }
        }

        /// <summary>
        /// Stores a string on a window. A global atom named "&lt;handle&gt;.&lt;value&gt;" is
        /// created and its number is saved as a window property under key. The handle prefix keeps
        /// equal values on different windows apart. A zero atom means creation failed, and nothing
        /// is stored. Example: handle 1234 and value "abc" make the atom "1234.abc".
        /// </summary>
        public static void AddAppCookie(IntPtr handle, string key, string value)
        {
            var uAtom = WinDeclarations.GlobalAddAtom(string.Format(@"{0}.{1}", handle.ToInt32(), value));
            if (uAtom != 0)
            {
                WinDeclarations.SetProp(handle, key, new IntPtr(uAtom));
            }
        }

        /// <summary>
        /// Deletes the atom, when present, before removing the property that points to it, so the
        /// atom number is still known when it is deleted.
        /// </summary>
        public static void RemoveAppCookie(IntPtr handle, string key)
        {
            var uAtom = WinDeclarations.GetProp(handle, key);
            if (uAtom != IntPtr.Zero)
            {
                WinDeclarations.GlobalDeleteAtom(uAtom.ToInt32());
            }

            WinDeclarations.RemoveProp(handle, key);
        }

        /// <summary>
        /// Reverses AddAppCookie. The buffer is enlarged by the length of the handle prefix plus
        /// the dot, and that prefix is cut from the name read back. Example: "1234.abc" loses 5
        /// characters and returns "abc". Null when no property exists or the atom lookup fails.
        /// </summary>
        public static string GetAppCookie(IntPtr handle, string key, int size = 512)
        {
            var uAtom = WinDeclarations.GetProp(handle, key);
            if (uAtom == IntPtr.Zero)
            {
                return null;
            }

            size += handle.ToInt32().ToString().Length + 1;
            var atomName = new StringBuilder(size);
            if (WinDeclarations.GlobalGetAtomName(uAtom.ToInt32(), atomName, size) == 0)
            {
                return null;
            }

            var value = atomName.ToString();
            if (!string.IsNullOrEmpty(value))
            {
                value = value.Substring(handle.ToInt32().ToString().Length + 1);
            }

            return value;
        }

        public static void ApplyAppWindowStyle(this Form form)
        {
            ApplyAppWindowStyle(form.Handle);
        }

        /// <summary>
        /// Sets one extended-style bit in the window long at index -20.
        /// </summary>
        public static void ApplyAppWindowStyle(IntPtr handle)
        {
            WinDeclarations.SetWindowLong(handle, -20, 0x00040000, true);
        }

        public static void ShowBalloonTip(this TextBox control, string title, string text, BalloonTipIcon icon)
        {
            ShowBalloonTip(control.Handle, title, text, icon);
        }

        /// <summary>
        /// Combo boxes target their inner edit window, found by class name. When there is none, the
        /// zero handle makes ShowBalloonTip return without sending anything.
        /// </summary>
        public static void ShowBalloonTip(this ComboBox control, string title, string text, BalloonTipIcon icon)
        {
            ShowBalloonTip(GetEditHandle(control.Handle), title, text, icon);
        }

        /// <summary>
        /// Raw pass-through: style is the window-long index and flags the bits to change.
        /// </summary>
        public static void SetStyleFlags(this Control control, int style, int flags, bool state = true)
        {
            WinDeclarations.SetWindowLong(control.Handle, style, flags, state);
        }

        /// <summary>
        /// Copies an EDITBALLOONTIP, with its own size in cbStruct, into HGlobal memory and sends
        /// the pointer to the edit control; a zero handle is ignored.
        /// </summary>
        public static void ShowBalloonTip(IntPtr handle, string title, string text, BalloonTipIcon icon)
        {
            if (handle.Equals(IntPtr.Zero))
            {
                return;
            }

            // Set up the ballon tooltip
            var ebt = new EDITBALLOONTIP
            {
                ttiIcon = (int)icon,
                pszTitle = title,
                pszText = text
            };
            ebt.cbStruct = Marshal.SizeOf(ebt);
            var prt = Marshal.AllocHGlobal(ebt.cbStruct);
            Marshal.StructureToPtr(ebt, prt, false);
            WinDeclarations.SendMessage(handle, 0x1503, 0, prt);
        }

        public static void HideBalloonTip(this TextBox control)
        {
            HideBalloonTip(control.Handle);
        }

        public static void HideBalloonTip(this ComboBox control)
        {
            HideBalloonTip(GetEditHandle(control.Handle));
        }

        /// <summary>
        /// Sends the hide message with no parameters.
        /// </summary>
        public static void HideBalloonTip(IntPtr handle)
        {
            // Remove the balloon tooltip
            WinDeclarations.SendMessage(handle, 0x1504);
        }

        public static void SetCueBanner(this TextBox control, string text)
        {
            SetCueBanner(control.Handle, text);
        }

        /// <summary>
        /// Combo boxes receive the banner through their inner edit window.
        /// </summary>
        public static void SetCueBanner(this ComboBox control, string text)
        {
            SetCueBanner(GetEditHandle(control.Handle), text);
        }

        public static void SetCueBanner(IntPtr handle, string text)
        {
            // The cue banner is only a hint; where the Win32 call is not there (Mono) it is left out.
            try { WinDeclarations.SendMessage(handle, 0x1501, 0, Marshal.StringToBSTR(text)); }
            catch (EntryPointNotFoundException) { }
            catch (DllNotFoundException) { }
        }

        public static void FlashWindow(this Form form, int count)
        {
            FlashWindow(form.Handle, count);
        }

        /// <summary>
        /// count is the number of flashes, and a timeout of 0 lets the system use the cursor blink
        /// rate. cbSize is filled after the initializer because Marshal.SizeOf needs the finished
        /// struct.
        /// </summary>
        public static void FlashWindow(IntPtr handle, int count)
        {
            var fInfo = new FLASHWINFO
            {
                dwFlags = 3, // FLASHW_ALL
                hwnd = handle,
                uCount = count,
                dwTimeout = 0
            };
            fInfo.cbSize = Marshal.SizeOf(fInfo);
            WinDeclarations.FlashWindowEx(ref fInfo);
        }

        /// <summary>
        /// Returns the first window below parent, at any depth, whose class name matches className
        /// ignoring case. The callback returns false to stop the walk at the first match. A zero
        /// parent, an empty class name or no match gives IntPtr.Zero.
        /// </summary>
        public static IntPtr FindChildHandle(IntPtr parent, string className)
        {
            if (parent.Equals(IntPtr.Zero) || string.IsNullOrEmpty(className))
            {
                return IntPtr.Zero;
            }

            var result = IntPtr.Zero;
            WinDeclarations.EnumChildWindows(parent, (h, l) =>
            {
                if (string.Compare(WinDeclarations.GetClassName(h), className,
                                    StringComparison.OrdinalIgnoreCase) != 0)
                {
                    return true;
                }

                result = h;
                return false;
            }, 0);

            return result;
        }

        /// <summary>
        /// COMBOBOXINFO needs cbSize set before GetComboBoxInfo; hwndList is the drop-down list
        /// window.
        /// </summary>
        public static IntPtr GetListHandle(this ComboBox control)
        {
            var cbInfo = new COMBOBOXINFO();
            cbInfo.cbSize = Marshal.SizeOf(cbInfo);
            WinDeclarations.GetComboBoxInfo(control.Handle, ref cbInfo);
            return cbInfo.hwndList;
        }

        /// <summary>
        /// hwndItem is the combo box's edit window, read from the same COMBOBOXINFO.
        /// </summary>
        public static IntPtr GetEditHandle(this ComboBox control)
        {
            var cbInfo = new COMBOBOXINFO();
            cbInfo.cbSize = Marshal.SizeOf(cbInfo);
            WinDeclarations.GetComboBoxInfo(control.Handle, ref cbInfo);
            return cbInfo.hwndItem;
        }

        /// <summary>
        /// FindWindowEx looks only at the direct children of handle for the first window of class
        /// "EDIT".
        /// </summary>
        public static IntPtr GetEditHandle(IntPtr handle)
        {
            return WinDeclarations.FindWindowEx(handle, IntPtr.Zero, "EDIT", null);
        }

        /// <summary>
        /// Relies on ModifyString, which lets MeasureText write the shortened text back into the
        /// string instance passed in. That instance is then returned, and the measured size is
        /// discarded. Combo boxes are measured with 18 pixels less width.
        /// </summary>
        public static string GetTextToFit(this Control control, string text, TextFormatFlags flags)
        {
            var size = control.Size;
            flags |= TextFormatFlags.ModifyString | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine;
            if (control is ComboBox)
            {
                size.Width -= 18;
            }

            TextRenderer.MeasureText(text, control.Font, size, flags);
            return text;
        }

        /// <summary>
        /// Same ModifyString approach; the possibly rewritten string is then assigned to the label.
        /// </summary>
        public static void FitTextTo(this Label label, string text, TextFormatFlags flags)
        {
            flags |= TextFormatFlags.ModifyString | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine;
            TextRenderer.MeasureText(text, label.Font, label.Size, flags);
            label.Text = text;
        }

        public static string CompactString(this Control control, string text, int width,
            EllipsisFormat format)
        {
            return CompactString(control, text, width, null, format);
        }

        /// <summary>
        /// Measures with a Graphics created from the control and disposed when done; a null font
        /// means the message-box font.
        /// </summary>
        public static string CompactString(this Control control, string text, int width,
            Font font, EllipsisFormat format)
        {
            using (var graphics = control.CreateGraphics())
            {
                return CompactString(graphics, text, width, font, format);
            }
        }

        /// <summary>
        /// Enables or disables direct children whose type and kind flag match, and with nested also
        /// their descendants. Only the first branch whose type test and flag both hold runs, so
        /// order matters. A LinkLabel is a Label, so with the Label flag set the first branch
        /// handles it; with only LinkLabel set it reaches its own branch. Containers themselves
        /// change only if they match a listed type, but nested still walks into them.
        /// </summary>
        public static void SetCtlsEnabledState(this Control control, bool state,
            ControlKind kind = ControlKind.Focusable,
            bool nested = true)
        {
            foreach (Control ctrl in control.Controls)
            {
                if (ctrl is Label && kind.HasFlag(ControlKind.Label))
                {
                    ctrl.Enabled = state;
                }
                else if (ctrl is TextBox && kind.HasFlag(ControlKind.TextBox))
                {
                    ctrl.Enabled = state;
                }
                else if (ctrl is ComboBox && kind.HasFlag(ControlKind.ComboBox))
                {
                    ctrl.Enabled = state;
                }
                else if (ctrl is ListBox && kind.HasFlag(ControlKind.ListBox))
                {
                    ctrl.Enabled = state;
                }
                else if (ctrl is Button && kind.HasFlag(ControlKind.Button))
                {
                    ctrl.Enabled = state;
                }
                else if (ctrl is CheckBox && kind.HasFlag(ControlKind.CheckBox))
                {
                    ctrl.Enabled = state;
                }
                else if (ctrl is RadioButton && kind.HasFlag(ControlKind.RadioButton))
                {
                    ctrl.Enabled = state;
                }
                else if (ctrl is RichTextBox && kind.HasFlag(ControlKind.RichTextBox))
                {
                    ctrl.Enabled = state;
                }
                else if (ctrl is CheckedListBox && kind.HasFlag(ControlKind.CheckedListBox))
                {
                    ctrl.Enabled = state;
                }
                else if (ctrl is DateTimePicker && kind.HasFlag(ControlKind.DateTimePicker))
                {
                    ctrl.Enabled = state;
                }
                else if (ctrl is LinkLabel && kind.HasFlag(ControlKind.LinkLabel))
                {
                    ctrl.Enabled = state;
                }
                else if (ctrl is ListView && kind.HasFlag(ControlKind.ListView))
                {
                    ctrl.Enabled = state;
                }
                else if (ctrl is TreeView && kind.HasFlag(ControlKind.TreeView))
                {
                    ctrl.Enabled = state;
                }
                else if (ctrl is MaskedTextBox && kind.HasFlag(ControlKind.MaskedTextBox))
                {
                    ctrl.Enabled = state;
                }
                else if (ctrl is NumericUpDown && kind.HasFlag(ControlKind.NumericUpDown))
                {
                    ctrl.Enabled = state;
                }
                else if (ctrl is MonthCalendar && kind.HasFlag(ControlKind.MonthCalendar))
                {
                    ctrl.Enabled = state;
                }

                if (nested && ctrl.Controls.Count > 0)
                {
                    SetCtlsEnabledState(ctrl, state, kind, true);
                }
            }
        }

        /// <summary>
        ///     Gets the border color to use for drawing themed control borders.
        /// </summary>
        /// <param name="handle">The handle of a control to obtain the theme colors from.</param>
        public static Color GetThemedBorderColor(IntPtr handle)
        {
            // Starts from InactiveCaption. With visual styles active and the app themed, the
            // colour comes from the COMBOBOX theme class with fixed part, state and property ids,
            // and the theme handle is closed afterwards. Without themes, a system colour index is
            // used. If GetThemeColor leaves rgb untouched, the result is black. Any exception
            // keeps the colour reached so far.
            Color color = SystemColors.InactiveCaption;
            try
            {
                if (WinDeclarations.IsThemeActive() == 1 && WinDeclarations.IsAppThemed() == 1)
                {
                    var hTheme = WinDeclarations.OpenThemeData(handle, "COMBOBOX");
                    if (!hTheme.Equals(IntPtr.Zero))
                    {
                        var rgb = 0;
                        WinDeclarations.GetThemeColor(hTheme, 4, 1, 3801, ref rgb);
                        color = ColorTranslator.FromWin32(rgb);
                        WinDeclarations.CloseThemeData(hTheme);
                    }
                }
                else
                {
                    color = ColorTranslator.FromWin32(WinDeclarations.GetSysColor(17));
                }
            }
            catch { } // intentionally left blank

            return color;
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||. So the control itself is returned when it is null,
        /// when it can be both selected and focused, or when it has no children at all, even if it
        /// cannot take focus. Otherwise its children are walked in tab order, recursing into each,
        /// and the first non-null result is returned; null comes back only when no child yields
        /// one.
        /// </summary>
        public static Control GetNextFocusableControl(this Control control, bool forward)
        {
            if (control == null || control.CanSelect && control.CanFocus || control.Controls.Count < 1)
            {
                return control;
            }

            for (var ctl = control.GetNextControl(control, forward);
                ctl != null; ctl = control.GetNextControl(ctl, forward))
            {
                var sub = GetNextFocusableControl(ctl, forward);
                if (sub != null)
                {
                    return sub;
                }
            }

            return null;
        }

        /// <summary>
        /// Mixed wins over Checked, and Checked over unchecked. Within each, Pushed wins over
        /// Inactive, and then isHot chooses Hot or Normal. Example: Checked | Inactive with isHot
        /// true gives CheckedDisabled.
        /// </summary>
        public static CheckBoxState ToCheckBoxState(this ButtonState state, bool isMixed = false, bool isHot = false)
        {
            if (isMixed)
            {
                if (state.HasFlag(ButtonState.Pushed))
                {
                    return CheckBoxState.MixedPressed;
                }

                if (state.HasFlag(ButtonState.Inactive))
                {
                    return CheckBoxState.MixedDisabled;
                }

                return isHot ? CheckBoxState.MixedHot : CheckBoxState.MixedNormal;
            }

            if (state.HasFlag(ButtonState.Checked))
            {
                if (state.HasFlag(ButtonState.Pushed))
                {
                    return CheckBoxState.CheckedPressed;
                }

                if (state.HasFlag(ButtonState.Inactive))
                {
                    return CheckBoxState.CheckedDisabled;
                }

                return isHot ? CheckBoxState.CheckedHot : CheckBoxState.CheckedNormal;
            }

            if (state.HasFlag(ButtonState.Pushed))
            {
                return CheckBoxState.UncheckedPressed;
            }

            if (state.HasFlag(ButtonState.Inactive))
            {
                return CheckBoxState.UncheckedDisabled;
            }

            return isHot ? CheckBoxState.UncheckedHot : CheckBoxState.UncheckedNormal;
        }

        public static void CalcDrawItemColors(this ListBox control, DrawItemEventArgs e, out Color backColor,
            out Color foreColor)
        {
            // hotIndex -1 means there is no hot item, so selection decides the colours.
            CalcDrawItemColors(control, e, -1, out backColor, out foreColor);
        }

        /// <summary>
        /// Starts from the event colours, or the control's own when SelectionMode is None, and
        /// greys the text on a disabled control. On an enabled list a hot index overrides
        /// selection: the hot item is highlighted, and every other item, selected or not, gets
        /// window colours. With hotIndex -1, a selected item is highlighted when enabled, or drawn
        /// with InactiveBorder and GrayText when not. Other negative hot indexes keep the event
        /// colours.
        /// </summary>
        public static void CalcDrawItemColors(this ListBox control, DrawItemEventArgs e, int hotIndex, out Color backColor,
            out Color foreColor)
        {
            backColor = control.SelectionMode == SelectionMode.None ? control.BackColor : e.BackColor;
            foreColor = control.SelectionMode == SelectionMode.None ? control.ForeColor : e.ForeColor;

            if (!control.Enabled)
            {
                foreColor = SystemColors.GrayText;
            }

            if (control.SelectionMode == SelectionMode.None)
            {
                return;
            }

            if (control.Enabled && hotIndex > -1)
            {
                if (e.Index == hotIndex)
                {
                    backColor = SystemColors.Highlight;
                    foreColor = SystemColors.HighlightText;
                    return;
                }

                backColor = SystemColors.Window;
                foreColor = SystemColors.WindowText;
            }
            else if (e.State.HasFlag(DrawItemState.Selected) && hotIndex == -1)
            {
                if (control.Enabled)
                {
                    backColor = SystemColors.Highlight;
                    foreColor = SystemColors.HighlightText;
                    return;
                }

                backColor = SystemColors.InactiveBorder;
                foreColor = SystemColors.GrayText;
            }
        }

        /// <summary>
        /// Always single-line and vertically centred. Tabs expand when tab stops are on, and
        /// right-to-left lists get right alignment with RTL reading.
        /// </summary>
        public static TextFormatFlags CalcDrawItemFormat(this ListBox control,
            TextFormatFlags flags = TextFormatFlags.Default)
        {
            flags |= TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;
            if (control.UseTabStops || control.UseCustomTabOffsets)
            {
                flags |= TextFormatFlags.ExpandTabs;
            }

            if (control.RightToLeft == RightToLeft.Yes)
            {
                flags |= (TextFormatFlags.Right | TextFormatFlags.RightToLeft);
            }

            return flags;
        }

        /// <summary>
        /// Draws only when the item has focus and NoFocusRect is not set. The bounds overload
        /// repeats the test, so it behaves the same when called directly.
        /// </summary>
        public static void DrawFocusRectangle(this DrawItemEventArgs e, Color foreColor, Color backColor)
        {
            if (e.State.HasFlag(DrawItemState.Focus) && !e.State.HasFlag(DrawItemState.NoFocusRect))
                DrawFocusRectangle(e, e.Bounds, foreColor, backColor);
        }

        public static void DrawFocusRectangle(this DrawItemEventArgs e, Rectangle bounds, Color foreColor,
            Color backColor)
        {
            if (e.State.HasFlag(DrawItemState.Focus) && !e.State.HasFlag(DrawItemState.NoFocusRect))
                ControlPaint.DrawFocusRectangle(e.Graphics, bounds, foreColor, backColor);
        }

        public static Size GetMaxDisplaySize<T>(this Font font, IEnumerable<T> items, Func<T, string> func, TextFormatFlags flags)
        {
            return GetMaxDisplaySize(font, items, func, out _, out _, flags);
        }
        
        /// <summary>
        /// Measures each item's text with TextRenderer against a proposal of 32767 by 32767, so
        /// flags decide wrapping. Width and height are maximised independently, so the result may
        /// combine the width of one item with the height of another; maxItem is the last item that
        /// enlarged either one. Example: sizes 20x15 then 10x30 give 20x30, with the second as
        /// maxItem. No items give Size.Empty, an empty maxItem and count 0.
        /// </summary>
        public static Size GetMaxDisplaySize<T>(this Font font, IEnumerable<T> items, Func<T, string> func,
            out int count, out string maxItem, TextFormatFlags flags)
        {
            count = 0;
            maxItem = string.Empty;
            var maxSize = Size.Empty;
            var proposeSize = new Size(short.MaxValue, short.MaxValue);
            foreach (var item in items)
            {
                var itemValue = func.Invoke(item);
                var itemSize = TextRenderer.MeasureText(itemValue, font, proposeSize, flags);
                
                if (itemSize.Width > maxSize.Width || itemSize.Height > maxSize.Height)
                {
                    maxItem = itemValue;
                    maxSize.Width = Math.Max(maxSize.Width, itemSize.Width);
                    maxSize.Height = Math.Max(maxSize.Height, itemSize.Height);
                }
                count++;
            }
            return maxSize;
        }

        public static Size GetMaxDisplaySize<T>(this Font font, IEnumerable<T> items, Func<T, string> func, StringFormat format)
        {
            return GetMaxDisplaySize(font, items, func, out _, out _, format);
        }
        
        /// <summary>
        /// GDI+ variant: MeasureString on a screen Graphics, whose figures can differ from the
        /// TextRenderer ones above. ToSize truncates the fractional size.
        /// </summary>
        public static Size GetMaxDisplaySize<T>(this Font font, IEnumerable<T> items, Func<T, string> func,
            out int count, out string maxItem, StringFormat format)
        {
            count = 0;
            maxItem = string.Empty;
            var maxSize = Size.Empty;
            var proposeSize = new Size(short.MaxValue, short.MaxValue);
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                foreach (var item in items)
                {
                    var itemValue = func.Invoke(item);
                    var itemSize = graphics.MeasureString(itemValue, font, proposeSize, format).ToSize();
                    
                    if (itemSize.Width > maxSize.Width || itemSize.Height > maxSize.Height)
                    {
                        maxItem = itemValue;
                        maxSize.Width = Math.Max(maxSize.Width, itemSize.Width);
                        maxSize.Height = Math.Max(maxSize.Height, itemSize.Height);
                    }
                    count++;
                }
                return maxSize;
            }
        }
        
        // Hi Dpi functions

        #region Hi DPI Initializing

        private static readonly float _DpiX;
        /// <summary>
        /// _DpiX, _DpiY and the scale factor are fixed once by the static constructor, so later DPI
        /// changes are not seen.
        /// </summary>
        private static readonly float _DpiY;
        private static readonly SizeF _DpiScaleFactor;
        /// <summary>
        /// Runs before the first use of any member of WinGlobals, so even the helpers unrelated to
        /// graphics first open a screen Graphics. The factor is DPI divided by 96. Example: 144 DPI
        /// gives 1.5 on that axis.
        /// </summary>
        static WinGlobals()
        {
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                _DpiX = graphics.DpiX;
                _DpiY = graphics.DpiY;
                _DpiScaleFactor = new SizeF((graphics.DpiX / 96f), (graphics.DpiY / 96f));
            }
        }

        public static Rectangle SetDpiRect(int x, int y, int width, int height)
        {
            return SetDpiRect(new Rectangle(x, y, width, height));
        }

        /// <summary>
        /// Each component is scaled, then truncated by the int cast. Example at factor 1.5: (10,
        /// 10, 25, 25) becomes (15, 15, 37, 37), since 37.5 truncates to 37.
        /// </summary>
        public static Rectangle SetDpiRect(this Rectangle rect)
        {
            return new Rectangle((int)SetDpiX(rect.X), (int)SetDpiY(rect.Y), (int)SetDpiX(rect.Width),
                (int)SetDpiY(rect.Height));
        }

        public static RectangleF SetDpiRect(float x, float y, float width, float height)
        {
            return SetDpiRect(new RectangleF(x, y, width, height));
        }

        /// <summary>
        /// The float overloads keep the fractions.
        /// </summary>
        public static RectangleF SetDpiRect(this RectangleF rect)
        {
            return new RectangleF(SetDpiX(rect.X), SetDpiY(rect.Y), SetDpiX(rect.Width),
                SetDpiY(rect.Height));
        }

        public static Size SetDpiSize(int width, int height)
        {
            return SetDpiSize(new Size(width, height));
        }

        public static Size SetDpiSize(this Size size)
        {
            return new Size((int)SetDpiX(size.Width), (int)SetDpiY(size.Height));
        }

        public static SizeF SetDpiSize(float width, float height)
        {
            return SetDpiSize(new SizeF(width, height));
        }

        public static SizeF SetDpiSize(this SizeF size)
        {
            return new SizeF(SetDpiX(size.Width), SetDpiY(size.Height));
        }

        public static Point SetDpiPoint(int x, int y)
        {
            return SetDpiPoint(new Point(x, y));
        }

        public static Point SetDpiPoint(this Point point)
        {
            return new Point((int)SetDpiX(point.X), (int)SetDpiY(point.Y));
        }

        public static PointF SetDpiPoint(float x, float y)
        {
            return SetDpiPoint(new PointF(x, y));
        }

        public static PointF SetDpiPoint(this PointF point)
        {
            return new PointF(SetDpiX(point.X), SetDpiY(point.Y));
        }

        /// <summary>
        /// Multiplies by the axis factor, which is 1 at 96 DPI, so values pass through unchanged
        /// there.
        /// </summary>
        public static float SetDpiY(float y)
        {
            return y * DpiScaleFactor.Height;
        }

        public static float SetDpiX(float x)
        {
            return x * DpiScaleFactor.Width;
        }

        public static float DpiY => _DpiY;

        public static float DpiX => _DpiX;

        public static SizeF DpiScaleFactor => _DpiScaleFactor;

        /// <summary>
        /// True exactly when both factors equal 1, that is at 96 DPI on both axes.
        /// </summary>
        public static bool IsDpiEnabled => _DpiScaleFactor.Width == 1 && _DpiScaleFactor.Height == 1;

        #endregion

        #region String functions

        /// <summary>
        /// Without a device context the text is measured for the screen.
        /// </summary>
        public static string CompactString(string text, int width, EllipsisFormat format)
        {
            return CompactString((IDeviceContext)null, text, width, null, format);
        }

        public static string CompactString(string text, int width, Font font, EllipsisFormat format)
        {
            return CompactString((IDeviceContext)null, text, width, font, format);
        }

        public static string CompactString(this IDeviceContext dc, string text, int width, EllipsisFormat format)
        {
            return CompactString(dc, text, width, null, format);
        }

        /// <summary>
        /// Shortens text with "..." until it fits width pixels in font, or the message-box font
        /// when font is null. Bits 1 and 2 of format decide where the cut goes: 1 alone keeps the
        /// start and cuts the end, 2 alone keeps the end and cuts the start, both together cut the
        /// middle. Bit 4 treats text as a path and shortens only the directory, and bit 8 moves the
        /// cuts to word boundaries.
        /// </summary>
        public static string CompactString(this IDeviceContext dc, string text, int width, Font font,
            EllipsisFormat format)
        {
            // If there's only one directive, it's None, so no point in going further.
            if (string.IsNullOrEmpty(text) || ((int)format & 3) == 0)
            {
                return text;
            }

            if (font == null)
            {
                font = SystemFonts.MessageBoxFont;
            }

            var sz = dc != null ? TextRenderer.MeasureText(dc, text, font) : TextRenderer.MeasureText(text, font);

            // If it's already that small, just bail out.  Save the extra work.
            if (sz.Width <= width)
            {
                return text;
            }

            // Grab the path elements if desired.  We'll do the complex compaction on the
            // directory part of the path, and save the filename for last because it's the
            // most important.
            var root = string.Empty;
            var path = text;
            var fn = string.Empty;
            // In path mode, root and file name are set aside, and path holds only the directory
            // part between them.
            var isPath = ((int)format & 4) != 0;
            if (isPath)
            {
                root = Path.GetPathRoot(text);
                path = Path.GetDirectoryName(text).Substring(root.Length);
                fn = Path.GetFileName(text);
            }

            // Do a binary chop to find the optimal cut-off point.
            var ix = 0;
            // ix is the kept length last found to fit and len the step, halved each round; lt = ix
            // + len is the next candidate. Example for a 20-character text cut at the end: len
            // runs 10, 5, 3, 2, 1. If keeping 10 fits, 15 is tried next; otherwise 5.
            var len = path.Length;
            var ret = string.Empty;
            while (len > 1)
            {
                len -= len / 2;
                var lt = ix + len; // lt = a + d
                var gt = path.Length;
                // A candidate longer than the text is skipped, but len still shrinks for the next
                // round.
                if (lt > gt)
                {
                    continue;
                }

                // Middle cut: half of the kept length comes from each end. Example: lt 10 on 20
                // characters keeps the first 5 and the last 5.
                if (((int)format & 3) == 3)
                {
                    gt -= lt / 2;
                    lt -= lt / 2;
                }
                else if (((int)format & 2) != 0)
                {
                    // Start cut: all kept characters come from the end and none from the start.
                    gt -= lt;
                    lt = 0;
                }

                // If PreferComplete is set, then back up to the beginning of the current
                // word on the left, and move forward to the end of the current word on the
                // right -- but not on, so as not to get the leading white space.
                if (((int)format & 8) != 0)
                {
                    if (((int)format & 1) != 0)
                    {
                        if (_PrevWord == null)
                        {
                            // Built once and cached in the static field for later calls.
                            _PrevWord = new Regex(@"\W*\w*$");
                        }

                        // Moves lt back past the partial word, and any separators before it, that
                        // ends at the cut.
                        lt -= _PrevWord.Match(path, 0, lt).Length;
                    }

                    if (((int)format & 2) != 0)
                    {
                        if (_NextWord == null)
                        {
                            _NextWord = new Regex(@"\w*\W*");
                        }

                        gt += _NextWord.Match(path, gt).Length;
                    }
                }

                // Now construct the curstom-ellipsized path
                var tmp = path.Substring(0, lt) + ELLIPSIS_CHARS + path.Substring(gt);
                if (isPath)
                {
                    // Root and file name are put back around the shortened directory.
                    tmp = Path.Combine(Path.Combine(root, tmp), fn);
                }

                // If it's still too long, advance the search window over to the end of the
                // left (lt) delimiter.  Otherwise save the result and advance the window
                // over to the beginning of the right (gt) delimiter.
                sz = dc != null ? TextRenderer.MeasureText(dc, tmp, font) : TextRenderer.MeasureText(tmp, font);
                // A fitting candidate advances ix by len and is kept. A failing one leaves ix as
                // it was, so the next, smaller step tries a shorter kept length.
                if (sz.Width <= width)
                {
                    ix += len;
                    ret = tmp;
                }
            }

            // An ix of 0 means no candidate fitted.
            if (ix != 0)
            {
                return ret;
            }

            if (!isPath)
            {
                // Plain text that cannot fit with any kept characters becomes just "...".
                return ELLIPSIS_CHARS;
            }

            // If the root and directory are empty and the filename alone is too
            // long, then we're done, since there's nothing left to crunch out,
            // and we don't want to chip away at the filename.
            if (root.Length == 0 && path.Length == 0)
            {
                return fn;
            }

            // If we didn't get a result, then we didn't chop enough off the
            // directory name, so cut off the whole thing and retry.
            ret = Path.Combine(Path.Combine(root, ELLIPSIS_CHARS), fn);
            // If root + "..." + file name is still too wide, the root is dropped too; the file
            // name itself is never shortened.
            sz = dc != null ? TextRenderer.MeasureText(dc, ret, font) : TextRenderer.MeasureText(ret, font);
            if (sz.Width > width)
                ret = Path.Combine(ELLIPSIS_CHARS, fn);
            return ret;
        }

        /// <summary>
        /// Class id passed to Type.GetTypeFromCLSID in EnableAutoCompleteEdit to create the shell
        /// autocomplete object.
        /// </summary>
        private const string CLSID_AutoComplete = "{00BB2763-6A77-11D0-A535-00C04FD7D062}";

        #endregion

        #region WMI Functions

        /// <summary>
        /// Builds the WMI class name from the enum member name. Example: a member named Processor
        /// yields "Win32_Processor". Values not defined in the enum give an empty string.
        /// </summary>
        public static string GetWMIDeviceUrl(WMIDevice device)
        {
            if (!Enum.IsDefined(typeof(WMIDevice), device))
                return string.Empty;
            return "Win32_" + Enum.GetName(typeof(WMIDevice), device);
        }

        /// <summary>
        /// Collects the properties of the first instance only, as name to typed value; the break
        /// after the first object stops the loop. Names are taken from the MOF text entries of the
        /// form "name = value;", cut at " = " with tabs removed, and each value is then read
        /// through the object's indexer. An undefined device gives an invalid query whose exception
        /// is swallowed, leaving the table empty.
        /// </summary>
        public static Hashtable GetWMIDeviceInfo(WMIDevice device)
        {
            var ret = new Hashtable();
            try
            {
                var moSearcher = new ManagementObjectSearcher(@"SELECT * FROM " + GetWMIDeviceUrl(device));
                foreach (ManagementObject mbo in moSearcher.Get())
                {
                    var lines = mbo.GetText(TextFormat.Mof).Split(new[] { '\n' });
                    if (lines.Length == 0)
                        break;
                    foreach (var line in lines)
                    {
                        var iResult = line;
                        var iPos = iResult.IndexOf(@" = ", StringComparison.Ordinal);
                        if (iPos < 1)
                            continue;
                        iResult = iResult.Substring(0, iPos).Replace("\t", string.Empty).Trim();
                        try
                        {
                            // Duplicate names, or names the indexer rejects, throw here and are
                            // skipped one at a time.
                            ret.Add(iResult, mbo[iResult]);
                        }
                        catch { } // intentionally left blank
                    }

                    break;
                }
            }
            catch { } // intentionally left blank

            return ret;
        }

        /// <summary>
        /// Returns key from the first instance. No instances, an unknown key or a failing query
        /// give null.
        /// </summary>
        public static Object GetWMIDeviceInfo(WMIDevice device, string key)
        {
            try
            {
                var searcher = new ManagementObjectSearcher(@"SELECT * FROM " + GetWMIDeviceUrl(device));
                foreach (ManagementObject result in searcher.Get())
                {
                    return result[key];
                }
            }
            catch { } // intentionally left blank

            return null;
        }

        #endregion
    }
}
