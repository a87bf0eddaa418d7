/*
 * Plain status styles numbered 0 to 5; default(StatusStyle) is None.
 */
namespace ObteTo.Gdm.Extensibility
{
	public enum StatusStyle
	{
		None,
		Information,
		Warning,
		Success,
		Error,
		Busy,
	}
}
