/*
 * Declares the COM contract for a server-connected object that manages users, policy groups,
 * workgroups and companies, and logs users in and off. The connection, build-detail and exception
 * members come first, followed by the administration calls. Most of those calls return a
 * collection or a bool. The create and update calls take their object by ref, so an implementation
 * may assign a different object to the caller's variable.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{		
	/// <summary>
	/// A user or administrator instantiates this object to call the specific class to add, edit, or delete
	/// users, policies, workgroups, and default or system settings. This type of object applies to all modules,
	/// no only notifications or office. The key data is the security policy group object that the user or
	/// administrator instantiates to maintain security objects.
	/// </summary>
	[Guid("78312E1C-F0AF-4CE3-8D2C-87F70DA9DFE3")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _SecurityActions : IServerConnection, IException, IDisposable
	{
		ServerUri ServerUri { get; }

		bool Connected { get; }

		string LoginId { get; }

		string Version { get; }

		string TimeZone { get; }

		string BuildVersion { get; }

		DateTime BuildDate { get; }

		bool TestConnection();

		bool HasException { get; }
	
		void ClearException();

		ExceptionEventArgs Exception { get; }
		
		void Reset();

		void Abort();

		void Disconnect();

		void Connect(ServerUri serverUri);
	
		void Reconnect(ServerUri serverUri);
	
		void CancelAsync(object userState);

		/// <summary>
		/// Dispose is declared here and also comes through IDisposable. A single public Dispose on
		/// an implementing class satisfies both.
		/// </summary>
		void Dispose();

		Users GetAllUsers();

		User GetUserForName(string loginId);

		/// <summary>
		/// Each deletion comes in an id form and a URI form, either for one item or in bulk through
		/// Int32Collection or StringCollection, and each reports a bool.
		/// </summary>
		bool DeleteUsers(Int32Collection ids);

		bool DeleteUsersForUris(StringCollection uris);

		bool DeleteUser(int id);

		bool DeleteUserForUri(string uri);

		/// <summary>
		/// The user is passed by ref, so the caller's variable may hold a different object after
		/// the call.
		/// </summary>
		bool UpdateUser(ref User user);

		bool CreateUser(ref User user);

		Policies GetAllPolicies();

		PolicyGroups GetAllPolicyGroups();

		PolicyGroups GetPolicyGroups(string loginId);

		PolicyGroup GetPolicyGroupForName(string name);

		PolicyGroup GetPolicyGroup(int id);

		bool DeletePolicyGroups(Int32Collection ids);

		bool DeletePolicyGroupsForUris(StringCollection uris);

		bool DeletePolicyGroup(int id);

		bool DeletePolicyGroupForUri(string uri);

		/// <summary>
		/// Policy groups can be updated or created a whole collection at a time, with the
		/// collection passed by ref.
		/// </summary>
		bool UpdatePolicyGroups(ref PolicyGroups policyGroups);

		bool CreatePolicyGroups(ref PolicyGroups policyGroups);

		bool UpdatePolicyGroup(ref PolicyGroup policyGroup);

		bool CreatePolicyGroup(ref PolicyGroup policyGroup);

		Workgroups GetAllWorkgroups();

		Workgroups GetWorkgroups(string loginId);

		bool DeleteWorkgroups(Int32Collection ids);

		bool DeleteWorkgroupsForUris(StringCollection uris);

		bool DeleteWorkgroup(int id);

		bool DeleteWorkgroupForUri(string uri);

		/// <summary>
		/// Mapping takes one list of ids to map and one to unmap, both applied to a single
		/// workgroup. The URI variant takes the same shape with strings.
		/// </summary>
		bool MapPolicyGroups(Int32Collection mapIds, Int32Collection unmapIds, int workgroupId);

		bool MapPolicyGroupsForUris(StringCollection mapUris, StringCollection unmapUris, string workgroupUri);

		/// <summary>
		/// This has the same map-and-unmap shape, but here workgroups are attached to or detached
		/// from one user.
		/// </summary>
		bool MapWorkgroups(Int32Collection mapIds, Int32Collection unmapIds, int userId);

		bool MapWorkgroupsForUris(StringCollection mapUris, StringCollection unmapUris, string userUri);

		bool UpdateWorkgroups(ref Workgroups workgroups);

		bool UpdateWorkgroup(ref Workgroup workgroup);

		bool CreateWorkgroup(ref Workgroup workgroup);

		CompanyInfos GetAllCompanies();

		CompanyInfo GetUserCompany();
	
		CompanyInfo GetCompanyForCode(string code);

		bool DeleteCompany(int id);

		bool UpdateCompany(ref CompanyInfo company);

		bool CreateCompany(ref CompanyInfo company);

		/// <summary>
		/// The async flag is passed straight in, and the bool result is the only outcome these
		/// signatures expose.
		/// </summary>
		bool LogoffUser(bool async);

		bool LoginUser(bool async);

		Policies GetUserPolicies(string username);

		StringCollection GetUserWorkgroupNames(string username);
	}
}
