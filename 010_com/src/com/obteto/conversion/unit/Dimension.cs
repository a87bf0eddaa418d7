/*
 * Abstract base for dimension classes such as Length and Mass, with name, unit and
 * allowed-conversion accessors that hold nothing: the getters and allowedToConvert return null,
 * and the add and set methods discard their arguments.
 */
using System;
using System.Runtime;


namespace com.obteto.conversion.unit
{
	public abstract class Dimension
	{
		public Dimension()
		{
		}

		public global::java.lang.String getName()
		{
			return null;
		}

		public void setName(global::java.lang.String name)
		{
		}

		public global::java.util.List getUnits()
		{
			return null;
		}

		public void addAllowedConversion(global::java.lang.String dimension, global::java.lang.String[] units)
		{
		}

		public void setAllowedConversion(global::java.util.Map allowedConversion)
		{
		}

		public global::java.util.Map getAllowedConversion()
		{
			return null;
		}

		public global::java.util.List getConversionDimensions()
		{
			return null;
		}

		/// <summary>
		/// Returns null for any other dimension, including this one.
		/// </summary>
		public global::java.lang.String[] allowedToConvert(global::com.obteto.conversion.unit.Dimension other)
		{
			return null;
		}

		public void addUnit(global::java.lang.String unit)
		{
		}
	}
}
