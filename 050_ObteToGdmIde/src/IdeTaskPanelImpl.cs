/*
 * Connects the task panel to the shared menu icons and the theme. Initialize loads the icons and
 * then applies the theme, and UpdateTheme, which can be called again, turns SelectItemOnFocus off
 * after each theme application.
 */
using AxXtremeTaskPanel;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using XtremeTaskPanel;

namespace ObteTo.Gdm.Ide;

internal class IdeTaskPanelImpl : IdeTaskPanelExt
{
	public IdeTaskPanelImpl(AxTaskPanel taskPanel)
		: base(taskPanel)
	{
	}

	private void InitResources()
	{
		base.TaskPanel.Icons = (ImageManagerIcons)(object)ObteTo.Gdm.Resources.ResourceManager.MenuIcons;
		UpdateTheme();
	}

	public void UpdateTheme()
	{
		SettingsManager.ApplyTheme(base.TaskPanel, ThemeControlKind.TaskPanel);
		base.TaskPanel.SelectItemOnFocus = false;
	}

	public new void UpdateActions(IdeCmdActionState flags)
	{
		base.UpdateActions(flags);
	}

	public void Initialize()
	{
		Logger.Add("Initializing Task Manager...");
		InitResources();
	}

	public void Uninitialize()
	{
		Logger.Add("Uninitializing Task Manager...");
		base.Uninitialize();
	}
}
