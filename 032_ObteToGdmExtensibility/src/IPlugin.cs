/*
 * Full contract of a plug-in: IHandler's IDE access together with IMsgHandler's messaging. Adds
 * startup and shutdown hooks, a CanConnect check against the IdeApp, its IPluginInfo and build
 * details, the active MDI child, an Initialize that also takes the info, sending to other plug-ins
 * by id or info, explorer key checks, and the browser events.
 */
using System;
using System.Windows.Forms;

using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility
{
    // *********************************************************************
    //  IPlugin
    // 
    /// <summary>
    /// Extensibility interface for plug-in application
    /// </summary>
    // *********************************************************************


    [System.CLSCompliant(false)]
    public interface IPlugin : IHandler, IMsgHandler
    {

        // --------------------------------------------------------
        // init / clean up
        void OnStartup();
        void OnShutdown(int reason);

        bool CanConnect(IdeApp ideApp);

        IPluginInfo Info { get; }
        DateTime BuildDate { get; }
        string BuildVersion { get; }

        Form ActiveMdiChild { get; }


        /// <summary>
        /// Extends IHandler's two-argument Initialize with the plug-in's IPluginInfo; both
        /// overloads remain callable.
        /// </summary>
        void Initialize(IdeCom ideCom, IdeApp ideApp, IPluginInfo info);

        // --------------------------------------------------------
        // Send message to another plug-in
        //

        IdeMsgEventArgs SendMessage(object sender, string id, IdeMsgEventArgs e);
        /// <summary>
        /// With these, SendMessage has several three-argument overloads whose second parameter is
        /// string, IPluginInfo, Form, Type or IdeForm, so a null recipient must be cast for the
        /// call to compile.
        /// </summary>
        IdeMsgEventArgs SendMessage(object sender, IPluginInfo plugin, IdeMsgEventArgs e);


        bool IsKeyExplorer();
        bool IsKeyExplorer(KeyInfo key);

        #region browser events

        // -----------------------------------------------------
        // browser events
        //
        event IdeEventHandler IdeBrowserShown;
        event IdeEventHandler IdeBrowserAbort;
        event IdeEventHandler IdeBrowserClosing;
        event IdeEventHandler IdeBrowserClosed;

        event IdeEventHandler IdeBrowserSelectionChanged;

        event IdeBrowserEventHandler IdeBrowserRightClick;
        event IdeBrowserEventHandler IdeBrowserDoubleClick;
        event IdeBrowserToolTipEventHandler IdeBrowserRequestToolTip;

        event IdeBrowserDrawItemEventHandler IdeBrowserDrawItem;
        event IdeBrowserDrawItemEventHandler IdeBrowserDrawPreviewItem;
        event IdeBrowserSortOrderEventHandler IdeBrowserSortOrderChanged;
        event IdeEventHandler IdeBrowserFiltersChanged;

        event IdeBrowserDragEventHandler IdeBrowserBeginDrag;
        event IdeBrowserButtonClickEventHandler IdeBrowserButtonClick;
        event IdeBrowserEventHandler IdeBrowserRequestEdit;
        event IdeBrowserChangeEventHandler IdeBrowserValueChanging;
        event IdeBrowserEventHandler IdeBrowserValueChanged;
        event IdeBrowserEventHandler IdeBrowserRowExpanded;

        /// <summary>
        /// Raw key and mouse events use the standard Windows Forms handler types rather than
        /// IDE-specific ones.
        /// </summary>
        event KeyEventHandler IdeBrowserKeyDown;
        event KeyEventHandler IdeBrowserKeyUp;
        event MouseEventHandler IdeBrowserMouseDown;
        event MouseEventHandler IdeBrowserMouseUp;

        #endregion 
    }

}
