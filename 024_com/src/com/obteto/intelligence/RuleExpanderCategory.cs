namespace com.obteto.intelligence
{
	using Logger = com.lorvidex.util.Log;

	using Serializable = java.io.Serializable;

	using Calendar = java.util.Calendar;
	using Collection = java.util.Collection;
	using StringTokenizer = java.util.StringTokenizer;

	/// <summary>
	/// Class defining a category of rule expanders.
	/// </summary>
	public class RuleExpanderCategory : java.io.Serializable
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public RuleExpanderCategory()
		{
		}

		/// <returns> the category name. </returns>
		public virtual java.lang.String toString()
		{
			// Always null, not the category name the doc comment promises.
			return null;
		}

		/// <summary>
		/// Gets the value of name.
		/// @return name  Value of name
		/// </summary>
		public virtual java.lang.String getName()
		{
			// Always null.
			return null;
		}

		/// <returns> the bytes for this class. </returns>
		public virtual byte[] getBytes()
		{
			// Always null rather than an empty array.
			return null;
		}

		/// <returns> the id for this rule. </returns>
		public virtual int getId()
		{
			// Always 1, whatever setId was given.
			return 1;
		}

		/// <summary>
		/// Sets the value of name.
		/// @param name  Value to assign to name
		/// </summary>
		public virtual void setName(java.lang.String name)
		{
		}

		/// <summary>
		/// Sets the value of id.
		/// @param id  Value to assign to Id
		/// </summary>
		public virtual void setId(int id)
		{
		}

		/// <summary>
		/// Gets the value of details.
		/// @return details  Value of details
		/// </summary>
		public virtual java.lang.String getDetails()
		{
			// Always null.
			return null;
		}

		/// <summary>
		/// Sets the value of details.
		/// @param details  Value to assign to details
		/// </summary>
		public virtual void setDetails(java.lang.String details)
		{
		}

		/// <summary>
		/// gets the value of description.
		/// @return Description  Value of Description
		/// </summary>
		public virtual java.lang.String getDescription()
		{
			// Always null.
			return null;
		}

		/// <summary>
		/// Sets the value of Description.
		/// @param Description  Value to assign to Description
		/// </summary>
		public virtual void setDescription(java.lang.String description)
		{
		}

		/// <returns> why the expanded was modified. </returns>
		public virtual java.lang.String getModifiedReason()
		{
			// Always null.
			return null;
		}

		/// <summary>
		/// The reason is discarded; getModifiedReason stays null.
		/// </summary>
		public virtual void setModifiedReason(java.lang.String modifiedReason)
		{
		}

		/// <summary>
		/// Sets the value of modifiedBy.
		/// @param modifiedBy  Value to assign to modifiedBy
		/// </summary>
		public virtual void setModifiedBy(java.lang.String modifiedBy)
		{
		}

		/// <summary>
		/// modifiedBy.
		/// @return modifiedBy  Value of modifiedBy
		/// </summary>
		public virtual java.lang.String getModifiedBy()
		{
			// Always null.
			return null;
		}

		/// <returns> the version of the rule expander. </returns>
		public virtual int getVersion()
		{
			// Always 1, whatever setVersion was given.
			return 1;
		}

		/// <returns> the last modification date. </returns>
		public virtual java.util.Date getModifiedDate()
		{
			// Always null.
			return null;
		}

		/// <summary>
		/// The date is discarded; getModifiedDate stays null.
		/// </summary>
		public virtual void setModifiedDate(java.util.Date modifiedDate)
		{
		}

		/// <summary>
		/// Sets the value of version.
		/// @param version  Value to assign to version
		/// </summary>
		public virtual void setVersion(int version)
		{
		}

		/// <summary>
		/// Gets the value of versionstate.
		/// @return versionstate  Value of versionstate
		/// </summary>
		public virtual int getVersionState()
		{
			// Always 1, whatever setVersionState was given.
			return 1;
		}

		/// <summary>
		/// Sets the value of versionstate.
		/// @param versionstate  Value to assign to versionstate
		/// </summary>
		public virtual void setVersionState(int versionState)
		{
		}

		/// <summary>
		/// Gets the value rule categories.
		/// @return ruleExpanders  Value of rule categories.
		/// </summary>
		public virtual Collection ruleExpanders()
		{
			// Always null rather than an empty collection.
			return null;
		}

		/// <summary>
		/// Gets the value of rule expanders.
		/// @return ruleExpanders  Array Value of rule expanders.
		/// </summary>
		public virtual RuleExpander[] getRuleExpanders()
		{
			// Always null, even after either setRuleExpanders overload.
			return null;
		}

		/// <summary>
		/// Sets the value of ruleExpanders.
		/// @param ruleExpanders  Value to assign to ruleExpanders
		/// </summary>
		public virtual void setRuleExpanders(RuleExpander[] ruleExpanders)
		{
		}

		/// <summary>
		/// Sets the value of ruleExpanders database collection type.
		/// @param ruleExpanders  Value to assign to ruleExpanders
		/// </summary>
		public virtual void setRuleExpanders(Collection ruleExpanders)
		{
		}
	}
}
