using System;
using System.Windows.Forms;

using ObteTo.Gdm.Extensibility;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // GdmPlugin opens one per rule package as an MDI tab and drops it from
    // its map on close; the rule debugger tells it on deactivation whether it changed the package.
    // A plain designer window built in code: the package's properties, read again from the server
    // when the debugger reports a change.

    /// <summary>
    /// The designer tab of one rule package.
    /// </summary>
    internal class frmRuleDesigner : IdeFormExt
    {
        private RulePackage _Package;
        private readonly PropertyGrid pgPackage;

        public frmRuleDesigner(RulePackage package)
        {
            _Package = package;

            pgPackage = new PropertyGrid
            {
                Dock = DockStyle.Fill,
                HelpVisible = true,
                ToolbarVisible = false,
            };
            Controls.Add(pgPackage);

            IdeMessage += frmRuleDesigner_IdeMessage;
            FormClosing += frmRuleDesigner_FormClosing;

            ShowPackage();
        }

        /// <summary>
        /// The package the tab shows; the plug-in keys the tab by its id.
        /// </summary>
        internal RulePackage Package => _Package;

        private void ShowPackage()
        {
            Text = _Package.Name;
            pgPackage.SelectedObject = _Package;
        }

        /// <summary>
        /// The debugger sends the package id and whether it changed the package; a changed package
        /// is read again.
        /// </summary>
        private void frmRuleDesigner_IdeMessage(object sender, IdeMsgEventArgs e)
        {
            if (e.Msg != IdeMsg.RuleDebuggerDeactivated || !(e.WParam is int id) || id != _Package.Id)
                return;
            if (!(e.LParam is bool changed) || !changed)
                return;
            RulePackage package = ManagedAPI.GetLatestRulePackage(_Package.Uri);
            if (package == null)
                return;
            _Package = package;
            ShowPackage();
        }

        private void frmRuleDesigner_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.Cancel)
                return;
            Plugin?.CloseRuleDesigner(_Package.Id);
        }
    }
}
