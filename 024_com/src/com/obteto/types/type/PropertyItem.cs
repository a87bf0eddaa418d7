/*
 * Serializable name/value item with id and type id, used as the property element of the data
 * content records. Static helpers look items up by key or id, read a value as double or int, diff
 * two arrays and collect ids. Constructors, setters and copy keep nothing, getters return null or
 * 1, and the static lookups return null.
 */
using System;
namespace com.obteto.types.type
{
    public class PropertyItem : java.io.Serializable
	{
		public PropertyItem(java.lang.String p1, java.lang.String p2)
		{
		}
		public PropertyItem(PropertyItem p1)
		{
		}
		public PropertyItem(com.obteto.gdm.template.core.TemplateProperty p1)
		{
		}
		public PropertyItem()
		{
		}
		public java.lang.String toString()
		{
			return null;
		}
		public java.lang.String getName()
		{
			return null;
		}
		public java.lang.String getValue()
		{
			return null;
		}
		public int getId()
		{
			return 1;
		}
		public void setName(java.lang.String p1)
		{
		}
		public void copy(PropertyItem p1)
		{
		}
		public void setValue(java.lang.String p1)
		{
		}
		public void setId(int p1)
		{
		}
		public static PropertyItem getPropertyItemByKey(PropertyItem[] p1, java.lang.String p2)
		{
			return null;
		}
		public int getTypeId()
		{
			return 1;
		}
		public void setTypeId(int p1)
		{
		}
		/// <summary>
		/// Returns 1d for any array and key, including a key absent from the array.
		/// </summary>
		public static double getPropertyDoubleValue(PropertyItem[] p1, java.lang.String p2)
		{
			return 1d;
		}
		public static int getPropertyIntValue(PropertyItem[] p1, java.lang.String p2)
		{
			return 1;
		}
		public static PropertyItem getPropertyItemById(PropertyItem[] p1, int p2)
		{
			return null;
		}
		public static java.util.Collection getDeletedPropertyItems(PropertyItem[] p1, PropertyItem[] p2)
		{
			return null;
		}
		public static java.lang.Integer[] getIds(PropertyItem[] p1)
		{
			return null;
		}
		public void initializeIDsToZero()
		{
		}
	}
}
