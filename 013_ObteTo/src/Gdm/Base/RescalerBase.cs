using System;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;


namespace ObteTo.Gdm.Base
{
    ///<summary>
    /// Class providing rescaling methods for the supported data types in GDM
    ///</summary>
    [ComVisible(false)]
    public abstract class RescalerBase
    {   

        #region Double
        /// <overloads>
        /// Rescales the value using the specified scaling and rescaling options.
        /// </overloads>
        /// <param name="scale">Scaling method used for data points.</param>
        /// <param name="values">Data points.</param>
        /// <param name="options">Rescaling options.</param>
        /// <returns>Rescaled value.</returns>
        ///<summary>
        /// Rescales the value using the specified scaling and rescaling options. 
        ///</summary>
        public static double ScaleUp(ScaleMethod scale, double[] values, RescalingOption options)
        {
            // NaN is the missing marker; it is returned for empty input and for any method that
            // finds no usable value, and it is never rounded.
            double result = double.NaN;

            if (values == null || values.Length == 0)
            {
                return IsMissing(result) ? result : Math.Round(result, 12);
            }

            // A ScaleMethod with no case here leaves the result NaN, so the caller sees a missing
            // value.
            switch (scale)
            {
                case ScaleMethod.Beginning:
                    // With IgnoreMissing set, the first value that is neither NaN nor infinite is
                    // taken. Without it, element 0 is taken as it is, even when it is missing.
                    if (options.HasFlag(RescalingOption.IgnoreMissing))
                    {
                        for (int i = 0; i < values.Length; i++)
                        {
                            if (!IsMissing(values[i]))
                            {
                                result = values[i];
                                break;
                            }
                        }
                    }
                    else
                    {
                        // This can return NaN or an infinity unchanged, because the element is not
                        // checked.
                        result = values[0];
                    }
                    break;
                case ScaleMethod.End:
                    if (options.HasFlag(RescalingOption.IgnoreMissing))
                    {
                        // This scans backwards and stops at the first usable value from the end.
                        for (int i = values.Length - 1; i > -1; i--)
                        {
                            if (!IsMissing(values[i]))
                            {
                                result = values[i];
                                break;
                            }
                        }
                    }
                    else
                    {
                        result = values[values.Length - 1];
                    }
                    break;
                case ScaleMethod.High:
                    // High always skips missing points, whatever the options say. MinValue is a
                    // sentinel, and it becomes NaN again if no value beat it.
                    result = double.MinValue;
                    for (int i = 0; i < values.Length; i++)
                        if (!IsMissing(values[i]) && values[i] > result)
                            result = values[i];

                    // A series whose real maximum is exactly double.MinValue is also reported as
                    // NaN.
                    if (result == double.MinValue)
                        result = double.NaN;

                    break;
                case ScaleMethod.Low:
                    // Low always skips missing points. MaxValue is a sentinel, and a real value
                    // equal to it is reported as NaN.
                    result = double.MaxValue;
                    for (int i = 0; i < values.Length; i++)
                        if (!IsMissing(values[i]) && values[i] < result)
                            result = values[i];

                    if (result == double.MaxValue)
                        result = double.NaN;

                    break;
                case ScaleMethod.Summed:
                    // The running sum starts as NaN, so the first usable value seeds it and there
                    // is no added 0.
                    result = double.NaN;
                    for (int i = 0; i < values.Length; i++)
                        if (!IsMissing(values[i]))
                        {
                            // After a missing point resets the sum to NaN, the next usable value
                            // starts a new sum. So without IgnoreMissing, only values after the
                            // last gap are counted. For example, {1, NaN, 2, 3} gives 5, not NaN.
                            if (IsMissing(result))
                            {
                                result = values[i];
                            }
                            else
                            {
                                result += values[i];
                            }
                        }
                        else if (!options.HasFlag(RescalingOption.IgnoreMissing))
                        {
                            // A missing point discards everything summed so far, but later values
                            // still rebuild the sum.
                            result = double.NaN;
                        }
                    break;
                case ScaleMethod.Averaged:
                    {
                        // cnt counts the usable points in the current sum. When IgnoreMissing is
                        // off, a gap clears cnt together with the sum. For example, {1, NaN, 2, 3}
                        // gives (2 + 3) / 2 = 2.5.
                        int cnt = 0;
                        result = double.NaN;
                        for (int i = 0; i < values.Length; i++)
                            if (!IsMissing(values[i]))
                            {
                                if (IsMissing(result))
                                {
                                    result = values[i];
                                }
                                else
                                {
                                    result += values[i];
                                }
                                cnt++;
                            }
                            else if (!options.HasFlag(RescalingOption.IgnoreMissing))
                            {
                                cnt = 0;
                                // This reset behaves like the one in Summed. Values before the gap
                                // are dropped from both the sum and cnt.
                                result = double.NaN;
                            }

                        // The division is skipped when no usable value followed the last reset, so
                        // NaN stays NaN.
                        if (!IsMissing(result) && cnt > 0)
                            result /= cnt;
                    }
                    break;
                case ScaleMethod.Multiplied:
                    // The product has the same seed and reset rules as Summed. A missing point
                    // restarts the product from the next usable value.
                    result = double.NaN;
                    for (int i = 0; i < values.Length; i++)
                    {
                        if (!IsMissing(values[i]))
                        {
                            if (IsMissing(result))
                            {
                                result = values[i];
                            }
                            else
                            {
                                result *= values[i];
                            }
                        }
                        else if (!options.HasFlag(RescalingOption.IgnoreMissing))
                        {
                            result = double.NaN;
                        }
                    }
                    break;
            }

            // Rounding to 12 decimals removes floating-point noise from sums and products, for
            // example 0.1 + 0.2 becomes 0.3.
            return IsMissing(result) ? result : Math.Round(result, 12);
        }

