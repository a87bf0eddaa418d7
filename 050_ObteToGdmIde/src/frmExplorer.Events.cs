/*
 * Routes IDE commands raised for the explorer form to the action that fits them, by command id
 * and, for most folder commands, by the current view mode and the type of the node selected in the
 * folder tree. The selected node's key info is read once at entry, and every later decision uses
 * that snapshot. Plugins get the first chance at a command when this tab is active and the
 * selected key is not owned; if a plugin consumes it, nothing else runs. Each branch sets
 * e.Handled only when it acted or chose to consume the command, so pairs that match nothing leave
 * the flag as it arrived. Commands not listed go to the explorer's context-menu processor.
 */
namespace ObteTo.Gdm.Ide
{
    using System;

    using Gdm.Base;
    using Gdm.Core;
    using Gdm.Data;
    using Gdm.Dialogs;
    using Gdm.Extensibility;

    using XtremeCommandBars;
    using XtremeDockingPane;
    using XtremeReportControl;
    using ICommandBarControl = XtremeCommandBars.ICommandBarControl;

    using API = Gdm.API;

    internal partial class frmExplorer
    {
        /// <summary>
        /// Runs in a fixed order: plugin dispatch first, then one large switch on e.CmdId.
        /// e.Handled is the only result passed back to whoever raised the event. Many branches
        /// check IsActiveTab(), the active docking pane, ownership of the selected key or the
        /// selection's Id before they act. When a check fails they break without touching
        /// e.Handled, so the raiser sees the command as not processed by this form.
        /// </summary>
        private void frmExplorer_IdeCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            // Snapshot of the selected folder node. Every later test on RefType, Id or Code reads
            // this local, including in cases that assign ViewMode before acting, so a mode change
            // inside a case does not refresh it.
            KeyInfo selInfo = Folders.SelNodeInfo;

