namespace com.obteto.gdm.model
{
	/// <summary>
	/// A table of model property values.
	/// </summary>
	public class ModelPropertyTable : java.io.Serializable
	{
		public ModelPropertyTable() { }
	}
}
