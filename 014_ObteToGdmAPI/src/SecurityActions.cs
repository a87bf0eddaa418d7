/*
 * Exposes workgroup, policy group, policy, user, company, license agreement and login/logoff
 * operations as a COM-visible facade over a lazily created SecurityActionsService. Most public
 * methods clear the previous error, make one service call inside a try, and on any exception store
 * it in the inherited Exception property and return a fallback: false, null, an empty collection
 * or zero. Callers therefore check the return value first and then read Exception. Explicit
 * _SecurityActions members give COM clients distinct names that forward to the overloaded public
 * methods, and the entity-based overloads reduce objects to ids before forwarding. Connect,
 * Disconnect, Abort, CancelAsync and SetPassword act on the held service instance before passing
 * on to the base class.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
  //============================================================================
  [GuidAttribute("D27F7C69-24CC-4a9f-856A-96DD7A0D3266")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(_SecurityActions))]
  public class SecurityActions : ServiceActions, _SecurityActions, IServerConnection
  {
    //--------------------------------------------------------------------------
    private SecurityActionsService _Service;

    //======================================-===================================
    public Workgroups GetAllWorkgroups()
    {
      // The stored error is reset first, so after this call Exception reflects only this call and
      // not an earlier failure.
      ClearException();

      try
      {
        // The service's result array is wrapped in a Workgroups collection. The Service getter may
        // build the service here on first use, and any exception from that is caught below as
        // well.
        return new Workgroups(Service.GetAllWorkgroups());
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      // This is reached only after a caught failure. An empty collection is returned rather than
      // null, so callers can enumerate without a null check but must read Exception to tell a
      // failure from an empty result.
      return new Workgroups();
    }

    //==========================================
    public Workgroups GetWorkgroups(string loginId)
    {
      ClearException();

      try
      {
        // loginId goes to the service unchanged, null included. Failures follow the same path as
        // GetAllWorkgroups.
        return new Workgroups(Service.GetWorkgroups(loginId));
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return new Workgroups();
    }

    //==========================================
    public bool DeleteWorkgroups(IEnumerable<Workgroup> workgroups)
    {
      // The conversion to ids runs before the id overload's try block. A null collection, or
      // anything GetIds throws, therefore reaches the caller instead of being stored in Exception.
      return DeleteWorkgroups(workgroups.GetIds());
    }

    //==========================================
    bool _SecurityActions.DeleteWorkgroups(Int32Collection ids)
    {
      // A simple-name call cannot reach an explicit interface member, so this resolves to a public
      // overload and does not recurse. COM clients need this separate name because COM interfaces
      // have no overloads.
      return DeleteWorkgroups(ids);
    }

    //==========================================
    public bool DeleteWorkgroups(IEnumerable<int> ids)
    {
      ClearException();

      try
      {
        // AsArray converts the sequence to the array the service call takes. True only means the
        // call returned without throwing.
        Service.DeleteWorkgroups(ids.AsArray());
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    bool _SecurityActions.DeleteWorkgroupsForUris(StringCollection uris)
    {
      // The uri list goes to the string overload, which calls the service's ForUris operation
      // instead of the id-based one.
      return DeleteWorkgroups(uris);
    }

    //==========================================
    public bool DeleteWorkgroups(IEnumerable<string> uris)
    {
      ClearException();

      try
      {
        Service.DeleteWorkgroupsForUris(uris.AsArray());
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    public bool DeleteWorkgroup(Workgroup workgroup)
    {
      // workgroup.Id is read outside any try block, so a null workgroup throws to the caller
      // rather than setting Exception.
      return DeleteWorkgroup(workgroup.Id);
    }

    //==========================================
    public bool DeleteWorkgroup(int id)
    {
      ClearException();

      try
      {
        Service.DeleteWorkgroup(id);
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    bool _SecurityActions.DeleteWorkgroupForUri(string uri)
    {
      // This forwards to the public string overload, which deletes by uri.
      return DeleteWorkgroup(uri);
    }

    //==========================================
    public bool DeleteWorkgroup(string uri)
    {
      ClearException();

      try
      {
        Service.DeleteWorkgroupForUri(uri);
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    public bool MapPolicyGroups(IEnumerable<PolicyGroup> mapGroups,
      IEnumerable<PolicyGroup> unmapGroups, Workgroup workgroup)
    {
        // Both lists and the workgroup are reduced to ids. All three are dereferenced before the
        // id overload's try block, so a null argument throws to the caller.
        return MapPolicyGroups(mapGroups.GetIds(), unmapGroups.GetIds(), workgroup.Id);
    }

    //==========================================
    bool _SecurityActions.MapPolicyGroups(Int32Collection mapIds, Int32Collection unmapIds, int workgroupId)
    {
      // This forwards to the public id-based overload.
      return MapPolicyGroups(mapIds, unmapIds, workgroupId);
    }

    //==========================================
    public bool MapPolicyGroups(IEnumerable<int> mapIds,
      IEnumerable<int> unmapIds, int workgroupId)
    {
      ClearException();

      try
      {
        // Mapping and unmapping go to the service in one call. A false result with Exception set
        // is the only failure signal; there is no per-item outcome.
        Service.MapPolicyGroups(mapIds.AsArray(), unmapIds.AsArray(), workgroupId);
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    bool _SecurityActions.MapPolicyGroupsForUris(StringCollection mapUris,
      StringCollection unmapUris, string workgroupUri)
    {
      // This forwards to the uri-based overload.
      return MapPolicyGroups(mapUris, unmapUris, workgroupUri);
    }

    //==========================================
    public bool MapPolicyGroups(IEnumerable<string> mapUris,
      IEnumerable<string> unmapUris,
      string workgroupUri)
    {
      ClearException();

      try
      {
        // This is the uri form of the same mapping, with the target workgroup also named by uri.
        Service.MapPolicyGroupsForUris(mapUris.AsArray(), unmapUris.AsArray(), workgroupUri);
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    public bool MapWorkgroups(IEnumerable<Workgroup> mapGroups,
      IEnumerable<Workgroup> unmapGroups, User user)
    {
        // This is the user-side counterpart of MapPolicyGroups: workgroups are mapped to or
        // unmapped from the user given by id. user.Id and both GetIds calls run outside any try.
        return MapWorkgroups(mapGroups.GetIds(), unmapGroups.GetIds(), user.Id);
    }

    //==========================================
    bool _SecurityActions.MapWorkgroups(Int32Collection mapIds, Int32Collection unmapIds, int userId)
    {
      // This forwards to the public id-based overload.
      return MapWorkgroups(mapIds, unmapIds, userId);
    }

    //==========================================
    public bool MapWorkgroups(IEnumerable<int> mapIds,
      IEnumerable<int> unmapIds, int userId)
    {
      ClearException();

      try
      {
        Service.MapWorkgroups(mapIds.AsArray(), unmapIds.AsArray(), userId);
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    bool _SecurityActions.MapWorkgroupsForUris(StringCollection mapUris,
      StringCollection unmapUris, string userUri)
    {
      // This forwards to the uri-based overload.
      return MapWorkgroups(mapUris, unmapUris, userUri);
    }

    //==========================================
    public bool MapWorkgroups(IEnumerable<string> mapUris,
      IEnumerable<string> unmapUris,
      string userUri)
    {
      ClearException();

      try
      {
        Service.MapWorkgroupsForUris(mapUris.AsArray(), unmapUris.AsArray(), userUri);
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    public bool UpdateWorkgroups(ref Workgroups workgroups)
    {
      ClearException();

      try
      {
        // The ref argument is replaced with a new collection built from the service's returned
        // array, so the caller sees the values the server sent back. If the call throws, the
        // assignment never runs and the caller's collection is left as it was.
        workgroups = new Workgroups(Service.UpdateWorkgroups(workgroups.AsArray()));
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    public bool CreateWorkgroup(ref Workgroup workgroup)
    {
      // Creation shares UpdateWorkgroup's single service call. The ref argument is overwritten
      // with the workgroup the service returns.
      return UpdateWorkgroup(ref workgroup);
    }

    //==========================================
    public bool UpdateWorkgroup(ref Workgroup workgroup)
    {
      ClearException();

      try
      {
        // On success the caller's reference points at the object the service returned. On failure
        // it still holds the original.
        workgroup = Service.UpdateWorkgroup(workgroup);
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    public Policies GetAllPolicies()
    {
      ClearException();

      try
      {
        // After the base list is loaded, the static merges add extended policies and then feature
        // policies into the same collection. If either merge throws, the whole result is dropped
        // and an empty Policies comes back.
        Policies policies = new Policies(Service.GetAllPolicies());
        Policies.MergeExtendedPolicies(policies);
        Policies.MergeFeaturePolicies(policies);
        return policies;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return new Policies();
    }

    //==========================================
    public PolicyGroups GetAllPolicyGroups()
    {
      ClearException();

      try
      {
        // The same wrap-or-empty pattern as GetAllWorkgroups applies here.
        return new PolicyGroups(Service.GetAllPolicyGroups());
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return new PolicyGroups();
    }

    //==========================================
    public PolicyGroups GetPolicyGroups(string loginId)
    {
      ClearException();

      try
      {
        // loginId is passed through unchanged.
        return new PolicyGroups(Service.GetPolicyGroups(loginId));
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return new PolicyGroups();
    }

    //==========================================
    PolicyGroup _SecurityActions.GetPolicyGroupForName(string name)
    {
      // This forwards to the public name-based GetPolicyGroup overload.
      return GetPolicyGroup(name);
    }

    //==========================================
    public PolicyGroup GetPolicyGroup(string name)
    {
      ClearException();

      try
      {
        // Whatever the service returns, null included, passes through. After a null result, only
        // Exception shows whether a failure was caught.
        return Service.GetPolicyGroupForName(name);
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return null;
    }

    //==========================================
    public PolicyGroup GetPolicyGroup(int id)
    {
      ClearException();

      try
      {
        // The id overload returns the same way, with null as the fallback on failure.
        return Service.GetPolicyGroup(id);
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return null;
    }

    //==========================================
    public bool DeletePolicyGroups(IEnumerable<PolicyGroup> policyGroups)
    {
      // GetIds runs before the id overload's try block, so a null collection throws to the caller.
      return DeletePolicyGroups(policyGroups.GetIds());
    }

    //==========================================
    bool _SecurityActions.DeletePolicyGroups(Int32Collection ids)
    {
      // This forwards to the public id-based overload.
      return DeletePolicyGroups(ids);
    }

    //==========================================
    public bool DeletePolicyGroups(IEnumerable<int> ids)
    {
      ClearException();

      try
      {
        // True means only that the service call did not throw.
        Service.DeletePolicyGroups(ids.AsArray());
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    bool _SecurityActions.DeletePolicyGroupsForUris(StringCollection uris)
    {
      // This forwards to the uri-based overload.
      return DeletePolicyGroups(uris);
    }

    //==========================================
    public bool DeletePolicyGroups(IEnumerable<string> uris)
    {
      ClearException();

      try
      {
        Service.DeletePolicyGroupsForUris(uris.AsArray());
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    public bool DeletePolicyGroup(PolicyGroup policyGroup)
    {
      // policyGroup.Id is read outside any try block.
      return DeletePolicyGroup(policyGroup.Id);
    }

    //==========================================
    public bool DeletePolicyGroup(int id)
    {
      ClearException();

      try
      {
        Service.DeletePolicyGroup(id);
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    bool _SecurityActions.DeletePolicyGroupForUri(string uri)
    {
      // This forwards to the public string overload, which deletes by uri.
      return DeletePolicyGroup(uri);
    }

    //==========================================
    public bool DeletePolicyGroup(string uri)
    {
      ClearException();

      try
      {
        Service.DeletePolicyGroupForUri(uri);
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    public bool CreatePolicyGroups(ref PolicyGroups policyGroups)
    {
      // There is no separate create operation. The same UpdatePolicyGroups service call handles
      // both, and the ref collection is replaced with its result.
      return UpdatePolicyGroups(ref policyGroups);
    }

    //==========================================
    public bool UpdatePolicyGroups(ref PolicyGroups policyGroups)
    {
      ClearException();

      try
      {
        // The assignment happens only after the service returns, so a failure leaves the caller's
        // collection untouched.
        policyGroups = new PolicyGroups(Service.UpdatePolicyGroups(policyGroups.AsArray()));
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    public bool CreatePolicyGroup(ref PolicyGroup policyGroup)
    {
      // This delegates to UpdatePolicyGroup, which overwrites the ref argument with the returned
      // group.
      return UpdatePolicyGroup(ref policyGroup);
    }

    //==========================================
    public bool UpdatePolicyGroup(ref PolicyGroup policyGroup)
    {
      ClearException();

      try
      {
        policyGroup = Service.UpdatePolicyGroup(policyGroup);
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    public Policies GetUserPolicies()
    {
      // Null is passed as the user name. How a null name is treated is decided by the service.
      return GetUserPolicies(null);
    }

    //==========================================
    public Policies GetUserPolicies(string username)
    {
      ClearException();

      try
      {
        // The result is wrapped in Policies. Unlike GetAllPolicies, no extended or feature merge
        // is applied here.
        return new Policies(Service.GetUserPolicies(username));
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return new Policies();
    }

    //==========================================
    public StringCollection GetUserWorkgroupNames()
    {
      // Null is passed as the user name, the same as in the parameterless GetUserPolicies.
      return GetUserWorkgroupNames(null);
    }

    //==========================================
    public StringCollection GetUserWorkgroupNames(string username)
    {
      ClearException();

      try
      {
        // The returned names are wrapped in a StringCollection, and an empty one comes back on
        // failure.
        return new StringCollection(Service.GetUserWorkgroupNames(username));
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return new StringCollection();
    }

    //==========================================
    public Users GetAllUsers()
    {
      ClearException();

      try
      {
        return new Users(Service.GetAllUsers());
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return new Users();
    }

    //==========================================
    User _SecurityActions.GetUserForName(string loginId)
    {
      // This forwards to the public GetUser, which looks the user up by login id.
      return GetUser(loginId);
    }

    //==========================================
    public User GetUser(string loginId)
    {
      ClearException();

      try
      {
        // The service result, null included, is returned as is. Null is also the failure fallback.
        return Service.GetUserForName(loginId);
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return null;
    }

    //==========================================
    public bool DeleteUsers(IEnumerable<User> users)
    {
      // GetIds runs before any try block, so a null collection throws to the caller.
      return DeleteUsers(users.GetIds());
    }

    //==========================================
    bool _SecurityActions.DeleteUsers(Int32Collection ids)
    {
      // This forwards to the public id-based overload.
      return DeleteUsers(ids);
    }

    //==========================================
    public bool DeleteUsers(IEnumerable<int> ids)
    {
      ClearException();

      try
      {
        Service.DeleteUsers(ids.AsArray());
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    bool _SecurityActions.DeleteUsersForUris(StringCollection uris)
    {
      // This forwards to the uri-based overload.
      return DeleteUsers(uris);
    }

    //==========================================
    public bool DeleteUsers(IEnumerable<string> uris)
    {
      ClearException();

      try
      {
        Service.DeleteUsersForUris(uris.AsArray());
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    public bool DeleteUser(User user)
    {
      // user.Id is read outside any try block, so a null user throws to the caller.
      return DeleteUser(user.Id);
    }

    //==========================================
    public bool DeleteUser(int id)
    {
      ClearException();

      try
      {
        Service.DeleteUser(id);
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    bool _SecurityActions.DeleteUserForUri(string uri)
    {
      // This forwards to the public string overload, which deletes by uri.
      return DeleteUser(uri);
    }

    //==========================================
    public bool DeleteUser(string uri)
    {
      ClearException();

      try
      {
        Service.DeleteUserForUri(uri);
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public bool ResetUserPassword(string loginId, string password)
    {
      // The service's bool passes straight through. False can be a refusal, with Exception still
      // cleared, or a caught error, with Exception set.
      ClearException();

      try
      {
        return Service.ResetUserPassword(loginId, password);
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public bool ChangeUserPassword(string oldPassword, string newPassword)
    {
      ClearException();

      try
      {
        // Local state changes only when the service reports success. A false result skips both
        // steps and returns false with Exception still cleared.
        if (Service.ChangeUserPassword(oldPassword, newPassword))
        {
          // SetPassword runs first, updating any held service and the base class, so the
          // credentials kept here already match when the change is announced.
          SetPassword(newPassword);
          // The new password is announced for the current ServerUri through the service. If this
          // throws, the catch returns false even though the password was already changed on the
          // server and locally.
          Service.RaiseOnPasswordChange(ServerUri, newPassword);
          return true;
        }
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    public bool CreateUser(ref User user)
    {
      // This delegates to UpdateUser, whose service call serves both creating and updating.
      return UpdateUser(ref user);
    }

    //==========================================
    public bool UpdateUser(ref User user)
    {
      ClearException();

      try
      {
        // The ref argument takes the user the service returns; on failure it keeps its original
        // value.
        user = Service.UpdateUser(user);
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    public CompanyInfos GetAllCompanies()
    {
      ClearException();

      try
      {
        // The returned array is wrapped in CompanyInfos, with an empty collection on failure.
        return new CompanyInfos(Service.GetAllCompanies());
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return new CompanyInfos();
    }

    //==========================================
    public CompanyInfo GetUserCompany()
    {
      ClearException();

      try
      {
        // The service result is returned directly, and null is the failure fallback.
        return Service.GetUserCompany();
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return null;
    }

    //==========================================
    CompanyInfo _SecurityActions.GetCompanyForCode(string code)
    {
      // This forwards to the public GetCompany, which looks the company up by code.
      return GetCompany(code);
    }

    //==========================================
    public CompanyInfo GetCompany(string code)
    {
      ClearException();

      try
      {
        return Service.GetCompanyForCode(code);
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return null;
    }

    //==========================================
    public bool DeleteCompany(CompanyInfo company)
    {
      // company.Id is read outside any try block.
      return DeleteCompany(company.Id);
    }

    //==========================================
    public bool DeleteCompany(int id)
    {
      ClearException();

      try
      {
        Service.DeleteCompany(id);
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    public bool CreateCompany(ref CompanyInfo company)
    {
      // Without a workgroup, creation is an ordinary UpdateCompany call. The two-argument overload
      // uses a different service operation.
      return UpdateCompany(ref company);
    }

    //==========================================
    public bool UpdateCompany(ref CompanyInfo company)
    {
      ClearException();

      try
      {
        company = Service.UpdateCompany(company);
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    public bool CreateCompany(ref CompanyInfo company, Workgroup workgroup)
    {
      ClearException();

      try
      {
        // This calls the service's CreateCompanyAdmin with the given workgroup instead of
        // UpdateCompany. The ref argument then takes the returned company.
        company = Service.CreateCompanyAdmin(company, workgroup);
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    public string GetLicenseAgreement()
    {
      ClearException();

      try
      {
        string result = Service.GetLicenseAgreement();
        // The decompressed text is used when Decompress returns non-null. When it returns null,
        // the raw service string is returned unchanged.
        return CoreGlobals.Decompress(result) ?? result;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      // Null here signals a caught failure; Exception holds the cause.
      return null;
    }

    //==========================================
    public bool UpdateUserLicenseAgreement()
    {
      ClearException();

      try
      {
        // The service call returns nothing, so true only means it did not throw.
        Service.UpdateUserLicenseAgreement();
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    public bool ResetUsersLicenseAgreement()
    {
      ClearException();

      try
      {
        // As with UpdateUserLicenseAgreement, success is inferred from the absence of an
        // exception.
        Service.ResetUsersLicenseAgreement();
        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    public LoginOption GetLogonOptions()
    {
      ClearException();

      try
      {
        // The service's value is cast straight to LoginOption, so any value it sends comes through
        // as is, including ones with no named member.
        return (LoginOption)Service.GetLogonOptions();
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      // Zero is LoginOption's default value. Only Exception distinguishes a failure from a genuine
      // zero result.
      return 0;
    }

    //==========================================
    public bool LogoffUser(bool async)
    {
      ClearException();

      try
      {
        // With async true, the call is queued with Task.Run and the method returns true at once.
        // An exception inside that task never reaches this catch, so it is not recorded in
        // Exception, and the task is neither awaited nor returned.
        if (async == true)
        {
          Task.Run(() =>
          {
            Service.LogoffUser();
          });
        }
        else
        {
          // The synchronous path blocks until the service call finishes, and its failures are
          // caught below.
          Service.LogoffUser();
        }

        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //==========================================
    public bool LoginUser(bool async)
    {
      ClearException();

      try
      {
        if (async == true)
        {
          // The async split is the same as in LogoffUser: the background call's outcome is not
          // observed here.
          Task.Run(() =>
          {
            Service.LoginUser();
          });
        }
        else
        {
          Service.LoginUser();
        }

        return true;
      }
      catch (Exception ex)
      {
        Exception = new ExceptionEventArgs(ex);
      }

      return false;
    }

    //========================================
    public new SecurityActions NewInstance()
    {
      // Declared with new to hide the base member, so callers get a SecurityActions without
      // casting. The work is delegated to the base generic NewInstance with this type.
      return NewInstance<SecurityActions>();
    }

	//==========================================
	public new SecurityActions NewInstance(int timeout)
	{
		// This is the timeout variant, also delegated to the base generic helper.
		return NewInstance<SecurityActions>(timeout);
	}

	//==========================================
	public new SecurityActions NewInstance(string username, string password)
    {
      // The credentials variant passes the username and password through to the base generic
      // helper.
      return NewInstance<SecurityActions>(username, password);
    }

    //==========================================
    public new SecurityActions NewInstance(ServerOption options)
    {
      // The ServerOption variant is also delegated to the base generic helper.
      return NewInstance<SecurityActions>(options);
    }

    //======================================-===================================
    public override ServiceInfo ServiceInfo => Service.ServiceInfo;

    //======================================-===================================
    public new Type GetType() => typeof(SecurityActions);

    //======================================-===================================
    public SecurityActionsService Service
    {
      get
      {
        // The service is built lazily from the current ServerUri. After Disconnect, or a Connect
        // without early binding, clears _Service, the next access builds a fresh one.
        if (_Service == null)
        {
          _Service = new SecurityActionsService(ServerUri);
        }

        return _Service;
      }
    }

    //======================================-===================================
    public override void Connect(ServerUri uri)
    {
      // With early binding the service is rebuilt here for the new uri. Otherwise any cached
      // service is dropped, and the Service getter creates one from ServerUri on first use.
      if (uri.EarlyBinding == true)
      {
        // The service is built from the uri argument itself, since base.Connect only runs
        // afterwards.
        _Service = new SecurityActionsService(uri);
      }
      else
      {
        _Service = null;
      }

      // The base connection update comes after the service change. A lazily created service
      // therefore reads ServerUri only on its next use, after base.Connect has finished.
      base.Connect(uri);
    }

    //==========================================
    public override void Disconnect()
    {
      // Dispose runs only when a service exists. Clearing the field makes the next Service access
      // build a new instance.
      _Service?.Dispose();
      _Service = null;
      base.Disconnect();
    }

    //==========================================
    public override void Abort()
    {
      // The field is used rather than the Service getter, so aborting never creates a service only
      // to abort it.
      _Service?.Abort();
      base.Abort();
    }

    //==========================================
    public override void CancelAsync(object userState)
    {
      // As in Abort, only an existing service is touched. The base class is always notified.
      _Service?.CancelAsync(userState);
      base.CancelAsync(userState);
    }

    //==========================================
    protected override void SetPassword(string password)
    {
      // If no service has been built yet, only the base class receives the password.
      _Service?.SetPassword(password);
      base.SetPassword(password);
    }

    //==========================================
    public SecurityActions() : this(@"http://localhost:80/")
    {
    }

    //==========================================
    public SecurityActions(string uri) : this(new ServerUri(uri))
    {
    }

    //==========================================
    public SecurityActions(ServerUri uri) : this(null, uri)
    {
    }

    //==========================================
    public SecurityActions(ServiceActions host, ServerUri uri) : base(host)
    {
      // Connect runs during construction, after base(host). The service is therefore built here
      // when the uri uses early binding, and otherwise on first use of Service. The other
      // constructors all end up here, the parameterless one with its default local address and a
      // null host.
      Connect(uri);
    }
  }
}
