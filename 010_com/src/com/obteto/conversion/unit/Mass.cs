/*
 * A Dimension subclass whose convert returns null for any input and whose addDefaultUnits
 * registers nothing with the given UnitConversion.
 */
using System.Runtime;


namespace com.obteto.conversion.unit
{
	public class Mass : global::com.obteto.conversion.unit.Dimension
	{
		public Mass()
		{
		}

		public double[] convert(global::com.obteto.conversion.unit.Conversion source, global::com.obteto.conversion.unit.Conversion target, double[] values, global::java.util.List properties, bool flag)
		{
			return null;
		}

		public void addDefaultUnits(global::com.obteto.conversion.UnitConversion unitConversion)
		{
		}
	}
}
