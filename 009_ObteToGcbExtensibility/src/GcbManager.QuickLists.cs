/*
 * Fills WinForms and grid controls with quick lists of currency providers, currencies, time zones,
 * unit dimensions, categories and product names, and opens the type, test-case and rule dialogs.
 * Every PopulateQuickList overload and the IPopulateLists<QuickType> methods feed from one lazy
 * enumerator, EnumQuickList, which turns each source into name/integer pairs. Currency providers
 * are loaded once into a sorted cache, and ResetQuickLists clears that cache so the next read
 * reloads it. Product, contract-series and test-case updates go through GcbAPI inside a wait
 * cursor; on failure a generic error dialog is shown if GcbAPI recorded an exception. The On*
 * events keep their handlers in plain lists.
 */
namespace ObteTo.Gcb.Extensibility {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Forms;
  using ObteTo.Gcb.API;
  using ObteTo.Gdm;
  using ObteTo.Gdm.API;
  using ObteTo.Gdm.Base;
  using ObteTo.Gdm.Core;
  using ObteTo.Gdm.Extensibility;
  using Ixbetia.WinACL;
  using XtremePropertyGrid;
  using XtremeReportControl;
  using static ObteTo.Gcb.API.GcbGlobals;
  using TimeZone = ObteTo.Gdm.Base.TimeZone;

  public partial class GcbManager : Ixbetia.WinACL.Dialogs, IPopulateLists<QuickType>, IPopulateLists<MetaType>, IStoreBase, IAppExt, IApp, IGcbAPI, IGdmBaseAPI, IManagedActions, IDisposable {

    bool IManagedActions.UpdateContractDataSeries(IEnumerable<ContractDataSeries> datas) {
      return UpdateContractDataSeries(datas);
    }
    /// <summary>
    /// Updates the series one by one and stops at the first one GcbAPI rejects; no undo is
    /// attempted for series already sent. An empty sequence returns true. Each item is copied into
    /// a local because a foreach variable cannot be passed by ref, so any value written back by the
    /// API is dropped.
    /// </summary>
    protected internal bool UpdateContractDataSeries(IEnumerable<ContractDataSeries> datas) {

      using (new WaitCursor()) {
        var result = true;
        foreach (var d in datas) {
          var id = d;
          if (!GcbAPI.UpdateContractDataSeries(ref id)) {
            result = false;
            break;
          }
        }
        if (result)
          return true;
      }
      // The wait cursor has already been disposed here, so the error dialog appears with the
      // normal cursor. A failure with no recorded exception returns false without any message.
      if (!GcbAPI.HasException)
        return false;


      switch (GcbAPI.Exception.GetAPIError()) {
      default:
        ErrorDialog.Show(default(GenericError), GcbAPI.Exception);
        break;
      }
      return false;
    }

    public event ExecutionEventHandler OnProduct {
      // The handler list is created on the first subscription. The same handler can be added twice
      // and will then run twice per raise.
      add {
        if (e_OnProduct == null) e_OnProduct = new List<ExecutionEventHandler>();
        e_OnProduct.Add(value);
      }
      remove {
        // List.Remove drops only the first matching entry, so a handler added twice must be
        // removed twice.
        e_OnProduct?.Remove(value);
      }
    }
    /// <summary>
    /// Handlers run in the order they were added; null entries are skipped rather than invoked.
    /// </summary>
    protected internal void RaiseOnProduct(object sender, ExecutionEventArgs e) {
      e_OnProduct?.ForEach(h => h?.Invoke(sender, e));
    }
    public event ExecutionEventHandler OnProductFilters {
      add {
        if (e_OnProductFilters == null) e_OnProductFilters = new List<ExecutionEventHandler>();
        e_OnProductFilters.Add(value);
      }
      remove {
        e_OnProductFilters?.Remove(value);
      }
    }
    protected internal void RaiseOnProductFilters(object sender, ExecutionEventArgs e) {
      e_OnProductFilters?.ForEach(h => h?.Invoke(sender, e));
    }