        /// <summary>
        /// Rescales the value using the specified scaling and rescaling options.
        /// </summary>
        /// <param name="scale">Scaling method used for data points.</param>
        /// <param name="value">Value to be rescaled.</param>
        /// <param name="periods">Length of the data</param>
        /// <param name="options">Rescaling options.</param>
        /// <returns>Rescaled value.</returns>
        public static double[] ScaleDown(ScaleMethod scale, double value, int periods, RescalingOption options)
        {
            // For zero or negative periods the result is a one-element array holding the default
            // value 0, not an empty array.
            if (periods < 1)
            {
                return new double[1];
            }

            double[] df = new double[periods];

            switch (scale)
            {
                // The level-type methods repeat the value in every period, including a NaN value.
                case ScaleMethod.Averaged:
                case ScaleMethod.Beginning:
                case ScaleMethod.End:
                case ScaleMethod.Low:
                case ScaleMethod.High:
                    {
                        for (int i = 0; i < df.Length; i++)
                        {
                            df[i] = value;
                        }
                        break;
                    }
                case ScaleMethod.Summed:
                    {
                        // Summed splits the total evenly so that the parts add back up under
                        // ScaleUp. For example, 12 over 4 periods gives 3 each. A missing value
                        // gives NaN in every period.
                        double v = double.NaN;
                        if (!IsMissing(value))
                        {
                            v = value / periods;
                        }

                        for (int i = 0; i < df.Length; i++)
                        {
                            df[i] = v;
                        }
                        break;
                    }
                // Multiplied uses the periods-th root so that the product of the parts equals the
                // value. For example, 8 over 3 periods gives 2 each. A negative value with an even
                // number of periods gives NaN from Math.Pow.
                case ScaleMethod.Multiplied:
                    {
                        double v = double.NaN;
                        if (!IsMissing(value))
                        {
                            v = Math.Pow(value, 1.0/periods);
                        }

                        for (int i = 0; i < df.Length; i++)
                        {
                            df[i] = v;
                        }
                        break;
                    }
            }

            return df;
        }


