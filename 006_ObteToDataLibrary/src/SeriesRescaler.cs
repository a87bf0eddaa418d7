/*
 * Holds the editing, windowing and resampling helpers for time-indexed series: dense numeric,
 * string, date and boolean series, and their sparse counterparts. A dense series keeps a Data
 * array whose positions follow the periods of its RangeUri. Every append, prepend, merge or
 * out-of-range point write therefore builds a new array and then stores a range URI whose index
 * count matches it. Rescale converts a dense series to another frequency, either by combining runs
 * of source values with ScaleUp or by spreading each source value with ScaleDown. GetValues and
 * GetSeries cut a date window out of a series and pad positions outside the data with a fill value
 * for each type. Sparse series carry their own Indexes array beside Data, and their helpers grow
 * both arrays together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary
{
    /// <summary>
    /// Every member is static and works on the series passed in, either changing it in place or
    /// returning a new series. ScaleUp, ScaleDown and Fill are not declared in this class body and
    /// are called as inherited through RescalerBase.
    /// </summary>
    internal class SeriesRescaler : RescalerBase
    {
        /// <summary>
        /// Appends the range to the given series
        /// <para>The same again if the series values got extended the range of it, will be extended by this append methos</para>
        /// </summary>
        public static void AppendRange(NumericSeries series, double[] values)
        {
            // A null or empty input returns at once, so the series and its range stay untouched
            // and an empty batch has no side effects.
            if (values == null || values.Length == 0)
                return;

            // The new range is built from the stored URI string, not from series.Range, and is
            // extended by one period for each appended value. Its index count sizes the new
            // buffer.
            var range = new RangeUri(series.RangeUri).Append(values.Length);
            var indexValues = new double[range.GetIndexesSize()];

            // Existing values keep positions 0 to Size-1 and the new values follow from Size. With
            // Size 4 and three values, and an extended range that reports seven indexes, positions
            // 0-3 hold the old values and 4-6 the new ones.
            Array.Copy(series.Data, indexValues, series.Size);
            Array.Copy(values, 0, indexValues, series.Size, values.Length);
            // Data and RangeUri are replaced one after the other, so the array length and the
            // range agree once the method returns.
            series.Data = indexValues;
            series.RangeUri = range.GetUri();
        }
        /// <summary>
        /// Front-side mirror of AppendRange for numeric series: the new values take positions 0 to
        /// n-1, and the existing data moves right by n.
        /// </summary>
        public static void PrependRange(NumericSeries series, double[] values)
        {
            if (values == null || values.Length == 0)
                return;

            // Prepend moves the start of the range back by values.Length periods, and the larger
            // index count sizes the buffer.
            var range = new RangeUri(series.RangeUri).Prepend(values.Length);
            var indexValues = new double[range.GetIndexesSize()];
            
            Array.Copy(values, indexValues, values.Length);
            // Old data is copied after the prepended block, so an old position p becomes p +
            // values.Length. With three prepended values, old position 0 becomes 3.
            Array.Copy(series.Data, 0, indexValues, values.Length, series.Size);
            series.Data = indexValues;
            series.RangeUri = range.GetUri();
            // The revertible indexes are shifted by the same count as the data. Appending leaves
            // existing positions where they were and makes no such call.
            series.ShiftRevertibleIndexes(values.Length);
        }

        /// <summary>
        /// Resamples a dense numeric series to the frequency of toRange and returns a new series,
        /// leaving the input unchanged. It returns null when both frequency methods are equal or
        /// when toRange has ScaleMethod.Default, so callers must handle a null result.
        /// </summary>
        public static NumericSeries Rescale(NumericSeries series, RangeUri toRange, RescalingOption options)
        {
            // The source range is cloned, so every range query below runs on a copy and not on the
            // series' own Range object.
            var fromRange = series.Range.Clone();
            if (fromRange.FrequencyMethod == toRange.FrequencyMethod || toRange.ScaleMethod == ScaleMethod.Default)
                return null;

            var fromIndexes = fromRange.GetSeriesIndexes();
            var fromValues = series.Data;

            // Target indexes are generated only over the source's own start and end dates. The
            // result therefore covers the same span at the new frequency.
            var toIndexes = toRange.GetSeriesIndexes(fromRange.FromDate, fromRange.ToDate);
            var toValues = new double[toIndexes.Length];
            var scaleMethod = toRange.ScaleMethod;
            
            // frindx is a cursor. When combining it points into the source values; when spreading
            // it points into the target values.
            var frindx = 0;
            // More source points than target points means each target value is built from a run of
            // source values. Otherwise each source value is spread over one or more target slots.
            if(fromIndexes.Length > toIndexes.Length)
            {
                // Each pass fills target i-1 from the source values between target dates i-1 and
                // i. The last target has no following date to bound its run, so it is handled
                // after the loop.
                for (int i = 1; i < toValues.Length; i++)
                {
                    // Example: if GetPeriods reports 7 source periods between two consecutive
                    // target dates, seven source values starting at frindx are copied and combined
                    // by ScaleUp into one target value. frindx then advances by 7.
                    var splitSize = fromRange.GetPeriods(toIndexes[i - 1], toIndexes[i]);
                    var splitValues = new double[splitSize];
                    Array.Copy(fromValues, frindx, splitValues, 0, splitSize);
                    frindx += splitSize;

                    toValues[i - 1] = ScaleUp(scaleMethod, splitValues, options);
                }

                // The final run spans from the last target date to the last source date, counted
                // with the +1, and is then clipped to the source values left. Example: Size 30,
                // frindx 28 and GetPeriods 4 give 5, which is clipped to 2.
                var lastSpltSize = fromRange.GetPeriods(toIndexes[toIndexes.Length - 1], fromIndexes[fromIndexes.Length - 1]) + 1;
                if (lastSpltSize > series.Size - frindx)
                    lastSpltSize = series.Size - frindx;
                
                var lstSplitValues = new double[lastSpltSize];
                Array.Copy(fromValues, frindx, lstSplitValues, 0, lastSpltSize);
                toValues[toValues.Length - 1] = ScaleUp(scaleMethod, lstSplitValues, options);
            }
            else
            {
                // When spreading, each source value except the last fills toSize target slots.
                // toSize is the number of target periods between that value's date and the next
                // source date.
                for (int i = 1; i < fromIndexes.Length; i++)
                {
                    var toSize = toRange.GetPeriods(fromIndexes[i - 1], fromIndexes[i]);
                    // ScaleDown returns an array whose first toSize entries are copied into the
                    // target at frindx. The cursor then moves past them, so consecutive source
                    // values fill adjacent blocks.
                    Array.Copy(ScaleDown(scaleMethod, fromValues[i - 1], toSize, options), 0, toValues, frindx, toSize);
                    frindx += toSize;
                }

                // The last source value covers the target periods from its own date to the final
                // target date. One more slot is added when those two dates differ, so the last
                // target slot is also written. Example: GetPeriods 6 with different dates writes
                // seven slots.
                var lastSize = toRange.GetPeriods(fromIndexes[fromIndexes.Length - 1], toIndexes[toIndexes.Length - 1]);
                if (toIndexes[toIndexes.Length - 1] != fromIndexes[fromIndexes.Length - 1])
                    lastSize++;
                Array.Copy(ScaleDown(scaleMethod, fromValues[fromValues.Length - 1], lastSize, options), 0, toValues, frindx, lastSize);
            }

            // The result range is toRange merged with the source start and end dates, the same
            // span used to size toValues.
            var result = new NumericSeries(toRange.Merge(fromRange.FromDate, fromRange.ToDate), toValues);

            // Properties are cloned rather than shared, so later edits to the result's properties
            // do not reach the source series.
            if (series.Properties != null)
                result.Properties = series.Properties.Clone();
             
            return result;
        }

        /// <summary>
        /// Builds a new series for the window from fromDate to toDate. The values come from
        /// GetValues and the range from series.Range.Merge with the same two dates, so both
        /// describe one window.
        /// </summary>
        public static NumericSeries GetSeries(NumericSeries series, DateTime fromDate, DateTime toDate, RescalingOption options)
        {
            var values = SeriesRescaler.GetValues(series, fromDate, toDate, options);
            var result = new NumericSeries(series.Range.Merge(fromDate, toDate), values);
            if (series.Properties != null)
                result.Properties = series.Properties.Clone();

            return result;
        }
        /// <summary>
        /// Returns a new array for the window. If either date is missing, the whole Data array is
        /// cloned instead. Neither path returns the series' own buffer.
        /// </summary>
        public static double[] GetValues(NumericSeries series, DateTime fromDate, DateTime toDate, RescalingOption options)
        {
            var values = new double[0];

            if (!fromDate.IsMissing() && !toDate.IsMissing())
            {
                var seriesRange = series.Range;
                // filterRange is the series range reshaped to the requested dates. Its index count
                // fixes the output length, even where the window runs past the stored data on
                // either side.
                var filterRange = series.Range.Merge(fromDate, toDate);
                var data = series.Data;

                // A window with no indexes returns the empty array created above.
                if (filterRange.GetIndexesSize() < 1)
                    return values;

                values = new double[filterRange.GetIndexesSize()];
                // diff maps output position 0 onto a data position. It is negative when the window
                // starts before the series, positive when it starts after, and zero when both
                // start on the same date.
                var diff = 0;

                // The ±1 treats the count between the two start dates as including both ends.
                // Example: if that count is 3, a window starting earlier gives diff -2, producing
                // two leading NaN values; a window starting later gives diff 2, skipping the first
                // two stored values.
                if (filterRange.FromDate < seriesRange.FromDate)
                    diff = 1 - filterRange.GetIndexesSize(filterRange.FromDate, seriesRange.FromDate);
                else if (filterRange.FromDate > seriesRange.FromDate)
                    diff = filterRange.GetIndexesSize(seriesRange.FromDate, filterRange.FromDate) - 1;

                var dataLen = data.Length;
                var vindx = 0;
                // i walks data positions from diff to diff+Length-1 while vindx walks outputs from
                // 0 to Length-1. Any position below 0 or at or past the data length becomes NaN,
                // so windows wider than the data are padded on both sides.
                for (int i = diff; i < values.Length + diff; i++)
                {

                    if (i >= 0 && i < dataLen)
                        values[vindx] = data[i];
                    else
                        values[vindx] = Double.NaN;

                    vindx++;
                }
            }
            else
                values = (double[])series.Data.Clone();




            return values;
        }
        /// <summary>
        /// Fits a raw value array to a range: it truncates when the array is longer and pads with
        /// NaN when it is shorter. An open-ended range is first extended through SetUri, which
        /// changes the caller's rangeUri object, so callers see the updated range after the call.
        /// </summary>
        public static double[] GetValues(RangeUri rangeUri, double[] values)
        {
            var result = new double[0];
            if(values != null && values.Length > 0)
            {
                if(!rangeUri.IsOpenEnded)
                {
                    var rangueSize = rangeUri.GetIndexesSize();

                    // Equal length returns the caller's array itself, not a copy. The other two
                    // branches return new arrays.
                    if (values.Length == rangueSize)
                        result = values;
                    else if (values.Length > rangueSize)
                    {
                        // Values past the range's index count are dropped. With a range of 3 and 5
                        // values, only the first three are kept.
                        result = new double[rangueSize];
                        Array.Copy(values, result, result.Length);
                    }
                    else if (values.Length < rangueSize)
                    {
                        result = new double[rangueSize];
                        Array.Copy(values, result, values.Length);
                        // Positions from values.Length onward are set to NaN. Example: a range of
                        // 5 with 3 values gives v0, v1, v2, NaN, NaN.
                        Fill(result, Double.NaN, values.Length);
                    }
                }
                else
                {
                    // Without a start date the range is reset to RangeUri.GetDefault(), and the
                    // empty result is returned with the values discarded.
                    if(rangeUri.HasFromDate)
                    {
                        // With a start date, the range is extended by one period per value and
                        // written back into rangeUri. The recursive call then sizes the result
                        // against that extended range.
                        var append = rangeUri.Append(values.Length);
                        rangeUri.SetUri(append.GetUri());
                        result = GetValues(rangeUri, values);
                    }
                    else
                        rangeUri.SetUri(RangeUri.GetDefault());
                }
            }
            else
            {
                // With no values, a closed range gets an all-NaN array of its size, while an
                // open-ended range gets the empty array.
                if(!rangeUri.IsOpenEnded)
                {
                    result = new double[rangeUri.GetIndexesSize()];
                    Fill(result, Double.NaN);
                }
            }

            return result;
        }
        /// <summary>
        /// Writes one value at a date and grows the series at either end when the date falls
        /// outside the stored positions.
        /// </summary>
        public static void SetValue(NumericSeries series,DateTime index,double value)
        {
            // IndexOf returning Int32.MinValue leaves the series unchanged and returns without
            // writing.
            var sindex = series.IndexOf(index);
            if (sindex.Equals(Int32.MinValue))
                return;

            // Past the end, the gap is padded with NaN and the value goes last. Example: Size 5
            // and sindex 7 build NaN, NaN, value, which AppendRange places at positions 5 to 7.
            if (sindex >= series.Size)
            {
                var vals = new double[sindex - series.Size + 1];
                for (int i = 0; i < vals.Length; i++)
                    vals[i] = Double.NaN;
                vals[vals.Length - 1] = value;
                AppendRange(series, vals);
            }
            else if(sindex < 0)
            {
                // Before the start, a negative index -k prepends k entries with the value first,
                // so it lands at new position 0 and the rest are NaN. Example: -2 prepends value,
                // NaN and shifts old data right by two.
                var vals = new double[Math.Abs(sindex)];
                for (int i = 0; i < vals.Length; i++)
                    vals[i] = Double.NaN;
                vals[0] = value;
                PrependRange(series, vals);
            }
            else
                series[sindex] = value;

        }
        /// <summary>
        /// Writes a block of values for range into a dense numeric series. The two frequency
        /// strings must match, compared case-insensitively, or the call does nothing.
        /// </summary>
        public static void Merge(NumericSeries series, RangeUri range, double[] values)
        {
            if (String.Compare(series.Range.Frequency, range.Frequency, StringComparison.OrdinalIgnoreCase) != 0)
                return;

            // Date-based placement is used only when both ranges have indexes. Otherwise the
            // values replace the data only when the lengths are equal, and are ignored when they
            // differ.
            if(series.Range.HasIndexes && range.HasIndexes)
            {
                // Identical start and end dates skip the range arithmetic and take the plain
                // same-length overwrite below.
                if( series.Range.FromDate != range.FromDate ||
                    series.Range.ToDate != range.ToDate)
                {
                    // mergedRange spans both ranges and gives each block its position through
                    // GetIndexOf.
                    var mergedRange = series.Range.Merge(range, RangeMergeOption.Combine);

                    // When the incoming range lies inside the series range, the values are written
                    // into the existing array at their offset. The array length and the range URI
                    // stay as they were.
                    if(series.Range.ContainsRange(range))
                    {
                        Array.Copy(values, 0, series.Data, mergedRange.GetIndexOf(range.FromDate), values.Length);
                    }
                    else
                    {
                        // Otherwise a new buffer covering both ranges is filled with NaN first, so
                        // periods covered by neither block read as NaN.
                        var indexvalues = new double[mergedRange.GetIndexesSize()];
                        Fill(indexvalues, Double.NaN);

                        Array.Copy(series.Data, 0, indexvalues, mergedRange.GetIndexOf(series.Range.FromDate), series.Size);
                        // The incoming block is copied after the existing data, so where the two
                        // overlap the incoming values win.
                        Array.Copy(values, 0, indexvalues, mergedRange.GetIndexOf(range.FromDate), values.Length);

                        // The buffer and the merged range URI are stored together so the data
                        // length matches the new range.
                        series.Data = indexvalues;
                        series.RangeUri = mergedRange.GetUri();
                    }

                }
                else
                {
                    if (series.Size == values.Length)
                        Array.Copy(values, series.Data, values.Length);
                }
            }
            else
            {
                if (series.Size == values.Length)
                    Array.Copy(values, series.Data, values.Length);
            }

        }
        /// <summary>
        /// Merges dated numeric values into a sparse series. The result's dates are the union of
        /// both date sets, sorted ascending, and its values are placed by date.
        /// </summary>
        public static void Merge(SparseNumericSeries series, RangeUri range, DateTime[] indexes, double[] values)
        {
            // The HashSet drops duplicate dates, so a date present in both inputs appears only
            // once in the result.
            var ixset = new HashSet<DateTime>(series.Indexes);
            foreach (var item in indexes)
                ixset.Add(item);

            var ixlist = new List<DateTime>(ixset);
            ixlist.Sort();

            var dateIndexes = ixlist.ToArray();
            var dataValues = new double[dateIndexes.Length];

            // The value array is set to NaN before the two placement loops write into it.
            Fill(dataValues, Double.NaN);

            for (int i = 0; i < series.Indexes.Length; i++)
            {
                // BinarySearch is valid because dateIndexes was sorted; a non-negative result is
                // the slot for that date.
                var ix = Array.BinarySearch(dateIndexes, series.Indexes[i]);
                if (ix > -1)
                    dataValues[ix] = series.Data[i];
            }

            // Incoming values are written second, so they overwrite stored values at the same
            // date. Within indexes, a repeated date keeps the value that comes last.
            for (int i = 0; i < indexes.Length; i++)
            {
                var ix = Array.BinarySearch(dateIndexes, indexes[i]);
                if (ix > -1)
                    dataValues[ix] = values[i];
            }

            series.Indexes = dateIndexes;
            series.Data = dataValues;
            // The range is rebuilt from the incoming range's frequency and scale, with the first
            // and last merged dates as its bounds.
            series.RangeUri = new RangeUri(range.Frequency, range.Scale, dateIndexes[0], dateIndexes[dateIndexes.Length - 1]).GetUri();
        }



        /// <summary>
        /// Appends the range to the given series
        /// <para>The same again if the series values got extended the range of it, will be extended by this append methos</para>
        /// </summary>
        public static void AppendRange(StringSeries series, string[] values)
        {
            // Same steps as the numeric AppendRange, but with a string buffer. A null or empty
            // input leaves the series unchanged.
            if (values == null || values.Length == 0)
                return;

            // The range is extended by one period per appended string, and its index count sizes
            // the new buffer.
            var range = new RangeUri(series.RangeUri).Append(values.Length);
            var indexValues = new string[range.GetIndexesSize()];

            Array.Copy(series.Data, indexValues, series.Size);
            Array.Copy(values, 0, indexValues, series.Size, values.Length);
            series.Data = indexValues;
            series.RangeUri = range.GetUri();
        }
        /// <summary>
        /// Front insertion for strings: new values take positions 0 to n-1 and existing strings
        /// move right by n.
        /// </summary>
        public static void PrependRange(StringSeries series, string[] values)
        {
            if (values == null || values.Length == 0)
                return;

            var range = new RangeUri(series.RangeUri).Prepend(values.Length);
            var indexValues = new string[range.GetIndexesSize()];

            // The prepended block is copied first and the old data follows it, so old position p
            // becomes p + values.Length.
            Array.Copy(values, indexValues, values.Length);
            Array.Copy(series.Data, 0, indexValues, values.Length, series.Size);
            series.Data = indexValues;
            series.RangeUri = range.GetUri();
            // Revertible indexes move by the inserted count, as in the numeric PrependRange.
            series.ShiftRevertibleIndexes(values.Length);
        }

        /// <summary>
        /// String counterpart of the numeric Rescale. It uses the same run and spread arithmetic
        /// with ScaleUp and ScaleDown on string arrays, and returns null under the same two
        /// conditions.
        /// </summary>
        public static StringSeries Rescale(StringSeries series, RangeUri toRange, RescalingOption options)
        {
            var fromRange = series.Range.Clone();
            if (fromRange.FrequencyMethod == toRange.FrequencyMethod || toRange.ScaleMethod == ScaleMethod.Default)
                return null;

            // Source dates cover the whole source range, while target dates are generated only
            // between its start and end.
            var fromIndexes = fromRange.GetSeriesIndexes();
            var fromValues = series.Data;

            var toIndexes = toRange.GetSeriesIndexes(fromRange.FromDate, fromRange.ToDate);
            var toValues = new string[toIndexes.Length];
            var scaleMethod = toRange.ScaleMethod;

            var frindx = 0;
            // Combining is chosen when there are more source dates than target dates; otherwise
            // each string is spread over target slots.
            if (fromIndexes.Length > toIndexes.Length)
            {
                for (int i = 1; i < toValues.Length; i++)
                {
                    var splitSize = fromRange.GetPeriods(toIndexes[i - 1], toIndexes[i]);
                    var splitValues = new string[splitSize];
                    Array.Copy(fromValues, frindx, splitValues, 0, splitSize);
                    frindx += splitSize;

                    toValues[i - 1] = ScaleUp(scaleMethod, splitValues, options);
                }

                // The final run counts from the last target date to the last source date
                // inclusive, then is clipped to the strings that remain after the loop.
                var lastSpltSize = fromRange.GetPeriods(toIndexes[toIndexes.Length - 1], fromIndexes[fromIndexes.Length - 1]) + 1;
                if (lastSpltSize > series.Size - frindx)
                    lastSpltSize = series.Size - frindx;

                var lstSplitValues = new string[lastSpltSize];
                Array.Copy(fromValues, frindx, lstSplitValues, 0, lastSpltSize);
                toValues[toValues.Length - 1] = ScaleUp(scaleMethod, lstSplitValues, options);
            }
            else
            {
                for (int i = 1; i < fromIndexes.Length; i++)
                {
                    var toSize = toRange.GetPeriods(fromIndexes[i - 1], fromIndexes[i]);
                    Array.Copy(ScaleDown(scaleMethod, fromValues[i - 1], toSize, options), 0, toValues, frindx, toSize);
                    frindx += toSize;
                }

                // The last source string covers the remaining target periods, plus one slot when
                // its date differs from the final target date.
                var lastSize = toRange.GetPeriods(fromIndexes[fromIndexes.Length - 1], toIndexes[toIndexes.Length - 1]);
                if (toIndexes[toIndexes.Length - 1] != fromIndexes[fromIndexes.Length - 1])
                    lastSize++;
                Array.Copy(ScaleDown(scaleMethod, fromValues[fromValues.Length - 1], lastSize, options), 0, toValues, frindx, lastSize);
            }

            // The result uses toRange merged with the source span, and the properties are cloned
            // below.
            var result = new StringSeries(toRange.Merge(fromRange.FromDate, fromRange.ToDate), toValues);

            if (series.Properties != null)
                result.Properties = series.Properties.Clone();

            return result;
        }

        /// <summary>
        /// Window extraction for string series. Values and range come from the same two dates, and
        /// properties are cloned into the result.
        /// </summary>
        public static StringSeries GetSeries(StringSeries series, DateTime fromDate, DateTime toDate, RescalingOption options)
        {
            var values = SeriesRescaler.GetValues(series, fromDate, toDate, options);
            var result = new StringSeries(series.Range.Merge(fromDate, toDate), values);
            if (series.Properties != null)
                result.Properties = series.Properties.Clone();

            return result;
        }
        /// <summary>
        /// Window extraction as in the numeric version, except that positions outside the stored
        /// data become null.
        /// </summary>
        public static string[] GetValues(StringSeries series, DateTime fromDate, DateTime toDate, RescalingOption options)
        {
            var values = new string[0];

            if (!fromDate.IsMissing() && !toDate.IsMissing())
            {
                var seriesRange = series.Range;
                var filterRange = series.Range.Merge(fromDate, toDate);
                var data = series.Data;

                // A window with no indexes returns an empty string array.
                if (filterRange.GetIndexesSize() < 1)
                    return values;

                values = new string[filterRange.GetIndexesSize()];
                var diff = 0;

                // diff is computed as in the numeric version: negative when the window starts
                // earlier, positive when it starts later.
                if (filterRange.FromDate < seriesRange.FromDate)
                    diff = 1 - filterRange.GetIndexesSize(filterRange.FromDate, seriesRange.FromDate);
                else if (filterRange.FromDate > seriesRange.FromDate)
                    diff = filterRange.GetIndexesSize(seriesRange.FromDate, filterRange.FromDate) - 1;

                var dataLen = data.Length;
                var vindx = 0;
                for (int i = diff; i < values.Length + diff; i++)
                {

                    // Missing positions are null in this overload, while the range-fitting
                    // overload below pads with String.Empty.
                    if (i >= 0 && i < dataLen)
                        values[vindx] = data[i];
                    else
                        values[vindx] = null;

                    vindx++;
                }
            }
            else
                values = (string[])series.Data.Clone();




            return values;
        }
        /// <summary>
        /// Fits a string array to a range. Longer input is truncated, shorter input is padded with
        /// String.Empty, and an empty input on a closed range yields an array of empty strings.
        /// </summary>
        public static string[] GetValues(RangeUri rangeUri, string[] values)
        {
            var result = new string[0];
            if (values != null && values.Length > 0)
            {
                if (!rangeUri.IsOpenEnded)
                {
                    var rangueSize = rangeUri.GetIndexesSize();

                    // Equal length returns the caller's array without copying.
                    if (values.Length == rangueSize)
                        result = values;
                    else if (values.Length > rangueSize)
                    {
                        result = new string[rangueSize];
                        Array.Copy(values, result, result.Length);
                    }
                    else if (values.Length < rangueSize)
                    {
                        result = new string[rangueSize];
                        Array.Copy(values, result, values.Length);
                        // Padding starts at values.Length. A range of 4 with 1 string gives that
                        // string followed by three empty strings.
                        Fill(result, String.Empty, values.Length);
                    }
                }
                else
                {
                    // An open-ended range with a start date is extended in place and the method
                    // recurses. Without a start date it is reset to the default and the result
                    // stays empty.
                    if (rangeUri.HasFromDate)
                    {
                        var append = rangeUri.Append(values.Length);
                        rangeUri.SetUri(append.GetUri());
                        result = GetValues(rangeUri, values);
                    }
                    else
                        rangeUri.SetUri(RangeUri.GetDefault());
                }
            }
            else
            {
                // Empty input on an open-ended range returns the empty array and leaves the range
                // unchanged.
                if (!rangeUri.IsOpenEnded)
                {
                    result = new string[rangeUri.GetIndexesSize()];
                    Fill(result, String.Empty);
                }
            }

            return result;
        }
        /// <summary>
        /// Writes one string at a date, growing the series with null padding when the date lies
        /// outside it.
        /// </summary>
        public static void SetValue(StringSeries series, DateTime index, string value)
        {
            var sindex = series.IndexOf(index);
            // The Int32.MinValue result from IndexOf leaves the series unchanged.
            if (sindex.Equals(Int32.MinValue))
                return;

            if (sindex >= series.Size)
            {
                // Past the end, null entries fill the gap and the value goes last. Example: Size 2
                // and sindex 4 append null, null, value.
                var vals = new string[sindex - series.Size + 1];
                for (int i = 0; i < vals.Length; i++)
                    vals[i] = null;
                vals[vals.Length - 1] = value;
                AppendRange(series, vals);
            }
            else if (sindex < 0)
            {
                // Before the start, a negative index -k prepends k entries with the value at
                // position 0 and nulls after it.
                var vals = new string[Math.Abs(sindex)];
                for (int i = 0; i < vals.Length; i++)
                    vals[i] = null;
                vals[0] = value;
                PrependRange(series, vals);
            }
            else
                series[sindex] = value;

        }
        /// <summary>
        /// Merges a string block into a dense string series under the same frequency and range
        /// rules as the numeric Merge.
        /// </summary>
        public static void Merge(StringSeries series, RangeUri range, string[] values)
        {
            // Frequencies are compared ordinal and case-insensitively, so the same name in
            // different letter case still matches.
            if (String.Compare(series.Range.Frequency, range.Frequency, StringComparison.OrdinalIgnoreCase) != 0)
                return;

            if (series.Range.HasIndexes && range.HasIndexes)
            {
                if (series.Range.FromDate != range.FromDate ||
                    series.Range.ToDate != range.ToDate)
                {
                    var mergedRange = series.Range.Merge(range, RangeMergeOption.Combine);

                    // A contained range is written in place at its offset, and the range URI is
                    // left unchanged.
                    if (series.Range.ContainsRange(range))
                    {
                        Array.Copy(values, 0, series.Data, mergedRange.GetIndexOf(range.FromDate), values.Length);
                    }
                    else
                    {
                        // The new buffer is not filled first, so periods covered by neither block
                        // stay null.
                        var indexvalues = new string[mergedRange.GetIndexesSize()];

                        Array.Copy(series.Data, 0, indexvalues, mergedRange.GetIndexOf(series.Range.FromDate), series.Size);
                        // The incoming strings are copied after the existing ones and win wherever
                        // the two blocks overlap.
                        Array.Copy(values, 0, indexvalues, mergedRange.GetIndexOf(range.FromDate), values.Length);

                        series.Data = indexvalues;
                        series.RangeUri = mergedRange.GetUri();
                    }

                }
                else
                {
                    if (series.Size == values.Length)
                        Array.Copy(values, series.Data, values.Length);
                }
            }
            else
            {
                if (series.Size == values.Length)
                    Array.Copy(values, series.Data, values.Length);
            }

        }
        /// <summary>
        /// Merges dated strings into a sparse string series using a sorted union of dates, with the
        /// incoming values written last.
        /// </summary>
        public static void Merge(SparseStringSeries series, RangeUri range, DateTime[] indexes, string[] values)
        {
            // Duplicate dates collapse in the HashSet before the dates are sorted.
            var ixset = new HashSet<DateTime>(series.Indexes);
            foreach (var item in indexes)
                ixset.Add(item);

            var ixlist = new List<DateTime>(ixset);
            ixlist.Sort();

            var dateIndexes = ixlist.ToArray();
            // The array is not pre-filled, so every slot starts null until one of the two loops
            // writes it.
            var dataValues = new string[dateIndexes.Length];

            for (int i = 0; i < series.Indexes.Length; i++)
            {
                var ix = Array.BinarySearch(dateIndexes, series.Indexes[i]);
                if (ix > -1)
                    dataValues[ix] = series.Data[i];
            }

            // Incoming strings overwrite stored strings at equal dates; a repeated incoming date
            // keeps its last string.
            for (int i = 0; i < indexes.Length; i++)
            {
                var ix = Array.BinarySearch(dateIndexes, indexes[i]);
                if (ix > -1)
                    dataValues[ix] = values[i];
            }

            series.Indexes = dateIndexes;
            series.Data = dataValues;
            // The range bounds are the first and last merged dates, with the incoming range's
            // frequency and scale.
            series.RangeUri = new RangeUri(range.Frequency, range.Scale, dateIndexes[0], dateIndexes[dateIndexes.Length - 1]).GetUri();
        }



        /// <summary>
        /// Appends the range to the given series
        /// <para>The same again if the series values got extended the range of it, will be extended by this append methos</para>
        /// </summary>
        public static void AppendRange(DateSeries series, DateTime[] values)
        {
            // Null or empty input returns at once and leaves the date series unchanged.
            if (values == null || values.Length == 0)
                return;

            var range = new RangeUri(series.RangeUri).Append(values.Length);
            var indexValues = new DateTime[range.GetIndexesSize()];

            // Each incoming date is converted with CoreGlobals.GetLocalDateTime and written back
            // into the caller's array, so the argument itself is changed as well as copied.
            for (int i = 0; i < values.Length; i++)
                values[i] = CoreGlobals.GetLocalDateTime(values[i]);

            Array.Copy(series.Data, indexValues, series.Size);
            Array.Copy(values, 0, indexValues, series.Size, values.Length);
            series.Data = indexValues;
            series.RangeUri = range.GetUri();
        }
        /// <summary>
        /// Front insertion for date series, with the same local-time conversion of the incoming
        /// values as AppendRange.
        /// </summary>
        public static void PrependRange(DateSeries series, DateTime[] values)
        {
            if (values == null || values.Length == 0)
                return;

            var range = new RangeUri(series.RangeUri).Prepend(values.Length);
            var indexValues = new DateTime[range.GetIndexesSize()];

            // The conversion writes into the caller's array before the copy, as in AppendRange.
            for (int i = 0; i < values.Length; i++)
                values[i] = CoreGlobals.GetLocalDateTime(values[i]);
            

            Array.Copy(values, indexValues, values.Length);
            Array.Copy(series.Data, 0, indexValues, values.Length, series.Size);
            series.Data = indexValues;
            series.RangeUri = range.GetUri();
            // Revertible indexes move by the number of prepended dates.
            series.ShiftRevertibleIndexes(values.Length);
        }

        /// <summary>
        /// Resamples a date-valued series to another frequency with the same arithmetic as the
        /// numeric Rescale, combining or spreading DateTime arrays.
        /// </summary>
        public static DateSeries Rescale(DateSeries series, RangeUri toRange, RescalingOption options)
        {
            var fromRange = series.Range.Clone();
            // A null result means the frequency methods already match or toRange has
            // ScaleMethod.Default.
            if (fromRange.FrequencyMethod == toRange.FrequencyMethod || toRange.ScaleMethod == ScaleMethod.Default)
                return null;

            var fromIndexes = fromRange.GetSeriesIndexes();
            var fromValues = series.Data;

            var toIndexes = toRange.GetSeriesIndexes(fromRange.FromDate, fromRange.ToDate);
            var toValues = new DateTime[toIndexes.Length];
            var scaleMethod = toRange.ScaleMethod;

            var frindx = 0;
            if (fromIndexes.Length > toIndexes.Length)
            {
                for (int i = 1; i < toValues.Length; i++)
                {
                    var splitSize = fromRange.GetPeriods(toIndexes[i - 1], toIndexes[i]);
                    var splitValues = new DateTime[splitSize];
                    Array.Copy(fromValues, frindx, splitValues, 0, splitSize);
                    frindx += splitSize;

                    toValues[i - 1] = ScaleUp(scaleMethod, splitValues, options);
                }

                // The last run is clipped so the copy never reads beyond the source values left
                // after the loop.
                var lastSpltSize = fromRange.GetPeriods(toIndexes[toIndexes.Length - 1], fromIndexes[fromIndexes.Length - 1]) + 1;
                if (lastSpltSize > series.Size - frindx)
                    lastSpltSize = series.Size - frindx;

                var lstSplitValues = new DateTime[lastSpltSize];
                Array.Copy(fromValues, frindx, lstSplitValues, 0, lastSpltSize);
                toValues[toValues.Length - 1] = ScaleUp(scaleMethod, lstSplitValues, options);
            }
            else
            {
                for (int i = 1; i < fromIndexes.Length; i++)
                {
                    var toSize = toRange.GetPeriods(fromIndexes[i - 1], fromIndexes[i]);
                    Array.Copy(ScaleDown(scaleMethod, fromValues[i - 1], toSize, options), 0, toValues, frindx, toSize);
                    frindx += toSize;
                }

                // One extra slot is added when the last source date and the last target date
                // differ, so the final target slot is filled.
                var lastSize = toRange.GetPeriods(fromIndexes[fromIndexes.Length - 1], toIndexes[toIndexes.Length - 1]);
                if (toIndexes[toIndexes.Length - 1] != fromIndexes[fromIndexes.Length - 1])
                    lastSize++;
                Array.Copy(ScaleDown(scaleMethod, fromValues[fromValues.Length - 1], lastSize, options), 0, toValues, frindx, lastSize);
            }

            // The result range is toRange narrowed to the source dates, holding the resampled
            // DateTime values.
            var result = new DateSeries(toRange.Merge(fromRange.FromDate, fromRange.ToDate), toValues);

            if (series.Properties != null)
                result.Properties = series.Properties.Clone();

            return result;
        }

        /// <summary>
        /// Window extraction for date series. Its values come from GetValues over the same two
        /// dates that shape the range.
        /// </summary>
        public static DateSeries GetSeries(DateSeries series, DateTime fromDate, DateTime toDate, RescalingOption options)
        {
            var values = SeriesRescaler.GetValues(series, fromDate, toDate, options);
            var result = new DateSeries(series.Range.Merge(fromDate, toDate), values);
            if (series.Properties != null)
                result.Properties = series.Properties.Clone();

            return result;
        }
        /// <summary>
        /// Window extraction for date values. A missing bound returns a clone of all Data;
        /// otherwise the output follows the window's index count.
        /// </summary>
        public static DateTime[] GetValues(DateSeries series, DateTime fromDate, DateTime toDate, RescalingOption options)
        {
            var values = new DateTime[0];

            if (!fromDate.IsMissing() && !toDate.IsMissing())
            {
                var seriesRange = series.Range;
                var filterRange = series.Range.Merge(fromDate, toDate);
                var data = series.Data;

                if (filterRange.GetIndexesSize() < 1)
                    return values;

                values = new DateTime[filterRange.GetIndexesSize()];
                var diff = 0;

                // diff is derived as in the numeric version from the index count between the two
                // start dates.
                if (filterRange.FromDate < seriesRange.FromDate)
                    diff = 1 - filterRange.GetIndexesSize(filterRange.FromDate, seriesRange.FromDate);
                else if (filterRange.FromDate > seriesRange.FromDate)
                    diff = filterRange.GetIndexesSize(seriesRange.FromDate, filterRange.FromDate) - 1;

                var dataLen = data.Length;
                var vindx = 0;
                for (int i = diff; i < values.Length + diff; i++)
                {

                    // Positions outside the data get a DateTime of zero ticks with
                    // DateTimeKind.Local.
                    if (i >= 0 && i < dataLen)
                        values[vindx] = data[i];
                    else
                        values[vindx] = new DateTime(0L, DateTimeKind.Local);

                    vindx++;
                }
            }
            else
                values = (DateTime[])series.Data.Clone();




            return values;
        }
        /// <summary>
        /// Fits a DateTime array to a range after converting every value to local time in the
        /// caller's own array.
        /// </summary>
        public static DateTime[] GetValues(RangeUri rangeUri, DateTime[] values)
        {
            var result = new DateTime[0];
            if (values != null && values.Length > 0)
            {
                // The conversion runs before any branch, so even truncated or recursed calls see
                // local values.
                for (int i = 0; i < values.Length; i++)
                    values[i] = CoreGlobals.GetLocalDateTime(values[i]);

                if (!rangeUri.IsOpenEnded)
                {
                    var rangueSize = rangeUri.GetIndexesSize();

                    if (values.Length == rangueSize)
                        result = values;
                    else if (values.Length > rangueSize)
                    {
                        result = new DateTime[rangueSize];
                        Array.Copy(values, result, result.Length);
                    }
                    else if (values.Length < rangueSize)
                    {
                        result = new DateTime[rangueSize];
                        Array.Copy(values, result, values.Length);
                        // Padding uses new DateTime(), which has zero ticks and Unspecified kind,
                        // unlike the Local-kind padding of the window overload.
                        Fill(result, new DateTime(), values.Length);
                    }
                }
                else
                {
                    if (rangeUri.HasFromDate)
                    {
                        var append = rangeUri.Append(values.Length);
                        rangeUri.SetUri(append.GetUri());
                        // The recursive call converts the already-local values again before
                        // fitting them to the extended range.
                        result = GetValues(rangeUri, values);
                    }
                    else
                        rangeUri.SetUri(RangeUri.GetDefault());
                }
            }
            else
            {
                if (!rangeUri.IsOpenEnded)
                {
                    result = new DateTime[rangeUri.GetIndexesSize()];
                    // An empty input on a closed range yields an array of default DateTime values
                    // sized to the range.
                    Fill(result, new DateTime());
                }
            }

            return result;
        }
        /// <summary>
        /// Writes one date value, growing the series at either end when needed.
        /// </summary>
        public static void SetValue(DateSeries series, DateTime index, DateTime value)
        {
            var sindex = series.IndexOf(index);
            if (sindex.Equals(Int32.MinValue))
                return;

            if (sindex >= series.Size)
            {
                var vals = new DateTime[sindex - series.Size + 1];
                // Padding entries are zero-tick Local dates. AppendRange then passes the padding
                // and the value through GetLocalDateTime.
                for (int i = 0; i < vals.Length; i++)
                    vals[i] = new DateTime(0L, DateTimeKind.Local);
                vals[vals.Length - 1] = value;
                AppendRange(series, vals);
            }
            else if (sindex < 0)
            {
                var vals = new DateTime[Math.Abs(sindex)];
                for (int i = 0; i < vals.Length; i++)
                    vals[i] = new DateTime(0L, DateTimeKind.Local);
                vals[0] = value;
                PrependRange(series, vals);
            }
            else
                series[sindex] = value;

        }
        /// <summary>
        /// Merges a block of dates into a dense date series under the same frequency and range
        /// rules as the numeric Merge.
        /// </summary>
        public static void Merge(DateSeries series, RangeUri range, DateTime[] values)
        {
            if (String.Compare(series.Range.Frequency, range.Frequency, StringComparison.OrdinalIgnoreCase) != 0)
                return;

            if (series.Range.HasIndexes && range.HasIndexes)
            {
                if (series.Range.FromDate != range.FromDate ||
                    series.Range.ToDate != range.ToDate)
                {
                    // The combined range gives each block its offset through GetIndexOf.
                    var mergedRange = series.Range.Merge(range, RangeMergeOption.Combine);

                    if (series.Range.ContainsRange(range))
                    {
                        Array.Copy(values, 0, series.Data, mergedRange.GetIndexOf(range.FromDate), values.Length);
                    }
                    else
                    {
                        // The new buffer keeps default DateTime values wherever neither block
                        // supplies a date.
                        var indexvalues = new DateTime[mergedRange.GetIndexesSize()];

                        Array.Copy(series.Data, 0, indexvalues, mergedRange.GetIndexOf(series.Range.FromDate), series.Size);
                        Array.Copy(values, 0, indexvalues, mergedRange.GetIndexOf(range.FromDate), values.Length);

                        series.Data = indexvalues;
                        series.RangeUri = mergedRange.GetUri();
                    }

                }
                else
                {
                    if (series.Size == values.Length)
                        Array.Copy(values, series.Data, values.Length);
                }
            }
            else
            {
                if (series.Size == values.Length)
                    Array.Copy(values, series.Data, values.Length);
            }

        }
        /// <summary>
        /// Merges dated DateTime values into a sparse date series. Unlike the dense date helpers,
        /// neither dates nor values pass through GetLocalDateTime here.
        /// </summary>
        public static void Merge(SparseDateSeries series, RangeUri range, DateTime[] indexes, DateTime[] values)
        {
            var ixset = new HashSet<DateTime>(series.Indexes);
            foreach (var item in indexes)
                ixset.Add(item);

            var ixlist = new List<DateTime>(ixset);
            ixlist.Sort();

            var dataIndexes = ixlist.ToArray();
            // Slots start as default DateTime until one of the two loops writes them.
            var dataValues = new DateTime[dataIndexes.Length];

            for (int i = 0; i < series.Indexes.Length; i++)
            {
                var ix = Array.BinarySearch(dataIndexes, series.Indexes[i]);
                if (ix > -1)
                    dataValues[ix] = series.Data[i];
            }

            // Incoming values are placed after the stored ones, so they win at equal dates.
            for (int i = 0; i < indexes.Length; i++)
            {
                var ix = Array.BinarySearch(dataIndexes, indexes[i]);
                if (ix > -1)
                    dataValues[ix] = values[i];
            }

            series.Indexes = dataIndexes;
            series.Data = dataValues;
            // The range is rebuilt from the merged first and last dates.
            series.RangeUri = new RangeUri(range.Frequency, range.Scale, dataIndexes[0], dataIndexes[dataIndexes.Length - 1]).GetUri();
        }




        #region BooleanSeries


        /// <summary>
        /// Appends the range to the given series
        /// <para>The same again if the series values got extended the range of it, will be extended by this append methos</para>
        /// </summary>
        public static void AppendRange(BooleanSeries series, bool[] values)
        {
            // Null or empty input returns at once and leaves the boolean series unchanged.
            if (values == null || values.Length == 0)
                return;

            var range = new RangeUri(series.RangeUri).Append(values.Length);
            var indexValues = new bool[range.GetIndexesSize()];

            Array.Copy(series.Data, indexValues, series.Size);
            Array.Copy(values, 0, indexValues, series.Size, values.Length);
            series.Data = indexValues;
            series.RangeUri = range.GetUri();
        }
        /// <summary>
        /// Front insertion for booleans: new values take positions 0 to n-1 and old positions shift
        /// by n.
        /// </summary>
        public static void PrependRange(BooleanSeries series, bool[] values)
        {
            if (values == null || values.Length == 0)
                return;

            var range = new RangeUri(series.RangeUri).Prepend(values.Length);
            var indexValues = new bool[range.GetIndexesSize()];

            Array.Copy(values, indexValues, values.Length);
            Array.Copy(series.Data, 0, indexValues, values.Length, series.Size);
            series.Data = indexValues;
            series.RangeUri = range.GetUri();
            // Revertible indexes move by the inserted count, as in the other dense PrependRange
            // overloads.
            series.ShiftRevertibleIndexes(values.Length);
        }

        /// <summary>
        /// Resamples a boolean series with the same combine and spread arithmetic, calling ScaleUp
        /// and ScaleDown on bool arrays. It returns null under the same two conditions.
        /// </summary>
        public static BooleanSeries Rescale(BooleanSeries series, RangeUri toRange, RescalingOption options)
        {
            var fromRange = series.Range.Clone();
            if (fromRange.FrequencyMethod == toRange.FrequencyMethod || toRange.ScaleMethod == ScaleMethod.Default)
                return null;

            var fromIndexes = fromRange.GetSeriesIndexes();
            var fromValues = series.Data;

            var toIndexes = toRange.GetSeriesIndexes(fromRange.FromDate, fromRange.ToDate);
            var toValues = new bool[toIndexes.Length];
            var scaleMethod = toRange.ScaleMethod;

            var frindx = 0;
            // More source dates than target dates selects combining; otherwise each source value
            // is spread.
            if (fromIndexes.Length > toIndexes.Length)
            {
                for (int i = 1; i < toValues.Length; i++)
                {
                    var splitSize = fromRange.GetPeriods(toIndexes[i - 1], toIndexes[i]);
                    var splitValues = new bool[splitSize];
                    Array.Copy(fromValues, frindx, splitValues, 0, splitSize);
                    frindx += splitSize;

                    toValues[i - 1] = ScaleUp(scaleMethod, splitValues, options);
                }

                // The final run counts inclusively to the last source date and is clipped to the
                // values left.
                var lastSpltSize = fromRange.GetPeriods(toIndexes[toIndexes.Length - 1], fromIndexes[fromIndexes.Length - 1]) + 1;
                if (lastSpltSize > series.Size - frindx)
                    lastSpltSize = series.Size - frindx;

                var lstSplitValues = new bool[lastSpltSize];
                Array.Copy(fromValues, frindx, lstSplitValues, 0, lastSpltSize);
                toValues[toValues.Length - 1] = ScaleUp(scaleMethod, lstSplitValues, options);
            }
            else
            {
                for (int i = 1; i < fromIndexes.Length; i++)
                {
                    var toSize = toRange.GetPeriods(fromIndexes[i - 1], fromIndexes[i]);
                    Array.Copy(ScaleDown(scaleMethod, fromValues[i - 1], toSize, options), 0, toValues, frindx, toSize);
                    frindx += toSize;
                }

                // The last source value fills the remaining target periods, plus one when the
                // final dates differ.
                var lastSize = toRange.GetPeriods(fromIndexes[fromIndexes.Length - 1], toIndexes[toIndexes.Length - 1]);
                if (toIndexes[toIndexes.Length - 1] != fromIndexes[fromIndexes.Length - 1])
                    lastSize++;
                Array.Copy(ScaleDown(scaleMethod, fromValues[fromValues.Length - 1], lastSize, options), 0, toValues, frindx, lastSize);
            }

            // The result covers the source span at the target frequency, with properties cloned
            // below.
            var result = new BooleanSeries(toRange.Merge(fromRange.FromDate, fromRange.ToDate), toValues);

            if (series.Properties != null)
                result.Properties = series.Properties.Clone();

            return result;
        }

        /// <summary>
        /// Window extraction for booleans. Range and values come from the same two dates.
        /// </summary>
        public static BooleanSeries GetSeries(BooleanSeries series, DateTime fromDate, DateTime toDate, RescalingOption options)
        {
            var values = SeriesRescaler.GetValues(series, fromDate, toDate, options);
            var result = new BooleanSeries(series.Range.Merge(fromDate, toDate), values);
            if (series.Properties != null)
                result.Properties = series.Properties.Clone();

            return result;
        }
        /// <summary>
        /// Window extraction for booleans. Positions outside the stored data become false, so
        /// padding and a stored false look the same.
        /// </summary>
        public static Boolean[] GetValues(BooleanSeries series, DateTime fromDate, DateTime toDate, RescalingOption options)
        {
            var values = new bool[0];

            if (!fromDate.IsMissing() && !toDate.IsMissing())
            {
                var seriesRange = series.Range;
                var filterRange = series.Range.Merge(fromDate, toDate);
                var data = series.Data;

                if (filterRange.GetIndexesSize() < 1)
                    return values;

                values = new bool[filterRange.GetIndexesSize()];
                var diff = 0;

                if (filterRange.FromDate < seriesRange.FromDate)
                    diff = 1 - filterRange.GetIndexesSize(filterRange.FromDate, seriesRange.FromDate);
                else if (filterRange.FromDate > seriesRange.FromDate)
                    diff = filterRange.GetIndexesSize(seriesRange.FromDate, filterRange.FromDate) - 1;

                var dataLen = data.Length;
                var vindx = 0;
                for (int i = diff; i < values.Length + diff; i++)
                {

                    // Example: a window starting two periods before the data yields false, false,
                    // then the stored values.
                    if (i >= 0 && i < dataLen)
                        values[vindx] = data[i];
                    else
                        values[vindx] = false;

                    vindx++;
                }
            }
            else
                values = (bool[])series.Data.Clone();




            return values;
        }
        /// <summary>
        /// Fits a bool array to a range. Longer input is truncated and shorter input is padded with
        /// false.
        /// </summary>
        public static bool[] GetValues(RangeUri rangeUri, bool[] values)
        {
            var result = new bool[0];
            if (values != null && values.Length > 0)
            {
                if (!rangeUri.IsOpenEnded)
                {
                    var rangueSize = rangeUri.GetIndexesSize();

                    if (values.Length == rangueSize)
                        result = values;
                    else if (values.Length > rangueSize)
                    {
                        result = new bool[rangueSize];
                        Array.Copy(values, result, result.Length);
                    }
                    else if (values.Length < rangueSize)
                    {
                        result = new bool[rangueSize];
                        Array.Copy(values, result, values.Length);
                        // Padding starts at values.Length. A range of 3 with 1 value gives value,
                        // false, false.
                        Fill(result, false, values.Length);
                    }
                }
                else
                {
                    if (rangeUri.HasFromDate)
                    {
                        var append = rangeUri.Append(values.Length);
                        rangeUri.SetUri(append.GetUri());
                        result = GetValues(rangeUri, values);
                    }
                    else
                        rangeUri.SetUri(RangeUri.GetDefault());
                }
            }
            else
            {
                if (!rangeUri.IsOpenEnded)
                {
                    result = new bool[rangeUri.GetIndexesSize()];
                    Fill(result, false);
                }
            }

            return result;
        }
        /// <summary>
        /// Writes one boolean at a date, using false for any padding created when the series grows.
        /// </summary>
        public static void SetValue(BooleanSeries series, DateTime index, bool value)
        {
            var sindex = series.IndexOf(index);
            if (sindex.Equals(Int32.MinValue))
                return;

            if (sindex >= series.Size)
            {
                // Past the end, the gap is filled with false and the value goes last.
                var vals = new bool[sindex - series.Size + 1];
                for (int i = 0; i < vals.Length; i++)
                    vals[i] = false;
                vals[vals.Length - 1] = value;
                AppendRange(series, vals);
            }
            else if (sindex < 0)
            {
                var vals = new bool[Math.Abs(sindex)];
                for (int i = 0; i < vals.Length; i++)
                    vals[i] = false;
                vals[0] = value;
                PrependRange(series, vals);
            }
            else
                series[sindex] = value;

        }
        /// <summary>
        /// Merges a boolean block into a dense boolean series under the same rules as the numeric
        /// Merge.
        /// </summary>
        public static void Merge(BooleanSeries series, RangeUri range, bool[] values)
        {
            if (String.Compare(series.Range.Frequency, range.Frequency, StringComparison.OrdinalIgnoreCase) != 0)
                return;

            if (series.Range.HasIndexes && range.HasIndexes)
            {
                if (series.Range.FromDate != range.FromDate ||
                    series.Range.ToDate != range.ToDate)
                {
                    var mergedRange = series.Range.Merge(range, RangeMergeOption.Combine);

                    if (series.Range.ContainsRange(range))
                    {
                        Array.Copy(values, 0, series.Data, mergedRange.GetIndexOf(range.FromDate), values.Length);
                    }
                    else
                    {
                        // Periods covered by neither block stay false in the new buffer.
                        var indexvalues = new bool[mergedRange.GetIndexesSize()];

                        Array.Copy(series.Data, 0, indexvalues, mergedRange.GetIndexOf(series.Range.FromDate), series.Size);
                        Array.Copy(values, 0, indexvalues, mergedRange.GetIndexOf(range.FromDate), values.Length);

                        series.Data = indexvalues;
                        series.RangeUri = mergedRange.GetUri();
                    }

                }
                else
                {
                    if (series.Size == values.Length)
                        Array.Copy(values, series.Data, values.Length);
                }
            }
            else
            {
                if (series.Size == values.Length)
                    Array.Copy(values, series.Data, values.Length);
            }

        }
        /// <summary>
        /// Merges dated booleans into a sparse series through a sorted union of dates, with the
        /// incoming values written last.
        /// </summary>
        public static void Merge(SparseBooleanSeries series, RangeUri range, DateTime[] indexes, bool[] values)
        {
            var ixset = new HashSet<DateTime>(series.Indexes);
            foreach (var item in indexes)
                ixset.Add(item);

            var ixlist = new List<DateTime>(ixset);
            ixlist.Sort();

            var dateIndexes = ixlist.ToArray();
            // Slots start false before the two placement loops.
            var dataValues = new bool[dateIndexes.Length];

            for (int i = 0; i < series.Indexes.Length; i++)
            {
                var ix = Array.BinarySearch(dateIndexes, series.Indexes[i]);
                if (ix > -1)
                    dataValues[ix] = series.Data[i];
            }

            // Incoming values overwrite stored values at equal dates.
            for (int i = 0; i < indexes.Length; i++)
            {
                var ix = Array.BinarySearch(dateIndexes, indexes[i]);
                if (ix > -1)
                    dataValues[ix] = values[i];
            }

            series.Indexes = dateIndexes;
            series.Data = dataValues;
            series.RangeUri = new RangeUri(range.Frequency, range.Scale, dateIndexes[0], dateIndexes[dateIndexes.Length - 1]).GetUri();
        }
        #endregion


        #region SparseNumeric

        /// <summary>
        /// Appends new values with indexes to the series.
        /// <para>Big in mind that the given indexes and values must have the same size, otherwise method will abort appending</para>
        /// </summary>
        public static void AppendRange(SparseNumericSeries series, DateTime[] indexes, double[] values)
        {
            // Both arrays must be non-null and of equal length, or nothing happens. Unlike the
            // dense version, an empty pair still rebuilds the arrays and the range.
            if (indexes == null || values == null || indexes.Length != values.Length)
                return;

            // Entries are appended exactly as given, with no sorting or duplicate check, so the
            // order of Indexes is whatever the caller supplies.
            var siIndexes = new DateTime[series.Size + values.Length];
            var seValues = new double[series.Size + values.Length];

            Array.Copy(series.Indexes, siIndexes, series.Size);
            Array.Copy(indexes, 0, siIndexes, series.Size, indexes.Length);

            Array.Copy(series.Data, seValues, series.Size);
            Array.Copy(values, 0, seValues, series.Size, values.Length);

            series.Indexes = siIndexes;
            series.Data = seValues;
            // The range comes from RangeUri.GetSparseRange over the new dates and series.Range,
            // read after Indexes and Data were replaced.
            series.RangeUri = RangeUri.GetSparseRange(indexes, series.Range);
        }
        /// <summary>
        /// Front insertion for sparse numeric entries. No revertible index shift is made here,
        /// unlike the dense PrependRange.
        /// </summary>
        public static void PrependRange(SparseNumericSeries series, DateTime[] indexes, double[] values)
        {
            if (indexes == null || values == null || indexes.Length != values.Length)
                return;

            var siIndexes = new DateTime[series.Size + values.Length];
            var seValues = new double[series.Size + values.Length];

            Array.Copy(indexes, siIndexes, indexes.Length);
            Array.Copy(series.Indexes, 0, siIndexes, values.Length, series.Size);

            Array.Copy(values, seValues, values.Length);
            Array.Copy(series.Data, 0, seValues, values.Length, series.Size);

            series.Indexes = siIndexes;
            series.Data = seValues;
            // As in AppendRange, only the added dates and the current range are passed to
            // GetSparseRange.
            series.RangeUri = RangeUri.GetSparseRange(indexes, series.Range);
        }
        /// <summary>
        /// Writes one dated value to a sparse numeric series. Outside the stored positions, a
        /// single entry is added rather than padding, because each entry carries its own date.
        /// </summary>
        public static void SetValue(SparseNumericSeries series, DateTime index, double value)
        {
            // An Int32.MinValue result from IndexOf leaves the series unchanged.
            var sindex = series.IndexOf(index);
            if (sindex.Equals(Int32.MinValue))
                return;

            // Past the end, a one-element append adds this date and value.
            if (sindex >= series.Size)
            {
                var indexes = new DateTime[] { index };
                var values = new double[] { value };
                AppendRange(series, indexes, values);
            }
            else if (sindex < 0)
            {
                // Before the start, a one-element prepend puts this date and value first.
                var indexes = new DateTime[] { index };
                var values = new double[] { value };
                PrependRange(series, indexes, values);
            }
            else
                series[sindex] = value;
        }
        /// <summary>
        /// Dates come from SeriesIndexer.GetIndexes and values from GetValues over the same bounds.
        /// The new series pairs the two arrays by position.
        /// </summary>
        public static SparseNumericSeries GetSeries(SparseNumericSeries series, DateTime fromDate, DateTime toDate, RescalingOption options)
        {
            var result = new SparseNumericSeries(
                SeriesIndexer.GetIndexes(series.Indexes, fromDate, toDate),
                GetValues(series, fromDate, toDate, options)
                );
            if (series.Properties != null)
                result.Properties = series.Properties.Clone();
            return result;
        }
        /// <summary>
        /// Filters a sparse series by date with both bounds inclusive, keeping the stored order. A
        /// missing bound returns a clone of all Data.
        /// </summary>
        public static double[] GetValues(SparseNumericSeries series, DateTime fromDate, DateTime toDate, RescalingOption options)
        {
            var values = new double[0];

            if (!fromDate.IsMissing() && !toDate.IsMissing())
            {
                // A series with no dates returns the empty array.
                if (series.Indexes.Length == 0)
                    return values;

                var filtered = new List<double>(series.Indexes.Length);

                for (int i = 0; i < series.Indexes.Length; i++)
                {
                    // Example: entries dated the 1st, 5th and 9th with bounds from the 5th to the
                    // 9th keep the last two values.
                    if (series.Indexes[i] >= fromDate && series.Indexes[i] <= toDate)
                        filtered.Add(series[i]);
                }

                values = filtered.ToArray();
            }
            else
                values = (double[])series.Data.Clone();

            return values;
        }
        /// <summary>
        /// Appends new values with indexes to the series.
        /// <para>Big in mind that the given indexes and values must have the same size, otherwise method will abort appending</para>
        /// </summary>
        public static void AppendRange(SparseStringSeries series, DateTime[] indexes, string[] values)
        {
            // Appends dated strings to a sparse string series. Both arrays must be non-null and
            // equal in length.
            if (indexes == null || values == null || indexes.Length != values.Length)
                return;

            var siIndexes = new DateTime[series.Size + values.Length];
            var seValues = new string[series.Size + values.Length];

            Array.Copy(series.Indexes, siIndexes, series.Size);
            Array.Copy(indexes, 0, siIndexes, series.Size, indexes.Length);

            Array.Copy(series.Data, seValues, series.Size);
            Array.Copy(values, 0, seValues, series.Size, values.Length);

            series.Indexes = siIndexes;
            series.Data = seValues;
            series.RangeUri = RangeUri.GetSparseRange(indexes, series.Range);
        }
        /// <summary>
        /// Prepends dated strings with no sorting and no revertible index shift.
        /// </summary>
        public static void PrependRange(SparseStringSeries series, DateTime[] indexes, string[] values)
        {
            if (indexes == null || values == null || indexes.Length != values.Length)
                return;

            var siIndexes = new DateTime[series.Size + values.Length];
            var seValues = new string[series.Size + values.Length];

            Array.Copy(indexes, siIndexes, indexes.Length);
            Array.Copy(series.Indexes, 0, siIndexes, values.Length, series.Size);

            Array.Copy(values, seValues, values.Length);
            Array.Copy(series.Data, 0, seValues, values.Length, series.Size);

            series.Indexes = siIndexes;
            series.Data = seValues;
            series.RangeUri = RangeUri.GetSparseRange(indexes, series.Range);
        }
        /// <summary>
        /// Writes one dated string, adding a single entry at either end when the date is outside
        /// the stored positions.
        /// </summary>
        public static void SetValue(SparseStringSeries series, DateTime index, string value)
        {
            var sindex = series.IndexOf(index);
            if (sindex.Equals(Int32.MinValue))
                return;

            if (sindex >= series.Size)
            {
                var indexes = new DateTime[] { index };
                var values = new string[] { value };
                AppendRange(series, indexes, values);
            }
            else if (sindex < 0)
            {
                var indexes = new DateTime[] { index };
                var values = new string[] { value };
                PrependRange(series, indexes, values);
            }
            else
                series[sindex] = value;
        }
        /// <summary>
        /// Builds a windowed sparse string series from SeriesIndexer dates and the GetValues result
        /// over the same bounds.
        /// </summary>
        public static SparseStringSeries GetSeries(SparseStringSeries series, DateTime fromDate, DateTime toDate, RescalingOption options)
        {
            var result = new SparseStringSeries(
                SeriesIndexer.GetIndexes(series.Indexes, fromDate, toDate),
                GetValues(series, fromDate, toDate, options)
                );
            if (series.Properties != null)
                result.Properties = series.Properties.Clone();
            return result;
        }
        /// <summary>
        /// Filters strings by date, inclusive at both ends. A missing bound clones all Data.
        /// </summary>
        public static string[] GetValues(SparseStringSeries series, DateTime fromDate, DateTime toDate, RescalingOption options)
        {
            var values = new string[0];

            if (!fromDate.IsMissing() && !toDate.IsMissing())
            {
                if (series.Indexes.Length == 0)
                    return values;

                var filtered = new List<string>(series.Indexes.Length);

                for (int i = 0; i < series.Indexes.Length; i++)
                {
                    // Stored order is kept; entries outside the bounds are skipped, not padded.
                    if (series.Indexes[i] >= fromDate && series.Indexes[i] <= toDate)
                        filtered.Add(series[i]);
                }

                values = filtered.ToArray();
            }
            else
                values = (string[])series.Data.Clone();

            return values;
        }

        /// <summary>
        /// Appends dated DateTime values to a sparse date series. Unlike the dense date helpers,
        /// there is no local-time conversion.
        /// </summary>
        public static void AppendRange(SparseDateSeries series, DateTime[] indexes, DateTime[] values)
        {
            if (indexes == null || values == null || indexes.Length != values.Length)
                return;

            var siIndexes = new DateTime[series.Size + values.Length];
            var seValues = new DateTime[series.Size + values.Length];

            Array.Copy(series.Indexes, siIndexes, series.Size);
            Array.Copy(indexes, 0, siIndexes, series.Size, indexes.Length);

            Array.Copy(series.Data, seValues, series.Size);
            Array.Copy(values, 0, seValues, series.Size, values.Length);

            series.Indexes = siIndexes;
            series.Data = seValues;
            series.RangeUri = RangeUri.GetSparseRange(indexes, series.Range);
        }
        /// <summary>
        /// Prepends dated DateTime values, keeping the caller's order and leaving revertible
        /// indexes as they are.
        /// </summary>
        public static void PrependRange(SparseDateSeries series, DateTime[] indexes, DateTime[] values)
        {
            if (indexes == null || values == null || indexes.Length != values.Length)
                return;

            var siIndexes = new DateTime[series.Size + values.Length];
            var seValues = new DateTime[series.Size + values.Length];

            Array.Copy(indexes, siIndexes, indexes.Length);
            Array.Copy(series.Indexes, 0, siIndexes, values.Length, series.Size);

            Array.Copy(values, seValues, values.Length);
            Array.Copy(series.Data, 0, seValues, values.Length, series.Size);

            series.Indexes = siIndexes;
            series.Data = seValues;
            series.RangeUri = RangeUri.GetSparseRange(indexes, series.Range);
        }
        /// <summary>
        /// Writes one dated DateTime value, appending or prepending a single entry when needed.
        /// </summary>
        public static void SetValue(SparseDateSeries series, DateTime index, DateTime value)
        {
            var sindex = series.IndexOf(index);
            if (sindex.Equals(Int32.MinValue))
                return;

            if (sindex >= series.Size)
            {
                var indexes = new DateTime[] { index };
                var values = new DateTime[] { value };
                AppendRange(series, indexes, values);
            }
            else if (sindex < 0)
            {
                var indexes = new DateTime[] { index };
                var values = new DateTime[] { value };
                PrependRange(series, indexes, values);
            }
            else
                series[sindex] = value;
        }
        /// <summary>
        /// Builds a windowed sparse date series from SeriesIndexer dates and filtered values over
        /// the same bounds.
        /// </summary>
        public static SparseDateSeries GetSeries(SparseDateSeries series, DateTime fromDate, DateTime toDate, RescalingOption options)
        {
            var result = new SparseDateSeries(
                SeriesIndexer.GetIndexes(series.Indexes, fromDate, toDate),
                GetValues(series, fromDate, toDate, options)
                );
            if (series.Properties != null)
                result.Properties = series.Properties.Clone();
            return result;
        }
        /// <summary>
        /// Filters DateTime values by their entry dates, inclusive at both ends.
        /// </summary>
        public static DateTime[] GetValues(SparseDateSeries series, DateTime fromDate, DateTime toDate, RescalingOption options)
        {
            var values = new DateTime[0];

            // Either missing bound returns a clone of all Data instead of filtering.
            if (!fromDate.IsMissing() && !toDate.IsMissing())
            {
                if (series.Indexes.Length == 0)
                    return values;

                var filtered = new List<DateTime>(series.Indexes.Length);

                for (int i = 0; i < series.Indexes.Length; i++)
                {
                    if (series.Indexes[i] >= fromDate && series.Indexes[i] <= toDate)
                        filtered.Add(series[i]);
                }

                values = filtered.ToArray();
            }
            else
                values = (DateTime[])series.Data.Clone();

            return values;
        }



        /// <summary>
        /// Appends dated booleans to a sparse boolean series. A length mismatch or a null array
        /// leaves it unchanged.
        /// </summary>
        public static void AppendRange(SparseBooleanSeries series, DateTime[] indexes, bool[] values)
        {
            if (indexes == null || values == null || indexes.Length != values.Length)
                return;

            var siIndexes = new DateTime[series.Size + values.Length];
            var seValues = new bool[series.Size + values.Length];

            Array.Copy(series.Indexes, siIndexes, series.Size);
            Array.Copy(indexes, 0, siIndexes, series.Size, indexes.Length);

            Array.Copy(series.Data, seValues, series.Size);
            Array.Copy(values, 0, seValues, series.Size, values.Length);

            series.Indexes = siIndexes;
            series.Data = seValues;
            series.RangeUri = RangeUri.GetSparseRange(indexes, series.Range);
        }
        /// <summary>
        /// Prepends dated booleans, putting the new entries before the stored ones.
        /// </summary>
        public static void PrependRange(SparseBooleanSeries series, DateTime[] indexes, bool[] values)
        {
            if (indexes == null || values == null || indexes.Length != values.Length)
                return;

            var siIndexes = new DateTime[series.Size + values.Length];
            var seValues = new bool[series.Size + values.Length];

            Array.Copy(indexes, siIndexes, indexes.Length);
            Array.Copy(series.Indexes, 0, siIndexes, values.Length, series.Size);

            Array.Copy(values, seValues, values.Length);
            Array.Copy(series.Data, 0, seValues, values.Length, series.Size);

            series.Indexes = siIndexes;
            series.Data = seValues;
            series.RangeUri = RangeUri.GetSparseRange(indexes, series.Range);
        }
        /// <summary>
        /// Writes one dated boolean, adding a single entry at either end when the date lies outside
        /// the series.
        /// </summary>
        public static void SetValue(SparseBooleanSeries series, DateTime index, Boolean value)
        {
            var sindex = series.IndexOf(index);
            if (sindex.Equals(Int32.MinValue))
                return;

            if (sindex >= series.Size)
            {
                var indexes = new DateTime[] { index };
                var values = new bool[] { value };
                AppendRange(series, indexes, values);
            }
            else if (sindex < 0)
            {
                var indexes = new DateTime[] { index };
                var values = new bool[] { value };
                PrependRange(series, indexes, values);
            }
            else
                series[sindex] = value;
        }
        /// <summary>
        /// Builds a windowed sparse boolean series from SeriesIndexer dates and filtered values
        /// over the same bounds.
        /// </summary>
        public static SparseBooleanSeries GetSeries(SparseBooleanSeries series, DateTime fromDate, DateTime toDate, RescalingOption options)
        {
            var result = new SparseBooleanSeries(
                SeriesIndexer.GetIndexes(series.Indexes, fromDate, toDate),
                GetValues(series, fromDate, toDate, options)
                );
            if (series.Properties != null)
                result.Properties = series.Properties.Clone();
            return result;
        }
        /// <summary>
        /// Filters booleans by date, inclusive at both ends, with a clone of all Data when a bound
        /// is missing.
        /// </summary>
        public static bool[] GetValues(SparseBooleanSeries series, DateTime fromDate, DateTime toDate, RescalingOption options)
        {
            var values = new bool[0];

            // When both bounds are present, an empty series returns an empty array.
            if (!fromDate.IsMissing() && !toDate.IsMissing())
            {
                if (series.Indexes.Length == 0)
                    return values;

                var filtered = new List<Boolean>(series.Indexes.Length);

                for (int i = 0; i < series.Indexes.Length; i++)
                {
                    if (series.Indexes[i] >= fromDate && series.Indexes[i] <= toDate)
                        filtered.Add(series[i]);
                }

                // Only entries inside the bounds are kept, so the result can be shorter than the
                // series.
                values = filtered.ToArray();
            }
            else
                values = (bool[])series.Data.Clone();

            return values;
        }
        #endregion
    }
}
