/*
 * Exposes a handle method that takes three strings and has an empty body.
 */
using System;

namespace com.obteto.intelligence.gd27
{

	public class GdmxGD27Handler
	{
		public GdmxGD27Handler()
		{
		}
		public void handle(java.lang.String p1, java.lang.String p2, java.lang.String p3)
		{
		}
	}
}
