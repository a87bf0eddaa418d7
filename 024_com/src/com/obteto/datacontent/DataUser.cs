/*
 * Serializable record with id and user id. Setters keep nothing, copyFrom and getDataUserByType
 * return null, and isUserInList returns true for any array and id, even an empty array.
 */
using System;

namespace com.obteto.datacontent
{
    public class DataUser : java.io.Serializable
	{
		public DataUser()
		{
		}
		public int getId()
		{
			return 1;
		}
		public void setId(int p1)
		{
		}
		public DataUser copyFrom(DataUser p1)
		{
			return null;
		}
		public static DataUser getDataUserByType(DataUser[] p1, DataUser p2)
		{
			return null;
		}
		public int getUserId()
		{
			return 1;
		}
		public bool isUserInList(java.lang.Integer[] p1, int p2)
		{
			return true;
		}
		public void setUserId(int p1)
		{
		}
	}
}
