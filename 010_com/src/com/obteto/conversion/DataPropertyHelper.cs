/*
 * Static helpers that take a property name and/or a property list, yet none reads its arguments:
 * each boolean method returns true, each double method returns 1, and each String or
 * SimpleProperty method returns null.
 */
using System;
using System.Runtime;


namespace com.obteto.conversion
{
	public class DataPropertyHelper
	{
		public DataPropertyHelper()
		{
		}

		public static bool hasCustomConverter(global::java.util.List properties)
		{
			return true;
		}

		public static bool hasVendorConverter(global::java.util.List properties)
		{
			return true;
		}

		public static double getPropertyAsDouble(global::java.lang.String name, global::java.util.List properties)
		{
			return 1d;
		}

		public static global::java.lang.String getCustomUnit(global::java.util.List properties)
		{
			return null;
		}

		/// <summary>
		/// Returns 1 for any input, as getVendorFactor, getDensity, getTimeFactor and
		/// getPropertyAsDouble also do, so a value multiplied by it, for example 5 × 1, stays 5.
		/// </summary>
		public static double getCustomFactor(global::java.util.List properties)
		{
			return 1d;
		}

		public static double getVendorFactor(global::java.util.List properties)
		{
			return 1d;
		}

		public static double getDensity(global::java.util.List properties)
		{
			return 1d;
		}

		public static global::java.lang.String getCurrencyProvider(global::java.util.List properties)
		{
			return null;
		}

		public static double getTimeFactor(global::java.util.List properties)
		{
			return 1d;
		}

		/// <summary>
		/// Returns true for any name, list and flag, even though getPropertyNamed returns null for
		/// the same arguments.
		/// </summary>
		public static bool containsName(global::java.lang.String name, global::java.util.List properties, bool flag)
		{
			return true;
		}

		public static global::java.lang.String getVendorUnit(global::java.util.List properties)
		{
			return null;
		}

		public static global::com.obteto.bean.SimpleProperty getPropertyNamed(global::java.lang.String name, global::java.util.List properties, bool flag)
		{
			return null;
		}
	}
}
