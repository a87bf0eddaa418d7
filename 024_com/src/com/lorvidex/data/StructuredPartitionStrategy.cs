namespace com.lorvidex.data
{
	/// <summary>
	/// A Partitioning Strategy defines the strategy and size used for partitioning
	/// </summary>

	public class StructuredPartitionStrategy : java.io.Serializable
	{
		/// <summary>
		/// Both constructors ignore their arguments.
		/// </summary>
		public StructuredPartitionStrategy() { }
		/// <summary>
		/// maxSize is not checked here, so zero and negative values are accepted without error.
		/// </summary>
		public StructuredPartitionStrategy(PartitionMethod method, int maxSize) { }
		/// <summary>
		/// @return Returns the method.
		/// </summary>
		public PartitionMethod getMethod() { return null; }
		/// <summary>
		/// @param method The method to set.
		/// </summary>
		public com.lorvidex.data.StructuredPartitionStrategy setMethod(PartitionMethod method) { return null; }
		/// <summary>
		/// @return Returns the maxSize.
		/// </summary>
		public int getMaxSize() { return 1; }
		/// <summary>
		/// @param maxSize The maxSize to set.
		/// </summary>
		public StructuredPartitionStrategy setMaxSize(int maxSize) { return null; }
	}

// StructuredPartitionStrategy
}
