/*
 * Pane events for extensions: a popup menu request and an attach, both with IdePaneEventHandler,
 * and a pane action with IdePaneActionEventHandler.
 */
using System;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
    // *********************************************************************
    //  IPanes
    // 
    /// <summary>
    /// represents panes class
    /// </summary>
    // *********************************************************************

    [System.CLSCompliant(false)]
    public interface IPanes
    {
        event IdePaneEventHandler IdePanePopupMenu;
        event IdePaneActionEventHandler IdePaneAction;
        event IdePaneEventHandler IdePaneAttach;
    }

}
