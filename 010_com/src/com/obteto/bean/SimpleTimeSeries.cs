/*
 * Implements java.io.Serializable and offers adding and looking up observations by LocalDateTime,
 * but nothing is stored: both add overloads return null, and every lookup and list getter returns
 * null.
 */
using System;
using System.Runtime;


namespace com.obteto.bean
{
	public class SimpleTimeSeries : global::java.io.Serializable
	{
		public SimpleTimeSeries()
		{
		}

		public global::com.obteto.bean.SimpleTimeSeries add(global::org.joda.time.LocalDateTime date, global::java.lang.Object value)
		{
			return null;
		}

		public global::com.obteto.bean.SimpleTimeSeries add(global::com.obteto.bean.Observation observation)
		{
			return null;
		}

		/// <summary>
		/// Returns null for any date and either flag value, the same result as the one-argument
		/// overload.
		/// </summary>
		public global::com.obteto.bean.Observation get(global::org.joda.time.LocalDateTime date, bool flag)
		{
			return null;
		}

		public global::com.obteto.bean.Observation get(global::org.joda.time.LocalDateTime date)
		{
			return null;
		}

		/// <summary>
		/// Returns null even after add calls, as getLastObservation does.
		/// </summary>
		public global::com.obteto.bean.Observation getFirstObservation()
		{
			return null;
		}

		public global::com.obteto.bean.Observation getLastObservation()
		{
			return null;
		}

		public global::java.util.List getValues()
		{
			return null;
		}

		public global::java.util.List getIndexes()
		{
			return null;
		}

		public global::java.util.List getObservations()
		{
			return null;
		}
	}
}