    /// <summary>
    /// The named provider's child nodes are its currencies. Reading CurrencyProviders here may load
    /// the provider cache first.
    /// </summary>
    public NodeItems GetCurrencyProviders(string provider) {
      return CurrencyProviders.Find(provider).ChildItems;
    }
    public NodeItems CurrencyProviders {
      get {
        // After the first load the cached, sorted list is returned as it is, and the Cataloged
        // event is not raised again. ResetQuickLists sets the cache to null so the next read loads
        // again.
        if (_CurrencyProviders != null) return _CurrencyProviders;
        using (new WaitCursor()) {
          _CurrencyProviders = GcbAPI.GetAllCurrencyProviders();
          _CurrencyProviders.Sort();
        }

        // Raised only on a fresh load, after the list has been sorted, so subscribers see the
        // final order.
        RaiseOnCurrencyProvider(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));
        return _CurrencyProviders;
      }
      protected internal set => _CurrencyProviders = value;
    }

    public event ExecutionEventHandler OnCurrencyProvider {
      add {
        if (e_OnCurrencyProvider == null) e_OnCurrencyProvider = new List<ExecutionEventHandler>();
        e_OnCurrencyProvider.Add(value);
      }
      remove {
        e_OnCurrencyProvider?.Remove(value);
      }
    }
    protected internal void RaiseOnCurrencyProvider(object sender, ExecutionEventArgs e) {
      e_OnCurrencyProvider?.ForEach(h => h?.Invoke(sender, e));
    }

    public DialogResult ShowSelectType(QuickType type, IWin32Window owner = null) => ShowSelectType(type, null, owner);
    public DialogResult ShowSelectType(QuickType type, object filter, IWin32Window owner = null) {
      // DialogResult is set to Cancel first so an early return leaves a defined result on the
      // manager.
      DialogResult = DialogResult.Cancel;
      // The type is masked with 0xFFFEF; when nothing remains, no dialog opens and Cancel is
      // returned.
      if (((int)type & 0xFFFEF) <= 0) return DialogResult;

      WaitCursor.Show();
      // Without an owner the active form is used, so the picker stays modal to whatever window is
      // in front.
      if (owner == null) owner = Form.ActiveForm;
      using var frm = new frmTypePkr(this, type, filter);
      return DialogResult = frm.ShowDialog(owner);
    }


    public void PopulateQuickList(ComboBox control, QuickType type, PopulateOption options = PopulateOption.None) {
      PopulateQuickList(control, type, null, options);
    }
    public void PopulateQuickList(ComboBox control, QuickType type, object filter, PopulateOption options = PopulateOption.None) {
      // Each pair becomes an ItemData holding the display name and its integer id.
      control.Populate(EnumQuickList(type, filter), p => new ItemData(p.Key, p.Value), options);
    }

    public void PopulateQuickList(ListBox control, QuickType type, PopulateOption options = PopulateOption.None) {
      PopulateQuickList(control, type, null, options);
    }
    public void PopulateQuickList(ListBox control, QuickType type, object filter, PopulateOption options = PopulateOption.None) {
      control.Populate(EnumQuickList(type, filter), p => new ItemData(p.Key, p.Value), options);
    }

    public void PopulateQuickList(AutoCompleteStringCollection control, QuickType type) {
      PopulateQuickList(control, type, null);
    }
    public void PopulateQuickList(AutoCompleteStringCollection control, QuickType type, object filter) {
      // Autocomplete collections only hold strings, so only the names are added and the ids are
      // dropped.
      control.Populate(EnumQuickList(type, filter), p => p.Key);
    }

    [CLSCompliant(false)]
    public void PopulateQuickList(PropertyGridItem control, QuickType type, PopulateOption options = PopulateOption.None) {
      PopulateQuickList(control, type, null, options);
    }
    [CLSCompliant(false)]
    public void PopulateQuickList(PropertyGridItem control, QuickType type, object filter, PopulateOption options = PopulateOption.None) {
      control.Populate(EnumQuickList(type, filter), options);
    }

