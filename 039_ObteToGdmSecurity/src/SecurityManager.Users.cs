/*
 * Workgroup and user create/update/delete operations against the server API, which keep the
 * locally cached Workgroups and Users lists in step and notify subscribers, plus the entry points
 * that open the user, policy, authentication, picker and company dialogs. Each mutating method
 * calls the API under a wait cursor. On success it updates the cache and raises OnWorkgroup or
 * OnUser with the matching ExecutionMethod. On failure it reads API.Exception and maps its
 * APIErrors code to an error dialog. When ServerGlobals.IsMarketView is set, deletes address items
 * by Uri instead of Id. Dialog entry points clear the Sel* selection properties first, so a value
 * left from an earlier dialog does not remain after the new one opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Transforms;
using Ixbetia.WinACL;
using System.Threading.Tasks;

namespace ObteTo.Gdm.Security;

public partial class SecurityManager : Ixbetia.WinACL.Dialogs, IGdmBaseAPI, IDialogsContext, ITransformContext, IStoreBase, ISecurityLists, IManagedSecurityActions, IPopulateLists<SecurityType>, IDisposable
{
  /// <summary>
  /// Returns true only when the API delete succeeds; the workgroup is then dropped from the cache
  /// by Id and a Deleted event is raised with the argument object.
  /// </summary>
  protected internal bool DeleteWorkgroup(Workgroup workgroup)
  {
    using (new WaitCursor())
    {
      // Exactly one API call is made: the IsMarketView test short-circuits each side, so
      // MarketView deletes by Uri and any other mode deletes by Id.
      if ((ServerGlobals.IsMarketView
          && API.DeleteWorkgroup(workgroup.Uri)) || (!ServerGlobals.IsMarketView && API.DeleteWorkgroup(workgroup.Id)))
        {
        Workgroups.Remove(workgroup.Id);
        RaiseOnWorkgroup(this, new ExecutionEventArgs(workgroup, ExecutionMethod.Deleted));
        return true;
      }
    }
    // The failure handling sits outside the using block, so the wait cursor is already disposed
    // before any error dialog appears; a plain false with no exception returns silently.
    if (!API.HasException)
          return false;
    switch (API.Exception.GetAPIError())
    {
      // Only this branch passes the workgroup name to the dialog along with the exception.
      case APIErrors.DUPLICATE_WORKGROUP_USER:
        {
                    // TrustedUserExistsForTargetUser = [%1] already has a trusted user.
        ErrorDialog.Show(GenericError.DeleteDenied, workgroup.Name,
                    API.Exception);
        break;
      }
      case APIErrors.NOT_FOUND_ID:
        {
                    // ResourceNotFound = [%1] not found
        ErrorDialog.Show(GenericError.DeleteDenied, API.Exception);
        break;
      }

      default:
        {
        ErrorDialog.Show(GenericError.Unknown, API.Exception);
        break;
      }

    }
    return false;
  }

  bool IManagedSecurityActions.UpdateWorkgroup(ref Workgroup workgroup) =>
      UpdateWorkgroup(ref workgroup);

  /// <summary>
  /// The workgroup is passed by ref, so the caller's variable holds whatever API.UpdateWorkgroup
  /// leaves in it, and that value is what gets copied into the cache.
  /// </summary>
  protected internal bool UpdateWorkgroup(ref Workgroup workgroup)
  {
    using (new WaitCursor())
    {
      if (API.UpdateWorkgroup(ref workgroup))
      {
        Workgroup wi = Workgroups.Find(workgroup.Id);
        // A workgroup that is not cached still counts as a successful update, but no Updated event
        // is raised for it.
        if (wi is null)
        {
          return true;
        }
        else
        {
          // Copying into the cached instance, rather than replacing it, keeps every existing
          // reference to that object current; the event then carries the cached instance, not the
          // argument.
          wi.CopyFrom(workgroup, true);
          RaiseOnWorkgroup(this, new ExecutionEventArgs(wi, ExecutionMethod.Updated));
        }
        return true;
      }
    }
    if (!API.HasException)
          return false;

    switch (API.Exception.GetAPIError())
    {
      case APIErrors.DUPLICATE_WORKGROUP_USER:
        {
                    // TrustedUserExistsForTargetUser = [%1] already has a trusted user.
        ErrorDialog.Show(GenericError.UpdateDenied,
                    API.Exception);
        break;
      }
      case APIErrors.NOT_FOUND_ID:
        {
                    // ResourceNotFound = [%1] not found
        ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
        break;
      }

      default:
        {
        ErrorDialog.Show(GenericError.Unknown, API.Exception);
        break;
      }

    }
    return false;
  }

  bool IManagedSecurityActions.CreateWorkgroup(ref Workgroup workgroup) =>
      CreateWorkgroup(ref workgroup);

  /// <summary>
  /// On success the object the API left in the ref argument is added to Workgroups and announced as
  /// Created.
  /// </summary>
  protected internal bool CreateWorkgroup(ref Workgroup workgroup)
  {
    using (new WaitCursor())
    {
      if (API.CreateWorkgroup(ref workgroup))
      {
        Workgroups.Add(workgroup);
        RaiseOnWorkgroup(this, new ExecutionEventArgs(workgroup, ExecutionMethod.Created));
        return true;
      }
    }
    if (!API.HasException)
          return false;

    switch (API.Exception.GetAPIError())
    {
      case APIErrors.DUPLICATE_WORKGROUP_USER:
        {
                    // TrustedUserExistsForTargetUser = [%1] already has a trusted user.
        ErrorDialog.Show(GenericError.CreateDenied,
                    API.Exception);
        break;
      }
      case APIErrors.NOT_FOUND_ID:
        {
                    // ResourceNotFound = [%1] not found
        ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
        break;
      }
      // Only creation handles DUPLICATE_KEY, with a task dialog whose message resource is
      // formatted with the workgroup name.
      case APIErrors.DUPLICATE_KEY:
        {
                    // ResourceAlreadyExists = [%1] already exists
        TaskDialog.Show(GenericError.CreateDenied.ToTitle(), ResModule.LoadResString(198, workgroup.Name), API.Exception, TaskDialogIcon.Error, TaskDialogButton.OK);
        break;
      }

      default:
        {
        ErrorDialog.Show(GenericError.Unknown, API.Exception);
        break;
      }

    }
    return false;
  }

  /// <summary>
  /// Handlers are kept in a list that is created on the first subscription; removing before any add
  /// does nothing, and adding the same handler twice makes it run twice.
  /// </summary>
  public event ExecutionEventHandler OnWorkgroup
  {
    add => (e_OnWorkgroup ??= new List<ExecutionEventHandler>()).Add(value);
    remove => e_OnWorkgroup?.Remove(value);
  }
  /// <summary>
  /// Handlers run in subscription order and null entries are skipped; an exception from one handler
  /// stops the ones after it.
  /// </summary>
  protected internal void RaiseOnWorkgroup(object sender, ExecutionEventArgs e) => e_OnWorkgroup?.ForEach(h => h?.Invoke(sender, e));

  /// <summary>
  /// The user record and the policy groups for the login are fetched in parallel and both are
  /// awaited before the dialog opens. Any exception, including one from either task, is swallowed:
  /// the cursor is reset and Cancel is returned.
  /// </summary>
  public DialogResult ShowUserPolicies(string loginId, IWin32Window owner = null, bool modeless = false)
  {
    WaitCursor.Show();
    try
    {
      Task<object>[] tasks = [Task.Run<object>(() => API.GetUser(loginId)), Task.Run<object>(() => API.GetPolicyGroups(loginId))];
      Task.WaitAll(tasks);
      // The as casts turn a result of an unexpected type into null rather than throwing.
      return ShowUserPolicies(tasks[0].Result as User, tasks[1].Result as PolicyGroups, owner, modeless);
    }
    catch
    {
    }
    WaitCursor.Reset();
    DialogResult = DialogResult.Cancel;
    return DialogResult;
  }

  /// <summary>
  /// Both of these overloads turn the user and its workgroups or policy groups into a Policies set
  /// through PolicyControl.GetPolicies and delegate to the Policies overload.
  /// </summary>
  public DialogResult ShowUserPolicies(User user, Workgroups workgroups, IWin32Window owner = null, bool modeless = false) => ShowUserPolicies(user, new Policies(PolicyControl.GetPolicies(user, workgroups)), owner, modeless);

  public DialogResult ShowUserPolicies(User user, PolicyGroups policyGroups, IWin32Window owner = null, bool modeless = false) => ShowUserPolicies(user, new Policies(PolicyControl.GetPolicies(user, policyGroups)), owner, modeless);

  /// <summary>
  /// Builds the user from the current session's PolicyControl values, with the login id from
  /// API.LoginId, so no server lookup is made.
  /// </summary>
  public DialogResult ShowUserPolicies(IWin32Window owner = null, bool modeless = false) => ShowUserPolicies(new User() { Id = PolicyControl.UserId, Username = API.LoginId, FirstName = PolicyControl.FirstName, LastName = PolicyControl.LastName, Email = PolicyControl.Email, OptionFlags = PolicyControl.Options, Mobile = PolicyControl.Mobile, ManagerName = PolicyControl.ManagerName, JobFunction = PolicyControl.JobFunction, Company = PolicyControl.Company, Department = PolicyControl.Department, CompanyCode = PolicyControl.CompanyCode }, new Policies(PolicyControl.GetPolicies()), owner, modeless);

  /// <summary>
  /// Modal dialogs default their owner to the active form, while modeless windows get no owner when
  /// none is passed.
  /// </summary>
  public DialogResult ShowUserPolicies(User user, Policies policies, IWin32Window owner = null, bool modeless = false)
  {
    WaitCursor.Show();

    if (owner is null)
      owner = modeless ? null : Form.ActiveForm;
    if (modeless)
    {
      // Only one modeless policies window is kept: an open one is restored, and the user and
      // policies passed in this call are then not applied to it.
      frmUserPolicies fup = GdmExtensions.Find<frmUserPolicies>(Application.OpenForms, null);
      if (fup is null)
      {
        fup = new frmUserPolicies(this, user, policies);
        fup.SetShowOptions(FormShowOption.ShowInTaskbar);
        fup.Show();
      }
      else
      {
        fup.Restore(true);
      }
    }
    else
    {
      using (var fup = new frmUserPolicies(this, user, policies))
      {
        fup.SetShowOptions(FormShowOption.Center);
        DialogResult = fup.ShowDialog(owner);
      }
    }
    // Both modes return OK; the modal dialog's own result is overwritten here.
    DialogResult = DialogResult.OK;
    return DialogResult;
  }

  public DialogResult ShowAuthenticateUser(IWin32Window owner = null) => ShowAuthenticateUser(0, owner);

  public DialogResult ShowAuthenticateUser(User user, IWin32Window owner = null) => ShowAuthenticateUser(user?.Id ?? 0, owner);

  /// <summary>
  /// A userId of 0 is what the parameterless and null-user overloads pass.
  /// </summary>
  public DialogResult ShowAuthenticateUser(int userId, IWin32Window owner = null)
  {
    WaitCursor.Show();

    SelUser = null;
    if (owner is null)
      owner = Form.ActiveForm;
    using (var fau = new frmAuthenticateUser(this, userId))
    {
      DialogResult = fau.ShowDialog(owner);
      return (DialogResult);
    }
  }

  /// <summary>
  /// Reading Users may load the user list on first use. The match is cloned so the password set
  /// below never reaches the cached record. When the configured password is blank or whitespace,
  /// the lower-cased login id is used instead, e.g. login "Admin" with an empty password gives
  /// "admin".
  /// </summary>
  public User GetCurrentUser()
  {
    ServerUri cfg = API.ServerUri;
    User user = Users.Find(cfg.LoginId);
    if (user is null)
      return null;
    user = user.Clone();
    user.Password = string.IsNullOrWhiteSpace(cfg.Password) ? Strings.LCase(cfg.LoginId) : cfg.Password;
    return user;
  }

  public DialogResult ShowSelectUser(SelectOption options = SelectOption.None, IWin32Window owner = null)
  {
    WaitCursor.Show();
    SelUser = null;
    SelUsers = null;
    // Reading Users already loads and sorts the list when nothing is cached.
    if (Users is null)
      Users = API.GetAllUsers();
    if (owner is null)
      owner = Form.ActiveForm;
    using (var fsp = new frmSelectPkr(this, SecurityType.Users, options))
    {
      DialogResult = fsp.ShowDialog(owner);
      return (DialogResult);
    }
  }

  public DialogResult ShowNewUserWizard(IWin32Window owner = null) => ShowNewUserWizard((string)null, owner);

  /// <summary>
  /// Without create permission for users, an error is shown and Abort is returned. Otherwise the
  /// wizard's ShowDialog result is not stored: the method returns this object's DialogResult, which
  /// was set to Cancel before the wizard opened.
  /// </summary>
  public DialogResult ShowNewUserWizard(string companyCode, IWin32Window owner = null)
  {
    DialogResult = DialogResult.Cancel;
    if (PolicyControl.CanCreate(SecurityType.Users))
    {
      WaitCursor.Show();
      SelUser = null;
      if (owner is null)
        owner = Form.ActiveForm;
      using (var fuw = new frmUserWiz(this, companyCode))
      {
        fuw.ShowDialog(owner);
      }
    }
    else
    {
      ErrorDialog.Show(GenericError.CreateDenied);
      DialogResult = DialogResult.Abort;
    }
    return DialogResult;
  }

  public DialogResult ShowAddUser(IWin32Window owner = null) => ShowEditUser((User)null, (string)null, owner);

  public DialogResult ShowAddUser(string companyCode, IWin32Window owner = null) => ShowEditUser((User)null, companyCode, owner);

  public DialogResult ShowEditUser(User user, IWin32Window owner = null) => ShowEditUser(user, (string)null, owner);

  /// <summary>
  /// A null user means adding, which requires create permission; editing an existing user has no
  /// permission check here. The company code goes to the form as given.
  /// </summary>
  private DialogResult ShowEditUser(User user, string companyCode, IWin32Window owner = null)
  {
    if (user is null && !PolicyControl.CanCreate(SecurityType.Users))
    {
      ErrorDialog.Show(GenericError.CreateDenied);
      DialogResult = DialogResult.Abort;
      return DialogResult.Abort;
    }

    WaitCursor.Show();

    SelUser = null;
    if (owner is null)
      owner = Form.ActiveForm;
    using (var fu = new frmUser(this, user, companyCode))
    {
      DialogResult = fu.ShowDialog(owner);
      return (DialogResult);
    }
  }

  #region Packer

  #region "User"
  /// <summary>
  /// SelUsers and SelUser are public to read but only settable inside the assembly or a subclass;
  /// the dialog entry points reset them to null before showing a form.
  /// </summary>
  public Users SelUsers { get =>
      _SelUsers; protected internal set => _SelUsers = value; }

  public User SelUser { get =>
      _SelUser; protected internal set => _SelUser = value; }

  Users ISecurityLists.Users { get => Users; set => Users = value; }

  /// <summary>
  /// Loaded from the API on first read, sorted, and announced once with a Cataloged event;
  /// assigning null through the setter makes the next read reload. Assignment itself raises no
  /// event.
  /// </summary>
  public Users Users
  {
    get
    {
      if (_Users is not null)
      {
        return _Users;
      }
      _Users = API.GetAllUsers();
      _Users.Sort();

      RaiseOnUser(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));
      return _Users;
    }

    protected internal set => _Users = value;
  }

  bool IManagedSecurityActions.DeleteUsers(IEnumerable<int> ids) =>
      DeleteUsers(ids);

  protected internal bool DeleteUsers(IEnumerable<int> ids)
  {
    using (new WaitCursor())
    {
      // The ids are materialised once, so a lazy sequence is not enumerated again for the URI
      // lookup, the cache update and RemoveUsers.
      int[] array = ids.AsArray();
      if ((ServerGlobals.IsMarketView
          && API.DeleteUsers(Users.GetUris(array))) || (!ServerGlobals.IsMarketView && API.DeleteUsers(array)))
      {
        // The loop walks the id array, not Users, so removing from the cache inside it is allowed.
        // Ids with no cached user raise no event, but RemoveUsers still receives every id.
        foreach (User user in array.Select(id => Users.Find(id)).Where(us => us is not null))
        {
          Users.Remove(user.Id);
          RaiseOnUser(this, new ExecutionEventArgs(user, ExecutionMethod.Deleted));
        }
        RemoveUsers(array);
        return true;
      }
    }
    if (!API.HasException)
          return false;
    // Bulk delete only distinguishes NOT_FOUND_ID; every other API error is shown as Unknown.
    if (API.Exception.GetAPIError() == APIErrors.NOT_FOUND_ID)
    {
            // ResourceNotFound = [%1] not found
      ErrorDialog.Show(GenericError.DeleteDenied, API.Exception);
    }
    else
    {
      ErrorDialog.Show(GenericError.Unknown, API.Exception);
    }
    return false;
  }

  bool IManagedSecurityActions.DeleteUser(User user) => DeleteUser(user);

  /// <summary>
  /// On success the user is removed from the cache and through RemoveUser, and the Deleted event
  /// carries the passed object.
  /// </summary>
  protected internal bool DeleteUser(User user)
  {
    using (new WaitCursor())
    {
      if ((ServerGlobals.IsMarketView
          && API.DeleteUser(user.Uri)) || (!ServerGlobals.IsMarketView && API.DeleteUser(user.Id)))
        {
        Users.Remove(user.Id);
        RemoveUser(user.Id);
        RaiseOnUser(this, new ExecutionEventArgs(user, ExecutionMethod.Deleted));
        return true;
      }
    }
    if (!API.HasException)
          return false;

    switch (API.Exception.GetAPIError())
    {
      case APIErrors.DUPLICATE_WORKGROUP_USER:
        {
                    // TrustedUserExistsForTargetUser = [%1] already has a trusted user.
        ErrorDialog.Show(GenericError.DeleteDenied, user.FullName,
                    API.Exception);
        break;
      }
      case APIErrors.NOT_FOUND_ID:
        {
                    // ResourceNotFound = [%1] not found
        ErrorDialog.Show(GenericError.DeleteDenied, API.Exception);
        break;
      }

      default:
        {
        ErrorDialog.Show(GenericError.Unknown, API.Exception);
        break;
      }

    }
    return false;
  }

  bool IManagedSecurityActions.UpdateUser(ref User user) =>
      UpdateUser(ref user);

  protected internal bool UpdateUser(ref User user)
  {
    using (new WaitCursor())
    {
      if (API.UpdateUser(ref user))
      {
        User ui = Users.Find(user.Id);
        if (ui is null)
        {
          return true;
        }
        else
        {
          // Only a cached user triggers the extra synchronisation with PolicyControl and SyncUser;
          // an update to a user missing from the cache returns true without either step or an
          // event.
          ui.CopyFrom(user);
          API.SyncPolicyControl(user);
          SyncUser(user);
          RaiseOnUser(this, new ExecutionEventArgs(ui, ExecutionMethod.Updated));
        }
        return true;
      }
    }
    if (!API.HasException)
          return false;

    switch (API.Exception.GetAPIError())
    {
      case APIErrors.DUPLICATE_WORKGROUP_USER:
        {
                    // TrustedUserExistsForTargetUser = [%1] already has a trusted user.
        ErrorDialog.Show(GenericError.UpdateDenied,
                    API.Exception);
        break;
      }
      case APIErrors.NOT_FOUND_ID:
        {
                    // ResourceNotFound = [%1] not found
        ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
        break;
      }

      default:
        {
        ErrorDialog.Show(GenericError.Unknown, API.Exception);
        break;
      }

    }
    return false;
  }

  bool IManagedSecurityActions.CreateUser(ref User user) =>
      CreateUser(ref user);

  /// <summary>
  /// Reading Users before Add can load the list first; the user object the API left in the ref
  /// argument is then added and announced as Created.
  /// </summary>
  protected internal bool CreateUser(ref User user)
  {
    using (new WaitCursor())
    {
      if (API.CreateUser(ref user))
      {
        Users.Add(user);
        RaiseOnUser(this, new ExecutionEventArgs(user, ExecutionMethod.Created));
        return true;
      }
    }
    if (!API.HasException)
          return false;

    switch (API.Exception.GetAPIError())
    {
      case APIErrors.DUPLICATE_WORKGROUP_USER:
        {
                    // TrustedUserExistsForTargetUser = [%1] already has a trusted user.
        ErrorDialog.Show(GenericError.CreateDenied,
                    API.Exception);
        break;
      }
      case APIErrors.NOT_FOUND_ID:
        {
                    // ResourceNotFound = [%1] not found
        ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
        break;
      }

      default:
        {
        ErrorDialog.Show(GenericError.Unknown, API.Exception);
        break;
      }

    }
    return false;
  }

  /// <summary>
  /// Same list-based subscription as OnWorkgroup: the first add creates the list, duplicates run
  /// more than once, and removing before any add is ignored.
  /// </summary>
  public event ExecutionEventHandler OnUser
  {
    add => (e_OnUser ??= new List<ExecutionEventHandler>()).Add(value);
    remove => e_OnUser?.Remove(value);
  }
  protected internal void RaiseOnUser(object sender, ExecutionEventArgs e) => e_OnUser?.ForEach(h => h?.Invoke(sender, e));
  #endregion

  #region "Company"
  /// <summary>
  /// Both company selections are cleared before the picker opens in company mode.
  /// </summary>
  public DialogResult ShowSelectCompany(SelectOption options = SelectOption.None, IWin32Window owner = null)
  {
    WaitCursor.Show();

    SelCompany = null;
    SelCompanies = null;
    if (owner is null)
      owner = Form.ActiveForm;
    using (var fsp = new frmSelectPkr(this, SecurityType.Companies, options))
    {
      DialogResult = fsp.ShowDialog(owner);
      return (DialogResult);
    }
  }

  /// <summary>
  /// Creating companies is allowed only in multi-tenant mode; otherwise a CreateDenied error is
  /// shown and Abort is returned. As with the user wizard, the wizard's own result is not stored.
  /// </summary>
  public DialogResult ShowNewCompanyWizard(IWin32Window owner = null)
  {
    DialogResult = DialogResult.Cancel;
    if (PolicyControl.IsMultiTenant)
    {
      WaitCursor.Show();

      SelCompany = null;
      if (owner is null)
        owner = Form.ActiveForm;
      using (var fcw = new frmCompanyWiz(this))
      {
        fcw.ShowDialog(owner);
      }
    }
    else
    {
      ErrorDialog.Show(GenericError.CreateDenied);
      DialogResult = DialogResult.Abort;
    }
    return DialogResult;
  }

  /// <summary>
  /// The multi-tenant check comes first, so in single-tenant mode a denial is shown even for a null
  /// company. A null company in multi-tenant mode returns Abort with no message.
  /// </summary>
  public DialogResult ShowEditCompany(CompanyInfo company, IWin32Window owner = null)
  {
    if (!PolicyControl.IsMultiTenant)
    {
      ErrorDialog.Show(GenericError.UpdateDenied);
      DialogResult = DialogResult.Abort;
      return DialogResult.Abort;
    }
    if (company is null)
    {
      DialogResult = DialogResult.Abort;
      return DialogResult.Abort;
    }

    WaitCursor.Show();

    SelCompany = null;
    if (owner is null)
      owner = Form.ActiveForm;
    using (var fc = new frmCompany(this, company))
    {
      DialogResult = fc.ShowDialog(owner);
      return (DialogResult);
    }
  }

  public CompanyInfos SelCompanies { get =>
      _SelCompanies; protected internal set => _SelCompanies = value; }

  public CompanyInfo SelCompany { get =>
      _SelCompany; protected internal set => _SelCompany = value; }

  /// <summary>
  /// The ISecurityLists members forward to the class's own Companies and Users properties, so both
  /// interface paths share the same cache.
  /// </summary>
  CompanyInfos ISecurityLists.Companies { get => Companies; set => Companies = value; }
  #endregion
  #endregion
}
