namespace com.obteto.gdm.model
{
	/// <summary>
	/// A date of a matrix.
	/// </summary>
	public class MatrixDate : java.io.Serializable
	{
		public MatrixDate() { }
	}
}
