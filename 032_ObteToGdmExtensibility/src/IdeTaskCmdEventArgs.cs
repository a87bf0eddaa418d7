/*
 * Command args for a task panel item: CmdId is the item's Id, or 0 without an item.
 */
using XtremeTaskPanel;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility
{
    [System.CLSCompliant(false)]
    public class IdeTaskCmdEventArgs : IdeCmdStateEventArgs
    {
        readonly TaskPanelGroupItem _Item;

        public override int CmdId { get { return _Item?.Id ?? 0; } }

        public TaskPanelGroupItem Item { get { return _Item; } }


        public IdeTaskCmdEventArgs(TaskPanelGroupItem item) : this(item, IdeCmdActionState.None) { }
        /// <summary>
        /// The item's Tag, an int state for items made by AddCommand, goes to the base together
        /// with flags.
        /// </summary>
        public IdeTaskCmdEventArgs(TaskPanelGroupItem item, IdeCmdActionState flags)
            : base(item?.Tag, flags) { _Item = item; }
    }
}
