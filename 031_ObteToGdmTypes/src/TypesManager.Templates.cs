/*
 * Keeps lazily loaded, sorted caches of resources, formulas, templates and template views fetched
 * through API, and opens the dialogs that manage or pick them. Reading Resources, Formulas,
 * Templates or TemplateViews for the first time fetches and sorts the list, then raises a
 * Synchronize event on that list's handler list. Later reads return the same cached object until a
 * setter replaces it. Create, update and delete calls go to API first. On success they patch the
 * cached list and raise a Created, Updated or Deleted event. On failure they show an error dialog
 * and return false. Loading TemplateViews also refreshes the static default curve and matrix
 * names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Types
{
  public partial class TypesManager : DialogsManager, IGdmAPI, IGdmBaseAPI, ITransformContext, ISecurityContext, IToolsContext, ITypeLists, IQuickLists, IManagedTypeActions, IPopulateLists<QuickType>, IPopulateLists<MetaType>
  {
    #region "Resource Definitions"

    /// <summary>
    /// Invokes each handler in e_OnResource in the order it was added and skips null entries. If no
    /// handler was ever added, the list is null and nothing runs.
    /// </summary>
    protected internal void RaiseOnResource(object sender, ExecutionEventArgs e)
    {
      e_OnResource?.ForEach(h => h?.Invoke(sender, e));
    }
    public DialogResult ShowResourceManager(IWin32Window owner = null, bool modeless = false)
    {
      // A group policy or a disabled feature blocks the manager before any form is built.
      // DialogResult is set to Abort so callers reading the property see the same value as the
      // return.
      if (GroupPolicies.DisableResourceManager || !FeatureControl.ResourceManager)
      {
        ErrorDialog.Show(GenericError.AccessDenied);
        DialogResult = DialogResult.Abort;
        return DialogResult.Abort;
      }
      WaitCursor.Show();
      DialogResult = DialogResult.None;
      // A modeless window gets no owner unless the caller passes one. A modal dialog falls back to
      // the active form.
      if (owner == null)
        owner = modeless ? null : Form.ActiveForm;
      if (modeless)
      {
        // Modeless mode keeps at most one frmResources open: an existing instance is restored
        // rather than opened a second time.
        var frm = Application.OpenForms.Find<frmResources>();
        if (frm == null)
        {
          frm = new frmResources(this, CommandLineArgs.Current.IsExtendedVersion);
          frm.SetShowOptions(FormShowOption.None);
          frm.Show();
        }
        else
          frm.Restore(true);
      }
      else
      {
        // The modal form is disposed as soon as ShowDialog returns.
        using (var frm = new frmResources(this, CommandLineArgs.Current.IsExtendedVersion))
        {
          frm.SetShowOptions(FormShowOption.None);
          frm.ShowDialog(owner);
        }
      }
      // Returns OK whatever way the form was closed. In modeless mode this happens right after
      // Show, while the window is still open.
      return (DialogResult = DialogResult.OK);
    }
    public NodeItems GetResources(int accessTypeId)
    {
      try
      {
        // Reading Resources may trigger the first load. Any exception here, including one from
        // dereferencing a failed lookup, yields a new empty NodeItems instead of propagating.
        return Resources.Find(accessTypeId).ChildItems;
      }
      catch
      {
        return new NodeItems();
      }
    }
    /// <summary>
    /// The interface property shares the same backing field, so an assignment through IQuickLists
    /// also replaces the cache.
    /// </summary>
    NodeItems IQuickLists.Resources { get => Resources; set => Resources = value; }
    public NodeItems Resources
    {
      get
      {
        // Once _Resources is set, no API call or event occurs. Setting the property to null makes
        // the next read reload from API and raise Synchronize again.
        if (_Resources != null)
          return _Resources;
        using (new WaitCursor())
        {
          _Resources = API.GetAllResources();
          _Resources.Sort();
        }
        // The event is raised after the wait cursor scope ends and only on a load, never on a
        // cached read.
        RaiseOnResource(this, new ExecutionEventArgs(ExecutionMethod.Synchronize));
        return _Resources;
      }

      protected internal set => _Resources = value;
    }
    #endregion


    #region "Template Formula Definitions"

    protected internal void RaiseOnFormula(object sender, ExecutionEventArgs e)
    {
      e_OnFormula?.ForEach(h => h?.Invoke(sender, e));
    }
    public FormulaInfos Formulas
    {
      get
      {
        if (_Formulas != null)
          return _Formulas;
        using (new WaitCursor())
        {
          // When formulas are unsupported, an empty list is cached, so API is not asked again.
          // Synchronize is still raised once.
          if (API.SupportsFormulas)
          {
            _Formulas = API.GetAllFormulaInfos();
            _Formulas.Sort();
          }
          else
            _Formulas = new FormulaInfos();
        }
        RaiseOnFormula(this, new ExecutionEventArgs(ExecutionMethod.Synchronize));
        return _Formulas;
      }
      protected internal set => _Formulas = value;
    }
    public FormulaInfo SelFormula
    {
      get => _SelFormula;
      protected internal set => _SelFormula = value;
    }
    public event ExecutionEventHandler OnFormula
    {
      // The handler list is created on first subscription. List.Add keeps duplicates and
      // List.Remove drops only the first matching entry, so a handler added twice must be removed
      // twice.
      add { (e_OnFormula ?? (e_OnFormula = new List<ExecutionEventHandler>())).Add(value); }
      remove { e_OnFormula?.Remove(value); }
    }
    #endregion

    #region "Template Property Definitions"

    public DialogResult ShowSelectTemplateProperties(IWin32Window owner = null)
    {
      // With BaseTypeAttribute.None, the picker is built from the attribute overload.
      return ShowSelectTemplateProperties(BaseTypeAttribute.None, owner);
    }
    public DialogResult ShowSelectTemplateProperties(BaseType baseType, IWin32Window owner = null)
    {
      WaitCursor.Show();
      // The selection is cleared before the picker opens, so after the call SelTemplateProperties
      // holds only what was set during this dialog.
      _SelTemplateProperties = null;
      if (owner == null)
        owner = Form.ActiveForm;
      DialogResult result;
      using (var frm = new frmTemplatePropertyPkr(this, baseType))
      {
        // The form's result is stored in the manager's DialogResult and also returned.
        result = DialogResult = frm.ShowDialog(owner);
      }
      return result;
    }
    public DialogResult ShowSelectTemplateProperties(BaseTypeAttribute attributes, IWin32Window owner = null)
    {
      WaitCursor.Show();
      _SelTemplateProperties = null;
      if (owner == null)
        owner = Form.ActiveForm;
      DialogResult result;
      using (var frm = new frmTemplatePropertyPkr(this, attributes))
      {
        result = DialogResult = frm.ShowDialog(owner);
      }
      return result;
    }
    public TemplateProperties SelTemplateProperties
    {
      get => _SelTemplateProperties;
      protected internal set => _SelTemplateProperties = value;
    }
    public DialogResult ShowTemplateProperty(TemplateProperties properties, TemplateProperty property, bool isView, TemplatePropertyPage pages = TemplatePropertyPage.All, IWin32Window owner = null)
    {
      // The public overload passes no navigator.
      return ShowTemplateProperty(properties, null, property, isView, pages, owner);
    }
    internal DialogResult ShowTemplateProperty(TemplateProperties properties, IListNavigator<TemplateProperty> navigator, TemplateProperty property, bool isView, TemplatePropertyPage pages = TemplatePropertyPage.All, IWin32Window owner = null)
    {
      WaitCursor.Show();
      _SelTemplateProperty = null;
      if (owner == null)
        owner = Form.ActiveForm;
      DialogResult result;
      // isView and pages are handed to frmTemplateProperty unchanged. The navigator may be null.
      using (var frm = new frmTemplateProperty(this, navigator, properties, property, isView, pages))
      {
        result = DialogResult = frm.ShowDialog(owner);
      }
      return result;
    }
    public TemplateProperty SelTemplateProperty
    {
      get => _SelTemplateProperty;
      protected internal set => _SelTemplateProperty = value;
    }
    #endregion

    #region "Templates Definitions"

    public DialogResult ShowSelectTemplate(IWin32Window owner = null)
    {
      WaitCursor.Show();
      _SelTemplate = null;
      if (owner == null)
        owner = Form.ActiveForm;
      DialogResult result;
      // frmTemplatePkr serves both pickers; KeyRefType.Template selects templates here, while
      // ShowSelectTemplateView passes TemplateView.
      using (var frm = new frmTemplatePkr(this, KeyRefType.Template))
      {
        result = DialogResult = frm.ShowDialog(owner);
      }
      return result;
    }
    public DialogResult ShowTemplatesManager(IWin32Window owner = null, bool modeless = false)
    {
      // Same gating, owner and single-instance rules as ShowResourceManager, applied to
      // frmTemplates.
      if (GroupPolicies.DisableTemplatesManager || !FeatureControl.TemplatesManager)
      {
        ErrorDialog.Show(GenericError.AccessDenied);
        DialogResult = DialogResult.Abort;
        return DialogResult.Abort;
      }
      WaitCursor.Show();
      DialogResult = DialogResult.None;
      if (owner == null)
        owner = modeless ? null : Form.ActiveForm;
      if (modeless)
      {
        var frm = Application.OpenForms.Find<frmTemplates>();
        if (frm == null)
        {
          frm = new frmTemplates(this);
          frm.SetShowOptions(FormShowOption.None);
          frm.Show();
        }
        else
          frm.Restore(true);
      }
      else
      {
        using (var frm = new frmTemplates(this))
        {
          frm.SetShowOptions(FormShowOption.None);
          frm.ShowDialog(owner);
        }
      }
      return (DialogResult = DialogResult.OK);
    }
    public TemplateProperties GetTemplateProperties(Template template, BaseType type)
    {
      var propertyList = new TemplateProperties();
      // For a child template, the chain is walked upward through ParentId lookups in the cached
      // Templates list until a root (ParentId <= 0) or a missing parent ends it. For example, C
      // with parent B with parent A collects [C, B, A].
      if (template.ParentId > 0)
      {
        Templates templates = new Templates();
        var tmpTemplate = template;
        while (tmpTemplate != null)
        {
          templates.Add(tmpTemplate);
          if (tmpTemplate.ParentId <= 0)
            break;
          tmpTemplate = Templates.FindChild(tmpTemplate.ParentId);
        }
        if (templates.Count == 0)
          return propertyList;
        // Iterating backwards adds ancestor properties first: for [C, B, A] the order is A's, then
        // B's, then C's. Each set is filtered by base type and cloned.
        for (int xNdx = templates.Count - 1; xNdx >= 0; xNdx--)
        {
          propertyList.AddRange(GetTemplateProperties(templates[xNdx].Properties, type));
        }
      }
      else
        propertyList.AddRange(GetTemplateProperties(template.Properties, type));
      return propertyList;
    }
    Templates ITypeLists.Templates { get => Templates; set => Templates = value; }
    public Templates Templates
    {
      // GetAllTemplates()
      get
      {
        if (_Templates != null)
          return _Templates;
        using (new WaitCursor())
        {
          _Templates = API.GetAllTemplates();
          _Templates.Sort();
        }
        // Same lazy-load-then-Synchronize pattern as Resources, using e_OnTemplate.
        RaiseOnTemplate(this, new ExecutionEventArgs(ExecutionMethod.Synchronize));
        return _Templates;
      }
      protected internal set => _Templates = value;
    }
    public Template SelTemplate
    {
      get => _SelTemplate;
      protected internal set => _SelTemplate = value;
    }
    bool IManagedTypeActions.DeleteTemplate(Template template) => DeleteTemplate(template);
    protected internal bool DeleteTemplate(Template template)
    {
      using (new WaitCursor())
      {
        // The API delete runs first; the cache is only touched after it reports success.
        if (API.DeleteTemplate(template.Id))
        {
          // A child template is removed from its parent's ChildTemplates. A top-level one is
          // removed from Templates.
          if (template.ParentId > 0)
          {
            Template parent = Templates.FindChild(template.ParentId);
            // If the parent is not in the cache, the delete still counts as successful but no
            // Deleted event is raised.
            if (parent == null)
              return true;
            parent.ChildTemplates.Remove(template.Id);
            RaiseOnTemplate(this, new ExecutionEventArgs(template, ExecutionMethod.Deleted));
          }
          else
          {
            Templates.Remove(template.Id);
            RaiseOnTemplate(this, new ExecutionEventArgs(template, ExecutionMethod.Deleted));
          }
          return true;
        }
      }
      // Error handling sits after the using block, so the wait cursor is gone before a dialog
      // appears. If API returned false without an exception, false is returned silently.
      if (API.HasException)
      {
        switch (API.Exception.GetAPIError())
        {
          // An authentication failure maps to the DeleteDenied message. Every other API error
          // shows the generic Unknown error.
          case APIErrors.AUTHENTICATION_FAILED:
            ErrorDialog.Show(GenericError.DeleteDenied, API.Exception);
            break;
          default:
            ErrorDialog.Show(GenericError.Unknown, API.Exception);
            break;
        }
      }
      return false;
    }
    bool IManagedTypeActions.UpdateTemplate(ref Template template) => UpdateTemplate(ref template);
    protected internal bool UpdateTemplate(ref Template template)
    {
      using (new WaitCursor())
      {
        // template is passed by ref, so the instance returned by API is what the caller holds
        // afterwards.
        if (API.UpdateTemplate(ref template))
        {
          Template current = Templates.FindChild(template.Id);
          if (current == null)
            return true;
          // The cached instance is updated in place, so existing references to it see the change.
          // The event carries that cached object, not the argument. An uncached template yields
          // true with no event.
          current.CopyFrom(template);
          RaiseOnTemplate(this, new ExecutionEventArgs(current, ExecutionMethod.Updated));
          return true;
        }
      }
      if (API.HasException)
      {
        switch (API.Exception.GetAPIError())
        {
          case APIErrors.AUTHENTICATION_FAILED:
            ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
            break;
          default:
            ErrorDialog.Show(GenericError.Unknown, API.Exception);
            break;
        }
      }
      return false;
    }
    bool IManagedTypeActions.CreateTemplate(ref Template template) => CreateTemplate(ref template);
    protected internal bool CreateTemplate(ref Template template)
    {
      using (new WaitCursor())
      {
        // After success, the instance returned through ref is the one inserted into the cache.
        if (API.CreateTemplate(ref template))
        {
          if (template.ParentId > 0)
          {
            Template parent = Templates.FindChild(template.ParentId);
            // A parent missing from the cache means the new child is not cached and no Created
            // event is raised, though true is returned.
            if (parent == null)
              return true;
            parent.ChildTemplates.Add(template);
            RaiseOnTemplate(this, new ExecutionEventArgs(template, ExecutionMethod.Created));
          }
          else
          {
            Templates.Add(template);
            RaiseOnTemplate(this, new ExecutionEventArgs(template, ExecutionMethod.Created));
          }
          return true;
        }
      }
      if (API.HasException)
      {
        switch (API.Exception.GetAPIError())
        {
          case APIErrors.AUTHENTICATION_FAILED:
            ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
            break;
          default:
            ErrorDialog.Show(GenericError.Unknown, API.Exception);
            break;
        }
      }
      return false;
    }
    public event ExecutionEventHandler OnTemplate
    {
      // Same lazily created handler list and duplicate rules as OnFormula.
      add { (e_OnTemplate ?? (e_OnTemplate = new List<ExecutionEventHandler>())).Add(value); }
      remove { e_OnTemplate?.Remove(value); }
    }
    protected internal void RaiseOnTemplate(object sender, ExecutionEventArgs e)
    {
      e_OnTemplate?.ForEach(h => h?.Invoke(sender, e));
    }
    #endregion

    #region "Template View Definitions"

    public DialogResult ShowSelectTemplateView(IWin32Window owner = null)
    {
      WaitCursor.Show();
      _SelTemplateView = null;
      if (owner == null)
        owner = Form.ActiveForm;
      DialogResult result;
      using (var frm = new frmTemplatePkr(this, KeyRefType.TemplateView))
      {
        result = DialogResult = frm.ShowDialog(owner);
      }
      return result;
    }
    public TemplateProperties GetTemplateProperties(TemplateView view, BaseType type)
    {
      // A view's properties are filtered directly. There is no parent chain to walk as with
      // templates.
      return GetTemplateProperties(view.Properties, type);
    }
    public TemplateProperties GetTemplateProperties(TemplateProperties properties, BaseType type)
    {
      var propertyList = new TemplateProperties();
      foreach (TemplateProperty prop in properties)
      {
        // A property whose DataTypeId is not found in DataTypes is dropped, as is one whose base
        // type differs. Kept entries are clones, so editing the result leaves the source
        // collection untouched.
        var dataType = DataTypes.Find(prop.DataTypeId);
        if (dataType != null && dataType.BaseType == type)
          propertyList.Add(prop.Clone());
      }
      return propertyList;
    }
    TemplateViews ITypeLists.TemplateViews { get => TemplateViews; set => TemplateViews = value; }
    public TemplateViews TemplateViews
    {
      // GetAllTemplateViews()
      get
      {
        if (_TemplateViews != null)
          return _TemplateViews;
        using (new WaitCursor())
        {
          _TemplateViews = API.GetAllTemplateViews();
          _TemplateViews.Sort();
          // The default names are refreshed only during this load. A cached read of TemplateViews
          // never recomputes them.
          UpdateDefaultCurveInfo(_TemplateViews.Find(DefaultCurveView));
          UpdateDefaultMatrixInfo(_TemplateViews.Find(DefaultMatrixView));
        }
        RaiseOnTemplateView(this, new ExecutionEventArgs(ExecutionMethod.Synchronize));
        return _TemplateViews;
      }
      protected internal set => _TemplateViews = value;
    }
    public TemplateView SelTemplateView
    {
      get => _SelTemplateView;
      protected internal set => _SelTemplateView = value;
    }
    /// <summary>
    /// These are static, so every TypesManager instance shares the same defaults.
    /// </summary>
    public static string DefaultCurveView => DEFAULT_CURVE_VIEW;
    public static string DefaultMatrixView => DEFAULT_MATRIX_VIEW;
    public static string DefaultCurveName => _DefaultCurveName;
    public static string DefaultMatrixName => _DefaultMatrixName;
    public static string DefaultCurveVersionName => _DefaultCurveVersionName;
    public static string DefaultMatrixVersionName => _DefaultMatrixVersionName;
    private static void UpdateDefaultCurveInfo(TemplateView view)
    {
      // Leaves the current defaults unchanged unless the view exists and its Code equals
      // DEFAULT_CURVE_VIEW, ignoring case.
      if (view == null || string.Compare(view.Code, DEFAULT_CURVE_VIEW, StringComparison.OrdinalIgnoreCase) != 0)
        return;
      // Only the first curve property of the view supplies the default curve name (as the first
      // matrix property does for matrices; BaseType has no Case kind); a view without one leaves
      // the earlier values in place.
      var data = view.Properties.GetProperties(BaseType.Curve).FirstOrDefault();
      if (data == null)
        return;
      _DefaultCurveName = data.Name;
      // A null, empty or whitespace-only VersionName falls back to "FINAL". Otherwise the value is
      // passed through Strings.Trim.
      _DefaultCurveVersionName = !string.IsNullOrWhiteSpace(data.VersionName) ? ObteTo.Gdm.Core.Strings.Trim(data.VersionName) : "FINAL";
    }
    private static void UpdateDefaultMatrixInfo(TemplateView view)
    {
      // Matrix counterpart of UpdateDefaultCurveInfo with the same code check and the same "FINAL"
      // fallback.
      if (view == null || string.Compare(view.Code, DEFAULT_MATRIX_VIEW, StringComparison.OrdinalIgnoreCase) != 0)
        return;
      var data = view.Properties.GetProperties(BaseType.Matrix).FirstOrDefault();
      if (data == null)
        return;
      _DefaultMatrixName = data.Name;
      _DefaultMatrixVersionName = !string.IsNullOrWhiteSpace(data.VersionName) ? ObteTo.Gdm.Core.Strings.Trim(data.VersionName) : "FINAL";
    }
    bool IManagedTypeActions.DeleteTemplateView(TemplateView view) => DeleteTemplateView(view);
    protected internal bool DeleteTemplateView(TemplateView view)
    {
      using (new WaitCursor())
      {
        // Views have no parent handling: a successful delete removes the entry from the top-level
        // TemplateViews list and raises Deleted.
        if (API.DeleteTemplateView(view.Id))
        {
          TemplateViews.Remove(view.Id);
          RaiseOnTemplateView(this, new ExecutionEventArgs(view, ExecutionMethod.Deleted));
          return true;
        }
      }
      // The same error mapping as DeleteTemplate: DeleteDenied for authentication failures,
      // Unknown otherwise, and false in every failure case.
      if (API.HasException)
      {
        switch (API.Exception.GetAPIError())
        {
          case APIErrors.AUTHENTICATION_FAILED:
            ErrorDialog.Show(GenericError.DeleteDenied, API.Exception);
            break;
          default:
            ErrorDialog.Show(GenericError.Unknown, API.Exception);
            break;
        }
      }
      return false;
    }
    /// <summary>
    /// Forwards by ref, so whatever UpdateTemplateView assigns reaches the interface caller.
    /// </summary>
    bool IManagedTypeActions.UpdateTemplateView(ref TemplateView view) => UpdateTemplateView(ref view);
    #endregion
  }
}
