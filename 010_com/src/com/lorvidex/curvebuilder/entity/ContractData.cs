namespace com.lorvidex.curvebuilder.entity
{
	/// <summary>
	/// The data of a contract a curve is built from.
	/// </summary>
	public class ContractData : java.io.Serializable
	{
		public ContractData() { }
	}
}
