/*
 * Hosts a generated report in a WebBrowser inside a window driven by an Xtreme command bar, and
 * lets an optional ReportHandlerUI extend it. The constructor takes that handler from the
 * ReportTask. Load builds actions, the ribbon or toolbar, shortcuts and status panes, calling the
 * handler's Initialize hooks between stages, and shows a welcome page. Shown then runs the task
 * and replaces the page with its result or an HTML rendering of its exception. Commands the form
 * does not handle go to the handler, and closing aborts the handler, disposes the browser and
 * unhooks the static settings event.
 */
using System;
using System.Windows.Forms;
using XtremeCommandBars;
using Ixbetia.WinAPI;
using AxXtremeCommandBars;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Dialogs;
using System.Drawing;

namespace ObteTo.Gdm.Transforms
{
  internal class frmReport: Form, IReportUI
  {
    private TransformManager _MngRef;
    /// <summary>
    /// Null when the task's handler is not a ReportHandlerUI; every call on it uses ?. so the form
    /// also works without one.
    /// </summary>
    private ReportHandlerUI  _HandlerUI;
    private ReportTask       _Task;
    private SearchResultNavigator? _Navigator;
    /// <summary>
    /// Created in Load; SetStatusText and SetResultText write to these panes, so they only work
    /// once Load has run.
    /// </summary>
    private XtremeCommandBars.StatusBarPane _StatusPane      = null;
    private XtremeCommandBars.StatusBarPane _ResultsPane     = null;

    private System.ComponentModel.IContainer components = null;
    internal System.Windows.Forms.Label lblWeb;
    internal System.Windows.Forms.NumericUpDown udFrom;
    internal System.Windows.Forms.NumericUpDown udTo;
    internal AxXtremeCommandBars.AxCommandBars CmdBar1;
    internal System.Windows.Forms.WebBrowser wbReport;

    /// <summary>
    /// Returns early when the task lacks data or a resolvable handler, leaving the current page. On
    /// success the result's ToString() becomes the page; on failure an exception page appears only
    /// if one was recorded, otherwise the page stays as it was. DoEvents first lets pending
    /// messages run before the wait cursor and the transform.
    /// </summary>
    private void ShowReport()
    {
      Application.DoEvents();

      using (new WaitCursor())
      {
        if (!_Task.IsValid)
          return;

        if (_Task.Transform())
          wbReport.DocumentText = _Task.Result.ToString();
        else
        {
          if (_Task.HasException)
            wbReport.DocumentText = ReportHandler.ConvertToHtml((Exception)_Task.Exception);
        }
      }
    } // ShowReport


    void IReportUI.ShowReport()
    {
      ShowReport();
    }

    void IReportUI.CloseReport()
    {
      Close();
    }

    void IReportUI.SetReportText(string text)
    {
      this.Text = text;
    }

    void IReportUI.SetResultText(string text)
    {
      _ResultsPane.Text = text;
    }

    void IReportUI.SetStatusText(string text)
    {
      _StatusPane.Text = text;
    }

    ReportTask IReportUI.Task
    {
      get { return _Task; }
    }


    private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
    {
      int id   = e.control.Id;

      // Ids not listed here, including ZoomIn, ZoomOut and any the handler added, are forwarded to
      // the handler.
      switch (id)
      {
        case CmdIds.Save:
          _MngRef.ShowSaveReport(_Task, wbReport.DocumentTitle);
          break;

        case CmdIds.Copy:
          wbReport.ExecCmd(OLECMDID.OLECMDID_COPY);
          break;

        case CmdIds.SelectAll:
          wbReport.ExecCmd(OLECMDID.OLECMDID_SELECTALL);
          break;

        case CmdIds.Find:
          wbReport.ExecCmd(OLECMDID.OLECMDID_FIND);
          break;

        case CmdIds.Preview:
          wbReport.ShowPrintPreviewDialog();
          break;

        case CmdIds.Print:
          wbReport.ShowPrintDialog();
          break;

        default:
          _HandlerUI?.CmdExecute(e.control);
          break;
      }
    }

    private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
    {
      int id   = e.control.Id;

      _HandlerUI?.CmdUpdate(e.control);
    }

    private void CmdBar1_ControlNotify(object sender, AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEvent e)
    {
      _HandlerUI?.CmdNotify(e.control, (XTPControlNotify)e.code);
    }

