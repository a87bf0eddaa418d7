/*
 * Lets the user filter data drawn from a template, a template view or one collection property of a
 * set of models. Each ShowFilters overload records the selection's id, code and kind, builds a
 * column-only table of filterable primitive properties (or reuses a cached one), and passes it to
 * the base InitializeFilters. AsyncDoWork then fetches the real values for that selection as a
 * CacheItem, and AsyncWorkCompleted caches the item and shows its table only if the selection has
 * not changed in the meantime. GetCriteria turns the current selection and the user's filter
 * choices into a SearchCriteria. Initialize must be given an IdeAppExt first, because every API,
 * Types and Dialogs accessor reads through it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using Version = System.Version;

namespace ObteTo.Gdm.Extensibility
{
  public class FiltersViewExt : FiltersView, IAppExt, IApp, IGdmAPI, IGdmBaseAPI
  {
    #region Fields
    /// <summary>
    /// Set once by Initialize; all the protected service accessors below read through it, so they
    /// are usable only afterwards.
    /// </summary>
    private IdeAppExt _IdeApp;
    /// <summary>
    /// Collection property being filtered; set only for Collection selections and null for
    /// templates and views.
    /// </summary>
    private string _PropertyName;
    /// <summary>
    /// Column names of the schema table, later passed to the API so that only these properties are
    /// fetched.
    /// </summary>
    private string[] _PropertyNames;
    /// <summary>
    /// Models whose collection property is read; only meaningful for Collection selections.
    /// </summary>
    private StringCollection _ModelUris;
    private IContainer components;
    #endregion

    #region Constructor
    public FiltersViewExt()
    {
      InitializeComponent();
    }
    #endregion

    #region Methods

    public bool ShowFilters(ModelPropertyTable table)
    {
      return this.ShowFilters(table, null);
    }

    public bool ShowFilters(ModelPropertyTable table, NodeItems staticFilters)
    {
      // Clears the collection-specific fields before the base reset, so a previous collection
      // selection does not leak into this one.
      this.ResetContext();
      return base.ShowFilters(table.ToFilterTable(), staticFilters);
    }

    public bool ShowFilters(ViewPropertyTable table)
    {
      return this.ShowFilters(table, null);
    }

    public bool ShowFilters(ViewPropertyTable table, NodeItems staticFilters)
    {
      this.ResetContext();
      return base.ShowFilters(table.ToFilterTable(), staticFilters);
    }

    public new SearchCriteria GetCriteria()
    {
      PropertySearchCriteria propertyCriteria = new PropertySearchCriteria(this.SelCode, true, this.SelType == KeyRefType.View);
      SearchCriteria result = new SearchCriteria(propertyCriteria);

      // Collection searches also carry the models and the property name, and switch the search
      // kind to PropertyTable.
      if (this.SelType == KeyRefType.Collection)
      {
        propertyCriteria.ModelUris = _ModelUris.Clone();
        propertyCriteria.CollectionProperty = _PropertyName;
        result.Kind = SearchKind.PropertyTable;
      }

      // With no active filter the criteria keep their default Custom and Properties values.
      if (!this.IsFiltered)
        return result;

      // Any view mode other than Simple counts as a custom filter.
      propertyCriteria.Custom = this.ViewMode != FiltersViewMode.Simple;
      propertyCriteria.Properties = this.GetSelection();

      return result;
    }

    public bool ShowFilters(TemplateView view)
    {
      // Skips all rebuilding when the same view (same id and same code) is already selected and
      // cached.
      if ((this.SelType == KeyRefType.View) && (this.SelId == view.Id) && (this.SelCode == view.Code) && this.IsCached(view.Id, KeyRefType.View))
        return this.HasColumns;

      this.SelId = view.Id;
      this.SelCode = view.Code;
      this.SelType = KeyRefType.View;

      CacheItem cacheItem = this.GetCache(view.Id, KeyRefType.View);
      // Reuses the cached table if there is one; otherwise builds an empty, schema-only table from
      // the view's filterable properties.
      DataTable table = cacheItem?.Table ?? GetTable(view.GetFilterableProperties());

      // Remembering the column names lets AsyncDoWork ask the API for just these columns.
      _PropertyNames = table.GetColumnNames().ToArray();
      _PropertyName = null;
      // The last argument is true only when no cache entry exists for this view.
      base.InitializeFilters(table, cacheItem, !this.IsCached(view.Id, KeyRefType.View));

      return this.HasColumns;
    }

    public bool ShowFilters(Template template)
    {
      if ((this.SelType == KeyRefType.Template) && (this.SelId == template.Id) && (this.SelCode == template.Code) && this.IsCached(template.Id, KeyRefType.Template))
        return this.HasColumns;

      this.SelId = template.Id;
      this.SelCode = template.Code;
      this.SelType = KeyRefType.Template;

      CacheItem cacheItem = this.GetCache(template.Id, KeyRefType.Template);
      // Same flow as for views, but the properties come from the template itself.
      DataTable table = cacheItem?.Table ?? GetTable(this.Types.Templates.GetFilterableProperties(template, true, false));

      _PropertyNames = table.GetColumnNames().ToArray();
      _PropertyName = null;
      base.InitializeFilters(table, cacheItem, !this.IsCached(template.Id, KeyRefType.Template));

      return this.HasColumns;
    }

    public bool ShowFilters(ModelInfo model, string propertyName)
    {
      // A single model is wrapped in a one-item collection and filtered through its own template.
      StringCollection modelUris = new StringCollection(new string[] { model.Uri });
      return this.ShowFilters(modelUris, model.TemplateId, propertyName);
    }

    public bool ShowFilters(StringCollection modelUris, int templateId, string propertyName)
    {
      Template template = this.Types.Templates.FindChild(templateId);
      // Returns false without touching the current selection when the template or the property's
      // child properties cannot be found.
      if (template == null) return false;

      TemplateProperties childProperties = this.Types.Templates.GetDistinctProperties(template).Find(propertyName)?.ChildProperties;
      if ((childProperties == null) || (childProperties.Count == 0)) return false;

      this.SelId = template.Id;
      this.SelCode = template.Code;
      this.SelType = KeyRefType.Collection;

      _ModelUris = modelUris;
      _PropertyName = propertyName;

      DataTable table = GetTable(childProperties);

      _PropertyNames = table.GetColumnNames().ToArray();
      // Unlike templates and views, no cache lookup happens here, so the table is always rebuilt.
      base.InitializeFilters(table, true);

      return this.HasColumns;
    }

    /// <summary>
    /// Only properties flagged IncludeInFilter with a primitive base type become columns, each
    /// typed by its value type and captioned with its display name. For example, three properties
    /// where one is excluded and one is non-primitive give a one-column table. Empty input gives a
    /// table with no columns.
    /// </summary>
    private static DataTable GetTable(IEnumerable<TemplateProperty> properties)
    {
      DataTable table = new DataTable();

      table.Columns.AddRange(properties.
        Where(tp => tp.IncludeInFilter && tp.BaseType.IsPrimitive()).
        Select(tp => new DataColumn(tp.Name, tp.BaseType.GetValueType()) { Caption = tp.DisplayName }).ToArray());

      return table;
    }

    /// <summary>
    /// Builds the data table for the current selection; any other selection kind leaves e.Result
    /// unset, and the completion handler then rejects it.
    /// </summary>
    protected override void AsyncDoWork(DoWorkEventArgs e)
    {
      switch (base.SelType)
      {
        case KeyRefType.Collection:
          {
            DataTable table = this.API.GetCollectionPropertiesTable(_ModelUris, _PropertyName, _PropertyNames).ToFilterTable();
            TemplateProperties childProperties = this.Types.Templates.GetDistinctProperties(base.SelId).Find(_PropertyName)?.ChildProperties;

            // Captions are replaced with display names only when the child properties are still
            // found; otherwise the column names remain.
            if (childProperties != null && childProperties.Count > 0)
            {
              foreach (DataColumn column in table.Columns)
                column.Caption = childProperties.GetDisplayName(column.ColumnName);
            }

            e.Result = new CacheItem(base.SelId, base.SelCode, base.SelType, table);
            return;
          }

        case KeyRefType.Template:
        case KeyRefType.View:
          {
            DataTable table = this.API.GetTemplatePropertiesTable(base.SelId, _PropertyNames).ToFilterTable();
            TemplateProperties properties = base.SelType == KeyRefType.View ? new TemplateProperties(this.Types.TemplateViews.GetFilterableProperties(base.SelId)) : this.Types.Templates.GetFilterableProperties(base.SelId, true, false);

            foreach (DataColumn column in table.Columns)
              column.Caption = properties.GetDisplayName(column.ColumnName);

            // Columns are pruned only when rows exist, so an empty result keeps its full set of
            // columns; the collection branch never prunes.
            if (base.HideEmptyColumns && (table.Rows.Count > 0))
              table.RemoveColumns((column, row) => !row.IsNullOrEmpty(column));

            e.Result = new CacheItem(base.SelId, base.SelCode, base.SelType, table);
            return;
          }
      }
    }

    protected override bool AsyncWorkCompleted(RunWorkerCompletedEventArgs e)
    {
      // Aborted, cancelled or unexpected results are dropped.
      if (this.Aborted || e.Cancelled || !(e.Result is CacheItem))
        return false;

      CacheItem cacheItem = (CacheItem)e.Result;

      // Drops a result whose type or id no longer matches the selection, which happens when the
      // user moved on while the worker ran.
      if ((cacheItem.Type != base.SelType) || (cacheItem.Id != base.SelId) || !cacheItem.HasTable)
        return false;

      // A template with code INV, for example, yields the table name Template_INV.
      cacheItem.Table.TableName = $"{cacheItem.Type}_{cacheItem.Code}";
      // Caching before showing means the next ShowFilters for the same id and kind takes the
      // short-circuit path.
      base.AddToCache(cacheItem);
      base.SetTable(cacheItem.Table);

      return true;
    }

    /// <summary>
    /// Clears this class's collection state, then lets the base clear its own.
    /// </summary>
    protected override void ResetContext()
    {
      _ModelUris = null;
      _PropertyName = null;
      _PropertyNames = null;

      base.ResetContext();
    }

    #region Implementation
    #region IGdmAPI Related
    /// <summary>
    /// Each explicit interface member forwards to a protected property that reads from _IdeApp.
    /// </summary>
    ServerUri IGdmBaseAPI.ServerUri => this.ServerUri;
    protected ServerUri ServerUri => _IdeApp.ServerUri;

    Version IGdmBaseAPI.VersionInfo => this.VersionInfo;
    protected Version VersionInfo => _IdeApp.VersionInfo;

    GdmActions IGdmAPI.API => this.API;
    GdmBaseActions IGdmBaseAPI.API => this.API;
    protected GdmActions API => _IdeApp.API;

    ToolsManager IAppExt.Tools => this.Tools;
    protected ToolsManager Tools => _IdeApp.Tools;

    TransformManager IAppExt.Transforms => this.Transforms;
    protected TransformManager Transforms => _IdeApp.Transforms;

    SecurityManager IAppExt.Security => this.Security;
    protected SecurityManager Security => _IdeApp.Security;
    #endregion

    #region IServerservices Related
    /// <summary>
    /// These server-service members go through API, so they too depend on _IdeApp.
    /// </summary>
    ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo => this.ServerInfo;
    protected ReadOnlyPropertyItems ServerInfo => this.API.ServerInfo;

    LicenseControl IGdmBaseAPI.LicenseControl => this.LicenseControl;
    protected LicenseControl LicenseControl => this.API.LicenseControl;

    FeatureControl IGdmBaseAPI.FeatureControl => this.FeatureControl;
    protected FeatureControl FeatureControl => this.API.FeatureControl;

    PolicyControl IGdmBaseAPI.PolicyControl => this.PolicyControl;
    protected PolicyControl PolicyControl => this.API.PolicyControl;
    #endregion

    #region IAppExtension related
    bool IAppExt.Connected => this.Connected;
    protected bool Connected => _IdeApp.Connected;

    IManagedDataActions IAppExt.ManagedAPI => this.ManagedAPI;
    protected IManagedDataActions ManagedAPI => _IdeApp.ManagedAPI;

    DataManager IAppExt.Data => this.Data;
    protected DataManager Data => _IdeApp.Data;

    TypesManager IAppExt.Types => this.Types;
    protected TypesManager Types => _IdeApp.Types;

    /// <summary>
    /// Both dialog interfaces return the same manager.
    /// </summary>
    CommonDialogs IApp.Dialogs => this.Dialogs;
    DialogsManager IAppExt.Dialogs => this.Dialogs;
    protected DialogsManager Dialogs => _IdeApp.Dialogs;

    public void Initialize(IdeAppExt ideApp)
    {
      // Ignored when already initialized or given null, so the first non-null app stays in use.
      if (this.Initialized || (ideApp == null))
        return;

      _IdeApp = ideApp;

      base.Initialize((CommonDialogs)ideApp.Dialogs, ideApp.ServerStore);
    }
    #endregion
    #endregion
    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Disposes the designer container before the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }
    #endregion
  }
}
