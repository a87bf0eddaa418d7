/*
 * Static conversions link CurveData, ForwardContract arrays, NumericSeries and strings taken
 * relative to an OnDate, with helpers for filling day counts, calculating off-peak curves and
 * counting periods. The class holds no state and no method reads its parameters. Every
 * reference-returning method returns null, both countPeriods overloads return 1 and
 * populateDaycount does nothing. A chain such as toCurve(toSeries(data, date), code) therefore
 * passes null along, and a caller must check for null before dereferencing any result.
 */
using System;
using com.lorvidex.data;
using com.lorvidex.calendar;
using java.util;
using java.text;
using com.obteto.types.type;
using com.obteto.gdm.template.core;

namespace com.lorvidex.curve {
    public class CurveUtil
    {
        public CurveUtil()
        {
        }

        /// <summary>
        /// The body is empty, so nothing is written into the CurveData passed in.
        /// </summary>
        public static void populateDaycount(CurveData param1, OnDate param2)
        {
        }

        /// <summary>
        /// Returns null even when the string and double arrays have equal length, since neither
        /// array is read.
        /// </summary>
        public static NumericSeries toSeries(java.lang.String[] param1, double[] param2, OnDate param3)
        {
          return null;
        }

        public static NumericSeries toSeries(CurveData param1, Calendaring param2, OnDate param3)
        {
          return null;
        }

        public static NumericSeries toSeries(ForwardContract[] param1)
        {
          return null;
        }

        public static NumericSeries toSeries(CurveData param1, OnDate param2)
        {
          return null;
        }

        public static NumericSeries toDeliverySeries(CurveData param1, OnDate param2)
        {
          return null;
        }

        public static NumericSeries toDeliverySeries(ForwardContract[] param1)
        {
          return null;
        }

        /// <summary>
        /// toRelative and toAbsolute both return null for any string and date, so a round trip
        /// through them does not give back the input string.
        /// </summary>
        public static java.lang.String toRelative(java.lang.String param1, OnDate param2)
        {
          return null;
        }

        public static java.lang.String toAbsolute(java.lang.String param1, OnDate param2)
        {
          return null;
        }

        public static CurveData asCurveData(CurveData param1, OnDate param2)
        {
          return null;
        }

        public static NumericSeries asSparseSeries(OnDate param1, ForwardContract[] param2)
        {
          return null;
        }

        public static NumericSeries asSparseSeries(OnDate param1, CurveData param2)
        {
          return null;
        }

        public static NumericSeries asDeliverySparseSeries(OnDate param1, ForwardContract[] param2)
        {
          return null;
        }

        public static CurveData toCurve(NumericSeries param1, java.lang.String param2)
        {
          return null;
        }

        /// <summary>
        /// Returns null for any pair of curves and codes, since none of the five arguments is read.
        /// </summary>
        public static CurveData calculateOffPeak(CurveData param1, CurveData param2, java.lang.String param3, java.lang.String param4, OnDate param5)
        {
          return null;
        }

        /// <summary>
        /// Returns 1 for any period code and pair of dates, including a second date earlier than
        /// the first.
        /// </summary>
        public static int countPeriods(java.lang.String param1, Date param2, Date param3)
        {
          return 1;
        }

        public static int countPeriods(java.lang.String param1, ForwardContract param2)
        {
          return 1;
        }
    }
}