    private void CmdBar1_ControlSelected(object sender, AxXtremeCommandBars._DCommandBarsEvents_ControlSelectedEvent e)
    {
      _HandlerUI?.CmdSelected(e.control);
    }

    private void wbReport_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
      this.Text = "Report - " + wbReport.DocumentTitle;
    }

    private void frmReport_Shown(object sender, System.EventArgs e)
    {
      // Shown fires after the form is first displayed; DoEvents lets it paint before the handler
      // prepares the task and the transform starts.
      Application.DoEvents();

      _HandlerUI?.InitializeReport(_Task);

      ShowReport();
    }

    private void frmReport_Load(object sender, System.EventArgs e)
    {
      SuspendLayout();

      SettingsManager.ApplyTheme(this);

      this.Icon = GlobalResources.LoadGlbResIcon(512);

      SettingsManager.RestoreState(this, 50, 60);

      _HandlerUI?.InitializeControls(this.Controls);

      CmdBar1.Icons = ResourceManager.MenuIcons;
      // Actions must exist before the bars below refer to them by id with AddEx, and the handler
      // may add its own right after.
      CmdBar1.EnableActions();

      CmdBar1.AddAction(CmdIds.Save, "Save"  , String.Empty, ResModule.LoadResMenuString("Report", 503), true);
      CmdBar1.AddAction(CmdIds.Print, "Print" , String.Empty, ResModule.LoadResMenuString("Report", 506) , true);
      CmdBar1.AddAction(CmdIds.Preview, "Preview",String.Empty, ResModule.LoadResMenuString("Report", 505), true);
      CmdBar1.AddAction(CmdIds.Copy, "Copy"  , String.Empty, ResModule.LoadResMenuString(CmdIds.Copy), true);
      CmdBar1.AddAction(CmdIds.SelectAll, "Select All", String.Empty, ResModule.LoadResMenuString(CmdIds.SelectAll), true);
      CmdBar1.AddAction(CmdIds.Find, "Find", String.Empty, ResModule.LoadResMenuString(CmdIds.Find), true);

      _HandlerUI?.InitializeActions(CmdBar1.Actions);

      // Ribbon and standard toolbar offer the same commands; the handler gets the Home tab or the
      // toolbar to add its controls.
      if (GlobalSettings.RibbonUI)
      {
        var bar = CmdBar1.AddRibbonBar("Ribbon");

        SettingsManager.ApplyTheme(CmdBar1);

        var tab0 = bar.AddTab(309, "&Home");

        var grp0 = tab0.AddGroup("Report", 503);
        grp0.AddEx(XTPControlType.xtpControlButton, CmdIds.Save);
        _HandlerUI?.InitializeRibbonBar(tab0);

        var grp1 = tab0.AddGroup("Print", 505);
        grp1.AddEx(XTPControlType.xtpControlButton, CmdIds.Preview);
        grp1.AddEx(XTPControlType.xtpControlButton, CmdIds.Print);

        bar.AddEx(XTPControlType.xtpControlButton, CmdIds.Copy, CommandBarControlOption.Default);
        bar.AddEx(XTPControlType.xtpControlButton, CmdIds.SelectAll, CommandBarControlOption.Default);
        bar.AddEx(XTPControlType.xtpControlButton, CmdIds.Find, CommandBarControlOption.Default);

        bar.AddEx(XTPControlType.xtpControlButton, CmdIds.ZoomIn, CommandBarControlOption.Default);
        bar.AddEx(XTPControlType.xtpControlButton, CmdIds.ZoomOut, CommandBarControlOption.Default);
      }
      else
      {
        var bar = CmdBar1.Add("Standard", CommandBarOption.Default);

        bar.AddEx(XTPControlType.xtpControlButton, CmdIds.Save, CommandBarControlOption.IconAndCaption);
        bar.AddEx(XTPControlType.xtpControlButton, CmdIds.Print, CommandBarControlOption.IconAndCaption | CommandBarControlOption.BeginGroup);
        bar.AddEx(XTPControlType.xtpControlButton, CmdIds.Preview);
        
        bar.AddEx(XTPControlType.xtpControlButton, CmdIds.Copy, CommandBarControlOption.Default);
        bar.AddEx(XTPControlType.xtpControlButton, CmdIds.SelectAll, CommandBarControlOption.Default);
        bar.AddEx(XTPControlType.xtpControlButton, CmdIds.Find, CommandBarControlOption.Default);

        bar.AddEx(XTPControlType.xtpControlButton, CmdIds.ZoomIn, CommandBarControlOption.Default);
        bar.AddEx(XTPControlType.xtpControlButton, CmdIds.ZoomOut, CommandBarControlOption.Default);

        _HandlerUI?.InitializeToolBar(bar);
      }

      CmdBar1.AddShortcut(Keys.Control, Keys.S, CmdIds.Save);
      CmdBar1.AddShortcut(Keys.Control, Keys.P, CmdIds.Print);
      CmdBar1.AddShortcut(Keys.Control, Keys.C, CmdIds.Copy);
      CmdBar1.AddShortcut(Keys.Control, Keys.A, CmdIds.SelectAll);
      CmdBar1.AddShortcut(Keys.Control, Keys.F, CmdIds.Find);

      _HandlerUI?.InitializeShortcuts(CmdBar1.KeyBindings);

      // Pane 0 is added without a width; panes 1 and 2 are 175 wide and kept for status and result
      // text.
      CmdBar1.StatusBar.AddPane(0, StatusPaneOption.None);

      _StatusPane  = CmdBar1.StatusBar.AddPane(1, 175, StatusPaneOption.None);
      _ResultsPane = CmdBar1.StatusBar.AddPane(2, 175, StatusPaneOption.None);
      CmdBar1.StatusBar.Visible = true;

      // Moves the browser from the form into the bordered label. It is sized 2 and 3 pixels
      // smaller to sit inside the 3D border, e.g. a 769x409 label gives 767x406, and anchored on
      // all sides so it follows the label when resized.
      lblWeb.Controls.Add(wbReport);

      wbReport.Location = new Point(0, 0);
      wbReport.Size     = new Size(lblWeb.Width - 2, lblWeb.Height - 3);
      wbReport.Anchor   = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

      _HandlerUI?.InitializeTask(_Task);

      // The navigator is read into a local, its page size is set from the ReportPageSize setting
      // with 0 passed as the fallback, and it is stored back.
      if (_Navigator != null)
      {
        var navigator = _Navigator.Value;
        navigator.PageSize = SettingsManager.GetValueAsInteger("ReportPageSize", 0);
        _Navigator = navigator;
      }

      // Static event subscription; FormClosing removes it again.
      SettingsManager.OnChange += new OnSettingPageEventHandler(SettingsManager_OnChange);

      ResumeLayout();
      
      wbReport.DocumentText = ResModule.LoadResString("WelcomePage");
    } // frmReport_Load

