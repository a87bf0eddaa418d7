// Other parts import this assembly by its own name (using ObteTo.Gdm.Office;), while its types
// stand in ObteTo.Gdm.Extensibility. This note makes the name exist; it holds nothing.
namespace ObteTo.Gdm.Office
{
	/// <summary>
	/// The assembly name as a namespace; the types of ObteTo.Gdm.Office.dll are in ObteTo.Gdm.Extensibility.
	/// </summary>
	internal static class NamespaceDoc
	{
	}
}
