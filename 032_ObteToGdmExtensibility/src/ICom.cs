/*
 * Gives an extension access to the IDE's main MDI form and its client area, menus, panes, task
 * panel, folder tree, search bar, error list, document and calendar views, window list and
 * explorer.
 */
using System;
using System.Windows.Forms;


namespace ObteTo.Gdm.Extensibility
{
    // *********************************************************************
    //  ICom
    // 
    /// <summary>
    /// Interaction methods to access window objects and
    /// IDE functionalities (menus, and task panel)
    /// </summary>
    // *********************************************************************

    [System.CLSCompliant(false)]
    public interface ICom
    {
        IdeForm MdiOwner { get; }
        MdiClient MdiClient { get; }
        IdeMenus Menus { get; }

        IdePanes Panes { get; }
        IdeTaskPanel TaskPanel { get; }
        IdeFolders Folders { get; }
        IdeSearchBar SearchBar { get; }
        IdeErrorList ErrorList { get; }

        IdeDocView DocView { get; }
        IdeCalView CalView { get; }
        IWindows Windows { get; }
        IdeExplorer Explorer { get; }


        bool IsActiveTab(Form form);
        bool IsActiveTab(IntPtr handle);
        /// <summary>
        /// The params array lets callers pass several types, or none, in one call.
        /// </summary>
        bool IsActiveTab(params Type[] types);
    }
}
