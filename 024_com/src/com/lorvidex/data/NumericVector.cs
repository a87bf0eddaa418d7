using java.util;
using com.lorvidex.calendar;
namespace com.lorvidex.data
{
	/// <summary>
	/// The NumericVector is a memory efficient storage
	/// of a single vector of doubles.
	/// </summary>
	public class NumericVector : com.lorvidex.data.DataVector, java.io.Serializable
	{
		/// <summary>
		/// Copy constructor. The body is empty, so no values from the source vector are copied.
		/// </summary>
		public NumericVector(com.lorvidex.data.NumericVector vector) { }
		/// <summary>
		/// None of the constructors keep their arguments, so every instance reports the same fixed
		/// defaults no matter how it was built.
		/// </summary>
		public NumericVector(double[] values) { }
		public NumericVector(com.lorvidex.data.DataProperty[] properties, java.lang.String name, double[] values) { }
		/// <summary>
		/// Default ctor
		/// </summary>
		public NumericVector() { }
		/// <summary>
		/// Appends the specified values to the end of the vector.
		/// </summary>
		/// <param name="values"> Values to append. </param>
		public void append(double[] values) { }

		/// <param name="vec">the vector to compare this too. </param>
		/// <returns>1 if equal.</returns>
		public int compare(com.lorvidex.data.NumericVector vec) { return 1; }
		/// <summary>
		/// Get the value at the specified index.
		/// </summary>
		/// <returns> The value at the specified index. </returns>
		public double getValue(int index) { return 1d; }
		/// <summary>
		/// Check if the vector is empty.
		/// </summary>
		/// <returns> True if the vector is of size 0. </returns>
		public bool isEmpty() { return true; }
		/// <summary>
		/// Get the size of the vector
		/// </summary>
		/// <returns> The size of the vector. </returns>
		public int size() { return 1; }
		/// <summary>
		/// Create and return a BoundVector of NaNs with the length of the specified range.
		/// </summary>
		/// <param name="range"> VectorRange containing the range or location of the results </param>
		public static com.lorvidex.data.NumericVector NULL(com.lorvidex.calendar.VectorRange range) { return null; }
		/// <summary>
		/// fill, setValue and copyFrom have empty bodies. A later getValue still returns the fixed
		/// 1.0, not the value written.
		/// </summary>
		public void fill(double value) { }
		public void setValue(int index, double value) { }
		public void copyFrom(com.lorvidex.data.NumericVector data) { }
		/// <param name="rangeURI">The new range (must contain the existing range)</param>
		/// <returns>A subset of the vector for a new range given as a String.</returns>
		public NumericVector getVector(java.lang.String rangeURI) { return null; }
		/// <returns>A subset of the vector for a new range given as a start and end date. </returns>
		public NumericVector getVector(java.lang.Long from, java.lang.Long to) { return null; }
		/// <summary>
		/// Both getValues overloads return null rather than an empty array, so callers must check
		/// for null before reading the length.
		/// </summary>
		public double[] getValues(java.lang.Long from, java.lang.Long to) { return null; }
		public double[] getValues() { return null; }
		public void setValues(double[] values) { }
		/// <summary>
		/// setData has a String-keyed and a Long-keyed overload. Passing a null literal for the key
		/// is ambiguous between them and will not compile without a cast.
		/// </summary>
		public void setData(java.lang.String q, java.lang.Object obj) { }
		public void setData(java.lang.Long q, java.lang.Object obj) { }
		/// <summary>
		/// hasData returns true while isEmpty also returns true, so no caller can rely on the two
		/// answers agreeing.
		/// </summary>
		public bool hasData() { return true; }
		/// <summary>
		/// The element accessors return null whatever index is passed, and no bounds check is made.
		/// </summary>
		public com.lorvidex.data.VeldeliaVectorElement getDataElement(int index) { return null; }
		public com.lorvidex.data.VeldeliaVectorElement[] getDataElements() { return null; }
		public com.lorvidex.data.VectorIterator getDataIterator() { return null; }
		/// <summary>
		/// getFirstValue returns the fixed 1.0 and does not reflect any stored data.
		/// </summary>
		public double getFirstValue() { return 1d; }
		public com.lorvidex.data.VeldeliaVectorElement getFirstDataElement() { return null; }
		public com.lorvidex.data.VeldeliaVectorElement getLastDataElement() { return null; }
	}

// NumericVector
}
