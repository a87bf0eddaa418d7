/*
 * Static helpers take ForwardContract values, or a value and two double arrays for forecast, and
 * none of them reads its arguments. No state is kept, every numeric method returns 1d and ADDALL
 * returns null, so results do not change with input.
 */
using System;

namespace com.lorvidex.curve {
    public class CurveMaths
    {
        public CurveMaths()
        {
        }

        /// <summary>
        /// Returns 1d for any four contracts, null ones included, because no parameter is read.
        /// </summary>
        public static double sum(ForwardContract param1, ForwardContract param2, ForwardContract param3, ForwardContract param4)
        {
          return 1d;
        }

        public static double sum(ForwardContract param1, ForwardContract param2, ForwardContract param3)
        {
          return 1d;
        }

        public static double sum(ForwardContract param1, ForwardContract param2)
        {
          return 1d;
        }

        /// <summary>
        /// The array is never indexed or measured, so a null or empty array still yields 1d.
        /// </summary>
        public static double sum(ForwardContract[] param1)
        {
          return 1d;
        }

        public static double average(ForwardContract param1, ForwardContract param2, ForwardContract param3)
        {
          return 1d;
        }

        public static double average(ForwardContract param1, ForwardContract param2)
        {
          return 1d;
        }

        public static double average(ForwardContract[] param1)
        {
          return 1d;
        }

        public static double average(ForwardContract param1, ForwardContract param2, ForwardContract param3, ForwardContract param4)
        {
          return 1d;
        }

        public static java.lang.String ADDALL()
        {
          return null;
        }

        /// <summary>
        /// Returns 1d whatever the first value and the two arrays hold, including arrays of unequal
        /// or zero length.
        /// </summary>
        public static double forecast(double param1, double[] param2, double[] param3)
        {
          return 1d;
        }
    }
}
