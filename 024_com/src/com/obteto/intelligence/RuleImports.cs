namespace com.obteto.intelligence
{
	using System;

	/// <summary>
	/// Container class for a collection of <code>RuleImport</code> objects.
	/// </summary>
	public class RuleImports
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public RuleImports()
		{
		}

		/// <summary>
		/// Gets the <code>RuleImport</code> by its identifier or path.
		/// </summary>
		/// <param name="id"> the rule import id or path. </param>
		/// <returns> the rule import. </returns>
		public virtual RuleImport get(java.lang.String id)
		{
			// Always null, whether the id or path is null, unknown or present.
			return null;
		}

		/// <returns> a string representation </returns>
		public virtual java.lang.String toString()
		{
			// Always null.
			return null;
		}

		/// <summary>
		/// Returns all <code>RuleImport</code> objects.
		/// </summary>
		/// <returns> the array. </returns>
		public virtual RuleImport[] getAll()
		{
			// Always null rather than an empty array, even after imports have been added.
			return null;
		}

		/// <summary>
		/// Adds a <code>RuleImport</code> object to the set.
		/// </summary>
		/// <param name="imp"> the import. </param>
		public virtual void addImport(RuleImport imp)
		{
		}

		/// <summary>
		/// Adds an array of <code>RuleImport</code> objects to the set.
		/// </summary>
		/// <param name="imports"> the array of <code>RuleImport</code>s. </param>
		public virtual void addImports(RuleImport[] imports)
		{
		}

		/// <summary>
		/// Deletes an import by a <code>String</code> identifier.
		/// </summary>
		/// <param name="path"> the import path. </param>
		public virtual void deleteImport(java.lang.String path)
		{
		}
	}
}
