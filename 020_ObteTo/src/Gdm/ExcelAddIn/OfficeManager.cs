/*
 * Connects the Excel add-in to the data server and carries the user's choices between its dialogs
 * and the worksheet. Each Show method opens a modal form that is handed this manager, records the
 * form's result in DialogResult, and uses the Sel properties to carry selections between calls.
 * LoadNormeZas splits a list of model URIs into batches, requests them concurrently, tags each
 * result with the URI it came from and stores the list in SelNormeZas. LoadSeriesData and
 * LoadSparseData pass such results to DataHandler for a target range. A timer callback starts a
 * 20-second countdown, cancelled by Escape, after which the configured sheets of the active
 * workbook are refreshed. Preference strings of the form key~value; are parsed into
 * SelectDataOptions and rebuilt from a property grid, and connecting goes through MyApp.IdeApp and
 * the login dialog's event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Threading.Tasks;
using System.Windows.Forms;

using AxXtremePropertyGrid;

using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;

using Excel = Microsoft.Office.Interop.Excel;

using Ixbetia.WinACL;

using Forms = System.Windows.Forms;

using XtremePropertyGrid;

namespace ObteTo.Gdm.ExcelAddIn
{
    /// <summary>
    /// Most public state sits in the Sel properties, whose setters only code in this assembly can
    /// use. Each Show method blocks on a modal form, stores the form's result in DialogResult and
    /// returns that same value, so callers can read either one afterwards.
    /// </summary>
    [ComVisible(false)]
    public class OfficeManager : IdeAppManager
    {
        #region Public Properties

        #region SelItems

        /// <summary>
        /// ShowSelectData, ShowSelectProperties and ShowSelectAttributes set this to null before
        /// their form opens, so it holds nothing from an earlier selection unless the new form sets
        /// it.
        /// </summary>
        private PropertyItems _SelItems;
        public PropertyItems SelItems
        {
            get { return _SelItems; }
            internal set { _SelItems = value; }
        }

        #endregion

        #region SelUris

        /// <summary>
        /// Besides the dialogs, LoadNormeZas replaces this with a new collection when it expands a
        /// Series or Curve request. It then fills it with the URIs of the results the server
        /// returned, or with the requested URI when nothing matched. CreateCalendarsForUris
        /// requires at least one entry before it writes calendars.
        /// </summary>
        private StringCollection _SelUris;
        public StringCollection SelUris
        {
            get { return _SelUris; }
            internal set { _SelUris = value; }
        }

        #endregion

        #region SelProperties

        /// <summary>
        /// Cleared by ShowSelectProperties, ShowSelectAttributes and Reset before anything new is
        /// chosen.
        /// </summary>
        private TemplateProperties _SelProperties;
        public TemplateProperties SelProperties
        {
            get { return _SelProperties; }
            internal set { _SelProperties = value; }
        }

        #endregion

        #region SelProfileProperties

        private PropertyItems _SelProfileProperties;
        public PropertyItems SelProfileProperties
        {
            get { return _SelProfileProperties; }
            internal set { _SelProfileProperties = value; }
        }

        #endregion

        #region SelAttributes

        private PropertyItems _SelAttributes;
        public PropertyItems SelAttributes
        {
            get { return _SelAttributes; }
            internal set { _SelAttributes = value; }
        }

        #endregion

        #region SelPropertyValues

        /// <summary>
        /// Reset sets this keyed list, and the two that follow, back to null.
        /// </summary>
        private SortedList<String, ModelPropertyValues> _SelPropertyValues;
        public SortedList<String, ModelPropertyValues> SelPropertyValues
        {
            get { return _SelPropertyValues; }
            internal set { _SelPropertyValues = value; }
        }

        #endregion

        #region SelCollectionPropertyRows

        private SortedList<String, ModelPropertyRows> _SelCollectionPropertyRows;
        public SortedList<String, ModelPropertyRows> SelCollectionPropertyRows
        {
            get { return _SelCollectionPropertyRows; }
            internal set { _SelCollectionPropertyRows = value; }
        }

        #endregion

        #region SelProfilePropertyValues

        private SortedList<String, PropertyItems> _SelProfilePropertyValues;
        public SortedList<String, PropertyItems> SelProfilePropertyValues
        {
            get { return _SelProfilePropertyValues; }
            internal set { _SelProfilePropertyValues = value; }
        }

        #endregion

        #region SelDataOptions

        /// <summary>
        /// Created together with the manager. ShowSelectData and Reset reset this object in place
        /// instead of replacing it, so any reference taken earlier still points at the live
        /// options.
        /// </summary>
        private SelectDataOptions _SelDataOptions = new SelectDataOptions();
        public SelectDataOptions SelDataOptions
        {
            get { return _SelDataOptions; }
            internal set { _SelDataOptions = value; }
        }

        #endregion

        #region SelOverWrite

        private bool _SelOverWrite;
        public bool SelOverWrite
        {
            get { return _SelOverWrite; }
            internal set { _SelOverWrite = value; }
        }

        #endregion

        #region SelNormeZas

        /// <summary>
        /// Holds the result list of the last LoadNormeZas or LoadSeriesData call. LoadNormeZas and
        /// ShowSelectData null it first, so after a load that threw it stays null.
        /// </summary>
        private NormeZas _SelNormeZas;
        public NormeZas SelNormeZas
        {
            get { return _SelNormeZas; }
            internal set { _SelNormeZas = value; }
        }

        #endregion

        #region RefreshOptions

        /// <summary>
        /// DoRefresh reads SelExcelConfig and SelRefreshInterval from this object each time it
        /// runs, so a change made here takes effect at the next refresh.
        /// </summary>
        private RefreshDataOptions _RefreshOptions = new RefreshDataOptions();

        public RefreshDataOptions RefreshOptions
        {
            get { return _RefreshOptions; }
            internal set { _RefreshOptions = value; }
        }

        #endregion

        #region SelSearchCriteria

        /// <summary>
        /// Cleared by the property and attribute dialogs before they open, and by Reset.
        /// </summary>
        private SearchCriteria _SelSearchCriteria;
        public SearchCriteria SelSearchCriteria
        {
            get { return _SelSearchCriteria; }
            internal set { _SelSearchCriteria = value; }
        }

        #endregion

        #region IsRunning

        /// <summary>
        /// Set while DoRefresh works, so a refresh that arrives during another one does nothing. It
        /// is cleared after the work even when an exception was logged.
        /// </summary>
        private Boolean _IsRunning;

        #endregion

        #region ValidatedUris

        /// <summary>
        /// LoadNormeZas reads the RangeURI parameter of each entry when an open-ended request holds
        /// more URIs than the BlockCount setting.
        /// </summary>
        private StringCollection _ValidatedUris;
        public StringCollection ValidatedUris
        {
            get { return _ValidatedUris; }
            internal set { _ValidatedUris = value; }
        }

        #endregion

        #region SelCalendarTypes

        /// <summary>
        /// Reset sets this back to null along with the other selections.
        /// </summary>
        private CalendarTypes _SelCalendarTypes;
        public CalendarTypes SelCalendarTypes
        {
            get { return _SelCalendarTypes; }
            internal set { _SelCalendarTypes = value; }
        }

        #endregion

        #endregion

        #region Internal Properties

        /// <summary>
        /// Created on first use through the AddInActions property.
        /// </summary>
        private GdmAddInActions _AddInActions;

        #region ContractAPI

        /// <summary>
        /// Null until Connect(ServerUri) runs. That call builds a new instance and connects it to
        /// the same server as the IDE application.
        /// </summary>
        private ContractActions _ContractAPI;
        public ContractActions ContractAPI
        {
            get { return _ContractAPI; }
        }

        #endregion

        #endregion

        #region Base Members

        /// <summary>
        /// These properties hide the inherited members with the new modifier so that other classes
        /// in the add-in assembly can reach the base services through protected internal access.
        /// Each one only returns the base value, and DialogResult also forwards its setter.
        /// </summary>
        protected internal new IdeAppExt IdeApp
        {
            get { return base.IdeApp; }
        }

        protected internal new Boolean Connected
        {
            get { return base.Connected; }
        }

        protected internal new DataManager Data
        {
            get { return base.Data; }
        }

        protected internal new DialogsManager Dialogs
        {
            get { return base.Dialogs; }
        }

        protected internal new IManagedDataActions ManagedAPI
        {
            get { return base.ManagedAPI; }
        }

        protected internal new SecurityManager Security
        {
            get { return base.Security; }
        }

        protected internal new ToolsManager Tools
        {
            get { return base.Tools; }
        }

        protected internal new TransformManager Transforms
        {
            get { return base.Transforms; }
        }

        protected internal new TypesManager Types
        {
            get { return base.Types; }
        }

        protected internal new GdmActions API
        {
            get { return base.API; }
        }

        protected internal new LicenseControl LicenseControl
        {
            get { return base.LicenseControl; }
        }

        protected internal new PolicyControl PolicyControl
        {
            get { return base.PolicyControl; }
        }

        protected internal new FeatureControl FeatureControl
        {
            get { return base.FeatureControl; }
        }

        protected internal new ServerUri ServerUri
        {
            get { return base.ServerUri; }
        }

        protected internal new System.Version VersionInfo
        {
            get { return base.VersionInfo; }
        }

        protected internal new DateTime BuildDate
        {
            get { return base.BuildDate; }
        }

        protected internal new String BuildVersion
        {
            get { return base.BuildVersion; }
        }

        /// <summary>
        /// Written by every Show method with the result of its modal form before that same value is
        /// returned.
        /// </summary>
        public new DialogResult DialogResult
        {
            get { return base.DialogResult; }
            internal set { base.DialogResult = value; }
        }

        #endregion

        #region GetPropertyValue

        /// <summary>
        /// Passes all three arguments to PropertyHandler unchanged and returns its text.
        /// </summary>
        public string GetPropertyValue(string valueType, string value, PropertyKind kind)
        {
            return PropertyHandler.GetPropertyValue(valueType, value, kind);
        }

        #endregion

        #region Exception

        /// <summary>
        /// True while an exception record is held. ClearException drops it, after which this reads
        /// false again.
        /// </summary>
        public Boolean HasException
        {
            get { return _Exception != null; }
        }

        private ExceptionEventArgs _Exception;
        public ExceptionEventArgs Exception
        {
            get { return _Exception; }
            internal set { _Exception = value; }
        }

        public void ClearException()
        {
            _Exception = null;
        }

        #endregion

        #region ShowSaveReason

        /// <summary>
        /// Shows the save-reason dialog with a fixed message about changed data. Only a result
        /// whose ButtonId equals 8192 gives True and copies the entered text into reason. Any other
        /// button gives False and leaves reason as the caller passed it, so only True or False ever
        /// comes back.
        /// </summary>
        public TriState ShowSaveReason(ref String reason)
        {
            ReasonDialogResult result = Types.ShowSaveDialog(new ReasonDialogInfo("Data has changed in the current range."), ReasonCategory.Data);
            if (result.ButtonId != 8192)
            {
                return TriState.False;
            }

            reason = result.Reason;
            return TriState.True;
        }

        #endregion

        #region ShowSelectData

        public DialogResult ShowSelectData(SelectDataOptions options)
        {
            return ShowSelectData(null, options);
        }

        /// <summary>
        /// A null uris goes straight to the form. The previous items, URIs, loaded results and data
        /// options are cleared first, so stale choices from an earlier call can't be read after
        /// this one. The form gets this manager and mode 0, and is disposed when the dialog closes.
        /// </summary>
        public DialogResult ShowSelectData(StringCollection uris, SelectDataOptions options)
        {
            Forms.Cursor.Current = Forms.Cursors.WaitCursor;
            _SelItems = null;
            _SelUris = null;
            _SelNormeZas = null;
            _SelDataOptions.Reset();

            using (frmSelectData form = new frmSelectData(this, uris, options, 0))
            {
                DialogResult = form.ShowDialog();
                return DialogResult;
            }
        }

        #endregion

        #region ShowCreateModel

        /// <summary>
        /// Opens the save-model form for the given Excel range and disposes it when it closes.
        /// </summary>
        internal DialogResult ShowCreateModel(Excel.Range range)
        {
            Forms.Cursor.Current = Forms.Cursors.WaitCursor;
            using (frmSaveModel form = new frmSaveModel(this, range))
            {
                DialogResult = form.ShowDialog();
                return DialogResult;
            }
        }

        #endregion

        #region ShowFilters

        /// <summary>
        /// Every argument is passed to the filter form unchanged. The form receives this manager,
        /// so it can reach the manager's properties.
        /// </summary>
        internal DialogResult ShowFilters(StringCollection uris, String collPropName, Int32 templateId, PropertyItems filters, Boolean multiSelect)
        {
            Forms.Cursor.Current = Forms.Cursors.WaitCursor;
            using (frmFilters form = new frmFilters(this, uris, collPropName, templateId, filters, multiSelect))
            {
                DialogResult = form.ShowDialog();
                return DialogResult;
            }
        }

        #endregion

        #region FilterUris

        /// <summary>
        /// Maps each URI to its model-info URI and asks the policy control which of them pass the
        /// given permission. The refused ones are listed one per line in a single access-denied
        /// dialog. The permitted ones are still returned: with three URIs of which one is refused,
        /// the caller gets two back after the dialog.
        /// </summary>
        internal StringCollection FilterUris(StringCollection uris, Permission permission)
        {
            StringCollection unauthorized = new StringCollection();
            StringCollection validUris = new StringCollection(IdeApp.API.PolicyControl.FilterUris(ModelUri.GetModelInfoUris(uris), permission, ref unauthorized));

            // See if user has permission to all it tried to access
            if (unauthorized.Count > 0)
            {
                ErrorDialog.Show(GenericError.AccessDenied, unauthorized.ToString(Environment.NewLine));
            }

            return validUris;
        }

        #endregion

        #region RefreshTimer

        /// <summary>
        /// Has the (sender, EventArgs) shape of a timer handler. It shows a status message and
        /// starts the delay countdown. If either step throws, any running delay timer is stopped
        /// and the error is swallowed.
        /// </summary>
        internal void RefreshTimer(object wbObj, EventArgs myEventArgs)
        {
            try
            {
                MyApp.ExcelApp.SetStatusMsg(ResModule.LoadResString(173));
                StartDelayTimer();
            }
            catch
            {
                KillDelayTimer();
                // ignored
            }
        }

        #region Delay Timer

        /// <summary>
        /// _DelaySec counts the one-second ticks of _DelayTimer since StartDelayTimer last ran.
        /// </summary>
        private int _DelaySec;
        private Forms.Timer _DelayTimer;

        /// <summary>
        /// Stops any countdown already running first, so a repeated call restarts the count at zero
        /// instead of leaving two timers. A Windows Forms timer delivers ticks one at a time
        /// through the creating thread's message loop.
        /// </summary>
        private void StartDelayTimer()
        {
            KillDelayTimer();

            _DelaySec = 0;
            _DelayTimer = new Forms.Timer();
            _DelayTimer.Tick += DelayTimer_Tick;
            _DelayTimer.Interval = 1000;
            _DelayTimer.Start();
        }

        /// <summary>
        /// With no timer this only sets the field to null again. Otherwise the timer is stopped and
        /// disposed before the reference is dropped, so its Tick handler does not fire again.
        /// </summary>
        private void KillDelayTimer()
        {
            if (_DelayTimer != null)
            {
                _DelayTimer.Stop();
                _DelayTimer.Dispose();
            }

            _DelayTimer = null;
        }

        /// <summary>
        /// Runs once a second. Pressing Escape at a tick cancels the pending refresh and shows a
        /// status message. Otherwise the counter rises, and ticks 1 to 19 return at once. On tick
        /// 20, about 20 seconds after the start, the timer is stopped before DoRefresh so no
        /// further tick can arrive during or after the refresh, and the status line is cleared
        /// afterwards. Any exception stops the timer without a message.
        /// </summary>
        private void DelayTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (GdmExtensions.IsPressed(Forms.Keys.Escape))
                {
                    MyApp.ExcelApp.SetStatusMsg("You have canceled refreshing the sheets");
                    KillDelayTimer();
                    return;
                }

                _DelaySec++;
                if (_DelaySec < 20)
                {
                    return;
                }

                KillDelayTimer();
                DoRefresh();
                MyApp.ExcelApp.SetStatusMsg(string.Empty);
            }
            catch
            {
                KillDelayTimer();
            }
        }

        #endregion

        /// <summary>
        /// Refreshes the active workbook inside a DefaultCulture scope. Because of the _IsRunning
        /// flag, a call that arrives while another is running returns without doing anything.
        /// Nothing is refreshed when no workbook is active or when SheetsValue is empty.
        /// </summary>
        private void DoRefresh()
        {
            using (new DefaultCulture())
            {
                try
                {
                    if (!_IsRunning)
                    {
                        _IsRunning = true;
                        
                        Excel.Workbook wb = MyApp.ExcelApp.ActiveWorkbook;
                        if (wb != null)
                        {
                            Excel.Range rng = null;
                     
                            
                            RefreshDataOptions options = RefreshOptions;
                            ExcelConfig ec = options.SelExcelConfig;
                            if (ec.SheetsValue != string.Empty)
                            {
                                // The module's auto-refresh timer is switched off first and back
                                // on only for a nonzero interval. An interval of zero therefore
                                // leaves automatic refresh disabled after this run, and no sheets
                                // are refreshed.
                                GdmAddinModule.RefreshTimer.Enabled = false;
                                if (options.SelRefreshInterval != 0)
                                {
                                   GdmAddinModule.RefreshTimer.Enabled = true;
                            
                                   
                                    Cursor.Current = Cursors.WaitCursor;
                                    // "-1" selects every worksheet, and each sheet's used range
                                    // goes to the "AutoRefresh Sheets" action. Any other value is
                                    // read as a comma-separated list of sheet names; for example,
                                    // "Data,Prices" gives two lookups by name.
                                    if (ec.SheetsValue.Equals("-1"))
                                    {
                                        foreach (Excel.Worksheet sheet in wb.Worksheets)
                                        {
                                            rng = sheet.UsedRange;
                                            AddInActions.ExecAction("AutoRefresh Sheets", wb, rng);
                                        }
                                    }
                                    else
                                    {
                                        for (int i = 0; i < ec.SheetsValue.Split (',').Length; i++)
                                        {
                                            String sheetName = ec.SheetsValue.Split(',')[i];
                                            // A name that doesn't resolve throws inside the
                                            // Worksheets indexer. That exception is ignored and
                                            // the loop moves on.
                                            try
                                            {
                                                Excel.Worksheet sheet = wb.Worksheets[sheetName] as Excel.Worksheet;
                                                if (sheet != null)
                                                    rng = sheet.UsedRange;
                                            }
                                            catch
                                            {
                                                // ignored
                                            }

                                            if (rng != null)
                                            {
                                                AddInActions.ExecAction("AutoRefresh Sheets", wb, rng);
                                            }
                                            
                                        }

                                    }

                                    Cursor.Current = Cursors.Default;
                    
                                    
                            
                                }
                                else if (options.SelRefreshInterval != 0)
                                {
                                    GdmAddinModule.RefreshTimer.Enabled = true;
                                
                                }
                            }
                            
                        }

                  
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only logged, never shown. The running flag is reset after this
                    // catch on both the success and the failure path.
                    Logger.Add(LoggingLevel.Error, ex, "An exception occurred while auto refreshing the data based on the interval period");
                }

                _IsRunning = false;
            }
        }

        #endregion

        #region public bool LoadNormeZas(StringCollection uris, BaseTypeAttribute type, String range, int blockCount = -1)

        /// <summary>
        /// Retrieves the normeZas based on the specified type
        /// </summary>
        /// <param name="uris">The uris.</param>
        /// <param name="type">The type.</param>
        /// <param name="range">The range.</param>
        /// <param name="blockCount">The blockCount.</param>
        public Boolean LoadNormeZas(StringCollection uris, BaseTypeAttribute type, String range, int blockCount = -1)
        {
            // Formula URIs are split out of uris before batching and fetched separately after the
            // main results, so their results are appended at the end of the list.
            Cursor.Current = Cursors.WaitCursor;
            _SelNormeZas = null;
            var normeZas = new NormeZas();
            var hasExceptions = false;

            var formulaUris = GetFormulaUris(ref uris);
            
            // A blockCount of -1 means the BlockCount setting. The size is then cut to the number
            // of non-formula URIs, so 3 URIs with a setting of 50 give one batch of 3. With no
            // URIs left the size becomes 0, and the batching loops below run zero times.
            if (blockCount == -1)
            {
                blockCount = Convert.ToInt32(OfficeSettings.BlockCount);
            }

            // The batches are cut from tmpUris. After loading, uris is rewritten from it, for
            // example to restore the STATUS parameter.
            var tmpUris = uris.Clone();
            if (uris.Count < blockCount)
            {
                blockCount = uris.Count;
            }

            // The range text is parsed into a RangeUri, and the block below may change its
            // parameters before any request is made. Curve requests skip that block.
            var rng = new RangeUri { Uri = range };
            try
            {
                if (type != BaseTypeAttribute.Curve)
                {
                    // For an open-ended range with more URIs than the BlockCount setting, the
                    // range is rebuilt from the RangeURI parameters of ValidatedUris. With that
                    // many URIs or fewer, a Rescale parameter is added unless one is already
                    // present.
                    if (rng.IsOpenEnded)
                    {
                        // Open-ended Request
                        if (uris.Count > OfficeSettings.BlockCount)
                        {
                            // Request all
                            StringCollection valUris = new StringCollection(UriBase.GetParameter(ValidatedUris, "RangeURI"));

                            // With DataRange on, the range is widened to span all validated
                            // ranges: the earliest fragment-2 date becomes FromDate and the latest
                            // fragment-3 date becomes ToDate. For example, validated ranges d1..d3
                            // and d2..d6 give d1..d6. Null entries are skipped. If there are no
                            // non-null entries, the bounds stay at DateTime.MaxValue and
                            // DateTime.MinValue.
                            if (OfficeSettings.DataRange)
                            {
                                if (rng.IsOpenEnded)
                                {
                                    DateTime minRangeStart = DateTime.MaxValue;
                                    DateTime maxRangeEnd = DateTime.MinValue;
                                    foreach (String vu in valUris)
                                    {
                                        if (vu != null)
                                        {
                                            DateTime rangeStart = UriBase.GetFragmentAsDateTime(vu, 2);
                                            DateTime rangeEnd = UriBase.GetFragmentAsDateTime(vu, 3);
                                            if (rangeStart < minRangeStart)
                                            {
                                                minRangeStart = rangeStart;
                                            }

                                            if (rangeEnd > maxRangeEnd)
                                            {
                                                maxRangeEnd = rangeEnd;
                                            }
                                        }
                                    }

                                    rng.FromDate = minRangeStart;
                                    rng.ToDate = maxRangeEnd;
                                }
                            }
                            else
                            {
                                // use 1st range uri which should be the original range uri

                                if (rng.IsOpenEnded)
                                {
                                    rng.Uri = valUris[0];
                                }
                            }

                            // When DataRange is off, the first validated range URI replaces
                            // the range here, including the frequency just set.
                            if (!OfficeSettings.DataRange)
                            {
                                rng.Uri = valUris[0];
                            }
                        }
                        else if (!rng.HasParameter("Rescale"))
                        {
                            // If it is relative-default or relative-open ended or HTS-Latest
                            if (rng.IsDefault || rng.IsOpenEnded || rng.IsRelative)
                            {
                                rng.SetParameter("Rescale", "First");
                            }

                            // The enclosing branch runs only for open-ended ranges, so here First
                            // is overwritten with MinMax whenever DataRange is on.
                            if (rng.IsOpenEnded && OfficeSettings.DataRange)
                            {
                                rng.SetParameter("Rescale", "MinMax");
                            }
                        }
                    }
                }

                // Series, Profile, Curve and Vector cut tmpUris into batches of blockCount. For
                // example, 5 URIs with size 2 give [0,1], [2,3] and [4], the last shortened
                // because 4 + 2 reaches the count. Batches are requested concurrently on the
                // thread pool, but results are appended in batch order, not completion order, so
                // position i of the combined list belongs to URI i.
                switch (type)
                {
                    case BaseTypeAttribute.Series:
                        // check for last numbers and block count
                        var rangeRange = rng.IsRelative && ((rng.OriginalFrom != null && rng.OriginalFrom.StartsWith("L")) || (rng.OriginalTo != null && rng.OriginalTo.StartsWith("L")));
                        // rangeRange is set for a relative range whose original from or to bound
                        // starts with "L". The URIs are then reduced through UriBase.GetUris(…, 3,
                        // 3, true) with duplicates removed, and SelUris starts empty so it can
                        // collect the URIs the server actually returns.
                        if (rangeRange)
                        {
                            _SelUris = new StringCollection();
                            uris = new StringCollection(UriBase.GetUris(tmpUris, 3, 3, true));
                            uris.RemoveDuplicates();
                            tmpUris = uris.Clone();
                        }

                        int offset = 0;
                        var uriList = new List<String[]>();
                        var allUris = new StringCollection();

                        for (; offset < tmpUris.Count; offset += blockCount)
                        {
                            if (offset + blockCount >= tmpUris.Count)
                            {
                                blockCount = tmpUris.Count - offset;
                            }

                            uriList.Add(tmpUris.GetRange(offset, blockCount).ToArray());
                        }

                        // Here the read timezone setting is appended to the range. Profile, Curve
                        // and Vector send the range without it.
                        rng = rng.AppendTimezone(OfficeSettings.ReadTimezone);
                        var tasks = new List<Task<NormeZas>>();

                        try
                        {
                            foreach (String[] batchUris in uriList)
                            {
                                allUris.AddRange(batchUris);
                                // With ShowStatus on, each URI in the batch array gets STATUS=TRUE
                                // unless it already has a STATUS parameter or carries conversion
                                // parameters. The array is edited before its task starts, so the
                                // request includes the flag.
                                if (OfficeSettings.ShowStatus)
                                {
                                    for (int uriCounter = 0; uriCounter < batchUris.Length; uriCounter++)
                                    {
                                        ModelUri modelUri = new ModelUri(batchUris[uriCounter]);

                                        if (!modelUri.HasParameter("STATUS") && !modelUri.HasConversionParameters)
                                        {
                                            modelUri.SetParameter("STATUS", "TRUE");
                                        }

                                        batchUris[uriCounter] = modelUri.Uri;
                                    }
                                }
                                // Each iteration captures its own batchUris, so every task
                                // requests a different batch, and all tasks read the same rng.
                                var task = Task.Run(() => API.GetNormeZas(batchUris, rng.GetOriginalUri().Trim()));
                                tasks.Add(task);
                            }

                            // Blocks the calling thread until every task has finished, faulted or
                            // not. A fault inside a task does not throw here; it is read from
                            // task.Exception in the loop below. This catch therefore only sees
                            // errors raised while the tasks were being started.
                            WaitTasksSynchronously(tasks);
                        }
                        catch (Exception ex)
                        {
                            TaskDialog.Show("OnExecute", ResModule.LoadResString(265), ex);
                        }

                        // Each faulted batch gets its own error dialog, and the results of the
                        // batches that succeeded are still kept.
                        foreach (var task in tasks)
                        {
                            if (task.Exception == null)
                            {
                                normeZas.AddRange(task.Result);
                            }
                            else
                            {
                                TaskDialog.Show("OnComplete", ResModule.LoadResString(265), task.Exception);
                            }
                            // A batch that failed or came back short keeps its uris' places with
                            // failed results, so the tagging by position below stays in step.
                            while (!rangeRange && normeZas.Count < uriList.Take(tasks.IndexOf(task) + 1).Sum(b => b.Length))
                                normeZas.Add(new NormeZa { Exception = "No valid data found" });
                        }

                        // uris is rebuilt from tmpUris so the tags carry the caller's URIs. STATUS
                        // is removed from an entry whose counterpart in allUris has none. For
                        // rangeRange the counterpart is found by prefix, first through the
                        // curve-date form of the URI and then through its curve form; otherwise it
                        // is the entry at the same position.
                        if (OfficeSettings.ShowStatus)
                        {
                            // set original Uris so they can get the status field.
                            for (int uriCounter = 0; uriCounter < tmpUris.Count; uriCounter++)
                            {
                                ModelUri tmpUri = new ModelUri(tmpUris[uriCounter]);
                                if (rangeRange)
                                {
                                    if (allUris.ContainsStartingWith(tmpUri.GetCurveDateUri(), true))
                                    {
                                        if (!new ModelUri(@allUris.StartingWith(tmpUri.GetCurveDateUri(), true).First()).HasParameter("STATUS"))
                                        {
                                            tmpUri.RemoveParameter("STATUS");
                                        }
                                    }
                                    else if (allUris.ContainsStartingWith(tmpUri.GetCurveUri(), true) && !new ModelUri(@allUris.StartingWith(tmpUri.GetCurveUri(), true).First()).HasParameter("STATUS"))
                                    {
                                        tmpUri.RemoveParameter("STATUS");
                                    }
                                }
                                else
                                {
                                    if (!new ModelUri(allUris[uriCounter]).HasParameter("STATUS"))
                                    {
                                        tmpUri.RemoveParameter("STATUS");
                                    }
                                }
                                uris[uriCounter] = tmpUri.Uri;
                            }
                        }

                        // For rangeRange, results can't be matched by position. Each requested URI
                        // collects every result whose ModelUri starts with it, with the case flag
                        // set to true. Those results are tagged with their own ModelUri and their
                        // URIs are added to SelUris. A URI with no match is added to SelUris as it
                        // was requested.
                        if (rangeRange)
                        {
                            foreach (string vUri in tmpUris)
                            {
                                var vDatas = new NormeZas(normeZas.StartingWith(gd => gd.ModelUri, vUri, true));
                                if (vDatas.Count > 0)
                                {
                                    _SelUris.AddRange(vDatas.GetUris());
                                    foreach (NormeZa td in vDatas)
                                    {
                                        td.Tag = td.ModelUri;
                                    }
                                }
                                else
                                {
                                    _SelUris.Add(vUri);
                                }
                            }
                        }
                        else if (normeZas.Count > 0)
                        {
                            for (int i = 0; i < uris.Count; i++)
                            {
                                normeZas[i].Tag = uris[i];
                            }
                        }

                        // Formula results come after all URI results. With 3 URIs and 2 formulas
                        // they sit at positions 3 and 4 and are tagged formulaUris[0] and
                        // formulaUris[1]. When the API reports an exception, a dialog is shown,
                        // the formula results stay untagged, and the method's return value becomes
                        // true.
                        if (formulaUris.Count > 0)
                        {
                            normeZas.AddRange(API.GetNormeZasForFormulas(formulaUris, rng));
                            if (API.HasException)
                            {
                                TaskDialog.Show("Formulas", ResModule.LoadResString(265), API.Exception);
                                hasExceptions = true;
                            }
                            else
                            {
                                for (int i = uris.Count; i < formulaUris.Count + uris.Count; i++)
                                {
                                    normeZas[i].Tag = formulaUris[i - uris.Count];
                                }
                            }
                        }

                        break;

                    // Profile uses the same batching as Series but sends the URIs as given: no
                    // STATUS flag, no prefix matching, and no timezone on the range.
                    case BaseTypeAttribute.Profile:
                        offset = 0;
                        uriList = new List<String[]>();
                        allUris = new StringCollection();
                        for (; offset < tmpUris.Count; offset += blockCount)
                        {
                            if (offset + blockCount >= tmpUris.Count)
                            {
                                blockCount = tmpUris.Count - offset;
                            }

                            uriList.Add(tmpUris.GetRange(offset, blockCount).ToArray());
                        }

                        tasks = new List<Task<NormeZas>>();
                        try
                        {
                            foreach (String[] batchUris in uriList)
                            {
                                allUris.AddRange(batchUris);
                                var task = Task.Run(() => API.GetNormeZas(batchUris, rng.GetOriginalUri().Trim()));
                                tasks.Add(task);
                            }

                            WaitTasksSynchronously(tasks);
                        }
                        catch (Exception ex)
                        {
                            TaskDialog.Show("OnExecute", ResModule.LoadResString(265), ex);
                        }

                        foreach (var task in tasks)
                        {
                            if (task.Exception == null)
                            {
                                normeZas.AddRange(task.Result);
                            }
                            else
                            {
                                TaskDialog.Show("OnComplete", ResModule.LoadResString(265), task.Exception);
                            }
                            // A batch that failed or came back short keeps its uris' places with
                            // failed results, so the tagging by position below stays in step.
                            while (normeZas.Count < uriList.Take(tasks.IndexOf(task) + 1).Sum(b => b.Length))
                                normeZas.Add(new NormeZa { Exception = "No valid data found" });
                        }

                        if (normeZas.Count > 0)
                        {
                            for (int i = 0; i < uris.Count; i++)
                            {
                                normeZas[i].Tag = uris[i];
                            }
                        }

                        if (formulaUris.Count > 0)
                        {
                            normeZas.AddRange(API.GetNormeZasForFormulas(formulaUris, rng));
                            if (API.HasException)
                            {
                                TaskDialog.Show("Formulas", ResModule.LoadResString(265), API.Exception);
                                hasExceptions = true;
                            }
                            else
                            {
                                for (int i = uris.Count; i < formulaUris.Count + uris.Count; i++)
                                {
                                    normeZas[i].Tag = formulaUris[i - uris.Count];
                                }
                            }
                        }

                        break;

                    // Curve requests skip the open-ended and Rescale handling above. With
                    // rangeRange, or a range that has both a from and a to date, the URIs are
                    // reduced and deduplicated as in Series, and results are matched to each
                    // requested URI through its curve-URI prefix. Otherwise results are tagged by
                    // position from tmpUris.
                    case BaseTypeAttribute.Curve:
                        rangeRange = rng.IsRelative && ((rng.OriginalFrom != null && rng.OriginalFrom.StartsWith("L")) || (rng.OriginalTo != null && rng.OriginalTo.StartsWith("L")));
                        if (rangeRange || (rng.HasFromDate && rng.HasToDate))
                        {
                            uris = new StringCollection(UriBase.GetUris(tmpUris, 3, 3, true));
                            uris.RemoveDuplicates();
                            tmpUris = uris.Clone();
                            _SelUris = new StringCollection();
                        }

                        offset = 0;
                        uriList = new List<String[]>();
                        for (; offset < tmpUris.Count; offset += blockCount)
                        {
                            if (offset + blockCount >= tmpUris.Count)
                            {
                                blockCount = tmpUris.Count - offset;
                            }

                            uriList.Add(tmpUris.GetRange(offset, blockCount).ToArray());
                        }

                        tasks = new List<Task<NormeZas>>();
                        try
                        {
                            // Here the range is sent untrimmed and without the timezone setting.
                            tasks.AddRange(uriList.Select(batchUris => Task.Run(() => API.GetNormeZas(batchUris, rng.GetOriginalUri()))));
                            WaitTasksSynchronously(tasks);
                        }
                        catch (Exception ex)
                        {
                            TaskDialog.Show("OnExecute", ResModule.LoadResString(265), ex);
                        }

                        foreach (var task in tasks)
                        {
                            if (task.Exception == null)
                            {
                                normeZas.AddRange(task.Result);
                            }
                            else
                            {
                                TaskDialog.Show("OnComplete", ResModule.LoadResString(265), task.Exception);
                            }
                            // A batch that failed or came back short keeps its uris' places with
                            // failed results, so the tagging by position below stays in step.
                            while (!(rangeRange || (rng.HasFromDate && rng.HasToDate)) && normeZas.Count < uriList.Take(tasks.IndexOf(task) + 1).Sum(b => b.Length))
                                normeZas.Add(new NormeZa { Exception = "No valid data found" });
                        }

                        if (rangeRange || (rng.HasFromDate && rng.HasToDate))
                        {
                            foreach (String vUri in tmpUris)
                            {
                                var vDatas = new NormeZas(normeZas.StartingWith(gd => gd.ModelUri, new ModelUri(vUri).GetCurveUri(), true));
                                if (vDatas.Count > 0)
                                {
                                    _SelUris.AddRange(vDatas.GetUris());
                                    foreach (NormeZa td in vDatas)
                                    {
                                        td.Tag = td.ModelUri;
                                    }
                                }
                                else
                                {
                                    _SelUris.Add(vUri);
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < tmpUris.Count; i++)
                            {
                                normeZas[i].Tag = tmpUris[i];
                            }
                        }
                        break;

                    case BaseTypeAttribute.MultiDimension:

                        if (type != BaseTypeAttribute.MultiDimension)
                        {
                            if (uris.Count > 1)
                            {
                                TaskDialog.Show(ResModule.LoadResString(165));
                            }

                            if (uris.Count == 0)
                            {
                                break;
                            }

                            normeZas = API.GetNormeZas(new StringCollection(uris[0]), range.Trim());

                            if (API.HasException)
                            {
                                TaskDialog.Show("Structures", ResModule.LoadResString(265), API.Exception);
                                hasExceptions = true;
                                break;
                            }

                            if (normeZas.Count == 1)
                            {
                                normeZas[0].Tag = uris[0];
                            }
                        }
                        else
                        {
                            // The request goes out as one call with all URIs and the range text
                            // plus the read timezone, with no batching. An empty list stops here,
                            // and the method then returns false. After an API exception the dialog
                            // is shown, hasExceptions is set and tagging is skipped; otherwise
                            // result i is tagged uris[i].
                            if (uris.Count == 0)
                            {
                                break;
                            }

                            rng = range.Trim().AppendTimezone(OfficeSettings.ReadTimezone);
                            normeZas = API.GetNormeZas(uris, rng.GetOriginalUri());

                            if (API.HasException)
                            {
                                TaskDialog.Show("Data", ResModule.LoadResString(265), API.Exception);
                                hasExceptions = true;
                                break;
                            }

                            for (int i = 0; i < uris.Count; i++)
                            {
                                normeZas[i].Tag = uris[i];
                            }
                        }

                        break;

                    // Vector follows Series without the rangeRange handling: batches carry
                    // optional STATUS flags, results are tagged by position and formula results
                    // are appended. The range is sent without the timezone setting.
                    case BaseTypeAttribute.Vector:

                        offset = 0;
                        uriList = new List<String[]>();
                        allUris = new StringCollection();
                        for (; offset < tmpUris.Count; offset += blockCount)
                        {
                            if (offset + blockCount >= tmpUris.Count)
                            {
                                blockCount = tmpUris.Count - offset;
                            }

                            uriList.Add(tmpUris.GetRange(offset, blockCount).ToArray());
                        }

                        tasks = new List<Task<NormeZas>>();

                        try
                        {
                            foreach (String[] batchUris in uriList)
                            {
                                allUris.AddRange(batchUris);
                                if (OfficeSettings.ShowStatus)
                                {
                                    for (int uriCounter = 0; uriCounter < batchUris.Length; uriCounter++)
                                    {
                                        ModelUri modelUri = new ModelUri(batchUris[uriCounter]);

                                        if (!modelUri.HasParameter("STATUS") && !modelUri.HasConversionParameters)
                                        {
                                            modelUri.SetParameter("STATUS", "TRUE");
                                        }

                                        batchUris[uriCounter] = modelUri.Uri;
                                    }
                                }

                                var task = Task.Run(() => API.GetNormeZas(batchUris, rng.GetOriginalUri().Trim()));
                                tasks.Add(task);
                            }

                            WaitTasksSynchronously(tasks);
                        }
                        catch (Exception ex)
                        {
                            TaskDialog.Show("OnExecute", ResModule.LoadResString(265), ex);
                        }

                        foreach (Task<NormeZas> task in tasks)
                        {
                            if (task.Exception == null)
                            {
                                normeZas.AddRange(task.Result);
                            }
                            else
                            {
                                TaskDialog.Show("OnComplete", ResModule.LoadResString(265), task.Exception);
                            }
                            // A batch that failed or came back short keeps its uris' places with
                            // failed results, so the tagging by position below stays in step.
                            while (normeZas.Count < uriList.Take(tasks.IndexOf(task) + 1).Sum(b => b.Length))
                                normeZas.Add(new NormeZa { Exception = "No valid data found" });
                        }

                        // Each URI is restored from tmpUris, and STATUS is removed when the sent
                        // URI at the same index had none, so uris and the padded results line up
                        // one to one for the tagging below.
                        if (OfficeSettings.ShowStatus)
                        {
                            // set original Uris so they can get the status field.
                            for (int i = 0; i < tmpUris.Count; i++)
                            {
                                ModelUri original = new ModelUri(tmpUris[i]);
                                if (!new ModelUri(allUris[i]).HasParameter("STATUS"))
                                {
                                    original.RemoveParameter("STATUS");
                                }

                                uris[i] = original.Uri;
                            }
                        }

                        if (normeZas.Count > 0)
                        {
                            for (int i = 0; i < uris.Count; i++)
                            {
                                normeZas[i].Tag = uris[i];
                            }
                        }

                        if (formulaUris.Count > 0)
                        {
                            normeZas.AddRange(API.GetNormeZasForFormulas(formulaUris, rng));
                            if (API.HasException)
                            {
                                TaskDialog.Show("Formulas", ResModule.LoadResString(265), API.Exception);
                                hasExceptions = true;
                            }
                            else
                            {
                                for (int i = uris.Count; i < formulaUris.Count + uris.Count; i++)
                                {
                                    normeZas[i].Tag = formulaUris[i - uris.Count];
                                }
                            }
                        }

                        break;

                    // Any other type sends no request. normeZas stays empty and the method returns
                    // false.
                    default:
                        break;
                }

                // The list is published even when empty, replacing the null set on entry.
                SelNormeZas = normeZas;

                Cursor.Current = Cursors.Default;

                // True means there are results, or an exception was flagged and shown for a
                // formula, structure or data request. False also comes back from the catch below
                // after any step threw, once the error is logged.
                return (_SelNormeZas != null && _SelNormeZas.Count > 0) || hasExceptions;
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "An exception occurred while loading normezas");
                return false;
            }
        }

        /// <summary>
        /// Moves every URI that VersionBase marks as a source formula out of uris into a new list,
        /// keeping their order. The index steps back after each removal so the element shifted into
        /// that slot is checked too. For example, [a, f1, f2, b] leaves uris as [a, b] and returns
        /// [f1, f2]. The collection passed to LoadNormeZas is changed in place.
        /// </summary>
        private StringCollection GetFormulaUris(ref StringCollection uris)
        {
            StringCollection formulaUris = new StringCollection();
            for (int i = 0; i < uris.Count; i++)
            {
                if (VersionBase.IsSourceFormula(uris[i]))
                {
                    formulaUris.Add(uris[i]);
                    uris.Remove(uris[i]);
                    i--;
                }
            }

            return formulaUris;
        }
        #endregion

        /// <summary>
        /// Polls every 500 ms, blocking the calling thread, until all tasks have completed,
        /// including faulted or cancelled ones. It doesn't throw for a task's own failure, and an
        /// empty list returns at once.
        /// </summary>
        private static void WaitTasksSynchronously<T>(List<Task<T>> tasks)
        {
            while (!tasks.All(t => t.IsCompleted))
            {
                Task.Delay(500).Wait();
            }
        }

        #region GetExceptionCellsList

        /// <summary>
        /// Builds a text of the cells in ExceptionCells, starting with a newline and giving one
        /// line per cell as sheet:address:comment text with the $ signs removed, for example
        /// Sheet1:B4:… An address whose text already appears in the message built so far is not
        /// added again.
        /// </summary>
        internal string GetExceptionCellsList()
        {
            var msg = Environment.NewLine;
            foreach (var each in ExceptionCells)
            {
                var message = each.get_Address().Replace("$",string.Empty);
                if (!msg.Contains(message))
                {
                    msg += each.Worksheet.Name + ":" + message + ":" + each.Comment.Text() + Environment.NewLine;
                }
            }

            return msg;
        }

        #endregion ExceptionCells

        #region ShowSelectProperties

        public DialogResult ShowSelectProperties()
        {
            return ShowSelectProperties(null, null);
        }

        public DialogResult ShowSelectProperties(StringCollection uris)
        {
            return ShowSelectProperties(uris, null);
        }

        public DialogResult ShowSelectProperties(SelectDataOptions options)
        {
            return ShowSelectProperties(null, options);
        }

        /// <summary>
        /// Same reset as ShowSelectData, except that properties and search criteria are cleared
        /// instead of loaded results and data options. The form gets mode 1.
        /// </summary>
        public DialogResult ShowSelectProperties(StringCollection uris, SelectDataOptions options)
        {
            Forms.Cursor.Current = Forms.Cursors.WaitCursor;
            _SelItems = null;
            _SelUris = null;
            _SelProperties = null;
            _SelSearchCriteria = null;
            using (frmSelectData form = new frmSelectData(this, uris, options, 1))
            {
                DialogResult = form.ShowDialog();
                return DialogResult;
            }
        }

        /// <summary>
        /// Passes names to the form as an extra argument; otherwise identical to the overload
        /// above.
        /// </summary>
        public DialogResult ShowSelectProperties(StringCollection uris, SelectDataOptions options, StringCollection names)
        {
            Forms.Cursor.Current = Forms.Cursors.WaitCursor;
            _SelItems = null;
            _SelUris = null;
            _SelProperties = null;
            _SelSearchCriteria = null;
            using (frmSelectData form = new frmSelectData(this, uris, options, 1, names))
            {
                DialogResult = form.ShowDialog();
                return DialogResult;
            }
        }

        #endregion

        #region ShowSelectAttributes

        public DialogResult ShowSelectAttributes()
        {
            return ShowSelectAttributes(null, null);
        }

        public DialogResult ShowSelectAttributes(StringCollection uris)
        {
            return ShowSelectAttributes(uris, null);
        }

        public DialogResult ShowSelectAttributes(SelectDataOptions options)
        {
            return ShowSelectAttributes(null, options);
        }

        /// <summary>
        /// Clears the same four fields as ShowSelectProperties and opens the form with mode 2.
        /// </summary>
        public DialogResult ShowSelectAttributes(StringCollection uris, SelectDataOptions options)
        {
            Forms.Cursor.Current = Forms.Cursors.WaitCursor;
            _SelItems = null;
            _SelUris = null;
            _SelProperties = null;
            _SelSearchCriteria = null;
            using (frmSelectData form = new frmSelectData(this, uris, options, 2))
            {
                DialogResult = form.ShowDialog();
                return DialogResult;
            }
        }

        /// <summary>
        /// Passes mode 2, the same mode as the overload without names.
        /// </summary>
        public DialogResult ShowSelectAttributes(StringCollection uris, SelectDataOptions options, StringCollection names)
        {
            Forms.Cursor.Current = Forms.Cursors.WaitCursor;
            _SelItems = null;
            _SelUris = null;
            _SelProperties = null;
            _SelSearchCriteria = null;
            using (frmSelectData form = new frmSelectData(this, uris, options, 2, names))
            {
                DialogResult = form.ShowDialog();
                return DialogResult;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Parses a preference string into the given options object, or into a new one when none is
        /// passed. Entries are separated by ';' and split on '~', '"' and '&amp;' with empty parts
        /// dropped. Anything after the second part is joined back without separators, so
        /// "replace~a&amp;b" stores "ab". Keys are compared in lower case. Unknown keys and entries
        /// with fewer than two parts are skipped. A null string or any exception is logged, and the
        /// options filled so far are returned.
        /// </summary>
        internal SelectDataOptions GetPreferences(string preferences, SelectDataOptions options = null)
        {
            if (options == null)
            {
                options = new SelectDataOptions();
            }

            try
            {
                string[] arr;
                arr = preferences.Split(';');

                for (int i = 0; i < arr.Length; i++)
                {
                    char[] delimiter = { '~', '"', '&' };
                    String[] config = arr[i].Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                    if (config.Length >= 2)
                    {
                        if (config.Length > 2)
                        {
                            config[1] = String.Join("", config.Skip(1));
                        }

                        String tmpValue = config[0].ToLower();
                        switch (tmpValue)
                        {
                            case "reverse":
                            case "clearcontents":
                            case "showheader":
                            case "includeunseen":
                                // Boolean keys accept true or false, or an integer where any
                                // nonzero number means true. Text that is neither leaves the value
                                // false, so "showheader~yes" turns the header off.
                                Boolean tmpBool;
                                if (!Boolean.TryParse(config[1], out tmpBool))
                                {
                                    int vTmpInt;
                                    if (Int32.TryParse(config[1], out vTmpInt))
                                    {
                                        tmpBool = Convert.ToBoolean(vTmpInt);
                                    }
                                }

                                if (tmpValue == "reverse")
                                {
                                    options.ReverseOrder = tmpBool;
                                }
                                else if (tmpValue == "showheader")
                                {
                                    options.ShowHeader = tmpBool;
                                }
                                else if (tmpValue == "clearcontents")
                                {
                                    options.ClearContents = tmpBool;
                                }
                                else if (tmpValue == "includeunseen")
                                {
                                    options.UnseenTenors = tmpBool;
                                }

                                break;

                            case "replace":
                                options.ReplaceValue = config[1];
                                break;

                            case "skip":
                                int skipping;
                                // Numeric keys are stored only when the value parses as an
                                // integer. The enum casts accept any integer without checking it
                                // against the defined members.
                                if (Int32.TryParse(config[1], out skipping))
                                {
                                    options.Skip = (SkipOption)skipping;
                                }
                                break;

                            case "headerformat":
                                options.SelHeader = config[1];
                                break;

                            case "precision":
                                int tmpPrecision;
                                if (Int32.TryParse(config[1], out tmpPrecision))
                                {
                                    options.Precision = tmpPrecision;
                                }

                                break;

                            case "curveindexeskind":
                                int tmpkind;
                                if (Int32.TryParse(config[1], out tmpkind))
                                {
                                    options.CurveIndexes = (CurveIndexesOption)tmpkind;
                                }

                                break;

                            case "tenororder":
                                int tmpOrder;
                                if (Int32.TryParse(config[1], out tmpOrder))
                                {
                                    options.TenorOrder = (TenorSortOrder)tmpOrder;
                                }
                                break;

                            case "rangeuri":
                                options.Range = config[1];
                                break;

                            case "displaymode":
                                int tmptVal;
                                if (Int32.TryParse(config[1], out tmptVal))
                                {
                                    options.DisplayMode = (DisplayType)tmptVal;
                                }

                                break;

                            case "tenorfilter":
                                TenorCategory cat;
                                // Flag categories are written with '|' between names. It is turned
                                // back into the ',' that Enum.TryParse expects, so "A|B" parses as
                                // A, B, and GeneratePreference does the reverse.
                                if (Enum.TryParse(config[1].Replace('|', ','), out cat))
                                {
                                    options.TenorFilterCategories.Categories = cat;
                                }

                                break;

                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while getting the preferences");
            }

            return options;
        }

        /// <summary>
        /// Walks every category of the grid and its nested items depth first, appending tag~value;
        /// for each tagged item, then drops the final ';'. A grid whose items give reverse true and
        /// precision 4 yields "reverse~1;precision~4", which GetPreferences reads back.
        /// </summary>
        internal string GetPreferenceString(AxPropertyGrid propertyGrid)
        {
            string prefString = string.Empty;
            foreach (PropertyGridItem categories in propertyGrid.Categories)
            {
                GeneratePreference(categories, ref prefString);
            }

            return prefString.Remove(prefString.Length - 1);
        }

        /// <summary>
        /// Children are visited whether or not their parent has a tag, so untagged groups are still
        /// searched but only tagged items add entries. Booleans are written as 1 or 0. An enum
        /// tagged headerformat is written as the header format text for its id, not as the id. A
        /// tenorfilter value has its commas replaced by '|', which GetPreferences turns back.
        /// </summary>
        private void GeneratePreference(PropertyGridItem item, ref string prefString)
        {
            foreach (PropertyGridItem children in item.Childs)
            {
                if (children.Tag != null)
                {
                    var itemType = children.Type;
                    Object itemValue;
                    switch (itemType)
                    {
                        case PropertyItemType.PropertyItemBool:
                            itemValue = (Boolean)children.Value == true ? 1 : 0;
                            break;

                        case PropertyItemType.PropertyItemEnum:
                            Object tmpVal;
                            string tmpTag = children.Tag as string;
                            if (tmpTag != null && tmpTag == "headerformat")
                            {
                                tmpVal = GetHeaderFormat((int)children.Value);
                            }
                            else
                            {
                                tmpVal = children.Value;
                            }
                            itemValue = tmpVal;
                            
                            break;

                        default:
                            itemValue = children.Tag.Equals("tenorfilter") ? children.Value.ToString().Replace(',', '|') : children.Value;
                            break;
                    }

                    Object tag = itemValue;
                    prefString += children.Tag + "~" + tag;
                    prefString += ';';
                }

                GeneratePreference(children, ref prefString);
            }
        }

        /// <summary>
        /// Returns true when none of the URIs passes the permission filter, after an access-denied
        /// dialog that lists every requested URI. When at least one URI is permitted it returns
        /// false and shows no dialog.
        /// </summary>
        internal Boolean CheckPermission(string[] uris, Permission permission)
        {
            ICollection<String> validIds = new StringCollection(IdeApp.API.PolicyControl.FilterUris(ModelUri.GetModelInfoUris(new StringCollection(uris)), permission));

            if (validIds.Count == 0)
            {
                ErrorDialog.Show(GenericError.AccessDenied, uris.Join(Environment.NewLine));
            }

            return validIds.Count == 0;
        }

        /// <summary>
        /// Opens the calendar form, passing allDates and rangeUri unchanged.
        /// </summary>
        internal DialogResult ShowCalendar(bool allDates, string rangeUri)
        {
            Forms.Cursor.Current = Forms.Cursors.WaitCursor;
            using (frmCalendar form = new frmCalendar(this, allDates, rangeUri))
            {
                DialogResult = form.ShowDialog();
                return DialogResult;
            }
        }

        /// <summary>
        /// Opens the refresh form for the workbook and records the result in DialogResult.
        /// </summary>
        internal DialogResult ShowRefresh(Excel.Workbook wb)
        {
            Forms.Cursor.Current = Forms.Cursors.WaitCursor;
            using (frmRefresh form = new frmRefresh(wb, this))
            {
                DialogResult = form.ShowDialog();
                return DialogResult;
            }
        }

        #region ShowOptions

        /// <summary>
        /// Header formats are loaded before the options pages open. The two handlers are attached
        /// only while the modal options dialog is shown and detached after it returns, so settings
        /// events raised at other times don't reach this manager.
        /// </summary>
        internal void ShowOptions()
        {

            InitializeHeaderFormats();

            SettingsManager.OnPageAction += Settings_OnPageAction;
            SettingsManager.OnChange += Settings_OnChange;
            SettingsManager.ShowOptions();
            SettingsManager.OnPageAction -= Settings_OnPageAction;
            SettingsManager.OnChange -= Settings_OnChange;
        }

        /// <summary>
        /// Runs for each changed setting. A change to the header formats drops the cache so the
        /// next read reloads it. OfficeSettings is reloaded for every change, and the status list
        /// only for the chart viewer statuses key. Every plugin is then told through a
        /// SettingsChanged message that carries the event.
        /// </summary>
        private void Settings_OnChange(object sender, SettingEventArgs e)
        {
            if (e.Key == "Settings.HeaderFormats")
            {
                ResetHeaderFormats();
            }
            // Update settings used in COM
            OfficeSettings.Initialize();

            if (e.Key == "Settings.ChartViewer.Statuses")
            {
                // Update Statuses in COM
                DataHandler.Statuses.Initialize(true);
            }

            MyApp.Plugins.SendIdeMessage(new OfficeMsgEventArgs(OfficeMsg.SettingsChanged, e));
        }

        /// <summary>
        /// Answers requests only from the header-formats page, and only while connected. When the
        /// page asks for "Fields" in any letter case, LParam receives one string per filterable
        /// template property, with its name and description separated by CR LF.
        /// </summary>
        private void Settings_OnPageAction(object sender, OptionPageEventArgs e)
        {
            if (e.Key != "Settings.HeaderFormats" || !Connected)
            {
                return;
            }

            if (e.WParam != null)
            {
                if (string.Compare(e.WParam.ToString(), "Fields", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    e.LParam = Types.Templates.GetFilterableProperties().Select(tp => tp.Name + "\r\n" + tp.Description).ToList();
                }
            }
        }

        #endregion

        /// <summary>
        /// Opens the About form with this manager and records its result.
        /// </summary>
        internal DialogResult ShowAbout()
        {
            Forms.Cursor.Current = Forms.Cursors.WaitCursor;
            using (frmAbout form = new frmAbout(this))
            {
                DialogResult = form.ShowDialog();
                return DialogResult;
            }
        }

        #endregion

        /// <summary>
        /// Created on first access and kept for the manager's lifetime. DoRefresh runs its
        /// "AutoRefresh Sheets" action through it.
        /// </summary>
        internal GdmAddInActions AddInActions
        {
            get { return _AddInActions ?? (_AddInActions = new GdmAddInActions()); }
        }


        #region HeaderFormat

        /// <summary>
        /// Cache of the header formats. Null means not loaded yet, and ResetHeaderFormats clears it
        /// so the next read rebuilds it.
        /// </summary>
        private ReadOnlyPropertyItems _HeaderFormats;

        /// <summary>
        /// Builds the two defaults, Simple and Standard, from resource strings, with Standard given
        /// id -1. They are passed to CommonDialogs.GetHeaderFormats together with the main settings
        /// key and two further keys, and the result is stored read-only. Does nothing when the
        /// cache is already loaded.
        /// </summary>
        private void InitializeHeaderFormats()
        {
            if (_HeaderFormats != null)
            {
                return;
            }

            PropertyItems items = new PropertyItems();
            items.Add(new PropertyItem("Simple", BaseType.String, UriBase.Unescape(ResModule.LoadResString(201))));
            items.Add(new PropertyItem("Standard", BaseType.String, UriBase.Unescape(ResModule.LoadResString(202))) {Id = -1});

            PropertyItems defaultItems = items;
            _HeaderFormats = CommonDialogs.GetHeaderFormats("Settings.HeaderFormats", new string[] { "Settings.Xla.HeaderFormats", "Settings.XLAddIn.HeaderFormats" }, defaultItems).AsReadOnly();
        }

        /// <summary>
        /// Loads the cache on first use, and again after a change to the header formats setting.
        /// </summary>
        internal ReadOnlyPropertyItems GetHeaderFormats()
        {
            if (_HeaderFormats == null)
            {
                InitializeHeaderFormats();
            }

            return _HeaderFormats;
        }

        /// <summary>
        /// A null or empty name picks the entry with id -1, the id given to the Standard default;
        /// any other name is looked up by name. A missing entry yields an empty string, not null.
        /// </summary>
        internal string GetHeaderFormat(string name)
        {
            ReadOnlyPropertyItem item = string.IsNullOrEmpty(name) ? BaseExtensions.Find(GetHeaderFormats(), -1) : GetHeaderFormats().Find(name, FindByMethod.Name);
            return item is null ? string.Empty : item.Value;
        }

        /// <summary>
        /// Looks an entry up by the id stored in grid items; an unknown id gives an empty string.
        /// </summary>
        internal string GetHeaderFormat(int id)
        {
            ReadOnlyPropertyItem item = BaseExtensions.Find(GetHeaderFormats(), id);
            return item is null ? string.Empty : item.Value;
        }
        /// <summary>
        /// Fills an enum grid item with a "None" choice valued -2, followed by each header format
        /// under its id, then selects the entry whose data is -1. GeneratePreference later maps the
        /// chosen id back to its format text through GetHeaderFormat(int).
        /// </summary>
        internal void PopulateHeaderFormats(PropertyGridItem item)
        {
            item.Constraints.Add("None", -2);
            foreach (var tmpItem in GetHeaderFormats())
            {
                item.Constraints.Add(tmpItem.Name, tmpItem.Id);
            }

            item.SelectItemByData(-1);
        }

        internal string GetHeaderFormat()
        {
            return GetHeaderFormat(null);
        }

        private void ResetHeaderFormats()
        {
            _HeaderFormats = null;
        }

        #endregion
        #region sparse data

        /// <summary>
        /// Tags each result with its display name and passes an empty collections dictionary to
        /// DataHandler. Unlike LoadSeriesData, it neither removes failed results nor separates
        /// duplicate names.
        /// </summary>
        public void LoadSparseData(Excel.Range range, NormeZas normeZas, SelectDataOptions options)
        {
            foreach (var normeZa in normeZas)
            {
                normeZa.Tag = normeZa.DisplayName;
            }

            Dictionary<string, List<ExcelUri>> collections = new Dictionary<string, List<ExcelUri>>();
            DataHandler.LoadSparseSeriesData(range, normeZas, options, collections);
        }

        #endregion

        /// <summary>
        /// Removes results that carry an exception before loading, stepping the index back after
        /// each removal so none is skipped. Each remaining result is keyed by display name; a name
        /// already taken gets the result's position added, so each result keeps its own column,
        /// headed by its name.
        /// </summary>
        public void LoadSeriesData(Excel.Range range, NormeZas normeZas, SelectDataOptions options)
        {
            Dictionary<string, List<ExcelUri>> collections = new Dictionary<string, List<ExcelUri>>();
            int count = normeZas.Count;
            for (int offset = 0; offset < count; offset++)
            {
                NormeZa normeZa = normeZas[offset];
                if (!normeZa.HasException)
                {
                    // Offsets count positions after earlier removals. For [A, failed, A] the
                    // failed result goes, the second A moves to offset 1 and is tagged "A#1", and
                    // its ExcelUri records offset 1 as well.
                    normeZa.Tag = collections.ContainsKey(normeZa.DisplayName) ? normeZa.DisplayName + "#" + offset : normeZa.DisplayName;
                    collections.Add(normeZa.Tag.ToString(), new List<ExcelUri> { new ExcelUri(normeZa.DisplayName, offset) });
                }
                else
                {
                    normeZas.RemoveAt(offset);
                    count--;
                    offset--;
                }
            }

            // The range string is rewritten before loading. With a holiday calendar, the
            // calendar's code replaces the frequency. options.Range receives the rebuilt URI in
            // every case, so the caller's options object sees the change.
            var v =  new RangeUri(options.Range);

            if (v.HasHolidayCalendar)
            {
                v.Frequency = v.HolidayCalendar.Code;
            }
            
            options.Range = v.GetOriginalUri();

            // The filtered list is the same object the caller passed, now without its failed
            // results.
            SelNormeZas = normeZas;
     
            DataHandler.LoadSeriesData(range, collections, options);
        }

        /// <summary>
        /// Writes calendars at the range once the calendar selection dialog returns OK. The current
        /// region is cleared first only when ClearBlock is set. Which display call is used depends
        /// on whether VersionInfo is at least 4.4.4.
        /// </summary>
        internal void CreateCalendars(Excel.Range rng)
        {
            if (ShowSelectCalendar() == System.Windows.Forms.DialogResult.OK)
            {
                if (OfficeSettings.ClearBlock)
                {
                    rng.CurrentRegion.ClearContents();
                }

                if (VersionInfo.IsGreaterThanEqualTo("4.4.4"))
                {
                    DataHandler.DisplayCalendarIndexes(rng, new SelectDataOptions(), null);
                }
                else
                {
                    DataHandler.DisplayCalendars(rng);
                }
            }
        }

        /// <summary>
        /// Starts from the top-left cell. If that cell holds a value that isn't a range URI, the
        /// range used from then on is the cell one column to its left. Unless that cell is in
        /// column 1, the calendar URIs DataHandler finds there are passed to the dialog. The region
        /// is cleared only when the dialog returns OK and SelUris holds at least one URI.
        /// </summary>
        internal void CreateCalendarsForUris(Excel.Range rng)
        {
            StringCollection uris = new StringCollection();
            rng = rng.Resize[1, 1];
            if (rng.Value2 != null && !RangeUri.IsRangeUri(rng.Value2.ToString().Trim()))
            {
                var firstColumn = rng.Offset[0, -1];
                while (rng.Value2 != null && !RangeUri.IsRangeUri(rng.Value2.ToString().Trim()) && rng.Column != 1)
                {
                    rng = rng.Offset[0, -1];
                }

                rng = firstColumn;
            }
            if (rng.Column != 1)
            {
                uris = new StringCollection(DataHandler.GetCalendarUris(rng).Keys);
            }

            if (ShowSelectCalendar(uris) == System.Windows.Forms.DialogResult.OK && SelUris.Count>0)
            {
                rng.CurrentRegion.ClearContents();
                if (VersionInfo.IsGreaterThanEqualTo("4.4.4"))
                {
                    DataHandler.DisplayCalendarIndexes(rng, new SelectDataOptions(), null);
                }
                else
                {
                    DataHandler.DisplayCalendars(rng);
                }
            }
        }

        private System.Windows.Forms.DialogResult ShowSelectCalendar()
        {
            using (frmSelectCalendar form = new frmSelectCalendar(this))
            {
                DialogResult = form.ShowDialog();
                return DialogResult;
            }
        }

        private System.Windows.Forms.DialogResult ShowSelectCalendar(StringCollection uris)
        {
            using (frmSelectCalendar form = new frmSelectCalendar(this, uris))
            {
                DialogResult = form.ShowDialog();
                return DialogResult;
            }
        }

        /// <summary>
        /// Cells marked as failed, which GetExceptionCellsList reports.
        /// </summary>
        internal List<Excel.Range> ExceptionCells = new List<Excel.Range>();

        #region Constructors

        /// <summary>
        /// Initializes the base manager with the shared MyApp.IdeApp and loads OfficeSettings. A
        /// failure is logged instead of thrown, so construction always completes.
        /// </summary>
        public OfficeManager()
        {
            Logger.Add(LoggingLevel.Verbose, "Initializing OfficeManager");
            try
            {
                base.Initialize(MyApp.IdeApp);
                OfficeSettings.Initialize();
                Logger.Add(LoggingLevel.Verbose, "OfficeManager initialization successful");
            }
            catch(Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "There was an exception thrown while initializing OfficeManager");
            }

        }

        /// <summary>
        /// Runs the default initialization, then connects both the IDE application and the contract
        /// API to the server.
        /// </summary>
        public OfficeManager(ServerUri uri)
            : this()
        {
            Connect(uri);
        }

        /// <summary>
        /// This constructor and the next pass their argument to the matching base constructor and
        /// load OfficeSettings, without the default constructor's logging and exception handling.
        /// </summary>
        public OfficeManager(GdmActions actions)
            : base(actions)
        {
            OfficeSettings.Initialize();
        }

        public OfficeManager(IdeAppExt ideApp)
            : base(ideApp)
        {
            OfficeSettings.Initialize();
        }

        #endregion

        #region Disposers

        /// <summary>
        /// Drops every selection and resets both option objects in place, then resets the base
        /// manager and MyApp.IdeApp. Disconnect calls it after disconnecting a connected IDE
        /// application.
        /// </summary>
        private void Reset()
        {
            _SelItems = null;
            _SelUris = null;
            _SelProperties = null;
            _SelDataOptions.Reset();
            _RefreshOptions.Reset();
            _SelPropertyValues = null;
            _SelSearchCriteria = null;
            _SelCollectionPropertyRows = null;
            _SelNormeZas = null;
            _SelProfileProperties = null;
            _SelAttributes = null;
            _SelProfilePropertyValues = null;
            _ValidatedUris = null;
            _SelCalendarTypes = null;
            base.Reset();
            MyApp.IdeApp.Reset();
        }

        #endregion

        /// <summary>
        /// These three properties read the IDE application's current state on every access.
        /// </summary>
        internal Boolean Listening
        {
            get { return IdeApp.Listening; }
        }

        #region Logon/Logoff Methods

        internal ConnectionStatus ServerStatus
        {
            get { return IdeApp.ServerStatus; }
        }

        internal ConnectionStatus SocketStatus
        {
            get { return IdeApp.SocketStatus; }
        }

        /// <summary>
        /// Connects the IDE application first. Each call then builds a new ContractActions that
        /// replaces any previous one.
        /// </summary>
        internal void Connect(ServerUri uri)
        {
            MyApp.IdeApp.Connect(uri);
            _ContractAPI = new ContractActions();
            _ContractAPI.Connect(uri);
        }

        /// <summary>
        /// True until the first Connect() call has shown the server dialog, which receives this
        /// value.
        /// </summary>
        internal Boolean _FirstConnect = true;
        private bool _IsDisconnecting;

        /// <summary>
        /// IsDisconnecting reads true while this runs. Selection state is cleared only if the IDE
        /// was connected, but the active workbook's cached helper is disposed and removed from
        /// ExcelHandler's cache either way. Exceptions are logged, and the flag is cleared
        /// afterwards on both paths.
        /// </summary>
        internal void Disconnect()
        {
            try
            {
                _IsDisconnecting = true;
                if (IdeApp.Connected)
                {
                    MyApp.IdeApp.Disconnect();
                    Reset();
                }

                var wb = MyApp.ExcelApp.ActiveWorkbook;
                if (wb != null && ExcelHandler.GdmCachedHelpers.ContainsKey(wb.FullName))
                {
                    ExcelHandler.GdmCachedHelpers[wb.FullName].Dispose();   // Dispose it before removing it
                    ExcelHandler.GdmCachedHelpers.Remove(wb.FullName);
                }

            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "There was an exception thrown while disconnecting from the server.");
            }
            _IsDisconnecting = false;
        }

        internal bool IsDisconnecting
        {
            get { return _IsDisconnecting; }
        }

        /// <summary>
        /// Returns at once when already connected. Otherwise it shows the server selection dialog
        /// with the banner image, attaching Dialogs_OnConnection only for the dialog's duration and
        /// removing the banner afterwards. The first call passes true to the dialog and every later
        /// call passes false. The return value is the connection state after the dialog.
        /// </summary>
        internal bool Connect()
        {
            _IsDisconnecting = false;
            if (Connected)
            {
                return Connected;
            }

            Dialogs.Banner = ResModule.LoadResImage("GxaCBanner", ImageSize.Large);
            Dialogs.OnConnection += Dialogs_OnConnection;
            Dialogs.ShowSelectServer(_FirstConnect);
            Dialogs.OnConnection -= Dialogs_OnConnection;
            Dialogs.Banner = null;
            _FirstConnect = false;
            return Connected;
        }

        /// <summary>
        /// Raised by the server dialog. In a test pass it hands back a clone of the server URI,
        /// stamped with the client name and version, and sets Update. Otherwise it stamps the
        /// dialog's selected URI the same way and performs the login tasks with it.
        /// </summary>
        private void Dialogs_OnConnection(object sender, ConnectionEventArgs e)
        {
            // Agent  name
            const string ClientName = "GdmExcelAddIn";
            // The version comes from the executing assembly, which is this add-in.
            var ClientVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            if (e.Testing)
            {
                e.UpdateUri = e.ServerUri.Clone(ServerCloneOption.None);
                e.UpdateUri.ClientName = ClientName;
                e.UpdateUri.ClientVersion = ClientVersion;
                e.Update = true;
            }
            else
            {
                ServerUri uri = Dialogs.SelServerUri;
                uri.ClientName = ClientName;
                uri.ClientVersion = ClientVersion;
                // Connection testing has passed, connect to the GDM server using the configured server uri
                LoginOption opts;
                // On success, an expiring password reported alongside an update URI shows a
                // notice, and the new password is taken from that URI before connecting. After
                // connecting, the add-in buttons are refreshed, and when RefreshFunctions is on
                // ExcelHandler.ConnectToGdm is called for the active workbook. On failure the
                // connection is cancelled, with a message first when the password expires.
                if (MyApp.IdeApp.PerformLoginTasks(uri, e, out opts))
                {
                    if (opts.HasFlag(LoginOption.PasswordExpires))
                    {
                        if (e.Update)
                        {
                            if (e.UpdateUri != null)
                            {
                                TaskDialog.Show("Change Password", ResModule.LoadResString(115));

                                uri.Password = e.UpdateUri.Password;
                            }
                        }
                    }

                    Connect(uri);

                    GdmAddinModule.CurrentInstance?.RefreshButtonState(true);

                    if (OfficeSettings.RefreshFunctions)
                    {
                        var fullname = MyApp.ExcelApp?.ActiveWorkbook?.FullName;
                        if (!string.IsNullOrEmpty(fullname))
                        {
                            ExcelHandler.ConnectToGdm(fullname, true);
                        }
                    }
                }
                else
                {
                    if (opts.HasFlag(LoginOption.PasswordExpires))
                    {
                        TaskDialog.Show(ResModule.LoadResString(116));
                    }
                    e.Cancel = true;
                }
            }
        }

        #endregion
    }
}
