// Other parts import this assembly by its own name (using ObteTo.Gdm.Base.API;), while its types
// stand in ObteTo.Gdm.API. These notes make the names exist; they hold nothing.
namespace ObteTo.Gdm.Base.API
{
	/// <summary>
	/// The assembly name as a namespace; the types of ObteTo.Gdm.Base.API.dll are in ObteTo.Gdm.API.
	/// </summary>
	internal static class NamespaceDoc
	{
	}
}

namespace ObteTo.Gdm.Base.API.Business
{
	/// <summary>
	/// Named by the IDE's workspace code; the types it uses are in ObteTo.Gdm.API.
	/// </summary>
	internal static class NamespaceDoc
	{
	}
}
