/*
 * Serializable contact record with id, supplier id, name, company, department, phone, mobile, job
 * function, email and detail accessors, plus static helpers that look up or diff contact arrays.
 * The setters and copy discard their input, getters return null or 1, and copyFrom and the static
 * lookups return null, so no contact data survives a round trip through this class.
 */
using System;

namespace com.obteto.datacontent
{
    public class DataContact : java.io.Serializable
	{
		public DataContact()
		{
		}
		public int getId()
		{
			return 1;
		}
		/// <summary>
		/// Leaves this instance unchanged whatever p1 holds.
		/// </summary>
		public void copy(DataContact p1)
		{
		}
		public void setId(int p1)
		{
		}
		public DataContact copyFrom(DataContact p1)
		{
			return null;
		}
		public java.lang.String getEmail()
		{
			return null;
		}
		public void setEmail(java.lang.String p1)
		{
		}
		/// <summary>
		/// Returns null for any input arrays, including empty ones.
		/// </summary>
		public static DataContact getDataContact(DataContact[] p1, DataContact p2)
		{
			return null;
		}
		public int getSupplierId()
		{
			return 1;
		}
		public void setSupplierId(int p1)
		{
		}
		public java.lang.String getFirstName()
		{
			return null;
		}
		public void setFirstName(java.lang.String p1)
		{
		}
		public java.lang.String getLastName()
		{
			return null;
		}
		public void setLastName(java.lang.String p1)
		{
		}
		public java.lang.String getCompany()
		{
			return null;
		}
		public void setCompany(java.lang.String p1)
		{
		}
		public java.lang.String getDepartment()
		{
			return null;
		}
		public void setDepartment(java.lang.String p1)
		{
		}
		public java.lang.String getTelephoneDirect()
		{
			return null;
		}
		public void setTelephoneDirect(java.lang.String p1)
		{
		}
		public java.lang.String getMobile()
		{
			return null;
		}
		public void setMobile(java.lang.String p1)
		{
		}
		public java.lang.String getJobFunction()
		{
			return null;
		}
		public void setJobFunction(java.lang.String p1)
		{
		}
		public java.lang.String getDetail()
		{
			return null;
		}
		public void setDetail(java.lang.String p1)
		{
		}
		public static DataContact getDataContactById(DataContact[] p1, int p2)
		{
			return null;
		}
		/// <summary>
		/// Returns null, so callers must not iterate the result without a guard.
		/// </summary>
		public static java.util.Collection getDeletedDataContacts(DataContact[] p1, DataContact[] p2)
		{
			return null;
		}
	}
}
