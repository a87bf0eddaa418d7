/*
 * A serializable QualityFact subtype carrying an Event; getEvent returns null and setEvent keeps
 * nothing.
 */
using System;

namespace com.obteto.dataquality
{
	public class CheckEvent : QualityFact, java.io.Serializable
	{

		public CheckEvent() : base()
		{
		}

		public com.obteto.@event.Event getEvent()
		{
			return null;
		}

		public void setEvent(com.obteto.@event.Event p1)
		{
		}
	}

}