    /// <summary>
    /// Only the visual theme key causes a change; other keys are ignored.
    /// </summary>
    private void SettingsManager_OnChange(object sender, SettingEventArgs e)
    {
      SuspendLayout();

      switch (e.Key)
      {
      case "Settings.VisualThemes":                    
        SettingsManager.ApplyTheme(this);
        break;
      }
      ResumeLayout();
    }

    /// <summary>
    /// Hides first so teardown is not visible; the handler's work is aborted before it is unhooked.
    /// Unsubscribing with a new delegate works because delegates compare by target and method, and
    /// it stops the static event from holding this form.
    /// </summary>
    private void frmReport_FormClosing(object sender, FormClosingEventArgs e)
    {
      Hide();

      _HandlerUI?.Abort();
      _HandlerUI?.UninitializeUI();

      wbReport.Dispose();

      SettingsManager.OnChange -= new OnSettingPageEventHandler(SettingsManager_OnChange);

      SettingsManager.SaveState(this);
    }

    private void frmReport_FormClosed(object sender, FormClosedEventArgs e)
    {
      Owner?.Activate();
    }
    
    /// <summary>
    /// Fits the browser's label to the command bar's client area, e.g. Left 3, Top 29, Width 787,
    /// Height 562 gives bounds at 3,29 sized 784x533. Any exception is swallowed so resizing goes
    /// on.
    /// </summary>
    private void CmdBar1_ResizeEvent(object sender, System.EventArgs e)
    {
      try
      {
        var r = CmdBar1.GetClientRect();
        lblWeb.SetBounds(r.Left, r.Top, r.Width - r.Left, r.Height - r.Top);
      }
      catch { }
    }

