namespace com.obteto.intelligence
{
	using Serializable = java.io.Serializable;

	/// <summary>
	/// Rule Snippet variable defined and displayed for further rule development and editing.
	/// </summary>
	public class RuleSnippetVariable : java.io.Serializable
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public RuleSnippetVariable()
		{
		}

		/// <summary>
		/// Get the value of name.
		/// </summary>
		/// <returns> the value of the name attribute </returns>
		public virtual java.lang.String getName()
		{
			// Always null, whatever setName was given.
			return null;
		}

		/// <returns> the id </returns>
		public virtual int getId()
		{
			// Always 1, so variables cannot be told apart by id.
			return 1;
		}

		/// <summary>
		/// Set the value of name.
		/// </summary>
		/// <param name="name"> the value of the name attribute </param>
		public virtual void setName(java.lang.String name)
		{
		}

		/// <summary>
		/// Set the value of id.
		/// </summary>
		/// <param name="id"> the new ID of the rule snippet variable </param>
		public virtual void setId(int id)
		{
		}

		/// <summary>
		/// Gets the value of description.
		/// </summary>
		/// <returns> the value of the description attribute </returns>
		public virtual java.lang.String getDescription()
		{
			// Always null.
			return null;
		}

		/// <summary>
		/// Sets the object description.
		/// </summary>
		/// <param name="description"> the object description </param>
		public virtual void setDescription(java.lang.String description)
		{
		}
	}
}
