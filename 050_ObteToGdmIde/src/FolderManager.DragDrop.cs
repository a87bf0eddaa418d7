/*
 * Handles the folders tree's drag-and-drop events and a go-to-view command. ItemDrag decides
 * whether a drag may start and which effects are allowed, and puts the dragged node's model URI on
 * the data object. DragOver then picks the effect from the kinds of the dragged and drop nodes.
 * DragDrop sends the drop to copy, move, link, add or group-creation helpers based on the same
 * kinds, and for model elements on the effect DragOver chose. All three handlers read node kinds
 * through KeyInfo on the event args, and each catches every exception inside the handler. GoToView
 * maps a command id and a ModelInfo or TemplateInfo source to a navigation helper.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AxXtremeCommainsandBars = AxXtremeCommandBars;
using XtremeCommainsandBars = XtremeCommandBars;
using Microsoft.Web.Services3;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;

using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.WebSockets;

using ObteTo.Gdm.UI;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Ide
{
    internal partial class FolderManager : IdeHandlerExt
    {
        #region Folder drag & drop events

        /// <summary>
        /// Runs on drop. Group drags are resolved here, node drags are dispatched by the dragged
        /// node's kind, and URI drags from other sources are dispatched by the drop node's kind.
        /// </summary>
        private void FoldersHandler_IdeFolderDragDrop(object sender, IdeFolderDragNodeEventArgs e)
        {
            try
            {
                KeyInfo keyInfo = e.DragNodeInfo;

                if (keyInfo.IsGroup())
                {
                    //Reorder or Move groups
                    Group destination = null;
                    // Stays 0 when the drop kind matches none of the cases below. CopyOrMoveGroup
                    // then receives the default kind and a null destination.
                    GroupKind destinationKind = 0;
                    // The dragged group is looked up only in the collection that matches its ref
                    // type. Any other kind gives null.
                    Group source = e.DragNodeInfo.RefType switch
                    {
                        KeyRefType.LocalGroup => Data.LocalGroups.FindChild(e.DragNodeInfo.Id),
                        KeyRefType.SharedGroup => Data.SharedGroups.FindChild(e.DragNodeInfo.Id),
                        KeyRefType.GlobalGroup => Data.GlobalGroups.FindChild(e.DragNodeInfo.Id),
                        _ => null
                    };

                    // If the source group is not found, nothing is copied or moved, but the event
                    // is still marked handled.
                    if (source != null)
                    { 
                        // A group drop node gives both a kind and a group found by its Id. The
                        // local and global roots give only a kind, so the destination stays null
                        // and the kind alone says where the group goes.
                        switch (e.DropNodeInfo.RefType)
                        {
                            case KeyRefType.LocalGroup:
                                destinationKind = GroupKind.Private;
                                destination = Data.LocalGroups.FindChild(e.DropNodeInfo.Id);
                                break;
                            case KeyRefType.SharedGroup:
                                destinationKind = GroupKind.Shared;
                                destination = Data.SharedGroups.FindChild(e.DropNodeInfo.Id);
                                break;
                            case KeyRefType.GlobalGroup:
                                destinationKind = GroupKind.Global;
                                destination = Data.GlobalGroups.FindChild(e.DropNodeInfo.Id);
                                break;
                            case KeyRefType.LocalGroupsRoot:
                                destinationKind = GroupKind.Private;
                                break;
                            case KeyRefType.GlobalGroupsRoot:
                                destinationKind = GroupKind.Global;
                                break;
                        }

                        // Move is chosen only when AllowedEffect equals exactly
                        // DragDropEffects.Move. A combined value such as Copy|Move compares
                        // unequal and is passed as a copy.
                        CopyOrMoveGroup(e.AllowedEffect == DragDropEffects.Move, source, destination, destinationKind, e.DragNode, e.DropNode);
                    }

                    e.Handled = true;
                }
                else
                {
                    // A drag that carries a tree node is handled by node kind. Otherwise, dragged
                    // URIs are handled by the drop kind. If neither is present, nothing happens.
                    if (e.HasDragNode)
                    {
                        switch (e.DragNodeInfo.RefType)
                        {
                            case KeyRefType.Model:

                                //Link model to model
                                if (e.DropNodeInfo.RefType == KeyRefType.Model && e.DropNodeInfo != e.DragNodeInfo)
                                {
                                    // The drop model's id comes first and the dragged model's id
                                    // second. Dropping a model on itself is skipped by the KeyInfo
                                    // comparison above.
                                    CreateModelLinks(e.DropNodeInfo.Id, e.DragNodeInfo.Id);
                                }

                                e.Handled = true;
                                break;

                            // Profile, curve, matrix, option and structure all follow the same
                            // pattern. The source is found by the dragged id, the target model by
                            // the drop id, and any drop kind other than a model does nothing but
                            // is still marked handled.
                            case KeyRefType.Profile:

                                //Copy profile to model
                                if (e.DropNodeInfo.RefType == KeyRefType.Model)
                                {
                                    Profile source = Workspace.Models.FindProfile(e.DragNodeInfo.Id);
                                    Model destination = Workspace.Models.Find(e.DropNodeInfo.Id);
                                    // The flag comes from DragEventArgs.Effect, the value DragOver
                                    // set, so Ctrl or the image key of the drop model decides
                                    // between copy and move. This differs from the group branch,
                                    // which reads AllowedEffect.
                                    CopyOrMoveProfile(e.DragEventArgs.Effect == DragDropEffects.Move, source, destination);
                                }

                                e.Handled = true;
                                break;
                        
                            case KeyRefType.Curve:

                                //Copy curve to model
                                if (e.DropNodeInfo.RefType == KeyRefType.Model)
                                {
                                    Curve source = Workspace.Models.FindCurve(e.DragNodeInfo.Id);
                                    Model destination = Workspace.Models.Find(e.DropNodeInfo.Id);
                                    CopyOrMoveCurve(e.DragEventArgs.Effect == DragDropEffects.Move, source, destination);
                                }

                                e.Handled = true;
                                break;
                            
                            case KeyRefType.Matrix:

                                //Copy matrix to model
                                if (e.DropNodeInfo.RefType == KeyRefType.Model)
                                {
                                    Matrix source = Workspace.Models.FindMatrix(e.DragNodeInfo.Id);
                                    Model destination = Workspace.Models.Find(e.DropNodeInfo.Id);
                                    CopyOrMoveMatrix(e.DragEventArgs.Effect == DragDropEffects.Move, source, destination);
                                }

                                e.Handled = true;
                                break;
                            
                            case KeyRefType.Option:

                                //Copy option to model
                                if (e.DropNodeInfo.RefType == KeyRefType.Model)
                                {
                                    Option source = Workspace.Models.FindOption(e.DragNodeInfo.Id);
                                    Model destination = Workspace.Models.Find(e.DropNodeInfo.Id);
                                    CopyOrMoveOption(e.DragEventArgs.Effect == DragDropEffects.Move, source, destination);
                                }

                                e.Handled = true;
                                break;
                             
                            case KeyRefType.Structure:

                                //Copy structure to model
                                if (e.DropNodeInfo.RefType == KeyRefType.Model)
                                {
                                    Structure source = Workspace.Models.FindStructure(e.DragNodeInfo.Id);
                                    Model destination = Workspace.Models.Find(e.DropNodeInfo.Id);
                                    CopyOrMoveStructure(e.DragEventArgs.Effect == DragDropEffects.Move, source, destination);
                                }

                                e.Handled = true;
                                break;

                            case KeyRefType.Version:

                                // Copy version to profile
                                if (e.DropNodeInfo.RefType == KeyRefType.Profile)
                                { 
                                    // DragOver offers this drop only when the source and target
                                    // profiles share a base data type, so mismatched versions
                                    // normally never reach here.
                                    CopyVersion(Workspace.Models.FindVersion(e.DragNodeInfo.Id), Workspace.Models.FindProfile(e.DropNodeInfo.Id));
                                }

                                e.Handled = true;
                                break;

                            case KeyRefType.Template:
                            case KeyRefType.TemplateView:
                            {
                                // Templates and template views create a new group at the drop
                                // target. The destination is resolved exactly as in the group
                                // branch above, including null for the two roots.
                                Group destination = null;
                                GroupKind destinationKind = 0;
                                switch (e.DropNodeInfo.RefType)
                                {
                                    case KeyRefType.LocalGroup:
                                        destinationKind = GroupKind.Private;
                                        destination = Data.LocalGroups.FindChild(e.DropNodeInfo.Id);
                                        break;

                                    case KeyRefType.SharedGroup:
                                        destinationKind = GroupKind.Shared;
                                        destination = Data.SharedGroups.FindChild(e.DropNodeInfo.Id);
                                        break;

                                    case KeyRefType.GlobalGroup:
                                        destinationKind = GroupKind.Global;
                                        destination = Data.GlobalGroups.FindChild(e.DropNodeInfo.Id);
                                        break;

                                    case KeyRefType.LocalGroupsRoot:
                                        destinationKind = GroupKind.Private;
                                        break;

                                    case KeyRefType.GlobalGroupsRoot:
                                        destinationKind = GroupKind.Global;
                                        break;
                                }

                                if (e.DragNodeInfo.RefType == KeyRefType.Template)
                                {
                                    // When the filters pane is shown and a filter is active, the
                                    // group is built from the current filter criteria. The dragged
                                    // template's id is then not used.
                                    if (MyApp.IdeCom.Explorer.IsFiltersPaneShown && IdeCom.Explorer.Filters.IsFiltered)
                                    {
                                        CreateGroup(MyApp.IdeCom.Explorer.Filters.GetCriteria(), destination, destinationKind);
                                    }
                                    else
                                    {
                                        CreateGroup(Types.Templates.FindChild(e.DragNodeInfo.Id), destination, destinationKind);
                                    }
                                }
                                else
                                {
                                    if (MyApp.IdeCom.Explorer.IsFiltersPaneShown && IdeCom.Explorer.Filters.IsFiltered)
                                    {
                                        CreateGroup(MyApp.IdeCom.Explorer.Filters.GetCriteria(), destination, destinationKind);
                                    }
                                    else
                                    {
                                        // Template views are looked up with Find in TemplateViews,
                                        // while templates above use FindChild in Templates.
                                        CreateGroup(Types.TemplateViews.Find(e.DragNodeInfo.Id), destination, destinationKind);
                                    }
                                }

                                e.Handled = true;
                                break;
                            }
                        }
                    }
                    else if (e.HasDragUris)
                    {
                        // External URI drags. Only valid model URIs are passed on, as filtered by
                        // ModelUri.GetValidUris.
                        switch (e.DropNodeInfo.RefType)
                        {
                            
                            case KeyRefType.GlobalGroup:
                            case KeyRefType.LocalGroup:
                            case KeyRefType.SharedGroup:


                                // Holding Ctrl at drop time adds the models as constituents;
                                // otherwise they are added as group models.
                                AddToGroup(ModelUri.GetValidUris(e.DragUris), e.DropNodeInfo.Id, GdmGlobals.IsCtrlPressed ? GroupModelKind.Constituents : GroupModelKind.GroupModels);

                                break;

                            case KeyRefType.Model:

                                // Copy model to model
                                CreateModelLinks(Workspace.Models.Find(e.DropNodeInfo.Id), ModelUri.GetValidUris(e.DragUris));

                                break;

                            case KeyRefType.ModelsRoot:
                            case KeyRefType.WorkspaceRoot:

                                // Dropping on the models root or the workspace root adds the
                                // dragged models to the workspace itself.
                                Workspace.AddModels(ModelUri.GetValidUris(e.DragUris));

                                break;
                        }
                    }
                }
            }
            catch
            {
                // Any exception from a lookup or a copy helper is caught here, and the event is
                // marked handled without further action.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs while hovering. It sets DragEventArgs.Effect for each combination of dragged and
        /// drop node, and DragDrop later reads that effect for model elements.
        /// </summary>
        private void FoldersHandler_IdeFolderDragOver(object sender, IdeFolderDragNodeEventArgs e)
        {
            try
            {
                switch (e.DragNodeInfo.RefType)
                {
                    case KeyRefType.Model:

                        // A model dragged onto a model gets whatever ItemDrag allowed, Copy|Link
                        // for models. Any other target gets None.
                        e.DragEventArgs.Effect = e.DropNodeInfo.RefType == KeyRefType.Model ? (DragDropEffects)e.AllowedEffect : DragDropEffects.None;

                        e.Handled = true;
                        break;

                    case KeyRefType.Profile:
                    case KeyRefType.Curve:
                    case KeyRefType.Matrix:
                    case KeyRefType.Option:
                    case KeyRefType.Structure:

                        if (e.DropNodeInfo.RefType == KeyRefType.Model)
                        {
                            // For a drop model whose node shows one of these image keys, only Copy
                            // is offered, whatever the Ctrl state, so the drop never moves into
                            // such a model.
                            if (e.DropNode.ImageKey.EqualsAny("1232", "1236", "1252", "1281", "1306"))
                            {
                                e.DragEventArgs.Effect = DragDropEffects.Copy;
                            }
                            else
                            {
                                // Without Ctrl the default is Move. The drop handler moves only if
                                // the drop effect is Move.
                                e.DragEventArgs.Effect = GdmGlobals.IsCtrlPressed ? DragDropEffects.Copy : DragDropEffects.Move;
                            }
                        }
                        else
                        {
                            e.DragEventArgs.Effect = DragDropEffects.None;
                        }

                        e.Handled = true;
                        break;

                    // A version may land only on a profile, and only Copy is ever offered.
                    case KeyRefType.Version:

                        if (e.DropNodeInfo.RefType == KeyRefType.Profile)
                        {
                            // A missing parent node or profile makes this block throw, for example
                            // when a null profile's DataTypeId is read. The inner catch turns that
                            // into None instead of leaving the effect unchanged.
                            try
                            {
                                // The source profile is the dragged version's parent node. Its id
                                // is parsed from the parent node's Name through KeyInfo.GetId
                                // rather than taken from DragNodeInfo.
                                Profile sourceProfile = Workspace.Models.FindProfile(KeyInfo.GetId(e.DragNode.Parent.Name));
                                Profile destinationProfile = Workspace.Models.FindProfile(e.DropNodeInfo.Id);

                                DataTypes dataTypes = Types.DataTypes;

                                // Copy is offered only when both profiles share a base data type.
                                // Otherwise the effect is set to None.
                                if (dataTypes.GetBaseType(sourceProfile.DataTypeId) == dataTypes.GetBaseType(destinationProfile.DataTypeId))
                                {
                                    e.DragEventArgs.Effect = DragDropEffects.Copy;
                                }
                                else
                                {
                                    e.DragEventArgs.Effect = DragDropEffects.None;
                                }
                            }
                            catch
                            {
                                e.DragEventArgs.Effect = DragDropEffects.None;
                            }
                        }
                        else
                        {
                            e.DragEventArgs.Effect = DragDropEffects.None;
                        }

                        e.Handled = true;
                        break;

                    case KeyRefType.LocalGroup:
                    case KeyRefType.GlobalGroup:
                    case KeyRefType.SharedGroup:

                        // A group may be dropped on another group or on the local or global roots,
                        // and the effect passes through whatever ItemDrag allowed.
                        e.DragEventArgs.Effect = e.DropNodeInfo.RefType switch
                        {
                            KeyRefType.LocalGroup or KeyRefType.GlobalGroup or KeyRefType.SharedGroup or KeyRefType.LocalGroupsRoot or KeyRefType.GlobalGroupsRoot => e.AllowedEffect,
                            _ => DragDropEffects.None
                        };

                        e.Handled = true;
                        break;

                    case KeyRefType.Template:
                    case KeyRefType.TemplateView:

                        // Templates and template views only ever link, matching the Link effect
                        // ItemDrag allows for them.
                        e.DragEventArgs.Effect = e.DropNodeInfo.RefType switch
                        {
                            KeyRefType.LocalGroup or KeyRefType.GlobalGroup or KeyRefType.SharedGroup or KeyRefType.LocalGroupsRoot or KeyRefType.GlobalGroupsRoot => DragDropEffects.Link,
                            _ => DragDropEffects.None
                        };
                        e.Handled = true;

                        break;

                    // Dragged kinds not listed above, including drags with no tree node, are
                    // judged by the drop node and by whether model URIs are present.
                    default:

                        switch (e.DropNodeInfo.RefType)
                        {
                            case KeyRefType.Model:

                                if (e.HasDragUris && e.ContainsDragUris(typeof(ModelUri)))
                                {
                                    // Model URIs dropped on a model become links, as DragDrop
                                    // calls CreateModelLinks for this case.
                                    e.DragEventArgs.Effect = DragDropEffects.Link;
                                }
                                else
                                {
                                    e.DragEventArgs.Effect = DragDropEffects.None;
                                }

                                e.Handled = true;
                                break;

                            case KeyRefType.GlobalGroup:
                            case KeyRefType.LocalGroup:
                            case KeyRefType.SharedGroup:

                                //Add objects from other sources to groups
                                if (e.HasDragUris && e.ContainsDragUris(typeof(ModelUri)))
                                {
                                    // The target group needs a positive id and must not be
                                    // dynamic. For example, a drop id of 0, or a dynamic group
                                    // with id 5, gets None.
                                    e.DragEventArgs.Effect = e.DropNodeInfo.Id > 0 && !Data.IsDynamicGroup(e.DropNodeInfo.Id) ? DragDropEffects.Copy : DragDropEffects.None;
                                }
                                else
                                {
                                    e.DragEventArgs.Effect = DragDropEffects.None;
                                }

                                e.Handled = true;
                                break;

                            case KeyRefType.ModelsRoot:
                            case KeyRefType.WorkspaceRoot:

                                // Model URIs over the models or workspace root are offered as
                                // Copy, and DragDrop adds them to the workspace.
                                if (e.HasDragUris && e.ContainsDragUris(typeof(ModelUri)))
                                {
                                    e.DragEventArgs.Effect = DragDropEffects.Copy;
                                }
                                else
                                {
                                    e.DragEventArgs.Effect = DragDropEffects.None;
                                }

                                e.Handled = true;
                                break;

                            default:

                                e.DragEventArgs.Effect = DragDropEffects.None;

                                e.Handled = true;
                                break;
                        }

                        break;
                }
            }
            catch
            {
                // Any exception leaves the effect as it was and marks the event handled.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs when a drag starts. It cancels drags of unsupported nodes, sets the allowed
        /// effects, and for model elements stores the node's URI, which other drop targets and
        /// DragDrop's URI branch can read.
        /// </summary>
        private void FoldersHandler_IdeFolderItemDrag(object sender, IdeFolderDragNodeEventArgs e)
        {
            try
            {
                switch (e.DragNodeInfo.RefType)
                {
                    case KeyRefType.Model:

                        // Models can be copied or linked but never moved.
                        e.AllowedEffect = DragDropEffects.Copy | DragDropEffects.Link;
                        e.Data.SetData(Workspace.Models.GetUri(e.DragNode));
                        
                        e.Handled = true;
                        break;

                    case KeyRefType.Option:
                    case KeyRefType.Profile:
                    case KeyRefType.Structure:
                    case KeyRefType.Matrix:

                        // These four kinds may also be moved, which DragOver then offers as the
                        // default when Ctrl is not pressed.
                        e.AllowedEffect = DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link;
                        e.Data.SetData(Workspace.Models.GetUri(e.DragNode));

                        e.Handled = true;
                        break;

                    case KeyRefType.Curve:

                        // The lookup only decides the allowed effects. A curve found in the
                        // workspace is link-only, and Copy and Move are added only when FindCurve
                        // returns null.
                        Curve curveItem = Workspace.Models.FindCurve(e.DragNodeInfo.Id);

                        e.AllowedEffect = DragDropEffects.Link;

                        if (curveItem == null)
                        {
                            e.AllowedEffect |= DragDropEffects.Copy | DragDropEffects.Move;
                        }

                        e.Data.SetData(Workspace.Models.GetUri(e.DragNode));

                        e.Handled = true;
                        break;

                    case KeyRefType.CurveScenario:
                    case KeyRefType.MatrixScenario:
                    case KeyRefType.OptionScenario:
                    case KeyRefType.StructureScenario:
                    case KeyRefType.MatrixVariable:
                    case KeyRefType.OptionVariable:
                    case KeyRefType.Variable:
                    case KeyRefType.CurveVersion:
                    case KeyRefType.MatrixVersion:
                    case KeyRefType.OptionVersion:
                    case KeyRefType.StructureVersion:
                    case KeyRefType.Version:
                    case KeyRefType.MatrixVariant:
                    case KeyRefType.OptionVariant:
                    case KeyRefType.Variant:

                        // Sub-items such as scenarios, variables, versions and variants can be
                        // copied or linked but never moved.
                        e.AllowedEffect = DragDropEffects.Copy | DragDropEffects.Link;
                        e.Data.SetData(Workspace.Models.GetUri(e.DragNode));


                        e.Handled = true;
                        break;
                 
                    case KeyRefType.LocalGroup:
                    case KeyRefType.GlobalGroup:
                    case KeyRefType.SharedGroup:

                        // A group with an id below 1, for example 0, cannot be dragged. This
                        // branch sets no allowed effect and no data, so DragDrop finds the group
                        // from the node info.
                        e.Cancel = e.DragNodeInfo.Id < 1;
                        e.Handled = true;
                        break;

                    case KeyRefType.Template:
                    case KeyRefType.TemplateView:

                        // Templates put no URI on the data object. DragDrop finds the template or
                        // view from the dragged node's id or from the filter criteria.
                        e.AllowedEffect = DragDropEffects.Link;

                        e.Handled = true;
                        break;

                    default:

                        // Any node kind not listed above cannot be dragged.
                        e.Cancel = true;
                        e.Handled = true;
                        break;
                }
            }
            catch
            {
                // An exception while building the drag data cancels the drag.
                e.Cancel = true;
                e.Handled = true;
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Returns the navigation helper's result. It returns false for a zero command id, a null
        /// source, or any command and source pair not handled below.
        /// </summary>
        public bool GoToView(int cmdId, object source)
        {
            if (cmdId == 0 || source == null) return false;

            // The wait cursor is disposed when the using block exits, including the early returns
            // inside it.
            using (new WaitCursor())
            {
                if (source is ModelInfo)
                {
                    ModelInfo modelInfo = (ModelInfo)source;

                    switch (cmdId)
                    {
                        case CmdIds.GoToCategory:
                            return GoToCategory(modelInfo.Category);

                        case CmdIds.GoToDataSupplier:
                            return GoToDataSupplier(modelInfo.DatasetPackageId, modelInfo.Category);

                        case CmdIds.GoToDataPackage:
                            return GoToDataPackage(modelInfo.DatasetPackageId);

                        case CmdIds.GoToTemplate:
                            return GoToTemplate(modelInfo.TemplateId);

                        case CmdIds.GoToTemplateView:

                            IEnumerable<TemplateView> views = Types.Templates.GetViews(modelInfo.TemplateId);
                            // A model's template view is the first view of its template. A null or
                            // empty view list yields id 0, which is still passed to
                            // GoToTemplateView.
                            return GoToTemplateView(views?.FirstOrDefault()?.Id ?? 0);
                    }
                }
                else if (source is TemplateInfo)
                {
                    TemplateInfo templateInfo = (TemplateInfo)source;

                    switch (cmdId)
                    {
                        case CmdIds.GoToTemplate:
                            return GoToTemplate(templateInfo.Id);

                        case CmdIds.GoToTemplateView:
                            // A TemplateInfo source that is also a TemplateView uses its own Id.
                            // Otherwise the first view of the template is used, or 0 when there is
                            // none.
                            return GoToTemplateView(source is TemplateView ? templateInfo.Id : Types.Templates.GetViews(templateInfo.Id)?.FirstOrDefault()?.Id ?? 0);
                    }
                }
            }

            // Reached for unrecognised source types and for command ids not listed for the
            // source's type.
            return false;
        }

        #endregion
    }
}