    [CLSCompliant(false)]
    public void PopulateQuickList(ReportColumn control, QuickType type, PopulateOption options = PopulateOption.None) {
      PopulateQuickList(control, type, null, options);
    }
    [CLSCompliant(false)]
    public void PopulateQuickList(ReportColumn control, QuickType type, object filter, PopulateOption options = PopulateOption.None) {
      // A report column is filled through its edit options, so it shares the
      // ReportRecordItemEditOptions path.
      PopulateQuickList(control.EditOptions, type, filter, options);
    }

    [CLSCompliant(false)]
    public void PopulateQuickList(ReportRecordItem control, QuickType type, PopulateOption options = PopulateOption.None) {
      PopulateQuickList(control, type, null, options);
    }
    [CLSCompliant(false)]
    public void PopulateQuickList(ReportRecordItem control, QuickType type, object filter, PopulateOption options = PopulateOption.None) {
      control.Populate(EnumQuickList(type, filter), options);
    }

    [CLSCompliant(false)]
    public void PopulateQuickList(ReportRecordItemEditOptions control, QuickType type, PopulateOption options = PopulateOption.None) {
      PopulateQuickList(control, type, null, options);
    }
    [CLSCompliant(false)]
    public void PopulateQuickList(ReportRecordItemEditOptions control, QuickType type, object filter, PopulateOption options = PopulateOption.None) {
      control.Populate(EnumQuickList(type, filter), options);
    }

    /// <summary>
    /// This is an iterator, so nothing is read or loaded until the caller enumerates, and each
    /// enumeration runs it again. A type with no matching case yields an empty sequence.
    /// </summary>
    IEnumerable<KeyValuePair<string, int>> EnumQuickList(QuickType type, object filter) {

      int sv;
      switch (type) {
      case QuickType.CurrencyProviders:
        foreach (var e in CurrencyProviders) {
          yield return new KeyValuePair<string, int>(e.Name ?? string.Empty, e.Id);
        }
        break;
      case QuickType.Currencies:
        NodeItem c;
        if (filter != null)
          c = Information.IsNumeric(filter) ? CurrencyProviders.Find(Convert.ToInt32(filter)) : CurrencyProviders.Find(Convert.ToString(filter));
        else {
          // build a curency provider that stores all possible currencies
          c = new NodeItem();
          foreach (var p in CurrencyProviders) {
            foreach (var e in p.ChildItems) {
              // Deduplication is by name, so when two providers list the same currency the first
              // provider's entry is kept. Clones are added so the cached provider nodes are not
              // shared with this temporary node.
              if (!c.ChildItems.Contains(e.Name)) c.ChildItems.Add(e.Clone());
            }
          }
        }
        if (c != null && c.ChildItems.Count > 0) {
          foreach (var e in c.ChildItems) {
            yield return new KeyValuePair<string, int>(e.Name ?? string.Empty, e.Id);
          }
        }
        break;
      case QuickType.TimeZones:
        foreach (var sz in TimeZone.GetCodes()) {
          // The id is computed from the time-zone code instead of taken from a position, so it
          // stays the same when the code list changes.
          yield return new KeyValuePair<string, int>(sz, CoreGlobals.ComputeId(sz));
        }
        break;
      case QuickType.UnitDimensions:
        // The filter is used only when it is numeric and a defined UnitDimension; it then narrows
        // the list to the dimensions convertible with it. Any other filter lists every dimension.
        if (filter != null && Information.IsNumeric(filter) && Enum.IsDefined(typeof(UnitDimension), (int)filter)) {
          foreach (var e in GetConvertibleDimensions((UnitDimension)filter)) {
            var d = (UnitDimension)e;
            yield return new KeyValuePair<string, int>(d.ToString(), e);
          }
        }
        else {
          foreach (UnitDimension e in Enum.GetValues(typeof(UnitDimension))) {
            yield return new KeyValuePair<string, int>(e.ToString(), (int)e);
          }
        }
        break;
      case QuickType.Categories:
        sv = 0;
        // The filter must be the ProductInfo Type object itself, not an instance, to pick product
        // categories over curve-definition categories.
        if (typeof(ProductInfo).Equals(filter)) {
          foreach (var e in _ProductLists[type].OrderBy(p => p)) {
            // Ids are positions in the sorted list starting at 1: for categories B and A, A gets 1
            // and B gets 2. They are not stable once the list changes.
            yield return new KeyValuePair<string, int>(e, ++sv);
          }
        }
        else {
          foreach (var e in _CurveDefinitions.QuickList(info => info.Category, true)) {
            yield return new KeyValuePair<string, int>(e, ++sv);
          }
        }
        break;
      case GcbQuickType.ProductDefinition:
      case GcbQuickType.ProductGroup:
      case GcbQuickType.ProductFilter:
      case GcbQuickType.ProductFolder:
        sv = 0;
        // Product names are sorted, then numbered from 1 in that order, as with categories.
        foreach (var e in _ProductLists[type].OrderBy(p => p)) {
          yield return new KeyValuePair<string, int>(e, ++sv);
        }
        break;
      }
    }

