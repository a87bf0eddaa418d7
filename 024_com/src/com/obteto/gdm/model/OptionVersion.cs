/*
 * Represents one option version with a name, source, resource, modification details, process log,
 * archive flag and option date id. No field backs any of these properties. Setters, copy, the copy
 * constructor and the URI-based setters do nothing; getters return null, 1 or true; and both
 * static helpers return null.
 */
using System;

namespace com.obteto.gdm.model
{
	
	[Serializable()]
	public class OptionVersion : java.io.Serializable
	{
		/// <summary>
		/// p is not read, so a null argument does not throw, and the new instance matches one from
		/// the parameterless constructor.
		/// </summary>
		public OptionVersion(OptionVersion p)
		{
		}
		public OptionVersion()
		{
		}
		public virtual java.lang.String toString()
		{
			return null;
		}
		public virtual java.lang.String getName()
		{
			return null;
		}
		public virtual java.lang.String getResource()
		{
			return null;
		}
		public virtual int getId()
		{
			return 1;
		}
		public virtual void  setName(java.lang.String param)
		{
		}
		public virtual void  copy(OptionVersion p)
		{
		}
		public virtual void  setId(int param)
		{
		}
		/// <summary>
		/// Has no effect: getId() still returns 1 after this call, as it does after setId(0).
		/// </summary>
		public virtual void  initializeIDsToZero()
		{
		}
		public virtual java.lang.String getSource()
		{
			return null;
		}
		public virtual void  setSource(java.lang.String param)
		{
		}
		public virtual java.lang.String getModifiedReason()
		{
			return null;
		}
		public virtual void  setModifiedReason(java.lang.String newModifiedReason)
		{
		}
		public virtual void  setModifiedBy(java.lang.String newModifiedBy)
		{
		}
		public virtual java.lang.String getModifiedBy()
		{
			return null;
		}
		public virtual void  setResource(java.lang.String param)
		{
		}
		public virtual java.util.Date getModifiedDate()
		{
			return null;
		}
		public virtual void  setModifiedDate(java.util.Date newModifiedDate)
		{
		}
		/// <summary> Getter for property processLog.</summary>
		/// <returns> Value of property processLog.
		/// 
		/// </returns>
		public virtual java.lang.String getProcessLog()
		{
			return null;
		}
		/// <summary> Setter for property processLog.
		/// 
		/// </summary>
		/// <param name="newProcessLog">New value of property processLog.
		/// 
		/// </param>
		public virtual void  setProcessLog(java.lang.String newProcessLog)
		{
		}
		public virtual bool getIsArchived()
		{
			return true;
		}
		public virtual void  setIsArchived(bool param)
		{
		}
		public virtual void  setDataResourceAndSource(OptionURI ocUri)
		{
		}
		public virtual void  setSourceFromURI(OptionURI ocUri)
		{
			
		}
		public virtual void  setDataResourceFromURI(OptionURI ocUri)
		{
			
		}
		
		/// <summary> Generate a name based on a given date</summary>
		public static java.lang.String generateName(java.util.Date d)
		{
			return null;
		}
		/// <summary> Getter for property optionDateOid.</summary>
		public virtual int getOptionDateId()
		{
			return 1;
		}
		/// <summary> Setter for property optionDateOid.</summary>
		public virtual void  setOptionDateId(int param)
		{
		}
		/// <summary>
		/// Returns null for every array and name, including a null array, so a caller cannot tell a
		/// missing name from a found one.
		/// </summary>
		public static OptionVersion getOptionVersionByName(OptionVersion[] optionVersions, java.lang.String name)
		{
			return null;
		}
	}
}
