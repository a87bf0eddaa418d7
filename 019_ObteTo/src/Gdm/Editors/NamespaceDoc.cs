// Other parts import this assembly by its own name (using ObteTo.Gdm.Editors;), while its types stand
// in ObteTo.Gdm.Extensibility. This note makes the name exist; it holds nothing.
namespace ObteTo.Gdm.Editors
{
	/// <summary>
	/// The assembly name as a namespace; the types of ObteTo.Gdm.Editors.dll are in ObteTo.Gdm.Extensibility.
	/// </summary>
	internal static class NamespaceDoc
	{
	}
}
