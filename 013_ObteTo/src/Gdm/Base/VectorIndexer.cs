/*
 * Static helpers that treat a RangeUri as an integer sequence from StartValue to EndValue in steps
 * of StepValue. They map an index to its position, list or count the members, extend a range
 * forward or backward by a number of points, classify start and end text, and merge a current
 * range with one picked from a list. Append and Prepend clone the range and pass the clone to
 * CalEndValue or CalStartValue, which may fill in a missing start or end on the range they
 * receive. GetIndexes and GetIndexesSize use the same counting rule. The class holds no state.
 */
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Class VectorIndexer.
    /// </summary>
    [ComVisible(false)]
    public class VectorIndexer
    {
        /// <summary>
        /// Gets the index of.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <param name="index">The index.</param>
        /// <returns>System.Int32.</returns>
        public static int GetIndexOf(RangeUri range, int index)
        {
            // With a start value, the offset from the start is divided by the step using integer
            // division. For example, start 2, step 3 and index 8 give (8 - 2) / 3 = 2.
            if (range.HasStartValue)
            {
                return (index - range.StartValue) / range.StepValue;
            }
            // Without a start value the step is ignored, and only the raw offset from StartValue
            // is returned.
            return index - range.StartValue;
        }

        /// <summary>
        /// Gets the indexes.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <returns>System.Int32[].</returns>
        public static int[] GetIndexes(RangeUri range)
        {
            var list = new List<int>();
            // A descending range yields an empty array, and a single-point range yields one
            // element.
            if (range.EndValue > range.StartValue)
            {
                var startValue = range.StartValue;
                var endValue = range.EndValue;
                var step = range.StepValue;
                // A step below 1 is raised to 1, so a zero or negative step cannot stall or
                // reverse the loop.
                if (step < 1)
                {
                    step = 1;
                }
                // The capacity is the exact count. For start 1, end 10 and step 4 it is (10 - 1) /
                // 4 + 1 = 3, and the loop then adds 1, 5 and 9.
                list = new List<int>((endValue - startValue) / step + 1);
                var i = startValue;
                // End is inclusive, but it is only reached when (end - start) is a multiple of
                // step.
                while (i <= endValue)
                {
                    list.Add(i);
                    i += step;
                }
            }
            else if (range.StartValue == range.EndValue)
            {
                list = new List<int>(1) { range.StartValue };
            }
            return list.ToArray();
        }

        /// <summary>
        /// Gets the periods.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <param name="startValue">The start value.</param>
        /// <param name="endValue">The end value.</param>
        /// <returns>System.Int32.</returns>
        public static int GetPeriods(RangeUri range, int startValue, int endValue)
        {
            // Counts the points of the range produced by range.Merge over the given bounds.
            return GetIndexesSize(range.Merge(startValue, endValue));
        }

        /// <summary>
        /// Gets the size of the indexes.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <returns>System.Int32.</returns>
        public static int GetIndexesSize(RangeUri range)
        {
            // Returns the length GetIndexes would produce without building the array: 0 when end
            // is before start and 1 when they are equal.
            if (range.EndValue <= range.StartValue)
            {
                if (range.StartValue != range.EndValue)
                {
                    return 0;
                }
                return 1;
            }
            var startValue = range.StartValue;
            var endValue = range.EndValue;
            var step = range.StepValue;
            if (step < 1)
            {
                step = 1;
            }
            // For start 1, end 10 and step 4 this gives 9 / 4 + 1 = 3.
            return ((endValue - startValue) / step) + 1;
        }

        /// <summary>
        /// Appends the specified range.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <param name="intervals">The intervals.</param>
        /// <returns>RangeUri.</returns>
        public static RangeUri Append(RangeUri range, int intervals)
        {
            var uri = range.Clone();
            // CalEndValue may assign StartValue and EndValue on the range it gets, so it is handed
            // the clone rather than the caller's range.
            uri.EndValue = CalEndValue(uri, intervals);
            return uri;
        }

        /// <summary>
        /// Prepends the specified range.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <param name="intervals">The intervals.</param>
        /// <returns>RangeUri.</returns>
        public static RangeUri Prepend(RangeUri range, int intervals)
        {
            var uri = range.Clone();
            // Same pattern as Append, but the clone's start is moved backwards.
            uri.StartValue = CalStartValue(uri, intervals);
            return uri;
        }

        /// <summary>
        /// Cals the end value diff.
        /// </summary>
        /// <param name="range">The base range.</param>
        /// <param name="intervals">The intervals.</param>
        /// <returns>System.Int32.</returns>
        public static int CalEndValueDiff(RangeUri range, int intervals)
        {
            // range.EndValue is read after CalEndValue runs, so it reflects any end the call
            // filled in. A result of 0, returned for zero intervals or a boundless range, also
            // gives 0 here when EndValue is not negative.
            if (CalEndValue(range, intervals) <= range.EndValue) return 0;
            return intervals;
        }

        /// <summary>
        /// Cals the start value diff.
        /// </summary>
        /// <param name="range">The base range.</param>
        /// <param name="intervals">The intervals.</param>
        /// <returns>System.Int32.</returns>
        public static int CalStartValueDiff(RangeUri range, int intervals)
        {
            // Returns the requested count only when the computed start actually lies before the
            // current start. When CalStartValue clamps at 1 and cannot go lower, the result is 0.
            if (CalStartValue(range, intervals) >= range.StartValue) return 0;
            return intervals;
        }

        /// <summary>
        /// Cals the end value.
        /// </summary>
        /// <param name="range">The base range.</param>
        /// <param name="intervals">The intervals.</param>
        /// <returns>System.Int32.</returns>
        public static int CalEndValue(RangeUri range, int intervals)
        {
            // An open-ended range is first anchored: a missing start takes the end or 1, and a
            // missing or reversed end collapses onto the start. That anchor counts as one of the
            // intervals.
            if (range.IsOpenEnded)
            {
                if (!range.HasStartValue)
                {
                    range.StartValue = range.HasEndValue ? range.EndValue : 1;
                }
                if (!range.HasEndValue || (range.EndValue < range.StartValue))
                {
                    range.EndValue = range.StartValue;
                    intervals -= 1;
                }
            }
            // Zero intervals, or a range with neither bound, returns 0 rather than the current
            // end.
            if (!range.HasStartValue && !range.HasEndValue || Math.Abs(intervals) < 1) return 0;
            // The sign is discarded, so -3 extends the end exactly as 3 does.
            intervals = Math.Abs(intervals);
            // When only one bound exists, it becomes both bounds and counts as the first point.
            // With StartValue 4, no end and 3 intervals, EndValue becomes 4, intervals drops to 2,
            // and the result is 6, so 4..6 holds three points.
            if (!range.HasEndValue)
            {
                range.EndValue = range.StartValue;
                intervals -= 1;
            }
            else if (!range.HasStartValue)
            {
                range.StartValue = range.EndValue;
                intervals -= 1;
            }
            // For a range 1..5 with 3 intervals, the result is 8.
            return range.EndValue + intervals;
        }

        /// <summary>
        /// Cals the start value.
        /// </summary>
        /// <param name="range">The base range.</param>
        /// <param name="intervals">The intervals.</param>
        /// <returns>System.Int32.</returns>
        public static int CalStartValue(RangeUri range, int intervals)
        {
            // Mirrors CalEndValue: zero intervals or no bounds give 0, the sign is ignored, and a
            // lone bound is used for both ends and counts as one point.
            if (!range.HasStartValue && !range.HasEndValue || Math.Abs(intervals) < 1)
            {
                return 0;
            }
            intervals = Math.Abs(intervals);
            if (!range.HasEndValue)
            {
                range.EndValue = range.StartValue;
                intervals -= 1;
            }
            else if (!range.HasStartValue)
            {
                range.StartValue = range.EndValue;
                intervals -= 1;
            }
            // The new start never goes below 1. With start 5 and 10 intervals, intervals is cut to
            // 4 and the result is 1. With 2 intervals the result is 3.
            if ((range.StartValue - intervals) < 1)
            {
                intervals = (range.StartValue - 1);
            }
            return range.StartValue - intervals;
        }

        /// <summary>
        /// Gets the range.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <returns>RangeMethod.</returns>
        public static RangeMethod GetRange(string start, string end)
        {
            // The relative test comes first, so a start of "T" paired with a blank end is
            // Relative, not OpenEnded.
            if (IsRelative(start) || IsRelative(end))
            {
                return RangeMethod.Relative;
            }
            // Only blank values and "default" (case-insensitive) count as open-ended here. Any
            // other pair is Custom.
            if (string.IsNullOrEmpty(Strings.Trim(start)) || string.IsNullOrEmpty(Strings.Trim(end))
                || string.Compare(start, "default", StringComparison.OrdinalIgnoreCase) == 0
                || string.Compare(end, "default", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return RangeMethod.OpenEnded;
            }
            return RangeMethod.Custom;
        }

        /// <summary>
        /// Determines whether [is open ended] [the specified value].
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if [is open ended] [the specified value]; otherwise, <c>false</c>.</returns>
        public static bool IsOpenEnded(string value)
        {
            value = Strings.Trim(value);
            // After trimming, a blank value, "min" or "max" (case-insensitive) counts as
            // open-ended. This test is separate from GetRange(string, string), which does not
            // treat "min" or "max" as open-ended.
            return string.IsNullOrEmpty(value) || string.Compare(value, "min", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(value, "max", StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Determines whether [is relative] [the specified value].
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if [is relative] [the specified value]; otherwise, <c>false</c>.</returns>
        public static bool IsRelative(string value)
        {
            // The prefix match is case-sensitive, so only uppercase T, S or L after trimming marks
            // a value as relative.
            return Strings.Trim(value).StartsWith("T", StringComparison.Ordinal)
                   || Strings.Trim(value).StartsWith("S", StringComparison.Ordinal)
                   || Strings.Trim(value).StartsWith("L", StringComparison.Ordinal);
        }

        /// <summary>
        /// Gets the range.
        /// </summary>
        /// <param name="rangeList">The range list.</param>
        /// <param name="rescale">The rescale.</param>
        /// <returns>System.String.</returns>
        public static string GetRange(IEnumerable<string> rangeList, RescaleMethod rescale)
        {
            return GetRange(rangeList, null, rescale);
        }

        /// <summary>
        /// Gets the range.
        /// </summary>
        /// <param name="rangeList">The range list.</param>
        /// <param name="range">The range.</param>
        /// <param name="rescale">The rescale.</param>
        /// <returns>System.String.</returns>
        public static string GetRange(IEnumerable<string> rangeList, string range, RescaleMethod rescale)
        {
            // An invalid or missing range falls back to RangeUri.GetDefault(). List entries that
            // are not valid range URIs are dropped.
            var currRange = new RangeUri(!RangeUri.IsRangeUri(range) ? RangeUri.GetDefault() : range);
            var rangeUris = rangeList.Where(RangeUri.IsRangeUri).ToArray();
            RangeUri toRange = null;
            switch (rescale)
            {
                // First and Last need at least one valid entry, because Enumerable.First and Last
                // throw on an empty array.
                case RescaleMethod.First:
                    toRange = new RangeUri(rangeUris.First());
                    break;

                case RescaleMethod.Last:
                    toRange = new RangeUri(rangeUris.Last());
                    break;

                // Keeps the entry with the lowest start among entries that have one. The first
                // entry seeds the choice even if it has no start.
                case RescaleMethod.Min:
                    foreach (var rX in rangeUris.Select(rx => new RangeUri(rx)))
                    {
                        if (toRange == null)
                        {
                            toRange = rX;
                            continue;
                        }
                        if (rX.HasStartValue && (rX.StartValue < toRange.StartValue))
                        {
                            toRange = rX;
                        }
                    }
                    break;

                // Keeps the entry with the highest end among entries that have one, seeded the
                // same way as Min.
                case RescaleMethod.Max:
                    foreach (var rX in rangeUris.Select(rx => new RangeUri(rx)))
                    {
                        if (toRange == null)
                        {
                            toRange = rX;
                            continue;
                        }
                        if (rX.HasEndValue && (rX.EndValue > toRange.EndValue))
                        {
                            toRange = rX;
                        }
                    }
                    break;

                case RescaleMethod.MinMax:
                    {
                        // minValue starts at int.MaxValue and maxValue at 0. With no valid
                        // entries, toRange is still built, from int.MaxValue and 0.
                        var minValue = int.MaxValue;
                        var maxValue = 0;
                        foreach (var rX in rangeUris.Select(rx => new RangeUri(rx)))
                        {
                            if (toRange == null)
                            {
                                toRange = rX;
                            }
                            if (rX.HasStartValue && (rX.StartValue < minValue))
                            {
                                minValue = rX.StartValue;
                            }
                            if (rX.HasEndValue && (rX.EndValue > maxValue))
                            {
                                maxValue = rX.EndValue;
                            }
                        }
                        // The result combines the lowest start and highest end across all entries.
                        // For example, 3..8 and 1..6 give 1..8.
                        toRange = new RangeUri(minValue, maxValue);
                        break;
                    }
            }
            // For rescale values not handled above, toRange stays null and the current range is
            // returned unchanged.
            if (toRange != null)
            {
                // The current start is kept if it is set or written as "min"; otherwise toRange's
                // start is used. The end works the same way with "max". For example, a current
                // start of 3 with no end, merged with 1..12, gives 3..12.
                currRange = new RangeUri(currRange.HasStartValue || 
                                          string.Compare(currRange.Start, "min", StringComparison.OrdinalIgnoreCase) == 0 
                                          ? currRange.StartValue : toRange.StartValue, 
                                         currRange.HasEndValue || 
                                         string.Compare(currRange.End, "max", StringComparison.OrdinalIgnoreCase) == 0  
                                         ? currRange.EndValue : toRange.EndValue);
            }
            return currRange.GetOriginalUri();
        }
    }
}
