/*
 * Events an extension can subscribe to for the IDE folder tree: right-click, expand and selection
 * steps, clicks, drag and drop, tooltips and focus.
 */
namespace ObteTo.Gdm.Extensibility
{
    public interface IFolders
    {
        event IdeFolderRightClickEventHandler IdeFolderRightClick;
        event IdeFolderBeforeExpandEventHandler IdeFolderBeforeExpand;
        event IdeFolderBeforeSelectEventHandler IdeFolderBeforeSelect;
        event IdeFolderAfterSelectEventHandler IdeFolderAfterSelect;

        /// <summary>
        /// Click and double-click share one handler type, as do the three drag events below.
        /// </summary>
        event IdeFolderNodeClickEventHandler IdeFolderClick;
        event IdeFolderNodeClickEventHandler IdeFolderDoubleClick;

        event IdeFolderDragNodeEventHandler IdeFolderItemDrag;
        event IdeFolderDragNodeEventHandler IdeFolderDragOver;
        event IdeFolderDragNodeEventHandler IdeFolderDragDrop;

        event IdeFolderNodeToolTipEventHandler IdeFolderToolTip;

        event IdeEventHandler IdeFolderFocused;
    }
}
