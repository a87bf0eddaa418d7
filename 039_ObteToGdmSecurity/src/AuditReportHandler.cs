/*
 * Runs paged audit-log searches for the security manager's report view and turns audit records
 * into exportable reports. AuditReportHandler takes the search criteria from the report task and
 * fetches one page at a time through the manager's API. A BackgroundWorker chain appends a range
 * of pages one after another. AuditInfoReportHandler renders the collected AuditInfo records as
 * XML, HTML, PDF or spreadsheet output, adding each user's full name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Transforms;

namespace ObteTo.Gdm.Security
{
  using XtremeCommandBars;

  public partial class SecurityManager : Ixbetia.WinACL.Dialogs, IGdmBaseAPI, IDialogsContext, ITransformContext, IStoreBase, ISecurityLists, IManagedSecurityActions, IPopulateLists<SecurityType>, IDisposable
  {
  #region class AuditReportHandler
  private partial class AuditReportHandler : ReportHandlerUI
  {
    #region Private Members

    private readonly SecurityManager _Manager;
    private AuditSearchCriteria _Criteria;
    private SearchResultNavigator _Navigator;
    /// <summary>
    /// Page-number edit box on the command bar; ExecCriteria and ShowResults write the navigator's
    /// current page text into it.
    /// </summary>
    private CommandBarEdit _FetchPtr;
    /// <summary>
    /// Label beside the page box whose caption becomes " of N" once the total page count is known.
    /// </summary>
    private CommandBarControl _FetchLbl;
    private bool _Aborted;
    private bool _Running;
    /// <summary>
    /// Last page requested by the background chain; starts one below FromPage and is raised before
    /// each fetch.
    /// </summary>
    private int _Page;

    #region Background Export Criteria

    private BackgroundWorker ExpThread;

    #endregion

    #endregion

    #region Commands

    /// <summary>
    /// Paging controls stay disabled while a range fetch is running or no pages exist.
    /// First/Previous and Next/Last depend only on the navigator's range and position flags.
    /// </summary>
    protected override void CmdUpdate(CommandBarControl control)
    {
      switch (control.Id)
      {
        case CmdIds.FetchPtr:
        case CmdIds.LabelPtr:
          control.Enabled = !_Running && _Navigator.HasPages;
          return;
        case CmdIds.ShowAll:
          control.Enabled = !_Running && _Navigator.HasPages && !_Navigator.IsAll;
          return;
        case CmdIds.FirstPtr:
        case CmdIds.PreviousPtr:
          control.Enabled = !_Navigator.IsRange && !_Navigator.IsFirst;
          return;
        case CmdIds.NextPtr:
        case CmdIds.LastPtr:
          control.Enabled = !_Navigator.IsRange && !_Navigator.IsLast;
          return;
      }
    }

    protected override void CmdNotify(CommandBarControl control, XTPControlNotify code)
    {
      // Only typed edits to the page box are acted on; the command runs on the typed text.
      if (control.Id != CmdIds.FetchPtr || code != XTPControlNotify.xtpEditChanged)
        return;
      // Handled like a click, so changing the page text runs the page command straight away.
      CmdExecute(control);
    }

    protected override void CmdSelected(CommandBarControl control)
    {
      if (control == null || control.Id != CmdIds.FetchPtr || _FetchPtr == null)
        return;
      // The character filter is attached only once per edit handle. It limits typed input to the
      // listed characters.
      if (!GdmGlobals.EditFilter.IsHooked(_FetchPtr.EditHandle))
        GdmGlobals.EditFilter.Attach(_FetchPtr.EditHandle, Ixbetia.WinACL.EditFilterType.Decimal, "0123456789-AaLl");
    }

    #endregion

    #region Protected Methods

    protected override void InitializeReport(ReportTask task)
    {
      // The task arrives carrying the search criteria; its data is swapped for an empty result
      // list before the first fetch fills it.
      _Criteria = (AuditSearchCriteria)task.Data;
      task.Data = new AuditInfos();
      ExecCriteria(false);
    }

    protected override void Uninitialize()
    {
      _Criteria = null;
      // A fresh navigator clears the total size, so the next ExecCriteria repeats the initial
      // count query.
      _Navigator = new SearchResultNavigator();
      _FetchPtr = null;
      _FetchLbl = null;
    }

    #endregion

    #region Private Helpers

    private void ShowResults()
    {
      SetStatusText(string.Empty);
      CancelCriteria();
      // If the chain stopped early, ToPage is pulled back to the last page reached. For example,
      // from 3 to 5 stopped after page 4 leaves ToPage at 4; a full run ends with _Page at 6 and
      // ToPage stays 5.
      if (_Page < _Navigator.ToPage)
        _Navigator.ToPage = _Page;
      SetResultText(_Navigator.GetResultsText(Task.Data.AsType<AuditInfos>().Count));
      _FetchPtr.Text = _Navigator.PageText;
      ShowReport();
    }

    private void ExecCriteria(bool show = true)
    {
      using (new WaitCursor())
      {
        // A zero total means no search has run yet. Page 1 is fetched with a wrapped criteria
        // object, and its TotalSize sets up the navigator and page label.
        if (_Navigator.TotalSize == 0)
        {
          var sr = _Manager.API.SearchAudit(new SearchCriteria<AuditSearchCriteria>(_Criteria, 1, _Navigator.PageSize));
          _Navigator.SetInfo(_Navigator.PageSize, sr.TotalSize);
          _FetchLbl.Caption = " of " + _Navigator.TotalPages;
          _FetchPtr.Text = _Navigator.PageText;
          Task.Data = sr.Result;
        }
        else
        {
          _FetchPtr.Text = _Navigator.PageText;
          // Later calls reuse the known total and fetch only the navigator's current page.
          Task.Data = _Manager.API.SearchAudit(_Criteria, _Navigator.CurrentPage, _Navigator.PageSize);
        }
        SetResultText(_Navigator.GetResultsText(Task.Data.AsType<AuditInfos>().Count));
      }
      if (show)
        ShowReport();
    }

    #region Background Thread Management

    /// <summary>
    /// Starts a sequential fetch of pages FromPage through ToPage into a fresh result list, marking
    /// the handler as running so the paging commands disable.
    /// </summary>
    private void InitCriteria()
    {
      ExpThread = new BackgroundWorker { WorkerSupportsCancellation = true };
      ExpThread.DoWork += ExpThread_DoWork;
      ExpThread.RunWorkerCompleted += ExpThread_RunWorkerCompleted;
      Task.Data = new AuditInfos();
      _Aborted = false;
      _Running = true;
      _Page = _Navigator.FromPage - 1;
      BeginCriteria();
    }

    /// <summary>
    /// Fetches one page per worker run. The completion handler calls back here for the next page,
    /// so only one request is outstanding at a time. Once past ToPage, or after cancellation, the
    /// results are shown.
    /// </summary>
    private void BeginCriteria()
    {
      if (!ExpThread.CancellationPending && !_Aborted)
      {
        ++_Page;
        if (_Page <= _Navigator.ToPage)
        {
          SetStatusText(string.Format("Getting page: {0} of {1}", _Page, _Navigator.TotalPages));
          ExpThread.RunWorkerAsync();
          return;
        }
      }
      ShowResults();
    }

    private void ExpThread_DoWork(object sender, DoWorkEventArgs e)
    {
      if (!ExpThread.CancellationPending && !_Aborted)
        e.Result = _Manager.API.SearchAudit(_Criteria, _Page, _Navigator.PageSize);
      else
        ShowResults();
    }

    private void ExpThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Only a successful, uncancelled result of the expected type is appended. A failed page is
      // skipped and the chain still moves on.
      if (e.Error == null && !e.Cancelled && e.Result is AuditInfos)
        Task.Data.AsType<AuditInfos>().AddRange(e.Result.AsType<AuditInfos>());
      if (!ExpThread.CancellationPending && !_Aborted)
        BeginCriteria();
      else
        ShowResults();
    }

    /// <summary>
    /// Flags an abort if a fetch is running, then unhooks and disposes the worker so no further
    /// completion callbacks arrive. Always returns true.
    /// </summary>
    private bool CancelCriteria()
    {
      if (_Running)
      {
        _Aborted = true;
        ExpThread?.CancelAsync();
      }
      if (ExpThread != null)
      {
        ExpThread.DoWork -= ExpThread_DoWork;
        ExpThread.RunWorkerCompleted -= ExpThread_RunWorkerCompleted;
        ExpThread.Dispose();
        ExpThread = null;
      }
      _Running = false;
      return true;
    }

    protected override void Abort()
    {
      CancelCriteria();
    }

    #endregion

    #endregion
    #region Public Interface

    public AuditReportHandler(SecurityManager manager)
    {
      _Manager = manager;
    }

    #endregion
  }
  #endregion
  #region class AuditInfoReportHandler
  private class AuditInfoReportHandler : ReportHandler
  {
    #region Private Members

    private readonly SecurityManager _Manager;

    #endregion

    #region Protected Members

    protected override string RootElementName
    {
      get { return "AuditInfos"; }
    }

    #endregion

    #region Public Properties

    public override Type Type
    {
      get { return typeof(AuditInfo); }
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// Builds one element per audit record under the root. Records whose export returns null keep
    /// their empty element but get no FullName. For the rest, FullName comes from the manager's
    /// user list.
    /// </summary>
    protected override System.Xml.XmlNode ConvertToXml<T>(System.Collections.Generic.IEnumerable<T> list)
    {
      var root = CreateRootNode();
      var node = root.AddNodeAtRoot(RootElementName);
      var users = _Manager.Users;
      var name = ElementName;
      foreach (var item in (System.Collections.Generic.IEnumerable<AuditInfo>)list)
      {
        var info = ExportToXml(node.AddNode(name), item);
        if (info == null)
          continue;
        info.AddAttribute("FullName", users.GetFullName(item.User));
      }
      return root;
    }

    #endregion

    #region Public Methods

    public override bool CanHandle(Type type)
    {
      // Besides the base check, any type assignable to a sequence of AuditInfo is accepted, so
      // list results from the search can be transformed.
      return base.CanHandle(type) || typeof(System.Collections.Generic.IEnumerable<AuditInfo>).IsAssignableFrom(type);
    }

    public override bool Transform(ReportTask task)
    {
      var info = task.GetDataAsEnumerable<AuditInfo>();
      switch (task.Format)
      {
        case ReportFormat.Html:
          // HTML and PDF both render the same XML through a format-specific template loaded from
          // resources as UTF-8.
          task.Result = ConvertToHtml(ConvertToXml(info).OuterXml, ResModule.LoadResData("AUDITINFOS_HTML", System.Text.Encoding.UTF8));
          return task.HasResult;
        case ReportFormat.Pdf:
          task.Result = ConvertToPdf(ConvertToXml(info).OuterXml, ResModule.LoadResData("AUDITINFOS_PDF", System.Text.Encoding.UTF8));
          return task.HasResult;
        case ReportFormat.Excel:
        case ReportFormat.Xlsx:
        case ReportFormat.Csv:
        case ReportFormat.Xls:
        case ReportFormat.Ods:
          // All spreadsheet-like formats share one conversion, with the listed properties as
          // columns in this order.
          task.Result = ConvertToExcel(info, "Action", "Uri", "User", "Host", "ClientName", "LoggedOn", "Details");
          return task.HasResult;
        case ReportFormat.Xml:
          task.Result = ConvertToXml(info).OuterXml;
          return task.HasResult;
        // Unlisted formats are reported as not handled.
        default:
          return false;
      }
    }

    #endregion

    #region Public Interface

    public AuditInfoReportHandler(SecurityManager manager)
    {
      _Manager = manager;
    }

    #endregion
  }
  #endregion
  }
}