        ///<summary>
        /// Fill up incomplete data series
        ///</summary>
        ///<param name="values">data array</param>
        ///<param name="method">filling technique</param>
        public static void Fill(double[] values, FillMethod method)
        {
            // Fill works in place. Only NaN counts as a gap here (Forward and Backward check
            // IsNaN), so infinities are kept and used as fill values.
            if (values == null || values.Length == 0)
                return;
            switch (method)
            {
                case FillMethod.Forward:
                    // Leading NaNs stay NaN because no earlier value exists to copy forward.
                    double last0 = double.NaN;
                    for (int i0 = 0; i0 < values.Length; i0++)
                    {
                        if (double.IsNaN(values[i0]) && !double.IsNaN(last0))
                            values[i0] = last0;
                        else
                            last0 = values[i0];
                    }
                    break;
                case FillMethod.Backward:
                    // This is the mirror of Forward. Trailing NaNs stay NaN.
                    double last1 = double.NaN;
                    for (int i1 = values.Length - 1; i1 > -1; i1--)
                    {
                        if (double.IsNaN(values[i1]) &&
                            !double.IsNaN(last1))
                            values[i1] = last1;
                        else
                            last1 = values[i1];
                    }
                    break;
                // Each gap point gets a straight-line estimate between the last known value and
                // the next known value. The indices are 1-based: index is the 1-based position of
                // last, and fmv and ln are the 1-based positions of the current point and of next.
                // For example, {1, NaN, NaN, 4} fills 2 and 3.
                case FillMethod.Interpolate:
                    {
                        // last interpoled value
                        double last = double.NaN;

                        // index of the last not mssing value
                        int index = 1;
                        for (int i = 0; i < values.Length; i++)
                        {
                            // This uses the extension IsMissing, which this code calls on double
                            // and DateTime values.
                            if (values[i].IsMissing())
                            {
                                // index of the first missing value
                                int fmv = i + 1;
                                // index of the fist non missing value
                                // starting from the rest
                                int fn = 0;
                                // This searches from i for the next value that is not missing. fn
                                // equals Length when the gap runs to the end.
                                for (fn = i; fn < values.Length && values[fn].IsMissing(); fn++)
                                { }

                                // For a trailing gap there is no next value, and the point falls
                                // back below to last, which carries the last value forward.
                                if (fn < values.Length)
                                {
                                    int ln = fn + 1;
                                    double next = values[fn];
                                    double rs;
                                    // interpolate
                                    if (!last.IsMissing() && !next.IsMissing())
                                    {
                                        // This is linear interpolation. The step (next - last) /
                                        // (ln - index) is added (fmv - index) times. For example,
                                        // last = 1 at position 1 and next = 4 at position 4 give 1
                                        // + 1·3/3 = 2 at position 2.
                                        rs = last + (fmv - index) * (next - last) / (ln - index);
                                    }
                                    // fill down
                                    else if (!last.IsMissing())
                                    {
                                        rs = last;
                                    }
                                    // take next
                                    else
                                    {
                                        // For a leading gap there is no earlier value, so the gap
                                        // takes the next value (a backward fill).
                                        rs = next;
                                    }
                                    // save result
                                    if (!rs.IsMissing())
                                        values[i] = Round(last, next, rs);
                                }

                                // A trailing gap copies the last value. A leading gap that has no
                                // next value stays NaN.
                                if (values[i].IsMissing())
                                    values[i] = last;
                            }
                            else
                            {
                                last = values[i];
                                // index holds the 1-based position of last, as the interpolation
                                // formula expects.
                                index = i + 1;
                            }
                        }
                    }
                    break;
                // The gap runs from i to fn. Every point in it gets the mean of the values on
                // either side, but last is never updated inside the gap, so all its points get the
                // same mean. Leading gaps are left missing.
                case FillMethod.Average:
                    {
                        double last = double.NaN;
                        for (int i = 0; i < values.Length; i++)
                        {
                            if (values[i].IsMissing() && !last.IsMissing())
                            {
                                int fn = i;
                                for (; fn < values.Length && values[fn].IsMissing(); fn++)
                                { }

                                // For a trailing gap there is no next value, and the gap is filled
                                // with last.
                                if (fn < values.Length)
                                {
                                    double next = values[fn];
                                    values[i] = Round(last, next, (last + next) / 2);
                                }

                                if (values[i].IsMissing())
                                    values[i] = last;
                            }
                            else
                            {
                                last = values[i];
                            }
                        }
                    }
                    break;
            }
        }


        // helper for rounding
        private static double Round(double v1, double v2, double rs)
        {
            // The decimal places come from the culture-dependent ToString, split on ".". Where the
            // decimal separator is not ".", neither value splits and rs comes back unrounded.
            string[] vals1 = Strings.Split(v1.ToString(), ".", StringSplitOptions.None);
            string[] vals2 = Strings.Split(v2.ToString(), ".", StringSplitOptions.None);
            // When both values have a fraction, the number of places is the larger of their
            // fraction lengths. For example, 1.5 and 2.25 give 2 places.
            if (vals1.Length == 2 && vals1.Length == vals2.Length)
            {
                rs = Math.Round(rs,
                                Math.Max(Strings.Len(vals1[1]), Strings.Len(vals2[1])));
            }
            else if (vals1.Length == 2)
            {
                rs = Math.Round(rs, Strings.Len(vals1[1]));
            }
            else if (vals2.Length == 2)
            {
                rs = Math.Round(rs, Strings.Len(vals2[1]));
            }

            return rs;
        }

