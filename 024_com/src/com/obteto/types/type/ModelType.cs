namespace com.obteto.types.type
{
	/// <summary>
	/// Type of a model.
	/// </summary>
	public class ModelType : java.io.Serializable
	{
		public ModelType() { }
	}
}