            // Plugins only see the command when this explorer tab is active and the selected key
            // is not owned; on an inactive tab or an owned key the built-in switch below runs
            // directly. The original command arguments travel inside the ContextMenu message, so a
            // plugin can read the command id and set e.Handled on the same object.
            if (IsActiveTab() && !IsKeyOwned(selInfo))
            {
                //=======================================================
                // Handle commands issued from context menu
                //=======================================================
                _Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.ContextMenu, e), selInfo);
                // A plugin that marks the command handled stops all built-in processing, including
                // every case of the switch below, so while the tab is active and the key is not
                // owned a plugin can take over any built-in command.
                if (e.Handled) return;
            }

            // Cases are grouped by command family. Inside a family, a nested switch on _ViewMode
            // and then on selInfo.RefType picks the action, and combinations not listed fall out
            // of the nested switch without doing anything.
            switch (e.CmdId)
            {
                //===========================================================
                // Statuses
                //===========================================================
                case Cb.Statuses:
                    // Opens the status report for this form's browser. It has no active-tab check,
                    // so it runs and is consumed on any tab that receives the command.
                    MyApp.IdeManager.ShowReport(_IdeBrowser);
                    e.Handled = true;
                    break;

                case Cb.ClearNotifications:
                    // Dismisses the notifications shown by this form and consumes the command
                    // unconditionally.
                    DismissNotifications();
                    e.Handled = true;
                    break;

                //===========================================================
                // Audit
                //===========================================================
                case Cb.Statuses2:
                    // Opens the audit report for the same browser the status report uses; like
                    // Statuses it is consumed without any tab or selection check.
                    MyApp.IdeManager.ShowAuditReport(_IdeBrowser);
                    e.Handled = true;
                    break;

                //===========================================================
                // Select all
                //===========================================================
                case Cb.EditSelectAll:
                    // After the select-all command is run on the models report, the
                    // selection-changed handler is called directly with empty arguments, so
                    // whatever that handler updates from the selection follows the new all-rows
                    // selection right away.
                    GdmExtensions.ExecSelCmd(rptModels, ListSelectMethod.SelectAll);
                    rptModels_SelectionChanged(rptModels, EventArgs.Empty);
                    e.Handled = true;
                    break;

                //===========================================================
                // Send to
                //===========================================================
                case Cb.Folders_SendTo_Workspace:
                case Cb.MenuModel_SendTo_Workspace:
                case Cb.MenuModel_SendTo_Workspace2:
                    // Only the active tab acts; on an inactive tab this breaks without setting
                    // e.Handled. The command id and the caption of the clicked control go along
                    // with the selected model URIs, so one manager call serves all three menu
                    // entries that send to a workspace.
                    if (IsActiveTab())
                    {
                        MyApp.IdeManager.SendToWorkspace(e.CmdId, e.Control.Caption,
                                                         _IdeBrowser.GetSelModelUris(TriState.True));
                        e.Handled = true;
                    }
                    break;

                case Cb.Folders_SendTo_Chart:
                case Cb.MenuModel_SendTo_Chart:
                case Cb.MenuAliasBook_SendTo_Chart:
                case Cb.MenuOption_SendTo_Chart:
                    // Same pattern as sending to a workspace: four menu entries from the folder,
                    // model, alias book and option menus share one manager call that receives the
                    // command id and control caption to tell them apart, and an inactive tab
                    // leaves the command unprocessed.
                    if (IsActiveTab())
                    {
                        MyApp.IdeManager.SendToChart(e.CmdId, e.Control.Caption,
                                                     _IdeBrowser.GetSelModelUris(TriState.True));
                        e.Handled = true;
                    }
                    break;

                case Cb.Folders_AddToChart:
                    // Adds to the chart through this form's own AddToChart rather than the IDE
                    // manager, and consumes the command with no active-tab check.
                    AddToChart();
                    e.Handled = true;
                    break;

                //===========================================================
                // Add To Workspace
                //===========================================================
                case Cb.Folders_AddToWorkspace:
                    // Uses the same selected model URIs as the send-to commands, but goes through
                    // this form's AddToWorkspace and does not require the tab to be active.
                    AddToWorkspace(_IdeBrowser.GetSelModelUris(TriState.True));
                    e.Handled = true;
                    break;

                //===========================================================
                // Search
                //===========================================================
                case Cb.EditFind:
                case Cb.EditFind2:
                    // Both find commands open the same search UI and are always consumed.
                    ShowSearch();
                    e.Handled = true;
                    break;

                case Cb.Search_Go:
                    // Starts a new search from the current search bar input.
                    SetNewSearch();
                    e.Handled = true;
                    break;

                case Cb.Search_Clear:
                    // Clears the current search and consumes the command.
                    ClearSearch();
                    e.Handled = true;
                    break;

                case Cb.Search_Select:
                    // Resets the selection held by the search bar itself, not the selection in the
                    // models report.
                    SearchBar.ResetSelection();
                    e.Handled = true;
                    break;

                case Cb.SearchType_BookOrFolder:
                    // A new criteria is applied only when the search-by choice now selected in the
                    // bar differs from the one stored in _SearchInfo. Picking the choice that is
                    // already active leaves the command unhandled and skips the rebuild.
                    if (_SearchInfo.SearchBy != SearchBar.SelSearchByData)
                    {
                        SetNewCriteria();
                        e.Handled = true;
                    }
                    break;

                //------------------------------------------------------------------
                // Search types
                //------------------------------------------------------------------
                case Cb.SearchTypeSingle:
                    // Switches to exact matching and rebuilds the criteria only on a real change;
                    // picking the mode that is already active still consumes the command but does
                    // not rerun SetNewCriteria.
                    if (_SearchInfo.SearchMode != SearchOption.ExactMatch)
                    {
                        _SearchInfo.SearchMode = SearchOption.ExactMatch;
                        SetNewCriteria();
                    }
                    e.Handled = true;
                    break;

                case Cb.SearchTypeMulti:
                    // Same rule for qualified matching: for example, if SearchMode is ExactMatch
                    // it becomes QualifiedMatch and SetNewCriteria runs; if it is already
                    // QualifiedMatch, only e.Handled is set.
                    if (_SearchInfo.SearchMode != SearchOption.QualifiedMatch)
                    {
                        _SearchInfo.SearchMode = SearchOption.QualifiedMatch;
                        SetNewCriteria();
                    }
                    e.Handled = true;
                    break;

                case Cb.SearchTypeWildcard:
                    // The wildcard entry is consumed here without changing SearchMode or
                    // rebuilding criteria.
                    e.Handled = true;
                    break;

                case Cb.SearchStop:
                    // XOR toggles only the Terminate flag and keeps every other option bit. For
                    // example, with Terminate clear the first press sets it and a second press
                    // clears it again.
                    _SearchInfo.Options ^= SearchOption.Terminate;
                    // Pushes the toggled options back into the search bar so the options it holds
                    // match _SearchInfo after the flip.
                    SearchBar.Options.Options = _SearchInfo.Options;
                    e.Handled = true;
                    break;


                //===========================================================
                // Page
                //===========================================================
                case Cb.Page_Goto:
                    // SetPage parses the text typed into the page control and reports whether the
                    // browser accepted it. On success the models are reloaded for the new page; on
                    // failure the fetch pointer is reset to the browser's PageText, so the control
                    // shows the page that is still loaded instead of the rejected text.
                    if (_IdeBrowser.SetPage(e.Control.GetText()))
                    {
                        // Load page
                        BrowseModels(false);
                    }
                    else
                    {
                        // Revert back to original page
                        Menus.SetFetchPtr(_IdeBrowser.PageText);
                    }
                    // Consumed on both outcomes, since a rejected page number has already been
                    // handled by restoring the displayed page text.
                    e.Handled = true;
                    break;

                case Cb.Page_ShowAll:
                    // Same accept-or-restore pattern as Page_Goto, but asks the browser to switch
                    // to all pages; a false result restores the shown page text.
                    if (_IdeBrowser.SetAllPages())
                    {
                        // Load page
                        BrowseModels(false);
                    }
                    else
                    {
                        // Revert back to original page
                        Menus.SetFetchPtr(_IdeBrowser.PageText);
                    }
                    e.Handled = true;
                    break;

                case Cb.Page_First:
                    // Each navigation step moves the browser's page position first and then
                    // reloads, so BrowseModels runs after the position has changed. These four
                    // cases always reload and consume the command, with no check here on whether
                    // the move changed the page.
                    _IdeBrowser.MoveFirst();
                    BrowseModels(false);
                    e.Handled = true;
                    break;

                case Cb.Page_Prev:
                    _IdeBrowser.MovePrevious();
                    BrowseModels(false);
                    e.Handled = true;
                    break;

                case Cb.Page_Next:
                    _IdeBrowser.MoveNext();
                    BrowseModels(false);
                    e.Handled = true;
                    break;

                case Cb.Page_Last:
                    _IdeBrowser.MoveLast();
                    BrowseModels(false);
                    e.Handled = true;
                    break;

                case Cb.EditStop:
                    // Only the active tab stops: Abort runs first, then the global edit-stop
                    // command is processed. On an inactive tab the command stays unprocessed.
                    if (IsActiveTab())
                    {
                        Abort();
                        GdmGlobals.ProcessEditCmd(Cb.EditStop);
                        e.Handled = true;
                    }
                    break;

                //===========================================================
                // Create Model Object
                //===========================================================
                case Cb.Folders_NewData:

                    // Creation depends on the view mode and then on the selected node type. Modes
                    // not listed, such as MapHierarchy and Attributes, and node types not listed
                    // under a mode, leave e.Handled untouched.
                    switch (_ViewMode)
                    {
                        //----------------------------------------------------------------
                        // Process model source book
                        //----------------------------------------------------------------
                        case IdeViewMode.SearchBooks:
                            // In the book search view most model-like node types create a model,
                            // while profile and curve-version books create a profile or a version,
                            // a data-supplier source adds a property row, and a formula book opens
                            // the new-formula view through the IDE manager.
                            switch (selInfo.RefType)
                            {
                                case KeyRefType.ModelBook:
                                    _ModelMngr.CreateModel();
                                    e.Handled = true;
                                    break;
                                case KeyRefType.ProfileBook:
                                    _ModelMngr.CreateProfile();
                                    e.Handled = true;
                                    break;
                                case KeyRefType.CurveVersionBook:
                                    _ModelMngr.CreateVersion();
                                    e.Handled = true;
                                    break;
                                case KeyRefType.DataSupplierBookSource: // Add model property
                                    _ModelMngr.AddModelPropertyRow();
                                    e.Handled = true;
                                    break;

                                case KeyRefType.CurveBook:
                                case KeyRefType.SpotBook:
                                case KeyRefType.VectorBook:
                                    _ModelMngr.CreateModel();
                                    e.Handled = true;
                                    break;

                                case KeyRefType.RootFolder:
                                case KeyRefType.CloneBook:
                                case KeyRefType.PageBook:
                                case KeyRefType.StructureSupplier:
                                    _ModelMngr.CreateModel();
                                    e.Handled = true;
                                    break;

                                case KeyRefType.FormulaBook:
                                    MyApp.IdeManager.ShowNewFormula();
                                    e.Handled = true;
                                    break;
                            }
                            break;

                        //----------------------------------------------------------------
                        // Process model pool
                        //----------------------------------------------------------------
                        case IdeViewMode.ModelPoolNames:
                            // In the model pool view only curve, spot and vector books create a
                            // model; every other node type leaves the command unprocessed.
                            switch (selInfo.RefType)
                            {
                                case KeyRefType.CurveBook:
                                case KeyRefType.SpotBook:
                                case KeyRefType.VectorBook:
                                    _ModelMngr.CreateModel();
                                    e.Handled = true;
                                    break;
                            }
                            break;

                        //----------------------------------------------------------------
                        // Process model events
                        //----------------------------------------------------------------
                        case IdeViewMode.ModelEdit:
                            // In the model edit view nine node types, books and dated nodes, all
                            // create an event. The grouping into three case blocks has no effect
                            // on the result.
                            switch (selInfo.RefType)
                            {
                                case KeyRefType.CurveBook:
                                case KeyRefType.SpotBook:
                                case KeyRefType.VectorBook:
                                    _ModelMngr.CreateEvent();
                                    e.Handled = true;
                                    break;

                                case KeyRefType.ProfileBook:
                                case KeyRefType.CurveVersionBook:
                                case KeyRefType.IdentityBook:
                                    _ModelMngr.CreateEvent();
                                    e.Handled = true;
                                    break;

                                case KeyRefType.CurveDate:
                                case KeyRefType.MatrixDate:
                                case KeyRefType.OptionDate:
                                    _ModelMngr.CreateEvent();
                                    e.Handled = true;
                                    break;
                            }
                            break;

                        //----------------------------------------------------------------
                        // Process Option data
                        //----------------------------------------------------------------
                        case IdeViewMode.OptionInfo:
                            // In the option view the same kinds of node create an identity
                            // instead, except that identity books are not listed here, so an
                            // identity book leaves the command unprocessed.
                            switch (selInfo.RefType)
                            {
                                case KeyRefType.CurveBook:
                                case KeyRefType.SpotBook:
                                case KeyRefType.VectorBook:
                                    _ModelMngr.CreateIdentity();
                                    e.Handled = true;
                                    break;

                                case KeyRefType.ProfileBook:
                                case KeyRefType.CurveVersionBook:
                                    _ModelMngr.CreateIdentity();
                                    e.Handled = true;
                                    break;

                                case KeyRefType.CurveDate:
                                case KeyRefType.MatrixDate:
                                case KeyRefType.OptionDate:
                                    _ModelMngr.CreateIdentity();
                                    e.Handled = true;
                                    break;
                            }
                            break;
                    }
                    break;

                //===========================================================
                // Save New/Edited Model Object
                //===========================================================
                case Cb.Folders_SaveData:
                    // Only the two data-supplier node types save anything. The command is consumed
                    // for every node type, so a save on any other node is swallowed with no
                    // action.
                    switch (selInfo.RefType)
                    {
                        case KeyRefType.DataSupplierBook: // Save table properties
                        case KeyRefType.DataSupplierBookSource:
                            _ModelMngr.SaveModelProperties();
                            break;
                    }
                    e.Handled = true;
                    break;

                //===========================================================
                // Clone Model Object
                //===========================================================
                case Cb.Folders_CloneData:
                    // Clones the current model and consumes the command with no selection, view
                    // mode or tab check.
                    _ModelMngr.CloneModel();
                    e.Handled = true;
                    break;

                //===========================================================
                // Copy New Model Object
                //===========================================================
                case Cb.Folders_ClneData:
                    // Calls CreateModel with no argument, the same call the model-like book types
                    // use under Folders_NewData; the vector fetch command below differs only by
                    // passing true.
                    _ModelMngr.CreateModel();
                    e.Handled = true;
                    break;

                case Cb.Folders_VectorFetchData:
                    _ModelMngr.CreateModel(true);
                    e.Handled = true;
                    break;

                //===========================================================
                // Create Group
                //===========================================================
                case Cb.Folders_CreateGroup:
                    // Builds a group from the ids of the models selected in the browser.
                    IdeFolders.CreateGroup(_IdeBrowser.GetSelModelIds(TriState.True));
                    e.Handled = true;
                    break;

                case Cb.Folders_CreateGroup2:
                    // Builds the group from the stored search criteria instead of the selection,
                    // so the result follows what the search matches rather than which rows are
                    // selected.
                    IdeFolders.CreateGroup(_SearchInfo.Criteria);
                    e.Handled = true;
                    break;

                //===========================================================
                // Create Modeling Data
                //===========================================================
                case Cb.Folders_NewProfile:
                    // ViewMode is assigned before the create call, so creation starts from the
                    // book search view. The assignment goes through the ViewMode property, not
                    // _ViewMode, so whatever its setter does runs first.
                    ViewMode = IdeViewMode.SearchBooks;
                    _ModelMngr.CreateProfile();
                    e.Handled = true;
                    break;

                case Cb.Folders_NewCurveDate:
                    // Same order as the profile case: switch to the book search view, then create
                    // a curve.
                    ViewMode = IdeViewMode.SearchBooks;
                    _ModelMngr.CreateCurve();
                    e.Handled = true;
                    break;

                case Cb.Folders_NewMatrixDate:
                    // Switch to the book search view, then create a matrix.
                    ViewMode = IdeViewMode.SearchBooks;
                    _ModelMngr.CreateMatrix();
                    e.Handled = true;
                    break;

                case Cb.Folders_NewVersion:
                    // Switch to the book search view, then create a version.
                    ViewMode = IdeViewMode.SearchBooks;
                    _ModelMngr.CreateVersion();
                    e.Handled = true;
                    break;

                //--------------------------------------------------------------
                // Create options
                //--------------------------------------------------------------
                case Cb.Folders_NewIdentity:
                    // These two cases mark the command handled once the identity or event is
                    // created.
                    ViewMode = IdeViewMode.OptionInfo;
                    _ModelMngr.CreateIdentity();
                    e.Handled = true;
                    break;

                case Cb.Folders_NewOption:
                    // Pairs with the identity case above: the view becomes ModelEdit before the
                    // event is created, just as the option view is set before an identity is
                    // created.
                    ViewMode = IdeViewMode.ModelEdit;
                    _ModelMngr.CreateEvent();
                    e.Handled = true;
                    break;

                //===========================================================
                // Add To Group
                //===========================================================
                case Cb.Folders_AddToGroup:
                    // Adds the selected model ids to a group; it does not check the view mode or
                    // the selected node type.
                    _ModelMngr.AddToGroup(_IdeBrowser.GetSelModelIds(TriState.True));
                    e.Handled = true;
                    break;

                //===========================================================
                // Show Properties View
                //===========================================================
                case Cb.Folders_Properties:
                    // Properties are chosen by view mode, then node type. The command is consumed
                    // after the switch in every mode, even when no branch matched, for example in
                    // the Attributes view.
                    switch (_ViewMode)
                    {
                        case IdeViewMode.SearchBooks:
                        case IdeViewMode.ModelPoolNames:
                            switch (selInfo.RefType)
                            {
                                case KeyRefType.CurveBook:
                                case KeyRefType.SpotBook:
                                case KeyRefType.VectorBook:
                                    _ModelMngr.ShowModelProperties();
                                    break;

                                case KeyRefType.RootFolder:
                                case KeyRefType.CloneBook:
                                case KeyRefType.PageBook:
                                    _ModelMngr.ShowModelProperties();
                                    break;

                                case KeyRefType.MatrixBook:
                                case KeyRefType.OptionBook:
                                case KeyRefType.OptionSupplier:
                                    _ModelMngr.ShowModelProperties();
                                    break;

                                case KeyRefType.StructureBook:
                                case KeyRefType.StructureSupplier:
                                case KeyRefType.CurveSupplier:
                                    _ModelMngr.ShowModelProperties();
                                    break;

                                case KeyRefType.ModelBook:
                                    // The same node type leads to different dialogs per view: a
                                    // model book in the model pool shows version properties, while
                                    // in the book search view it shows model properties.
                                    if (_ViewMode == IdeViewMode.ModelPoolNames)
                                        _ModelMngr.ShowVersionProperties();
                                    else
                                        _ModelMngr.ShowModelProperties();
                                    break;

                                case KeyRefType.ProfileBook:
                                    // A profile book follows the model-book rule in the pool view
                                    // but shows profile properties in the book search view.
                                    if (_ViewMode == IdeViewMode.ModelPoolNames)
                                        _ModelMngr.ShowVersionProperties();
                                    else
                                        _ModelMngr.ShowProfileProperties();
                                    break;

                                case KeyRefType.CurveVersionBook:
                                    _ModelMngr.ShowVersionProperties();
                                    break;

                                // All four dated node kinds share one on-date properties dialog.
                                case KeyRefType.CurveDate:
                                case KeyRefType.MatrixDate:
                                case KeyRefType.OptionDate:
                                case KeyRefType.StructureDate:
                                    _ModelMngr.ShowOnDateProperties();
                                    break;

                                // Matrix and option tenors share the tenor dialog with curve tenor
                                // books.
                                case KeyRefType.MatrixTenor:
                                case KeyRefType.OptionTenor:
                                case KeyRefType.CurveTenorBook:
                                    _ModelMngr.ShowTenorProperties();
                                    break;

                                // Every version node, plain or tenor version, shows version
                                // properties.
                                case KeyRefType.CurveVersion:
                                case KeyRefType.MatrixVersion:
                                case KeyRefType.OptionVersion:
                                case KeyRefType.StructureVersion:
                                    _ModelMngr.ShowVersionProperties();
                                    break;

                                case KeyRefType.MatrixTenorVersion:
                                case KeyRefType.OptionTenorVersion:
                                case KeyRefType.CurveTenorVersion:
                                    _ModelMngr.ShowVersionProperties();
                                    break;

                                case KeyRefType.ModelSupplier:
                                case KeyRefType.ModelCrosses:
                                    // For supplier and cross nodes the dialog also depends on what
                                    // the last search looked for; only the four listed search
                                    // kinds show model properties, and any other kind shows
                                    // nothing while the command is still consumed.
                                    switch (_SearchInfo.SearchFor)
                                    {
                                        case ObteTo.Gdm.API.SearchKind.Symbol:
                                        case ObteTo.Gdm.API.SearchKind.Variables:
                                        case ObteTo.Gdm.API.SearchKind.CurveTenor:
                                        case ObteTo.Gdm.API.SearchKind.Alias:
                                            _ModelMngr.ShowModelProperties();
                                            break;
                                    }
                                    break;
                            }
                            break;

                        case IdeViewMode.MapHierarchy:
                            // In the hierarchy view model properties are shown whatever node is
                            // selected.
                            _ModelMngr.ShowModelProperties();
                            break;

                        //----------------------------------------------------------------
                        // Process model events
                        //----------------------------------------------------------------
                        case IdeViewMode.ModelEdit:
                            _ModelMngr.ShowEventProperties();
                            break;

                        //----------------------------------------------------------------
                        // Process Option data
                        //----------------------------------------------------------------
                        case IdeViewMode.OptionInfo:
                            _ModelMngr.ShowIdentityProperties();
                            break;
                    }
                    // Set after the view-mode switch, so the properties command is consumed in
                    // every view mode, including those with no matching branch.
                    e.Handled = true;
                    break;

                //===========================================================
                // Copy data
                //===========================================================
                case Cb.Folders_CopyData:
                    // Copy only works in the book search view and only for profile books (model
                    // data, copy mode) and curve-version books; everything else leaves the command
                    // unprocessed.
                    if (_ViewMode == IdeViewMode.SearchBooks)
                    {
                        switch (selInfo.RefType)
                        {
                            case KeyRefType.ProfileBook:
                                // Copy model data
                                _ModelMngr.CopyOrMoveModelData(false);
                                e.Handled = true;
                                break;

                            case KeyRefType.CurveVersionBook:
                                _ModelMngr.CopyVersion();
                                e.Handled = true;
                                break;
                        }
                    }
                    break;

                //===========================================================
                // Move data
                //===========================================================
                case Cb.Folders_MoveData:
                    // The move counterpart of the copy case: true asks CopyOrMoveModelData to move
                    // instead of copy, and only profile books in the book search view qualify.
                    if ((_ViewMode == IdeViewMode.SearchBooks) &&
                        (selInfo.RefType == KeyRefType.ProfileBook))
                    {
                        // Move model data
                        _ModelMngr.CopyOrMoveModelData(true);
                        e.Handled = true;
                    }
                    break;

                //===========================================================
                // Save model object to saved folder
                //===========================================================
                case Cb.Folders_SaveToSavedFolder:
                    // The saved folder opens only for the FolderBook3 node type in the book search
                    // view, but the command is consumed in every case.
                    if ((_ViewMode == IdeViewMode.SearchBooks) &&
                        (selInfo.RefType == KeyRefType.FolderBook3))
                    {
                        OpenSavedFolder();
                    }
                    e.Handled = true;
                    break;

                //===========================================================
                // Lock curve date
                //===========================================================
                case Cb.Folders_LockCurveDate:
                    // Unlike most commands here, this is gated on the owned-key check without an
                    // argument. When the key is owned the command is consumed even if the view
                    // mode or node type matched nothing; when it is not owned it stays
                    // unprocessed.
                    if (IsKeyOwned())
                    {
                        if (_ViewMode == IdeViewMode.SearchBooks)
                        {
                            switch (selInfo.RefType)
                            {
                                // Both the dated node and its book lock or unlock the curve date;
                                // the matrix pair below works the same way for matrix dates.
                                case KeyRefType.CurveDate:
                                case KeyRefType.CurveDateBook: // Lock/unlock curve date
                                    _ModelMngr.LockCurveDate();
                                    break;

                                case KeyRefType.MatrixDate:
                                case KeyRefType.MatrixDateBook:
                                    _ModelMngr.LockMatrixDate();
                                    break;
                            }
                        }
                        e.Handled = true;
                    }
                    break;

                //===========================================================
                // Approve version
                //===========================================================
                case Cb.Folders_ApproveVersion:
                    // Same ownership gate as locking: owned keys consume the command whether or
                    // not the node is a curve or matrix version, and only those two version kinds
                    // in the book search view approve anything.
                    if (IsKeyOwned())
                    {
                        if (_ViewMode == IdeViewMode.SearchBooks)
                        {
                            switch (selInfo.RefType)
                            {
                                case KeyRefType.CurveVersion:
                                    _ModelMngr.ApproveCurveVersion();
                                    break;

                                case KeyRefType.MatrixVersion:
                                    _ModelMngr.ApproveMatrixVersion();
                                    break;
                            }
                        }
                        e.Handled = true;
                    }
                    break;

                //===========================================================
                // Update
                //===========================================================
                case Cb.Folders_Update:
                    // Update is chosen by view mode, then node type, and is consumed after the
                    // switch in every mode, so unmatched nodes are swallowed without action.
                    switch (_ViewMode)
                    {
                        case IdeViewMode.SearchBooks:
                        case IdeViewMode.ModelPoolNames:
                            switch (selInfo.RefType)
                            {
                                case KeyRefType.CurveBook:
                                case KeyRefType.SpotBook:
                                case KeyRefType.VectorBook:
                                    _ModelMngr.UpdateModel();
                                    break;

                                case KeyRefType.RootFolder:
                                case KeyRefType.CloneBook:
                                case KeyRefType.PageBook:
                                    _ModelMngr.UpdateModel();
                                    break;

                                case KeyRefType.MatrixBook:
                                case KeyRefType.OptionBook:
                                case KeyRefType.OptionSupplier:
                                    _ModelMngr.UpdateModel();
                                    break;

                                case KeyRefType.StructureBook:
                                case KeyRefType.StructureSupplier:
                                case KeyRefType.CurveSupplier:
                                    _ModelMngr.UpdateModel();
                                    break;

                                case KeyRefType.ModelSupplier:
                                case KeyRefType.ModelCrosses:
                                    _ModelMngr.UpdateModel();
                                    break;

                                // A model book always updates the model here, in both the book
                                // search and pool views, unlike Properties and Delete, which
                                // branch on the view mode for this node type.
                                case KeyRefType.ModelBook:
                                    _ModelMngr.UpdateModel();
                                    break;

                                case KeyRefType.ProfileBook:
                                    // A profile book updates its model data, not the model itself.
                                    _ModelMngr.UpdateModelData();
                                    break;

                                case KeyRefType.CurveVersionBook:
                                    _ModelMngr.UpdateVersion();
                                    break;

                                case KeyRefType.CurveTenorBook:
                                    _ModelMngr.UpdateTenor();
                                    break;

                                case KeyRefType.MatrixTenor:
                                    _ModelMngr.UpdateMatrixTenor();
                                    break;

                                case KeyRefType.DataSupplierBook: // Edit table properties
                                case KeyRefType.DataSupplierBookSource:
                                    _ModelMngr.EditModelProperty();
                                    break;

                                case KeyRefType.FormulaBook:
                                    // The selected browser row is read as formula info and opened
                                    // through the IDE manager.
                                    MyApp.IdeManager.OpenFormula(_IdeBrowser.GetSelItem<API.FormulaInfo>());
                                    break;
                            }
                            break;

                        case IdeViewMode.MapHierarchy:
                            // In the hierarchy view update works on the model links whatever node
                            // is selected.
                            _ModelMngr.UpdateModelLinks();
                            break;

                        //----------------------------------------------------------------
                        // Process model events
                        //----------------------------------------------------------------
                        case IdeViewMode.ModelEdit:
                            _ModelMngr.UpdateEvent();
                            break;

                        //----------------------------------------------------------------
                        // Process Option data
                        //----------------------------------------------------------------
                        case IdeViewMode.OptionInfo:
                            _ModelMngr.UpdateIdentity();
                            break;
                    }
                    e.Handled = true;
                    break;

                //===========================================================
                // Delete Modeling Object
                //===========================================================
                case Cb.Folders_DeleteData:
                    // Deletion is chosen by view mode, then node type, and is consumed after the
                    // switch in every mode, including modes and nodes with no matching action.
                    switch (_ViewMode)
                    {
                        //----------------------------------------------------------------
                        // Edit model objects ...
                        //----------------------------------------------------------------
                        case IdeViewMode.SearchBooks:
                        case IdeViewMode.ModelPoolNames:
                            switch (selInfo.RefType)
                            {
                                case KeyRefType.CurveBook:
                                case KeyRefType.SpotBook:
                                case KeyRefType.VectorBook:
                                    _ModelMngr.DeleteModel();
                                    break;

                                case KeyRefType.RootFolder:
                                case KeyRefType.CloneBook:
                                case KeyRefType.PageBook:
                                    _ModelMngr.DeleteModel();
                                    break;

                                case KeyRefType.MatrixBook:
                                case KeyRefType.OptionBook:
                                case KeyRefType.OptionSupplier:
                                    _ModelMngr.DeleteModel();
                                    break;

                                case KeyRefType.StructureBook:
                                case KeyRefType.StructureSupplier:
                                case KeyRefType.CurveSupplier:
                                    _ModelMngr.DeleteModel();
                                    break;

                                case KeyRefType.ModelSupplier:
                                case KeyRefType.ModelCrosses:
                                    _ModelMngr.DeleteModel();
                                    break;

                                case KeyRefType.ModelBook:
                                    // In the model pool view a model book deletes a consolidated
                                    // version; in the book search view it deletes the model.
                                    if (_ViewMode == IdeViewMode.ModelPoolNames)
                                        _ModelMngr.DeleteConsolidatedVersion();
                                    else
                                        _ModelMngr.DeleteModel();
                                    break;

                                case KeyRefType.ProfileBook:
                                    // A profile book follows the same split, deleting a
                                    // consolidated version in the pool view and its model data in
                                    // the book search view.
                                    if (_ViewMode == IdeViewMode.ModelPoolNames)
                                        _ModelMngr.DeleteConsolidatedVersion();
                                    else
                                        _ModelMngr.DeleteModelData();
                                    break;

                                case KeyRefType.CurveVersionBook:
                                    _ModelMngr.DeleteVersion();
                                    break;

                                case KeyRefType.CurveDate:
                                case KeyRefType.CurveDateBook:
                                    _ModelMngr.DeleteCurveDate();
                                    break;

                                case KeyRefType.CurveTenorBook:    // delete tenor from consolidated version
                                    _ModelMngr.DeleteTenor();
                                    break;

                                case KeyRefType.CurveTenorVersion: // delete tenor version from version/curve date
                                    _ModelMngr.DeleteTenorVersion();
                                    break;

                                case KeyRefType.CurveVersion:
                                    _ModelMngr.DeleteCurveVersion();
                                    break;

                                case KeyRefType.MatrixDate:
                                case KeyRefType.MatrixDateBook:
                                    _ModelMngr.DeleteMatrixDate();
                                    break;

                                case KeyRefType.MatrixTenor:
                                    _ModelMngr.DeleteMatrixTenor();
                                    break;

                                case KeyRefType.MatrixTenorVersion:
                                    _ModelMngr.DeleteMatrixTenorVersion();
                                    break;

                                case KeyRefType.MatrixVersion:
                                    _ModelMngr.DeleteMatrixVersion();
                                    break;

                                case KeyRefType.OptionDate:
                                case KeyRefType.OptionDateBook:
                                    _ModelMngr.DeleteOptionDate();
                                    break;

                                case KeyRefType.OptionVersion:
                                    _ModelMngr.DeleteOptionVersion();
                                    break;

                                case KeyRefType.OptionTenor:    // delete option tenor from consolidated version
                                    _ModelMngr.DeleteOptionTenor();
                                    break;

                                case KeyRefType.OptionTenorVersion: // delete option tenor version from version/option date
                                    _ModelMngr.DeleteOptionTenorVersion();
                                    break;

                                case KeyRefType.StructureDate:
                                case KeyRefType.StructureDateBook:
                                    _ModelMngr.DeleteStructureDate();
                                    break;

                                case KeyRefType.StructureVersion:
                                    _ModelMngr.DeleteStructureVersion();
                                    break;

                                case KeyRefType.DataSupplierBookSource: // Remove model property
                                    _ModelMngr.DeleteModelPropertyRow();
                                    break;

                                case KeyRefType.FormulaBook:
                                    MyApp.IdeManager.DeleteFormula(_IdeBrowser.GetSelItem<API.FormulaInfo>());
                                    break;

                                case KeyRefType.FolderBook3:
                                    // A FolderBook3 node deletes the saved folder through this
                                    // form's own method rather than the model manager.
                                    DeleteSavedFolder();
                                    break;
                            }
                            break;

                        case IdeViewMode.MapHierarchy:
                            // In the hierarchy view delete removes model links whatever node is
                            // selected.
                            _ModelMngr.DeleteModelLinks();
                            break;

                        //----------------------------------------------------------------
                        // Process model events
                        //----------------------------------------------------------------
                        case IdeViewMode.ModelEdit:
                            _ModelMngr.DeleteEvent();
                            break;

                        //----------------------------------------------------------------
                        // Process Option data
                        //----------------------------------------------------------------
                        case IdeViewMode.OptionInfo:
                            _ModelMngr.DeleteIdentity();
                            break;
                    }
                    e.Handled = true;
                    break;

                //===========================================================
                // Show calendar manager
                //===========================================================
                case Cb.Folders_Calendar:
                    // Needs both an active tab and a non-null active docking pane; the calendar
                    // opens for the URI of the selected browser item.
                    if (IsActiveTab() && (DkPane1.ActivePane != null))
                    {
                        CalView.ShowCalendar(_IdeBrowser.GetSelUri());
                        e.Handled = true;
                    }
                    break;

                //===========================================================
                // Show relationships
                //===========================================================
                case Cb.Folders_ShowHierarchyTree:
                    if (IsActiveTab() && (DkPane1.ActivePane != null))
                    {
                        // The result of ShowRelationships becomes e.Handled, so if it returns
                        // false the command stays unprocessed even on the active tab.
                        e.Handled = MyApp.IdeManager.ShowRelationships(_IdeBrowser.GetSelItem<object>());
                    }
                    break;

                //===========================================================
                // Jump to Model Library
                //===========================================================
                case Cb.Folders_GoToModelHier:
                case Cb.Folders_GoToModelInd:
                case Cb.Folders_GoToDataIntern:
                case Cb.Folders_GoToDataSource:
                case Cb.Folders_GoToDataSourceLocal:
                    if (IsActiveTab())
                    {
                        // Five jump commands share one call: the command id passed to GoToView
                        // picks the target view, and the selected item is passed untyped.
                        MyApp.IdeFolders.GoToView(e.CmdId, _IdeBrowser.GetSelItem<object>());
                        e.Handled = true;
                    }
                    break;

                //===========================================================
                // Export
                //===========================================================
                case Cb.Export:
                    // Export needs the active tab and at least one selected row. The view-mode
                    // switch below never exports anything itself; it only sets e.Handled to mark
                    // the selection as one the browser export can take, and the decision of what
                    // to export is made after it.
                    if (IsActiveTab() && (_IdeBrowser.SelRowsSize > 0))
                    {
                        switch (_ViewMode)
                        {
                            case IdeViewMode.SearchBooks:
                                switch (selInfo.RefType)
                                {
                                    case KeyRefType.ModelBook:
                                        e.Handled = true;
                                        break;

                                    case KeyRefType.RootFolder:
                                    case KeyRefType.CurveBook:
                                    case KeyRefType.SpotBook:
                                    case KeyRefType.VectorBook:
                                        e.Handled = true;
                                        break;

                                    case KeyRefType.CloneBook:
                                    case KeyRefType.PageBook:
                                    case KeyRefType.StructureBook:
                                    case KeyRefType.StructureSupplier:
                                    case KeyRefType.CurveSupplier:
                                        e.Handled = true;
                                        break;

                                    case KeyRefType.MatrixBook:
                                    case KeyRefType.OptionBook:
                                    case KeyRefType.OptionSupplier:
                                        e.Handled = true;
                                        break;

                                    case KeyRefType.FormulaPage:
                                    case KeyRefType.FormulaPageProp:
                                        e.Handled = true;
                                        break;

                                    case KeyRefType.FormulaBook:
                                    case KeyRefType.FormulaPageBook:
                                    case KeyRefType.FormulaPropBook:
                                        e.Handled = true;
                                        break;

                                    case KeyRefType.ModelCrosses:
                                        switch (_SearchInfo.SearchFor)
                                        {
                                            case ObteTo.Gdm.API.SearchKind.Symbol:
                                            case ObteTo.Gdm.API.SearchKind.Description:
                                            case ObteTo.Gdm.API.SearchKind.Name:
                                                e.Handled = true;
                                                break;
                                        }
                                        break;
                                }
                                break;

                            //-------------------------------------------------------------
                            // Model pool
                            //-------------------------------------------------------------
                            case IdeViewMode.ModelPoolNames:
                                switch (selInfo.RefType)
                                {
                                    case KeyRefType.CurveBook:
                                    case KeyRefType.SpotBook:
                                    case KeyRefType.VectorBook:
                                        // In the pool view a curve, spot or vector book qualifies
                                        // only with a positive Id. For example, with Id 0 the flag
                                        // stays unset, the fallback below finds no ExportBook or
                                        // FolderBook3 match, and nothing is exported.
                                        e.Handled = (selInfo.Id > 0);
                                        break;
                                }
                                break;
                        }

                        // The else below pairs with this if, whose body is the switch. When a
                        // view-mode case set e.Handled, the whole browser is exported; when none
                        // did, only the ExportBook and FolderBook3 node types get their own
                        // export, and any other node leaves the command unprocessed.
                        if (!e.Handled)
                            switch (selInfo.RefType)
                            {
                                case KeyRefType.ExportBook:
                                    // The selected rows are read as data suppliers, their URIs are
                                    // collected, and they are exported in the Batch format.
                                    MyApp.IdeManager.ExportData(_IdeBrowser.GetSelItems<API.DataSupplier>(TriState.True).GetUris(), TransformFormat.Batch);
                                    e.Handled = true;
                                    break;

                                case KeyRefType.FolderBook3:
                                    // Only the two listed codes export, sending the saved folder's
                                    // URIs in the Workspace format; any other FolderBook3 code
                                    // leaves the command unprocessed.
                                    switch (selInfo.Code)
                                    {
                                        case "528":
                                        case "527":
                                            // Export saved folder to XBL file(s)
                                            MyApp.IdeManager.ExportData(GetSavedFolderUris(), TransformFormat.Workspace);
                                            e.Handled = true;
                                            break;
                                    }
                                    break;
                            }
                        else
                            MyApp.IdeManager.ExportData(_IdeBrowser);
                    }
                    break;

                //===========================================================
                // Data Batch Editor
                //===========================================================
                case Cb.BatchUpdate:
                    // Same gates and view-mode switch as Export, with the flag again used only as
                    // the go-ahead. Here root folders and curve, spot and vector books require a
                    // positive Id in both views, and cross nodes qualify only when the last search
                    // looked for symbols.
                    if (IsActiveTab() && (_IdeBrowser.SelRowsSize > 0))
                    {
                        switch (_ViewMode)
                        {
                            case IdeViewMode.SearchBooks:
                                switch (selInfo.RefType)
                                {
                                    case KeyRefType.ModelBook:
                                        e.Handled = true;
                                        break;

                                    case KeyRefType.RootFolder:
                                    case KeyRefType.CurveBook:
                                    case KeyRefType.SpotBook:
                                    case KeyRefType.VectorBook:
                                        e.Handled = (selInfo.Id > 0);
                                        break;

                                    case KeyRefType.CloneBook:
                                    case KeyRefType.PageBook:
                                    case KeyRefType.StructureBook:
                                    case KeyRefType.StructureSupplier:
                                    case KeyRefType.CurveSupplier:
                                        e.Handled = true;
                                        break;

                                    case KeyRefType.MatrixBook:
                                    case KeyRefType.OptionBook:
                                    case KeyRefType.OptionSupplier:
                                        e.Handled = true;
                                        break;

                                    case KeyRefType.ModelCrosses:
                                        // Only the Symbol search kind qualifies; any other kind
                                        // assigns false and the batch editor does not open.
                                        e.Handled = (_SearchInfo.SearchFor == ObteTo.Gdm.API.SearchKind.Symbol);
                                        break;
                                }
                                break;

                            //-------------------------------------------------------------
                            // Model pool
                            //-------------------------------------------------------------
                            case IdeViewMode.ModelPoolNames:
                                switch (selInfo.RefType)
                                {
                                    case KeyRefType.CurveBook:
                                    case KeyRefType.SpotBook:
                                    case KeyRefType.VectorBook:
                                        e.Handled = (selInfo.Id > 0);
                                        break;
                                }
                                break;
                        }
                        // The batch editor opens only when one of the cases above set the flag;
                        // otherwise the command stays unprocessed.
                        if (e.Handled)
                            MyApp.IdeManager.BatchUpdate(_IdeBrowser);
                    }
                    break;

                //===========================================================
                // Workspace
                //===========================================================
                case Cb.Folders_RemoveFromWorkspace:
                    // Removes the current model through the model manager with no tab or selection
                    // check.
                    _ModelMngr.RemoveModel();
                    e.Handled = true;
                    break;

                //===========================================================
                // Workspace
                //===========================================================
                case Cb.WorkspaceClear:
                    // Clears every model from the workspace and consumes the command.
                    Workspace.ClearModels();
                    e.Handled = true;
                    break;

                //===========================================================
                // Change view mode
                //===========================================================
                case Cb.SetViewTypeNormal:
                    // Each view-type command assigns the ViewMode property, not _ViewMode, so
                    // whatever its setter does runs, and each command is always consumed.
                    ViewMode = IdeViewMode.SearchBooks;
                    e.Handled = true;
                    break;

                case Cb.SetViewTypeTermRates:
                    ViewMode = IdeViewMode.ModelPoolNames;
                    e.Handled = true;
                    break;

                case Cb.SetViewTypeHierarchy:
                    ViewMode = IdeViewMode.MapHierarchy;
                    e.Handled = true;
                    break;

                case Cb.SetViewTypeModelEditor:
                    ViewMode = IdeViewMode.ModelEdit;
                    e.Handled = true;
                    break;

                case Cb.SetViewTypeOptionEditor:
                    ViewMode = IdeViewMode.OptionInfo;
                    e.Handled = true;
                    break;

                case Cb.ViewAttributes:
                    ViewMode = IdeViewMode.Attributes;
                    e.Handled = true;
                    break;

                //===========================================================
                // Commands for the active pane
                //===========================================================
                case Cb.ExportToFile:
                case Cb.EditCut:
                case Cb.EditClear:
                case Cb.EditDelete:
                case Cb.EditCopy:
                case Cb.EditPaste:
                case Cb.EditSelectNone:
                case Cb.CopyToClipboard:
                case Cb.ViewRefresh:
                    // These commands act on the focused docking pane, so they need the active tab
                    // and a non-null active pane. Inside, the pane id picks between the models
                    // report and the chart controls, and e.Handled is set afterwards for any pane.
                    if (IsActiveTab() && (DkPane1.ActivePane != null))
                    {
                        switch (DkPane1.ActivePane.Id)
                        {
                            //-------------------------------------------------------
                            // Report
                            //-------------------------------------------------------
                            case PaneId.FolderTreeViewPane:
                                switch (e.CmdId)
                                {
                                    // Refresh depends on the view: the search and pool views
                                    // reload the folders, while the edit, option and hierarchy
                                    // views raise the tree's after-select again so selection
                                    // handlers run for the current node. The Attributes view has
                                    // no branch here.
                                    case Cb.ViewRefresh:
                                        switch (_ViewMode)
                                        {
                                            case IdeViewMode.SearchBooks:
                                            case IdeViewMode.ModelPoolNames:
                                                IdeFolders.RefreshFolders();
                                                break;

                                            case IdeViewMode.ModelEdit:
                                            case IdeViewMode.OptionInfo:
                                            case IdeViewMode.MapHierarchy:
                                                Folders.RaiseOnAfterSelect();
                                                break;
                                        }
                                        break;

                                    case Cb.EditSelectNone:
                                        // When the filters view has focus the command goes to the
                                        // global edit processor; otherwise every report row is
                                        // deselected and the selection-changed handler is called
                                        // directly, as in select-all.
                                        if (FiltersView1.ContainsFocus)
                                        {
                                            GdmGlobals.ProcessEditCmd(Cb.EditSelectNone);
                                        }
                                        else
                                        {
                                            GdmExtensions.ExecSelCmd(rptModels, ListSelectMethod.DeselectAll);
                                            rptModels_SelectionChanged(rptModels, EventArgs.Empty);
                                        }
                                        e.Handled = true;
                                        break;

                                    case Cb.EditCut:
                                        // Cut, and the clear and delete cases after it, go to the
                                        // global processor when the filters view has focus;
                                        // otherwise they reach the browser only for the two
                                        // data-supplier node types in the book search view, and do
                                        // nothing for other nodes.
                                        if (FiltersView1.ContainsFocus)
                                        {
                                            GdmGlobals.ProcessEditCmd(Cb.EditCut);
                                        }
                                        else if (_ViewMode == IdeViewMode.SearchBooks)
                                            switch (selInfo.RefType)
                                            {
                                                case KeyRefType.DataSupplierBook:
                                                case KeyRefType.DataSupplierBookSource:
                                                    _IdeBrowser.ProcessEditCmd(Cb.EditCut);
                                                    break;
                                            }
                                        break;

                                    case Cb.EditClear:
                                        // Same routing as cut: filters first, then the browser
                                        // only for data-supplier nodes in the book search view.
                                        if (FiltersView1.ContainsFocus)
                                        {
                                            GdmGlobals.ProcessEditCmd(Cb.EditClear);
                                        }
                                        else if (_ViewMode == IdeViewMode.SearchBooks)
                                            switch (selInfo.RefType)
                                            {
                                                case KeyRefType.DataSupplierBook:
                                                case KeyRefType.DataSupplierBookSource:
                                                    _IdeBrowser.ProcessEditCmd(Cb.EditClear);
                                                    break;
                                            }
                                        break;

                                    case Cb.EditDelete:
                                        // Same routing as cut and clear, applied to delete.
                                        if (FiltersView1.ContainsFocus)
                                        {
                                            GdmGlobals.ProcessEditCmd(Cb.EditDelete);
                                        }
                                        else if (_ViewMode == IdeViewMode.SearchBooks)
                                            switch (selInfo.RefType)
                                            {
                                                case KeyRefType.DataSupplierBook:
                                                case KeyRefType.DataSupplierBookSource:
                                                    _IdeBrowser.ProcessEditCmd(Cb.EditDelete);
                                                    break;
                                            }
                                        break;

                                    // Paste goes to the filters view when it has focus; otherwise
                                    // the target depends on view mode and node type, and clipboard
                                    // URIs are filtered to model or alias URIs for every branch
                                    // except the root folder without a positive Id.
                                    case Cb.EditPaste:
                                        if (FiltersView1.ContainsFocus)
                                        {
                                            GdmGlobals.ProcessEditCmd(Cb.EditPaste);
                                        }
                                        else
                                        {
                                            switch (_ViewMode)
                                            {
                                                case IdeViewMode.SearchBooks:
                                                case IdeViewMode.ModelPoolNames:
                                                    switch (selInfo.RefType)
                                                    {
                                                        case KeyRefType.ModelBook:
                                                            // Model or alias URIs from the clipboard are added
                                                            // to the workspace first, and the models that call
                                                            // returns are converted and added to the browser, so
                                                            // only what the workspace accepted reaches the
                                                            // browser.
                                                            _IdeBrowser.AddModels(Workspace.AddModels(ClipboardManager.GetUris(UriBase.IsModelOrAliasUri)).ToModelInfos());
                                                            break;

                                                        case KeyRefType.DataSupplierBook:
                                                        case KeyRefType.DataSupplierBookSource:
                                                            _IdeBrowser.ProcessEditCmd(Cb.EditPaste);
                                                            break;

                                                        case KeyRefType.CurveBook:
                                                        case KeyRefType.SpotBook:
                                                        case KeyRefType.VectorBook:
                                                            // A curve, spot or vector book takes pasted URIs
                                                            // into its group only when its Id is positive; with
                                                            // Id 0 the paste does nothing.
                                                            if (selInfo.Id > 0)
                                                                _ModelMngr.AddToGroup(ClipboardManager.GetUris(UriBase.IsModelOrAliasUri));
                                                            break;

                                                        case KeyRefType.RootFolder:
                                                            // A root folder with a positive Id calls SelectUris
                                                            // with no argument; with Id 0 the unfiltered
                                                            // clipboard URIs are selected as items.
                                                            if (selInfo.Id > 0)
                                                                _IdeBrowser.SelectUris();
                                                            else
                                                                _IdeBrowser.SelectItems(ClipboardManager.GetUris());
                                                            break;

                                                        default:
                                                            // Any other node type in these two views falls back
                                                            // to SelectUris with no argument, the same fallback
                                                            // used for views not listed below.
                                                            _IdeBrowser.SelectUris();
                                                            break;
                                                    }
                                                    break;

                                                case IdeViewMode.MapHierarchy:
                                                    // In the hierarchy view pasted model or alias URIs
                                                    // become model links.
                                                    _ModelMngr.CreateModelLinks(ClipboardManager.GetUris(UriBase.IsModelOrAliasUri));
                                                    break;

                                                default:
                                                    _IdeBrowser.SelectUris();
                                                    break;
                                            }
                                        }
                                        break;

                                    case Cb.EditCopy:
                                        // Copy goes to the filters view when it has focus;
                                        // otherwise it puts selected URIs on the clipboard, with
                                        // data-supplier nodes in the book search view handled by
                                        // the browser's own copy.
                                        if (FiltersView1.ContainsFocus)
                                        {
                                            GdmGlobals.ProcessEditCmd(Cb.EditCopy);
                                        }
                                        else
                                        {
                                            switch (_ViewMode)
                                            {
                                                case IdeViewMode.SearchBooks:
                                                    switch (selInfo.RefType)
                                                    {
                                                        case KeyRefType.RootFolder:
                                                            // A root folder with a positive Id copies the
                                                            // selected URIs; with Id 0 it copies the selected
                                                            // items read as strings.
                                                            ClipboardManager.SetUris(selInfo.Id > 0
                                                                        ? _IdeBrowser.GetSelUris(TriState.True)
                                                                        : _IdeBrowser.GetSelItems<string>(TriState.True));
                                                            break;

                                                        case KeyRefType.DataSupplierBookSource:
                                                        case KeyRefType.DataSupplierBook:
                                                            _IdeBrowser.ProcessEditCmd(Cb.EditCopy);
                                                            break;

                                                        default:
                                                            ClipboardManager.SetUris(_IdeBrowser.GetSelUris(TriState.True));
                                                            break;
                                                    }
                                                    break;

                                                default:
                                                    ClipboardManager.SetUris(_IdeBrowser.GetSelUris(TriState.True));
                                                    break;
                                            }
                                        }
                                        break;

                                    // Dialogs is cast to CommonDialogs, so it must be that type
                                    // here or the cast throws InvalidCastException; the export
                                    // dialog works on the models report.
                                    case Cb.ExportToFile:
                                        ((CommonDialogs)Dialogs).ShowExportToFile(rptModels);
                                        break;

                                    // Same cast as the export case; the copy dialog receives the
                                    // models report and a null second argument.
                                    case Cb.CopyToClipboard:
                                        ((CommonDialogs)Dialogs).ShowCopyToClipboard(rptModels, null);
                                        break;
                                }
                                break;

                            //-------------------------------------------------------
                            // Charts
                            //-------------------------------------------------------
                            case PaneId.TermStructureChartPane:
                                // For chart panes the whole event args go to the chart control,
                                // which reads e.CmdId itself. The same mapping from pane id to
                                // chart is used in the next command group.
                                SeriesDataChart1.ExecCommand(e);
                                break;

                            case PaneId.VectorChartPane:
                                VectorDataChart1.ExecCommand(e);
                                break;

                            case PaneId.CurveChartPane:
                                CurveDataChart1.ExecCommand(e);
                                break;

                            case PaneId.AggregatedCurveChartPane:
                                AggregatedCurveDataChart1.ExecCommand(e);
                                break;

                            case PaneId.MatrixChartPane:
                                MatrixDataChart1.ExecCommand(e);
                                break;

                            case PaneId.StructureChartPane:
                                StructureDataChart1.ExecCommand(e);
                                break;
                        }
                        // Set for every pane once the active-pane checks pass, including panes
                        // with no case, and it overwrites any value a chart's ExecCommand gave
                        // e.Handled.
                        e.Handled = true;
                    }
                    break;

                //===========================================================
                // Commands from the visible pane
                //===========================================================
                case Cb.PrintPreview:
                case Cb.Print:
                case Cb.EditPasteSpecial:
                case Cb.ShowCalendar:
                case Cb.DeleteChartItem:
                case Cb.UndockChart:
                case Cb.FileNew:
                case Cb.FileOpen:
                case Cb.File_Save:
                case Cb.FileSaveAs:
                case Cb.ViewDemandAlgo:
                case Cb.ChartCmd:
                case Cb.ChartCmd2:
                case Cb.ChartCmd3:
                case Cb.ChartList:
                case Cb.ChartAll:
                case Cb.ChartCalc:
                case Cb.ChartLink:
                case Cb.ChartCrv:
                case Cb.ChartAlienCrv:
                case Cb.Import:
                case Cb.ClearData:
                case Cb.DeleteData:
                case Cb.DeleteRow:
                case Cb.ChartCmd4:
                case Cb.ChartCmd5:
                case Cb.ChartCmd6:
                case Cb.ChartCmd7:
                case Cb.ChartCmd8:
                case Cb.ChartCmd9:
                case Cb.ChartCmd10:
                case Cb.ChartCmd11:
                case Cb.ChartCmd12:
                case Cb.ChartCmd13:
                case Cb.ChartCmd14:
                case Cb.ChartCmd15:
                case Cb.ChartCmd16:
                case Cb.ChartCmd17:
                case Cb.ViewCorrectionFactors:
                case Cb.ChartCmd18:
                case Cb.ChartCmd19:
                case Cb.ChartCmd20:
                case Cb.ChartCmd21:
                case Cb.ChartCmd22:
                case Cb.ChartCmd23:
                case Cb.ChartCmd24:
                case Cb.ChartCmd25:
                case Cb.ChartCmd26:
                case Cb.ChartCmd27:
                case Cb.ChartCmd28:
                case Cb.ChartCmd29:
                case Cb.ChartCmd30:
                case Cb.ChartCmd31:
                case Cb.ChartCmd32:
                    // Unlike the group above, this one checks only for a non-null active pane, not
                    // for the active tab, and marks the command handled only for the listed panes
                    // and report commands.
                    if (DkPane1.ActivePane != null)
                    {
                        switch (DkPane1.ActivePane.Id)
                        {
                            //-------------------------------------------------------
                            // Report 1
                            //-------------------------------------------------------
                            case PaneId.FolderTreeViewPane:
                                // In the models report pane only print preview, print and
                                // correction factors are acted on; the other listed commands stay
                                // unprocessed there.
                                switch (e.CmdId)
                                {
                                    case Cb.PrintPreview:
                                        rptModels.PrintPreview(true);
                                        e.Handled = true;
                                        break;

                                    case Cb.Print:
                                        rptModels.PrintReport2(true);
                                        e.Handled = true;
                                        break;

                                    case Cb.ViewCorrectionFactors:
                                        // Correction factors are opened through the IDE manager
                                        // for this form's browser.
                                        MyApp.IdeManager.ShowCorrections(_IdeBrowser);
                                        e.Handled = true;
                                        break;

                                    // Every other listed command leaves e.Handled untouched when
                                    // the models report pane is active.
                                    default:
                                        break;
                                }
                                break;

                            //-------------------------------------------------------
                            // Charts
                            //-------------------------------------------------------
                            case PaneId.TermStructureChartPane:
                                // Each chart pane takes the command and is then marked handled
                                // whatever ExecCommand did with e.
                                SeriesDataChart1.ExecCommand(e);
                                e.Handled = true;
                                break;

                            case PaneId.VectorChartPane:
                                VectorDataChart1.ExecCommand(e);
                                e.Handled = true;
                                break;

                            case PaneId.CurveChartPane:
                                CurveDataChart1.ExecCommand(e);
                                e.Handled = true;
                                break;

                            case PaneId.AggregatedCurveChartPane:
                                AggregatedCurveDataChart1.ExecCommand(e);
                                e.Handled = true;
                                break;

                            case PaneId.MatrixChartPane:
                                MatrixDataChart1.ExecCommand(e);
                                e.Handled = true;
                                break;

                            case PaneId.StructureChartPane:
                                StructureDataChart1.ExecCommand(e);
                                e.Handled = true;
                                break;
                        }
                    }
                    break;

                //===========================================================
                // Process contextual menu
                //===========================================================
                default:
                    // Any command not listed above goes to the explorer's context-menu processor
                    // when the tab is active, and its return value becomes e.Handled; on an
                    // inactive tab the command stays unprocessed.
                    if (IsActiveTab())
                    {
                        e.Handled = Explorer.ProcessContextMenu(e.CmdId, _IdeBrowser);
                    }
                    break;
            }
        }
    }
}
