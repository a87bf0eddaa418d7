using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Transforms;
using Ixbetia.WinACL;
using System.Threading.Tasks;
using System;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Security
{
	/// <summary>
	///     A simple ObteTo GDM security manager class
	/// </summary>
	public partial class SecurityManager : Ixbetia.WinACL.Dialogs, IGdmBaseAPI, IDialogsContext, ITransformContext, IStoreBase, ISecurityLists, IManagedSecurityActions, IPopulateLists<SecurityType>, IDisposable
	{
		#region Security Shared Lists

		#region Company Management

		/// <summary>
		///     Get the list of all companies available.
		/// </summary>
		/// <returns>The list of all companies.</returns>
		public CompanyInfos Companies
		{
			get
			{
				// The list is loaded once and cached. Later calls return the same instance until
				// it is replaced through the setter or by a reset.
				if (_Companies != null) return _Companies;
				// A server that is not multi-tenant never gets a companies request. It yields an
				// empty list that is still cached and announced like a loaded one.
				if (PolicyControl.IsMultiTenant)
				{
					_Companies = API.GetAllCompanies();
					_Companies.Sort();
				}
				else
				{
					_Companies = new CompanyInfos();
				}
				// The Get notification fires only when the list is first built, never on a cache
				// hit.
				RaiseOnCompany(this, new ExecutionEventArgs( ExecutionMethod.Cataloged ));
				return _Companies;
			}
			protected internal set { _Companies = value; }
		}

		/// <summary>
		/// Delete the company from the system.
		/// </summary>
		/// <param name="company">The company to delete.</param>
		/// <returns>True if successful, otherwise false.</returns>
		bool IManagedSecurityActions.DeleteCompany(CompanyInfo company) { return DeleteCompany(company); }

		/// <summary>
		/// Delete the company from the system.
		/// </summary>
		/// <param name="company">The company to delete.</param>
		/// <returns>True if successful, otherwise false.</returns>
		protected internal bool DeleteCompany(CompanyInfo company)
		{
			// The wait cursor is disposed before any error dialog appears, so the dialog is not
			// shown under a busy cursor.
			using (new WaitCursor())
			{
				if (API.DeleteCompany(company.Id))
				{
					// Reading Companies here may trigger the first load if the cache was empty.
					Companies.Remove(company.Id);
					// Users and workgroups are matched to the company by code, ignoring case. They
					// are pruned only if already loaded, so a delete never forces those lists to
					// be fetched.
					_Users?.Remove(_Users.Where(p => String.Compare(p.CompanyCode, company.Code, StringComparison.OrdinalIgnoreCase) == 0));
					_Workgroups?.Remove(_Workgroups.Where(p => String.Compare(p.CompanyCode, company.Code, StringComparison.OrdinalIgnoreCase) == 0));
					RaiseOnCompany(this, new ExecutionEventArgs(company, ExecutionMethod.Deleted));
					return true;
				}
			}
			// A failure with no exception recorded returns false without any dialog. The caller
			// gets no message in that case.
			if (API.HasException == false) return false;
			// A licence failure names the company in the message. A dependency failure gets its
			// own text, and every other error gets the generic action-failed message.
			switch (API.Exception.GetAPIError())
			{
				case APIErrors.LICENSE_PRODUCT_ACCESS:
					ErrorDialog.Show(GenericError.DeleteDenied, company.Name, API.Exception);
					break;
				case APIErrors.CONSTRAINT_VIOLATION:
					ErrorDialog.Show(GenericError.DeleteConstraint, API.Exception);
					break;
				default:
					ErrorDialog.Show(GenericError.Unknown, API.Exception);
					break;
			}
			return false;
		}

		/// <summary>
		/// Update the provided company with any modified values.
		/// </summary>
		/// <param name="company">The company to update.</param>
		/// <returns>True if successful, otherwise false.</returns>
		bool IManagedSecurityActions.UpdateCompany(ref CompanyInfo company) { return UpdateCompany(ref company); }

		/// <summary>
		/// Update the provided company with any modified values.
		/// </summary>
		/// <param name="company">The company to update.</param>
		/// <returns>True if successful, otherwise false.</returns>
		protected internal bool UpdateCompany(ref CompanyInfo company)
		{
			using (new WaitCursor())
			{
				if (API.UpdateCompany(ref company))
				{
					// The server's updated copy is merged into the cached instance, so existing
					// references held by the UI see the new values.
					CompanyInfo tco = Companies.Find(company.Id);
					// A company that is not in the cache still counts as a successful update, but
					// no Modify event is raised for it.
					if (tco == null) return true;
					tco.CopyFrom(company);
					RaiseOnCompany(this, new ExecutionEventArgs(tco, ExecutionMethod.Updated));
					return true;
				}
			}
			if (API.HasException == false) return false;
			switch (API.Exception.GetAPIError())
			{
				case APIErrors.LICENSE_PRODUCT_ACCESS:
					ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
					break;
				case APIErrors.CONSTRAINT_VIOLATION:
					ErrorDialog.Show(GenericError.UpdateConstraint, API.Exception);
					break;
				default:
					ErrorDialog.Show(GenericError.Unknown, API.Exception);
					break;
			}
			return false;
		}

		/// <summary>
		/// Create a new entry for the provided company.
		/// </summary>
		/// <param name="company">The company to update.</param>
		/// <returns>True if successful, otherwise false.</returns>
		bool IManagedSecurityActions.CreateCompany(ref CompanyInfo company) { return CreateCompany(ref company); }

		/// <summary>
		/// Create a new entry for the provided company.
		/// </summary>
		/// <param name="company">The company to update.</param>
		/// <returns>True if successful, otherwise false.</returns>
		protected internal bool CreateCompany(ref CompanyInfo company)
		{
			using (new WaitCursor())
			{
				if (API.CreateCompany(ref company))
				{
					// The instance returned through ref, as filled in by the server, is what gets
					// cached and announced.
					Companies.Add(company);
					RaiseOnCompany(this, new ExecutionEventArgs(company, ExecutionMethod.Created));
					return true;
				}
			}
			if (API.HasException == false) return false;
			switch (API.Exception.GetAPIError())
			{
				case APIErrors.LICENSE_PRODUCT_ACCESS:
					ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
					break;
				case APIErrors.CONSTRAINT_VIOLATION:
					ErrorDialog.Show(GenericError.CreateConstraint, API.Exception);
					break;
				default:
					ErrorDialog.Show(GenericError.Unknown, API.Exception);
					break;
			}
			return false;
		}

		/// <summary>
		/// Create a new entry for the provided company.
		/// </summary>
		/// <param name="company">The company to update.</param>
		/// <param name="workgroup">The workgroup to create with the company.</param>
		/// <returns>True if successful, otherwise false.</returns>
		protected internal bool CreateCompany(ref CompanyInfo company, Workgroup workgroup)
		{
			using (new WaitCursor())
			{
				if (API.CreateCompany(ref company, workgroup))
				{
					Companies.Add(company);
					// Resets users and workgroups as well as policies because creating a company
					// together with a workgroup changes server-side lists that are already cached
					// here. Without the reset, the new default workgroup and any matching users or
					// policies would not show until the next full reload.
					Reset(SecurityType.Policies | SecurityType.Users | SecurityType.Workgroups);	// Force a re-read of workgroups so a new default will show up.
					RaiseOnCompany(this, new ExecutionEventArgs(company, ExecutionMethod.Created));
					return true;
				}
			}
			if (API.HasException == false) return false;
			switch (API.Exception.GetAPIError())
			{
				case APIErrors.LICENSE_PRODUCT_ACCESS:
					ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
					break;
				case APIErrors.CONSTRAINT_VIOLATION:
					ErrorDialog.Show(GenericError.CreateConstraint, API.Exception);
					break;
				default:
					ErrorDialog.Show(GenericError.Unknown, API.Exception);
					break;
			}
			return false;
		}

		/// <summary>
		///     Raised when a company has been added, edited, or deleted.
		/// </summary>
		public event ExecutionEventHandler OnCompany
		{
			// The handler list is created on the first subscription. The same handler can be added
			// twice and is then called twice. A remove drops only one occurrence.
			add { (e_OnCompany ?? (e_OnCompany = new List<ExecutionEventHandler>())).Add(value); }
			remove { e_OnCompany?.Remove(value); }
		}
		/// <summary>
		///     Raise the OnCompany event.
		/// </summary>
		/// <param name="sender">The object raising the event.</param>
		/// <param name="e">Arguments from the event.</param>
		protected internal void RaiseOnCompany(object sender, ExecutionEventArgs e)
		{
			// Handlers run in subscription order on the caller's thread. A null entry is skipped,
			// but an exception from a handler stops the rest.
			e_OnCompany?.ForEach(h => h?.Invoke(sender, e));
		}
		#endregion


		#region Dialogs
		/// <summary>
		///     Show the GDM Security Manager.
		/// </summary>
		/// <param name="owner">The form to which this dialog belongs.</param>
		/// <param name="modeless">Flag to show the dialog modeless (default = false).</param>
		/// <returns>True if OK is selected, False if Cancel.</returns>
		public DialogResult ShowSecurityManager(IWin32Window owner = null, bool modeless = false)
		{
			if (GroupPolicies.DisableServerAdministration || FeatureControl.ServerAdministration == false)
			{
				ErrorDialog.Show(GenericError.FeatureDenied);
				DialogResult = DialogResult.Abort;
				return DialogResult.Abort;
			}
			WaitCursor.Show();
			// Only a modal dialog takes the active form as owner. A modeless window is given no
			// owner, so it does not close or minimise with whichever form happened to be active.
			if (owner == null) owner = (modeless == false) ? Form.ActiveForm : null;
			if (modeless == true)
			{
				// Only one modeless security window is kept open. A second request brings the
				// existing window forward instead of reloading the lists and creating another
				// instance.
				frmSecurity frm = Application.OpenForms.Find<frmSecurity>();
				if (frm == null)
				{
					// All cached lists are cleared first so the lazy getters read fresh data from
					// the server. Clearing after the fetch would discard what was just loaded.
					Reset(SecurityType.Companies | SecurityType.ServerSettings | SecurityType.Workgroups | SecurityType.Users | SecurityType.Policies | SecurityType.Policies);
					// Loads the lists in parallel before the form is built, so the form's getters
					// find them already cached. The call blocks until every list has loaded.
					SuperFetch(SecurityType.Companies | SecurityType.Workgroups | SecurityType.Users | SecurityType.Policies | SecurityType.Policies);
					frm = new frmSecurity(this);
					frm.SetShowOptions(FormShowOption.SizableNonModal);
					frm.Show();
				}
				else frm.Restore(true);
			}
			else
			{
				Reset(SecurityType.Companies | SecurityType.ServerSettings | SecurityType.Workgroups | SecurityType.Users | SecurityType.Policies | SecurityType.Policies);
				SuperFetch(SecurityType.Companies | SecurityType.Workgroups | SecurityType.Users | SecurityType.Policies | SecurityType.Policies);
				DialogResult r;
				using (frmSecurity frm = new frmSecurity(this))
				{
					frm.SetShowOptions(FormShowOption.SizableModal);
					r = frm.ShowDialog(owner);
				}
				// Policy control is synchronised only when the user confirms with OK. A cancelled
				// dialog leaves it as it was.
				if (r == DialogResult.OK) API.SyncPolicyControl();
				// Users are left out of this reset, so the user list loaded for the dialog stays
				// cached afterwards. The other lists are read again on their next access.
				Reset(SecurityType.Companies | SecurityType.ServerSettings | SecurityType.Workgroups | SecurityType.Policies | SecurityType.Policies);
			}
			// Both modeless and modal calls report OK, whatever button closed the modal form. Only
			// the licence or policy check returns Abort.
			return (DialogResult = DialogResult.OK);
		}

		/// <summary>
		/// Asynchronously super-fetch all management lists.
		/// </summary>
		/// <param name="type">The lists to fetch.</param>
		internal void SuperFetch(SecurityType type)
		{
			// The capacity of 10 covers the eight flags checked below.
			List<Task> tasks = new List<Task>(10);
			// Each task only touches a lazy getter, which loads and caches its list on a pool
			// thread. A flag that is not set adds no task, so an empty type returns at once.
			if (type.HasFlag(SecurityType.Companies)) tasks.Add(Task.Run<CompanyInfos>(() => Companies));
			if (type.HasFlag(SecurityType.Workgroups)) tasks.Add(Task.Run<Workgroups>(() => Workgroups));
			if (type.HasFlag(SecurityType.Policies)) tasks.Add(Task.Run<PolicyGroups>(() => PolicyGroups));
			if (type.HasFlag(SecurityType.Users)) tasks.Add(Task.Run<Users>(() => Users));
			if (type.HasFlag(SecurityType.Policies)) tasks.Add(Task.Run<Policies>(() => Policies));
			if (type.HasFlag(SecurityType.ServerSettings)) tasks.Add(Task.Run<ServerSettings>(() => ServerSettings));
			if (type.HasFlag(SecurityType.AuditEvents)) tasks.Add(Task.Run<AuditEvents>(() => AuditEvents));
			if (type.HasFlag(SecurityType.AuditPolicies)) tasks.Add(Task.Run<AuditPolicies>(() => AuditPolicies));
			// If a getter throws, WaitAll still waits for the others and then rethrows the
			// failures wrapped in an AggregateException.
			Task.WaitAll(tasks.ToArray());
		}
		#endregion

		#endregion

		#region Audit Management

		#region Event Management
		/// <summary>
		///     Get the list of all Audit Events available.
		/// </summary>
		/// <returns>The list of all audit events.</returns>
		AuditEvents ISecurityLists.AuditEvents { get { return AuditEvents; } set { AuditEvents = value; } }
		/// <summary>
		///     Get the list of all Audit Events available.
		/// </summary>
		/// <returns>The list of all audit events.</returns>
		public AuditEvents AuditEvents
		{
			get
			{
				if (_AuditEvents != null) return _AuditEvents;
				_AuditEvents = API.GetAllAuditEvents();
				_AuditEvents.Sort();
				return _AuditEvents;
			}
			protected internal set { _AuditEvents = value; }
		}

		#endregion

		#region Policy Management

		/// <summary>
		///     Get the list of all Audit Policies available.
		/// </summary>
		/// <returns>The list of all audit policies.</returns>
		AuditPolicies ISecurityLists.AuditPolicies { get { return AuditPolicies; } set { AuditPolicies = value; } }
		/// <summary>
		///     Get the list of all Audit Policies available.
		/// </summary>
		/// <returns>The list of all audit policies.</returns>
		public AuditPolicies AuditPolicies
		{
			get
			{
				if (_AuditPolicies != null) return _AuditPolicies;
				_AuditPolicies = API.GetAllAuditPolicies();
				_AuditPolicies.Sort();
				return _AuditPolicies;
			}
			protected internal set { _AuditPolicies = value; }
		}

		/// <summary>
		/// Delete the Audit Policies from the system.
		/// </summary>
		/// <param name="ids">The IDs of the Audit Policies to delete.</param>
		/// <returns>True if successful, otherwise false.</returns>
		bool IManagedSecurityActions.DeleteAuditPolicies(IEnumerable<int> ids) { return DeleteAuditPolicies(ids); }

		/// <summary>
		/// Delete the Audit Policies from the system.
		/// </summary>
		/// <param name="ids">The IDs of the Audit Policies to delete.</param>
		/// <returns>True if successful, otherwise false.</returns>
		protected internal bool DeleteAuditPolicies(IEnumerable<int> ids)
		{
			using (new WaitCursor())
			{
				// The ids are materialised once, so the server call and the local cleanup work
				// from the same set.
				int[] arr = ids.AsArray();
				if (API.DeleteAuditPolicies(arr))
				{
					// Ids that are not in the cached list are ignored locally. Each cached policy
					// that is removed raises its own Delete event.
					foreach (AuditPolicy pl in arr.Select(id => AuditPolicies.Find(id)).Where(pl => pl != null))
					{
						AuditPolicies.Remove(pl.Id);
						RaiseOnAuditPolicy(this, new ExecutionEventArgs(pl, ExecutionMethod.Deleted));
					}
					return true;
				}
			}
			if (API.HasException == false) return false;
			switch (API.Exception.GetAPIError())
			{
				// A bulk delete has no licence-specific message. Licence errors fall through to
				// the generic action-failed text.
				case APIErrors.CONSTRAINT_VIOLATION:
					ErrorDialog.Show(GenericError.DeleteConstraint, API.Exception);
					break;
				default:
					ErrorDialog.Show(GenericError.Unknown, API.Exception);
					break;
			}
			return false;
		}

		/// <summary>
		/// Delete the Audit Policy from the system.
		/// </summary>
		/// <param name="policy">The Audit Policy to delete.</param>
		/// <returns>True if successful, otherwise false.</returns>
		bool IManagedSecurityActions.DeleteAuditPolicy(AuditPolicy policy)	{ return DeleteAuditPolicy(policy); }

		/// <summary>
		/// Delete the Audit Policy from the system.
		/// </summary>
		/// <param name="policy">The Audit Policy to delete.</param>
		/// <returns>True if successful, otherwise false.</returns>
		protected internal bool DeleteAuditPolicy(AuditPolicy policy)
		{
			using (new WaitCursor())
			{
				if (API.DeleteAuditPolicy(policy.Id))
				{
					AuditPolicies.Remove(policy.Id);
					RaiseOnAuditPolicy(this, new ExecutionEventArgs(policy, ExecutionMethod.Deleted));
					return true;
				}
			}
			if (API.HasException == false) return false;
			switch (API.Exception.GetAPIError())
			{
				case APIErrors.LICENSE_PRODUCT_ACCESS:
					// The licence message for a single audit policy names it by its Uri.
					ErrorDialog.Show(GenericError.DeleteDenied, policy.Uri, API.Exception);
					break;
				case APIErrors.CONSTRAINT_VIOLATION:
					ErrorDialog.Show(GenericError.DeleteConstraint, API.Exception);
					break;
				default:
					ErrorDialog.Show(GenericError.Unknown, API.Exception);
					break;
			}
			return false;
		}

		/// <summary>
		/// Update the provided Audit Policy with any modified values.
		/// </summary>
		/// <param name="policy">The Audit Policy to update.</param>
		/// <returns>True if successful, otherwise false.</returns>
		bool IManagedSecurityActions.UpdateAuditPolicy(ref AuditPolicy policy)	{ return UpdateAuditPolicy(ref policy); }

		/// <summary>
		/// Update the provided Audit Policy with any modified values.
		/// </summary>
		/// <param name="policy">The Audit Policy to update.</param>
		/// <returns>True if successful, otherwise false.</returns>
		protected internal bool UpdateAuditPolicy(ref AuditPolicy policy)
		{
			using (new WaitCursor())
			{
				if (API.UpdateAuditPolicy(ref policy))
				{
					// As with companies, a policy that is not cached still reports success but
					// raises no Modify event.
					AuditPolicy tu = AuditPolicies.Find(policy.Id);
					if (tu == null) return true;
					tu.CopyFrom(policy);
					RaiseOnAuditPolicy(this, new ExecutionEventArgs(tu, ExecutionMethod.Updated));
					return true;
				}
			}
			if (API.HasException == false) return false;
			switch (API.Exception.GetAPIError())
			{
				case APIErrors.LICENSE_PRODUCT_ACCESS:
					ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
					break;
				case APIErrors.CONSTRAINT_VIOLATION:
					ErrorDialog.Show(GenericError.UpdateConstraint, API.Exception);
					break;
				default:
					ErrorDialog.Show(GenericError.Unknown, API.Exception);
					break;
			}
			return false;
		}

		/// <summary>
		/// Create a new entry for the provided Audit Policy.
		/// </summary>
		/// <param name="policy">The Audit Policy to update.</param>
		/// <returns>True if successful, otherwise false.</returns>
		bool IManagedSecurityActions.CreateAuditPolicy(ref AuditPolicy policy) { return CreateAuditPolicy(ref policy); }

		/// <summary>
		/// Create a new entry for the provided Audit Policy.
		/// </summary>
		/// <param name="policy">The Audit Policy to update.</param>
		/// <returns>True if successful, otherwise false.</returns>
		protected internal bool CreateAuditPolicy(ref AuditPolicy policy)
		{
			using (new WaitCursor())
			{
				if (API.CreateAuditPolicy(ref policy))
				{
					AuditPolicies.Add(policy);
					RaiseOnAuditPolicy(this, new ExecutionEventArgs(policy, ExecutionMethod.Created));
					return true;
				}
			}
			if (API.HasException == false) return false;
			switch (API.Exception.GetAPIError())
			{
				case APIErrors.LICENSE_PRODUCT_ACCESS:
					ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
					break;
				case APIErrors.CONSTRAINT_VIOLATION:
					ErrorDialog.Show(GenericError.CreateConstraint, API.Exception);
					break;
				default:
					ErrorDialog.Show(GenericError.Unknown, API.Exception);
					break;
			}
			return false;
		}

		/// <summary>
		///     Raised when an audit action has taken place.
		/// </summary>
		public event ExecutionEventHandler OnAuditAction
		{
			// The list works like the other event lists: created on the first add, with duplicates
			// allowed.
			add { (e_OnAuditAction ?? (e_OnAuditAction = new List<ExecutionEventHandler>())).Add(value); }
			remove { e_OnAuditAction?.Remove(value); }
		}
		/// <summary>
		///     Raise the OnAuditAction event.
		/// </summary>
		/// <param name="sender">The object raising the event.</param>
		/// <param name="e">Arguments from the event.</param>
		protected internal void RaiseOnAuditAction(object sender, ExecutionEventArgs e)
		{
			e_OnAuditAction?.ForEach(h => h?.Invoke(sender, e));
		}

		/// <summary>
		///     Raised when a Audit Policy has been added, edited, or deleted.
		/// </summary>
		public event ExecutionEventHandler OnAuditPolicy
		{
			add { (e_OnAuditPolicy ?? (e_OnAuditPolicy = new List<ExecutionEventHandler>())).Add(value); }
			remove { e_OnAuditPolicy?.Remove(value); }
		}
		/// <summary>
		///     Raise the OnAuditPolicy event.
		/// </summary>
		/// <param name="sender">The object raising the event.</param>
		/// <param name="e">Arguments from the event.</param>
		protected internal void RaiseOnAuditPolicy(object sender, ExecutionEventArgs e)
		{
			e_OnAuditPolicy?.ForEach(h => h?.Invoke(sender, e));
		}

		#endregion

		#region Audit Manager Dialogs
		/// <summary>
		///     Show the GDM Database Auditor.
		/// </summary>
		/// <param name="owner">The form to which this dialog belongs.</param>
		/// <param name="modeless">Flag to show the dialog modeless (default = false).</param>
		/// <returns>True if OK is selected, False if Cancel.</returns>
		public DialogResult ShowAuditingManager(IWin32Window owner = null, bool modeless = false)
		{
			// Either a group policy that disables the audit manager or a missing Auditing licence
			// blocks the dialog. Both show the same not-licensed error.
			if (GroupPolicies.DisableAuditManager || FeatureControl.Auditing == false)
			{
				ErrorDialog.Show(GenericError.FeatureDenied);
				DialogResult = DialogResult.Abort;
				return DialogResult.Abort;
			}
			WaitCursor.Show();
			if (owner == null) owner = (modeless == false) ? Form.ActiveForm : null;
			if (modeless == true)
			{
				frmAuditing frm = Application.OpenForms.Find<frmAuditing>();
				if (frm == null)
				{
					// Only the audit lists are reset, and nothing is prefetched. They load lazily
					// when the form first reads them.
					Reset(SecurityType.AllAuditing);
					frm = new frmAuditing(this);
					frm.SetShowOptions(FormShowOption.SizableNonModal);
					frm.Show();
				}
				else frm.Restore(true);
			}
			else
			{
				Reset(SecurityType.AllAuditing);
				using (frmAuditing frm = new frmAuditing(this))
				{
					frm.SetShowOptions(FormShowOption.SizableModal);
					// The dialog result is not used. The method returns OK however the form was
					// closed.
					frm.ShowDialog(owner);
				}
			}
			return (DialogResult = DialogResult.OK);
		}


		/// <summary>
		///     Show the Audit Manager Report.
		/// </summary>
		/// <param name="uri">The single URI to report audits.</param>
		/// <param name="owner">The form to which this dialog belongs.</param>
		/// <param name="modeless">Flag to show the dialog modeless (default = false).</param>
		/// <returns>True if OK is selected, False if Cancel.</returns>
		public DialogResult ShowAuditReport(string uri, IWin32Window owner = null, bool modeless = false)
		{
			// A single uri is wrapped in a one-element array and passed to the list overload.
			return ShowAuditReport(new string[] { uri }, owner, modeless);
		}

		/// <summary>
		///     Show the Audit Manager Report.
		/// </summary>
		/// <param name="uri">The single URI to report audits.</param>
		/// <param name="user">Optional user to report on instead of all.</param>
		/// <param name="owner">The form to which this dialog belongs.</param>
		/// <param name="modeless">Flag to show the dialog modeless (default = false).</param>
		/// <returns>True if OK is selected, False if Cancel.</returns>
		public DialogResult ShowAuditReport(string uri, string user, IWin32Window owner = null, bool modeless = false)
		{
			return ShowAuditReport(new string[] { uri }, user, owner, modeless);
		}

		/// <summary>
		///     Show the Audit Manager Report.
		/// </summary>
		/// <param name="uris">The list of URIs to report audits.</param>
		/// <param name="owner">The form to which this dialog belongs.</param>
		/// <param name="modeless">Flag to show the dialog modeless (default = false).</param>
		/// <returns>True if OK is selected, False if Cancel.</returns>
		public DialogResult ShowAuditReport(IEnumerable<string> uris, IWin32Window owner = null, bool modeless = false)
		{
			// A null user reports on all users for the given uris.
			return ShowAuditReport(uris, null, owner, modeless);
		}
		#endregion
		#endregion
	}
}