    /// <summary>
    /// The handler receives this form as IReportUI before Load, so its Load-time hooks find the UI
    /// already attached.
    /// </summary>
    public frmReport(TransformManager manager, ReportTask task)
    {
      InitializeComponent();

      _MngRef = manager;
      _Task   = task;

      _HandlerUI = (task.GetHandler() as ReportHandlerUI);

      _HandlerUI?.InitializeUI(this);
    }

    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing && (components != null))
          components.Dispose();
      }
      finally
      {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// udFrom and udTo start hidden with a range of 1 to 9999. The browser's own context menu,
    /// shortcuts and drop are disabled so commands go through the command bar, and script errors
    /// are suppressed.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReport));

      this.CmdBar1  = new AxXtremeCommandBars.AxCommandBars();
      this.lblWeb   = new System.Windows.Forms.Label();
      this.wbReport = new System.Windows.Forms.WebBrowser();
      this.udFrom   = new System.Windows.Forms.NumericUpDown();
      this.udTo     = new System.Windows.Forms.NumericUpDown();

      ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.udFrom)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.udTo)).BeginInit();
      this.SuspendLayout();

      // CmdBar1
      this.CmdBar1.Enabled   = true;
      this.CmdBar1.Location  = new Point(3, 2);
      this.CmdBar1.Name      = "CmdBar1";
      this.CmdBar1.OcxState  = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
      this.CmdBar1.Size      = new Size(24, 24);
      this.CmdBar1.TabIndex  = 0;
      this.CmdBar1.Execute         += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
      this.CmdBar1.UpdateEvent     += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
      this.CmdBar1.ResizeEvent     += new System.EventHandler(this.CmdBar1_ResizeEvent);
      this.CmdBar1.ControlSelected += new AxXtremeCommandBars._DCommandBarsEvents_ControlSelectedEventHandler(this.CmdBar1_ControlSelected);
      this.CmdBar1.ControlNotify   += new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEventHandler(this.CmdBar1_ControlNotify);

      // lblWeb
      this.lblWeb.BorderStyle = BorderStyle.Fixed3D;
      this.lblWeb.Location    = new Point(3, 29);
      this.lblWeb.Name        = "lblWeb";
      this.lblWeb.Size        = new Size(769, 409);
      this.lblWeb.TabIndex    = 1;

      // wbReport
      this.wbReport.AllowWebBrowserDrop             = false;
      this.wbReport.IsWebBrowserContextMenuEnabled  = false;
      this.wbReport.Location                        = new Point(12, 43);
      this.wbReport.MinimumSize                     = new Size(20, 20);
      this.wbReport.Name                            = "wbReport";
      this.wbReport.ScriptErrorsSuppressed          = true;
      this.wbReport.Size                            = new Size(747, 377);
      this.wbReport.TabIndex                        = 2;
      this.wbReport.WebBrowserShortcutsEnabled      = false;
      this.wbReport.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.wbReport_DocumentCompleted);

      // udFrom
      this.udFrom.Location  = new Point(37, 2);
      this.udFrom.Maximum   = 9999;
      this.udFrom.Minimum   = 1;
      this.udFrom.Name      = "udFrom";
      this.udFrom.Size      = new Size(50, 20);
      this.udFrom.TabIndex  = 3;
      this.udFrom.TabStop   = false;
      this.udFrom.TextAlign = HorizontalAlignment.Center;
      this.udFrom.Value     = 1;
      this.udFrom.Visible   = false;

      // udTo
      this.udTo.Location  = new Point(98, 2);
      this.udTo.Maximum   = 9999;
      this.udTo.Minimum   = 1;
      this.udTo.Name      = "udTo";
      this.udTo.Size      = new Size(50, 20);
      this.udTo.TabIndex  = 4;
      this.udTo.TabStop   = false;
      this.udTo.TextAlign = HorizontalAlignment.Center;
      this.udTo.Value     = 1;
      this.udTo.Visible   = false;

      // frmReport
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode       = AutoScaleMode.Font;
      this.ClientSize          = new Size(784, 562);
      this.Controls.Add(this.udTo);
      this.Controls.Add(this.udFrom);
      this.Controls.Add(this.CmdBar1);
      this.Controls.Add(this.wbReport);
      this.Controls.Add(this.lblWeb);
      this.MaximizeBox   = false;
      this.MinimizeBox   = false;
      this.Name          = "frmReport";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text          = "Report";
      this.FormClosing += new FormClosingEventHandler(this.frmReport_FormClosing);
      this.FormClosed  += new FormClosedEventHandler(this.frmReport_FormClosed);
      this.Load        += new System.EventHandler(this.frmReport_Load);
      this.Shown       += new System.EventHandler(this.frmReport_Shown);

      ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.udFrom)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.udTo)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
