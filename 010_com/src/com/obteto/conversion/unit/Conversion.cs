/*
 * Describes a unit conversion by name, code, dimension and factor, but stores none of them: the
 * four-argument constructor discards its values, getFactor always returns 1, and the other getters
 * return null.
 */
using System;
using System.Runtime;


namespace com.obteto.conversion.unit
{
	public class Conversion
	{
		public Conversion(global::java.lang.String name, global::java.lang.String code, global::com.obteto.conversion.unit.Dimension dimension, double factor)
		{
		}

		public Conversion()
		{
		}

		public global::java.lang.String toString()
		{
			return null;
		}

		public global::java.lang.String getName()
		{
			return null;
		}

		/// <summary>
		/// Setters here return void, unlike those of Unit, and ignore their argument.
		/// </summary>
		public void setName(global::java.lang.String name)
		{
		}

		public global::java.lang.String getCode()
		{
			return null;
		}

		public void setCode(global::java.lang.String code)
		{
		}

		public double getFactor()
		{
			return 1d;
		}

		public global::com.obteto.conversion.unit.Dimension getDimension()
		{
			return null;
		}

		public void setFactor(double factor)
		{
		}

		public void setDimension(global::com.obteto.conversion.unit.Dimension dimension)
		{
		}
	}
}