    void IPopulateLists<QuickType>.PopulateList(ComboBox control, QuickType type, PopulateOption options) {
      PopulateQuickList(control, type, options);
    }
    void IPopulateLists<QuickType>.PopulateList(ComboBox control, QuickType type, object filter, PopulateOption options) {
      PopulateQuickList(control, type, filter, options);
    }
    void IPopulateLists<QuickType>.PopulateList(ListBox control, QuickType type, PopulateOption options) {
      PopulateQuickList(control, type, options);
    }
    void IPopulateLists<QuickType>.PopulateList(ListBox control, QuickType type, object filter, PopulateOption options) {
      PopulateQuickList(control, type, filter, options);
    }
    void IPopulateLists<QuickType>.PopulateList(AutoCompleteStringCollection control, QuickType type) {
      PopulateQuickList(control, type);
    }
    void IPopulateLists<QuickType>.PopulateList(AutoCompleteStringCollection control, QuickType type, object filter) {
      PopulateQuickList(control, type, filter);
    }
    void IPopulateLists<QuickType>.PopulateList(PropertyGridItem control, QuickType type, PopulateOption options) {
      PopulateQuickList(control, type, options);
    }
    void IPopulateLists<QuickType>.PopulateList(PropertyGridItem control, QuickType type, object filter, PopulateOption options) {
      PopulateQuickList(control, type, filter, options);
    }
    void IPopulateLists<QuickType>.PopulateList(ReportColumn control, QuickType type, PopulateOption options) {
      PopulateQuickList(control, type, options);
    }
    void IPopulateLists<QuickType>.PopulateList(ReportColumn control, QuickType type, object filter, PopulateOption options) {
      PopulateQuickList(control, type, filter, options);
    }
    void IPopulateLists<QuickType>.PopulateList(ReportRecordItem control, QuickType type, PopulateOption options) {
      PopulateQuickList(control, type, options);
    }
    void IPopulateLists<QuickType>.PopulateList(ReportRecordItem control, QuickType type, object filter, PopulateOption options) {
      PopulateQuickList(control, type, filter, options);
    }
    void IPopulateLists<QuickType>.PopulateList(ReportRecordItemEditOptions control, QuickType type, PopulateOption options) {
      PopulateQuickList(control, type, options);
    }
    void IPopulateLists<QuickType>.PopulateList(ReportRecordItemEditOptions control, QuickType type, object filter, PopulateOption options) {
      PopulateQuickList(control, type, filter, options);
    }

    IEnumerable<KeyValuePair<string, int>> IPopulateLists<QuickType>.EnumList(QuickType type, object filter) {
      return EnumQuickList(type, filter);
    }
    IFindable<IMetaType> IPopulateLists<QuickType>.GetList(QuickType type) {
      // No meta-type list is offered for quick types; callers of GetList always get null.
      return null;
    }
    public void ResetQuickLists(QuickType type) {
      // Resetting product definitions clears the current product, product-set and criteria
      // selections and the cached folders, then raises OnProduct with Updated so listeners can
      // refill their lists.
      if (type.HasFlag(GcbQuickType.ProductDefinition)) {
        _SelProduct = null;
        _SelProducts = null;
        _SelCriteria = null;

        _ProductFolders.Clear();
        RaiseOnProduct(this, new ExecutionEventArgs(ExecutionMethod.Updated));
      }
      // Either currency flag clears the provider cache, because currencies are read from the
      // providers' child nodes; the next read reloads both.
      if (type.HasFlag(QuickType.Currencies) || type.HasFlag(QuickType.CurrencyProviders)) {
        _CurrencyProviders = null;
      }
    }

