/*
 * Lets the user find models, groups or templates by a typed expression, by a node of the
 * quick-view tree, or through the criteria control, shows the hits in a report browser, and can
 * collect picks into a second selection list. Command actions build a SearchCriteria from
 * _SearchMode, _SearchFor and the find-by choice, hand it to _IdeBrowser to show results, and set
 * _CmdFlags so that later refreshes re-run the last search without new criteria. Accepting stores
 * the chosen items, the criteria and the result page info on the tools manager, after an optional
 * callback may cancel the close or take it over. Mouse and double-click events on the results
 * report go to the browser first, which can mark them handled before the form's own menu or
 * selection actions run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using AxXtremeCommandBars;
using AxXtremeDockingPane;
using AxXtremePropertyGrid;
using AxXtremeReportControl;
using AxXtremeTaskPanel;

using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Transforms;

using Ixbetia.WinACL;

using XtremeCommandBars;
using XtremeDockingPane;
using XtremePropertyGrid;
using XtremeReportControl;

namespace ObteTo.Gdm.Extensibility
{
    internal partial class frmSearch : Form, IAppExt, IApp, IGdmAPI, IGdmBaseAPI
    {
        /// <summary>
        /// The screen's command, pane and find-by ids: 011's CmdIds where the command is the same
        /// (the ids its ribbon sends), ids of its own (36001 on, past CmdIds' controls) for the rest.
        /// </summary>
        private enum MenuIdents
        {
            ExecuteSearch = CmdIds.Find,
            QueryOpt = CmdIds.SearchOptions,
            QueryOptSave = CmdIds.SaveSearch,
            QueryOptSaveAs = CmdIds.SaveAs,
            MdlFltText = CmdIds.FilterResults,
            ViewAll = CmdIds.ShowAll,
            RenameModel = CmdIds.Rename,
            Query = CmdIds.SearchQuery,
            AppHelp = CmdIds.Help,
            First = CmdIds.FirstPtr,
            PrevPage = CmdIds.PreviousPtr,
            GoTo = CmdIds.FetchPtr,
            NextPage = CmdIds.NextPtr,
            CustomMode = CmdIds.CustomSearch,
            SearchLocGrp = CmdIds.LocalGroups,
            SearchSharedGrp = CmdIds.SharedGroups,
            SearchGlobalGrp = CmdIds.GlobalGroups,
            ActOpen = CmdIds.Open,
            ActEdit = CmdIds.EditItem,
            ActClose = CmdIds.Close,
            /// <summary>
            /// Members after this one take consecutive values, each one above the member before it.
            /// </summary>
            QuickModelView = 36001,
            ViewModel,
            Next,
            PrevView,
            NextView,
            IdsMode,
            QueryMode,
            MultiMode,
            OptWIP,
            FldLocal,
            FldShared,
            MdlLocal,
            MdlShared,
            MdlGlobal,
            MdlForms,
            ModelUriPane,
            PrimaryAttributes,
            QueryByForm,
            ModelPropertyOptUser,
            ContainerPropertySiteSvc,
        }

        #region fields and properties
        private readonly IdeAppExt _IdeApp;
        /// <summary>
        /// Receives the chosen items, the criteria and the page info when the form closes with a
        /// choice.
        /// </summary>
        private readonly ToolsManager _MngRef;
        /// <summary>
        /// Browser over the results report: it runs searches, holds the filter and the page
        /// navigator, and sees the report's mouse events before this form acts on them.
        /// </summary>
        private readonly IdeBrowserExt _IdeBrowser;
        /// <summary>
        /// Browser over the selection list. Its Size decides in GetSelected whether the results or
        /// this list supply the returned items.
        /// </summary>
        private readonly IdeBrowserExt _SelBrowser;
        /// <summary>
        /// Optional. When set, SetEditedCriteria calls it with a Close action before storing
        /// anything, and it can cancel the close or handle it itself.
        /// </summary>
        private readonly DialogActionEventHandler _Callback;

        /// <summary>
        /// Typed search text, trimmed before use. ExecSimpleSearch appends it to the combo's list
        /// when ListIndex is 0.
        /// </summary>
        private CommandBarComboBox _CmdSearchExp;
        private CommandBarEdit _CmdFilterExp;
        private CommandBarEdit _CmdFetchPtr;
        private CommandBarControl _CmdFetchLbl;
        /// <summary>
        /// Each item's ItemData holds a KeyRefType value, which FindBy reads and the search methods
        /// compare with KeyRefType cases.
        /// </summary>
        private CommandBarComboBox _CmdFindBy;
        private CommandBarControl _CmdOptions;

        /// <summary>
        /// Context menu for result rows. It is cleared and refilled on every right-click on a row.
        /// </summary>
        private CommandBar _CmdPopup;
        private XtremeCommandBars.StatusBar _StatusBar;
        private StatusBarPane _StatusMsg, _StatusInfo, _StatusProgress;
        private bool _StatusStyleChanged;

        /// <summary>
        /// Kind of item that every command action handles. A kind without a matching case in a
        /// switch is passed over by that switch.
        /// </summary>
        private readonly SearchKind _SearchFor;
        private readonly SearchKind _SearchBy;
        /// <summary>
        /// For models, decides whether AddSelected copies model infos (Repository) or model URIs
        /// (Uris).
        /// </summary>
        private readonly OriginKind _Origin;

        /// <summary>
        /// Option flags tested here: StrictMatch, KeepCriteria, SelectionMode and WithFormulas.
        /// </summary>
        private SearchOption _Options;
        /// <summary>
        /// Simple, Quick, Advanced, View or Filter. Picks how criteria are built and how a search
        /// is run.
        /// </summary>
        private SearchOption _SearchMode;
        private readonly SearchCriteria _Criteria;
        /// <summary>
        /// In tree mode a double-click adds the rows to the selection list, and the row menu offers
        /// only Browse.
        /// </summary>
        private readonly bool _TreeMode;
        /// <summary>
        /// Set to Has after a search runs. RefreshSearch does nothing unless it is Has.
        /// ResetSelection sets it to None, and so does ClearSearch when KeepCriteria is off.
        /// </summary>
        private MenuCmdFlag _CmdFlags;

        /// <summary>
        /// Cleared together with _DragBox on every mouse-up in the results.
        /// </summary>
        private bool _Dragging;
        private Rectangle _DragBox;
        /// <summary>
        /// ExecQuickSearch clears _RaisedFiltersChanged before a template's filters are shown. If
        /// the flag becomes true while ShowFilters runs, the template branch stops without showing
        /// results.
        /// </summary>
        private bool _RefreshByF5, _RaisedFiltersChanged;

        private Dictionary<int, TreeNode> _QuickNodes;
        /// <summary>
        /// Each constant is a distinct bit, so they combine with OR. QS_ALL is 1+2+4+…+256 = 511.
        /// </summary>
        private const int QS_NONE = 0;
        private const int QS_CATEGORIES = 1;
        private const int QS_SUPPLIERS = 2;
        private const int QS_TEMPLATES = 4;
        private const int QS_VIEWS = 8;
        private const int QS_PACKAGES = 16;
        private const int QS_LOCALGRPS = 32;
        private const int QS_SHAREDGRPS = 64;
        private const int QS_GLOBALGRPS = 128;
        private const int QS_FORMULAS = 256;
        private const int QS_ALL = QS_CATEGORIES | QS_SUPPLIERS | QS_TEMPLATES | QS_VIEWS | QS_PACKAGES | QS_LOCALGRPS | QS_SHAREDGRPS | QS_GLOBALGRPS | QS_FORMULAS;
        private int _PrevFindBy;

        private IContainer components;
        internal AxDockingPane DkPane1;
        internal AxDockingPane DkPane2;
        internal AxDockingPane DkPane3;
        internal Panel pnlOptions;
        internal Panel pnlBrowser;
        internal Panel pnlClient;
        internal Panel pnlSelModels;
        internal Panel pnlFltBase;
        internal Panel pnlRptBase;
        internal Panel pnlModels;
        internal CaptionBar cbModels;
        internal CaptionBar cbSelModels;
        internal AxCommandBars CmdBar1;
        internal TreeView tvFolders;
        internal AxReportControl rptModels;
        internal AxReportControl rptSelModels;
        internal FiltersViewExt FiltersView1;
        internal SearchOptions soCmp;

        /// <summary>
        /// Builds the screen's controls: the command bars and the criteria docking pane on the form;
        /// the criteria panel (criteria control or quick-view tree), the result panel (caption bar
        /// over the filters/results docking panes) and the selection panel, which the docking panes
        /// host by handle when the form loads; and the controls' event handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.CmdBar1 = new AxCommandBars();
            this.DkPane1 = new AxDockingPane();
            this.DkPane2 = new AxDockingPane();
            this.DkPane3 = new AxDockingPane();
            this.pnlClient = new Panel();
            this.pnlOptions = new Panel();
            this.pnlBrowser = new Panel();
            this.pnlModels = new Panel();
            this.pnlFltBase = new Panel();
            this.pnlRptBase = new Panel();
            this.pnlSelModels = new Panel();
            this.cbModels = new CaptionBar();
            this.cbSelModels = new CaptionBar();
            this.tvFolders = new TreeView();
            this.rptModels = new AxReportControl();
            this.rptSelModels = new AxReportControl();
            this.FiltersView1 = new FiltersViewExt();
            this.soCmp = new SearchOptions();
            ((ISupportInitialize)this.CmdBar1).BeginInit();
            ((ISupportInitialize)this.DkPane1).BeginInit();
            ((ISupportInitialize)this.DkPane2).BeginInit();
            ((ISupportInitialize)this.DkPane3).BeginInit();
            ((ISupportInitialize)this.rptModels).BeginInit();
            ((ISupportInitialize)this.rptSelModels).BeginInit();
            this.SuspendLayout();

            this.pnlOptions.Controls.Add(this.soCmp);
            this.pnlOptions.Controls.Add(this.tvFolders);
            this.tvFolders.HideSelection = false;
            this.tvFolders.BeforeExpand += new TreeViewCancelEventHandler(this.tvFolders_BeforeExpand);
            this.tvFolders.BeforeSelect += new TreeViewCancelEventHandler(this.tvFolders_BeforeSelect);
            this.tvFolders.AfterSelect += new TreeViewEventHandler(this.tvFolders_AfterSelect);

            this.pnlFltBase.Controls.Add(this.FiltersView1);
            this.FiltersView1.SelectionChanged += new EventHandler(this.FiltersView1_SelectionChanged);
            this.FiltersView1.TogglePane += new EventHandler(this.FiltersView1_TogglePane);
            this.FiltersView1.ViewChanging += new EventHandler(this.FiltersView1_ViewChanging);
            this.FiltersView1.ViewChanged += new EventHandler(this.FiltersView1_ViewChanged);
            this.pnlRptBase.Controls.Add(this.rptModels);
            this.pnlModels.Controls.Add(this.DkPane3);
            this.pnlBrowser.Controls.Add(this.pnlModels);
            this.pnlBrowser.Controls.Add(this.cbModels);
            this.pnlSelModels.Controls.Add(this.rptSelModels);
            this.pnlSelModels.Controls.Add(this.cbSelModels);
            this.pnlClient.Dock = DockStyle.Fill;
            this.pnlClient.Controls.Add(this.DkPane2);

            this.rptModels.ValueChanging += new _DReportControlEvents_ValueChangingEventHandler(this.rptModels_ValueChanging);
            this.rptModels.ValueChanged += new _DReportControlEvents_ValueChangedEventHandler(this.rptModels_ValueChanged);
            this.rptModels.InplaceButtonDown += new _DReportControlEvents_InplaceButtonDownEventHandler(this.rptModels_InplaceButtonDown);
            this.rptModels.RequestEdit += new _DReportControlEvents_RequestEditEventHandler(this.rptModels_RequestEdit);
            this.rptModels.KeyDownEvent += new _DReportControlEvents_KeyDownEventHandler(this.rptModels_KeyDownEvent);
            this.rptModels.KeyUpEvent += new _DReportControlEvents_KeyUpEventHandler(this.rptModels_KeyUpEvent);
            this.rptModels.RowExpanded += new _DReportControlEvents_RowExpandedEventHandler(this.rptModels_RowExpanded);
            this.rptModels.RowDblClick += new _DReportControlEvents_RowDblClickEventHandler(this.rptModels_RowDblClick);
            this.rptModels.MouseDownEvent += new _DReportControlEvents_MouseDownEventHandler(this.rptModels_MouseDownEvent);
            this.rptModels.MouseMoveEvent += new _DReportControlEvents_MouseMoveEventHandler(this.rptModels_MouseMoveEvent);
            this.rptModels.MouseUpEvent += new _DReportControlEvents_MouseUpEventHandler(this.rptModels_MouseUpEvent);
            this.rptModels.SelectionChanged += new EventHandler(this.rptModels_SelectionChanged);
            this.rptModels.SortOrderChanged += new EventHandler(this.rptModels_SortOrderChanged);
            this.rptModels.GetToolTipInfo += new _DReportControlEvents_GetToolTipInfoEventHandler(this.rptModels_GetToolTipInfo);
            this.rptModels.DrawItem += new _DReportControlEvents_DrawItemEventHandler(this.rptModels_DrawItem);
            this.rptModels.DrawPreviewItem += new _DReportControlEvents_DrawPreviewItemEventHandler(this.rptModels_DrawPreviewItem);
            this.rptSelModels.ValueChanging += new _DReportControlEvents_ValueChangingEventHandler(this.rptSelModels_ValueChanging);
            this.rptSelModels.ValueChanged += new _DReportControlEvents_ValueChangedEventHandler(this.rptSelModels_ValueChanged);
            this.rptSelModels.InplaceButtonDown += new _DReportControlEvents_InplaceButtonDownEventHandler(this.rptSelModels_InplaceButtonDown);
            this.rptSelModels.RequestEdit += new _DReportControlEvents_RequestEditEventHandler(this.rptSelModels_RequestEdit);
            this.rptSelModels.KeyDownEvent += new _DReportControlEvents_KeyDownEventHandler(this.rptSelModels_KeyDownEvent);
            this.rptSelModels.KeyUpEvent += new _DReportControlEvents_KeyUpEventHandler(this.rptSelModels_KeyUpEvent);
            this.rptSelModels.RowExpanded += new _DReportControlEvents_RowExpandedEventHandler(this.rptSelModels_RowExpanded);
            this.rptSelModels.RowDblClick += new _DReportControlEvents_RowDblClickEventHandler(this.rptSelModels_RowDblClick);
            this.rptSelModels.MouseDownEvent += new _DReportControlEvents_MouseDownEventHandler(this.rptSelModels_MouseDownEvent);
            this.rptSelModels.MouseMoveEvent += new _DReportControlEvents_MouseMoveEventHandler(this.rptSelModels_MouseMoveEvent);
            this.rptSelModels.MouseUpEvent += new _DReportControlEvents_MouseUpEventHandler(this.rptSelModels_MouseUpEvent);
            this.rptSelModels.SelectionChanged += new EventHandler(this.rptSelModels_SelectionChanged);
            this.rptSelModels.SortOrderChanged += new EventHandler(this.rptSelModels_SortOrderChanged);
            this.rptSelModels.GetToolTipInfo += new _DReportControlEvents_GetToolTipInfoEventHandler(this.rptSelModels_GetToolTipInfo);
            this.rptSelModels.DrawItem += new _DReportControlEvents_DrawItemEventHandler(this.rptSelModels_DrawItem);
            this.rptSelModels.DrawPreviewItem += new _DReportControlEvents_DrawPreviewItemEventHandler(this.rptSelModels_DrawPreviewItem);
            this.rptSelModels.OLEDragDrop += new _DReportControlEvents_OLEDragDropEventHandler(this.rptSelModels_OLEDragDrop);
            this.rptSelModels.OLEDragOver += new _DReportControlEvents_OLEDragOverEventHandler(this.rptSelModels_OLEDragOver);

            this.CmdBar1.Execute += new _DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
            this.CmdBar1.UpdateEvent += new _DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
            this.CmdBar1.ControlNotify += new _DCommandBarsEvents_ControlNotifyEventHandler(this.CmdBar1_ControlNotify);
            this.CmdBar1.ControlSelected += new _DCommandBarsEvents_ControlSelectedEventHandler(this.CmdBar1_ControlSelected);
            this.CmdBar1.ResizeEvent += new EventHandler(this.CmdBar1_ResizeEvent);
            this.DkPane1.PanePopupMenu += new _DDockingPaneEvents_PanePopupMenuEventHandler(this.DkPane1_PanePopupMenu);

            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(900, 600);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.pnlOptions);
            this.Controls.Add(this.pnlBrowser);
            this.Controls.Add(this.pnlSelModels);
            this.Controls.Add(this.pnlFltBase);
            this.Controls.Add(this.pnlRptBase);
            this.Controls.Add(this.DkPane1);
            this.Controls.Add(this.CmdBar1);
            this.KeyPreview = true;
            this.Name = "frmSearch";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Search";
            this.Load += new EventHandler(this.frmSearch_Load);
            this.Shown += new EventHandler(this.frmSearch_Shown);
            this.FormClosing += new FormClosingEventHandler(this.frmSearch_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.frmSearch_FormClosed);
            ((ISupportInitialize)this.CmdBar1).EndInit();
            ((ISupportInitialize)this.DkPane1).EndInit();
            ((ISupportInitialize)this.DkPane2).EndInit();
            ((ISupportInitialize)this.DkPane3).EndInit();
            ((ISupportInitialize)this.rptModels).EndInit();
            ((ISupportInitialize)this.rptSelModels).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region command actions
        /// <summary>
        /// Closes the form after publishing the current criteria and result page. If the callback
        /// sets Cancel, the form stays open and nothing is stored. If it sets Handled, the form
        /// closes with DialogResult None and nothing is stored on the manager.
        /// </summary>
        private void SetEditedCriteria()
        {
            // The page info is read before the callback runs, so the callback and the manager see
            // the same page.
            SearchResultPageInfo pageInfo = _IdeBrowser.Navigator.GetPageInfo();
            SearchCriteria criteria = GetSelCriteria();
            if (_Callback != null)
            {
                DialogActionEventArgs args = new DialogActionEventArgs(
                    DialogAction.Close, criteria, pageInfo);
                _Callback(this, args);

                if (args.Cancel)
                    return;

                if (args.Handled)
                {
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    this.Close();
                    return;
                }
            }

            // This is reached only when there is no callback, or when the callback neither
            // cancelled nor handled the close.
            _MngRef.SelCriteria = criteria;
            _MngRef.SelPageInfo = pageInfo;

            // Only this path records an OK result before closing.
            _DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Picks the source of the returned items. With an empty selection list, the selected
        /// result rows are used (TriState.Default). Otherwise the whole selection list is used
        /// (TriState.Default), whatever is highlighted in the results.
        /// </summary>
        private void GetSelected()
        {
            // Any other _SearchFor value stores no items, and the criteria are still published
            // below.
            if (_SelBrowser.Size == 0)
            {
                switch (_SearchFor)
                {
                    case SearchKind.Models:
                        _MngRef.SelModels = new ModelInfos(_IdeBrowser.GetSelModels(TriState.Default));
                        break;

                    case SearchKind.Groups:
                        _MngRef.SelGroups = new GroupInfos(_IdeBrowser.GetSelGroups(TriState.Default));
                        break;

                    case SearchKind.Templates:
                        _MngRef.SelTemplates = new TemplateInfos(_IdeBrowser.GetSelTemplates(TriState.Default));
                        break;
                }
            }
            else
            {
                switch (_SearchFor)
                {
                    case SearchKind.Models:
                        _MngRef.SelModels = new ModelInfos(_SelBrowser.GetSelModels(TriState.Default));
                        break;

                    case SearchKind.Groups:
                        _MngRef.SelGroups = new GroupInfos(_SelBrowser.GetSelGroups(TriState.Default));
                        break;

                    case SearchKind.Templates:
                        _MngRef.SelTemplates = new TemplateInfos(_SelBrowser.GetSelTemplates(TriState.Default));
                        break;
                }
            }

            // The items are stored before SetEditedCriteria runs. If the callback then cancels,
            // the item list already set on the manager stays set.
            SetEditedCriteria();
        }

        /// <summary>
        /// Appends the highlighted result rows to the selection list and leaves out rows whose Id
        /// the list already holds. Each kind is handled by a copy of the same pattern.
        /// </summary>
        private void AddSelected()
        {
            switch (_SearchFor)
            {
                case SearchKind.Models:
                    switch (_Origin)
                    {
                        case OriginKind.Repository:
                            ModelInfos list = new ModelInfos(_IdeBrowser.GetSelModels(TriState.Default));
                            ModelInfos sels = new ModelInfos(_SelBrowser.GetSelModels(TriState.Default));

                            // Removing an item shifts the rest down, so i is stepped back to check
                            // the item that moved into slot i. For example, with [A,B,C] and B
                            // already selected, B is removed at i=1, i goes back to 0 and then to
                            // 1, and C is checked.
                            for (int i = 0; i < list.Count; i++)
                            {
                                ModelInfo mdlInfo = list[i];
                                if (sels.Contains(mdlInfo.Id))
                                {
                                    list.Remove(mdlInfo);
                                    i--;
                                }
                            }

                            // The add is skipped when every highlighted row was already selected
                            // or none was highlighted.
                            if (list.Count > 0)
                                _SelBrowser.AddModels(list);

                            break;

                        case OriginKind.Uris:
                            // In URI mode the highlighted rows' URIs go to AddProfiles, and no
                            // duplicate check is made here.
                            StringCollection opts = new StringCollection(
                                _IdeBrowser.GetSelModelUris(TriState.Default));
                            
                            AddProfiles(opts);
                            break;
                    }

                break;

                case SearchKind.Groups:
                {
                    GroupInfos list = new GroupInfos(_IdeBrowser.GetSelGroups(TriState.Default));
                    GroupInfos sels = new GroupInfos(_SelBrowser.GetSelGroups(TriState.Default));

                    for (int i = 0; i < list.Count; i++)
                    {
                        GroupInfo groupInfo = list[i];
                        if (sels.Contains(groupInfo.Id))
                        {
                            list.Remove(groupInfo);
                            i--;
                        }
                    }

                    if (list.Count > 0)
                        _SelBrowser.AddGroups(list);

                    break;
                }

                case SearchKind.Templates:
                {
                    TemplateInfos list = new TemplateInfos(_IdeBrowser.GetSelTemplates(TriState.Default));
                    TemplateInfos sels = new TemplateInfos(_SelBrowser.GetSelTemplates(TriState.Default));

                    for (int i = 0; i < list.Count; i++)
                    {
                        TemplateInfo tplInfo = list[i];
                        if (sels.Contains(tplInfo.Id))
                        {
                            list.Remove(tplInfo);
                            i--;
                        }
                    }

                    if (list.Count > 0)
                        _SelBrowser.AddTemplates(list);

                    break;
                }
            }
        }

        private void RemoveSelected()
        {
            _SelBrowser.RemoveSelected();
        }

        /// <summary>
        /// Builds the criteria returned on close, following the current mode. Quick mode takes the
        /// browser's criteria, and the Advanced, View and Filter modes take the criteria control's.
        /// </summary>
        private SearchCriteria GetSelCriteria()
        {
            SearchCriteria criteria;

            switch (_SearchMode)
            {
                case SearchOption.Simple:
                    // With find-by set to events, models search events in the repository and
                    // groups search them in profiles. Templates get null criteria here.
                    if (FindBy == (int) KeyRefType.EventRef)
                    {
                        criteria = _SearchFor switch
                        {
                            SearchKind.Models => new SearchCriteria(new EventSearchCriteria(Strings.Trim(_CmdSearchExp.Text), OriginKind.Repository))
                            {
                                // A nested initializer: it sets StrictMatch on the EventCriteria
                                // the constructor created and does not replace that object.
                                EventCriteria =
                                {
                                    StrictMatch = _Options.HasFlag(SearchOption.StrictMatch)
                                }
                            },
                            SearchKind.Groups => new SearchCriteria(new EventSearchCriteria(Strings.Trim(_CmdSearchExp.Text), OriginKind.Profile))
                            {
                                EventCriteria =
                                {
                                    StrictMatch = _Options.HasFlag(SearchOption.StrictMatch)
                                }
                            },
                            _ => null,
                        };
                    }
                    else
                    {
                        // Any other find-by value gives a plain text criteria for the current
                        // kind, with no StrictMatch set here.
                        criteria = new SearchCriteria(Strings.Trim(_CmdSearchExp.Text), _SearchFor);
                    }
                    break;

                case SearchOption.Quick:
                    criteria = _IdeBrowser.GetCriteria();
                    break;

                default:
                    criteria = soCmp.GetCriteria();
                    break;
            }

            return criteria;
        }

        /// <summary>
        /// Runs a search for the current mode. A new search clears the text filter first. A non-new
        /// search asks the browser to show results again from the criteria it already holds.
        /// </summary>
        private void ExecSearch(bool isNew)
        {
            if (isNew)
                ResetFilter();

            switch (_SearchMode)
            {
                case SearchOption.Simple:
                    ExecSimpleSearch(isNew);
                    break;

                case SearchOption.Quick:
                    // Quick mode requires a selected tree node, because its Name is parsed as a
                    // KeyInfo. Nodes that stand for a saved search run as simple searches.
                    KeyInfo keyInfo = new KeyInfo(tvFolders.SelectedNode.Name);
                    if(keyInfo.RefType == KeyRefType.SearchRef)
                        ExecSimpleSearch(isNew);
                    else
                        ExecQuickSearch(isNew);
                    break;

                case SearchOption.Advanced:
                case SearchOption.View:
                    if (isNew)
                    {
                        // The criteria control's criteria are adjusted for the find-by value
                        // before the search runs.
                        SearchCriteria criteria = soCmp.GetCriteria();
                        switch (FindBy)
                        {
                            case (int) KeyRefType.EventRef:
                            {
                                EventSearchCriteria eventCriteria = criteria.EventCriteria;
                                // Models force repository events and groups force profile events.
                                // Other kinds keep the origin they already have.
                                OriginKind origin = _SearchFor switch
                                {
                                    SearchKind.Models => OriginKind.Repository,
                                    SearchKind.Groups => OriginKind.Profile,
                                    _ => criteria.EventCriteria.Origin,
                                };
                                eventCriteria.Origin = origin;
                                break;
                            }

                            case (int) KeyRefType.PropertyRef:
                            case (int) KeyRefType.AttributeRef:
                                // Property and attribute searches are limited to models when
                                // property criteria exist.
                                if (criteria.PropertyCriteria != null)
                                    criteria.PropertyCriteria.OnlyModels = true;
                                break;
                        }

                        _IdeBrowser.ShowResults(criteria);
                    }
                    else
                    {
                        _IdeBrowser.ShowResults();
                    }

                    break;

                case SearchOption.Filter:
                    // Filter mode runs no search, but the flag below is still set.
                    break;
            }

            // Marks that a search has run, which enables RefreshSearch.
            _CmdFlags = MenuCmdFlag.Has;
        }

        /// <summary>
        /// Shows the content of the selected quick-view node. The browser is always cleared first.
        /// </summary>
        private void ExecQuickSearch(bool isNew)
        {
            KeyInfo keyInfo = new KeyInfo(tvFolders.SelectedNode.Name);

            _IdeBrowser.Clear();
            // Reset here so that a change raised while the filters are shown can be detected
            // below.
            _RaisedFiltersChanged = false;

            switch (_SearchFor)
            {
                case SearchKind.Models:
                    if (isNew)
                    {
                        // Each node type maps to one browser call. A node type with no case here
                        // leaves the cleared browser empty.
                        switch (keyInfo.RefType)
                        {
                            case KeyRefType.LocalGroup:
                                _IdeBrowser.ShowModels(
                                    Data.LocalGroups.FindChild(keyInfo.Id),
                                    GroupModelKind.Constituents);
                                break;

                            case KeyRefType.ChildSharedGroup:
                                _IdeBrowser.ShowModels(
                                    Data.SharedGroups.FindChild(keyInfo.Id),
                                    GroupModelKind.Constituents);
                                break;

                            case KeyRefType.GlobalGroup:
                                _IdeBrowser.ShowModels(
                                    Data.GlobalGroups.FindChild(keyInfo.Id),
                                    GroupModelKind.Constituents);
                                break;

                            case KeyRefType.ModelPropertyOrCode:
                                _IdeBrowser.ShowModels(keyInfo.Code);
                                break;

                            case KeyRefType.Supplier:
                                _IdeBrowser.ShowModels(Data.DataSuppliers.Find(keyInfo.Id));
                                break;

                            case KeyRefType.SupplierContent:
                                _IdeBrowser.ShowModels(Data.DataSuppliers.FindContent(keyInfo.Id));
                                break;

                            case KeyRefType.LocalPackage:
                            case KeyRefType.PackageRef:
                                _IdeBrowser.ShowModels(
                                    Data.DataPackages.Find(keyInfo.Id), 
                                    keyInfo.RefType, 
                                    true);
                                break;

                            case KeyRefType.DatasetPackage:
                                _IdeBrowser.ShowModels(Data.DataPackages.FindDatasetPackage(keyInfo.Id));
                                break;

                            case KeyRefType.Template:
                                Template tplInfo = Data.Templates.FindChild(keyInfo.Id);
                                FiltersView1.ShowFilters(tplInfo);

                                if (_RaisedFiltersChanged)
                                    break;

                                // If the template's filters narrow the view, the filter criteria
                                // are searched. Otherwise all models of the template are shown.
                                if (FiltersView1.IsFiltered)
                                    _IdeBrowser.ShowResults(FiltersView1.GetCriteria());
                                else
                                    _IdeBrowser.ShowModels(tplInfo, true);

                                break;

                            case KeyRefType.TemplateView:
                                TemplateView tvInfo = Data.TemplateViews.Find(keyInfo.Id);
                                FiltersView1.ShowFilters(tvInfo);
                                
                                if (_RaisedFiltersChanged)
                                    break;

                                if (FiltersView1.IsFiltered)
                                    _IdeBrowser.ShowResults(FiltersView1.GetCriteria());
                                else
                                    _IdeBrowser.ShowModels(tvInfo, true);

                                break;

                            case KeyRefType.Formula:
                                _IdeBrowser.ShowModels(Types.Formulas.Find(keyInfo.Id));
                                break;
                        }
                    }
                    else
                    {
                        // For models, a refresh only asks the browser to show its results again.
                        // Groups and templates are rebuilt below whether or not the search is new.
                        _IdeBrowser.ShowResults();
                    }
                    break;

                case SearchKind.Groups:
                    // The lists start empty, so a node type without a case shows an empty list.
                    GroupInfos grpCol = new GroupInfos();
                    // The wait cursor covers both building and showing the list, and is disposed
                    // even if one of them throws.
                    using (WaitCursor __wc = new WaitCursor())
                    {
                        switch (keyInfo.RefType)
                        {
                            case KeyRefType.LocalGroups:
                                GetGroupList(Data.LocalGroups, grpCol);
                                break;

                            case KeyRefType.ChildSharedGroup:
                                // For a shared group node, only its child groups are listed.
                                GetGroupList(Data.SharedGroups.Find(keyInfo.Id).ChildGroups, grpCol);
                                break;

                            case KeyRefType.GlobalGroups:
                                GetGroupList(Data.GlobalGroups, grpCol);
                                break;
                        }

                        _IdeBrowser.ShowGroups(grpCol);
                    }
                    break;

                case SearchKind.Templates:
                    TemplateInfos tplCol = new TemplateInfos();
                    using (WaitCursor __wc = new WaitCursor())
                    {
                        if (keyInfo.RefType == KeyRefType.Templates)
                            GetTemplateList(Types.Templates, tplCol);

                        _IdeBrowser.ShowTemplates(tplCol);
                    }
                    break;
            }

            // Marks that a search has run, which enables RefreshSearch.
            _CmdFlags = MenuCmdFlag.Has;
        }

        /// <summary>
        /// Runs the typed-expression search for the current kind and find-by value. StrictMatch
        /// from _Options is applied to each criteria built here.
        /// </summary>
        private void ExecSimpleSearch(bool isNew)
        {
            string searchExp = Strings.Trim(_CmdSearchExp.Text);

            // Adds the typed text to the combo's list before searching.
            if (_CmdSearchExp.ListIndex == 0)
                _CmdSearchExp.AddItem(searchExp, Type.Missing);

            switch (_SearchFor)
            {
                case SearchKind.Models:
                    if (isNew)
                    {
                        // Models search by name (Repository) or by events, and other find-by
                        // values start no search. The browser is not cleared here.
                        switch (FindBy)
                        {
                            case (int) KeyRefType.Repository:
                            {
                                SearchCriteria criteria = new SearchCriteria(new ModelSearchCriteria(searchExp))
                                {
                                    ModelCriteria =
                                    {
                                        StrictMatch = _Options.HasFlag(SearchOption.StrictMatch)
                                    }
                                };
                                _IdeBrowser.ShowResults(criteria);
                            }
                            break;

                            case (int) KeyRefType.EventRef:
                            {
                                SearchCriteria criteria = new SearchCriteria(new EventSearchCriteria(searchExp, OriginKind.Repository))
                                {
                                    EventCriteria =
                                    {
                                        StrictMatch = _Options.HasFlag(SearchOption.StrictMatch)
                                    }
                                };
                                _IdeBrowser.ShowResults(criteria);
                            }
                            break;
                        }
                    }
                    else
                    {
                        _IdeBrowser.ShowResults();
                    }

                    break;

                case SearchKind.Groups:
                    if (isNew)
                    {
                        switch (FindBy)
                        {
                            // Groups search by supplier profile or by events. Events for groups
                            // use the Profile origin.
                            case (int) KeyRefType.SupplierProfile:
                            {
                                SearchCriteria criteria = new SearchCriteria(new GroupSearchCriteria(searchExp))
                                {
                                    GroupCriteria =
                                    {
                                        StrictMatch = _Options.HasFlag(SearchOption.StrictMatch)
                                    }
                                };
                                _IdeBrowser.ShowResults(criteria);
                                break;
                            }

                            case (int) KeyRefType.EventRef:
                            {
                                SearchCriteria criteria = new SearchCriteria(new EventSearchCriteria(searchExp, OriginKind.Profile))
                                {
                                    EventCriteria =
                                    {
                                        StrictMatch = _Options.HasFlag(SearchOption.StrictMatch)
                                    }
                                };

                                _IdeBrowser.ShowResults(criteria);
                                break;
                            }
                        }
                    }
                    else
                    {
                        _IdeBrowser.ShowResults();
                    }

                    break;

                case SearchKind.Templates:
                    if (isNew)
                    {
                        // Templates ignore the find-by value and always search by the expression.
                        SearchCriteria criteria = new SearchCriteria(new TemplateSearchCriteria(searchExp))
                        {
                            TemplateCriteria =
                            {
                                StrictMatch = _Options.HasFlag(SearchOption.StrictMatch)
                            }
                        };
                        _IdeBrowser.ShowResults(criteria);
                    }
                    else
                    {
                        _IdeBrowser.ShowResults();
                    }

                    break;
            }
        }

        /// <summary>
        /// Re-runs the last search with the same criteria, keeping the filter, because
        /// ExecSearch(false) does not reset it.
        /// </summary>
        private void RefreshSearch()
        {
            if(_CmdFlags != MenuCmdFlag.Has) 
                return;

            if(_SearchMode == SearchOption.Quick)
            {
                KeyInfo keyInfo = new KeyInfo(tvFolders.SelectedNode.Name);

                // Quick-view nodes that stand for a saved search re-run through ExecSearch. Other
                // nodes go through RefreshQuickSearch.
                if(keyInfo.RefType == KeyRefType.SearchRef)
                    ExecSearch(false);
                else
                    RefreshQuickSearch();
            }
            else
            {
                ExecSearch(false);
            }
        }

        /// <summary>
        /// Clears the criteria control and the typed text, and turns refresh off until the next
        /// search.
        /// </summary>
        private void ResetSelection()
        {
            soCmp.ResetSelection();
            _CmdSearchExp.Text = string.Empty;
            _CmdFlags = MenuCmdFlag.None;
        }

        /// <summary>
        /// Clears the results, the navigator and the filter.
        /// </summary>
        private void ClearSearch()
        {
            _IdeBrowser.Clear();
            ResetSearchNavigator();

            // With KeepCriteria set, the criteria stay and the flag stays as it was, so a later
            // refresh can still re-run the search.
            if (!_Options.HasFlag(SearchOption.KeepCriteria))
            {
                soCmp.ResetSelection();
                _CmdFlags = MenuCmdFlag.None;
            }

            ResetFilter();
        }

        /// <summary>
        /// Clears the filter text, the filter box's buddy button and the browser's filter together,
        /// so the box and the results stay in step.
        /// </summary>
        private void ResetFilter()
        {
            _CmdFilterExp.Text = string.Empty;
            _CmdFilterExp.BuddyButtonId = 0;
            _IdeBrowser.ClearFilter();
        }
        #endregion

        #region properties
        /// <summary>
        /// KeyRefType value stored with the find-by combo's current item, used as an int in the
        /// search switches.
        /// </summary>
        private int FindBy
        {
            get { return _CmdFindBy.get_ItemData(_CmdFindBy.ListIndex); }
        }
        #endregion

        #region event handling
        /// <summary>
        /// Handles a mouse-up on the results report. Right-click on a row shows the row menu,
        /// right-click on the header opens the column dialog, and other buttons are forwarded to
        /// the browser.
        /// </summary>
        private void rptModels_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
        {
            // Every mouse-up ends drag tracking.
            _Dragging = false;
            _DragBox = Rectangle.Empty;

            if (e.GetMouseButtons() == MouseButtons.Right)
            {
                // Focus is taken first so that the row menu's commands apply to this report.
                if (!rptModels.Focused)
                    rptModels.Focus();

                ReportHitTestInfo hti = rptModels.HitTest(e.x, e.y);

                if (hti.GetLocation() == XTPReportHitTestInfoCode.Row)
                {
                    // A hit on the row area with no row deselects everything, so the menu then
                    // applies to no rows.
                    if (hti.Row == null)
                        rptModels.ExecSelCmd(ListSelectMethod.DeselectAll);

                    IdeBrowserEventArgs args = new IdeBrowserEventArgs(hti);
                    _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRightClick, args));
                    // The browser may take the right-click itself, and then no menu is shown.
                    if (((HandleableEventArgs)args).Handled) return;

                    _CmdPopup.Clear();

                    // Outside selection mode, tree mode offers Browse only. Otherwise Browse is
                    // offered with formulas, followed by the chart, properties and model data
                    // commands.
                    if (!_Options.HasFlag(SearchOption.SelectionMode))
                    {
                        if (_TreeMode)
                        {
                            _CmdPopup.AddEx(XTPControlType.Button, CmdIds.Browse);
                        }
                        else
                        {
                            if (_Options.HasFlag(SearchOption.WithFormulas))
                                _CmdPopup.AddEx(XTPControlType.Button, CmdIds.Browse);

                            _CmdPopup.AddEx(XTPControlType.Button, CmdIds.Chart, CommandBarControlOption.BeginGroup);
                            _CmdPopup.AddEx(XTPControlType.Button, CmdIds.LineChart);
                            _CmdPopup.AddEx(XTPControlType.Button, CmdIds.Properties);
                            _CmdPopup.AddEx(XTPControlType.Button, CmdIds.ModelData, CommandBarControlOption.BeginGroup);
                        }
                    }
                    else
                    {
                        // Selection mode drops Browse and the chart command but keeps line chart,
                        // properties and model data.
                        _CmdPopup.AddEx(XTPControlType.Button, CmdIds.LineChart);
                        _CmdPopup.AddEx(XTPControlType.Button, CmdIds.Properties);
                        _CmdPopup.AddEx(XTPControlType.Button, CmdIds.ModelData, CommandBarControlOption.BeginGroup);
                    }

                    // The popup is shown only when at least one command was added.
                    if (_CmdPopup.HasControls())
                        _CmdPopup.ShowPopup();
                }
                else if (hti.GetLocation() == XTPReportHitTestInfoCode.Header)
                {
                    switch (Dialogs.ShowSelectColumns(rptModels, ColumnMenuOption.All))
                    {
                        case ColumnMenuOption.ResetColumn:
                            // Resetting columns also resets the sort order, so the search is
                            // re-run to apply it.
                            _IdeBrowser.ResetSortOrder();
                            RefreshSearch();
                            break;

                        case ColumnMenuOption.SortOrder:
                            // The search is re-run only when the sort-order dialog returns OK.
                            if (_IdeBrowser.ShowSelectSortOrder() == System.Windows.Forms.DialogResult.OK)
                                RefreshSearch();
                            break;
                    }
                }
            }
            else
            {
                // Other buttons are passed on with click count and wheel delta set to zero.
                MouseEventArgs args = new MouseEventArgs(e.GetMouseButtons(), 0, e.x, e.y, 0);
                _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserMouseUp, args));
            }
        }

        /// <summary>
        /// A double-click on a result row. It is ignored on group rows and can be taken by the
        /// browser first.
        /// </summary>
        private void rptModels_RowDblClick(object sender, _DReportControlEvents_RowDblClickEvent e)
        {
            if (e.IsGroupRow()) return;

            IdeBrowserEventArgs args = new IdeBrowserEventArgs(rptModels.FocusedColumn, e.row, e.item);
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserDoubleClick, args));
            if (((HandleableEventArgs)args).Handled) return;

            // In selection mode a double-click does nothing further.
            if (_Options.HasFlag(SearchOption.SelectionMode)) 
                return;

            // In tree mode, or with formulas, the rows are added to the selection list and the
            // form stays open.
            if (_TreeMode)
            {
                AddSelected();
                return;
            }

            if (_Options.HasFlag(SearchOption.WithFormulas))
            {
                AddSelected();
                return;
            }

            // Otherwise, with at least one selected row, the choice is returned and the form
            // closes unless the callback cancels.
            if(_IdeBrowser.SelRowsSize > 0)
                GetSelected();
        }

        /// <summary>
        /// Cell value changes are only forwarded to the browser, and this form takes no action of
        /// its own.
        /// </summary>
        private void rptModels_ValueChanged(object sender, _DReportControlEvents_ValueChangedEvent e)
        {
            IdeBrowserEventArgs args = new IdeBrowserEventArgs(e.column, e.row, e.item);
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserValueChanged, args));
        }
        #endregion
    }
}