        ///<summary>
        /// Fill up incomplete data
        ///</summary>
        ///<param name="values">data series</param>
        ///<param name="value">new value to fill with</param>
        ///<param name="startIndex">start period to be fill up</param>
        ///<param name="endIndex">end period to be filled up</param>
        public static void Fill(double[] values, double value,
                                int startIndex = 0, int endIndex = -1)
        {
            if (values == null || values.Length == 0)
                return;
            // -1 means "up to the last element". Both bounds are inclusive. Out-of-range indices
            // throw IndexOutOfRangeException, and startIndex > endIndex writes nothing.
            if (endIndex == -1)
                endIndex = values.Length - 1;
            while (startIndex <= endIndex)
            {
                values[startIndex] = value;
                startIndex++;
            }
        }

        ///<summary>
        /// Replace part of a data array with the provided one spanning
        /// from the beginning
        ///</summary>
        ///<param name="source">replacement data</param>
        ///<param name="destination">array where replacement data will be placed</param>
        ///<param name="length">length of the data to be copied</param>
        public static void Overlay(double[] source, double[] destination, int length)
        {
            // Array.Copy throws if length is larger than either array.
            Array.Copy(source, 0, destination, 0, length);
        }

        ///<summary>
        /// Replace part of a data array with the provided one spanning from
        /// a specific index
        ///</summary>
        ///<param name="source">replacement data</param>
        ///<param name="sourceIndex">start indexof the source array </param>
        ///<param name="destination">array where replacement data will be placed</param>
        ///<param name="destinationIndex">start indext where we starting placing the replacement</param>
        ///<param name="length">length of replacement data</param>
        public static void Overlay(double[] source, int sourceIndex, double[] destination,
                                   int destinationIndex, int length)
        {
            Array.Copy(source, sourceIndex, destination, destinationIndex, length);
        }

        ///<summary>
        /// Checks if the point is missing
        ///</summary>
        ///<param name="value"></param>
        ///<returns></returns>
        public static bool IsMissing(double value)
        {
            // Infinity counts as missing here, unlike in the NaN checks of the Forward and
            // Backward fills.
            return (Double.IsNaN(value) || Double.IsInfinity(value));
        }
        #endregion

        #region String
        /// <overloads>
        /// Rescales the value using the specified scaling and rescaling options.
        /// </overloads>
        /// <param name="scale">Scaling method used for data points.</param>
        /// <param name="values">Data points.</param>
        /// <param name="options">Rescaling options.</param>
        /// <returns>Rescaled value.</returns>
        public static string ScaleUp(ScaleMethod scale, string[] values, RescalingOption options)
        {
            if (values == null || values.Length == 0)
            {
                return null;
            }

            string result = null;

            switch (scale)
            {
                case ScaleMethod.Beginning:
                    if (options.HasFlag(RescalingOption.IgnoreMissing))
                    {
                        for (int i = 0; i < values.Length; i++)
                        {
                            if (!IsMissing(values[i]))
                            {
                                result = values[i];
                                break;
                            }
                        }
                    }
                    else
                    {
                        result = values[0];
                    }
                    break;
                case ScaleMethod.End:
                    if (options.HasFlag(RescalingOption.IgnoreMissing))
                    {
                        for (int i = values.Length - 1; i > -1; i--)
                        {
                            if (!IsMissing(values[i]))
                            {
                                result = values[i];
                                break;
                            }
                        }
                    }
                    else
                    {
                        result = values[values.Length - 1];
                    }
                    break;
                case ScaleMethod.High:
                    // Ordinal comparison against an empty start value: any non-empty string is
                    // greater than "", so the first usable string seeds the maximum.
                    result = string.Empty;
                    for (int i = 0; i < values.Length; i++)
                        if (!IsMissing(values[i]) && string.Compare(values[i], result, StringComparison.Ordinal) > 0)
                            result = values[i];
                    // Replace with null
                    if (string.IsNullOrEmpty(result))
                        result = null;

                    break;
                case ScaleMethod.Low:
                    // Ordinal minimum. The Length check lets the first usable string seed the
                    // result, because nothing compares below "".
                    result = string.Empty;
                    for (int i = 0; i < values.Length; i++)
                        if (!IsMissing(values[i]) && (result.Length == 0 || string.Compare(values[i], result, StringComparison.Ordinal) < 0))
                            result = values[i];
                    // Replace with null
                    if (string.IsNullOrEmpty(result))
                        result = null;
                    break;
                // Summed joins the usable strings with a space after each one, dropping only a
                // value equal to the one kept just before it. For example, {"a", "a", "b", "a"}
                // gives "a b a ". The result keeps its trailing space and is "" rather than null
                // when nothing is usable.
                case ScaleMethod.Summed:
                    {
                        var sb = new System.Text.StringBuilder(1024);
                        string prev = null;
                        for (int i = 0; i < values.Length; i++)
                        {
                            if (!IsMissing(values[i]) &&
                                !string.Equals(prev, values[i]))
                            {
                                prev = values[i];
                                sb.Append(prev).Append(Strings.Space(1));
                            }
                        }

                        result = sb.ToString();
                    }
                    break;
            }

            return result;
        }

