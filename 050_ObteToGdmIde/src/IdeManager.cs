using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Transforms;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Ide
{
  class IdeManager : IdeHandlerExt, IDialogs
  {
    public IdeManager() : base(default(IdeComMsg))
    {
      // Dialog state starts cleared, including a Cancel result.
      Reset();
    }

    #region "Formula"

    public void ShowNewFormula()
    {
      WaitCursor.Show();
      // Anything other than OK from the wizard means no formula was created.
      if (Data.ShowNewFormulaWizard() != DialogResult.OK)
        return;
      // This lets the wizard close and the screen repaint before the new formula tab is built.
      Application.DoEvents();
      // open the formula, if it exists
      OpenFormula((Formula)Data.SelFormula);
    }

    public void OpenFormula(FormulaInfo info)
    {
      using (new WaitCursor())
      {
        // see if it is already open
        if (ActivateFormula(info.Id))
          return;
        // get the source if available
        Formula formula = API.GetFormula(info.Uri);
        // see if it is valid
        if (formula == null)
          return;
        // The branches are sorted before the tab is built, so the tab starts with them in order.
        formula.Branches.Sort();
        // open the formula
        OpenFormula(formula);
      }
    }

    private void OpenFormula(Formula formula)
    {
      // see if it is already open
      if (ActivateFormula(formula.Id))
        return;
      try
      {
        using (new WaitCursor())
        {
          // create a tab for the formula to be opened
          frmFormulaTab f = new frmFormulaTab(formula)
          {
            MdiParent = MdiOwner,
            Size = MyApp.IdeMain.MdiClient.Size
          };
          // keep track of the tab
          _FormulaTabs.Add(formula.Id, f);
          // show the formula
          f.Show();
          // Show() alone may not bring an existing MDI layout's new child to the front, so it is
          // activated explicitly when needed.
          if (!f.IsActiveTab())
            f.Activate();
        }
      }
      catch (Exception ex)
      {
        TaskDialog.Show("Formula",
          ResModule.LoadResString(528),
          ex,
          TaskDialogIcon.SecurityError,
          TaskDialogButton.OK);
      }
    }

    public void DeleteFormula(FormulaInfo info)
    {
      // see if the user want to delete the formula
      if (TaskDialog.Show(ResModule.LoadResString(237),
        TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
        return;
      // see if we are allowed to delete formulas
      if (!ServerExtensions.CanDeleteFormulas(PolicyControl))
      {
        ErrorDialog.Show(GenericError.UpdateDenied);
        return;
      }
      // see if the security system allows deletion
      if (!PolicyControl.CanDelete(info.Uri))
      {
        ErrorDialog.Show(GenericError.UpdateDenied, info.Uri);
        return;
      }
      // see if the formula is open, confirm closing
      if (_FormulaTabs.ContainsKey(info.Id) && TaskDialog.Show(ResModule.LoadResString(238),
        TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
        return;
      // The browser and the tab are left untouched when the server delete fails.
      if (!ManagedAPI.DeleteFormula(info))
        return;
      // remove the node from the browser
      MyApp.IdeExplorer.Browser.RemoveSelected();
      // see if still open
      if (!_FormulaTabs.ContainsKey(info.Id))
        return;
      // close the formula tab
      _FormulaTabs[info.Id].Close();
      // if still there..remove it (maybe closeing is canceled)
      if (_FormulaTabs.ContainsKey(info.Id))
        _FormulaTabs.Remove(info.Id);
    }

    /// <summary>
    /// Gets the active form as a Formula
    /// </summary>
    public frmFormulaTab ActiveFormula
    {
      get { return MyApp.IdeMain.ActiveMdiChild as frmFormulaTab; }
    }

    public bool ActivateFormula(int id)
    {
      // see if it is already open
      foreach (int xid in _FormulaTabs.Keys)
      {
        if (xid != id)
          continue;
        _FormulaTabs[xid].Activate();
        return true;
      }
      return false;
    }

    public void CloseFormula(int id)
    {
      // see if it is one of our tabs we are closing
      if (_FormulaTabs.ContainsKey(id))
        _FormulaTabs.Remove(id);
    }

    private readonly SortedList<int, frmFormulaTab> _FormulaTabs = new SortedList<int, frmFormulaTab>();

    #endregion

    #region "Relationships"

    /// <summary>
    /// Shows the relationships with the specified source located in Info.
    /// </summary>
    public bool ShowRelationships(object source)
    {
      if (source == null)
        return false;
      if (source is ModelInfo)
      {
        Tools.ShowRelationships((ModelInfo) source);
        return true;
      }
      if (source is Template)
      {
        Tools.ShowRelationships((Template) source);
        return true;
      }
      if (source is TemplateView)
      {
        Tools.ShowRelationships((TemplateView) source);
        return true;
      }
      if (!(source is TemplateInfo))
        return false;
      TemplateView view = Types.TemplateViews.Find(((TemplateInfo)source).Id);
      if (view != null)
        return ShowRelationships(view);
      Template entity = Types.Templates.FindChild(((TemplateInfo)source).Id);
      return entity != null && ShowRelationships(entity);
    }

    #endregion

    #region "Data"

    public void ShowCorrections(IdeBrowserExt browser)
    {
      switch(browser.ViewMode)
      {
        case IdeViewMode.Locale:
        case IdeViewMode.Template:
          Profile[] profiles = browser.GetSelProfiles(TriState.True).ToArray();
          // Corrections are shown only when exactly one profile is selected. Zero profiles, or
          // several, do nothing.
          if (profiles.Length == 1)
            Data.ShowCorrections(profiles.FirstOrDefault());
          break;
        case IdeViewMode.Model:
          Data.ShowCorrections(new Versions(browser.GetSelVersions(TriState.True)));
          break;
        default:
          break;
      }
    }

    #endregion

    #region "Security"

    public void ShowAuditReport(IdeBrowserExt browser)
    {
      Security.ShowAuditReport(browser.GetSelUris(TriState.True));
    }

    public void ShowReport(IdeBrowserExt browser)
    {
      switch (browser.ViewMode)
      {
        case IdeViewMode.Audit:
          Security.ShowAuditReport(browser.GetSelAuditInfos(TriState.Default));
          break;
        case IdeViewMode.Notifications:
          Types.ShowNotificationsReport(browser.GetSelNotifications(TriState.Default));
          break;
      }
    }

    #endregion

    #region "Utility"

    public void ExportData(IdeBrowserExt browser)
    {
      if (browser == null)
        return;
      ExportTask task = new ExportTask();
      // For a view mode not listed here, Format and Uris keep the defaults of ExportTask, and the
      // wizard is still shown.
      switch(browser.ViewMode)
      {
        case IdeViewMode.Data:
        case IdeViewMode.DataTransform:
        case IdeViewMode.Holding:
        case IdeViewMode.AspectData:
          task.Format = TransformFormat.Workbook;
          task.Uris = new StringCollection(browser.GetSelUris(TriState.True));
          // Criteria are passed only for the data-style views, so the export follows the browser's
          // current filter.
          if (browser.HasCriteria)
            task.SetCriteria(browser.GetCriteria());
          break;
        case IdeViewMode.UserData:
          task.Format = TransformFormat.Archive;
          task.Uris = new StringCollection(browser.GetSelUris(TriState.True));
          break;
        case IdeViewMode.Transform:
        case IdeViewMode.ModelAspect:
        case IdeViewMode.Aspect:
          task.Format = TransformFormat.Archive;
          task.Uris = new StringCollection(browser.GetSelUris(TriState.True));
          break;
      }
      task.Server = ServerUri.Clone();
      Transforms.ShowExportWizard(task, MyApp.IdeMain);
    }

    public void ExportData(IEnumerable<string> uris, TransformFormat format)
    {
      ExportTask task = new ExportTask(uris)
      {
        Format = format,
        Server = ServerUri.Clone()
      };
      Transforms.ShowExportWizard(task, MyApp.IdeMain);
    }

    public void BatchUpdate(IdeBrowserExt browser)
    {
      if (browser == null)
        return;
      switch(browser.ViewMode)
      {
        case IdeViewMode.Data:
        case IdeViewMode.DataTransform:
        case IdeViewMode.Holding:
        case IdeViewMode.AspectData:
          Data.ShowBatchUpdates(new ModelInfos(browser.GetSelModels(TriState.True)), null, false);
          break;
      }
    }

    #endregion

    #region "Transforms"

    public void OpenTransform()
    {
      // allow the user to select a Transform to work on
      if (Types.ShowSelectType(MetaType.Transforms) != DialogResult.OK)
        return;
      // get the transform information
      TransformInfo info = Types.SelTransform;
      // look for an editor already open for this selection
      foreach (Form form in MyApp.IdeWindows.GetForms(typeof(IFileCtlExt)))
      {
        // get tab informaiton
        FileTabInfo FT = ((IFileCtlExt)form).TabInfo;
        // see if this is a transform editor
        if (!FT.HasTransform || FT.Transform.Id != info.Id)
          continue;
        // we only allow one tab!
        form.Activate();
        return;
      }
      // see if we are allowed
      if (!ObteTo.Gdm.API.Extensions.CanUpdate(PolicyControl, MetaType.Transforms))
      {
        ErrorDialog.Show(GenericError.UpdateDenied);
        return;
      }
      // see if we are allowed to change the selected transform
      if (!PolicyControl.CanUpdate(info.Uri))
      {
        ErrorDialog.Show(GenericError.UpdateDenied, info.Uri);
        return;
      }
      WaitCursor.Show();
      // build the FileTabInfo object
      FileTabInfo tabInfo = FileTabInfo.GetFileTabInfo(API.GetTransform(info.Id));
      // open a tab for the transform
      if (tabInfo != null)
      {
        frmFileTab fileTab = new frmFileTab(tabInfo)
        {
          MdiParent = MdiOwner,
          Size = MyApp.IdeMain.MdiClient.Size
        };
        fileTab.Show();
      }
      else
      {
        // show any exceptions retrieving the transform
        if (((ServiceActions)API).HasException)
          TaskDialog.Show("Transforms", ResModule.LoadResString(495, info.Uri), ((ServiceActions)API).Exception, 
            TaskDialogIcon.Error, TaskDialogButton.OK);
      }
    }

    #endregion

    #region "Files"
    
    /// <summary>
    /// Opens a File
    /// </summary>
    public void OpenFile()
    {
      // Group policy can turn off all file handling, and this check comes before the file dialog
      // is shown.
      if (GroupPolicies.DisableFileManagement)
      {
        ErrorDialog.Show(GenericError.FeatureDenied);
        return;
      }
      Dialogs.Title = "Open";
      Dialogs.Filter = ResModule.LoadResString(490);
      Dialogs.FilterIndex = 0;
      if (Dialogs.ShowOpenFile(FileDialogFlags.AllowMultiSelect | FileDialogFlags.FileMustExist | 
        FileDialogFlags.PathMustExist) != DialogResult.OK)
        return;
      using (new WaitCursor())
      {
        // Selected names are compared ignoring case, so the same file picked twice, or picked with
        // a different case, is opened once. Files already open are dropped from the set and
        // remembered so they can be activated instead.
        HashSet<string> OF = new HashSet<string>(Dialogs.Filenames, StringComparer.OrdinalIgnoreCase);
        HashSet<Form> OD = new HashSet<Form>();
        foreach(Form form in MyApp.IdeWindows.GetForms(typeof(IFileCtlExt)))
        {
          // get tab informaiton
          FileTabInfo FT = ((IFileCtlExt)form).TabInfo;
          // see if this file is already open
          if (OF.Contains(FT.Filename))
          {
            OD.Add(form);
            OF.Remove(FT.Filename);            
          }
        }
        // When at least one new file is opened, those tabs take focus and the already-open ones
        // are not activated. Only when every selected file was already open is one of them brought
        // forward.
        if (OF.Count > 0)
        {
          // Layout is suspended around the whole batch so that many tabs can be added without a
          // relayout for each one. Resume is called in the reverse order of suspend.
          MdiOwner.SuspendLayout();
          MdiClient.SuspendLayout();
          foreach(string filename in OF)
          {
            // build the FileTabInfo object
            FileTabInfo info = FileTabInfo.GetFileTabInfo(filename);
            // A file that cannot be described is skipped silently, and its name is not added to
            // the recent-file list.
            if (info == null)
              continue;
            // create a new tab
            frmFileTab f = new frmFileTab(info)
            {
              MdiParent = MdiOwner
            };
            f.Show();
            MyApp.IdeCom.Menus.AddRecentFile(filename);
            // This pumps messages so that each new tab is painted and registered before the next
            // one is created.
            Application.DoEvents();
          }
          MdiClient.ResumeLayout();
          MdiOwner.ResumeLayout();
        }
        else if (OD.Count > 0)
        {
          OD.Last().Activate();
        }
      }
    }

    /// <summary>
    /// Creates a New File
    /// </summary>
    public void NewFile()
    {
      if (ShowAddFile() == DialogResult.OK)
        NewFile(_SelFile);
    }

    public void NewFile(FileTabInfo info)
    {
      // create the file tab
      frmFileTab f = new frmFileTab(info) { MdiParent = MdiOwner };
      f.Show();
    }

    /// <summary>
    /// Opens the specified file.
    /// </summary>
    public bool OpenFile(string filename)
    {
      return OpenFile(filename, IdeTabOption.None);
    }

    /// <summary>
    /// Opens the specified file, adding it to the running environment options.
    /// </summary>
    public bool OpenFile(string filename, IdeTabOption options)
    {
      // see if we are allowed to open files
      if (GroupPolicies.DisableFileManagement)
      {
        ErrorDialog.Show(GenericError.FeatureDenied);
        return false;
      }
      // see if the file is already open
      foreach (Form form in MyApp.IdeWindows.GetForms(typeof (IFileCtlExt)))
      {
        // File names are matched ignoring case, so an open tab for the same path is activated
        // instead of opening a second one.
        if (string.Compare(((IFileCtlExt) form).TabInfo.Filename, filename, StringComparison.OrdinalIgnoreCase) != 0)
          continue;
        form.Activate();
        return true;
      }
      // see if the file exists
      if (System.IO.File.Exists(filename))
      {
        // build the file information object
        FileTabInfo info = FileTabInfo.GetFileTabInfo(filename);
        if (info == null)
          return false;
        // create the file tab
        frmFileTab f = new frmFileTab(info) { MdiParent = MdiOwner };
        f.Show();
        MyApp.IdeCom.Menus.AddRecentFile(filename);
        Application.DoEvents();
        return true;
      }
      // distplay an error message
      TaskDialog.Show(ResModule.LoadResString(492, filename), TaskDialogIcon.Error, TaskDialogButton.OK);
      // the file wasn't open
      return false;
    }

    /// <summary>
    /// Shows the add new Open window for selecting a new file tab
    /// </summary>
    public DialogResult ShowAddFile(IWin32Window owner = null)
    {
      // see if we are allowed to manage files
      if (GroupPolicies.DisableFileManagement)
      {
        ErrorDialog.Show(GenericError.FeatureDenied);
        // Abort is stored as the result so that callers reading DialogResult or Canceled see the
        // refusal.
        return DialogResult = DialogResult.Abort;
      }
      WaitCursor.Show();
      // The previous selection is cleared before the dialog runs, so after it returns SelFile
      // holds only what was chosen in this dialog, or null.
      _SelFile = null;
      using (frmNewFile F = new frmNewFile(this))
        return DialogResult = F.ShowDialog(owner ?? MyApp.IdeMain);
    }

    public FileTabInfo SelFile
    {
      get { return _SelFile; }
      protected internal set { _SelFile = value; }
    }

    private FileTabInfo _SelFile;

    #endregion

    #region "FormulaViewer"

    // child form for IDE
    /// <summary>
    /// Shows the form used as the formula viewer
    /// </summary>
    public void ShowFormulaViewer()
    {
      // Only one viewer instance is kept. It is created on first use and shown again afterwards.
      if (_FormulaView == null)
      {
        WaitCursor.Show();
        _FormulaView = new frmFormulaView();
        _FormulaView.Show();
      }
      MyApp.IdeWindows.ShowWindow(_FormulaView);
    }

    /// <summary>
    /// Closes the mdi child
    /// </summary>
    public void CloseFormulaViewer()
    {
      _FormulaView?.Dispose();
      // The field is cleared so that the next ShowFormulaViewer creates a fresh viewer instead of
      // showing a disposed one.
      _FormulaView = null;
    }

    private frmFormulaView _FormulaView;

    #endregion

    #region "DataCharts"

    #region "Send To"

    public void SendToChart(string uri)
    {
      SendToChart(523, null, new[] { uri });
    }

    public void SendToChart(int cmdId, string name, IEnumerable<string> uris)
    {
      switch (cmdId)
      {
        case CmdIds.AddToChart: // Chart Current
          // When the explorer is visible, the items go into its own chart. Otherwise a new chart
          // is created, which first asks the user for its details.
          if (Explorer.Shown)
            MyApp.IdeExplorer.AddToChart(uris);
          else
            NewDataChart(uris);
          break;
        case CmdIds.NewChart: // Chart Selected
          NewDataChart(uris);
          break;
        case CmdIds.AddToChartTab: // Add Current Chart
        case CmdIds.AddToChartWindow:
          IdeForm fForm = MyApp.IdeWindows.FindIdeForm(name); // open mdi chart
          if (fForm != null && ((IMsgHandler)fForm).IsOfType(typeof(IDataChartCtlExt)))
          {
            fForm.Select();
            ((IDataChartCtlExt)fForm).AddToChart(uris);
          }
          break;
        case CmdIds.AddToExistingChart: // Add To Chart
          if (ShowSelectDataChart() == DialogResult.OK)
          {
            name = SelValue as string;
            if (name != null)
            {
              IdeForm aForm = MyApp.IdeWindows.FindIdeForm(name);
              // A chart chosen from the store but not yet open is opened first and then looked up
              // again by name. If it still cannot be found, or it is not a chart window, nothing
              // is added.
              if (aForm == null && OpenDataChart(name))
                aForm = MyApp.IdeWindows.FindIdeForm(name);
              if (aForm != null && ((IMsgHandler)aForm).IsOfType(typeof(IDataChartCtlExt)))
              {
                // This lets the newly shown chart finish loading before series are added to it.
                Application.DoEvents();
                ((IDataChartCtlExt)aForm).AddToChart(uris);
                aForm.Select();
              }
            }
          }
          break;
      }
    }

    #endregion

    #region "New"

    public void NewDataChart()
    {
      NewDataChart(new string[0]);
    }

    public void NewDataChart(IEnumerable<string> uris)
    {
      if (ShowAddDataChart() != DialogResult.OK)
        return;
      WaitCursor.Show();
      // set the series to include
      _SelDataChart.Uris = new StringCollection(uris);
      // create the form
      if (_SelDataChart.Options.HasFlag(IdeTabOption.Form))
      {
        frmDataChart F = new frmDataChart(_SelDataChart);
        if (_SelDataChart.Options.HasFlag(IdeTabOption.Mdi))
          F.Owner = MdiOwner;
        F.Show();
      }
      else
      {
        frmDataChartTab F = new frmDataChartTab(_SelDataChart)
        {
          MdiParent = MdiOwner,
          Size = MyApp.IdeMain.MdiClient.Size
        };
        F.Show();
      }
    }

    #endregion

    #region "Open"

    public bool OpenDataChart(string name)
    {
      // validate input
      if (string.IsNullOrEmpty(Strings.Trim(name)))
        return false;
      // see if the file is already open
      if (MyApp.IdeWindows.FindForm(name) is frmDataChart F)
      {
        F.Select();
        return true;
      }
      // see if open from file
      DataChartTabInfo info = new DataChartTabInfo(ServerStore.GetDirectory("DataCharts").ReadSerialized(name, typeof(StoreData)) as StoreData);
      if (!info.HasData)
        return false;
      // create the form
      F = new frmDataChart(info);
      // set as an MDI child
      if (info.Options.HasFlag(IdeTabOption.Mdi))
        F.Owner = MdiOwner;
      // show the form
      F.Show();
      // success
      return true;
    }

    #endregion

    #region "Delete"

    /// <summary>
    /// Deletes the specified data charts
    /// </summary>
    public bool DeleteDataCharts(IEnumerable<string> items)
    {
      string[] names = items.AsArray();
      // An empty list returns false without asking the user.
      if (names.Length == 0)
        return false;
      // Singular and plural confirmations use different messages, and the plural one includes the
      // count.
      if (names.Length == 1)
      {
        if (TaskDialog.Show(ResModule.LoadResString(444), TaskDialogIcon.Question, 
          TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
          return false;
      }
      else
      {
        if (TaskDialog.Show(ResModule.LoadResString(445, names.Length), TaskDialogIcon.Question,
          TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
          return false;
      }
      string[] fnames = MyApp.IdeWindows.GetFormNames(typeof(frmDataChart)).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToArray();
      // fnames is ordered under the case-insensitive comparer BinarySearch uses. A name that is
      // currently open in a window blocks the whole delete, so nothing is removed while a chart
      // is in use.
      if (names.Any(fn => System.Array.BinarySearch(fnames, fn, StringComparer.OrdinalIgnoreCase) > -1))
      {
        TaskDialog.Show((names.Length == 1 ? ResModule.LoadResString(453, names.FirstOrDefault()) : 
                            ResModule.LoadResString(454)), TaskDialogIcon.Error, TaskDialogButton.OK);
        return false;
      }
      // attempt to delete the specified items
      try
      {
        StoreBase folder = ServerStore.GetDirectory("DataCharts");
        // The files are deleted one by one. If one fails, the catch returns false, but the files
        // already deleted stay deleted.
        foreach (string name in names)
          folder.DeleteFile(name);
        return true;
      }
      catch
      {
        // do nothing
      }
      return false;
    }

    #endregion

    #region "Utility"

    /// <summary>
    /// Gets whether there are saved DataCharts stored in the workspace cache
    /// </summary>
    public bool HasSavedDataCharts => HasServerStore && ServerStore.GetDirectory("DataCharts").HasFiles;

    /// <summary>
    /// Allows the user to select a saved DataChart without opening it
    /// </summary>
    public DialogResult ShowSelectDataChart(IWin32Window owner = null)
    {
      WaitCursor.Show();
      // This clears the last picked value so that a cancelled pick cannot return a name from an
      // earlier dialog.
      _SelValue = null;
      using (frmSelectPkr F = new frmSelectPkr(this, ServerStore.GetDirectory("DataCharts")))
        return DialogResult = F.ShowDialog(owner ?? MyApp.IdeMain);
    }

    /// <summary>
    /// Shows the dialog for adding a new DataChart
    /// </summary>
    public DialogResult ShowAddDataChart(IWin32Window owner = null)
    {
      WaitCursor.Show();
      _SelDataChart = null;
      using (frmNewDataChart F = new frmNewDataChart(this))
        return DialogResult = F.ShowDialog(owner ?? MyApp.IdeMain);
    }

    public bool IsDataChartNameNew(string name)
    {
      // A name is new only if it is not reserved for a tab and does not match, ignoring case, any
      // open or stored chart name.
      return !MyApp.IdeWindows.IsTabNameReserved(name) && GetDataChartNames().All(tn => string.Compare(tn, name, StringComparison.OrdinalIgnoreCase) != 0);
    }

    public string GetNextDataChartName(string name)
    {
      // Only names that start with the given prefix (case-insensitive, since InStr returns 1 for a
      // match at the first character) and are longer than it are counted. Val reads the leading
      // number of the suffix, and a suffix with no number counts as 0. Example: prefix "Chart"
      // with "Chart1", "chart3" and "ChartX" gives a max of 3 and returns "Chart4". Prepend(0)
      // keeps Max from throwing when nothing matches, so the first name is "Chart1". A suffix too
      // large for Int32 makes Convert.ToInt32 throw.
      int max = GetDataChartNames().Where(sv => Strings.InStr(sv, name, true) == 1 &&
                                                Strings.Len(sv) > Strings.Len(name)).Select(
                                                    sv => Convert.ToInt32(Conversion.Val(Strings.Mid(sv, Strings.Len(name) + 1)))).Prepend(0).Max();
      return name + (max + 1);
    }

    public string[] GetDataChartNames()
    {
      StringCollection N = new StringCollection();
      // pickup the selected items names
      string[] names = MyApp.IdeWindows.GetFormNames(typeof(frmDataChart));
      // add the selected file names
      N.AddRange(names);
      names = MyApp.IdeWindows.GetFormNames(typeof(frmDataChartTab));
      N.AddRange(names);
      // Stored names are included only when a server store is available. Otherwise only open
      // windows count toward uniqueness and numbering.
      if (HasServerStore)
      {
        names = ServerStore.GetDirectory("DataCharts").GetFileNames();
        N.AddRange(names);
      }
      // Duplicates are removed because a chart that is open can also be in the store.
      N.RemoveDuplicates();
      return N.ToArray();
    }

    public DataChartTabInfo SelDataChart
    {
      get { return _SelDataChart; }
      protected internal set { _SelDataChart = value; }
    }

    private DataChartTabInfo _SelDataChart;

    #endregion

    #endregion

    #region "Searches"

    #region "New"

    public void NewSearch()
    {
      if (ShowAddSearch() != DialogResult.OK)
        return;
      WaitCursor.Show();
      // create the form
      if (_SelSearch.Options.HasFlag(IdeTabOption.Form))
      {
        frmSearch F = new frmSearch(_SelSearch);
        if (_SelSearch.Options.HasFlag(IdeTabOption.Mdi))
          F.Owner = MdiOwner;
        F.Show();
      }
      else
      {
        frmSearchTab F = new frmSearchTab(_SelSearch)
        {
          MdiParent = MdiOwner,
          Size = MyApp.IdeMain.MdiClient.Size
        };
        F.Show();
      }
    }

    #endregion

    #region "Utility"

    /// <summary>
    /// Shows the dialog for adding a new search
    /// </summary>
    public DialogResult ShowAddSearch(IWin32Window owner = null)
    {
      WaitCursor.Show();
      _SelSearch = null;
      using (frmNewSearch F = new frmNewSearch(this))
        return DialogResult = F.ShowDialog(owner ?? MyApp.IdeMain);
    }

    public bool IsSearchNameNew(string name)
    {
      return !MyApp.IdeWindows.IsTabNameReserved(name) && GetSearchNames().All(tn => string.Compare(tn, name, StringComparison.OrdinalIgnoreCase) != 0);
    }

    public string GetNextSearchName(string name)
    {
      // Same numbering rule as for data charts. A prefix "Search" with "Search2" and "Search10"
      // gives "Search11", and with no match gives "Search1".
      int max = GetSearchNames().Where(sv => Strings.InStr(sv, name, true) == 1 &&
                                             Strings.Len(sv) > Strings.Len(name)).Select(
                                                 sv => Convert.ToInt32(Conversion.Val(Strings.Mid(sv, Strings.Len(name) + 1)))).Prepend(0).Max();
      return name + (max + 1);
    }

    public string[] GetSearchNames()
    {
      StringCollection N = new StringCollection();
      // pickup the selected items names
      string[] names = MyApp.IdeWindows.GetFormNames(typeof(frmSearch));
      // add the selected file names
      N.AddRange(names);
      names = MyApp.IdeWindows.GetFormNames(typeof(frmSearchTab));
      N.AddRange(names);
      // Searches are never stored, so only open search windows and tabs count.
      N.RemoveDuplicates();
      return N.ToArray();
    }

    public SearchTabInfo SelSearch
    {
      get { return _SelSearch; }
      protected internal set { _SelSearch = value; }
    }

    private SearchTabInfo _SelSearch;

    #endregion

    #endregion

    #region "WorkSpaces"

    #region "Send To"

    public void SendToWorkspace(string uri)
    {
      SendToWorkspace(517, null, new[] { uri });
    }

    public void SendToWorkspace(int cmdId, string name, IEnumerable<string> uris)
    {
      switch(cmdId)
      {
        case 526: // "Add Selected Items" for workspace
          IdeForm fForm = MyApp.IdeWindows.FindIdeForm(name); // open mdi workspace
          if (fForm != null && ((IMsgHandler)fForm).IsOfType(typeof(IWorkspaceCtlExt)))
          {
            fForm.Select();
            ((IWorkspaceCtlExt)fForm).AddToWorkspace(uris);
          }
          break;
        case 630: // "New Workspace" transform 
          NewWorkspace(uris);
          break;
        case 537: // "Add To Workspace" transform 
          if (ShowSelectWorkspace() == DialogResult.OK)
          {
            name = SelValue as string;
            if (name != null)
            {
              IdeForm aForm = MyApp.IdeWindows.FindIdeForm(name);
              // A workspace that is not open is loaded from the store and looked up again. The
              // items are added only if the window found handles workspaces.
              if (aForm == null && OpenWorkspace(name))
                aForm = MyApp.IdeWindows.FindIdeForm(name);
              if (aForm != null && ((IMsgHandler)aForm).IsOfType(typeof(IWorkspaceCtlExt)))
              {
                // This lets the new workspace window finish showing before items are added.
                Application.DoEvents();
                ((IWorkspaceCtlExt)aForm).AddToWorkspace(uris);
                aForm.Select();
              }
            }
          }
          break;
      }
    }

    #endregion

    #region "New"

    public void NewWorkspace()
    {
      NewWorkspace(new string[0]);
    }

    public void NewWorkspace(IEnumerable<string> uris)
    {
      if (ShowAddWorkspace() != DialogResult.OK)
        return;
      WaitCursor.Show();
      // set the series to include
      _SelWorkspace.Uris = new StringCollection(uris);
      // create the form
      frmWorkspace F = new frmWorkspace(_SelWorkspace);
      if (_SelWorkspace.Options.HasFlag(IdeTabOption.Mdi))
        F.Owner = MdiOwner;
      F.Show();
    }

    #endregion

    #region "Open"

    public bool OpenWorkspace(string name)
    {
      // validate input
      if (string.IsNullOrEmpty(Strings.Trim(name)))
        return false;
      // see if the file is already open
      if (MyApp.IdeWindows.FindForm(name) is frmWorkspace F)
      {
        F.Select();
        return true;
      }
      // see if open from file
      WorkspaceTabInfo info = new WorkspaceTabInfo(ServerStore.GetDirectory("Workspaces").ReadSerialized(name, typeof(StoreData)) as StoreData);
      if (!info.HasData)
        return false;
      // create the form
      F = new frmWorkspace(info);
      // set as an MDI child
      if (info.Options.HasFlag(IdeTabOption.Mdi))
        F.Owner = MdiOwner;
      // show the form
      F.Show();
      // success
      return true;
    }

    #endregion

    #region "Delete"

    /// <summary>
    /// Deletes the specified workspaces
    /// </summary>
    public bool DeleteWorkspaces(IEnumerable<string> items)
    {
      string[] names = items.AsArray();
      if (names.Length == 0)
        return false;
      if (names.Length == 1)
      {
        if (TaskDialog.Show(ResModule.LoadResString(446), TaskDialogIcon.Question,
          TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
          return false;
      }
      else
      {
        if (TaskDialog.Show(ResModule.LoadResString(447, names.Length), TaskDialogIcon.Question,
          TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
          return false;
      }
      string[] fnames = MyApp.IdeWindows.GetFormNames(typeof(frmWorkspace)).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToArray();
      // Same rule as for data charts. A single open workspace among the names cancels the whole
      // delete before any file is touched.
      if (names.Any(fn => System.Array.BinarySearch(fnames, fn, StringComparer.OrdinalIgnoreCase) > -1))
      {
        TaskDialog.Show((names.Length == 1 ? ResModule.LoadResString(451, names.FirstOrDefault()) : 
                            ResModule.LoadResString(452)), TaskDialogIcon.Error, TaskDialogButton.OK);
        return false;
      }
      // attempt to delete the specified items
      try
      {
        StoreBase folder = ServerStore.GetDirectory("Workspaces");
        // A failure partway leaves the earlier workspaces deleted while the method still reports
        // false.
        foreach(string name in names)
          folder.DeleteFile(name);
        return true;
      }
      catch
      {
        // do nothing
      }
      return false;
    }

    #endregion

    #region "Utility"

    /// <summary>
    /// Gets whether there are saved Workspaces stored in the workspace cache
    /// </summary>
    public bool HasSavedWorkspaces => HasServerStore && ServerStore.GetDirectory("Workspaces").HasFiles;

    /// <summary>
    /// Allows the user to select a saved WorkSpace without opening it
    /// </summary>
    public DialogResult ShowSelectWorkspace(IWin32Window owner = null)
    {
      WaitCursor.Show();
      // The shared SelValue is cleared here as well, because charts and workspaces use the same
      // slot.
      _SelValue = null;
      using (frmSelectPkr F = new frmSelectPkr(this, ServerStore.GetDirectory("Workspaces")))
        return DialogResult = F.ShowDialog(owner ?? MyApp.IdeMain);
    }

    /// <summary>
    /// Shows the dialog for adding a new Workspace
    /// </summary>
    public DialogResult ShowAddWorkspace(IWin32Window owner = null)
    {
      WaitCursor.Show();
      _SelWorkspace = null;
      using (frmNewWorkspace F = new frmNewWorkspace(this))
        return DialogResult = F.ShowDialog(owner ?? MyApp.IdeMain);
    }

    public bool IsWorkspaceNameNew(string name)
    {
      return !MyApp.IdeWindows.IsTabNameReserved(name) && GetWorkspaceNames().All(tn => string.Compare(tn, name, StringComparison.OrdinalIgnoreCase) != 0);
    }

    public string GetNextWorkspaceName(string name)
    {
      // Same numbering rule as for data charts. A prefix "Ws" with no matching names gives "Ws1".
      int max = GetWorkspaceNames().Where(sv => Strings.InStr(sv, name, true) == 1 &&
                                                Strings.Len(sv) > Strings.Len(name)).Select(
                                                    sv => Convert.ToInt32(Conversion.Val(Strings.Mid(sv, Strings.Len(name) + 1)))).Prepend(0).Max();
      return name + (max + 1);
    }

    public string[] GetWorkspaceNames()
    {
      StringCollection N = new StringCollection();
      // pickup the selected items names
      string[] names = MyApp.IdeWindows.GetFormNames(typeof(frmWorkspace));
      // add the selected file names
      N.AddRange(names);
      if (HasServerStore)
      {
        names = ServerStore.GetDirectory("Workspaces").GetFileNames();
        N.AddRange(names);
      }
      N.RemoveDuplicates();
      return N.ToArray();
    }

    public WorkspaceTabInfo SelWorkspace
    {
      get { return _SelWorkspace; }
      protected internal set { _SelWorkspace = value; }
    }

    private WorkspaceTabInfo _SelWorkspace;

    #endregion

    #region "Synchronization"

    public void SyncWorkspaces(object sender, Model model)
    {
      SyncWorkspaces(sender, model, true);
    }

    public void SyncWorkspaces(object sender, Model model, bool children)
    {
      // A null model is ignored instead of sending an empty synchronize message.
      if (model != null)
        SyncWorkspaces(sender, new[] { model }, children);
    }

    public void SyncWorkspaces(object sender, IEnumerable<Model> models)
    {
      SyncWorkspaces(sender, models, true);
    }

    public void SyncWorkspaces(object sender, IEnumerable<Model> models, bool children)
    {
      // The same message object goes first to every workspace window and then to the main window,
      // so all of them see the same models and the same children flag.
      IdeMsgEventArgs e = new IdeMsgEventArgs(IdeMsg.SyncWorkspace, models, children);
      foreach (Form F in MyApp.IdeWindows.GetForms(typeof(IWorkspaceCtlExt)))
        ((IMsgHandler)MyApp.IdeMain).SendMessage(sender, F as IdeForm, e);
      ((IMsgHandler)MyApp.IdeMain).SendMessage(sender, MyApp.IdeMain, e);
    }

    #endregion

    #endregion

    #region "Extensions"

    public bool HasExtensions => Extensions.Count > 0;

    /// <summary>
    /// The collection is created lazily on first access and then reused.
    /// </summary>
    public Extensions Extensions => _Extensions ?? (_Extensions = new Extensions());

    private Extensions _Extensions;

    #endregion

    #region "Utility"

    /// <summary>
    /// Holds information about the selected value for a dialog
    /// </summary>
    public object SelValue
    {
      get { return _SelValue; }
      protected internal set { _SelValue = value; }
    }

    private object _SelValue;

    #endregion

    #region "PlugIns" + "About"

    #region "PlugIns"

    /// <summary>
    /// Plugins are created lazily on first access, so there is one instance for each manager.
    /// </summary>
    public Plugins Plugins => _Plugins ?? (_Plugins = new Plugins());

    private Plugins _Plugins;

    #endregion

    #region "About"

    /// <summary>
    /// Displays the about box for the running application
    /// </summary>
    public void ShowAppAbout(IWin32Window owner = null)
    {
      WaitCursor.Show();
      using (frmAbout F = new frmAbout())
        DialogResult = F.ShowDialog(owner ?? MyApp.IdeMain);
    }

    #endregion

    #endregion

    #region "General"

    ///<summary>Reset the object.</summary>
    public void Reset()
    {
      // reset internal variables
      _SelValue = null;
      _SelDataChart = null;
      _SelWorkspace = null;
      _SelSearch = null;
      _SelFile = null;
      _Abort = false;
      _Callback = null;
      // Cancel is the starting result, so Canceled is true until some dialog actually returns OK.
      _DlgResult = DialogResult.Cancel;
      // The presentation fields are cleared along with the selections, so a reset leaves no
      // caption behind.
      ResetInfo();
    }

    /// <summary>
    /// Shows the open windows, grouped by their kind
    /// </summary>
    public void ShowWindows()
    {
      MyApp.IdeWindows.ShowWindows(
        delegate(Form frm, IdeMsgOption recipient)
        {
          // Every built-in window kind is listed under "General" except file tabs, which go under
          // "Files". Any other form type is grouped under "Plug-Ins".
          return frm is frmExplorer ? "General" : 
                    frm is frmWorkspace ? "General" : 
                    frm is frmSearchTab ? "General" : 
                    frm is frmSearch ? "General" : 
                    frm is frmDataChartTab ? "General" : 
                    frm is frmDataChart ? "General" : 
                    frm is frmFormulaView ? "General" : 
                    frm is frmFormulaTab ? "General" : 
                    frm is frmFileTab ? "Files" : "Plug-Ins";
        });
    }

    public string Title
    {
      get { return _Title; }
      set { _Title = value; }
    }

    public string Description
    {
      get { return _Description; }
      set { _Description = value; }
    }

    public Icon Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }

    public Image Image
    {
      get { return _Image; }
      set { _Image = value; }
    }

    public Image Banner
    {
      get { return _Banner; }
      set { _Banner = value; }
    }

    DialogResult IDialogs.DialogResult
    {
      get { return DialogResult; }
      set { DialogResult = value; }
    }

    /// <summary>
    /// Gets the result of the 'dialog' method.
    /// </summary>
    public DialogResult DialogResult
    {
      get { return _DlgResult; }
      // Every assignment to DialogResult also clears Title, Description, Icon, Image and Banner.
      // Any caption set for one dialog therefore lasts only until that dialog's result is
      // recorded, and must be set again before the next one.
      protected internal set { _DlgResult = value; ResetInfo(); }
    }

    /// <summary>
    /// Gets or sets the callback to execute.
    /// </summary>
    public DialogActionEventHandler Callback
    {
      get { return _Callback; }
      set { _Callback = value; }
    }

    public bool HasCallback => null != _Callback;

    /// <summary>
    /// Retrieve the callback and remove it from this service.
    /// </summary>
    public DialogActionEventHandler AcquireCallback()
    {
      DialogActionEventHandler callback = _Callback;
      // The callback is handed out only once. A second call returns null until a new one is
      // assigned.
      _Callback = null;
      return callback;
    }

    /// <summary>
    /// Gets whether the dialog was canceled
    /// </summary>
    public bool Canceled => _DlgResult != DialogResult.OK;

    /// <summary>Abort an operation</summary>
    public void Abort()
    {
      // This only raises a flag. Running code has to poll Aborted, and DoEvents lets the click
      // that requested the abort be processed while a long operation is running.
      _Abort = true;
      Application.DoEvents();
    }

    public bool Aborted => _Abort;

    void IDialogs.ResetInfo()
    {
      ResetInfo();
    }

    protected internal void ResetInfo()
    {
      _Title = string.Empty;
      _Description = string.Empty;
      _Icon = null;
      _Image = null;
      _Banner = null;
    }

    private string _Title;
    private string _Description;
    private Icon _Icon;
    private Image _Image;
    private Image _Banner;
    private DialogActionEventHandler _Callback;
    private DialogResult _DlgResult;
    private bool _Abort;

    #endregion
  }
}
