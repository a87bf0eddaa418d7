namespace com.obteto.intelligence
{
	using System;

	/// <summary>
	/// A function declaration that can be used within rules. </br>
	/// Functions are defined using Rete Script and has a clear and consecutive behavior. </br>
	/// Use the functions as data manipulation components or as a way to represent code in a localized way that can scale.
	/// <p>Consider this example function:</p>
	/// <pre>
	/// function double addition(Integer i1, Integer i2) {  return new Double(i1.intValue() + i2.intValue()); }
	/// </pre>
	/// The above function will do some addition between two integer objects. </summary>
	/// <seealso cref= JGeniqOracleWorkingMemoryDAO </seealso>
	public class RuleFunction : java.io.Serializable
	{
		/// <summary>
		/// Default constructor for RuleFunction.
		/// </summary>
		public RuleFunction()
		{
		}

		/// <summary>
		/// Compares an object to the one in this class.
		/// </summary>
		/// <param name="obj"> the object in question </param>
		/// <returns> <code>true</code> if the two objects are equal </returns>
		public virtual bool equals(java.lang.Object obj)
		{
			// True only when the object is this same function.
			return ReferenceEquals(obj, this);
		}

		/// <returns> <code>true</code> if the array contains a function with identical name and method signature </returns>
		public virtual bool equals(RuleFunction[] functions)
		{
			// False for a null or empty array; otherwise true when the array holds this function.
			if (functions == null)
			{
				return false;
			}
			foreach (RuleFunction function in functions)
			{
				if (ReferenceEquals(function, this))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Reveals the rule condition object.
		/// </summary>
		/// <returns> the rule function in string format </returns>
		public virtual java.lang.String toString()
		{
			// Always null.
			return null;
		}

		/// <summary>
		/// Gets the value of name.
		/// </summary>
		/// <returns> a <code>String</code> value of the name attribute of the rule function </returns>
		public virtual java.lang.String getName()
		{
			// Always null, whatever setName was given.
			return null;
		}

		/// <summary>
		/// Gets the value of return type.
		/// </summary>
		/// <returns> the name of the return type attribute for the function definition </returns>
		public virtual java.lang.String getReturnType()
		{
			// Always null.
			return null;
		}

		/// <summary>
		/// Gets the value of id.
		/// </summary>
		/// <returns> the id of the function attribute </returns>
		public virtual int getId()
		{
			// Always 1, so every function reports the same id.
			return 1;
		}

		/// <summary>
		/// Sets the value of name.
		/// </summary>
		/// <param name="name"> the original name of the function </param>
		public virtual void setName(java.lang.String name)
		{
		}

		/// <returns> the <code>String</code> represenation of the fully qualified package and function name </returns>
		public virtual java.lang.String getPackageName()
		{
			// Always null.
			return null;
		}

		/// <summary>
		/// Sets the id of this function. </br>
		/// Not used for GenIQ implementation! Derived functionality, useful for 3rd party developers.
		/// </summary>
		/// <param name="id"> the function id </param>
		public virtual void setId(int id)
		{
		}

		/// <summary>
		/// Sets the value of modifiedBy.
		/// </summary>
		/// <param name="modifiedBy"> the username of the modifier </param>
		public virtual void setModifiedBy(java.util.Date modifiedBy)
		{
		}

		/// <summary>
		/// Takes and returns a Date although the name reads as a user; always null.
		/// </summary>
		public virtual java.util.Date getModifiedBy()
		{
			// Fixed result; setModifiedBy has no effect on it.
			return null;
		}

		/// <returns> the date function was modified </returns>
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

		/// <returns> a clone of this <code>RuleFunction</code>. </var>Allows editing without altering the original function. </returns>
		public virtual RuleFunction Clone()
		{
			// Always null, so editing through the result throws instead of leaving the original
			// unchanged.
			return null;
		}

		/// <summary>
		/// Sets the value of packageName.
		/// </summary>
		/// <param name="packageName"> the package name </param>
		public virtual void setPackageName(java.lang.String packageName)
		{
		}

		/// <summary>
		/// Always null, whatever setBody was given.
		/// </summary>
		public virtual java.lang.String getBody()
		{
			// Fixed result.
			return null;
		}

		/// <summary>
		/// Sets the value of body.
		/// </summary>
		/// <param name="body"> the body of the function </param>
		public virtual void setBody(java.lang.String body)
		{
		}

		/// <summary>
		/// Sets the value of return type.
		/// </summary>
		/// <param name="returnType"> the return type </param>
		public virtual void setReturnType(java.lang.String returnType)
		{
		}
	}
}