        ///<summary>
        /// Rescales the value using the specified scaling and rescaling options.
        ///</summary>
        ///<param name="scale">Scaling method used for data points.</param>
        ///<param name="value">Value to be rescaled.</param>
        ///<param name="periods">Length of the data</param>
        ///<param name="options">Rescaling options.</param>
        ///<returns>Rescaled value.</returns>
        public static string[] ScaleDown(ScaleMethod scale, string value, int periods, RescalingOption options)
        {
            if (periods < 1)
            {
                // For zero or negative periods the result is a one-element array holding null.
                return new string[1];
            }

            var df = new string[periods];
            for (int i = 0; i < df.Length; i++)
            {
                df[i] = value;
            }

            return df;
        }

        ///<summary>
        /// Fill up incomplete data
        ///</summary>
        ///<param name="values">data series</param>
        ///<param name="value">new value to fill with</param>
        ///<param name="startIndex">start period to be fill up</param>
        ///<param name="endIndex">end period to be filled up</param>
        public static void Fill(string[] values, string value,
                                int startIndex = 0, int endIndex = -1)
        {
            if (values == null || values.Length == 0)
                return;
            if (endIndex == -1)
                endIndex = values.Length - 1;
            while (startIndex <= endIndex)
            {
                values[startIndex] = value;
                startIndex++;
            }
        }

        ///<summary>
        /// Replace part of a data array with the provided one spanning
        /// from the beginning
        ///</summary>
        ///<param name="source">replacement data</param>
        ///<param name="destination">array where replacement data will be placed</param>
        ///<param name="length">length of the data to be copied</param>
        public static void Overlay(string[] source, string[] destination, int length)
        {
            Array.Copy(source, 0, destination, 0, length);
        }

        ///<summary>
        /// Replace part of a data array with the provided one spanning from
        /// a specific index
        ///</summary>
        ///<param name="source">replacement data</param>
        ///<param name="sourceIndex">start indexof the source array </param>
        ///<param name="destination">array where replacement data will be placed</param>
        ///<param name="destinationIndex">start indext where we starting placing the replacement</param>
        ///<param name="length">length of replacement data</param>
        public static void Overlay(string[] source, int sourceIndex, string[] destination,
                                   int destinationIndex, int length)
        {
            Array.Copy(source, sourceIndex, destination, destinationIndex, length);
        }

        ///<summary>
        /// Checks if the point is missing
        ///</summary>
        ///<param name="value"></param>
        ///<returns></returns>
        public static bool IsMissing(string value)
        {
            // Both null and the empty string count as missing, which is why High and Low turn an
            // empty result into null.
            return string.IsNullOrEmpty(value);
        }
        #endregion

        #region DateTime

