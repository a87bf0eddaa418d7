/*
 * Holds setting names: a dotted "Settings.Workflow" name and four flat names that each begin with
 * "Gwf".
 */
namespace ObteTo.Gdm.Workflow
{
	sealed class GwfSettingKeys
	{
		internal const string Workflow = "Settings.Workflow";
		internal const string ScriptErrors = "GwfScriptErrors";
		internal const string WebContextMenu = "GwfWebContextMenu";
		internal const string ConfirmOnRun = "GwfConfirmOnRun";
		internal const string ActionView = "GwfActionView";
	}
}
