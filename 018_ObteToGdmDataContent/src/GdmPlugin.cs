using System;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;
using XtremeCommandBars;

namespace ObteTo.Gdm.DataContent
{
    /// <summary>
    /// The data content plug-in the IDE loads by this assembly and class name (050 MyApp
    /// RegisterPlugins, "Data content management, including license management"): it adds the
    /// Data Content Manager command to the Tools menu and opens the data content manager window
    /// over its manager. Its licence is the DataContent product's.
    /// </summary>
    [GdmExtension("DB74FDB9-4EA9-488F-A990-B9A7DAD5E62B", ProductKind.DataContent), GroupPolicy(@"ObteTo\Plugins", "DisableDataContentPlugin")]
    public sealed class GdmPlugin : IdePluginExt
    {
        /// <summary>The Data Content Manager command (an id of this plug-in's own range).</summary>
        internal const int ShowManagerCommand = 103501;

        private DataContentManager _Manager;

        internal DataContentManager Manager { get { return _Manager; } }

        protected override DateTime BuildDate { get { return _Manager.BuildDate; } }

        protected override string BuildVersion { get { return _Manager.BuildVersion; } }

        /// <summary>Shows the data content manager as a dialog of the IDE's window.</summary>
        internal DialogResult ShowManager(IWin32Window owner = null)
        {
            using (var form = new frmDataContentManager(_Manager))
                return form.ShowDialog(owner);
        }

        private void Plugin_IdeCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            if (e.CmdId != ShowManagerCommand)
                return;
            ShowManager(MdiOwner);
            e.Handled = true;
        }

        private void Plugin_IdeCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
        {
            if (e.CmdId != ShowManagerCommand)
                return;
            e.Enabled = Connected;
            e.Handled = true;
        }

        protected override void OnStartup()
        {
            Logger.Add($"Starting up {Info.Name}...");
            _Manager = new DataContentManager(IdeApp);
            Menus.AddAction(ShowManagerCommand, "&Data Content Manager", string.Empty, "Manage data suppliers, contents and input files", IdeCmdActionState.AllUi);
            Menus.ToolsMenu.Controls.Add(XTPControlType.xtpControlButton, ShowManagerCommand, "&Data Content Manager", false, false);
            AddActions(new[] { ShowManagerCommand });
            IdeCmdExecute += Plugin_IdeCmdExecute;
            IdeCmdUpdate += Plugin_IdeCmdUpdate;
        }

        protected override void OnShutdown(int reason)
        {
            try
            {
                Logger.Add($"Shutting down {Info.Name}...");
                IdeCmdUpdate -= Plugin_IdeCmdUpdate;
                IdeCmdExecute -= Plugin_IdeCmdExecute;
                Menus.ToolsMenu.Controls.Remove(ShowManagerCommand);
                _Manager.Dispose();
                _Manager = null;
            }
            catch (Exception e)
            {
                Logger.Add(e);
            }
        }
    }
}
