using java.util;
namespace com.lorvidex.data
{
	/// <summary>
	/// Column metadata made of a name, properties, a column type and a data type. The setters keep
	/// nothing.
	/// </summary>
	public class StructuredSeriesColumnDefinition : java.io.Serializable
	{
		/// <summary>
		/// With no stored state, every getter returns null, including getName.
		/// </summary>
		public StructuredSeriesColumnDefinition() { }
		/// <summary>
		/// The property lookup returns null for any name, so null cannot be used to tell a missing
		/// property apart.
		/// </summary>
		public DataProperty getProperty(java.lang.String name) { return null; }
		/// <summary>
		/// Getter for property name.
		/// </summary>
		/// <returns> Value of property name.</returns>
		public java.lang.String getName() { return null; }
		/// <summary>
		/// Getter for property properties.
		/// </summary>
		/// <returns> Value of property properties.</returns>
		public com.lorvidex.data.DataProperty[] getProperties() { return null; }
		/// <summary>
		/// Setter for property properties.
		/// </summary>
		/// <param name="properties"> New value of property properties.</param>
		public void setProperties(com.lorvidex.data.DataProperty[] properties) { }
		/// <summary>
		/// Setter for property name.
		/// </summary>
		/// <param name="name"> New value of property name.</param>
		public void setName(java.lang.String name) { }
		/// <summary>
		/// Getter for property type.
		/// </summary>
		/// <returns> Value of property type.</returns>
		public com.lorvidex.data.ColumnType getType() { return null; }
		/// <summary>
		/// properties returns null rather than an empty collection.
		/// </summary>
		public java.util.Collection properties() { return null; }
		/// <summary>
		/// Setter for property type.
		/// </summary>
		/// <param name="type"> New value of property type.</param>
		public void setType(com.lorvidex.data.ColumnType type) { }
		/// <summary>
		/// validate never throws, so it cannot be used to reject a definition.
		/// </summary>
		public void validate() { }
		/// <summary>
		/// Getter for property dataType.
		/// </summary>
		/// <returns> Value of property dataType.</returns>
		public com.lorvidex.data.DataType getDataType() { return null; }
		/// <summary>
		/// Setter for property dataType.
		/// </summary>
		/// <param name="dataType"> New value of property dataType.</param>
		public void setDataType(com.lorvidex.data.DataType dataType) { }
	}

// StructuredSeriesColumnDefinition
}
