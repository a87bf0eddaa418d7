/*
 * Implements java.io.Serializable for a unit with a name, code, dimension, factor and time factor,
 * plus metric, base and time-based flags, but keeps no fields: boolean getters return true, double
 * getters return 1, String getters return null, and every setter returns null.
 */
using System;
using System.Runtime;


namespace com.obteto.conversion.unit
{
	public class Unit : global::java.io.Serializable
	{
		public Unit()
		{
		}

		/// <summary>
		/// Returns true for any argument, including null, so every pair of units compares equal
		/// here.
		/// </summary>
		public bool equals(global::com.obteto.conversion.unit.Unit other)
		{
			return true;
		}

		public global::java.lang.String toString()
		{
			return null;
		}

		/// <summary>
		/// Returns 1 for any argument, including when a unit is compared with itself.
		/// </summary>
		public int compareTo(global::com.obteto.conversion.unit.Unit other)
		{
			return 1;
		}

		public global::java.lang.String getName()
		{
			return null;
		}

		public global::com.obteto.conversion.unit.Unit setName(global::java.lang.String name)
		{
			return null;
		}

		public global::java.lang.String getCode()
		{
			return null;
		}

		public global::com.obteto.conversion.unit.Unit setCode(global::java.lang.String code)
		{
			return null;
		}

		public double getFactor()
		{
			return 1d;
		}

		public global::com.obteto.conversion.unit.Unit setTimeFactor(double timeFactor)
		{
			return null;
		}

		public double getTimeFactor()
		{
			return 1d;
		}

		public bool getIsMetric()
		{
			return true;
		}

		public global::java.lang.String getDimension()
		{
			return null;
		}

		public global::com.obteto.conversion.unit.Unit setFactor(double factor)
		{
			return null;
		}

		public global::com.obteto.conversion.unit.Unit setDimension(global::java.lang.String dimension)
		{
			return null;
		}

		public global::com.obteto.conversion.unit.Unit setIsMetric(bool isMetric)
		{
			return null;
		}

		public bool getIsBase()
		{
			return true;
		}

		public global::com.obteto.conversion.unit.Unit setIsBase(bool isBase)
		{
			return null;
		}

		public bool getIsTimeBased()
		{
			return true;
		}

		public global::com.obteto.conversion.unit.Unit setIsTimeBased(bool isTimeBased)
		{
			return null;
		}

		/// <summary>
		/// Copies nothing from source and returns null, so this unit's getters give the same
		/// results afterwards.
		/// </summary>
		public global::com.obteto.conversion.unit.Unit copyFrom(global::com.obteto.conversion.unit.Unit source)
		{
			return null;
		}
	}
}
