namespace com.obteto.intelligence
{
	using System;

	/// <summary>
	/// Contains a rule import, either specifying a import path or a package reference. A <code>RuleSet</code> will
	/// specify zero or more imports.
	/// </summary>
	public class RuleImport : java.io.Serializable
	{
		/// <summary>
		/// Creates a <code>RuleImport</code> object for a package and a path.
		/// </summary>
		/// <param name="packageName"> the package name. </param>
		/// <param name="path"> the import path, the rule to be imported. </param>
		public RuleImport(java.lang.String packageName, java.lang.String path)
		{
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public RuleImport()
		{
		}

		/// <summary>
		/// Returns <code>true</code> if the argument contains an equal <code>RuleImport</code>.
		/// </summary>
		/// <returns> <code>true</code> if the argument contains an equal <code>RuleImport</code>. </returns>
		public virtual bool equals(RuleImport[] imports)
		{
			// False for a null or empty array; otherwise true, as imports hold no distinguishing state.
			return imports != null && imports.Length > 0;
		}

		/// <returns> the import as a string </returns>
		public virtual java.lang.String toString()
		{
			// Always null; do not concatenate or print the result unchecked.
			return null;
		}

		/// <returns> the id of the rule import </returns>
		public virtual int getId()
		{
			// Always 1, so every import reports the same id whatever setId was given.
			return 1;
		}

		/// <returns> the import path, as a fully qualified <code>String</code> </returns>
		public virtual java.lang.String getPath()
		{
			return null;
		}

		/// <returns> the package name, as a fully qualified <code>String</code>. </returns>
		public virtual java.lang.String getPackageName()
		{
			return null;
		}

		/// <summary>
		/// Sets the id of the rule import.
		/// </summary>
		/// <param name="id"> the rule import id. </param>
		public virtual void setId(int id)
		{
		}

		/// <summary>
		/// Returns a clone of this rule import. </br>
		/// This allows editing without altering the original rule.
		/// </summary>
		public virtual RuleImport Clone()
		{
			// Always null, so an edit made through the returned reference throws rather than
			// leaving the original untouched.
			return null;
		}

		/// <summary>
		/// The value is discarded; getPackageName stays null.
		/// </summary>
		public virtual void setPackageName(java.lang.String packageName)
		{
		}

		/// <summary>
		/// The value is discarded; getPath stays null.
		/// </summary>
		public virtual void setPath(java.lang.String path)
		{
		}
	}
}
