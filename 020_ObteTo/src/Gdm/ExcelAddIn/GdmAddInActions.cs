/*
 * Carries out named ribbon and menu commands against Excel ranges and workbooks. ExecAction maps a
 * command name to a handler. Commands that read or refresh a region go through ProcessRange.
 * ProcessRange either classifies one selected region, or scans a range for URI text and known
 * worksheet functions, collects each region in _RangeInfos and dispatches each through Execute by
 * region type. UpdateData drives a refresh over the selection's areas or a set of sheets, calling
 * ProcessRange per area or sheet and combining their results. A static busy flag keeps the two
 * refresh commands from overlapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.UI;
using Microsoft.Office.Interop.Excel;
using Ixbetia.WinACL;
using Action=System.Action;
using Application=Microsoft.Office.Interop.Excel.Application;
using DialogResult=System.Windows.Forms.DialogResult;
using Exception=System.Exception;
using Range=Microsoft.Office.Interop.Excel.Range;
using Workbook=Microsoft.Office.Interop.Excel.Workbook;
using Worksheet=Microsoft.Office.Interop.Excel.Worksheet;
using ObroVik.MSO;

namespace ObteTo.Gdm.ExcelAddIn
{
    /// <summary>
    /// Holds state that ExecAction sets and that ProcessRange and Execute read later within the
    /// same command, so those calls have to run on the instance that received the command.
    /// </summary>
    internal class GdmAddInActions
    {
        #region Private Members

        /// <summary>
        /// Target identifier handed to MyApp.Plugins.SendIdeMessage whenever a region or refresh is
        /// routed to the risk handling instead of being processed here.
        /// </summary>
        private const string RiskResultsClsId = "C1D6BDD4-6E62-40A9-9EDC-F7BB562A4596";

        /// <summary>
        /// Chooses how ExpandArray treats array-formula regions. ExecAction sets it true for
        /// "Array" and false for "Functions", and every other command leaves the last value in
        /// place. A later refresh therefore reuses whatever the last of those two commands chose.
        /// </summary>
        private bool _IsArray;
        /// <summary>
        /// Static, so a refresh running in any instance blocks "Refresh" and "Refresh Block" in
        /// every instance. The catch blocks of ExecAction and ProcessRange clear it, so a failed
        /// refresh does not leave refreshing blocked.
        /// </summary>
        private static bool _IsBusy;

        /// <summary>
        /// Regions found by the last refresh scan, keyed by the cell or range where each was found.
        /// ExecAction and UpdateData set it to null. Only the RefreshData branch of ProcessRange
        /// creates a new dictionary, so it is null after any other command.
        /// </summary>
        private Dictionary<Range, ExcelHandler.RegionInfo> _RangeInfos;

        #endregion

        #region Public Members

        /// <summary>
        /// Returns the field itself, so callers see entries added later and the reset to null at
        /// the next command.
        /// </summary>
        internal Dictionary<Range, ExcelHandler.RegionInfo> RangeInfos { get { return _RangeInfos; } }

        #endregion

        #region Methods

        /// <summary>
        /// Runs one named command. When range is null the application's current region is used. wb
        /// is only read by "AutoRefresh", and control is only forwarded in the risk messages. A
        /// null or unknown action does nothing. COM and other exceptions are shown in a warning
        /// dialog and logged, never rethrown.
        /// </summary>
        internal void ExecAction(string action, Workbook wb = null, Range range = null, IRibbonControl control = null)
        {
            _RangeInfos = null;
            // The scope wraps every branch, so it is disposed also on the early returns of "Array"
            // and "Refresh".
            using (new DefaultCulture())
            {
                var app = MyApp.ExcelApp;
                try
                {
                    // Range can still be null after this, which most branches check before
                    // touching it.
                    if (range == null)
                        range = MyApp.ExcelApp.GetCurrentRegion();

                    if (action != null)
                        switch (action)
                        {
                            // "Data" and "Select Data" share this branch. An empty cell starts a
                            // new data selection there. A filled range is read as an existing data
                            // region with the action name passed on, so Execute takes its creation
                            // path instead of refreshing.
                            case "Data":
                            case "Select Data":
                                if (range != null)
                                {
                                    // Areas is 1-based, so only the first block of a multi-block
                                    // selection is used.
                                    if (range.Areas.Count > 1)
                                        range = range.Areas[1];
                                    // Value2 is null only for a single empty cell; a multi-cell
                                    // range yields an array even when blank. A multi-cell
                                    // selection therefore always goes to ProcessRange.
                                    if (range.Value2 == null)
                                    {
                                        // On row 1 with headers shown, the target moves one row
                                        // down so the header row stays free; for example A1
                                        // becomes A2.
                                        if (range.Row == 1 && OfficeSettings.ShowHeader)
                                            range = range.Offset[1, 0];
                                        DataHandler.SelectData(range);
                                    }
                                    else
                                        ProcessRange(range, RegionMode.ReadData, false, action);
                                }
                                break;
                            // Same pattern as the data branch. An empty single cell creates a new
                            // property block. Anything else is read as a property region with the
                            // action name, which makes Execute call CreatePropertiesForUris
                            // instead of refreshing sheets.
                            case "Select Properties":
                                if (range != null)
                                {
                                    if (range.Areas.Count > 1)
                                        range = range.Areas[1];
                                    if (range.Value2 == null)
                                        PropertyHandler.CreateProperties(range);
                                    else
                                        ProcessRange(range, RegionMode.ReadProperties, false, action);
                                }
                                break;
                            case "Save":
                                if (range != null)
                                {
                                    var info = new ExcelHandler.RegionInfo(range);
                                    // The Cells.Count test means a single selected cell never
                                    // takes the risk path, even when it sits inside such a region.
                                    if (range.Cells.Count > 1 && range.CurrentRegion.Find("RiskPosition://", Missing.Value, Missing.Value,
                                                                      Missing.Value, Missing.Value,
                                                                      XlSearchDirection.xlNext, Missing.Value,
                                                                      Missing.Value, Missing.Value) != null)
                                    {
                                        info.RegionType = RegionType.RiskSimulator;
                                    }
                                    else
                                    {
                                        if (range.Areas.Count > 1)
                                            range = range.Areas[1];

                                        // This replaces the info built from the raw range above.
                                        // Because range is passed by ref, the savers below receive
                                        // whatever range GetRegionInfo left in it.
                                        info = ExcelHandler.GetRegionInfo(ref range, RegionMode.None);
                                    }
                                    if (info.RegionType == RegionType.Properties)
                                        PropertyHandler.SaveProperties(range);
                                    else if (info.RegionType == RegionType.RiskSimulator )
                                    {
                                        MyApp.Plugins.SendIdeMessage(RiskResultsClsId, new OfficeCmdActionEventArgs(control));

                                    }
                                    else if (info.RegionType == RegionType.ProfileVertical)
                                        DataHandler.ProcessVerticalDataForSaving(range, info.Options);
                                    else if (info.RegionType == RegionType.ProfileHorizontal)
                                        DataHandler.ProcessHorizontalDataForSaving(range, info.Options);
                                }
                                break;
                            // Acts only when connected. The API object is cast to ServiceActions
                            // to reach the policy check, and a denied check shows an access-denied
                            // dialog instead of the form.
                            case "Create Model":
                                if (MyApp.Connected)
                                {
                                    if (((ServiceActions)MyApp.API).PolicyControl.CanCreateModels())
                                    {
                                        if (range != null) MyApp.Manager.ShowCreateModel(range);
                                    }
                                    else
                                        ErrorDialog.Show(GenericError.AccessDenied, TaskDialogIcon.None);

                                }
                                break;
                            // "Array" acts only on a range holding an array formula and returns
                            // silently otherwise; "Functions" accepts any range. Both set _IsArray
                            // for the ExpandArray call reached through ProcessRange. Neither
                            // passes its name, so the region is read with the default "Refresh"
                            // action.
                            case "Functions":
                            case "Array":
                                if (range != null)
                                {
                                    if (action.Equals("Array"))
                                    {
                                        if ((bool)range.HasArray && range.HasFormula)
                                            _IsArray = true;
                                        else
                                            return;
                                    }
                                    else
                                        _IsArray = false;
                                    ProcessRange(range, RegionMode.ReadFunctions, false);
                                }
                                break;
                            // Makes two passes over every worksheet's cell comments. The first
                            // only checks whether any comment contains the auto-refresh marker
                            // text (trimmed, compared case-insensitively through ToUpper) and
                            // stops at the first hit. If one exists, the add-in connects. The
                            // second pass then refreshes the cell of every matching comment in
                            // AutoRefresh mode.
                            case "AutoRefresh":
                                // Missing.Value fills the three optional arguments of
                                // Comment.Text, so the call only reads the text.
                                object Optional = Missing.Value;
                                var isAutoRefresh = false;
                                foreach (var sheet in wb.Worksheets)
                                {
                                    // Comments is 1-based, hence 1 to Count inclusive.
                                    for (var i = 1; i <= ((Worksheet)sheet).Comments.Count; i++)
                                    {
                                        if (!((Worksheet)sheet).Comments[i].Text(Optional, Optional, Optional).Trim()
                                                .ToUpper().Contains("GDM_AUTOREFRESH")) continue;
                                        isAutoRefresh = true;
                                        // Ends the comment loop; the check below then ends the
                                        // sheet loop, so scanning stops at the first marked
                                        // comment.
                                        break;
                                    }
                                    if (isAutoRefresh)
                                        break;
                                }

                                // Connects only when a marker exists. The second pass runs only if
                                // the add-in is connected afterwards, so a workbook without
                                // markers is left untouched.
                                if (!MyApp.Connected && isAutoRefresh)
                                {
                                    MyApp.Connect();
                                }

                                if (MyApp.Connected && isAutoRefresh)
                                {
                                    foreach (var sheet in wb.Worksheets)
                                    {
                                        for (var i = 1; i <= ((Worksheet)sheet).Comments.Count; i++)
                                        {
                                            if (!((Worksheet)sheet).Comments[i].Text(Optional, Optional, Optional).Trim().ToUpper().
                                                    Contains("GDM_AUTOREFRESH")) continue;
                                            // A comment's Parent is the cell it is attached to,
                                            // and that cell becomes the range handed to
                                            // ProcessRange.
                                            range = ((Worksheet)sheet).Comments[i].Parent as Range;
                                            ProcessRange(range, RegionMode.AutoRefresh, false);
                                        }
                                    }
                                }

                                break;
                            // Passes RefreshData with selection false, so ProcessRange scans the
                            // whole range for URI cells and function formulas instead of treating
                            // it as one region.
                            case "AutoRefresh Sheets":
                                ProcessRange(range, RegionMode.RefreshData, false);
                                break;
                            // Converts the region whose first cell holds a model or alias URI. For
                            // any other value cl stays empty, and nothing is loaded even though
                            // the region is still classified.
                            case "Convert":

                                if (range != null)
                                {
                                    var cl = string.Empty;

                                    if (range.Areas.Count > 1)
                                        range = range.Areas[1];
                                    // Resize[1, 1] keeps only the top-left cell, e.g. B2:D9
                                    // becomes B2.
                                    range = range.Resize[1, 1];
                                    if (range.Value2 != null)
                                        if (UriBase.IsModelOrAliasUri(range.Value2.ToString())) cl = range.Value2.ToString().Trim();

                                    var info = ExcelHandler.GetRegionInfo(ref range, RegionMode.None);

                                    var options = info.Options;
                                    // A missing header format is filled from the manager before
                                    // the options are handed on.
                                    if (options.SelHeader == null) options.SelHeader = MyApp.Manager.GetHeaderFormat();
                                    // Invalid and None both mean no usable region, so nothing is
                                    // converted for them.
                                    if (info.RegionType != RegionType.Invalid && info.RegionType != RegionType.None)
                                        if (cl != string.Empty)
                                            DataHandler.LoadConvertedData(info.RootRange, cl, info.Options);
                                }
                                break;
                            case "Refresh":
                                // _IsBusy is static and blocks re-entry across instances. When no
                                // config is chosen, the return inside first resets _IsBusy and
                                // restores the calculation mode.
                                if (!_IsBusy)
                                {
                                    _IsBusy = true;
                                    // The current calculation mode is saved and calculation
                                    // switched to manual while data is written, then the saved
                                    // mode is put back at the end of the branch.
                                    var cs = app.Calculation;
                                    app.Calculation = XlCalculation.xlCalculationManual;
                                    var book = app.ActiveWorkbook;
                                    // With a null range the dialog is skipped and only the
                                    // calculation mode is restored. The options read next come
                                    // from MyApp.Manager.RefreshOptions after the dialog closes,
                                    // and UpdateData reads that same object.
                                    if (range != null)
                                        if (MyApp.Manager.ShowRefresh(book) == DialogResult.OK)
                                        {
                                            var config = MyApp.Manager.RefreshOptions.SelExcelConfig;
                                            if (config == null)
                                            {
                                                app.Calculation = cs;
                                                _IsBusy = false;
                                                return;
                                            }
                                            // A risk-report config is forwarded as a message
                                            // carrying the ribbon control; every other kind is
                                            // refreshed through UpdateData.
                                            if (config.DataKind == RefreshDataKind.RiskReport)
                                            {
                                                MyApp.Plugins.SendIdeMessage(RiskResultsClsId, new OfficeCmdActionEventArgs(control));
                                            }
                                            else
                                            {
                                                UpdateData(book, config.DataKind);
                                                // The arithmetic treats SelRefreshInterval as
                                                // minutes and sets the timer 20 seconds short. For 5
                                                // minutes: 5 * 60 * 1000 - 20000 = 280000 ms. An
                                                // interval of 0 stops the timer instead.
                                                if (MyApp.Manager.RefreshOptions.SelRefreshInterval != 0)
                                                {
                                                    if (GdmAddinModule.RefreshTimer != null)
                                                    {
                                                        GdmAddinModule.RefreshTimer.Interval =
                                                            MyApp.Manager.RefreshOptions.SelRefreshInterval * 60 *
                                                            1000 - 20000;
                                                        GdmAddinModule.RefreshTimer.Enabled = true;
                                                    }
                                                }
                                                else
                                                {
                                                    if (GdmAddinModule.RefreshTimer != null)
                                                        GdmAddinModule.RefreshTimer.Stop();
                                                }
                                            }
                                        }

                                    app.Calculation = cs;
                                }
                                _IsBusy = false;
                                break;
                            // Refreshes the selected blocks with fixed options instead of showing
                            // the refresh dialog.
                            case "Refresh Block":
                                if (!_IsBusy)
                                {
                                    _IsBusy = true;
                                    if (range != null)
                                    {
                                        Workbook book = app.ActiveWorkbook;
                                        // Describes a block refresh of plain data on the active
                                        // sheet only. WorkSheets = false sends UpdateData down its
                                        // selection path. SelBlockRefresh = true makes it handle
                                        // each selected area as its own block.
                                        var options = new RefreshDataOptions
                                                          {
                                                              DataKind = RefreshDataKind.Data,
                                                              SelBlockRefresh = true,
                                                              SelWorkSheets = false,
                                                              SelExcelConfig = new ExcelConfig(book)
                                                                                   {
                                                                                       DataKind =
                                                                                           RefreshDataKind.Data,
                                                                                       WorkSheets = false
                                                                                   }
                                                          };
                                        // UpdateData reads its options from
                                        // MyApp.Manager.RefreshOptions rather than from a
                                        // parameter, so they must be stored there before the call.
                                        // This replaces whatever the last refresh dialog chose.
                                        MyApp.Manager.RefreshOptions = options;
                                        UpdateData(book, RefreshDataKind.Data);
                                    }
                                }
                                _IsBusy = false;
                                break;
                            case "Quick Data":
                                // The header cell is cleared before moving down. A null range
                                // skips this and reaches LoadQuickdata as null.
                                if (range != null && range.Row == 1 && OfficeSettings.ShowHeader)
                                {
                                    range.ClearCells();
                                    // select one cell down since it's the header row
                                    range = range.Offset[1, 0];
                                }
                                DataHandler.LoadQuickdata(range);
                                break;
                            // Builds vertical-display options from the target cell: precision from
                            // its number format, name from the current region name, and the
                            // manager's header format. These go to SelectDataForUris together with
                            // the URIs ClipboardManager.GetUris returns when given
                            // IsModelOrAliasUri.
                            case "Paste Uris":
                                if (range != null)
                                {
                                    var options = new SelectDataOptions
                                                      {
                                                          Precision =
                                                              OfficeGlobals.GetPrecision(range.NumberFormat.ToString()),
                                                          DisplayMode =
                                                              DisplayType.Vertical,
                                                          Type =
                                                              BaseTypeAttribute.None,
                                                          Name =
                                                              MyApp.ExcelApp.
                                                              GetRegionName(),
                                                          SelHeader = MyApp.Manager.GetHeaderFormat()
                                                      };
                                    DataHandler.SelectDataForUris(range,
                                                                  new StringCollection(ClipboardManager.GetUris(
                                                                          UriBase.IsModelOrAliasUri)), options);
                                }
                                break;
                            // An empty single cell creates calendars. Otherwise the region is read
                            // in data mode with the action name, which sends a vertical region to
                            // CreateCalendarsForUris in Execute.
                            case "Select Calendars":
                                if (range != null)
                                {
                                    if (range.Value2 == null)
                                        MyApp.Manager.CreateCalendars(range);
                                    else
                                        ProcessRange(range, RegionMode.ReadData, false, action);
                                }
                                break;
                            case "Create Data":
                                    if (range != null)
                                        InternalDataHandler.ConstructModels(range);
                                break;
                            case "Generate Preferences":
                                // create excel preferences based on the selection
                                if (range != null && !(bool)range.HasArray)
                                {
                                    // Multi-cell selections are reduced to their first cell, which
                                    // is where the preferences text is read from and written back
                                    // to.
                                    if (range.Cells.Count > 1)
                                        range = range.Resize[1,1];

                                    // An existing value is passed to the form so it opens with
                                    // those preferences.
                                    var frmPreferences = range.Value2 == null
                                                             ? new frmPreferences(MyApp.Manager)
                                                             : new frmPreferences(MyApp.Manager,
                                                                                  ((object) range.Value2).ToString());
                                    // The result is written only after OK. When the cell already
                                    // holds a value, it is written only if the Yes/No question is
                                    // answered Yes; an empty cell is filled without asking.
                                    if (frmPreferences.ShowDialog() == DialogResult.OK &&
                                        (range.Value2 == null ||
                                         (range.Value2 != null &&
                                          TaskDialog.Show(ResModule.LoadResString(215),
                                                          TaskDialogIcon.Question,
                                                          TaskDialogButton.Yes | TaskDialogButton.No) ==
                                          TaskDialogButton.Yes)))
                                        range.Value2 = frmPreferences.Preferences;
                                }
                                else if (range != null && (bool)range.HasArray)
                                    TaskDialog.Show(ResModule.LoadResString(216), TaskDialogIcon.Question);
                                break;
                        }
                }
                catch (COMException excep)
                {
                    // COMException is caught ahead of the general handler because it derives from
                    // Exception. Both clear the static busy flag, show the same resource message
                    // and differ only in the log text.
                    _IsBusy = false;
                    TaskDialog.Show("Actions", ResModule.LoadResString(206), excep,
                                    TaskDialogIcon.Warning);
                    Logger.Add(LoggingLevel.Critical, excep, "A COM exception occurred while executing user action");
                }
                catch (Exception excep)
                {
                    _IsBusy = false;
                    TaskDialog.Show("Actions", ResModule.LoadResString(206), excep,
                                    TaskDialogIcon.Warning);
                    Logger.Add(LoggingLevel.Critical, excep, "An exception occurred while executing user action");
                }

            }
        }

        /// <summary>
        /// Reads or refreshes the regions in range and returns true when any dispatched handler
        /// returned true; UpdateData treats that as having exception cells. RegionMode.RefreshData
        /// is the only mode that scans. With selection false it collects every URI and formula
        /// region in range; with selection true it treats range as one selected region. Every other
        /// mode classifies range once and hands it to Execute. action defaults to "Refresh", which
        /// makes Execute refresh rather than create.
        /// </summary>
        internal bool ProcessRange(Range range, RegionMode mode, bool selection, string action = "Refresh")
        {
            var result = false;
            // StopExecution is cleared before and after the work, so a stop request left from a
            // previous run cannot cancel this one, and one raised now does not outlive it.
            DataHandler.StopExecution = false;
            try
            {
                if (mode == RegionMode.RefreshData)
                {
                    // The manager's current refresh kind decides how found regions are refreshed:
                    // a Properties kind gives RefreshProperties, any other kind RefreshUris.
                    mode = MyApp.Manager.RefreshOptions.DataKind ==
                           RefreshDataKind.Properties
                               ? RegionMode.RefreshProperties
                               : RegionMode.RefreshUris;

                    // Store Uri ranges
                    _RangeInfos = new Dictionary<Range, ExcelHandler.RegionInfo>();
                    if (!selection)
                    {
                        // URI text cells are collected first, then cells using the listed
                        // worksheet functions; both add entries to _RangeInfos.
                        GetUriRanges(range, mode);
                        GetFormulaRanges(range, mode);
                        var rangesProcessed = new List<Range>();
                        // The query is deferred, so its filters run per entry while the loop body
                        // executes. If a handler raises StopExecution, every remaining entry is
                        // filtered out. An entry whose root cell (same row and column) was already
                        // added to rangesProcessed by an earlier iteration is skipped, so two
                        // entries both rooted at C3 execute once.
                        foreach (
                            var tempInfo in
                                from pair in _RangeInfos.Where(pair => !DataHandler.StopExecution)
                                let tempInfo = pair.Value
                                where
                                    tempInfo.RegionType != RegionType.Invalid &&
                                    rangesProcessed.Find(
                                        rn =>
                                        rn.Column == tempInfo.RootRange.Column && rn.Row == tempInfo.RootRange.Row) ==
                                    null
                                select tempInfo)
                        {
                            rangesProcessed.Add(tempInfo.RootRange);
                            // Once one Execute has returned true, result stays true while later
                            // regions are still executed, so the result is true if any region
                            // returned true.
                            if (!result)
                                result = Execute(tempInfo, false, action);
                            else
                                Execute(tempInfo, false, action);
                        }
                    }
                    else
                    {
                        // GetRegionInfo may move subrange to the region root, but the dictionary
                        // key stays the original range. IsSelection is set on the region's options
                        // before any handler sees them.
                        var subrange = range;
                        var info = ExcelHandler.GetRegionInfo(ref subrange, mode);
                        _RangeInfos.Add(range, info);
                        info.Options.IsSelection = true;

                        {
                            var options = info.Options;
                            if (options.SelHeader == null) options.SelHeader = MyApp.Manager.GetHeaderFormat();
                            // The root is reduced to its top-left cell when that cell holds a
                            // value, and moved one row down when the cell below is part of an
                            // array formula. For example, a root at A1 with an array formula in A2
                            // becomes A2 before ExpandArray runs.
                            if (info.RegionType == RegionType.ArrayFormula)
                            {
                                if (info.RootRange.Resize[1, 1].Value2 != null)
                                    info.RootRange = info.RootRange.Resize[1, 1];
                                if (Convert.ToBoolean(info.RootRange.Offset[1, 0].HasArray) &&
                                    Convert.ToBoolean(info.RootRange.Offset[1, 0].HasFormula))
                                    info.RootRange = info.RootRange.Offset[1, 0];
                                FormulaHandler.ExpandArray(info.RootRange, _IsArray, info.Options);
                            }
                            else if (info.RegionType == RegionType.GDMProfileDataFormula)
                            {
                                if (info.RootRange.Formula != null)
                                {
                                    // Formulas whose text contains "matrix" in any letter case go
                                    // to the matrix reader; all others go to the plain formula
                                    // reader.
                                    if (info.RootRange.Formula.ToString().ToLower().Contains("matrix"))
                                        FormulaHandler.ReadMatrixFormula(info.RootRange, info.Options);
                                    else
                                        FormulaHandler.ReadGDMFormula(info.RootRange, info.Options);
                                }
                            }
                            else if (info.RegionType == RegionType.ValueFormula)
                            {
                                // A value formula only needs its range recalculated.
                                info.Range.Calculate();
                            }
                            else if (!info.Options.IsCalendar)
                            {
                                // URIs are read from the selection, with the second argument true
                                // for every type except horizontal profiles; range is passed by
                                // ref and may be changed. For the two intraday display modes, the
                                // refresh then uses the whole region range instead.
                                var urisSelected = DataHandler.GetSelectedUris(ref range, info.RegionType != RegionType.ProfileHorizontal, false);
                                if (info.Options.DisplayMode == DisplayType.IntradayHourly ||
                                    info.Options.DisplayMode == DisplayType.IntradayHalfHourly)
                                {
                                    range = info.Range;
                                }
                                result = DataHandler.RefreshData(range, info.Options, urisSelected);
                            }
                            else
                            {
                                // Calendar regions read their URIs with the region info and are
                                // refreshed from the region root.
                                var calendarUris = DataHandler.GetSelectedCalendarUris(ref range, info);
                                DataHandler.RefreshCalendars(info.RootRange, info.Options, calendarUris);
                            }
                        }
                    }
                }
                else
                {
                    // Non-scan modes classify range once. GetRegionInfo may move range to the
                    // region root by ref before Execute dispatches on the type.
                    var info = ExcelHandler.GetRegionInfo(ref range, mode);
                    result = Execute(info, selection, action);
                }
            }
            catch (OutOfMemoryException excep)
            {
                // OutOfMemoryException comes before the general catch so it gets its own message.
                // Both handlers clear the static busy flag, log, show a warning and return the
                // result reached so far.
                _IsBusy = false;
                Logger.Add(LoggingLevel.Critical, excep, "An out of memory exception occurred while processing the range for refreshing data");
                TaskDialog.Show("Excel Range", ResModule.LoadResString(199), excep, TaskDialogIcon.Warning);
            }
            catch (Exception excep)
            {
                _IsBusy = false;
                Logger.Add(LoggingLevel.Critical, excep, "An exception occurred while processing the range for refreshing data");
                TaskDialog.Show("Excel Range", ResModule.LoadResString(261), excep, TaskDialogIcon.Warning);
            }
            DataHandler.StopExecution = false;
            return result;
        }

        /// <summary>
        /// Dispatches one classified region by type. For profile and property regions, any action
        /// other than "Refresh" creates or selects content and leaves the result false, while
        /// "Refresh" refreshes and returns the handler's result. Array formulas, function formulas,
        /// value formulas and risk regions behave the same for every action and give false. Invalid
        /// and other unlisted types do nothing and also give false.
        /// </summary>
        private bool Execute(ExcelHandler.RegionInfo info, bool selection, string action)
        {
            var result = false;
            if (info.RegionType == RegionType.ProfileVertical)
            {
                var options = info.Options;
                if (options.SelHeader == null) options.SelHeader = MyApp.Manager.GetHeaderFormat();

                if (action != "Refresh")
                {
                    // Under a non-"Refresh" action, calendar regions and the "Select Calendars"
                    // command create calendars; other vertical regions start a data selection with
                    // an empty URI list.
                    if (!info.Options.IsCalendar && action != "Select Calendars")
                        DataHandler.SelectDataForUris(info.RootRange, new StringCollection(), info.Options);
                    else
                        MyApp.Manager.CreateCalendarsForUris(info.RootRange);
                }
                else
                    if (!info.Options.IsCalendar)
                    result = DataHandler.RefreshData(info.RootRange, info.Options, null);
                else
                    DataHandler.RefreshCalendars(info.RootRange, info.Options, null);
            }
            else if (info.RegionType == RegionType.ProfileHorizontal)
            {
                var options = info.Options;
                if (options.SelHeader == null) options.SelHeader = MyApp.Manager.GetHeaderFormat();

                if (action != "Refresh")
                    DataHandler.SelectDataForUris(info.RootRange, new StringCollection(), info.Options);
                else
                    result = DataHandler.RefreshData(info.RootRange, info.Options, null);
            }
            else if (info.RegionType == RegionType.Properties)
            {
                // Refresh passes the selection flag through to RefreshSheets and returns its
                // result.
                if (action != "Refresh")
                    PropertyHandler.CreatePropertiesForUris(info.RootRange);
                else
                    result = PropertyHandler.RefreshSheets(selection, info.RootRange);
            }
            else if (info.RegionType == RegionType.ArrayFormula)
            {
                if (info.RootRange.Resize[1, 1].Value2 != null)
                    info.RootRange = info.RootRange.Resize[1, 1];
                if (Convert.ToBoolean(info.RootRange.Offset[1, 0].HasArray) &&
                    Convert.ToBoolean(info.RootRange.Offset[1, 0].HasFormula))
                    info.RootRange = info.RootRange.Offset[1, 0];
                // The root is adjusted the same way as in the selection branch of ProcessRange.
                // _IsArray holds the choice of the last "Functions" or "Array" command.
                FormulaHandler.ExpandArray(info.RootRange, _IsArray, info.Options);
            }
            else if (info.RegionType == RegionType.GDMProfileDataFormula)
            {
                // A root cell without a formula gives false without reading anything.
                if (info.RootRange.Formula == null)
                    return false;
                
                if (info.RootRange.Formula.ToString().ToLower().Contains("matrix"))
                    FormulaHandler.ReadMatrixFormula(info.RootRange, info.Options);
                else
                    FormulaHandler.ReadGDMFormula(info.RootRange, info.Options);
            }
            else if (info.RegionType == RegionType.ValueFormula)
            {
                info.Range.Calculate();
            }
            else if (info.RegionType == RegionType.RiskSimulator)
            {
                // Risk regions are handed to the plugin as an ActiveStatus message carrying the
                // root range and the selection flag; nothing is refreshed here.
                MyApp.Plugins.SendIdeMessage(RiskResultsClsId, new OfficeMsgEventArgs(OfficeMsg.ActiveStatus, new MsgEventArgs(info.RootRange, selection)));
            }


            return result;
        }

        /// <summary>
        /// Searches range for cell text containing each of the three URI prefixes, in the listed
        /// order, and adds a region for each kept hit. The lambda assigns to the captured parameter
        /// range, so once one pattern widens it to the current region, later patterns search the
        /// wider range too. Any exception ends all remaining patterns and is only logged.
        /// </summary>
        private void GetUriRanges(Range range, RegionMode mode)
        {
            try
            {
                ((string[])
                 new[]
                     {
                         @"model://*",
                         @"alias://*",
                         @"range://*"
                     }).ForEach(text =>
                                    {
                                        Range textRange = null;

                                        // The search runs backwards only for the range pattern,
                                        // and only when the first cell holds a value that is not
                                        // itself a range URI.
                                        var searchDirection = text.Equals(@"range://*") &&
                                                              range.Resize[1, 1].Value2 != null &&
                                                              !RangeUri.IsRangeUri(
                                                                  range.Resize[1, 1].Value2.ToString().Trim())
                                                                  ? XlSearchDirection.xlPrevious
                                                                  : XlSearchDirection.xlNext;
                                        var result = range.Find(text, Type.Missing,
                                                                XlFindLookIn.xlValues,
                                                                XlLookAt.xlPart,
                                                                XlSearchOrder.xlByRows,
                                                                searchDirection, false, Type.Missing,
                                                                Type.Missing);

                                        // If range itself has no match, the search widens to the
                                        // current region around it. The search then runs again in
                                        // whichever range is now set, so a first hit already found
                                        // is looked up twice.
                                        if (result == null)
                                            range = range.CurrentRegion;
                                        result = range.Find(text, Type.Missing,
                                                                XlFindLookIn.xlValues,
                                                                XlLookAt.xlPart,
                                                                XlSearchOrder.xlByRows,
                                                                searchDirection, false, Type.Missing,
                                                                Type.Missing);

                                        // From here on firstResult holds the previous hit, not the
                                        // first one. textRange keeps the first hit so the loop can
                                        // tell when FindNext has wrapped around.
                                        var firstResult = result;
                                        while (result != null)
                                        {
                                            // Find and FindNext cycle through matches and wrap, so
                                            // the loop stops when a hit's A1 address equals the
                                            // first hit's. With a single-cell range FindNext is
                                            // never called; the second pass sees the same address
                                            // and stops.
                                            if (textRange == null) textRange = result;
                                            else
                                                if (result.Address[XlReferenceStyle.xlA1] ==
                                                    textRange.Address[XlReferenceStyle.xlA1])
                                                    break;
                                            // A hit is kept when neither it nor its region's
                                            // top-left cell contains a function according to
                                            // HasGdmFunction, or when either contains
                                            // GdmDataOptions.
                                            if ((!ExcelHandler.HasGdmFunction(result) &&
                                                 !ExcelHandler.HasGdmFunction(result.CurrentRegion.Resize[1, 1])) ||
                                                ExcelHandler.HasGdmFunction(result, "GdmDataOptions") ||
                                                ExcelHandler.HasGdmFunction(
                                                    result.CurrentRegion.Resize[1, 1],
                                                    "GdmDataOptions"))
                                            {
                                                // A hit at most one row and one column from the
                                                // previous hit counts as part of the same block and
                                                // is not added. For hits at A1, A2 and A5: A1 is
                                                // added as the first, A2 is skipped, and A5 is added
                                                // because it is three rows from A2.
                                                if ((result.Address[Type.Missing, Type.Missing] == firstResult.Address[Type.Missing, Type.Missing]) ||
                                                    (Math.Abs(result.Column - firstResult.Column) > 1) ||
                                                    (Math.Abs(result.Row - firstResult.Row) > 1))
                                                {
                                                    var range1 = result;
                                                    var info = ExcelHandler.GetRegionInfo(ref range1, mode);
                                                    // The key is the hit cell, while info may carry a
                                                    // different root chosen by GetRegionInfo.
                                                    _RangeInfos.Add(result, info);
                                                }
                                            }
                                            firstResult = result;
                                            if(range.Cells.Count>1)
                                                result = range.FindNext(firstResult);
                                        }
                                    });
            }
            catch (Exception excep)
            {
                Logger.Add(LoggingLevel.Critical, excep, "An exception occurred while getting all the model ranges");
            }
        }

        /// <summary>
        /// Collects regions built by the listed worksheet functions. Formula cells come from
        /// SpecialCells. Each cell using any listed name contributes a region rooted at the
        /// top-left of its array formula, or at the cell itself when it is not an array. Errors are
        /// logged and end the collection.
        /// </summary>
        private void GetFormulaRanges(Range range, RegionMode mode)
        {
            try
            {
                string[] formulas = {
                                        "GdmProfile", "GdmProfileArray", "GdmProfileArrayPref",
                                        "GdmProfileArrayMatrix", "GdmProfileArrayMatrixPref", "GdmProfileMatrix",
                                        "GdmProfileLast", "GdmProfileArrayLast", "GdmProfileArrayLastPref",
                                        "Monthly",
                                        "GdmUri",
                                        "GdmCurveArray", "GdmCurveArrayPref"
                                    };

                // SpecialCells fails when range holds no formula cells; the wrapper then returns
                // null and nothing is added.
                var areas = SpecialCellsCatchError(range, XlCellType.xlCellTypeFormulas);
                if (areas == null) return;

                var normalFormulas = new List<Range>();
                foreach (Range formula in areas)
                {
                    if (ExcelHandler.HasGdmFunction(formula, formulas))
                        normalFormulas.Add(formula);
                }
                // Several cells of one array formula can yield the same top-left cell.
                // ProcessRange's scan loop executes only the first entry per root row and column.
                foreach (var formulaRange in normalFormulas.Select(formula => ((bool)formula.HasArray ? formula.CurrentArray.Resize[1, 1] : formula.Resize[1, 1])))
                {
                    Range subrange = formulaRange;
                    var info = ExcelHandler.GetRegionInfo(ref subrange, mode);
                    // The key is subrange after GetRegionInfo may have moved it, unlike
                    // GetUriRanges, which keys by the hit cell.
                    _RangeInfos.Add(subrange, info);
                }
            }
            catch (Exception excep)
            {
                Logger.Add(LoggingLevel.Critical, excep, "An exception occurred while getting all the model ranges");
            }
        }

        /// <summary>
        /// Single-pattern form of the two collectors. Text starting with "=" is taken as a function
        /// name, with every "=" removed, and matched in formula cells. Any other text is searched
        /// as cell text exactly as GetUriRanges searches each prefix, including the widening to the
        /// current region and the adjacency rule.
        /// </summary>
        private void GetAllModelRanges(Range range, string text, RegionMode mode)
        {
            try
            {
                if (text.StartsWith("=", StringComparison.Ordinal))
                {
                    var areas = SpecialCellsCatchError(range, XlCellType.xlCellTypeFormulas);
                    if (areas == null)
                        return;
                    var normalFormulas = new List<Range>();
                    foreach (Range formula in areas)
                    {
                        // For example "=GdmUri" keeps formula cells that use the name GdmUri.
                        if (ExcelHandler.HasGdmFunction(formula, text.Replace("=", string.Empty)))
                            normalFormulas.Add(formula);
                    }

                    foreach (var formulaRange in normalFormulas.Select(formula => ( (bool)formula.HasArray ? formula.CurrentArray.Resize[1,1] : formula.Resize[1, 1])))
                    {
                        Range subrange = formulaRange;
                        var info = ExcelHandler.GetRegionInfo(ref subrange, mode);
                        _RangeInfos.Add(subrange, info);
                    }
                }
                else
                {
                    Range textRange = null;

                    var searchDirection = text.Equals(@"range://*") && range.Resize[1, 1].Value2 != null &&
                                          !RangeUri.IsRangeUri(range.Resize[1, 1].Value2.ToString().Trim())
                                              ? XlSearchDirection.xlPrevious
                                              : XlSearchDirection.xlNext;
                    var result = range.Find(text, Type.Missing,
                                            XlFindLookIn.xlValues,
                                            XlLookAt.xlPart,
                                            XlSearchOrder.xlByRows,
                                            searchDirection, false, Type.Missing,
                                            Type.Missing);

                    if (result == null)
                        range = range.CurrentRegion;
                    result = range.Find(text, Type.Missing,
                                            XlFindLookIn.xlValues,
                                            XlLookAt.xlPart,
                                            XlSearchOrder.xlByRows,
                                            searchDirection, false, Type.Missing,
                                            Type.Missing);

                    var firstResult = result;
                    while (result != null)
                    {
                        if (textRange == null) textRange = result;
                        else if (result.Address[XlReferenceStyle.xlA1] ==
                                 textRange.Address[XlReferenceStyle.xlA1])
                            break;
                        if ((!ExcelHandler.HasGdmFunction(result) && !ExcelHandler.HasGdmFunction(result.CurrentRegion.Resize[1, 1])) ||
                            ExcelHandler.HasGdmFunction(result, "GdmDataOptions") ||
                            ExcelHandler.HasGdmFunction(result.CurrentRegion.Resize[1, 1], "GdmDataOptions"))
                        {
                            if ((result.Address[Type.Missing, Type.Missing] == firstResult.Address[Type.Missing, Type.Missing]) ||
                                (Math.Abs(result.Column - firstResult.Column) > 1) ||
                                (Math.Abs(result.Row - firstResult.Row) > 1))
                            {
                                var range1 = result;
                                var info = ExcelHandler.GetRegionInfo(ref range1, mode);
                                _RangeInfos.Add(result, info);
                            }
                        }
                        firstResult = result;
                        if (range.Cells.Count > 1)
                            result = range.FindNext(firstResult);
                    }
                }
            }
            catch (Exception excep)
            {
                Logger.Add(LoggingLevel.Critical, excep, "An exception occurred while getting all the model ranges");
            }

        }


        /// <summary>
        /// Range.SpecialCells raises a COMException when no cells of the requested type exist. That
        /// case, and any other COM failure of the call, comes back as null.
        /// </summary>
        private static Range SpecialCellsCatchError(Range range, XlCellType cellType)
        {
            try
            {
                return range.SpecialCells(cellType, Type.Missing);
            }
            catch (COMException)
            {
                return null;
            }
        }

        /// <summary>
        /// Refreshes data for a workbook according to MyApp.Manager.RefreshOptions, which the
        /// caller must have set; nothing happens when not connected. The Formulas kind skips region
        /// handling entirely. Otherwise the active sheet's selected areas, or the chosen sheets, go
        /// to ProcessRange. When any call returned true, a dialog lists the exception cells the
        /// manager collected. Errors are only logged.
        /// </summary>
        internal void UpdateData(Workbook workBook, RefreshDataKind datakind)
        {
            var refreshOptions = MyApp.Manager.RefreshOptions;
            var config = refreshOptions.SelExcelConfig;
            var hasException = false;

            // Exception cells are cleared first so the final dialog lists only cells from this
            // run.
            MyApp.Manager.ExceptionCells.Clear();
            _RangeInfos = null;
            if (!MyApp.Connected)
                return;
            try
            {
                // The Formulas kind only calls ConnectToGdm with the active workbook's path and
                // returns. The sheet path below ends with the same call.
                if (datakind == RefreshDataKind.Formulas)
                {
                    ExcelHandler.ConnectToGdm(MyApp.ExcelApp.ActiveWorkbook.FullName, true);
                    return;
                }
                // WorkSheets false means only the active sheet's current selection.
                // Application.Selection is cast with as, so a selection that is not a Range gives
                // null.
                if (!config.WorkSheets)
                {
                    var sheet = workBook.ActiveSheet as Worksheet;
                    if (sheet != null)
                    {
                        var selrange = sheet.Application.Selection as Range;
                        // Without block refresh, each area is refreshed as a selection:
                        // ProcessRange gets RefreshData with selection true and treats the area as
                        // one region.
                        if (!(refreshOptions.SelBlockRefresh))
                        {
                            for (var k = 1; k <= selrange.Areas.Count; k++)
                            {
                                if (!hasException)
                                    hasException = ProcessRange(selrange.Areas[k], RegionMode.RefreshData, true);
                                else
                                    ProcessRange(selrange.Areas[k], RegionMode.RefreshData, true);
                            }
                        }
                        else
                        {
                            for (var k = 1; k <= selrange.Areas.Count; k++)
                            {
                                var firstCell = selrange.Areas[k].Resize[1, 1];
                                if (firstCell.Value2 != null && firstCell.Value2.ToString().StartsWith(@"RiskPosition://", StringComparison.OrdinalIgnoreCase))
                                    MyApp.Plugins.SendIdeMessage(RiskResultsClsId,
                                                                 new OfficeMsgEventArgs(OfficeMsg.ActiveStatus, new MsgEventArgs(firstCell, false)));
                                else
                                {
                                    var gdmRegionMode = refreshOptions.DataKind == RefreshDataKind.Properties
                                                   ? RegionMode.RefreshProperties
                                                   : RegionMode.RefreshUris;
                                    if (!hasException)
                                        hasException = ProcessRange(selrange.Areas[k], gdmRegionMode, false);
                                    else
                                        ProcessRange(selrange.Areas[k], gdmRegionMode, false);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // An empty SheetsValue refreshes nothing and skips ConnectToGdm. "-1" selects
                    // every worksheet; anything else is a comma-separated list of sheet names.
                    if (config.SheetsValue != string.Empty)
                    {
                        if (config.SheetsValue.Equals("-1"))
                        {
                            // Each sheet's UsedRange is scanned by ProcessRange with RefreshData
                            // and selection false.
                            foreach (var s in workBook.Worksheets)
                            {
                                var worksheet = (Worksheet) s;
                                var usedRange = worksheet.UsedRange;
                                Logger.Add(LoggingLevel.Verbose, "Refreshing data in the current sheet: " + worksheet.Name);
                                if (!hasException)
                                    hasException = ProcessRange(usedRange, RegionMode.RefreshData, false);
                                else
                                    ProcessRange(usedRange, RegionMode.RefreshData, false);
                            }
                        }
                        else
                        {
                            // Each comma-separated part is used as the sheet name exactly as
                            // written, e.g. "Sheet1,Data" refreshes Sheet1 and then Data. A name
                            // with no matching sheet makes the lookup throw; the empty catch
                            // swallows it and the sheet is skipped.
                            for (var i = 0; i < config.SheetsValue.Split(',').Length; i++)
                            {
                                Range usedRange = null;
                                var sheetName = config.SheetsValue.Split(',')[i];
                                try
                                {
                                    var sheet = workBook.Worksheets[sheetName] as Worksheet;
                                    if (sheet != null)
                                        usedRange = sheet.UsedRange;
                                }
                                catch
                                {
                                }
                                if (usedRange != null)
                                {
                                    Logger.Add(LoggingLevel.Verbose, "Refreshing data in the current sheet: " + sheetName);
                                    if (!hasException)
                                        hasException = ProcessRange(usedRange, RegionMode.RefreshData, false);
                                    else
                                        ProcessRange(usedRange, RegionMode.RefreshData, false);
                                }
                            }
                        }

                        ExcelHandler.ConnectToGdm(MyApp.ExcelApp.ActiveWorkbook.FullName, true);
                    }
                }
                // The flag is true if any ProcessRange call returned true. The shown text depends
                // on whether properties were refreshed, and the attached exception lists the cells
                // the manager recorded.
                if (hasException)
                    TaskDialog.Show(
                        datakind != RefreshDataKind.Properties
                            ? ResModule.LoadResString(138)
                            : ResModule.LoadResString(1382),
                        new Exception(ResModule.LoadResString(1381) +
                                      MyApp.Manager.GetExceptionCellsList()),
                        TaskDialogIcon.Information);
            }
            catch (Exception excep)
            {
                Logger.Add(LoggingLevel.Critical, excep, "Error while updating data for the worksheets");
            }
        }

        #endregion
    }
}
