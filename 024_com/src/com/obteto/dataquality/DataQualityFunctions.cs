/*
 * Static entry points for sending an email, running a workflow from one or two strings, running a
 * job and building a GDMX string from an UpdateSeries; the void methods have empty bodies and
 * createGDMX returns null.
 */
using System;

namespace com.obteto.dataquality
{

	public class DataQualityFunctions
	{
		public DataQualityFunctions()
		{
		}
		public static void sendEmail(java.lang.String p1, java.lang.String p2, java.lang.String p3)
		{
		}
		public static void runWorkflow(java.lang.String p1)
		{
		}
		public static void runWorkflow(java.lang.String p1, java.lang.String p2)
		{
		}
		public static void runJob(java.lang.String p1)
		{
		}
		public static java.lang.String createGDMX(UpdateSeries p1)
		{
			return null;
		}
	}

}
