/*
 * Implements java.io.Serializable for a base/currency pair with a provider and a type, but holds
 * no fields: getType always returns Type.SPOT, the other getters return null, and each setter
 * returns null.
 */
using System;
using System.Runtime;


namespace com.obteto.conversion
{
	public class CurrencyPair : global::java.io.Serializable
	{
		public CurrencyPair()
		{
		}

		public global::java.lang.String toString()
		{
			return null;
		}

		/// <summary>
		/// Returns SPOT, the only member of com.obteto.conversion.Type, whatever setType was given.
		/// </summary>
		public global::com.obteto.conversion.Type getType()
		{
			return global::com.obteto.conversion.Type.SPOT;
		}

		public global::com.obteto.conversion.CurrencyPair setType(global::com.obteto.conversion.Type type)
		{
			return null;
		}

		public global::java.lang.String getCurrency()
		{
			return null;
		}

		public global::com.obteto.conversion.CurrencyPair setCurrency(global::java.lang.String currency)
		{
			return null;
		}

		/// <summary>
		/// getUri has no matching setter and returns null.
		/// </summary>
		public global::java.lang.String getUri()
		{
			return null;
		}

		public global::com.obteto.conversion.CurrencyPair setProvider(global::java.lang.String provider)
		{
			return null;
		}

		public global::com.obteto.conversion.CurrencyPair setBase(global::java.lang.String baseCurrency)
		{
			return null;
		}

		public global::java.lang.String getBase()
		{
			return null;
		}

		public global::java.lang.String getProvider()
		{
			return null;
		}
	}
}
