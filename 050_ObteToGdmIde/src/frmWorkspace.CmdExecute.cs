/*
 * Routes every command raised by the IDE workspace window to the object that carries it out. The
 * handler first reads the node selected in the folder tree, then tests the command id against an
 * ordered if/else chain. Add, save, view-switch, paging and ribbon commands act on the spot.
 * Print, export, clipboard and edit commands go to whichever docking pane is active: the models
 * report in the browser pane, or one of six data charts. The remaining create, update, delete and
 * property commands are chosen by the current view mode and the selected node's reference type,
 * and any id still unmatched falls through to the explorer's context-menu handler.
 */
using System;
using System.Windows.Forms;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API.Business;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeReportControl;

namespace ObteTo.Gdm.Ide
{
    internal partial class frmWorkspace : IdeFormExt, IBrowserCtlExt, IWorkspaceCtlExt, IDataChartCtlExt
	{
        #region IIdeFormExt interface methods

        /// <summary>
        /// Only the first matching test in the chain runs, so the order of the tests matters: the
        /// final else sees only ids that no test above matched. e.Handled is set to true when a
        /// branch consumes the command. It is left false where the view mode, node type or pane
        /// combination has no action. In some branches it is assigned from a callee's return value
        /// instead.
        /// </summary>
        private void frmWorkspace_IdeCmdExecute(object sender, IdeCmdExecuteEventArgs e)
		{
			// Read once, before any branch can assign ViewMode, and shared by every node-type
			// switch below. The ART_DELETE branch is the one place that reads Folders.SelNodeInfo
			// again instead of using this value.
			KeyInfo oKey = Folders.SelNodeInfo;

			int iCmdId = e.CmdId;
			// The chain tests this copy of the id, while the nested switches read e.CmdId again
			// and forward it to callees.
			int iTemp = iCmdId;

			// The item that gets added depends on both the view mode and the selected node type.
			// For example, Context view with a Model node matches no case, so nothing is created
			// and the command stays unhandled. Aliases, Model and Options views have no add action
			// at all.
			if (iTemp == CmdId.ART_ADD)
			{
				switch (_ViewMode)
				{
					case IdeViewMode.Data:
						switch (oKey.RefType)
						{
							case KeyRefType.Model:
								// Passes false here, as the plain CreateModel command further down
								// does; CreateModelLike is the caller that passes true.
								_ModelMngr.CreateModel(false);
								e.Handled = true;
								break;

							case KeyRefType.ModelData:
								// A ModelData node leads to CreateProfile, the same call the
								// CreateProfile command makes.
								_ModelMngr.CreateProfile();
								e.Handled = true;
								break;

                            case KeyRefType.ModelVersion:
                                _ModelMngr.CreateVersion();
                                e.Handled = true;
                                break;

                            case KeyRefType.ModelProperties:
                                // With the properties node selected, Add appends a property row
                                // rather than creating a model item.
                                _ModelMngr.AddModelPropertyRow();
                                e.Handled = true;
                                break;
						}
						break;

					// In Context view, any of these six data-bearing node types creates an event.
					// A Model node is not among them and gets no action.
					case IdeViewMode.Context:
						switch (oKey.RefType)
						{
							case KeyRefType.ModelVersion:
							case KeyRefType.ModelData:
							case KeyRefType.ModelCurve:
							case KeyRefType.ModelMatrix:
                            case KeyRefType.OptionMap:
                            case KeyRefType.StructureData:
                                _ModelMngr.CreateEvent();
								e.Handled = true;
								break;
						}
						break;

					// Security view accepts the same node list as Context view except
					// StructureData. A matching node creates an identity.
					case IdeViewMode.Security:
						switch (oKey.RefType)
						{
							case KeyRefType.ModelVersion:
							case KeyRefType.ModelData:
							case KeyRefType.ModelCurve:
							case KeyRefType.ModelMatrix:
                            case KeyRefType.OptionMap:
								_ModelMngr.CreateIdentity();
								e.Handled = true;
								break;
						}
						break;
				}
			}
			else if (iTemp == CmdId.ART_ADD_TO_CHART)
			{
				// Runs whatever the view or selection; AddToChart decides for itself what is
				// charted.
				AddToChart();
				e.Handled = true;
			}
			else if (iTemp == CmdId.ART_SAVE_WORKSPACE)
			{
				SaveWorkspace();
				e.Handled = true;
			}
			else if (iTemp == CmdId.ART_MODEL_SAVE)
			{
				// Save acts only when a property node or property row is selected. For any other
				// node the command is left unhandled.
				switch (oKey.RefType)
				{
					case KeyRefType.ModelPropertyRow:
					case KeyRefType.ModelProperties:
						_ModelMngr.SaveModelProperties();
						e.Handled = true;
						break;
				}
			}
			else if (iTemp == CmdId.ART_CONTEXT_VIEW)
			{
				ViewMode = IdeViewMode.Context; // Doing this first since it drives the process
                // The same call as Add in Context view, but reached with no node-type check: the
                // view is switched first and an event is created for whatever is selected.
                _ModelMngr.CreateEvent();
				e.Handled = true;
			}
			else if (iTemp == CmdId.ART_SECURITY_VIEW)
			{
                ViewMode = IdeViewMode.Security; // Doing this first since it drives the process
                // This mirrors the context shortcut above. Security view is set, then an identity
                // is created without checking the node type.
                _ModelMngr.CreateIdentity();
				e.Handled = true;
			}
			else if (iTemp == CmdId.ADD_TO_GROUP)
			{
				// The group receives the ids of the browser's selected rows, while WORKSPACE_ADD
				// below works from their URIs instead.
				_ModelMngr.AddToGroup(_IdeBrowser.GetSelModelIds());
				e.Handled = true;
			}
             else if (iTemp == CmdId.WORKSPACE_ADD)
            {
                // The selected rows' URIs are added, the same routine that Paste on a Model node
                // feeds from the clipboard.
                AddToWorkspace(_IdeBrowser.GetSelModelUris());
                e.Handled = true;
            }
            
            //
            //  VIEWS
            //
			else if (iTemp == CmdId.DATA_VIEW)
			{
                // Plain view switches. These branches only assign ViewMode and mark the command
                // handled; no other call follows here.
                ViewMode = IdeViewMode.Data;
				e.Handled = true;
			}
			else if (iTemp == 1224)
			{
				// A bare numeric id selects Model view; the Aliases, Context and Options switches
				// below are likewise keyed by literals.
				ViewMode = IdeViewMode.Model;
				e.Handled = true;
			}
			else if (iTemp == 1316)
			{
				ViewMode = IdeViewMode.Aliases;
				e.Handled = true;
			}
			else if (iTemp == 1209)
			{
				// Switches to Context view like ART_CONTEXT_VIEW does, but without creating an
				// event.
				ViewMode = IdeViewMode.Context;
				e.Handled = true;
			}
			else if (iTemp == CmdId.SECURITY_VIEW)
			{
                ViewMode = IdeViewMode.Security;
				e.Handled = true;
			}
			else if (iTemp == 835)
			{
                ViewMode = IdeViewMode.Options;
                e.Handled = true;
			}
			else if (iTemp == CmdId.REFERENCES)
			{
				// Applies the MatchReferenceRows selection method to the models report; the
				// Bloomberg branch below differs only in the method passed.
				GdmExtensions.ExecSelCmd(rptModels, ListSelectMethod.MatchReferenceRows);
				e.Handled = true;
			}
            else if (iTemp == CmdId.BLOOMBERG_SECS)
            {
                GdmExtensions.ExecSelCmd(rptModels, ListSelectMethod.MatchBloombergRows);
                e.Handled = true;
            }
            else if (iTemp == CmdId.AUDIT_REPORTS)
            {
                // The audit report is built from the browser's current state, passed in whole.
                MyApp.IdeManager.ShowAuditReport(_IdeBrowser);
                e.Handled = true;
            }
			else if (iTemp == CmdId.PropertiesPane1 || iTemp == CmdId.CorrectionList)
			{
				// Both ids share one branch because the command id itself is handed to ShowPane as
				// the pane to show.
				Panes.ShowPane(e.CmdId);
				e.Handled = true;
			}
			else if (iTemp == 956)
			{
				// PAGE TEXTBOX
				if (_IdeBrowser.SetPage(e.Control.GetText()))
				{
					// SetPage takes the raw text of the page box. A true result reloads the model
					// list. A false result skips the reload and writes the browser's PageText back
					// through Menus.SetFetchPtr.
					BrowseModels(false);
				}
				else
				{
					Menus.SetFetchPtr(_IdeBrowser.PageText);
				}					
				e.Handled = true;
			}
			else if (iTemp == 977)
			{
				// Same success-or-rewrite pattern as the page box, using SetAllPages in place of a
				// typed page.
				if (_IdeBrowser.SetAllPages())
				{
					BrowseModels(false);
				}
				else
				{
					Menus.SetFetchPtr(_IdeBrowser.PageText);
				}					                
				e.Handled = true;
			}
			else if (iTemp == 954)
			{
				// FIRST PAGE
				_IdeBrowser.MoveFirst();
				// Each of the four navigation branches moves the browser's position first and then
				// calls BrowseModels(false). Unlike the two branches above, they reload without
				// checking any result.
				BrowseModels(false);
				e.Handled = true;
			}
			else if (iTemp == 955)
			{
				// PREV PAGE
				_IdeBrowser.MovePrevious();
				BrowseModels(false);
				e.Handled = true;
			}
			else if (iTemp == 959)
			{
				// NEXT PAGE
				_IdeBrowser.MoveNext();
				BrowseModels(false);
				e.Handled = true;
			}
			else if (iTemp == 960)
			{
				// LAST PAGE
				_IdeBrowser.MoveLast();
				BrowseModels(false);
				e.Handled = true;
			}
			else if (iTemp == 953)
			{		
				// Abort runs before the same id is passed on to the global edit handler, so the
				// local abort always comes first.
				Abort();					
				GdmGlobals.ProcessEditCmd(953);
				e.Handled = true;
			}
			else if (iTemp == 1858)
			{		
				// 1858 and 1857 form a toggle. 1858 minimizes the active ribbon and rebinds the
				// clicked control to the 1857 action. 1857 restores the ribbon and rebinds the
				// control back to 1858, so one control alternates between the two.
				var oRBar = (IRibbonBar)GdmExtensions.ActiveRibbonBar(CmdBar1);
				oRBar.Minimized = true;
                e.Control.Action = GdmExtensions.FindAction(CmdBar1, 1857);
			}
			else if (iTemp == 1857)
			{		
				var oRBar = (IRibbonBar)GdmExtensions.ActiveRibbonBar(CmdBar1);
				oRBar.Minimized = false;
                e.Control.Action = GdmExtensions.FindAction(CmdBar1, 1858);
			}
			else if (iTemp == CmdId.PRINT_PREVIEW || iTemp == CmdId.PRINT ||
				     iTemp == CmdId.EXPORT_FILE || iTemp == 558 ||
				     iTemp == CmdId.COPY_CLIP || iTemp == CmdId.REFRESH_MODELS ||
                     iTemp == 905 || iTemp == 910 || iTemp == 938 ||
					 iTemp == 1007 || iTemp == 1008 || iTemp == 1009 || iTemp == 1010 ||
                     iTemp == 1215 || iTemp == 1400 || iTemp == 1404 ||
                     iTemp == 1410 || iTemp == 1411 || iTemp == 1412 ||
                     iTemp == 1413 || iTemp == 1414 || iTemp == 1415 ||
                     iTemp == 1417 || iTemp == 1418 ||
                     iTemp == 1420 || iTemp == 1421 || iTemp == 1422 ||
                     iTemp == 1423 || iTemp == 1424 || iTemp == 1425 ||
                     iTemp == 1429 || iTemp == 1430 || iTemp == 1431 ||
                     iTemp == 1432 || iTemp == 1433 || iTemp == 1434 ||
                     iTemp == 1435 || iTemp == 1436 || iTemp == 1437 ||
                     iTemp == 1438 || iTemp == 1439 ||
                     iTemp == CmdId.CorrectionsReport ||
                     iTemp == 1452 ||
                     iTemp == 1454 || iTemp == 1455 || iTemp == 1456 || iTemp == 1457 ||
                     iTemp == 1463 || iTemp == 1464 || iTemp == 1465 ||
                     iTemp == 1473 || iTemp == 1474 || iTemp == 1475 ||
                     iTemp == 1476 || iTemp == 1477 || iTemp == 1478 ||
                     iTemp == 1479
                    )
            {
                //
                //  Hand off self depending on active pane
                //
                if (DkPane2.ActivePane != null)
                {
                    // Output and report commands are routed by the active docking pane. With no
                    // active pane nothing runs and Handled stays false. With any active pane,
                    // Handled becomes true even when that pane's switch ignores the id, for
                    // example 558 while the browser is active.
                    switch (DkPane2.ActivePane.Id)
                    {
                        case PaneId.Browser:
                            // The browser pane acts on exactly six ids: CorrectionsReport,
                            // PRINT_PREVIEW, PRINT, COPY_CLIP, EXPORT_FILE and REFRESH_MODELS.
                            // Every other id in the list reaches no code here.
                            switch (e.CmdId)
                            {
                                case CmdId.CorrectionsReport:
                                    MyApp.IdeManager.ShowCorrections(_IdeBrowser);
                                    break;

                                case CmdId.PRINT_PREVIEW:
                                    rptModels.PrintPreview(true);
                                    break;

                                case CmdId.PRINT:
                                    rptModels.PrintReport2(true);
                                    break;

                                case CmdId.COPY_CLIP:
                                    Dialogs.ShowCopyToClipboard(rptModels, null);
                                    break;

                                case CmdId.EXPORT_FILE:
                                    Dialogs.ShowExportToFile(rptModels);
                                    break;

                                case CmdId.REFRESH_MODELS:
                                    // What a refresh does depends on the view. Data view reloads
                                    // the folder tree. Context, Security and Aliases views
                                    // re-raise the folder selection so the model list is rebuilt.
                                    // Model and Options views do nothing.
                                    switch (_ViewMode)
                                    {
                                        case IdeViewMode.Data:

                                            IdeFolders.RefreshFolders();
                                            break;

                                        case IdeViewMode.Context:
                                        case IdeViewMode.Security:
                                        case IdeViewMode.Aliases:
                                            Folders.RaiseOnAfterSelect();   // Refreshes the Models list
                                            break;
                                    }
                                    break;
                            }
                            break;

                        case PaneId.SeriesDataChart:
                            // Each chart pane receives the whole event args and interprets the
                            // command id itself, the same hand-off used for the edit commands
                            // further down.
                            SeriesDataChart1.ExecCommand(e);
                            break;

                        case PaneId.VectorDataChart:
                            VectorDataChart1.ExecCommand(e);
                            break;

                        case PaneId.CurveDataChart:
                            CurveDataChart1.ExecCommand(e);
                            break;

                        case PaneId.AggregatedCurveDataChart:
                            AggregatedCurveDataChart1.ExecCommand(e);
                            break;
                            
                        case PaneId.MatrixDataChart:
                            MatrixDataChart1.ExecCommand(e);
                            break;                            

                        case PaneId.StructureDataChart:
                            StructureDataChart1.ExecCommand(e);
                            break;
                                                    }
                    e.Handled = true;
                }
            }

            else if (iTemp == CmdId.CreateModel)
            {
                // This is the plain create. CreateModelLike below differs only by passing true.
                _ModelMngr.CreateModel(false);
                e.Handled = true;
            }
            else if (iTemp == CmdId.CreateModelLike)
            {
                _ModelMngr.CreateModel(true);
                e.Handled = true;
            }
            else if (iTemp == CmdId.CloneModel)
            {
                // CloneModel takes no arguments, so it works from state that _ModelMngr already
                // holds.
                _ModelMngr.CloneModel();
                e.Handled = true;
            }
            else
            {
                // Everything below runs only while the folder tree does not have focus. With the
                // tree focused, none of these ids are handled here and e.Handled stays false.
                if (Folders.Focused == false)
                {
                    switch (e.CmdId)
                    {
                        case CmdId.CreateProfile:
                            ViewMode = IdeViewMode.Data;	// Doing this first since it drives the process
                            // Each of these four create commands switches to Data view first and
                            // then creates. None of them checks which node is selected.
                            _ModelMngr.CreateProfile();
                            e.Handled = true;
                            break;

                        case CmdId.CreateCurve:
                            ViewMode = IdeViewMode.Data;	// Doing this first since it drives the process
                            _ModelMngr.CreateCurve();
                            e.Handled = true;
                            break;

                        case CmdId.CreateMatrix:
                            ViewMode = IdeViewMode.Data;	// Doing this first since it drives the process
                            _ModelMngr.CreateMatrix();
                            e.Handled = true;
                            break;

                        case CmdId.CreateVersion:
                            ViewMode = IdeViewMode.Data;	// Doing this first since it drives the process
                            _ModelMngr.CreateVersion();
                            e.Handled = true;
                            break;

                        case CmdId.VIEW_CAL_BASKET_DETAILS:
                            // The calendar is opened for the browser's single selected URI.
                            CalView.ShowCalendar(_IdeBrowser.GetSelUri());
                            e.Handled = true;
                            break;

                        case CmdId.RELATIONSHIPS:
                            // Handled takes ShowRelationships' return value, so a false result
                            // leaves the command unhandled.
                            e.Handled = MyApp.IdeManager.ShowRelationships(_IdeBrowser.GetSelItem<object>());
                            break;

                        case CmdIds.GoToTemplateView:
                        case CmdIds.GoToTemplate:
                        case CmdIds.GoToDataSupplier:
                        case CmdIds.GoToDataPackage:
                        case CmdIds.GoToCategory:
                            // The five go-to ids share one call that receives the id itself to
                            // choose which related view to open for the selected browser item.
                            MyApp.IdeFolders.GoToView(e.CmdId, _IdeBrowser.GetSelItem<object>());
                            e.Handled = true;
                            break;

                        case CmdIds.Undo:
                        case CmdIds.Redo:
                        case CmdIds.Cut:
                        case CmdIds.Copy:
                        case CmdIds.Paste:
                            // Undo, Redo, Cut, Copy and Paste are routed by the active pane, as
                            // the output commands above are. Handled becomes true whenever a pane
                            // is active, even if the chosen case performs nothing.
                            if (DkPane2.ActivePane != null)
                            {
                                switch (DkPane2.ActivePane.Id)
                                {
                                    case PaneId.Browser:
                                        switch (e.CmdId)
                                        {
                                            case CmdIds.Undo:
                                                // Undo, Redo and Cut act only in Data view with a
                                                // property node or property row selected. In any
                                                // other view or node they do nothing, although the
                                                // command is still marked handled below.
                                                if (_ViewMode == IdeViewMode.Data)
                                                {
                                                    switch (oKey.RefType)
                                                    {
                                                        case KeyRefType.ModelPropertyRow:
                                                        case KeyRefType.ModelProperties:
                                                            // Each edit command forwards its own numeric code to
                                                            // the browser: Undo 751, Redo 752, Cut 753, Copy 754
                                                            // and Paste 755.
                                                            _IdeBrowser.ProcessEditCmd(751);
                                                            break;
                                                    }
                                                }
                                                break;

                                            case CmdIds.Redo:
                                                if (_ViewMode == IdeViewMode.Data)
                                                {
                                                    switch (oKey.RefType)
                                                    {
                                                        case KeyRefType.ModelPropertyRow:
                                                        case KeyRefType.ModelProperties:
                                                            _IdeBrowser.ProcessEditCmd(752);
                                                            break;
                                                    }
                                                }
                                                break;

                                            case CmdIds.Cut:
                                                if (_ViewMode == IdeViewMode.Data)
                                                {
                                                    switch (oKey.RefType)
                                                    {
                                                        case KeyRefType.ModelPropertyRow:
                                                        case KeyRefType.ModelProperties:
                                                            _IdeBrowser.ProcessEditCmd(753);
                                                            break;
                                                    }
                                                }
                                                break;

                                            // In Data view on property rows, 755 is forwarded to
                                            // the browser. On a Model node it instead adds the
                                            // model or alias URIs from the clipboard to the
                                            // workspace.
                                            case CmdIds.Paste:
                                                // In Aliases view, Paste turns the clipboard's model
                                                // or alias URIs into model links. In views other
                                                // than Data and Aliases, and on other Data-view
                                                // nodes, it calls SelectUris on the browser.
                                                switch (_ViewMode)
                                                {
                                                    case IdeViewMode.Data:
                                                        switch (oKey.RefType)
                                                        {
                                                            case KeyRefType.ModelPropertyRow:
                                                            case KeyRefType.ModelProperties:
                                                                _IdeBrowser.ProcessEditCmd(755);
                                                                break;

                                                            case KeyRefType.Model:
                                                                // The predicate is passed as a method group, so only
                                                                // clipboard URIs accepted by IsModelOrAliasUri reach
                                                                // the workspace.
                                                                AddToWorkspace(ClipboardManager.GetUris(UriBase.IsModelOrAliasUri));
                                                                break;

                                                            default:
                                                                _IdeBrowser.SelectUris();
                                                                break;
                                                        }
                                                        break;

                                                    case IdeViewMode.Aliases:
                                                        _ModelMngr.CreateModelLinks(ClipboardManager.GetUris(UriBase.IsModelOrAliasUri));
                                                        break;

                                                    default:
                                                        _IdeBrowser.SelectUris();
                                                        break;
                                                }
                                                break;

                                            case CmdIds.Copy:
                                                // Copy forwards 754 only for Data-view property
                                                // nodes. Everywhere else it puts the browser's
                                                // selected URIs on the clipboard. So Copy in the
                                                // browser followed by Paste on a Data-view Model
                                                // node adds those same models to the workspace, as
                                                // long as they pass the URI filter.
                                                if (_ViewMode == IdeViewMode.Data)
                                                {
                                                    switch (oKey.RefType)
                                                    {
                                                        case KeyRefType.ModelPropertyRow:
                                                        case KeyRefType.ModelProperties:
                                                            _IdeBrowser.ProcessEditCmd(754);
                                                            break;

                                                        default:
                                                            ClipboardManager.SetUris(_IdeBrowser.GetSelUris());
                                                            break;
                                                    }
                                                }
                                                else
                                                {
                                                    ClipboardManager.SetUris(_IdeBrowser.GetSelUris());
                                                }
                                                break;
                                        }
                                        break;

                                    case PaneId.SeriesDataChart:
                                        // The chart panes get the edit commands exactly as they
                                        // get the output commands, through ExecCommand with the
                                        // full args.
                                        SeriesDataChart1.ExecCommand(e);
                                        break;

                                    case PaneId.VectorDataChart:
                                        VectorDataChart1.ExecCommand(e);
                                        break;

                                    case PaneId.CurveDataChart:
                                        CurveDataChart1.ExecCommand(e);
                                        break;


                                    case PaneId.AggregatedCurveDataChart:
                                        AggregatedCurveDataChart1.ExecCommand(e);
                                        break;


                                    case PaneId.MatrixDataChart:
                                        MatrixDataChart1.ExecCommand(e);
                                        break;


                                    case PaneId.StructureDataChart:
                                        StructureDataChart1.ExecCommand(e);
                                        break;
                                }
                                e.Handled = true;
                            }
                            break;

                        case CmdId.APPROVE_CURVE_BASKET:
                            // Approval locks a date: curve nodes lock the curve date and matrix
                            // nodes lock the matrix date. The command is marked handled in any
                            // view and on any node, even when neither lock runs.
                            if (_ViewMode == IdeViewMode.Data)
                            {
                                switch (oKey.RefType)
                                {
                                    case KeyRefType.ModelCurve:
                                    case KeyRefType.ModelCurveDate:
                                        _ModelMngr.LockCurveDate();
                                        break;

                                    case KeyRefType.ModelMatrix:
                                    case KeyRefType.ModelMatrixDate:
                                        _ModelMngr.LockMatrixDate();
                                        break;
                                }
                            }
                            e.Handled = true;
                            break;

                        case CmdId.APPROVE_SCEN_BASKET_VERSION:
                            // Works like the curve approval above, but for version nodes. Other
                            // nodes or views still end with Handled set to true.
                            if (_ViewMode == IdeViewMode.Data)
                            {
                                switch (oKey.RefType)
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
                            break;

                        case CmdId.ART_UPDATE:
                            // Data and Model views share one node-type switch. Context, Aliases
                            // and Security views update their own item without looking at the
                            // node. Options view, or an unlisted node type, leaves the command
                            // unhandled.
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Data:
                                case IdeViewMode.Model:
                                    switch (oKey.RefType)
                                    {
                                        case KeyRefType.Model:
                                            _ModelMngr.UpdateModel();
                                            e.Handled = true;
                                            break;

                                        case KeyRefType.ModelData:
                                            _ModelMngr.UpdateModelData();
                                            e.Handled = true;
                                            break;

                                        case KeyRefType.ModelVersion:
                                            _ModelMngr.UpdateVersion();
                                            e.Handled = true;
                                            break;

                                        case KeyRefType.ModelTenor:
                                           _ModelMngr.UpdateTenor();
                                            e.Handled = true;
                                            break;
              
                                        case KeyRefType.ModelMatrixTenor:
                                            _ModelMngr.UpdateMatrixTenor();
                                            e.Handled = true;
                                            break;


                                        case KeyRefType.ModelProperties:
                                        case KeyRefType.ModelPropertyRow:
                                            // On property nodes, Update opens the property editor
                                            // instead of saving anything directly.
                                            _ModelMngr.EditModelProperty();
                                            e.Handled = true;
                                            break;
                                    }
                                    break;

                                case IdeViewMode.Context:
                                    _ModelMngr.UpdateEvent();
                                    e.Handled = true;
                                    break;

                                case IdeViewMode.Aliases:
                                    _ModelMngr.UpdateModelLinks();
                                    e.Handled = true;
                                    break;

                                case IdeViewMode.Security:
                                    _ModelMngr.UpdateIdentity();
                                    e.Handled = true;
                                    break;
                            }
                            break;

                        case CmdId.ART_DELETE:
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Data:
                                case IdeViewMode.Model:
                                    // Model and ModelData nodes delete the consolidated version in
                                    // Model view and the item itself in Data view. Every other
                                    // node type listed deletes the same way in both views. For
                                    // property nodes, only ModelProperties maps to the row delete.
                                    switch (Folders.SelNodeInfo.RefType)
                                    {
                                        case KeyRefType.Model:
                                            if (_ViewMode == IdeViewMode.Model)
                                                _ModelMngr.DeleteConsolidatedVersion();
                                            else
                                                _ModelMngr.DeleteModel();
                                            e.Handled = true;
                                            break;

                                        case KeyRefType.ModelData:
                                            if (_ViewMode == IdeViewMode.Model)
                                                _ModelMngr.DeleteConsolidatedVersion();
                                            else
                                                _ModelMngr.DeleteModelData();
                                            e.Handled = true;
                                            break;

                                        case KeyRefType.ModelCurve:
                                        case KeyRefType.ModelCurveDate:
                                            _ModelMngr.DeleteCurveDate();
                                            e.Handled = true;
                                            break;

                                        case KeyRefType.CurveVersion:
                                            _ModelMngr.DeleteCurveVersion();
                                            e.Handled = true;
                                            break;

                                        case KeyRefType.ModelMatrix:
                                        case KeyRefType.ModelMatrixDate:
                                            _ModelMngr.DeleteMatrixDate();
                                            e.Handled = true;
                                            break;

                                        case KeyRefType.ModelMatrixTenor:
                                            _ModelMngr.DeleteMatrixTenor();
                                            e.Handled = true;
                                            break;

                                        case KeyRefType.MatrixVersion:
                                            _ModelMngr.DeleteMatrixVersion();
                                            e.Handled = true;
                                            break;

                                        case KeyRefType.MatrixTenorVersion:
                                            _ModelMngr.DeleteMatrixTenorVersion();
                                            e.Handled = true;
                                            break;

                                        case KeyRefType.ModelProperties:
                                            _ModelMngr.DeleteModelPropertyRow();
                                            e.Handled = true;
                                            break;

                                        case KeyRefType.ModelVersion:
                                            _ModelMngr.DeleteVersion();
                                            e.Handled = true;
                                            break;

                                        case KeyRefType.ModelTenor:
                                            _ModelMngr.DeleteTenor();
                                            e.Handled = true;
                                            break;

                                        case KeyRefType.ModelTenorVersion:
                                            _ModelMngr.DeleteTenorVersion();
                                            e.Handled = true;
                                            break;

                                        case KeyRefType.OptionMapTenorVersion:
                                            _ModelMngr.DeleteOptionTenorVersion();
                                            e.Handled = true;
                                            break;


                                        case KeyRefType.OptionMapVersion:
                                            _ModelMngr.DeleteOptionVersion();
                                            e.Handled = true;
                                            break;

                                        case KeyRefType.OptionMapTenor:
                                            _ModelMngr.DeleteOptionTenor();
                                            e.Handled = true;
                                            break;

                                        case KeyRefType.OptionMap:
                                        case KeyRefType.OptionMapDate:
                                            _ModelMngr.DeleteOptionDate();
                                            e.Handled = true;
                                            break;


                                        case KeyRefType.StructureJoint:
                                        case KeyRefType.StructureDate:
                                            _ModelMngr.DeleteStructureDate();
                                            e.Handled = true;
                                            break;

                                        case KeyRefType.StructureVersion:
                                            _ModelMngr.DeleteStructureVersion();
                                            e.Handled = true;
                                            break;
                                    }
                                    break;

                                case IdeViewMode.Context:
                                    // Outside Data and Model views, Delete depends only on the
                                    // view: events, model links or identities. Options view
                                    // matches nothing and stays unhandled.
                                    _ModelMngr.DeleteEvent();
                                    e.Handled = true;
                                    break;

                                case IdeViewMode.Aliases:
                                    _ModelMngr.DeleteModelLinks();
                                    e.Handled = true;
                                    break;

                                case IdeViewMode.Security:
                                    _ModelMngr.DeleteIdentity();
                                    e.Handled = true;
                                    break;
                            }
                            break;

                        case CmdId.ModelShowProperties:
							// Handled is set after this switch whatever the view or node, so
							// Options view or an unlisted node type still consumes the command
							// without showing anything.
							switch (_ViewMode)
							{
								case IdeViewMode.Data:
								case IdeViewMode.Model:
										switch (oKey.RefType)
										{
											case KeyRefType.Model:
                                            // In Model view, Model and ModelData nodes show
                                            // version properties. Data view shows model or profile
                                            // properties for them.
                                            if (_ViewMode == IdeViewMode.Model)
                                                _ModelMngr.ShowVersionProperties();
                                            else
                                                _ModelMngr.ShowModelProperties();
											break;

											case KeyRefType.ModelData:
                                            if (_ViewMode == IdeViewMode.Model)
                                                _ModelMngr.ShowVersionProperties();
                                            else
                                                _ModelMngr.ShowProfileProperties();
											break;

										case KeyRefType.ModelVersion:
                                            _ModelMngr.ShowVersionProperties();
										break;

                                        case KeyRefType.ModelCurve:
                                        case KeyRefType.ModelMatrix:
                                        case KeyRefType.OptionMap:
                                        case KeyRefType.StructureJoint:
                                            _ModelMngr.ShowOnDateProperties();
										break;

                                        case KeyRefType.ModelMatrixTenor:
                                        case KeyRefType.OptionMapTenor:
                                        case KeyRefType.ModelTenor:
                                            _ModelMngr.ShowTenorProperties();
    										break;

                                        case KeyRefType.CurveVersion:
                                        case KeyRefType.MatrixVersion:
                                        case KeyRefType.OptionMapVersion:
                                        case KeyRefType.StructureVersion:
                                            // Every version-level node type, tenor versions
                                            // included, opens the same version properties.
                                            _ModelMngr.ShowVersionProperties();
    										break;

                                        case KeyRefType.MatrixTenorVersion:
                                        case KeyRefType.OptionMapTenorVersion:
                                        case KeyRefType.ModelTenorVersion:
                                            _ModelMngr.ShowVersionProperties();
    										break;
										}
									break;

                                case IdeViewMode.Context:
										_ModelMngr.ShowEventProperties();
									break;

                                case IdeViewMode.Aliases:
										// Aliases view shows model properties without checking the
										// selected node.
										_ModelMngr.ShowModelProperties();
									break;

                                case IdeViewMode.Security:
										_ModelMngr.ShowIdentityProperties();
									break;
							}
							e.Handled = true;
                            break;

                        case CmdId.CopyModelData:
							if (_ViewMode == IdeViewMode.Data)
							{
								switch (oKey.RefType)
								{
									case KeyRefType.ModelData:
											// The boolean chooses the operation: false copies the
											// selected model data and true, in MoveModelData
											// below, moves it. A ModelVersion node copies the
											// version instead, and the command is handled only
											// when one of these two nodes is selected.
											_ModelMngr.CopyOrMoveModelData(false);
											e.Handled = true;
										break;

									case KeyRefType.ModelVersion:
                                        _ModelMngr.CopyVersion();
										e.Handled = true;
										break;
								}
							}
							break;	
                        
						case CmdId.MoveModelData:
							if (_ViewMode == IdeViewMode.Data)
							{
								switch (oKey.RefType)
								{
									case KeyRefType.ModelData:
										// Move has no version case, so only a ModelData node in
										// Data view is handled.
										_ModelMngr.CopyOrMoveModelData(true);
										e.Handled = true;
										break;
								}
							}
							break;	

						case CmdId.RemoveFromModel:
							// RemoveModel runs in any view, with no check on the selected node.
							_ModelMngr.RemoveModel();
							e.Handled = true;
							break;

                         case CmdId.WORKSPACE_CLEAR:
                            // Clears the models from the workspace without any check on view or
                            // selection.
                            Workspace.ClearModels();						
							e.Handled = true;
							break;

						default:
							// Any id not matched anywhere above ends here. The explorer's
							// context-menu handler gets the id and the browser, and its return
							// value decides whether the command counts as handled.
							e.Handled = Explorer.ProcessContextMenu(e.CmdId, _IdeBrowser);
							break;
                    }			
				}
			}
		}

        #endregion
    }
}
