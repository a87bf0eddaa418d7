using java.util;
namespace com.lorvidex.data
{
	/// <summary>
	/// A structure to hold the return values of a Function invocation.
	/// </summary>

	public class FunctionData
	{
		/// <summary>
		/// Constructs a new FunctionData with of the specified type.
		/// </summary>
		/// <param name="type"> The type of data the function will hold. </param>
		public FunctionData(int type) { }

		/// <summary>
		/// Default ctor
		/// </summary>
		public FunctionData() { }
		/// <summary>
		/// Get the type.
		/// </summary>
		/// <returns> The data type. </returns>
		public int getType() { return 1; }
		/// <summary>
		/// Set the type.
		/// </summary>
		/// <param name="type"> The data type. </param>
		public void setType(int type) { }
		/// <summary>
		/// Matrix.
		/// </summary>
		/// <returns> The result. </returns>
		public com.lorvidex.data.MatrixData getMatrixData() { return null; }
		/// <summary>
		/// Set the data to the specified matrix.
		/// </summary>
		/// <param name="data"> the matrix to set the data to </param>
		public void setMatrixData(com.lorvidex.data.MatrixData data) { }
		/// <summary>
		/// Sets the numeric series for the dataset.  This method also sets the data type to be a numeric series type.
		/// </summary>
		/// <param name="data"> the data to be set. </param>
		public void setTimeSeries(com.lorvidex.data.TimeSeries data) { }
		/// <summary>
		/// Numeric series.
		/// </summary>
		/// <returns> The result. </returns>
		public com.lorvidex.data.TimeSeries getTimeSeries() { return null; }
		/// <summary>
		/// BoundVector.
		/// </summary>
		/// <returns> The result. </returns>
		public com.lorvidex.data.DataVector getDataVector() { return null; }
		/// <summary>
		/// setDataVector stores nothing, so getDataVector returns null afterwards.
		/// </summary>
		public void setDataVector(com.lorvidex.data.DataVector dataVector) { }
	}

// FunctionData
}
