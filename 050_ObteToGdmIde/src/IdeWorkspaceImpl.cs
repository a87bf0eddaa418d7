/*
 * Adds start and stop log entries around the base workspace's Initialize and Uninitialize.
 */
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.Ide;

internal class IdeWorkspaceImpl : IdeWorkspace
{
	public void Initialize(IdeComExt ideCom, IdeAppExt ideApp)
	{
		Logger.Add("Initializing Workspace...");
		base.Initialize(ideCom, ideApp);
	}

	public void Uninitialize()
	{
		Logger.Add("Uninitializing Workspace...");
		base.Uninitialize();
	}
}
