using System;
using System.Windows.Forms;

using ObteTo.Gdm.Extensibility;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // GdmPlugin opens one per curve definition as an MDI tab, forwards
    // IdeMsg.CurveDefinitionUpdate to it and drops it from its map on close; GcbManager's curve
    // input menus test for it as owner. A plain designer window built in code: the definition's
    // properties, refreshed when the plug-in sends the updated definition.

    /// <summary>
    /// The designer tab of one curve definition.
    /// </summary>
    internal class frmCurveDesigner : IdeFormExt
    {
        private CurveDefinition _Definition;
        private readonly PropertyGrid pgDefinition;

        public frmCurveDesigner(CurveDefinition definition)
        {
            _Definition = definition;

            pgDefinition = new PropertyGrid
            {
                Dock = DockStyle.Fill,
                HelpVisible = true,
                ToolbarVisible = false,
            };
            Controls.Add(pgDefinition);

            IdeMessage += frmCurveDesigner_IdeMessage;
            FormClosing += frmCurveDesigner_FormClosing;

            ShowDefinition();
        }

        /// <summary>
        /// The definition the tab shows; the plug-in keys the tab by its id.
        /// </summary>
        internal CurveDefinition Definition => _Definition;

        private void ShowDefinition()
        {
            Text = _Definition.Name;
            pgDefinition.SelectedObject = _Definition;
        }

        /// <summary>
        /// The plug-in sends the saved definition after an update; the tab shows it.
        /// </summary>
        private void frmCurveDesigner_IdeMessage(object sender, IdeMsgEventArgs e)
        {
            if (e.Msg != IdeMsg.CurveDefinitionUpdate || !(e.WParam is CurveDefinition definition) || definition.Id != _Definition.Id)
                return;
            _Definition = definition;
            ShowDefinition();
        }

        private void frmCurveDesigner_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.Cancel)
                return;
            Plugin?.CloseCurveDesigner(_Definition.Id);
        }
    }
}
