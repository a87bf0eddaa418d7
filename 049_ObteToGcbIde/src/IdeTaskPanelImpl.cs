using System.Windows.Forms;

using ResourceManager = ObteTo.Gdm.Resources.ResourceManager;
using ObteTo.Gdm;

#if !DELETE_CODE
using ImageManagerIcons = XtremeTaskPanel.ImageManagerIcons;
#endif

namespace ObteTo.Gcb.Ide
{
	/// <type>Forms</type>
	internal class IdeTaskPanelImpl : Gdm.Extensibility.IdeTaskPanel
	{
		public IdeTaskPanelImpl(AxXtremeTaskPanel.AxTaskPanel taskPanel)
			: base(taskPanel)
		{ }

		#region Initialization Routines

		///<summary>Initializes the theme and menu icons</summary>
		private void InitResources()
		{
			// set menu icons
			TaskPanel.Icons = (ImageManagerIcons)(object)ResourceManager.MenuIcons;

			// update theme again (to update the graphic manager)
			UpdateTheme();
		}

		#endregion

		#region Public Routines

		///<summary>Updates the panel to the currently selected theme</summary>
		public void UpdateTheme()
		{
			Gdm.Settings.SettingsManager.ApplyTheme(TaskPanel, Gdm.Settings.ThemeControlKind.TaskPanel);
		}

		public new void UpdateActions(Gdm.Extensibility.IdeCmdActionState flags)
		{
			base.UpdateActions(flags);
		}

		public void Initialize()
		{ // initialize task manager ...
			Logger.Add("Initializing Task Manager...");

			// initialize resource strings, icons and theme
			InitResources();
		}

		public void Uninitialize()
		{
			Logger.Add("Uninitializing Task Manager...");

			base.Uninitialize();
		}



		#endregion
	}
}
