/*
 * Offers unit conversion lookups and registration methods, but keeps no registry: both convert
 * overloads return null instead of a converted array, each lookup returns null, and each add or
 * set method discards its arguments.
 */
using System;
using System.Runtime;


namespace com.obteto.conversion
{
	public class UnitConversion
	{
		public UnitConversion()
		{
		}

		public double[] convert(global::com.obteto.conversion.unit.Conversion source, global::com.obteto.conversion.unit.Conversion target, double[] values, global::java.util.List properties, bool flag)
		{
			return null;
		}

		/// <summary>
		/// Returns null for any pair of unit codes, so even converting a unit to itself yields no
		/// array.
		/// </summary>
		public double[] convert(global::java.lang.String sourceUnit, global::java.lang.String targetUnit, double[] values, global::java.util.List properties, bool flag)
		{
			return null;
		}

		public global::java.util.List getConversionsFrom(global::java.lang.String unit)
		{
			return null;
		}

		public global::java.util.List getSupportedUnits()
		{
			return null;
		}

		public global::com.obteto.conversion.unit.Conversion getConversionFactor(global::java.lang.String unit)
		{
			return null;
		}

		public global::com.obteto.conversion.unit.Dimension getDimension(global::java.lang.String name)
		{
			return null;
		}

		public global::java.util.List getMetricSupport()
		{
			return null;
		}

		/// <summary>
		/// Registering conversions here has no effect on getSupportedUnits, getAllUnits or
		/// getConversionFactor, which still return null.
		/// </summary>
		public void addConversions(global::java.util.List conversions)
		{
		}

		public void addConversion(global::com.obteto.conversion.unit.Unit unit)
		{
		}

		public void addConversion(global::java.lang.String code, global::com.obteto.conversion.unit.Conversion conversion)
		{
		}

		public void setMetricSupport(global::java.util.List metricSupport)
		{
		}

		public void addDimension(global::java.lang.String name, global::com.obteto.conversion.unit.Dimension dimension)
		{
		}

		public global::java.util.List getAllUnits()
		{
			return null;
		}
	}
}
