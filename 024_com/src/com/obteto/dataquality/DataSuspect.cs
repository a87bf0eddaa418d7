/*
 * Serializable record of one suspect value: identifiers (id, check id, code, index, uri, model
 * uri), message, status, version, data set, test name and time, maximum threshold, allocation,
 * observation index and a DataAction array. The setters have empty bodies and the getters return
 * null or 1, so no value round-trips through an instance.
 */
using System;

namespace com.obteto.dataquality
{
	public class DataSuspect : java.io.Serializable
	{

		public DataSuspect()
		{
		}

		public void setProperty(java.lang.String p1)
		{
		}

		public java.lang.String getProperty()
		{
			return null;
		}

		public java.lang.String getMessage()
		{
			return null;
		}

		public DataAction[] getActions()
		{
			return null;
		}

		public int getId()
		{
			return 1;
		}

		public java.lang.String getIndex()
		{
			return null;
		}

		public java.util.Collection actions()
		{
			return null;
		}

		public void setId(int p1)
		{
		}

		public java.lang.String getCode()
		{
			return null;
		}

		public void setCode(java.lang.String p1)
		{
		}

		public java.lang.String getUri()
		{
			return null;
		}

		public void setMessage(java.lang.String p1)
		{
		}

		public void setStatus(int p1)
		{
		}

		public java.lang.String getModelUri()
		{
			return null;
		}

		public void setUri(java.lang.String p1)
		{
		}

		public int getStatus()
		{
			return 1;
		}

		public java.lang.String getVersion()
		{
			return null;
		}

		public void setVersion(java.lang.String p1)
		{
		}

		public java.lang.String getDataSet()
		{
			return null;
		}

		public void setDataSet(java.lang.String p1)
		{
		}

		public java.lang.String getTestName()
		{
			return null;
		}

		public void setTestName(java.lang.String p1)
		{
		}

		public java.util.Date getTestTime()
		{
			return null;
		}

		public void setTestTime(java.util.Date p1)
		{
		}

		public java.lang.String getThresholdMax()
		{
			return null;
		}

		public void setThresholdMax(java.lang.String p1)
		{
		}

		public java.lang.String getAllocatedTo()
		{
			return null;
		}

		public void setAllocatedTo(java.lang.String p1)
		{
		}

		public void setActions(DataAction[] p1)
		{
		}

		public void setObsIndex(java.util.Date p1)
		{
		}

		public java.util.Date getObsIndex()
		{
			return null;
		}

		/// <summary>
		/// Takes the observation index as a string next to the Date form that setObsIndex takes;
		/// neither setter stores its value.
		/// </summary>
		public void setObsIndexAsString(java.lang.String p1)
		{
		}

		public java.lang.String getObsIndexAsString()
		{
			return null;
		}

		public void setCheckId(int p1)
		{
		}

		public int getCheckId()
		{
			return 1;
		}

		/// <summary>
		/// Takes a suspect array and a date and returns null for any arguments, including an empty
		/// array or a null date.
		/// </summary>
		public static DataSuspect getSuspectByIndexDate(DataSuspect[] p1, java.util.Date p2)
		{
			return null;
		}

		/// <summary>
		/// Overload keyed by another suspect instead of a date; it also returns null whatever it is
		/// given.
		/// </summary>
		public static DataSuspect getSuspectByIndexDate(DataSuspect[] p1, DataSuspect p2)
		{
			return null;
		}

		public void setIndexLocal(java.lang.String p1)
		{
		}
	}

}
