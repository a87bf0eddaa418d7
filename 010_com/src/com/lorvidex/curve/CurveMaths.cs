/*
 * Offers static sum, average and forecast helpers over forward contracts; each returns 1 without
 * reading any argument, and ADDALL returns null.
 */
using System;
using System.Collections.Generic;

namespace com.lorvidex.curve
{
	public class CurveMaths
	{
		/// <summary>
		/// Returns 1 for any array, an empty or null one included, with no contract value read.
		/// </summary>
		public static Double sum(ForwardContract[] cs)
		{
			return 1d;
		}

		public static Double sum(ForwardContract from, ForwardContract to)
		{
			return 1d;
		}

		public static Double sum(ForwardContract from, ForwardContract to, ForwardContract to2)
		{
			return 1d;
		}

		public static Double sum(ForwardContract from, ForwardContract to, ForwardContract to2, ForwardContract to3)
		{
			return 1d;
		}

		/// <summary>
		/// Returns 1 for an empty array, so no division by a zero count takes place.
		/// </summary>
		public static Double average(ForwardContract[] daysForApril)
		{
			return 1d;
		}

		public static Double average(ForwardContract from, ForwardContract to)
		{
			return 1d;
		}

		public static Double average(ForwardContract from, ForwardContract to, ForwardContract to2)
		{
			return 1d;
		}

		public static Double average(ForwardContract from, ForwardContract to, ForwardContract to2, ForwardContract to3)
		{
			return 1d;
		}

		public static Double forecast(Double percentSMPActual, Double[] curvePeriodCalcCWhhActuals, Double[] curveCwhh)
		{
			return 1d;
		}

        public static java.util.List ADDALL()
        {
            return null;
        }
    }
}
