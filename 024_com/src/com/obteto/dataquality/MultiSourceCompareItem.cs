/*
 * Groups comparison data for one code under a model and a period code, keeping the data in a
 * TreeMap. addData and the setters have empty bodies, so getData returns null even after
 * MultiSourceCompareData entries are added.
 */
using System;

namespace com.obteto.dataquality
{

	public class MultiSourceCompareItem
	{
		public MultiSourceCompareItem(java.lang.String p1)
		{
		}
		public MultiSourceCompareItem()
		{
		}
		public java.util.TreeMap getData()
		{
			return null;
		}
		public java.lang.String getCode()
		{
			return null;
		}
		public void setCode(java.lang.String p1)
		{
		}
		public com.obteto.gdm.model.ModelInfo getModel()
		{
			return null;
		}
		public void setData(java.util.TreeMap p1)
		{
		}
		public com.lorvidex.calendar.PeriodCode getPeriodCode()
		{
			return null;
		}
		public void setPeriodCode(com.lorvidex.calendar.PeriodCode p1)
		{
		}
		public void setModel(com.obteto.gdm.model.ModelInfo p1)
		{
		}
		public void addData(MultiSourceCompareData p1)
		{
		}
	}

}
