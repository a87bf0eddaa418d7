using java.util;
using com.lorvidex.data;
namespace com.lorvidex.data
{
	/// <summary>
	/// An Function
	/// </summary>

	public class Function
	{
		/// <summary>
		/// Parses and executes function strings. parse and execute both return null here, so their
		/// results must be checked before use.
		/// </summary>
		public Function() { }
		/// <summary>
		/// Parse a function string into a collection of Function objects.
		/// </summary>
		/// <param name="funcString"> The function string. </param>
		/// <returns> A collection of FunctionNode objects.</returns>
		public java.util.Collection parse(java.lang.String funcString) { return null; }
		/// <summary>
		/// Execute the function.
		/// </summary>
		/// <param name="result"> An Collection of FunctionNode objects as returned by parse.
		/// </param>
		/// <returns> The result of the function. The result type will be the type specified by the function.
		/// </returns>
		/// <remarks>
		/// This method may throw an IllegalStateException if the calculated return type of the function doesn't
		/// match the type parsed from the function definition.
		/// </remarks>
		public com.lorvidex.data.FunctionData execute(java.util.Collection result) { return null; }
		/// <summary>
		/// Globally execute the specified String function.
		/// </summary>
		/// <param name="function"> the function. </param>
		/// <param name="inputs">   The function inputs. Only DataObjects and DataVector subtypes are accepted as inputs. </param>
		/// <returns> The result of the computation as specified in the function string. </returns>
		public static com.lorvidex.data.FunctionData execute(java.lang.String function, java.lang.Object[] inputs) { return null; }
		/// <summary>
		/// If an input range has been specified for this function, set it here.
		/// </summary>
		/// <param name="inputRange"> The uri representing the input range for this function. </param>
		public void setInputRange(java.lang.String inputRange) { }
		/// <summary>
		/// executeScalarFunction returns 1.0 for any input, including a null collection.
		/// </summary>
		public double executeScalarFunction(java.util.Collection result) { return 1d; }
		/// <summary>
		/// The FunctionData accessors are not linked: the setter has no effect on the getter.
		/// </summary>
		public com.lorvidex.data.FunctionData getFunctionData() { return null; }
		public void setFunctionData(com.lorvidex.data.FunctionData functionData) { }
		/// <summary>
		/// getInputRange returns null even after setInputRange has been called.
		/// </summary>
		public java.lang.String getInputRange() { return null; }
	}

// Function
}