    public DialogResult ShowAddTestCase(IWin32Window owner = null) {
      // A blank test case is edited directly; with an existing case the clone flag is set, so that
      // case serves as a template for a new one.
      return ShowEditTestCase(new TestCase(), false, owner);
    }
    public DialogResult ShowAddTestCase(TestCase testCase, IWin32Window owner = null) {
      return ShowEditTestCase(testCase, true, owner);
    }
    public DialogResult ShowEditTestCase(TestCase testCase, IWin32Window owner = null) {
      return ShowEditTestCase(testCase, false, owner);
    }

    public DialogResult ShowEditTestCase(TestCase testCase, bool clone, IWin32Window owner = null) {
      // The selection is cleared before the dialog opens, so a selection left by an earlier dialog
      // is not read after this one. Unlike ShowSelectType, a null owner is passed as it is to
      // ShowDialog.
      WaitCursor.Show();
      _SelTestCase = null;
      using var frm = new frmTestCase(this, testCase, clone);
      return DialogResult = frm.ShowDialog(owner);
    }

    public TestCase SelTestCase                                     { get => _SelTestCase; internal set => _SelTestCase = value; }

    bool IManagedActions.DeleteTestCase(TestCase testCase) {
      return DeleteTestCase(testCase);
    }
    internal bool DeleteTestCase(TestCase testCase) {
      using (new WaitCursor()) {
        // The case is deleted by its Uri. The wait cursor is dropped before any error dialog.
        if (GcbAPI.DeleteTestCase(testCase.Uri)) return true;
      }
      if (GcbAPI.HasException) {
        switch (GcbAPI.Exception.GetAPIError()) {
        default:
          ErrorDialog.Show(default(GenericError), GcbAPI.Exception);
          break;
        }
      }
      return false;
    }

    bool IManagedActions.UpdateTestCase(ref TestCase testCase) {
      return UpdateTestCase(ref testCase);
    }
    internal bool UpdateTestCase(ref TestCase testCase) {
      using (new WaitCursor()) {
        // The case is passed by ref, so the caller's variable gets whatever instance GcbAPI writes
        // back.
        if (GcbAPI.UpdateTestCase(ref testCase)) return true;
      }
      if (GcbAPI.HasException) {
        switch (GcbAPI.Exception.GetAPIError()) {
        default:
          ErrorDialog.Show(default(GenericError), GcbAPI.Exception);
          break;
        }
      }
      return false;
    }

    bool IManagedActions.CreateTestCase(ref TestCase testCase) {
      return CreateTestCase(ref testCase);
    }
    internal bool CreateTestCase(ref TestCase testCase) {
      using (new WaitCursor()) {
        // As with update, the created case is written back through the ref argument on success.
        if (GcbAPI.CreateTestCase(ref testCase)) return true;
      }
      if (GcbAPI.HasException) {
        switch (GcbAPI.Exception.GetAPIError()) {
        default:
          ErrorDialog.Show(default(GenericError), GcbAPI.Exception);
          break;
        }
      }
      return false;
    }

    public DialogResult ShowSelectRule(string package, IWin32Window owner = null) {
      WaitCursor.Show();
      // The package name is resolved to its latest package before the dialog is opened.
      return ShowSelectRule(GetLatestRulePackage(package), owner);
    }
    public DialogResult ShowSelectRule(RulePackage package, IWin32Window owner = null) {
      WaitCursor.Show();
      // The previous rule selection is cleared before the picker opens.
      _SelRule = null;
      using var frm = new frmSelectRule(this, package);
      return DialogResult = frm.ShowDialog(owner);
    }
    public DialogResult ShowEditRuleProperties(Rule selRule, IWin32Window owner = null) {
      // The rule is edited against a new, empty Rules collection with the clone flag off.
      return ShowEditRuleProperties(new Rules(), selRule, false, owner);
    }
  }
}
