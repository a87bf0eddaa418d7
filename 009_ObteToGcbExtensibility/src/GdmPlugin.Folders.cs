using System;

using XtremeCommandBars;

using ObteTo.Gdm;
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gcb.Extensibility
{
    // InitializeFolders/UninitializeFolders bind it to the folder tree's
    // right-click, and Plugin_IdeCmdExecute runs the shortcut-menu commands on the
    // right-clicked node: New (500) on the curve, shape, rule and script categories, and Refresh
    // (804) on every node the plug-in owns.
    public sealed partial class GdmPlugin
    {
        private void Plugin_IdeFolderRightClick(object sender, IdeFolderNodeEventArgs e)
        {
            KeyInfo key = e.NodeInfo;
            if (!IsKeyOwned(key))
                return;

            var popup = ((IdeMenus)Menus).ContextMenu;
            popup.Controls.DeleteAll();

            switch (key.RefType)
            {
                case KeyRefType.CurveCategory:
                case KeyRefType.ShapeCategory:
                case KeyRefType.RuleCategory:
                case KeyRefType.ScriptCategory:
                    popup.AddEx(XTPControlType.xtpControlButton, 500, "&New...");
                    break;
            }
            popup.AddEx(XTPControlType.xtpControlButton, 804, "&Refresh", CommandBarControlOption.BeginGroup);

            e.Handled = true;
            popup.ShowPopup(Type.Missing, Type.Missing, Type.Missing);
        }
    }
}
