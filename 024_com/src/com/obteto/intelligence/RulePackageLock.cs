namespace com.obteto.intelligence
{
	using System;

	/// <summary>
	/// Rule session class for a locking a rule package, written by JGeniqOracleRuleManager#lockPackage.
	/// </summary>
	public class RulePackageLock : java.io.Serializable
	{
		/// <summary>
		/// Creates the rule package lock.
		/// </summary>
		/// <param name="packageName"> the package name that is locked </param>
		/// <param name="userId"> the user locking the package </param>
		public RulePackageLock(java.lang.String packageName, java.lang.String userId)
		{
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public RulePackageLock()
		{
		}

		/// <returns> the lock as a string </returns>
		public virtual java.lang.String toString()
		{
			// Always null.
			return null;
		}

		/// <returns> the package name of the locked package </returns>
		public virtual java.lang.String getPackageName()
		{
			// Always null, even for an instance built with a package name.
			return null;
		}

		/// <returns> the user id of the owner of the lock </returns>
		public virtual java.lang.String getUserId()
		{
			// Always null, so the lock owner is never reported.
			return null;
		}

		public virtual void setUserId(java.lang.String userId)
		{
		}

		public virtual void setPackageName(java.lang.String packageName)
		{
		}

		/// <summary>
		/// Sets the lock aquired.
		/// </summary>
		/// <param name="lockAquired"> the date the lock was aquired. </param>
		public virtual void setLockAquired(java.util.Date lockAquired)
		{
		}

		/// <summary>
		/// Always null, even after setLockAquired.
		/// </summary>
		public virtual java.util.Date getLockAquired()
		{
			return null;
		}
	}
}
