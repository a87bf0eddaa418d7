namespace com.obteto.intelligence
{
	using Logger = com.lorvidex.util.Log;

	using Serializable = java.io.Serializable;

	using Calendar = java.util.Calendar;
	using Collection = java.util.Collection;
	using StringTokenizer = java.util.StringTokenizer;

	/// <summary>
	/// Class defining a rule expander. Contains the title of the expander
	/// and the element type: 'rundata', 'range' or 'text'
	/// </summary>
	public class RuleExpander : RuleExpanderLine, java.io.Serializable
	{
		/// <summary>
		/// Creates a Rule Expander with specific values.
		/// </summary>
		/// <param name="id">          Database id for rule expander </param>
		/// <param name="category">    Category </param>
		/// <param name="name">        Name of rule expander </param>
		/// <param name="condition">   Condition constructed with stub items </param>
		/// <param name="preference">  Preference (if false, must be true) can be a full condition </param>
		public RuleExpander(int id, java.lang.String category, java.lang.String name, java.lang.String condition, java.lang.String preference)
		{
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public RuleExpander()
		{
		}

		/// <summary>
		/// Describes if the objects are the "same".
		/// </summary>
		/// <param name="obj">  Object to compare </param>
		/// <returns> true if both are the same, false otherwise </returns>
		public virtual bool equals(java.lang.Object obj)
		{
			// False for null and any other object: a rule expander is no java.lang.Object, so none
			// can be passed here.
			return obj is RuleExpander;
		}

		/// <summary>
		/// Prints the object in a "friendly format".
		/// </summary>
		/// <returns> Printable version of the object </returns>
		public virtual java.lang.String toString()
		{
			// Always null.
			return null;
		}

		/// <summary>
		/// Sets the value of category.
		/// @param category  Value to assign to category
		/// </summary>
		public virtual void setCategory(java.lang.String category)
		{
		}

		/// <summary>
		/// Gets the value of category.
		/// @return category  Value of category
		/// </summary>
		public virtual java.lang.String getCategory()
		{
			// Always null, even for an instance built with a category.
			return null;
		}

		/// <summary>
		/// Sets the value of active.
		/// @param active  Value to assign to active
		/// </summary>
		public virtual void setActive(int active)
		{
		}

		/// <summary>
		/// Gets the value of the lines array (database type collection).
		/// @return lines  Collection value of lines
		/// </summary>
		public virtual Collection getLines()
		{
			// Always null; nothing added through addNewLine appears here.
			return null;
		}

		/// <summary>
		/// Gets the value of the lines array.
		/// @return lines  Array value of lines
		/// </summary>
		public virtual RuleExpanderLine[] getLinesArray()
		{
			// Always null, even after setLinesArray or addNewLine.
			return null;
		}

		/// <summary>
		/// Adds a new line to the end of current collection.
		/// @param line  Line to add
		/// </summary>
		public virtual void addNewLine(RuleExpanderLine line)
		{
		}

		/// <summary>
		/// Sets the value of scope.
		/// @param scope  Value to assign to scope
		/// </summary>
		public virtual void setScope(int scope)
		{
		}

		/// <summary>
		/// Sets the value of generated.
		/// @param generated  Value to assign to generated
		/// </summary>
		public virtual void setGenerated(bool generated)
		{
		}

		/// <summary>
		/// Gets the value of scope.
		/// @return scope  Value of scope
		/// </summary>
		public virtual int getScope()
		{
			// Always 1, whatever setScope was given.
			return 1;
		}

		/// <summary>
		/// Gets the value of active.
		/// @return active  Value of active
		/// </summary>
		public virtual int getActive()
		{
			// Always 1, whatever setActive was given.
			return 1;
		}

		/// <summary>
		/// Sets the value of lines array.
		/// @param lines  Value to assign to line array (rule expander lines)
		/// </summary>
		public virtual void setLinesArray(RuleExpanderLine[] lines)
		{
		}

		/// <summary>
		/// Gets the value of generated.
		/// @return generated  Value of generated
		/// </summary>
		public virtual bool isGenerated()
		{
			// Always true, even after setGenerated(false).
			return true;
		}
	}
}
