/*
 * Routes IDE commands aimed at the folder tree to model, profile, curve, matrix, option,
 * structure, version and group operations on the partial FolderManager class. The handler first
 * picks the target node: the context-menu hit node or the current selection. It then dispatches on
 * the command id and, for edit, delete, properties, copy and move, on that node's reference type.
 * Model commands run only for owned nodes while the tree is focused or neither the explorer nor
 * the formula tab is active; otherwise standard edit commands go to the global edit processor.
 * Where no case matches, Handled stays false so other handlers can take the command.
 */
using System.Windows.Forms;




using ObteTo.Gdm.API;

using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Base;

using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;



namespace ObteTo.Gdm.Ide
{
    internal partial class FolderManager : IdeHandlerExt
    {
        IdeForm _Parent;
        IBrowserCtlExt _BrowserExt;
        bool _RefreshByF5;

        /// <summary>
        /// Handler for IDE command events; its only output is e.Handled plus whatever side effects
        /// the chosen operation has on the tree, workspace or clipboard.
        /// </summary>
        void FoldersHandler_IdeCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            // Every branch below reads RefType and Id from this one KeyInfo, so the source chosen
            // here decides which node all later checks and operations act on.
            KeyInfo info;
            // Context-menu commands use the node under the menu (HitNodeInfo), while menu bar or
            // keyboard commands use the selected node; the two differ when the menu is opened over
            // a node that is not selected.
            if (e.Origin == IdeCmdOrigin.ContextMenu)
                info = Folders.HitNodeInfo;
            else
                info = Folders.SelNodeInfo;

