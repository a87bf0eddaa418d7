using System;
using System.Windows.Forms;
using AxXtremeCommandBars;
using XtremeCommandBars;

namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Extends the visual drawing capabilities of the <see cref="FlowGraphBuilder"/> class to support 
    /// command button UI in the child form.
    /// </summary>
    [CLSCompliant(false)]
    public interface IRelationshipHandler
    {
        /// <summary>
        /// Responsible for initializing flow-graph related data as well as command bar controls.
        /// </summary>
        void InitializeControls(Form form, AxCommandBars cmdBars, AxQuaroNix.AxFlowGraph flowGraph);

        /// <summary>
        /// Responsible for releasing flow-graph related data as well as command bar controls.
        /// </summary>
        void UninitializeControls();

        /// <summary>
        /// Generally responsible for initializing the command bars module that is now internal.
        /// </summary>
        void OnInitialize();

        /// <summary>
        /// Responsible for saving the command bars module.
        /// </summary>
        void OnUninitialize();

        /// <summary>
        /// Responsible for customizing the command bars via the method <see 
        /// cref="ICommandBarNotificationHandler.InitializeControls"/> and loading of 
        /// metafile specified via <see cref="FlowGraphBuilder.BitmapFile"/> field.
        /// </summary>
        void OnLoad();

        /// <summary>
        /// Responsible for expanding and selecting items in the flow-graph after restoring 
        /// command bars state and initializing with empty tables via <see cref="FlowGraphBuilder.ClearFlowGraph"/> method.
        /// </summary>
        void OnShow();

        /// <summary>
        /// Responsible for initializing command actions in the command bars.
        /// </summary>
        void InitializeActions();

        /// <summary>
        /// Responsible for initializing command bars ribbon
        /// </summary>
        void InitializeRibbonBar(RibbonBar ribbon, RibbonTab tab);

        /// <summary>
        /// Responsible for initializing command bars toolbar
        /// </summary>
        void InitializeToolBar(CommandBar toolbar);

        /// <summary>
        /// Generally responsible for handling command execution events. Control command 
        /// identifiers can be determined by command properties.
        /// <para>
        /// Command identifiers are specified with the prefix "GirIdc" for normal commands, 
        /// "GirIdm" or "GirIdi" for insert and delete commands. If match is not found within the 
        /// aforementioned commands, the command containers are search for char "!" or "-", 
        /// where "!" indicates submenu command and "-" indicates an invisible separator command.
        /// </para>
        /// </summary>
        void OnCmdExecute(_DCommandBarsEvents_ExecuteEvent e);

        /// <summary>
        /// Generally responsible for updating command states via a command's execution context 
        /// and it's properties. Control command identifiers can be determined 
        /// by command properties.
        /// <para>
        /// Command identifiers are specified with the prefix "GirIdc" for normal commands, 
        /// "GirIdm" or "GirIdi" for insert and delete commands. If match is not found within the 
        /// aforementioned commands, the command containers are search for char "!" or "-", 
        /// where "!" indicates submenu command and "-" indicates an invisible separator command.
        /// </para>
        /// </summary>
        void OnCmdUpdate(_DCommandBarsEvents_UpdateEvent e);

        /// <summary>
        /// Prepares the flow-graph data handled by this interface.
        /// </summary>
        void InitializeFlowGraph();
        /// <summary>
        /// Handles a double click in the flow graph, using the plain event arguments passed in.
        /// </summary>
        void OnDoubleClick(EventArgs e);
        /// <summary>
        /// Runs when the selection in the flow graph changes. Its arguments are plain EventArgs, so
        /// the new selection has to be read from the flow graph itself.
        /// </summary>
        void OnSelectionChange(EventArgs e);
    }
}
