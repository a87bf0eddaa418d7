namespace com.lorvidex.gdm
{
	/// <summary>
	/// Web service actions every service offers.
	/// </summary>
	public interface BaseActions
	{
	}
}
