/*
 * Resizes and re-slices typed vectors (numeric, string, date, boolean) whose data arrays are tied
 * to a RangeUri that gives each element a position. The four regions repeat the same algorithms
 * per element type and differ only in the gap value: NaN for numbers, null or string.Empty for
 * strings, default DateTime for dates and false for booleans. Every operation that grows a vector
 * builds a new array sized from an adjusted RangeUri, copies old and new values into place, then
 * replaces Data and RangeUri together so both describe the same span. SetValue relies on
 * AppendRange and PrependRange to grow a vector when the target position lies outside it.
 */
using System;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary
{
    /// <summary>
    /// Stateless helper: all members are static and operate on the vector passed in, so callers own
    /// the vector and see its Data and RangeUri replaced in place.
    /// </summary>
    internal class VectorRescaler : RescalerBase
    {
        #region NumericVector Methods
        /// <summary>
        /// Extends the vector at its end: the range grows by values.Length positions, old data
        /// keeps offsets 0..Size-1 and the new values follow from offset Size.
        /// </summary>
        public static void AppendRange(NumericVector vector, double[] values)
        {
            // Null or empty input leaves the vector untouched, so the range never grows without
            // data to match.
            if (values == null) return;
            if (values.Length == 0) return;
            // A fresh RangeUri is built from the vector's uri string, so Append works on that
            // object and not on the vector's own Range.
            RangeUri range = new RangeUri(vector.RangeUri, RangeKind.Vector).Append(values.Length);
            // The new array is sized by the extended range, e.g. Size 4 plus 3 values gives 7
            // slots.
            double[] oldData = new double[range.GetIndexesSize()];
            System.Array.Copy(vector.Data, oldData, vector.Size);
            // The second copy starts at destination offset vector.Size, directly after the old
            // data.
            System.Array.Copy(values, 0, oldData, vector.Size, values.Length);
            // Data is swapped before RangeUri so both end up describing the longer span once the
            // method returns.
            vector.Data = oldData;
            vector.RangeUri = range.GetUri();
        }
        /// <summary>
        /// Extends the vector at its front: new values occupy the first slots and old data shifts
        /// right by the number of values kept.
        /// </summary>
        public static void PrependRange(NumericVector vector, double[] values)
        {
            if (values == null) return;
            if (values.Length == 0) return;
            // A vector whose start position is 1 or lower cannot grow downward, so the call does
            // nothing; SetValue's before-start branch inherits this limit.
            if (vector.Range.StartValue <= 1) return;
            RangeUri range = new RangeUri(vector.RangeUri, RangeKind.Vector).Prepend(values.Length);
            double[] oldData = new double[range.GetIndexesSize()];
            // If prepending would carry the start below 1, values is cut to StartValue - 1
            // entries, e.g. StartValue 3 with 5 values keeps only the first 2.
            if ((vector.Range.StartValue - values.Length) < 1)
                Array.Resize(ref values, ((vector.Range.StartValue - 2) + 1));
            System.Array.Copy(values, oldData, values.Length);
            // Old data is copied after the prepended values, at offset values.Length, which is the
            // trimmed count when trimming happened.
            System.Array.Copy(vector.Data, 0, oldData, values.Length, vector.Size);
            vector.Data = oldData;
            vector.RangeUri = range.GetUri();
            // Existing revertible indexes move by the count actually prepended, so they keep
            // pointing at the same elements after the shift.
            vector.ShiftRevertibleIndexes(values.Length);
        }
        /// <summary>
        /// Builds a new vector over the merged range from GetValues, leaving the source vector
        /// unchanged.
        /// </summary>
        public static NumericVector GetVector(NumericVector vector, int startValue, int endValue, RescalingOption options)
        {
            double[] values = GetValues(vector, startValue, endValue, options);
            NumericVector resultVector = new NumericVector(vector.Range.Merge(startValue, endValue), values);
            // Properties are carried over through Clone rather than by assigning the same
            // reference; a null Properties stays null on the result.
            if (vector.Properties != null)
                resultVector.Properties = vector.Properties.Clone();
            return resultVector;
        }
        /// <summary>
        /// Slices or widens the vector's data to the range produced by merging its range with
        /// startValue..endValue, with NaN wherever the merged range reaches outside the source
        /// data.
        /// </summary>
        public static double[] GetValues(NumericVector vector, int startValue, int endValue, RescalingOption options)
        {
            double[] resultValues = new double[0];

            // A startValue or endValue of 0 skips slicing and returns a clone of the whole data
            // array, so the caller never gets the vector's own array.
            if (startValue != 0 && endValue != 0)
            {
                RangeUri sourceRange = vector.Range;
                RangeUri resultRange = vector.Range.Merge(startValue, endValue);
                double[] sourceValues = vector.Data;
                // An empty merged range gives an empty array, not null.
                if (resultRange.GetIndexesSize() < 1) return resultValues;
                resultValues = new double[resultRange.GetIndexesSize()];
                // startIndex is the offset into source data that matches the first position of the
                // result; 0 when both ranges begin at the same position.
                int startIndex = 0; // use first value as startValue
                if (resultRange.StartValue < sourceRange.StartValue)
                {
                    // When the result begins before the source, startIndex is negative; if
                    // GetIndexesSize counts both ends, a start two positions earlier gives 1 - 3 =
                    // -2, so the first two result slots are gap fills.
                    startIndex = (1 - resultRange.GetIndexesSize(resultRange.StartValue, sourceRange.StartValue));
                }
                else if (resultRange.StartValue > sourceRange.StartValue)
                {// use merged result startValue
                    // When the result begins after the source, startIndex is positive and the
                    // leading source values are skipped, e.g. a count of 3 gives offset 2.
                    startIndex = (resultRange.GetIndexesSize(sourceRange.StartValue, resultRange.StartValue) - 1);
                }

                int sourceLength = sourceValues.Length;
                int valueIndex = 0;
                // Walks exactly resultValues.Length source offsets beginning at startIndex, while
                // valueIndex fills the result from 0.
                for (int index = startIndex; index < resultValues.Length + startIndex; index++)
                {
                    // Offsets before 0 or past the end of source data become NaN, so a result
                    // range wider than the data is padded on either side.
                    if (index >= 0 && index < sourceLength)
                        resultValues[valueIndex] = sourceValues[index];
                    else
                        resultValues[valueIndex] = double.NaN;
                    valueIndex++;
                }
            }
            else
                resultValues = (double[])vector.Data.Clone();

            return resultValues;
        }
        /// <summary>
        /// Fits a raw array to a range: a closed range truncates or pads values to its size, and an
        /// open-ended range with a start is closed by the number of values; rangeUri itself may be
        /// changed.
        /// </summary>
        public static double[] GetValues(RangeUri rangeUri, double[] values)
        {
            double[] result = new double[0];
            // A null or empty array falls through to the final branch: a NaN-filled array for a
            // closed range, or an empty array for an open one.
            if (values != null && values.Length > 0)
            {
                if (!rangeUri.IsOpenEnded)
                {
                    int size = rangeUri.GetIndexesSize();
                    // When the length already matches, the caller's own array is returned without
                    // copying, so later writes to it show up in the result.
                    if (values.Length == size)
                        result = values;
                    else if (values.Length > size)
                    {
                        // Extra values past the range size are dropped; only the first size values
                        // are kept.
                        result = new double[size];
                        System.Array.Copy(values, result, result.Length);
                    }
                    else if (values.Length < size)
                    {
                        // A fresh double array holds zeros, so the tail past the copied values is
                        // overwritten by Fill with NaN to mark it as missing data.
                        result = new double[size];
                        System.Array.Copy(values, result, values.Length);
                        Fill(result, double.NaN, values.Length);
                    }
                }
                else
                {
                    // Only an open-ended range with a start position can be closed; the caller's
                    // rangeUri is updated through SetUri, so the change is visible after the call.
                    if (rangeUri.HasStartValue)
                    {
                        // Append grows the range by values.Length, e.g. start 5 with 3 values
                        // spans three positions from 5.
                        RangeUri appendedRange = rangeUri.Append(values.Length);
                        rangeUri.SetUri(appendedRange.GetUri(), RangeKind.Vector);
                        // The recursive call sees the updated range and takes the closed-range
                        // branch when it is no longer open-ended, where lengths normally match and
                        // the array is returned as is.
                        result = GetValues(rangeUri, values);
                    }
                    else
                        rangeUri.SetUri(RangeUri.GetDefault());
                }
            }
            else if (!rangeUri.IsOpenEnded)
            {
                // With no values a closed range still yields a full-size array, each slot NaN, so
                // the result length always equals the range size.
                result = new double[rangeUri.GetIndexesSize()];
                Fill(result, double.NaN, 0);
            }
            return result;
        }
        /// <summary>
        /// Writes one value at a range position, growing the vector at either end when the position
        /// falls outside the current data.
        /// </summary>
        public static void SetValue(NumericVector vector, int index, double value)
        {
            // IndexOf turns the range position into a data offset; it can be negative (before the
            // start) or at least Size (past the end).
            int dataIndex = vector.IndexOf(index);

            if (dataIndex >= vector.Size)
            {
                // Past the end the gap is dataIndex - Size + 1 slots, e.g. Size 4 and offset 6
                // gives 3 slots landing at offsets 4, 5 and 6.
                double[] values = new double[(dataIndex - vector.Size) + 1];
                for (int i = 0; i < values.Length; i++)
                    values[i] = double.NaN;
                // Only the last slot holds the value, so it lands exactly at dataIndex and the
                // slots before it stay NaN.
                values[(values.Length - 1)] = value;
                VectorRescaler.AppendRange(vector, values);
            }
            else if (dataIndex < 0)
            {
                // Before the start an offset of -2 gives 2 slots; the value goes first so it
                // becomes the new first element and NaN fills the position between it and the old
                // data.
                double[] values = new double[Math.Abs(dataIndex)];
                for (int i = 0; i < values.Length; i++)
                    values[i] = double.NaN;
                values[0] = value;
                // PrependRange may trim or ignore these values when the start is near 1, so the
                // write can be partly or wholly dropped.
                VectorRescaler.PrependRange(vector, values);
            }
            else
                vector[dataIndex] = value;
        }
        /// <summary>
        /// Writes a block of values for a given range into the vector, in place when the range fits
        /// inside the vector, otherwise by widening the vector to the union of both ranges.
        /// </summary>
        public static void Merge(NumericVector vector, RangeUri range, double[] values)
        {
            // Identical ranges go to the last branch; any difference in start or end takes the
            // offset-based paths.
            if (vector.Range.StartValue != range.StartValue || vector.Range.EndValue != range.EndValue)
            {
                if (vector.Range.ContainsRange(range))
                {
                    // Values are copied in place at the offset of range.StartValue within the
                    // vector, e.g. vector start 2 and range start 5 writes from offset 3, with no
                    // resize.
                    Array.Copy(values, 0, vector.Data, (range.StartValue - vector.Range.StartValue), values.Length);
                }
                else
                {
                    // The union covers both ranges, so the new array can contain positions that
                    // neither the vector nor the incoming values supply.
                    RangeUri unionRange = vector.Range.Merge(range);
                    double[] newValues = new double[unionRange.GetIndexesSize()];
                    // Prefilling with NaN leaves any positions between the two ranges marked as
                    // missing instead of zero.
                    Fill(newValues, double.NaN, 0);
                    // Old data goes first at its offset in the union; the incoming values are
                    // copied next and therefore win wherever the two ranges overlap.
                    System.Array.Copy(vector.Data, 0, newValues, vector.Range.StartValue - unionRange.StartValue, vector.Size);
                    System.Array.Copy(values, 0, newValues, (range.StartValue - unionRange.StartValue), values.Length);
                    // Data and RangeUri are replaced together so the vector describes the union
                    // span.
                    vector.Data = newValues;
                    vector.RangeUri = unionRange.GetUri();
                }
            }
            else
            {
                // With equal ranges values are copied only when lengths match; a length mismatch
                // leaves the vector unchanged.
                if (vector.Size == values.Length)
                    System.Array.Copy(values, vector.Data, values.Length);
            }
        }
        #endregion

        #region StringVector Methods
        /// <summary>
        /// Same append as the numeric version, storing string references from values after the
        /// existing data.
        /// </summary>
        public static void AppendRange(StringVector vector, string[] values)
        {
            if (values == null) return;
            if (values.Length == 0) return;
            RangeUri range = new RangeUri(vector.RangeUri, RangeKind.Vector).Append(values.Length);
            string[] oldData = new string[range.GetIndexesSize()];
            System.Array.Copy(vector.Data, oldData, vector.Size);
            System.Array.Copy(values, 0, oldData, vector.Size, values.Length);
            vector.Data = oldData;
            vector.RangeUri = range.GetUri();
        }
        /// <summary>
        /// Same front extension as the numeric version, including the no-op at start 1 and trimming
        /// to StartValue - 1 entries.
        /// </summary>
        public static void PrependRange(StringVector vector, string[] values)
        {
            if (values == null) return;
            if (values.Length == 0) return;
            if (vector.Range.StartValue <= 1) return;
            RangeUri range = new RangeUri(vector.RangeUri, RangeKind.Vector).Prepend(values.Length);
            string[] oldData = new string[range.GetIndexesSize()];
            if ((vector.Range.StartValue - values.Length) < 1)
                Array.Resize(ref values, ((vector.Range.StartValue - 2) + 1));
            System.Array.Copy(values, oldData, values.Length);
            System.Array.Copy(vector.Data, 0, oldData, values.Length, vector.Size);
            vector.Data = oldData;
            vector.RangeUri = range.GetUri();
            vector.ShiftRevertibleIndexes(values.Length);
        }
        /// <summary>
        /// String counterpart of the numeric GetVector; Properties are cloned the same way.
        /// </summary>
        public static StringVector GetVector(StringVector vector, int startValue, int endValue, RescalingOption options)
        {
            string[] values = GetValues(vector, startValue, endValue, options);
            StringVector resultVector = new StringVector(vector.Range.Merge(startValue, endValue), values);
            if (vector.Properties != null)
                resultVector.Properties = vector.Properties.Clone();
            return resultVector;
        }
        /// <summary>
        /// Same slicing as the numeric version, but out-of-data positions become null rather than
        /// an empty string.
        /// </summary>
        public static string[] GetValues(StringVector vector, int startValue, int endValue, RescalingOption options)
        {
            string[] resultValues = new string[0];

            if (startValue != 0 && endValue != 0)
            {
                RangeUri sourceRange = vector.Range;
                RangeUri resultRange = vector.Range.Merge(startValue, endValue);
                string[] sourceValues = vector.Data;
                if (resultRange.GetIndexesSize() < 1) return resultValues;
                resultValues = new string[resultRange.GetIndexesSize()];
                int startIndex = 0; // use first value as startValue
                if (resultRange.StartValue < sourceRange.StartValue)
                {
                    startIndex = (1 - resultRange.GetIndexesSize(resultRange.StartValue, sourceRange.StartValue));
                }
                else if (resultRange.StartValue > sourceRange.StartValue)
                {// use merged result startValue
                    startIndex = (resultRange.GetIndexesSize(sourceRange.StartValue, resultRange.StartValue) - 1);
                }

                int sourceLength = sourceValues.Length;
                int valueIndex = 0;
                for (int index = startIndex; index < resultValues.Length + startIndex; index++)
                {
                    if (index >= 0 && index < sourceLength)
                        resultValues[valueIndex] = sourceValues[index];
                    else
                        resultValues[valueIndex] = null;
                    valueIndex++;
                }
            }
            else
                resultValues = (string[])vector.Data.Clone();

            return resultValues;
        }
        /// <summary>
        /// Same fitting rules as the numeric overload; padding here uses string.Empty, unlike the
        /// null gaps produced by slicing and SetValue.
        /// </summary>
        public static string[] GetValues(RangeUri rangeUri, string[] values)
        {
            string[] result = new string[0];
            if (values != null && values.Length > 0)
            {
                if (!rangeUri.IsOpenEnded)
                {
                    int size = rangeUri.GetIndexesSize();
                    if (values.Length == size)
                        result = values;
                    else if (values.Length > size)
                    {
                        result = new string[size];
                        System.Array.Copy(values, result, result.Length);
                    }
                    else if (values.Length < size)
                    {
                        result = new string[size];
                        System.Array.Copy(values, result, values.Length);
                        // The tail past the copied values becomes string.Empty instead of the null
                        // a new string array starts with.
                        Fill(result, string.Empty, values.Length);
                    }
                }
                else
                {
                    if (rangeUri.HasStartValue)
                    {
                        RangeUri appendedRange = rangeUri.Append(values.Length);
                        rangeUri.SetUri(appendedRange.GetUri(), RangeKind.Vector);
                        result = GetValues(rangeUri, values);
                    }
                    else
                        rangeUri.SetUri(RangeUri.GetDefault());
                }
            }
            else if (!rangeUri.IsOpenEnded)
            {
                result = new string[rangeUri.GetIndexesSize()];
                // With no values every slot of a closed range becomes string.Empty.
                Fill(result, string.Empty, 0);
            }
            return result;
        }
        /// <summary>
        /// Grows the vector like the numeric SetValue, with null in the gap slots.
        /// </summary>
        public static void SetValue(StringVector vector, int index, string value)
        {
            int dataIndex = vector.IndexOf(index);

            if (dataIndex >= vector.Size)
            {
                string[] values = new string[(dataIndex - vector.Size) + 1];
                for (int i = 0; i < values.Length; i++)
                    values[i] = null;
                values[(values.Length - 1)] = value;
                VectorRescaler.AppendRange(vector, values);
            }
            else if (dataIndex < 0)
            {
                string[] values = new string[Math.Abs(dataIndex)];
                for (int i = 0; i < values.Length; i++)
                    values[i] = null;
                values[0] = value;
                VectorRescaler.PrependRange(vector, values);
            }
            else
                vector[dataIndex] = value;
        }
        /// <summary>
        /// Same merge logic as the numeric version, with one difference in the union branch.
        /// </summary>
        public static void Merge(StringVector vector, RangeUri range, string[] values)
        {
            if (vector.Range.StartValue != range.StartValue || vector.Range.EndValue != range.EndValue)
            {
                if (vector.Range.ContainsRange(range))
                {
                    Array.Copy(values, 0, vector.Data, (range.StartValue - vector.Range.StartValue), values.Length);
                }
                else
                {
                    RangeUri unionRange = vector.Range.Merge(range);
                    // No Fill runs here, so union positions covered by neither range keep null.
                    string[] newValues = new string[unionRange.GetIndexesSize()];
                    System.Array.Copy(vector.Data, 0, newValues, vector.Range.StartValue - unionRange.StartValue, vector.Size);
                    System.Array.Copy(values, 0, newValues, (range.StartValue - unionRange.StartValue), values.Length);
                    vector.Data = newValues;
                    vector.RangeUri = unionRange.GetUri();
                }
            }
            else
            {
                if (vector.Size == values.Length)
                    System.Array.Copy(values, vector.Data, values.Length);
            }
        }
        #endregion

        #region DateVector Methods
        /// <summary>
        /// Appends like the numeric version, but each incoming DateTime is first replaced with the
        /// result of CoreGlobals.GetLocalDateTime.
        /// </summary>
        public static void AppendRange(DateVector vector, DateTime[] values)
        {
            if (values == null) return;
            if (values.Length == 0) return;
            RangeUri range = new RangeUri(vector.RangeUri, RangeKind.Vector).Append(values.Length);
            DateTime[] oldData = new DateTime[range.GetIndexesSize()];
            // The conversion writes back into the caller's values array, so the caller sees the
            // converted DateTime values afterwards.
            for (int i = 0; i < values.Length; i++)
                values[i] = CoreGlobals.GetLocalDateTime(values[i]);
            System.Array.Copy(vector.Data, oldData, vector.Size);
            System.Array.Copy(values, 0, oldData, vector.Size, values.Length);
            vector.Data = oldData;
            vector.RangeUri = range.GetUri();
        }
        /// <summary>
        /// Prepends like the numeric version, converting each kept value with GetLocalDateTime.
        /// </summary>
        public static void PrependRange(DateVector vector, DateTime[] values)
        {
            if (values == null) return;
            if (values.Length == 0) return;
            if (vector.Range.StartValue <= 1) return;
            RangeUri range = new RangeUri(vector.RangeUri, RangeKind.Vector).Prepend(values.Length);
            DateTime[] oldData = new DateTime[range.GetIndexesSize()];
            if ((vector.Range.StartValue - values.Length) < 1)
                Array.Resize(ref values, ((vector.Range.StartValue - 2) + 1));
            // Conversion runs after trimming, so only values that are stored get converted; when
            // Array.Resize ran, the caller's original array is left unconverted.
            for (int i = 0; i < values.Length; i++)
                values[i] = CoreGlobals.GetLocalDateTime(values[i]);
            System.Array.Copy(values, oldData, values.Length);
            System.Array.Copy(vector.Data, 0, oldData, values.Length, vector.Size);
            vector.Data = oldData;
            vector.RangeUri = range.GetUri();
            vector.ShiftRevertibleIndexes(values.Length);
        }
        /// <summary>
        /// DateTime counterpart of GetVector; values come from the slicing GetValues without any
        /// local-time conversion.
        /// </summary>
        public static DateVector GetVector(DateVector vector, int startValue, int endValue, RescalingOption options)
        {
            DateTime[] values = GetValues(vector, startValue, endValue, options);
            DateVector resultVector = new DateVector(vector.Range.Merge(startValue, endValue), values);
            if (vector.Properties != null)
                resultVector.Properties = vector.Properties.Clone();
            return resultVector;
        }
        /// <summary>
        /// Same slicing as the numeric version; out-of-data positions get default(DateTime).
        /// </summary>
        public static DateTime[] GetValues(DateVector vector, int startValue, int endValue, RescalingOption options)
        {
            DateTime[] resultValues = new DateTime[0];

            if (startValue != 0 && endValue != 0)
            {
                RangeUri sourceRange = vector.Range;
                RangeUri resultRange = vector.Range.Merge(startValue, endValue);
                DateTime[] sourceValues = vector.Data;
                if (resultRange.GetIndexesSize() < 1) return resultValues;
                resultValues = new DateTime[resultRange.GetIndexesSize()];
                int startIndex = 0; // use first value as startValue
                if (resultRange.StartValue < sourceRange.StartValue)
                {
                    startIndex = (1 - resultRange.GetIndexesSize(resultRange.StartValue, sourceRange.StartValue));
                }
                else if (resultRange.StartValue > sourceRange.StartValue)
                {// use merged result startValue
                    startIndex = (resultRange.GetIndexesSize(sourceRange.StartValue, resultRange.StartValue) - 1);
                }

                int sourceLength = sourceValues.Length;
                int valueIndex = 0;
                for (int index = startIndex; index < resultValues.Length + startIndex; index++)
                {
                    if (index >= 0 && index < sourceLength)
                        resultValues[valueIndex] = sourceValues[index];
                    else
                        resultValues[valueIndex] = new DateTime();
                    valueIndex++;
                }
            }
            else
                resultValues = (DateTime[])vector.Data.Clone();

            return resultValues;
        }
        /// <summary>
        /// Same fitting rules as the numeric overload, after converting every incoming value with
        /// GetLocalDateTime.
        /// </summary>
        public static DateTime[] GetValues(RangeUri rangeUri, DateTime[] values)
        {
            DateTime[] result = new DateTime[0];
            if (values != null && values.Length > 0)
            {
                // Conversion rewrites the caller's array in place, and it happens before the
                // length checks, so even a returned same-length array holds converted values.
                for (int i = 0; i < values.Length; i++)
                    values[i] = CoreGlobals.GetLocalDateTime(values[i]);

                if (!rangeUri.IsOpenEnded)
                {
                    int size = rangeUri.GetIndexesSize();
                    if (values.Length == size)
                        result = values;
                    else if (values.Length > size)
                    {
                        result = new DateTime[size];
                        System.Array.Copy(values, result, result.Length);
                    }
                    else if (values.Length < size)
                    {
                        result = new DateTime[size];
                        System.Array.Copy(values, result, values.Length);
                        // Padding slots past the supplied values hold default(DateTime).
                        Fill(result, new DateTime(), values.Length);
                    }
                }
                else
                {
                    if (rangeUri.HasStartValue)
                    {
                        RangeUri appendedRange = rangeUri.Append(values.Length);
                        rangeUri.SetUri(appendedRange.GetUri(), RangeKind.Vector);
                        result = GetValues(rangeUri, values);
                    }
                    else
                        rangeUri.SetUri(RangeUri.GetDefault());
                }
            }
            else if (!rangeUri.IsOpenEnded)
            {
                // With no values a closed range yields default(DateTime) in every slot.
                result = new DateTime[rangeUri.GetIndexesSize()];
                Fill(result, new DateTime(), 0);
            }
            return result;
        }
        /// <summary>
        /// Grows the vector like the numeric SetValue with default(DateTime) gaps; values passed to
        /// AppendRange or PrependRange are converted there, while the in-range branch calls no
        /// GetLocalDateTime here.
        /// </summary>
        public static void SetValue(DateVector vector, int index, DateTime value)
        {
            int dataIndex = vector.IndexOf(index);

            if (dataIndex >= vector.Size)
            {
                DateTime[] values = new DateTime[(dataIndex - vector.Size) + 1];
                for (int i = 0; i < values.Length; i++)
                    values[i] = new DateTime();
                values[(values.Length - 1)] = value;
                VectorRescaler.AppendRange(vector, values);
            }
            else if (dataIndex < 0)
            {
                DateTime[] values = new DateTime[Math.Abs(dataIndex)];
                for (int i = 0; i < values.Length; i++)
                    values[i] = new DateTime();
                values[0] = value;
                VectorRescaler.PrependRange(vector, values);
            }
            else
                vector[dataIndex] = value;
        }
        /// <summary>
        /// Same merge logic as the numeric version, without local-time conversion of the incoming
        /// values.
        /// </summary>
        public static void Merge(DateVector vector, RangeUri range, DateTime[] values)
        {
            if (vector.Range.StartValue != range.StartValue || vector.Range.EndValue != range.EndValue)
            {
                if (vector.Range.ContainsRange(range))
                {
                    Array.Copy(values, 0, vector.Data, (range.StartValue - vector.Range.StartValue), values.Length);
                }
                else
                {
                    RangeUri unionRange = vector.Range.Merge(range);
                    // No Fill runs, so union positions covered by neither range keep
                    // default(DateTime).
                    DateTime[] newValues = new DateTime[unionRange.GetIndexesSize()];
                    System.Array.Copy(vector.Data, 0, newValues, vector.Range.StartValue - unionRange.StartValue, vector.Size);
                    System.Array.Copy(values, 0, newValues, (range.StartValue - unionRange.StartValue), values.Length);
                    vector.Data = newValues;
                    vector.RangeUri = unionRange.GetUri();
                }
            }
            else
            {
                if (vector.Size == values.Length)
                    System.Array.Copy(values, vector.Data, values.Length);
            }
        }
        #endregion

        #region BooleanVector Methods
        /// <summary>
        /// Same append as the numeric version for boolean data.
        /// </summary>
        public static void AppendRange(BooleanVector vector, bool[] values)
        {
            if (values == null) return;
            if (values.Length == 0) return;
            RangeUri range = new RangeUri(vector.RangeUri, RangeKind.Vector).Append(values.Length);
            bool[] oldData = new bool[range.GetIndexesSize()];
            System.Array.Copy(vector.Data, oldData, vector.Size);
            System.Array.Copy(values, 0, oldData, vector.Size, values.Length);
            vector.Data = oldData;
            vector.RangeUri = range.GetUri();
        }
        /// <summary>
        /// Same front extension as the numeric version for boolean data, including the start-1
        /// limit.
        /// </summary>
        public static void PrependRange(BooleanVector vector, bool[] values)
        {
            if (values == null) return;
            if (values.Length == 0) return;
            if (vector.Range.StartValue <= 1) return;
            RangeUri range = new RangeUri(vector.RangeUri, RangeKind.Vector).Prepend(values.Length);
            bool[] oldData = new bool[range.GetIndexesSize()];
            if ((vector.Range.StartValue - values.Length) < 1)
                Array.Resize(ref values, ((vector.Range.StartValue - 2) + 1));
            System.Array.Copy(values, oldData, values.Length);
            System.Array.Copy(vector.Data, 0, oldData, values.Length, vector.Size);
            vector.Data = oldData;
            vector.RangeUri = range.GetUri();
            vector.ShiftRevertibleIndexes(values.Length);
        }
        /// <summary>
        /// Boolean counterpart of GetVector; Properties are cloned the same way.
        /// </summary>
        public static BooleanVector GetVector(BooleanVector vector, int startValue, int endValue, RescalingOption options)
        {
            bool[] values = GetValues(vector, startValue, endValue, options);
            BooleanVector resultVector = new BooleanVector(vector.Range.Merge(startValue, endValue), values);
            if (vector.Properties != null)
                resultVector.Properties = vector.Properties.Clone();
            return resultVector;
        }
        /// <summary>
        /// Same slicing as the numeric version; positions outside the source data become false, so
        /// a filled gap cannot be told apart from a stored false.
        /// </summary>
        public static bool[] GetValues(BooleanVector vector, int startValue, int endValue, RescalingOption options)
        {
            bool[] resultValues = new bool[0];

            if (startValue != 0 && endValue != 0)
            {
                RangeUri sourceRange = vector.Range;
                RangeUri resultRange = vector.Range.Merge(startValue, endValue);
                bool[] sourceValues = vector.Data;
                if (resultRange.GetIndexesSize() < 1) return resultValues;
                resultValues = new bool[resultRange.GetIndexesSize()];
                int startIndex = 0; // use first value as startValue
                if (resultRange.StartValue < sourceRange.StartValue)
                {
                    startIndex = (1 - resultRange.GetIndexesSize(resultRange.StartValue, sourceRange.StartValue));
                }
                else if (resultRange.StartValue > sourceRange.StartValue)
                {// use merged result startValue
                    startIndex = (resultRange.GetIndexesSize(sourceRange.StartValue, resultRange.StartValue) - 1);
                }

                int sourceLength = sourceValues.Length;
                int valueIndex = 0;
                for (int index = startIndex; index < resultValues.Length + startIndex; index++)
                {
                    if (index >= 0 && index < sourceLength)
                        resultValues[valueIndex] = sourceValues[index];
                    else
                        resultValues[valueIndex] = false;
                    valueIndex++;
                }
            }
            else
                resultValues = (bool[])vector.Data.Clone();

            return resultValues;
        }
        /// <summary>
        /// Same fitting rules as the numeric overload, with false as the padding value.
        /// </summary>
        public static bool[] GetValues(RangeUri rangeUri, bool[] values)
        {
            bool[] result = new bool[0];
            if (values != null && values.Length > 0)
            {
                if (!rangeUri.IsOpenEnded)
                {
                    int size = rangeUri.GetIndexesSize();
                    if (values.Length == size)
                        result = values;
                    else if (values.Length > size)
                    {
                        result = new bool[size];
                        System.Array.Copy(values, result, result.Length);
                    }
                    else if (values.Length < size)
                    {
                        result = new bool[size];
                        System.Array.Copy(values, result, values.Length);
                        Fill(result, false, values.Length);
                    }
                }
                else
                {
                    if (rangeUri.HasStartValue)
                    {
                        RangeUri appendedRange = rangeUri.Append(values.Length);
                        rangeUri.SetUri(appendedRange.GetUri(), RangeKind.Vector);
                        result = GetValues(rangeUri, values);
                    }
                    else
                        rangeUri.SetUri(RangeUri.GetDefault());
                }
            }
            else if (!rangeUri.IsOpenEnded)
            {
                result = new bool[rangeUri.GetIndexesSize()];
                Fill(result, false, 0);
            }
            return result;
        }
        /// <summary>
        /// Grows the vector like the numeric SetValue, with false in the gap slots.
        /// </summary>
        public static void SetValue(BooleanVector vector, int index, bool value)
        {
            int dataIndex = vector.IndexOf(index);

            if (dataIndex >= vector.Size)
            {
                bool[] values = new bool[(dataIndex - vector.Size) + 1];
                for (int i = 0; i < values.Length; i++)
                    values[i] = false;
                values[(values.Length - 1)] = value;
                VectorRescaler.AppendRange(vector, values);
            }
            else if (dataIndex < 0)
            {
                bool[] values = new bool[Math.Abs(dataIndex)];
                for (int i = 0; i < values.Length; i++)
                    values[i] = false;
                values[0] = value;
                VectorRescaler.PrependRange(vector, values);
            }
            else
                vector[dataIndex] = value;
        }
        /// <summary>
        /// Same merge logic as the numeric version for boolean data.
        /// </summary>
        public static void Merge(BooleanVector vector, RangeUri range, bool[] values)
        {
            if (vector.Range.StartValue != range.StartValue || vector.Range.EndValue != range.EndValue)
            {
                if (vector.Range.ContainsRange(range))
                {
                    Array.Copy(values, 0, vector.Data, (range.StartValue - vector.Range.StartValue), values.Length);
                }
                else
                {
                    RangeUri unionRange = vector.Range.Merge(range);
                    // Union positions covered by neither range keep the array default, false.
                    bool[] newValues = new bool[unionRange.GetIndexesSize()];
                    System.Array.Copy(vector.Data, 0, newValues, vector.Range.StartValue - unionRange.StartValue, vector.Size);
                    System.Array.Copy(values, 0, newValues, (range.StartValue - unionRange.StartValue), values.Length);
                    vector.Data = newValues;
                    vector.RangeUri = unionRange.GetUri();
                }
            }
            else
            {
                if (vector.Size == values.Length)
                    System.Array.Copy(values, vector.Data, values.Length);
            }
        }
        #endregion
    }
}