        /// <overloads>
        /// Rescales the value using the specified scaling and rescaling options.
        /// </overloads>
        /// <param name="scale">Scaling method used for data points.</param>
        /// <param name="values">Data points.</param>
        /// <param name="options">Rescaling options.</param>
        /// <returns>Rescaled value.</returns>
        public static DateTime ScaleUp(ScaleMethod scale, DateTime[] values, RescalingOption options)
        {
            // default(DateTime) is returned for empty input and for scale methods without a case
            // here. Summed, Averaged and Multiplied have no case.
            DateTime result = default(DateTime);

            if (values == null || values.Length == 0) return result;

            switch (scale)
            {
                case ScaleMethod.Beginning:
                    if (options.HasFlag(RescalingOption.IgnoreMissing))
                    {
                        for (int i = 0; i < values.Length; i++)
                        {
                            if (!IsMissing(values[i]))
                            {
                                result = values[i];
                                break;
                            }
                        }
                    }
                    else
                    {
                        result = values[0];
                    }
                    break;
                case ScaleMethod.End:
                    if (options.HasFlag(RescalingOption.IgnoreMissing))
                    {
                        for (int i = values.Length - 1; i > -1; i--)
                        {
                            if (!IsMissing(values[i]))
                            {
                                result = values[i];
                                break;
                            }
                        }
                    }
                    else
                    {
                        result = values[values.Length - 1];
                    }
                    break;
                case ScaleMethod.High:
                    result = DateTime.MinValue;
                    for (int i = 0; i < values.Length; i++)
                        if (!IsMissing(values[i]) && values[i] > result)
                        {
                            result = values[i];
                        }

                    // When no usable date is found, this returns tick 0 with Local kind. It equals
                    // MinValue in ticks but differs in Kind.
                    if (result == DateTime.MinValue)
                        result = new DateTime(0L, DateTimeKind.Local);
                    break;
                case ScaleMethod.Low:
                    result = DateTime.MaxValue;
                    for (int i = 0; i < values.Length; i++)
                        if (!IsMissing(values[i]) && values[i] < result)
                        {
                            result = values[i];
                        }

                    if (result == DateTime.MaxValue)
                        result = new DateTime(0L, DateTimeKind.Local);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Rescales the value using the specified scaling and rescaling options.
        /// </summary>
        /// <param name="scale">Scaling method used for data points.</param>
        /// <param name="value">Value to be rescaled.</param>
        /// <param name="periods">Length of the data</param>
        /// <param name="options">Rescaling options.</param>
        /// <returns>Rescaled value.</returns>
        public static DateTime[] ScaleDown(ScaleMethod scale,
                                           DateTime value, int periods,
                                           RescalingOption options)
        {
            if (periods < 1)
            {
                return new DateTime[1];
            }

            DateTime[] df = new DateTime[periods];

            for (int i = 0; i < df.Length; i++)
            {
                df[i] = value;
            }
            
            return df;
        }


        ///<summary>
        /// Fill up incomplete data
        ///</summary>
        ///<param name="values">data series</param>
        ///<param name="value">new value to fill with</param>
        ///<param name="startIndex">start period to be fill up</param>
        ///<param name="endIndex">end period to be filled up</param>
        public static void Fill(DateTime[] values, DateTime value,
                                int startIndex = 0, int endIndex = -1)
        {
            if (values == null || values.Length == 0)
                return;
            if (endIndex == -1)
                endIndex = values.Length - 1;
            while (startIndex <= endIndex)
            {
                values[startIndex] = value;
                startIndex++;
            }
        }

        ///<summary>
        /// Replace part of a data array with the provided one spanning
        /// from the beginning
        ///</summary>
        ///<param name="source">replacement data</param>
        ///<param name="destination">array where replacement data will be placed</param>
        ///<param name="length">length of the data to be copied</param>
        public static void Overlay(DateTime[] source, DateTime[] destination, int length)
        {
            Array.Copy(source, 0, destination, 0, length);
        }

        ///<summary>
        /// Replace part of a data array with the provided one spanning from
        /// a specific index
        ///</summary>
        ///<param name="source">replacement data</param>
        ///<param name="sourceIndex">start indexof the source array </param>
        ///<param name="destination">array where replacement data will be placed</param>
        ///<param name="destinationIndex">start indext where we starting placing the replacement</param>
        ///<param name="length">length of replacement data</param>
        public static void Overlay(DateTime[] source, int sourceIndex,
                                   DateTime[] destination, int destinationIndex,
                                   int length)
        {
            Array.Copy(source, sourceIndex, destination, destinationIndex, length);
        }

        ///<summary>
        /// Checks if the point is missing
        ///</summary>
        ///<param name="value"></param>
        ///<returns></returns>
        public static bool IsMissing(DateTime value)
        {
            // This relies on the DateTime extension IsMissing, whose rule is not shown here.
            return value.IsMissing();
        }
        #endregion

        #region Boolean
        /// <overloads>
        /// Rescales the value using the specified scaling and rescaling options.
        /// </overloads>
        /// <param name="scale">Scaling method used for data points.</param>
        /// <param name="values">Data points.</param>
        /// <param name="options">Rescaling options.</param>
        /// <returns>Rescaled value.</returns>
        public static bool ScaleUp(ScaleMethod scale, bool[] values, RescalingOption options)
        {
            if (values == null || values.Length == 0)
            {
                return false;
            }

            // false also serves as the missing marker, so with IgnoreMissing, Beginning and End
            // return the first or last true value, or false if none exists.
            bool result = false;

            switch (scale)
            {
                case ScaleMethod.Beginning:
                    if (options.HasFlag(RescalingOption.IgnoreMissing))
                    {
                        for (int i = 0; i < values.Length; i++)
                        {
                            if (!IsMissing(values[i]))
                            {
                                result = values[i];
                                break;
                            }
                        }
                    }
                    else
                    {
                        result = values[0];
                    }
                    break;
                case ScaleMethod.End:
                    if (options.HasFlag(RescalingOption.IgnoreMissing))
                    {
                        for (int i = values.Length - 1; i > -1; i--)
                        {
                            if (!IsMissing(values[i]))
                            {
                                result = values[i];
                                break;
                            }
                        }
                    }
                    else
                    {
                        result = values[values.Length - 1];
                    }
                    break;
                // Because false counts as missing, only true values pass the check. The result is
                // true when any element is true, which is a logical OR.
                case ScaleMethod.Summed:
                    bool prev = false;
                    for (int i = 0; i < values.Length; i++)
                    {
                        if (!IsMissing(values[i]) &&
                            !prev.Equals(values[i]))
                        {
                            prev = values[i];
                            result = result || prev;
                        }
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Rescales the value using the specified scaling and rescaling options.
        /// </summary>
        /// <param name="scale">Scaling method used for data points.</param>
        /// <param name="value">Value to be rescaled.</param>
        /// <param name="periods">Length of the data</param>
        /// <param name="options">Rescaling options.</param>
        /// <returns>Rescaled value.</returns>
        public static bool[] ScaleDown(ScaleMethod scale, bool value, int periods, RescalingOption options)
        {
            if (periods < 1)
            {
                return new bool[1];
            }

            bool[] df = new bool[periods];

            for (int i = 0; i < df.Length; i++)
            {
                df[i] = value;
            }

            return df;
        }


        ///<summary>
        /// Fill up incomplete data
        ///</summary>
        ///<param name="values">data series</param>
        ///<param name="value">new value to fill with</param>
        ///<param name="startIndex">start period to be fill up</param>
        ///<param name="endIndex">end period to be filled up</param>
        public static void Fill(bool[] values, bool value,
                                int startIndex = 0, int endIndex = -1)
        {
            if (values == null || values.Length == 0)
                return;
            if (endIndex == -1)
                endIndex = values.Length - 1;
            while (startIndex <= endIndex)
            {
                values[startIndex] = value;
                startIndex++;
            }
        }

        ///<summary>
        /// Replace part of a data array with the provided one spanning
        /// from the beginning
        ///</summary>
        ///<param name="source">replacement data</param>
        ///<param name="destination">array where replacement data will be placed</param>
        ///<param name="length">length of the data to be copied</param>
        public static void Overlay(bool[] source, bool[] destination, int length)
        {
            Array.Copy(source, 0, destination, 0, length);
        }

        ///<summary>
        /// Replace part of a data array with the provided one spanning from
        /// a specific index
        ///</summary>
        ///<param name="source">replacement data</param>
        ///<param name="sourceIndex">start indexof the source array </param>
        ///<param name="destination">array where replacement data will be placed</param>
        ///<param name="destinationIndex">start indext where we starting placing the replacement</param>
        ///<param name="length">length of replacement data</param>
        public static void Overlay(bool[] source, int sourceIndex,
                                   bool[] destination, int destinationIndex,
                                   int length)
        {
            Array.Copy(source, sourceIndex, destination, destinationIndex, length);
        }

        ///<summary>
        /// Checks if the point is missing
        ///</summary>
        ///<param name="value"></param>
        ///<returns></returns>
        public static bool IsMissing(bool value)
        {
            // false counts as missing, so a real false value cannot be told apart from a gap.
            return !value;
        }
        #endregion
    }
}