            // NewGroup is tested before the ownership and focus check, so it runs whatever node or
            // tab is active, even when that node fails IsKeyOwned.
            if (e.CmdId == CmdIds.NewGroup)
            {
                CreateGroup();
                e.Handled = true;
            }
            else if (IsKeyOwned(info) && (Folders.Focused || !IsActiveTab(typeof(frmExplorer), typeof(frmFormulaTab))))
            {
                // Reached only when IsKeyOwned(info) holds and either the tree has focus or
                // neither frmExplorer nor frmFormulaTab is active. For example, with the formula
                // tab active and the tree unfocused, Copy falls to the else branch and becomes a
                // plain edit command.
                switch (e.CmdId)
                {
                    #region Create...

                    // The flag to CreateModel separates creating a model (false) from creating a
                    // model link (true, see the next case).
                    case IdeDevCmdIds.kIdeDevCreateModel:
                        CreateModel(false);
                        e.Handled = true;
                        break;

                    case IdeDevCmdIds.kIdeDevCreateModelLink:
                        CreateModel(true);
                        e.Handled = true;
                        break;

                    // Handled follows the dialog result, so cancelling the calendar dialog leaves
                    // the command unhandled for later handlers; the relationships case below works
                    // the same way.
                    case IdeDevCmdIds.kIdeDevChangeCalendar:
                        e.Handled = ShowCalendar() == DialogResult.OK;
                        break;

                    case IdeDevCmdIds.kIdeDevChangeRelationships:
                        e.Handled = ShowRelationships() == DialogResult.OK;
                        break;

                    // These five view commands share one path: the model is looked up in the
                    // workspace by the node's Id and the command id tells GoToView which view to
                    // open.
                    case IdeDevCmdIds.kIdeDevCreateExplorerViewMenu:
                    case IdeDevCmdIds.kIdeDevCreatePublishingControllerViewMenu:
                    case IdeDevCmdIds.kIdeDevCreateRepositoryBrowserViewMenu:
                    case IdeDevCmdIds.kIdeDevCreateLinkExplorerViewMenu:
                    case IdeDevCmdIds.kIdeDevCreateSystemsModelingViewMenu:
                        MyApp.IdeFolders.GoToView(e.CmdId, Workspace.Models.Find(info.Id));
                        e.Handled = true;
                        break;

                    // Clone is keyed by a CmdIds value rather than an IdeDevCmdIds value, yet it
                    // is gated by the same ownership and focus check as the rest.
                    case CmdIds.CloneModel:
                        CloneModel();
                        e.Handled = true;
                        break;

                    case IdeDevCmdIds.kIdeDevCreateProfile:
                        CreateProfile();
                        e.Handled = true;
                        break;

                    case IdeDevCmdIds.kIdeDevCreateCurve:
                        CreateCurve();
                        e.Handled = true;
                        break;

                    case IdeDevCmdIds.kIdeDevCreateMatrix:
                        CreateMatrix();
                        e.Handled = true;
                        break;

                    case IdeDevCmdIds.kIdeDevCreateVersion:
                        CreateVersion();
                        e.Handled = true;
                        break;

                    #endregion

                    #region Clipboard...

                    // Handled takes CopyToClipboard's return value, so a copy that reports false
                    // stays open for other handlers.
                    case IdeDevCmdIds.kIdeDevClipboardCopy:
                        e.Handled = CopyToClipboard();
                        break;

                    case IdeDevCmdIds.kIdeDevClipboardPaste:
                        // The same paste does different work by node type. On a model node, model
                        // or alias URIs from the clipboard become links. On the Workspace Models
                        // node, they are added to the workspace.
                        switch (info.RefType)
                        {
                            case KeyRefType.Model:
                                // Only clipboard URIs passing UriBase.IsModelOrAliasUri reach
                                // CreateModelLinks; other clipboard content is filtered out here.
                                CreateModelLinks(ClipboardManager.GetUris(UriBase.IsModelOrAliasUri));
                                break;
                            case KeyRefType.WorkspaceModels:
                                // Workspace only pastes model or model link URI's that are in
                                // the Models branch of the browser.
                                var models = Workspace.AddModels(ClipboardManager.GetUris(UriBase.IsModelOrAliasUri));

                                // The after-select event is raised again only when at least one
                                // model was added and the selection is still the Workspace Models
                                // node. This refreshes whatever shows that node; a paste from a
                                // context menu while another node is selected triggers no refresh.
                                if ((models.Count > 0) && (Folders.SelNodeRefType == KeyRefType.WorkspaceModels))
                                {
                                    Folders.RaiseOnAfterSelect();
                                }
                                break;

                            // Other node types paste nothing.
                            default:
                                break;
                        }

                        // Set after the inner switch whatever the node type, so Paste is consumed
                        // for every owned node, including the ones that pasted nothing.
                        e.Handled = true;
                        break;

                    #endregion

                    #region Edit...

                    // Edit is dispatched by node type; each matched type marks the command handled
                    // after its update call.
                    case IdeDevCmdIds.kIdeDevEditModel:
                        switch (info.RefType)
                        {
                            case KeyRefType.Model: UpdateModel(); e.Handled = true; break;
                            case KeyRefType.kKeyRefType_ModelProfile: UpdateProfile(); e.Handled = true; break;
                            case KeyRefType.ModelCurve: UpdateCurve(); e.Handled = true; break;
                            case KeyRefType.ModelTenor: UpdateTenor(); e.Handled = true; break;
                            case KeyRefType.ModelMatrix: UpdateMatrix(); e.Handled = true; break;
                            case KeyRefType.ModelMatrixTenor: UpdateMatrixTenor(); e.Handled = true; break;
                            case KeyRefType.ModelOption: UpdateOption(); e.Handled = true; break;
                            case KeyRefType.ModelStructure: UpdateStructure(); e.Handled = true; break;
                            case KeyRefType.ModelVersion: UpdateVersion(); e.Handled = true; break;      
                            // Model, profile and structure group nodes all share EditGroup; the
                            // delete, properties, copy and move switches below group these three
                            // types the same way.
                            case KeyRefType.ModelGroup:
                            case KeyRefType.kKeyRefType_ProfileGroup:
                            case KeyRefType.kKeyRefType_StructureGroup: EditGroup(); e.Handled = true; break;    
                            // An unlisted type, such as a curve date node, leaves Handled false so
                            // the command is not swallowed.
                            default: break;
                        }
                        break;

                    // Delete covers more node types than edit, including curve, matrix, option and
                    // structure dates and tenors, each with its own delete method.
                    case IdeDevCmdIds.kIdeDevDeleteModel:
                        switch (info.RefType)
                        {
                            case KeyRefType.Model: DeleteModel(); e.Handled = true; break;
                            case KeyRefType.kKeyRefType_ModelProfile: DeleteProfile(); e.Handled = true; break;
                            case KeyRefType.ModelCurve: DeleteCurve(); e.Handled = true; break;
                            case KeyRefType.ModelOption: DeleteOption(); e.Handled = true; break;
                            case KeyRefType.ModelStructure: DeleteStructure(); e.Handled = true; break;
                            case KeyRefType.ModelMatrix: DeleteMatrix(); e.Handled = true; break;
                            case KeyRefType.ModelCurveDate: DeleteCurveDate(); e.Handled = true; break;
                            case KeyRefType.ModelTenor: DeleteTenor(); e.Handled = true; break;
                            case KeyRefType.ModelMatrixDate: DeleteMatrixDate(); e.Handled = true; break;
                            case KeyRefType.ModelMatrixTenor: DeleteMatrixTenor(); e.Handled = true; break;
                            case KeyRefType.kKeyRefType_ModelOptionDate: DeleteOptionDate(); e.Handled = true; break;
                            case KeyRefType.kKeyRefType_ModelStructureDate: DeleteStructureDate(); e.Handled = true; break;
                            case KeyRefType.kKeyRefType_ModelOptionTenor: DeleteOptionTenor(); e.Handled = true; break;
                            case KeyRefType.ModelVersion: DeleteVersion(); e.Handled = true; break;
                            case KeyRefType.ModelGroup:
                            case KeyRefType.kKeyRefType_ProfileGroup:
                            case KeyRefType.kKeyRefType_StructureGroup: DeleteGroup(); e.Handled = true; break;
                            default: break;
                        }
                        break;

                    // Removing a model link applies only to Model nodes; on any other node type
                    // the command stays unhandled.
                    case IdeDevCmdIds.kIdeDevDeleteModelLink:
                        if (info.RefType == KeyRefType.Model)
                        {
                            RemoveModel();
                            e.Handled = true;
                        }
                        break;

                    // Clearing all model links applies only to the Workspace Models node and
                    // empties the workspace model list in one call.
                    case IdeDevCmdIds.kIdeDevDeleteAllModelLink:
                        if (info.RefType == KeyRefType.WorkspaceModels)
                        {
                            Workspace.ClearModels();
                            e.Handled = true;
                        }
                        break;

                    #endregion

                    #region Properties...

                    // Child nodes open their parent object's properties; for example a curve date
                    // or tenor node opens curve properties, and a matrix row or column opens
                    // matrix properties.
                    case IdeDevCmdIds.kIdeDevModelProperty:
                        switch (info.RefType)
                        {
                            case KeyRefType.Model: ShowModelProperties(); e.Handled = true; break;
                            case KeyRefType.ModelCurve:
                            case KeyRefType.ModelCurveDate:
                            case KeyRefType.kKeyRefType_ModelCurveTenor:
                            case KeyRefType.ModelTenor:
                            case KeyRefType.kKeyRefType_ModelTenorDate: ShowCurveProperties(); e.Handled = true; break;
                            case KeyRefType.ModelMatrix:
                            case KeyRefType.ModelMatrixDate:
                            case KeyRefType.ModelMatrixTenor:
                            case KeyRefType.kKeyRefType_ModelMatrixRow:
                            case KeyRefType.kKeyRefType_ModelMatrixColumn: ShowMatrixProperties(); e.Handled = true; break;
                            case KeyRefType.ModelOption:
                            case KeyRefType.kKeyRefType_ModelOptionDate:
                            case KeyRefType.kKeyRefType_ModelOptionTenor:
                            case KeyRefType.kKeyRefType_ModelOptionStrike:
                            case KeyRefType.kKeyRefType_ModelOptionExpiry: ShowOptionProperties(); e.Handled = true; break;
                            case KeyRefType.kKeyRefType_ModelProfile:
                            // Version nodes share the profile properties dialog rather than having
                            // one of their own.
                            case KeyRefType.ModelVersion: ShowProfileProperties(); e.Handled = true; break;
                            case KeyRefType.ModelStructure:
                            case KeyRefType.kKeyRefType_ModelStructureDate:
                            case KeyRefType.kKeyRefType_ModelStructureTenor: ShowStructureProperties(); e.Handled = true; break;
                            case KeyRefType.ModelGroup:
                            case KeyRefType.kKeyRefType_ProfileGroup:
                            case KeyRefType.kKeyRefType_StructureGroup: ShowGroupProperties(); e.Handled = true; break;
                            default: break;
                        }
                        break;

                    #endregion

                    #region Copy/Move...

                    // A Model node marks Copy handled without doing anything, so no later handler
                    // acts on it; the Move switch below does the same.
                    case IdeDevCmdIds.kIdeDevCopyMenu:
                        switch (info.RefType)
                        {
                            case KeyRefType.Model: e.Handled = true; break;
                            case KeyRefType.kKeyRefType_ModelProfile: CopyOrMoveProfile(false); e.Handled = true; break;
                            case KeyRefType.ModelCurve: CopyOrMoveCurve(false); e.Handled = true; break;
                            case KeyRefType.ModelMatrix: CopyOrMoveMatrix(false); e.Handled = true; break;
                            case KeyRefType.ModelOption: CopyOrMoveOption(false); e.Handled = true; break;
                            case KeyRefType.ModelStructure: CopyOrMoveStructure(false); e.Handled = true; break;
                            // Versions have a copy case here but no matching case in the Move
                            // switch, so Move on a version node stays unhandled.
                            case KeyRefType.ModelVersion: CopyVersion(); e.Handled = true; break;
                            case KeyRefType.ModelGroup:
                            case KeyRefType.kKeyRefType_ProfileGroup:
                            case KeyRefType.kKeyRefType_StructureGroup: CopyOrMoveGroup(false); e.Handled = true; break;
                            default: break;
                        }
                        break;

                    case IdeDevCmdIds.kIdeDevMoveMenu:
                        switch (info.RefType)
                        {
                            case KeyRefType.Model: e.Handled = true; break;
                            case KeyRefType.kKeyRefType_ModelProfile: CopyOrMoveProfile(true); e.Handled = true; break;
                            case KeyRefType.ModelCurve: CopyOrMoveCurve(true); e.Handled = true; break;
                            case KeyRefType.ModelMatrix: CopyOrMoveMatrix(true); e.Handled = true; break;
                            case KeyRefType.ModelOption: CopyOrMoveOption(true); e.Handled = true; break;
                            case KeyRefType.ModelStructure: CopyOrMoveStructure(true); e.Handled = true; break;
                            case KeyRefType.ModelGroup:
                            case KeyRefType.kKeyRefType_ProfileGroup:
                            case KeyRefType.kKeyRefType_StructureGroup: CopyOrMoveGroup(true); e.Handled = true; break;
                            default: break;
                        }
                        break;

                    #endregion

                    // Handled takes RefreshFolders' return value rather than being forced to true.
                    case IdeDevCmdIds.kIdeDevRefreshFolder:
                        e.Handled = RefreshFolders();
                        break;

                    // Any other command id goes to Explorer.ProcessContextMenu with the folder
                    // tree and workspace, and its return value decides Handled.
                    default:
                        e.Handled = Explorer.ProcessContextMenu(e.CmdId, Folders, Workspace);
                        break;
                }
            }
            else
            {
                // Reached for nodes that fail the ownership check, or while the explorer or
                // formula tab is active and the tree is unfocused; here only standard edit
                // commands are served.
                switch (e.CmdId)
                {
                    case CmdIds.Undo:
                    case CmdIds.Redo:
                    case CmdIds.Cut:
                    case CmdIds.Copy:
                    case CmdIds.Paste:
                    case CmdIds.SelectAll:
                        // Undo, Redo, Cut, Copy, Paste and SelectAll go to the global edit
                        // processor and are marked handled so no other handler repeats them.
                        GdmGlobals.ProcessEditCmd(e.CmdId);
                        e.Handled = true;
                        break;

                    // Stop is passed on but left unhandled, so later handlers still see it
                    // after the edit processor has run.
                    case CmdIds.Stop:
                        GdmGlobals.ProcessEditCmd(e.CmdId);
                        break;
                }
            }
        }
    }
}
