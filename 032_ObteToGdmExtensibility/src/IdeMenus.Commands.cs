using System;
using System.Linq;

namespace ObteTo.Gdm.Extensibility
{
    public abstract partial class IdeMenus
    {
        /// <summary>
        /// Lists in the context menu the IDE's commands (its command bar actions that carry a
        /// state, as UpdateActions walks them) available on the node selected: each one is sent to
        /// the handler as a command update (the explorer hands it on to the plug-in that owns the
        /// node), and those it handles and leaves enabled and visible are listed, in the actions'
        /// order. Without command bars, or for an empty key, the menu is left as it is.
        /// </summary>
        /// <param name="info">The key of the node selected.</param>
        /// <param name="handler">The form the node is selected in.</param>
        public void PopulateAvailableCommands(KeyInfo info, IMsgHandler handler)
        {
            if (_CmdBars == null || handler == null || info.IsEmpty)
                return;
            ClearContextMenu();
            foreach (var action in _Actions.Cast<XtremeCommandBars.CommandBarAction>().Where(action => action.Tag is int tag && tag > 0))
            {
                var e = new IdeCmdUpdateEventArgs(action);
                handler.ProcessMessage(this, new IdeMsgEventArgs(IdeMsg.CmdUpdate, IdeMsgOption.Direct, e));
                if (!e.Handled || !action.Enabled || !action.Visible)
                    continue;
                var ctl = ContextMenuControls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, action.Id, action.Caption, Type.Missing, Type.Missing);
                ctl.DescriptionText = action.DescriptionText;
            }
        }
    }
}
