// Other parts import this assembly by its own name (using ObteTo.Gdm.Tools;), while its types
// stand in ObteTo.Gdm.Extensibility. This note makes the name exist; it holds nothing.
namespace ObteTo.Gdm.Tools
{
	/// <summary>
	/// The assembly name as a namespace; the types of ObteTo.Gdm.Tools.dll are in ObteTo.Gdm.Extensibility.
	/// </summary>
	internal static class NamespaceDoc
	{
	}
}
