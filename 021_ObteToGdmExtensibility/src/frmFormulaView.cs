/*
 * Lets the user edit a formula on a series tab or a vector tab, check it, run it into that tab's
 * chart, and on OK hand the formula, its type and its range to the ToolsManager. _SelKind records
 * which tab is active; it is set when DkPane1 activates a tab, and almost every command, status
 * update and error action switches on it to pick that tab's editor or chart. Load builds the
 * command bar, status bar and docking panes and hosts the controls from InitializeControls in them
 * by window handle, and Shown then puts the incoming formula into one editor. SelectFormula is the
 * only path that sets _DialogResult to OK, and FormClosed copies that value to both the form and
 * the manager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ObteTo.DataLibrary;
using ObteTo.Gdm.Controls;

namespace ObteTo.Gdm.Extensibility
{
    partial class frmFormulaView : Form
    {
        /// <summary>
        /// Starts as Cancel and becomes OK only at the end of SelectFormula, so closing through the
        /// Cancel command or the window frame reports Cancel to the manager.
        /// </summary>
        private DialogResult _DialogResult = DialogResult.Cancel;

        private readonly ToolsManager _MngRef;
        /// <summary>
        /// Acquired from the manager once, in the constructor; SelectFormula checks it for null,
        /// and when it is set it can keep the dialog open.
        /// </summary>
        private readonly Ixbetia.WinACL.DialogActionEventHandler _Callback;
        private readonly Base.BaseType _Type;
        private readonly string _Formula;
        /// <summary>
        /// Of these flags, only NoSearch is read here, by CmdBar1_UpdateEvent, to disable the
        /// search button.
        /// </summary>
        private readonly SelectOption _Options;

        /// <summary>
        /// Starts as Series to match Load, which binds the find box to SeriesEditor1;
        /// DkPane1_Action changes it. Every switch on it has only Series and Vector arms, so any
        /// other value makes those switches do nothing.
        /// </summary>
        private Base.RangeKind _SelKind = Base.RangeKind.Series;
        /// <summary>
        /// Written only by a CheckSyntax call that succeeds, from the type the API returns;
        /// SelectFormula passes it to the manager.
        /// </summary>
        private Base.BaseType _FormulaType;
        /// <summary>
        /// One range per tab. DataChart_RangeChanged replaces it when the user changes the range in
        /// that tab's chart, ExecFormula applies it to the chart before adding the formula, and
        /// SelectFormula hands a Clone of it to the manager.
        /// </summary>
        private Base.RangeUri _SeriesRange = new Base.RangeUri(Base.RangeKind.Series);
        private Base.RangeUri _VectorRange = new Base.RangeUri(Base.RangeKind.Vector);
        /// <summary>
        /// True only while ExecFormula runs. A second ExecFormula call made meanwhile, for example
        /// from a chart's RangeChanged event, returns at once, and CmdBar1_UpdateEvent disables Run
        /// and OK while it is set.
        /// </summary>
        private bool _Running;

        /// <summary>
        /// Popup bar created in Load and passed with the active editor to
        /// QuickFindReplace1.Initialize on every tab switch.
        /// </summary>
        private XtremeCommandBars.CommandBar _CmdPopup;
        private XtremeCommandBars.StatusBar _StatusBar;
        /// <summary>
        /// The status panes get ids 0 to 4 in Load; StatusBar_PaneDblClick reacts to ids 1 and 2
        /// (line and column) and id 3 (insert mode).
        /// </summary>
        private XtremeCommandBars.StatusBarPane _StatusMsg;
        private XtremeCommandBars.StatusBarPane _StatusLine;
        private XtremeCommandBars.StatusBarPane _StatusColumn;
        private XtremeCommandBars.StatusBarPane _StatusInsert;
        private XtremeCommandBars.StatusBarPane _StatusProgress;

        /// <summary>
        /// The editors and charts are built in InitializeControls, not in the designer file, and
        /// are docked by handle in Load.
        /// </summary>
        private CodeEditorExt SeriesEditor1;
        private SeriesDataChart SeriesDataChart1;
        private CodeEditorExt VectorEditor1;
        private VectorDataChart VectorDataChart1;

        #region Constructor, Destructor

        public frmFormulaView(ToolsManager manager, string formula, Base.BaseType type, SelectOption options)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it adds the editors and charts to pnlSeries
            // and pnlVectors, which InitializeComponent creates.
            InitializeControls();
            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _Formula = formula;
            _Type = type;
            _Options = options;
        }

        /// <summary>
        /// Disposes the designer's component container when disposing is true, and always calls the
        /// base class, even if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Выбор формулы
        /// </summary>
        private void SelectFormula()
        {
            // Silent check: on failure the error list shows why and nothing is stored; on success
            // _FormulaType has just been set from the API result.
            if (!CheckSyntax(true)) return;
            switch (_SelKind)
            {
                case Base.RangeKind.Series:
                    // The formula, its type and a Clone of the range all come from the active tab;
                    // any other _SelKind leaves the manager unchanged.
                    _MngRef.SelFormulaType = _FormulaType;
                    _MngRef.SelFormula = SeriesEditor1.Text;
                    _MngRef.SelRange = _SeriesRange.Clone();
                    break;
                case Base.RangeKind.Vector:
                    _MngRef.SelFormulaType = _FormulaType;
                    _MngRef.SelFormula = VectorEditor1.Text;
                    _MngRef.SelRange = _VectorRange.Clone();
                    break;
            }

            // The manager's selection has already been written at this point, so a callback that
            // sets Cancel keeps the dialog open with those values still stored and _DialogResult
            // still Cancel.
            if (_Callback != null)
            {
                var eventArgs = new Ixbetia.WinACL.DialogActionEventArgs(
                    Ixbetia.WinACL.DialogAction.OK, _MngRef.SelFormula, _MngRef.SelRange);
                _Callback(this, eventArgs);
                if (eventArgs.Cancel) return;
            }

            // Set before Close because FormClosed reads _DialogResult and copies it to the form
            // and the manager.
            _DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Выполнение формулы
        /// </summary>
        private void ExecFormula()
        {
            // Stops a nested run; the flag is set only after the syntax check passes, so a failed
            // check never leaves it set.
            if (_Running) return;
            // The formula is run only after both the editor's own syntax check and the API check
            // pass.
            if (!CheckSyntax(true)) return;

            _Running = true;
            try
            {
                switch (_SelKind)
                {
                    case Base.RangeKind.Series:
                        // Clears the chart, then applies the tab's stored range, then adds the
                        // formula, so the formula is evaluated over the range most recently chosen
                        // in the chart.
                        SeriesDataChart1.ClearAll();
                        SeriesDataChart1.SetRange(_SeriesRange);
                        SeriesDataChart1.AddFormula(SeriesEditor1.Text);
                        break;
                    case Base.RangeKind.Vector:
                        VectorDataChart1.ClearAll();
                        VectorDataChart1.SetRange(_VectorRange);
                        VectorDataChart1.AddFormula(VectorEditor1.Text);
                        break;
                }
            }
            catch { }
            // Any exception from the chart calls is swallowed by the empty catch, so this line is
            // always reached and the flag never stays set.
            _Running = false;
        }

        /// <summary>
        /// Проверка синтаксиса формулы
        /// </summary>
        private bool CheckSyntax(bool silent)
        {
            // Works in two stages: the active editor's own syntax errors, then an evaluation by
            // _MngRef.API. It returns true only when the editor reports no errors and the API
            // returns a result without an exception.
            string formula = null;
            var errors = new ErrorListView.ErrorItem[0];

            switch (_SelKind)
            {
                case Base.RangeKind.Series:
                    errors = SeriesEditor1.GetSyntaxErrors().Select(p =>
                        new ErrorListView.ErrorItem(p.Value, p.Key.Y + 1, p.Key.X + 1, ErrorKind.Error)).ToArray();
                    formula = SeriesEditor1.Text;
                    break;
                case Base.RangeKind.Vector:
                    errors = VectorEditor1.GetSyntaxErrors().Select(p =>
                        new ErrorListView.ErrorItem(p.Value, p.Key.Y + 1, p.Key.X + 1, ErrorKind.Error)).ToArray();
                    formula = VectorEditor1.Text;
                    break;
            }
            // Cleared on every check, so the list only shows the outcome of the latest one, and a
            // passing check leaves it empty.
            ClearErrors();
            // Editor syntax errors end the check before the API is called, so no API round trip is
            // made for text the editor already rejects.
            if (errors.Length > 0)
            {
                ErrorListView1.AddRange(errors);
                ShowErrorList();
                return false;
            }

            NormeZa result;
            // The wait cursor is shown only for the API call and removed when the using block
            // disposes it.
            using (new WaitCursor())
            {
                result = _MngRef.API.GetNormeZaForFormula(formula);
            }

            // A null result means the API could not evaluate the formula; the API's own exception
            // is checked further down.
            if (result != null)
            {
                // An evaluation error is added to the error list and the pane is opened, the same
                // way as a syntax error.
                if (result.HasException)
                {
                    ErrorListView1.Add(result.Exception, ErrorKind.Error);
                    ShowErrorList();
                    return false;
                }

                // With silent false, a successful check also shows an information dialog with a
                // resource string.
                if (!silent)
                {
                    Ixbetia.WinACL.TaskDialog.Show("Formula Execution",
                        ResModule.LoadResString(225), Ixbetia.WinACL.TaskDialogIcon.Information);
                }

                _FormulaType = result.BaseType;
                return true;
            }

            // A null result with no API exception returns false without any message or error
            // entry.
            if (_MngRef.API.HasException)
            {
                Ixbetia.WinACL.TaskDialog.Show("Formula Execution", ResModule.LoadResString(224),
                    _MngRef.API.Exception, Ixbetia.WinACL.TaskDialogIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Поиск
        /// </summary>
        private void ShowSearch()
        {
            // Opens the model search dialog; only when it closes with OK are the URIs picked in it
            // inserted into the active tab's editor.
            if (_MngRef.Tools.ShowSearchModels(SearchOption.Simple | SearchOption.LinkAccess,
                    null, false) != DialogResult.OK) return;

            switch (_SelKind)
            {
                case Base.RangeKind.Series:
                    SeriesEditor1.AddUris(_MngRef.Tools.SelUris);
                    break;
                case Base.RangeKind.Vector:
                    VectorEditor1.AddUris(_MngRef.Tools.SelUris);
                    break;
            }
        }

        /// <summary>
        /// Удаление сообщений из списка ошибок
        /// </summary>
        private void ClearErrors()
        {
            ErrorListView1.Clear();
        }

        /// <summary>
        /// Переключить показ Find/Replace
        /// </summary>
        private void ToggleFindReplace()
        {
            // Pane index 3 is the find pane; if it is closed it is shown, otherwise it is hidden.
            if (DkPane1.get_Panes(3).Closed) ShowFindReplace(); else HideFindReplace();
        }

        /// <summary>
        /// Показать Find/Replace
        /// </summary>
        private void ShowFindReplace()
        {
            // Selecting the pane reopens it if Load or HideFindReplace closed it.
            DkPane1.get_Panes(3).Select();

            // Searches the current selection when the active editor has one, otherwise the whole
            // document; any other _SelKind keeps the previous setting.
            QuickFindReplace1.LookIn = _SelKind switch
            {
                Base.RangeKind.Series => SeriesEditor1.HasSelection ? QuickFindReplace.LookInMethod.CurrentSelection : QuickFindReplace.LookInMethod.CurrentDocument,
                Base.RangeKind.Vector => VectorEditor1.HasSelection ? QuickFindReplace.LookInMethod.CurrentSelection : QuickFindReplace.LookInMethod.CurrentDocument,
                _ => QuickFindReplace1.LookIn
            };
            QuickFindReplace1.Select();

            // Removes any status message left by a previous search.
            ClearStatusText();
        }

        /// <summary>
        /// Скрыть Find/Replace
        /// </summary>
        private void HideFindReplace()
        {
            // Focus goes back to the active editor, so typing continues in the formula after the
            // find box closes.
            DkPane1.get_Panes(3).Close();

            switch (_SelKind)
            {
                case Base.RangeKind.Series:
                    SeriesEditor1.Select();
                    break;
                case Base.RangeKind.Vector:
                    VectorEditor1.Select();
                    break;
            }

            ClearStatusText();
        }

        /// <summary>
        /// Переключить показ списка ошибок
        /// </summary>
        private void ToggleErrorList()
        {
            // Pane index 4 is the error list; toggling it works like ToggleFindReplace.
            if (DkPane1.get_Panes(4).Closed) ShowErrorList(); else HideErrorList();
        }

        /// <summary>
        /// Показать списка ошибок
        /// </summary>
        private void ShowErrorList()
        {
            // CheckSyntax calls this on every failure, so errors come into view even when the pane
            // was closed.
            DkPane1.get_Panes(4).Select();
        }

        /// <summary>
        /// Скрыть списка ошибок
        /// </summary>
        private void HideErrorList()
        {
            // As with the find pane, closing the list returns focus to the active editor.
            DkPane1.get_Panes(4).Close();

            switch (_SelKind)
            {
                case Base.RangeKind.Series:
                    SeriesEditor1.Select();
                    break;
                case Base.RangeKind.Vector:
                    VectorEditor1.Select();
                    break;
            }
        }

        /// <summary>
        /// Установить текст в статусную строку
        /// </summary>
        private void SetStatusText(string text)
        {
            _StatusMsg.Text = text;
        }

        /// <summary>
        /// Очистить текст в статусной строке
        /// </summary>
        private void ClearStatusText()
        {
            _StatusMsg.Text = null;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Обработка кнопок
        /// </summary>
        private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            // Dispatches each toolbar or shortcut command by control id. Commands tied to a tab
            // follow _SelKind; clipboard and print commands go to whichever part of the tab has
            // focus, the editor when its inner pane 1 is active and the chart otherwise.
            switch (e.control.Id)
            {
                case CmdIds.Run: // exec formula
                    ExecFormula();
                    break;
                case CmdIds.SearchBar: // search
                    ShowSearch();
                    break;
                // The open grid command is passed to the active tab's chart as command 603 for the
                // chart to handle.
                case CmdIds.SaveAs: // open grid
                    switch (_SelKind)
                    {
                        case Base.RangeKind.Series:
                            SeriesDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(603));
                            break;
                        case Base.RangeKind.Vector:
                            VectorDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(603));
                            break;
                    }
                    break;
                case CmdIds.OK: // select formula
                    SelectFormula();
                    break;
                case CmdIds.Cancel: // close formula viewer
                    // Closes without SelectFormula, so _DialogResult stays Cancel.
                    Close();
                    break;
                case CmdIds.FindNext:
                    QuickFindReplace1.FindNext();
                    break;
                case CmdIds.Undo:
                case CmdIds.Redo:
                case CmdIds.Cut:
                case CmdIds.Copy:
                case CmdIds.Paste:
                case CmdIds.Delete:
                    // When the find box holds focus, clipboard and undo commands are given to
                    // GdmGlobals.ProcessEditCmd and not to the editor behind it.
                    if (QuickFindReplace1.ContainsFocus)
                    {
                        GdmGlobals.ProcessEditCmd(e.control.Id);
                    }
                    else
                    {
                        switch (_SelKind)
                        {
                            case Base.RangeKind.Series:
                                // DkPane2 holds the series tab's editor (pane 1) and chart (pane
                                // 2); if no inner pane is active yet, the command goes to the
                                // chart.
                                if (DkPane2.ActivePane != null && DkPane2.ActivePane.Id == 1)
                                {
                                    SeriesEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                                }
                                else
                                {
                                    SeriesDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                                }
                                break;
                            case Base.RangeKind.Vector:
                                if (DkPane3.ActivePane != null && DkPane3.ActivePane.Id == 1)
                                {
                                    VectorEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                                }
                                else
                                {
                                    VectorDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                                }

                                break;
                        }
                    }
                    break;
                // Preview and print go to the editor or the chart, with no find-box test, so they
                // act on the tab even when the find box has focus.
                case CmdIds.Preview:
                case CmdIds.Print:
                    switch (_SelKind)
                    {
                        case Base.RangeKind.Series:
                            if (DkPane2.ActivePane != null && DkPane2.ActivePane.Id == 1)
                            {
                                SeriesEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                            }
                            else
                            {
                                SeriesDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                            }
                            break;
                        case Base.RangeKind.Vector:
                            if (DkPane3.ActivePane != null && DkPane3.ActivePane.Id == 1)
                            {
                                VectorEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                            }
                            else
                            {
                                VectorDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                            }
                            break;
                    }
                    break;
                // Text commands always go to the active tab's editor; CmdBar1_UpdateEvent disables
                // them while the tab's chart pane is active.
                case CmdIds.Comment:
                case CmdIds.Uncomment:
                case CmdIds.GoToLine:
                case CmdIds.ListMembers:
                case CmdIds.Indent:
                case CmdIds.Unindent:
                case CmdIds.SentenceCase:
                case CmdIds.LowerCase:
                case CmdIds.UpperCase:
                case CmdIds.ToggleCase:
                case CmdIds.WordCase:
                case CmdIds.Tabify:
                case CmdIds.Untabify:
                    switch (_SelKind)
                    {
                        case Base.RangeKind.Series:
                            SeriesEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                            break;
                        case Base.RangeKind.Vector:
                            VectorEditor1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                            break;
                    }
                    break;
                case CmdIds.QuickFind: // find & replace
                    ToggleFindReplace();
                    break;
                case CmdIds.ErrorList: // error list
                    ToggleErrorList();
                    break;
                // Every other command id goes to the active tab's chart.
                default:
                    switch (_SelKind)
                    {
                        case Base.RangeKind.Series:
                            SeriesDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                            break;
                        case Base.RangeKind.Vector:
                            VectorDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Обработка кнопок
        /// </summary>
        private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
        {
            // Works out each command's enabled state with the same routing as CmdBar1_Execute,
            // either setting it here or letting the editor or chart that would run the command
            // decide.
            switch (e.control.Id)
            {
                case CmdIds.Run: // exec formula
                case CmdIds.OK: // select formula
                    // Run and OK are enabled only while no run is in progress and the active
                    // editor has text; for any other _SelKind they are disabled.
                    e.control.Enabled = _SelKind switch
                    {
                        Base.RangeKind.Series => !_Running && SeriesEditor1.HasText,
                        Base.RangeKind.Vector => !_Running && VectorEditor1.HasText,
                        _ => false
                    };
                    break;
                case CmdIds.SearchBar: // search
                    // Disabled when the caller passed SelectOption.NoSearch.
                    e.control.Enabled = !_Options.HasFlag(SelectOption.NoSearch);
                    break;
                case CmdIds.SaveAs: // open grid
                    // Enabled only when the active chart has more than one column, so a chart with
                    // ColumnCount 1 cannot be opened as a grid.
                    e.control.Enabled = _SelKind switch
                    {
                        Base.RangeKind.Series => SeriesDataChart1.ColumnCount > 1,
                        Base.RangeKind.Vector => VectorDataChart1.ColumnCount > 1,
                        _ => false
                    };
                    break;
                case CmdIds.Undo:
                case CmdIds.Redo:
                case CmdIds.Cut:
                case CmdIds.Copy:
                case CmdIds.Paste:
                case CmdIds.Delete:
                    // With the find box focused these commands are always enabled and left to
                    // ProcessEditCmd.
                    if (QuickFindReplace1.ContainsFocus)
                    {
                        e.control.Enabled = true;
                    }
                    else
                    {
                        switch (_SelKind)
                        {
                            case Base.RangeKind.Series:

                                if (DkPane2.ActivePane != null && DkPane2.ActivePane.Id == 1)
                                {
                                    SeriesEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                                }
                                else
                                {
                                    SeriesDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                                }
                                break;
                            case Base.RangeKind.Vector:
                                if (DkPane3.ActivePane != null && DkPane3.ActivePane.Id == 1)
                                {
                                    VectorEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                                }
                                else
                                {
                                    VectorDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                                }
                                break;
                        }
                    }
                    break;
                case CmdIds.Preview:
                case CmdIds.Print:
                    switch (_SelKind)
                    {
                        case Base.RangeKind.Series:
                            if (DkPane2.ActivePane != null && DkPane2.ActivePane.Id == 1)
                            {
                                SeriesEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                            }
                            else
                            {
                                SeriesDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                            }
                            break;
                        case Base.RangeKind.Vector:
                            if (DkPane3.ActivePane != null && DkPane3.ActivePane.Id == 1)
                            {
                                VectorEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                            }
                            else
                            {
                                VectorDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                            }
                            break;
                    }
                    break;
                case CmdIds.Comment:
                case CmdIds.Uncomment:
                case CmdIds.GoToLine:
                case CmdIds.ListMembers:
                case CmdIds.Indent:
                case CmdIds.Unindent:
                case CmdIds.SentenceCase:
                case CmdIds.LowerCase:
                case CmdIds.UpperCase:
                case CmdIds.ToggleCase:
                case CmdIds.WordCase:
                case CmdIds.Tabify:
                case CmdIds.Untabify:
                    // Text commands are left to the editor when its pane is active and disabled
                    // when the chart pane is, which keeps CmdBar1_Execute from sending them while
                    // the chart has focus.
                    switch (_SelKind)
                    {
                        case Base.RangeKind.Series:
                            if (DkPane2.ActivePane != null && DkPane2.ActivePane.Id == 1)
                            {
                                SeriesEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                            }
                            else
                            {
                                e.control.Enabled = false;
                            }
                            break;
                        case Base.RangeKind.Vector:
                            if (DkPane3.ActivePane != null && DkPane3.ActivePane.Id == 1)
                            {
                                VectorEditor1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                            }
                            else
                            {
                                e.control.Enabled = false;
                            }
                            break;
                    }
                    break;
                // Every other id takes its state from the active tab's chart, the same target
                // CmdBar1_Execute uses.
                default:
                    switch (_SelKind)
                    {
                        case Base.RangeKind.Series:
                            SeriesDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                            break;
                        case Base.RangeKind.Vector:
                            VectorDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Обработка события изменения диапазона в графике
        /// </summary>
        private void DataChart_RangeChanged(object sender, EventArgs e)
        {
            // Both charts share this handler, so the sender tells which tab's range to rebuild
            // from the chart's SelRange, keeping that tab's range kind.
            if (sender.Equals(SeriesDataChart1))
            {
                _SeriesRange = new Base.RangeUri(SeriesDataChart1.SelRange, Base.RangeKind.Series);
            }
            else if (sender.Equals(VectorDataChart1))
            {
                _VectorRange = new Base.RangeUri(VectorDataChart1.SelRange, Base.RangeKind.Vector);
            }

            // ExecFormula runs the formula of the active tab, chosen by _SelKind, not by which
            // chart raised the event.
            ExecFormula();
        }

        /// <summary>
        /// Изменение кода
        /// </summary>
        private void CodeEditor_CodeChanged(object sender, EventArgs e)
        {
            // сбросим сообщение в статусной строке
            _StatusMsg.Text = null;
        }

        /// <summary>
        /// Изменение выделения
        /// </summary>
        private void CodeEditor_SelectionChanged(object sender, EventArgs e)
        {
            // Reads the caret position from the active tab's editor whatever the sender;
            // DkPane1_Action calls it with null arguments, which works because neither argument is
            // read.
            switch (_SelKind)
            {
                case Base.RangeKind.Series:
                    _StatusLine.Text = "Ln " + SeriesEditor1.CurrentLine.ToString();
                    _StatusColumn.Text = "Col " + SeriesEditor1.CurrentColumn.ToString();
                    break;
                case Base.RangeKind.Vector:
                    _StatusLine.Text = "Ln " + VectorEditor1.CurrentLine.ToString();
                    _StatusColumn.Text = "Col " + VectorEditor1.CurrentColumn.ToString();
                    break;
            }
        }

        /// <summary>
        /// Изменение режима ввода
        /// </summary>
        private void CodeEditor_OverwriteModeChanged(object sender, EventArgs e)
        {
            // Only CodeEditorExt instances subscribe to this handler, so the cast holds; the
            // status pane shows OVR or INS for the editor that changed.
            _StatusInsert.Text = ((CodeEditorExt)sender).OverwriteMode ? "OVR" : "INS";

            // Copies the active editor's mode to the other editor, so both tabs share one insert
            // or overwrite mode.
            switch (_SelKind)
            {
                case Base.RangeKind.Series:
                    VectorEditor1.OverwriteMode = SeriesEditor1.OverwriteMode;
                    break;
                case Base.RangeKind.Vector:
                    SeriesEditor1.OverwriteMode = VectorEditor1.OverwriteMode;
                    break;
            }
        }

        /// <summary>
        /// Двойной клик по панели статусной строки
        /// </summary>
        private void StatusBar_PaneDblClick(XtremeCommandBars.StatusBarPane pane)
        {
            // Double-clicking the line or column pane sends command 1529 to the active editor;
            // double-clicking the insert pane sends an Insert keystroke to the focused control.
            if (pane.Id == 1 || pane.Id == 2)
            {
                switch (_SelKind)
                {
                    case Base.RangeKind.Series:
                        SeriesEditor1.ExecCommand(new IdeCmdExecuteEventArgs(1529));
                        break;
                    case Base.RangeKind.Vector:
                        VectorEditor1.ExecCommand(new IdeCmdExecuteEventArgs(1529));
                        break;
                }
            }
            else if (pane.Id == 3)
            {
                SendKeys.Send("{INS}");
            }

        }

        /// <summary>
        /// Изменение активного окна
        /// </summary>
        private void DkPane1_Action(object sender, AxXtremeDockingPane._DDockingPaneEvents_ActionEvent e)
        {
            // Only activation events matter; the docking control's other actions are ignored.
            if (e.action != XtremeDockingPane.DockingPaneAction.PaneActionActivated) return;

            // Activating a tab switches _SelKind and rebinds the find box to that tab's editor
            // with the shared popup bar; activating any other pane leaves both unchanged.
            switch (e.pane.Id)
            {
                case CmdIds.SeriesPane: // series
                    _SelKind = Base.RangeKind.Series;
                    QuickFindReplace1.Initialize(SeriesEditor1, _CmdPopup);
                    break;
                case CmdIds.VectorsPane: // vector
                    _SelKind = Base.RangeKind.Vector;
                    QuickFindReplace1.Initialize(VectorEditor1, _CmdPopup);
                    break;
            }
            // обновим статусную строку
            CodeEditor_SelectionChanged(null, null);
        }

        /// <summary>
        /// Двойной клик по элементу списка ошибок
        /// </summary>
        private void ErrorListView1_ItemDoubleClick(object sender, ErrorListEventArgs e)
        {
            // The editor is chosen by the current tab, not by the tab that produced the error, and
            // the caret moves to the item's line and column.
            switch (_SelKind)
            {
                case Base.RangeKind.Series:
                    SeriesEditor1.SetCaretOffset(e.Line, e.Column);
                    SeriesEditor1.Select();
                    break;
                case Base.RangeKind.Vector:
                    VectorEditor1.SetCaretOffset(e.Line, e.Column);
                    VectorEditor1.Select();
                    break;
            }
        }

        /// <summary>
        /// Изменение текста статусной строки
        /// </summary>
        private void QuickFindReplace1_StatusChanged(object sender, StatusEventArgs e)
        {
            // Find and replace messages are shown in the message pane, and ClearStatusText or a
            // code change clears them.
            SetStatusText(e.Text);
        }

        private void frmFormulaView_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens help at the topic key for formulas.
            HelpManager.ShowHelp("idh_formulas");
        }

        /// <summary>
        /// Форма показана
        /// </summary>
        private void frmFormulaView_Shown(object sender, EventArgs e)
        {
            // Recalculates both chart layouts and processes pending window messages before the
            // formula is loaded into an editor.
            SeriesDataChart1.RecalcLayout(); VectorDataChart1.RecalcLayout();

            System.Windows.Forms.Application.DoEvents();

            // String and Collection formulas open on the vector tab and every other type on the
            // series tab; Changed is reset so the loaded text does not count as an edit, and panes
            // 2 and 1 are the vector and series tabs in creation order.
            switch (_Type)
            {
                case Base.BaseType.String:
                case Base.BaseType.Collection:
                    VectorEditor1.Text = _Formula;
                    VectorEditor1.Changed = false;
                    DkPane1.get_Panes(2).Select();
                    VectorEditor1.Focus();
                    break;
                default:
                    SeriesEditor1.Text = _Formula;
                    SeriesEditor1.Changed = false;
                    DkPane1.get_Panes(1).Select();
                    SeriesEditor1.Focus();
                    break;
            }
        }

        /// <summary>
        /// Builds the command bar (the commands CmdBar1_Execute handles) and the status panes, the
        /// series and vector tabs (panes 453 and 454, each split into its editor, pane 1, and its
        /// chart, pane 2) and the find and error panes (panes 3 and 4 in creation order), then
        /// binds editors and charts to the app.
        /// </summary>
        private void frmFormulaView_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            // Restores the saved window state, using the values 55 and 65, before the theme is
            // applied.
            Settings.SettingsManager.RestoreState(this, 55, 65);
            Settings.SettingsManager.ApplyTheme(this);

            // A title set on the manager replaces the designer's caption only when it is not
            // empty.
            if (!string.IsNullOrEmpty(_MngRef.Title))
                Text = _MngRef.Title;

            CmdBar1.Icons = Resources.ResourceManager.MenuIcons;
            // Actions are enabled before the AddAction calls, which register each command's id,
            // caption and menu text.
            CmdBar1.EnableActions();

            CmdBar1.AddAction(1512, "Execute", string.Empty, ResModule.LoadResMenuString(1512));
            CmdBar1.AddAction(834, "Search", string.Empty, ResModule.LoadResMenuString(834));
            CmdBar1.AddAction(504, "Open Grid", string.Empty, ResModule.LoadResMenuString(504));
            CmdBar1.AddAction(IdeCmd.Undo, "Undo", string.Empty, ResModule.LoadResMenuString(IdeCmd.Undo));
            CmdBar1.AddAction(IdeCmd.Redo, "Redo", string.Empty, ResModule.LoadResMenuString(IdeCmd.Redo));
            CmdBar1.AddAction(IdeCmd.Cut, "Cut", string.Empty, ResModule.LoadResMenuString(IdeCmd.Cut));
            CmdBar1.AddAction(IdeCmd.Copy, "Copy", string.Empty, ResModule.LoadResMenuString(IdeCmd.Copy));
            CmdBar1.AddAction(IdeCmd.Paste, "Paste", string.Empty, ResModule.LoadResMenuString(IdeCmd.Paste));
            CmdBar1.AddAction(IdeCmd.Delete, "Delete", string.Empty, ResModule.LoadResMenuString(IdeCmd.Delete));
            CmdBar1.AddAction(IdeCmd.Comment, "Comment", string.Empty, ResModule.LoadResMenuString(IdeCmd.Comment));
            CmdBar1.AddAction(IdeCmd.Uncomment, "Uncomment", string.Empty, ResModule.LoadResMenuString(IdeCmd.Uncomment));
            CmdBar1.AddAction(IdeCmd.GoToLine, "Go To Line", string.Empty, ResModule.LoadResMenuString(IdeCmd.GoToLine));
            CmdBar1.AddAction(1532, "Find and Replace", string.Empty, ResModule.LoadResMenuString(1532));
            CmdBar1.AddAction(777, "Find Next", string.Empty, ResModule.LoadResMenuString(777));
            CmdBar1.AddAction(836, "Error List", string.Empty, ResModule.LoadResMenuString(836));
            CmdBar1.AddAction(1731, "OK", string.Empty, ResModule.LoadResMenuString(1731));
            CmdBar1.AddAction(1732, "Cancel", string.Empty, ResModule.LoadResMenuString(1732));

            // Builds the toolbar from the registered ids; BeginGroup starts a new group at Cut,
            // Comment, search, find and OK.
            var cmdBar = CmdBar1.Add("Standard", CommandBarOption.None);
            cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Undo);
            cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Redo);
            cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Cut, CommandBarControlOption.BeginGroup);
            cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Copy);
            cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Paste);
            cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Comment, CommandBarControlOption.BeginGroup);
            cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Uncomment);
            cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.SearchBar, CommandBarControlOption.BeginGroup);
            cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Run);
            cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.SaveAs);
            cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.QuickFind, CommandBarControlOption.BeginGroup);
            cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.ErrorList);
            cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.OK, CommandBarControlOption.BeginGroup | CommandBarControlOption.DefaultItem);
            cmdBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Cancel, CommandBarControlOption.DefaultItem);

            // F3 maps to action 777 (Find Next), F5 to 1512 (Execute), Ctrl+F to 1532 (Find and
            // Replace) and Ctrl+G to Go To Line.
            CmdBar1.AddShortcut(Keys.Control, Keys.F, 1532);
            CmdBar1.AddShortcut(Keys.F3, 777);
            CmdBar1.AddShortcut(Keys.F5, 1512);
            CmdBar1.AddShortcut(Keys.Control, Keys.G, IdeCmd.GoToLine);

            _StatusBar = CmdBar1.StatusBar;
            // Pane 0 is auto-fill and takes the width the fixed panes leave: line and column 65
            // each, insert mode 30, progress 120.
            _StatusMsg = _StatusBar.AddPane(0, StatusPaneOption.AutoFill);
            _StatusLine = _StatusBar.AddPane(1, 65, StatusPaneOption.None);
            _StatusColumn = _StatusBar.AddPane(2, 65, StatusPaneOption.NoBorders);
            // Starts as INS, matching OverwriteMode false in InitializeControls.
            _StatusInsert = _StatusBar.AddPane(3, "INS", 30, StatusPaneOption.None);
            _StatusProgress = _StatusBar.AddPane(4, 120, StatusPaneOption.None);
            _StatusBar.Visible = true;

            // Popup bar shared by the find box; DkPane1_Action passes it again on each tab switch.
            _CmdPopup = CmdBar1.Add("Shortcut", XtremeCommandBars.XTPBarPosition.xtpBarPopup, CommandBarOption.None);

            // Series and vectors are two tabs of one pane; the find box and the error list dock
            // below them and stay closed until their commands select them.
            var paneSeries = DkPane1.CreatePane(453, "Series", 400, 480, XtremeDockingPane.DockingDirection.DockLeftOf);
            // Each pane is given the window handle of the control it hosts, so the panel, find box
            // and error list show inside the docking layout.
            paneSeries.Handle = pnlSeries.Handle.ToInt32();
            var paneVectors = DkPane1.CreatePane(454, "Vectors", 400, 480, XtremeDockingPane.DockingDirection.DockLeftOf);
            paneVectors.Handle = pnlVectors.Handle.ToInt32();
            DkPane1.AttachPane(454, 453);
            var paneFind = DkPane1.CreatePane(1532, "Find and Replace", 200, 120, XtremeDockingPane.DockingDirection.DockBottomOf);
            paneFind.Handle = QuickFindReplace1.Handle.ToInt32();
            var paneErrors = DkPane1.CreatePane(836, "Error List", 200, 120, XtremeDockingPane.DockingDirection.DockBottomOf, 1532);
            paneErrors.Handle = ErrorListView1.Handle.ToInt32();
            DkPane1.ClosePane(1532);
            DkPane1.ClosePane(836);

            // In each tab the editor is pane 1, which the command handlers test for, and the
            // chart pane 2 below it.
            DkPane2.CreatePane(1, "Formula", 376, 180, XtremeDockingPane.DockingDirection.DockTopOf).Handle = SeriesEditor1.Handle.ToInt32();
            DkPane2.CreatePane(2, "Chart", 376, 240, XtremeDockingPane.DockingDirection.DockBottomOf, 1).Handle = SeriesDataChart1.Handle.ToInt32();
            DkPane3.CreatePane(1, "Formula", 376, 180, XtremeDockingPane.DockingDirection.DockTopOf).Handle = VectorEditor1.Handle.ToInt32();
            DkPane3.CreatePane(2, "Chart", 376, 240, XtremeDockingPane.DockingDirection.DockBottomOf, 1).Handle = VectorDataChart1.Handle.ToInt32();

            // The static event is removed again in FormClosing.
            Settings.SettingsManager.OnChange += new Settings.OnSettingPageEventHandler(SettingsManager_OnChange);

            // The editors and charts are bound to the IDE application after they are docked; the
            // find box starts on SeriesEditor1, matching the initial _SelKind.
            SeriesEditor1.Initialize(_MngRef.IdeApp);
            VectorEditor1.Initialize(_MngRef.IdeApp);
            SeriesDataChart1.Initialize(_MngRef.IdeApp);
            VectorDataChart1.Initialize(_MngRef.IdeApp);
            QuickFindReplace1.Initialize(SeriesEditor1, _CmdPopup);

            ResumeLayout();
        }

        private void frmFormulaView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form is hidden first, then its settings subscription is dropped and its state
            // saved for the next RestoreState in Load.
            Hide();

            // Removing a newly created delegate works because delegates compare by target and
            // method; without this the static event would keep a reference to the closed form and
            // call ApplyTheme on it.
            Settings.SettingsManager.OnChange -= new Settings.OnSettingPageEventHandler(SettingsManager_OnChange);
            Settings.SettingsManager.SaveState(this);
        }

        private void SettingsManager_OnChange(object sender, Settings.SettingEventArgs e)
        {
            SuspendLayout();
            // Only a visual theme change does anything, and it reapplies the theme to the form;
            // other keys only suspend and resume layout.
            switch (e.Key)
            {
                case "Settings.VisualThemes":
                    Settings.SettingsManager.ApplyTheme(this);
                    break;
            }
            ResumeLayout();
        }

        /// <summary>
        /// Закрытие формы
        /// </summary>
        private void frmFormulaView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The same result goes to the form and the manager, OK only after SelectFormula and
            // Cancel otherwise; the owner, if there is one, is then activated.
            DialogResult = _MngRef.DialogResult = _DialogResult;
            Owner?.Activate();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Creates both editor and chart pairs in code and adds them to the designer's panels.
        /// Locations and sizes here are initial values; Load docks each control into a pane by its
        /// handle.
        /// </summary>
        private void InitializeControls()
        {
            SuspendLayout();
            #region editors and charts
            SeriesEditor1 = new CodeEditorExt
            {
                Name = @"SeriesEditor1",
                Location = new Point(3, 33),
                Size = new Size(376, 180),
                BackColor = SystemColors.Window,
                Changed = false,
                OverwriteMode = false,
                TabIndex = 1
            };
            SeriesDataChart1 = new SeriesDataChart
            {
                Name = @"SeriesDataChart1",
                Location = new Point(50, 233),
                Size = new Size(388, 189),
                TabIndex = 2
            };

            pnlSeries.Controls.Add(SeriesEditor1);
            pnlSeries.Controls.Add(SeriesDataChart1);

            // Both tabs share the same four handlers; DataChart_RangeChanged tells the charts
            // apart by sender, and the editor handlers act on the active tab's editor, except that
            // CodeEditor_OverwriteModeChanged shows the mode of the editor that raised it.
            SeriesDataChart1.RangeChanged += DataChart_RangeChanged;
            SeriesEditor1.OverwriteModeChanged += CodeEditor_OverwriteModeChanged;
            SeriesEditor1.SelectionChanged += CodeEditor_SelectionChanged;
            SeriesEditor1.TextChanged += CodeEditor_CodeChanged;

            VectorEditor1 = new CodeEditorExt
            {
                Name = @"VectorEditor1",
                Location = new Point(3, 33),
                Size = new Size(376, 180),
                BackColor = SystemColors.Window,
                Changed = false,
                OverwriteMode = false,
                TabIndex = 1,
            };

            VectorDataChart1 = new VectorDataChart
            {
                Name = @"VectorDataChart1",
                Location = new Point(50, 233),
                Size = new Size(388, 189),
                TabIndex = 2,
            };

            pnlVectors.Controls.Add(VectorEditor1);
            pnlVectors.Controls.Add(VectorDataChart1);

            // The vector pair is wired the same way as the series pair, so changes in either chart
            // or editor reach the same handlers.
            VectorDataChart1.RangeChanged += DataChart_RangeChanged;
            VectorEditor1.OverwriteModeChanged += CodeEditor_OverwriteModeChanged;
            VectorEditor1.SelectionChanged += CodeEditor_SelectionChanged;
            VectorEditor1.TextChanged += CodeEditor_CodeChanged;
            #endregion

            ResumeLayout();
        }

        #endregion
    }
}
