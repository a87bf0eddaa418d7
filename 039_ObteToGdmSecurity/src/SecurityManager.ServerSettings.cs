using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Microsoft.Win32;

using Ixbetia;
using Ixbetia.WinACL;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Transforms;

namespace ObteTo.Gdm.Security
  {
  /// <summary>
  /// The Security scope manager.
  /// </summary>
  public partial class SecurityManager : Ixbetia.WinACL.Dialogs, IGdmBaseAPI, IDialogsContext, ITransformContext, IStoreBase, ISecurityLists, IManagedSecurityActions, IPopulateLists<SecurityType>, IDisposable
    {
    #region Base Services

    // GdmBaseActions:
    GdmBaseActions IGdmBaseAPI.API { get => API; }
    // the GdmBaseActions (repeat of SecurityManager.cs's API property; built once there):
    // internal protected GdmBaseActions API { get => _API; }

    #endregion

    #region Transform Services
    // ITransformContext:
    bool ITransformContext.HasTransforms { get => HasTransforms; }
    internal protected bool HasTransforms { get => _Transforms != null; }

    TransformManager ITransformContext.Transforms { get => Transforms; set => Transforms = value; }
    internal protected TransformManager Transforms
      {
      // Created on first access; HasTransforms reads the field directly so it can be tested
      // without forcing this creation.
      get => _Transforms ??= new TransformManager(API, Dialogs);
      set => _Transforms = value;
      }

    void InitializeTransformHandlers()
      {
      // Import/Export:
      ReportHandler.AddHandler(new CompanyReportHandler());
      ReportHandler.AddHandler(new UserReportHandler());
      ReportHandler.AddHandler(new WorkgroupReportHandler(this));
      ReportHandler.AddHandler(new PolicyGroupReportHandler());
      ReportHandler.AddHandler(new AuditInfoReportHandler(this));
      ReportHandler.AddHandler(new AuditReportHandler(this));
      ReportHandler.AddHandler(new ServerSettingReportHandler());
      // Format and import/export handlers exist only in the extended version; report handlers are
      // registered in every version.
      if (CommandLineArgs.Current.IsExtendedVersion)
        {
        // Format:
        ImportExportFormatHandler.AddHandler(ImportExportFormatHandler.NewHandler(
          TransformFormat.GDMXGD41, "Security", ResModule.LoadResString(166),
          GlobalResources.LoadGlbResIcon(1600), 1600));
        // ImportExport:
        ImportExportHandler.AddHandler(new CompanyImportExportHandler(this));
        ImportExportHandler.AddHandler(new UserImportExportHandler(this));
        ImportExportHandler.AddHandler(new WorkgroupImportExportHandler(this));
        ImportExportHandler.AddHandler(new PolicyGroupImportExportHandler(this));
        }
      }

    #endregion

    #region Managed

    /// <summary>
    /// Determines whether the management pane or custom pane layout should be used.
    /// </summary>
    internal bool CompositeView => _CompositeView;

    /// <summary>
    /// The key is the type name followed by the layout suffix, e.g. "Policy.Tenant.cm" for a tenant
    /// in composite view.
    /// </summary>
    internal string GetCtlStateKey(SecurityType type) => type.ToString() + GetCtlStateKey();
    internal string GetCtlStateKey()
      {
      // "cm" marks the composite layout and "sm" the management pane layout, so each layout keeps
      // its own control state.
      string icModule = _CompositeView ? "cm" : "sm";
      // The multi-tenant check comes first, so it wins when both server flags are set.
      if (ServerGlobals.IsMultiTenant)
        {
        return ".MultiTenant." + icModule;
        }
      else if (ServerGlobals.IsTenant)
        {
        return ".Tenant." + icModule;
        }
      return "." + icModule;
      }

    #endregion

    #region IDisposable implementation
    
    /// <summary>
    /// Releases unmanaged resources and performs other cleanup operations before the <see cref=
    /// "SecurityManager"/> is reclaimed by garbage collection.
    /// </summary>
    public virtual void Dispose()
      {
      // Only the API reference is released; the cached lists and event handler lists remain.
      _API = null;
      GC.SuppressFinalize(this);
      }
    #endregion

    #region OnStatus Event
    /// <summary>
    /// Event when a status operation has occurred.
    /// </summary>
    public event OnStatusEventHandler OnStatus
      {
      // The handler list is created on the first subscription; raising with no subscribers does
      // nothing.
      add => (e_OnStatus ??= new List<OnStatusEventHandler>()).Add(value);
      remove => e_OnStatus?.Remove(value);
      }
    /// <summary>
    /// Raises the <see cref="OnStatus"/> event.
    /// </summary>
    /// <param name="sender">the <see cref="object"/> that generated the event.</param>
    /// <param name="e">the <see cref="StatusEventArgs"/> that contains the event data.</param>
    [SuppressMessage("Design", "CA1030:Use events where appropriate", Justification =
      "RaiseOnStatus should raise the OnStatus event.")]
    protected internal void RaiseOnStatus(object sender, StatusEventArgs e)
      => e_OnStatus?.ForEach(h => h?.Invoke(sender, e));
    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="SecurityManager"/> class.
    /// </summary>
    /// <param name="uri">the actions target Uniform Resource Identifier.</param>
    public SecurityManager(ServerUri uri) : this(new GdmBaseActions(uri)) { }
    /// <summary>
    /// Initializes a new instance of the <see cref="SecurityManager"/> class.
    /// </summary>
    /// <param name="actions">the actions target.</param>
    public SecurityManager(GdmBaseActions actions) : this(actions, new DialogsManager()) { }
    /// <summary>
    /// Initializes a new instance of the <see cref="SecurityManager"/> class.
    /// </summary>
    /// <param name="actions">the actions target.</param>
    /// <param name="dialogs">The dialogs manager.</param>
    public SecurityManager(GdmBaseActions actions, DialogsManager dialogs)
      {
      // The API must be set before InitializeTransformHandlers, since several handlers receive
      // this manager and may use it.
      _API = actions;
      // A null dialogs manager is replaced, so Dialogs is never null after construction.
      _Dialogs = dialogs ?? new DialogsManager();
      HelpManager.SetHelpTopics(ResModule.LoadResData("HELPTOPICS"));
      InitializeTransformHandlers();
      }
    #endregion

    #region Relationships
    /// <summary>
    /// Shows the <see cref="frmRelationships"/> dialog as a dialog box with the specified owner.
    /// </summary>
    /// <param name="source">The relationship source, typically an object implementing the
    /// <see cref="IRelationshipSource"/> interface.</param>
    /// <param name="owner">Any object that implements <see cref="IWin32Window"/> that represents
    /// the top-level window that owns the modal dialog box, or null.</param>
    /// <param name="modeless">When true, displays dialog in modeless state.</param>
    /// <returns>The relationship dialog result.</returns>
    public DialogResult ShowRelationships(object source, IWin32Window owner = null, bool modeless = false)
      {
      // Sources the security relationship handler recognises are wrapped so it can resolve them;
      // anything else goes to the generic dialog unchanged.
      if (SecurityRelationshipHandler.CanHandle(source))
        return Dialogs.ShowRelationships(new SecurityRelationshipHandler(this, source), owner, modeless);
      return Dialogs.ShowRelationships(source, owner, modeless);
      }
    #endregion

    #region Server Settings
    /// <summary>
    /// Shows the <see cref="frmServerSetting"/> dialog box with the specified owner.
    /// </summary>
    /// <param name="owner">Any object that implements <see cref="IWin32Window"/> that represents
    /// the top-level window that owns the modal dialog box, or null.</param>
    /// <returns>The dialog result.</returns>
    public DialogResult ShowAddServerSetting(IWin32Window owner = null) => ShowEditServerSetting(null, owner);
    /// <summary>
    /// Shows the <see cref="frmServerSetting"/> dialog box with the specified owner.
    /// </summary>
    /// <param name="setting">The target <see cref="ServerSetting"/>.</param>
    /// <param name="owner">Any object that implements <see cref="IWin32Window"/> that represents
    /// the top-level window that owns the modal dialog box, or null.</param>
    /// <returns>The dialog result.</returns>
    public DialogResult ShowEditServerSetting(ServerSetting setting, IWin32Window owner = null)
      => ShowEditServerSetting(setting, null, owner);
    /// <summary>
    /// Shows the edit <see cref="frmServerSetting"/> dialog box with the specified owner.
    /// </summary>
    /// <param name="setting">The target <see cref="ServerSetting"/>.</param>
    /// <param name="navigator">The <see cref="ServerSettings"/> <see cref="IListNavigator{T}"/> instance.</param>
    /// <param name="owner">Any object that implements <see cref="IWin32Window"/> that represents the top-level
    /// window that owns the modal dialog box, or null.</param>
    /// <returns>The dialog result.</returns>
    internal DialogResult ShowEditServerSetting(ServerSetting setting,
      IListNavigator<ServerSetting> navigator, IWin32Window owner = null)
      {
      // A null setting means "add", which needs create permission; editing an existing setting is
      // not checked here.
      if (setting == null && !PolicyControl.CanCreate(SecurityType.ServerSettings))
        {
        ErrorDialog.Show(GenericError.CreateDenied);
        // The result is stored in DialogResult as well as returned, so callers can read it
        // afterwards.
        return DialogResult = DialogResult.Abort;
        }
      WaitCursor.Show();
      // Selection is cleared before showing, so a cancelled dialog leaves no stale selection from
      // an earlier call.
      _SelServerSetting = null;
      _SelServerSettings = null;
      if (owner == null)
        {
        // Without an owner the currently active form is used, which may still be null when no form
        // is active.
        owner = Form.ActiveForm;
        }
      using (frmServerSetting dlg = new frmServerSetting(this, setting, navigator))
        {
        return DialogResult = dlg.ShowDialog(owner);
        }
      }

    /// <summary>
    /// The selected <see cref="SecurityManager"/> Server Setting(s).
    /// </summary>
    public ServerSettings SelServerSettings { get => _SelServerSettings; protected internal set => _SelServerSettings = value; }
    /// <summary>
    /// The selected <see cref="SecurityManager"/> Server Setting.
    /// </summary>
    public ServerSetting SelServerSetting { get => _SelServerSetting; protected internal set => _SelServerSetting = value; }

    // ISecurityLists:
    ServerSettings ISecurityLists.ServerSettings { get => ServerSettings; set => ServerSettings = value; }
    /// <summary>
    /// The <see cref="SecurityManager"/> Server Settings.
    /// </summary>
    public ServerSettings ServerSettings
      {
      get
        {
        // The list is fetched and sorted only once; later calls return the cache until the setter
        // replaces it.
        if (_ServerSettings != null)
          return _ServerSettings;
        _ServerSettings = API.GetAllServerSettings();
        _ServerSettings.Sort();
        // Subscribers get a Refresh after each fresh load, including the first implicit one.
        RaiseOnServerSetting(this, new ExecutionEventArgs(ExecutionMethod.Reset));
        return _ServerSettings;
        }
      protected internal set => _ServerSettings = value;
      }

    // IManagedSecurityActions:
    bool IManagedSecurityActions.DeleteServerSettings(IEnumerable<int> ids) => DeleteServerSettings(ids);
    internal protected bool DeleteServerSettings(IEnumerable<int> ids)
      {
      using (new WaitCursor())
        {
        // The ids are materialised once so the same set goes to the server and to the local
        // removal.
        int[] band = ids.AsArray();
        bool bLand = API.DeleteServerSettings(band);
        if (bLand)
          {
          // Ids the cache does not hold are skipped, so they raise no Delete event.
          foreach (ServerSetting p in band.Select(id => ServerSettings.Find(id)).Where(
            setting => setting != null))
            {
            ServerSettings.Remove(p.Id);
            RaiseOnServerSetting(this, new ExecutionEventArgs(p, ExecutionMethod.Deleted));
            }
          return true;
          }
        }
      // Reached only on failure; with no exception recorded the call returns false without a
      // dialog.
      if (API.HasException)
        {
        switch (API.Exception.GetAPIError())
          {
          // A failed dependency check means other records still refer to the setting.
          case APIErrors.CONSTRAINT_VIOLATION: ErrorDialog.Show(GenericError.DeleteDenied, API.Exception); break;
          default: ErrorDialog.Show(GenericError.Unknown, API.Exception); break;
          }
        }

      return false;
      }

    bool IManagedSecurityActions.DeleteServerSetting(ServerSetting setting) => DeleteServerSetting(setting);
    internal protected bool DeleteServerSetting(ServerSetting setting)
      {
      using (new WaitCursor())
        {
        // The cache and subscribers change only after the server confirms the delete.
        if (API.DeleteServerSetting(setting.Id))
          {
          ServerSettings.Remove(setting.Id);
          RaiseOnServerSetting(this, new ExecutionEventArgs(setting, ExecutionMethod.Deleted));
          return true;
          }
        }
      if (API.HasException)
        {
        switch (API.Exception.GetAPIError())
          {
          case APIErrors.RESTRICTED_OPERATION: ErrorDialog.Show(GenericError.DeleteDenied, setting.DisplayName, API.Exception); break;
          case APIErrors.CONSTRAINT_VIOLATION: ErrorDialog.Show(GenericError.DeleteDenied, API.Exception); break;
          default: ErrorDialog.Show(GenericError.Unknown, API.Exception); break;
          }
        }
      return false;
      }

    bool IManagedSecurityActions.UpdateServerSetting(ref ServerSetting setting) => UpdateServerSetting(ref setting);
    internal protected bool UpdateServerSetting(ref ServerSetting setting)
      {
      using (new WaitCursor())
        {
        if (API.UpdateServerSetting(ref setting))
          {
          // The cached instance is updated in place, so references held elsewhere see the new
          // values; a setting missing from the cache raises no event.
          ServerSetting target = ServerSettings.Find(setting.Id);
          if (target != null)
            {
            // The server may return a changed setting through ref, so the copy uses the returned
            // values.
            target.CopyFrom(setting);
            RaiseOnServerSetting(this, new ExecutionEventArgs(target, ExecutionMethod.Updated));
            }
          return true;
          }
        }
      if (API.HasException)
        {
        switch (API.Exception.GetAPIError())
          {
          case APIErrors.RESTRICTED_OPERATION: ErrorDialog.Show(GenericError.UpdateDenied, API.Exception); break;

          case APIErrors.CONSTRAINT_VIOLATION:
          // A not-persisted result is reported the same way as a failed dependency check.
          case APIErrors.GENERIC_FAILURE: ErrorDialog.Show(GenericError.UpdateDenied, API.Exception); break;

          default: ErrorDialog.Show(GenericError.Unknown, API.Exception); break;
          }
        }
      return false;
      }

    bool IManagedSecurityActions.CreateServerSetting(ref ServerSetting setting) => CreateServerSetting(ref setting);
    internal protected bool CreateServerSetting(ref ServerSetting setting)
      {
      using (new WaitCursor())
        {
        // The setting returned by the server, with its assigned values, is what enters the cache.
        if (API.CreateServerSetting(ref setting))
          {
          // Add does not re-sort, so new settings appear after the sorted ones until the list is
          // reloaded.
          ServerSettings.Add(setting);
          RaiseOnServerSetting(this, new ExecutionEventArgs(setting, ExecutionMethod.Created));
          return true;
          }
        }
      if (API.HasException)
        {
        switch (API.Exception.GetAPIError())
          {
          case APIErrors.RESTRICTED_OPERATION: ErrorDialog.Show(GenericError.CreateDenied, API.Exception); break;
          case APIErrors.CONSTRAINT_VIOLATION: ErrorDialog.Show(GenericError.CreateDenied, API.Exception); break;
          default: ErrorDialog.Show(GenericError.Unknown, API.Exception); break;
          }
        }
      return false;
      }

    bool IManagedSecurityActions.UpdateServerSettings(ref ServerSettings settings) => UpdateServerSettings(ref settings);
    internal protected bool UpdateServerSettings(ref ServerSettings settings)
      {
      using (new WaitCursor())
        {
        if (API.UpdateServerSettings(ref settings))
          {
          // Only settings already in the cache are updated, and each raises its own Update event.
          foreach (var setting in settings)
            {
            ServerSetting target = ServerSettings.Find(setting.Id);
            if (target != null)
              {
              target.CopyFrom(setting);
              RaiseOnServerSetting(this, new ExecutionEventArgs(target, ExecutionMethod.Updated));
              }
            }
          return true;
          }
        }
      if (API.HasException)
        {
        switch (API.Exception.GetAPIError())
          {
          case APIErrors.RESTRICTED_OPERATION: ErrorDialog.Show(GenericError.UpdateDenied, API.Exception); break;

          case APIErrors.CONSTRAINT_VIOLATION: ErrorDialog.Show(GenericError.UpdateDenied, API.Exception); break;

          default: ErrorDialog.Show(GenericError.Unknown, API.Exception); break;
          }
        }
      return false;
      }

    bool IManagedSecurityActions.CreateServerSettings(ref ServerSettings settings) => CreateServerSettings(ref settings);
    internal protected bool CreateServerSettings(ref ServerSettings settings)
      {
      using (new WaitCursor())
        {
        if (API.CreateServerSettings(ref settings))
          {
          // One Create event is raised per setting, in the order the server returned them.
          foreach (ServerSetting setting in settings)
            {
            ServerSettings.Add(setting);
            RaiseOnServerSetting(this, new ExecutionEventArgs(setting, ExecutionMethod.Created));
            }
          return true;
          }
        }
      if (API.HasException)
        {
        switch (API.Exception.GetAPIError())
          {
          case APIErrors.RESTRICTED_OPERATION: ErrorDialog.Show(GenericError.CreateDenied, API.Exception); break;
          case APIErrors.CONSTRAINT_VIOLATION: ErrorDialog.Show(GenericError.CreateDenied, API.Exception); break;
          default: ErrorDialog.Show(GenericError.Unknown, API.Exception); break;
          }
        }
      return false;
      }

    // OnServerSetting event:
    /// <summary>
    /// Event when an action has occurred to a Server Setting.
    /// </summary>
    public event ExecutionEventHandler OnServerSetting
      {
      // Same lazy handler list as OnStatus; removing an unknown handler does nothing.
      add => (e_OnServerSetting ??= new List<ExecutionEventHandler>()).Add(value);
      remove => e_OnServerSetting?.Remove(value);
      }
    /// <summary>
    /// Raises the <see cref="OnServerSetting"/> event.
    /// </summary>
    /// <param name="sender">the <see cref="object"/> that generated the event.</param>
    /// <param name="e">The <see cref="ExecutionEventArgs"/> that contains the event data.</param>
    [SuppressMessage("Design", "CA1030:Use events where appropriate", Justification =
      "RaiseOnServerSetting should raise the OnServerSetting event.")]
    protected internal void RaiseOnServerSetting(object sender, ExecutionEventArgs e)
      => e_OnServerSetting?.ForEach(h => h?.Invoke(sender, e));
    #endregion

    #region Policies

    /// <summary>
    /// Shows the <see cref="frmSelectPolicies"/> dialog as a dialog box with the specified owner.
    /// </summary>
    /// <param name="owner">Any object that implements <see cref="IWin32Window"/> that represents the top-level window that owns the modal dialog box, or null.</param>
    /// <returns>The dialog result.</returns>
    public DialogResult ShowSelectPolicies(IWin32Window owner = null)
      => ShowSelectPolicies(null, PolicyCategory.All, owner);
    /// <summary>
    /// Shows the <see cref="frmSelectPolicies"/> dialog as a dialog box with the specified owner.
    /// </summary>
    /// <param name="category">The <see cref="PolicyCategory"/>.</param>
    /// <param name="owner">Any object that implements <see cref="IWin32Window"/> that represents the top-level window that owns the modal dialog box, or null.</param>
    /// <returns>The dialog result.</returns>
    public DialogResult ShowSelectPolicies(PolicyCategory category, IWin32Window owner = null)
      => ShowSelectPolicies(null, category, owner);

    /// <summary>
    /// Shows the <see cref="frmSelectPolicies"/> dialog as a dialog box with the specified owner.
    /// </summary>
    /// <param name="policies">The extant <see cref="Policies"/> that are preselected.</param>
    /// <param name="owner">Any object that implements <see cref="IWin32Window"/> that represents the top-level window that owns the modal dialog box, or null.</param>
    /// <returns>The dialog result.</returns>
    public DialogResult ShowSelectPolicies(Policies policies, IWin32Window owner = null)
      => ShowSelectPolicies(policies, PolicyCategory.All, owner);
    /// <summary>
    /// Shows the <see cref="frmSelectPolicies"/> dialog as a dialog box with the specified owner.
    /// </summary>
    /// <param name="policies">The extant <see cref="Policies"/> that are preselected.</param>
    /// <param name="category">The <see cref="PolicyCategory"/>.</param>
    /// <param name="owner">Any object that implements <see cref="IWin32Window"/> that represents the top-level window that owns the modal dialog box, or null.</param>
    /// <returns>The dialog result.</returns>
    public DialogResult ShowSelectPolicies(Policies policies, PolicyCategory category, IWin32Window owner = null)
      {
      WaitCursor.Show();
      // Both policy selection fields are cleared so only this dialog's result is read afterwards.
      _SelPolicy = null;
      _SelPolicies = null;
      if (owner == null)
        {
        owner = Form.ActiveForm;
        }
      using (frmSelectPolicies dlg = new frmSelectPolicies(this, policies, category))
        {
        return DialogResult = dlg.ShowDialog(owner);
        }
      }

    /// <summary>
    /// Shows the <see cref="frmSelectPkr"/> dialog as a dialog box with the specified owner.
    /// </summary>
    /// <param name="category">The <see cref="PolicyCategory"/>.</param>
    /// <param name="options">The <see cref="SelectOption"/>.</param>
    /// <param name="owner">Any object that implements <see cref="IWin32Window"/> that represents the top-level window that owns the modal dialog box, or null.</param>
    /// <returns>The dialog result.</returns>
    public DialogResult ShowSelectPolicy(PolicyCategory category = PolicyCategory.All,
      SelectOption options = SelectOption.Single, IWin32Window owner = null)
      {
      WaitCursor.Show();
      // The picker shares the selection fields with the multi-select dialog, so either one
      // overwrites the other.
      _SelPolicy = null;
      _SelPolicies = null;
      if (owner == null)
        {
        owner = Form.ActiveForm;
        }
      using (frmSelectPkr dlg = new frmSelectPkr(this, SecurityType.Policies, category, options))
        {
        return DialogResult = dlg.ShowDialog(owner);
        }
      }
    #endregion

    internal Policies CopyPolicies(int cmdId)
      {
      // Command 1607 takes the policies of one selected policy group as they stand; cancelling the
      // dialog yields an empty list rather than null, so callers can always enumerate the result.
      if (cmdId == 1607)
        {
        return ShowSelectPolicyGroup() == DialogResult.OK ? SelPolicyGroup.Policies : new Policies();
        }
      // Command 1609 flattens every policy group of the selected workgroup and keeps the first
      // policy per Uri, so a policy shared by two groups appears once.
      if (cmdId == 1609)
        {
        return ShowSelectWorkgroup() == DialogResult.OK
          ? new Policies(SelWorkgroup.PolicyGroups.SelectMany(pg => pg.Policies).Distinct(pl => pl.Uri, true))
          : new Policies();
        }      
      // Clipboard Uris are checked and may be rewritten by IsUriValid before use; the set is
      // case-insensitive, so "A/B" and "a/b" give a single policy, and invalid or repeated entries
      // are dropped silently.
      if (cmdId == 768 && ClipboardManager.ContainsUris())
        {
        Policies policies = new Policies();
        HashSet<string> uris = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (string uri in ClipboardManager.GetUris())
          {
          string sUri = uri;
          // The normalised Uri from IsUriValid, not the raw clipboard text, is what goes into the
          // duplicate set and the new Policy.
          if (ResModule.IsUriValid(ref sUri) && uris.Add(sUri))
            {
            policies.Add(new Policy(sUri));
            }
          }
        return policies;
        }
      // Any other command, or 768 with no Uris on the clipboard, returns an empty list, never
      // null.
      return new Policies();
      }
    internal Policies ImportPolicies(int cmdId)
      {
      // Command 1604 uses the policy picker with its defaults: all categories and single
      // selection.
      if (cmdId == 1604)
        {
        return ShowSelectPolicy() == DialogResult.OK ? SelPolicies : new Policies();        
        }
      // Unlike the clipboard path, imported Uris are not deduplicated here; two valid entries with
      // the same Uri produce two policies.
      if (cmdId == 501 && Transforms.ShowImportUris() == DialogResult.OK)
        {
        Policies policies = new Policies();
        foreach (string uri in Transforms.SelUris)
          {
          string sUri = uri;
          if (ResModule.IsUriValid(ref sUri))
            {
            policies.Add(new Policy(sUri));
            }
          }
        return policies;
        }      
      return new Policies();
      }
    internal Policies GetEffectivePolicies(User user)
      {
      // Collects the ids of every policy group reachable through any workgroup that lists the
      // user; a group shared by several workgroups is counted once by the set.
      HashSet<int> ids = new HashSet<int>(Workgroups.Where(
        wg => wg.Users.Contains(user.Id)).SelectMany(wg => wg.PolicyGroups).Select(pg => pg.Id));
      // Passes the matching groups from the manager's own PolicyGroups list, so a group id absent
      // from that list contributes nothing.
      return GetEffectivePolicies(user, new PolicyGroups(PolicyGroups.Where(pg => ids.Contains(pg.Id))));
      }
    }
  }
