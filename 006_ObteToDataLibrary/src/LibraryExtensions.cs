using System;
using System.Collections.Generic;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary
{
    /// <summary>
    /// Extension forms of the Base and Core helpers that the data classes call on their own
    /// values (serialization, array fill and overlay, tenor sorting, uri fragments, dates). Each
    /// one hands over to the static helper of the same name. Internal, so they never clash with
    /// extensions other assemblies declare.
    /// </summary>
    internal static class LibraryExtensions
    {
        #region serialization

        public static string ConvertToXml<T>(this T value) => BaseGlobals.ConvertToXml(value);

        public static string ConvertToJson<T>(this T value) => BaseGlobals.ConvertToJson(value);

        public static T ConvertFromXml<T>(this string xml) => BaseGlobals.ConvertFromXml<T>(xml);

        public static T ConvertFromJson<T>(this string json) => BaseGlobals.ConvertFromJson<T>(json);

        #endregion

        #region arrays

        public static void Fill(this double[] values, FillMethod method) => RescalerBase.Fill(values, method);

        public static void Fill(this double[] values, double value, int startIndex = 0, int endIndex = -1) => RescalerBase.Fill(values, value, startIndex, endIndex);

        public static void Fill(this string[] values, string value, int startIndex = 0, int endIndex = -1) => RescalerBase.Fill(values, value, startIndex, endIndex);

        public static void Fill(this DateTime[] values, DateTime value, int startIndex = 0, int endIndex = -1) => RescalerBase.Fill(values, value, startIndex, endIndex);

        public static void Fill(this bool[] values, bool value, int startIndex = 0, int endIndex = -1) => RescalerBase.Fill(values, value, startIndex, endIndex);

        public static void Overlay(this double[] source, double[] destination, int length) => RescalerBase.Overlay(source, destination, length);

        public static void Overlay(this double[] source, int sourceIndex, double[] destination, int destinationIndex, int length) => RescalerBase.Overlay(source, sourceIndex, destination, destinationIndex, length);

        public static void Overlay(this string[] source, string[] destination, int length) => RescalerBase.Overlay(source, destination, length);

        public static void Overlay(this string[] source, int sourceIndex, string[] destination, int destinationIndex, int length) => RescalerBase.Overlay(source, sourceIndex, destination, destinationIndex, length);

        public static void Overlay(this DateTime[] source, DateTime[] destination, int length) => RescalerBase.Overlay(source, destination, length);

        public static void Overlay(this DateTime[] source, int sourceIndex, DateTime[] destination, int destinationIndex, int length) => RescalerBase.Overlay(source, sourceIndex, destination, destinationIndex, length);

        public static void Overlay(this bool[] source, bool[] destination, int length) => RescalerBase.Overlay(source, destination, length);

        public static void Overlay(this bool[] source, int sourceIndex, bool[] destination, int destinationIndex, int length) => RescalerBase.Overlay(source, sourceIndex, destination, destinationIndex, length);

        public static void AddRange<T>(this HashSet<T> set, IEnumerable<T> values)
        {
            foreach (var value in values) set.Add(value);
        }

        /// <summary>
        /// The position of the first value equal to <paramref name="value"/>, or -1.
        /// </summary>
        public static int IndexOf(this IEnumerable<string> values, string value, bool ignoreCase)
        {
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            var index = 0;
            foreach (var item in values)
            {
                if (string.Equals(item, value, comparison)) return index;
                index++;
            }
            return -1;
        }

        /// <summary>
        /// A number stored in a double (an enum value, a count) back as an integer.
        /// </summary>
        public static int ToInteger(this double value) => Convert.ToInt32(value);

        #endregion

        #region tenors and uris

        public static string[] SortTenors(this IEnumerable<string> tenors, IEnumerable<DateTime> indexes, TenorSortOrder sortOrder) => BaseGlobals.SortTenors(tenors, indexes, sortOrder);

        public static int GetTenorIndex(this string[] tenors, string tenor) => BaseGlobals.GetTenorIndex(tenors, tenor);

        public static bool IsUri(this string uri) => UriBase.IsUri(uri);

        /// <summary>
        /// The first path fragment of the uri (the owner part), or null when it has none.
        /// </summary>
        public static string GetFragment(this string uri) => UriBase.GetFragment(uri, 0);

        #endregion

        #region dates

        public static DateTime GetLocalDateTime(this DateTime value) => CoreGlobals.GetLocalDateTime(value);

        /// <summary>
        /// Dates read back from XML or JSON come as UTC or with no kind; each one is given the
        /// local kind the series store (UTC is converted, MinValue and MaxValue stay as they are).
        /// </summary>
        public static DateTime[] ToDeserializableTime(this DateTime[] values)
        {
            var result = new DateTime[values.Length];
            for (var i = 0; i < values.Length; i++)
                result[i] = CoreGlobals.GetLocalDateTime(values[i]);
            return result;
        }

        /// <summary>
        /// True when the date carries a time of day.
        /// </summary>
        public static bool IsIntraday(this DateTime value) => value.TimeOfDay != TimeSpan.Zero;

        #endregion
    }
}
