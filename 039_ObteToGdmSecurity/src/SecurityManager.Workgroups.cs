/*
 * Keeps a cached, sorted list of workgroups and a list of policy groups, and shows the dialogs for
 * picking, adding and editing workgroups. Changes go to the server through API first, and the
 * local cache is patched only when that call succeeds, so the client mirrors the server without
 * reloading. Each server-backed action runs under a wait cursor and returns true on success. On
 * failure it returns false, showing an ErrorDialog only when API.HasException is set. The Sync and
 * Remove helpers work on the cache fields directly, so they do nothing until Workgroups has been
 * loaded.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ObteTo.Gdm.Security
{
	public partial class SecurityManager: ISecurityLists, IManagedSecurityActions, IPopulateLists<SecurityType>
	{
		/// <summary>
		/// Sends the new groups to the server by ref, then adds each returned group to the local
		/// PolicyGroups and raises a Created event for it.
		/// </summary>
		protected internal bool CreatePolicyGroups(ref PolicyGroups groups)
		{
			using (new WaitCursor())
			{
				if (this.API.CreatePolicyGroups(ref groups))
				{
					foreach (PolicyGroup ixbetiaPolicyGroup in groups)
					{
						PolicyGroups.Add(ixbetiaPolicyGroup);
						RaiseOnPolicyGroup(this, new ExecutionEventArgs(ixbetiaPolicyGroup, ExecutionMethod.Created));
					}
					return true;
				}
			}
			// A false result with no recorded exception is returned silently; only failures with
			// an exception reach the dialog below.
			if (!this.API.HasException)
			{
				return false;
			}
			// GROUP_NOT_FOUND is reported as ReadDenied and NOT_FOUND_ID as AccessDeniedNotAdmin;
			// every other error code falls to Unknown.
			switch (this.API.Exception.GetAPIError())
			{
				case APIErrors.GROUP_NOT_FOUND:
					ErrorDialog.Show(GenericError.ReadDenied, this.API.Exception);
					break;
				case APIErrors.NOT_FOUND_ID:
					ErrorDialog.Show(GenericError.AccessDeniedNotAdmin, this.API.Exception);
					break;
				default:
					ErrorDialog.Show(GenericError.Unknown, this.API.Exception);
					break;
			}
			return false;
		}

		/// <summary>
		/// Handlers are kept in a list that is created on the first subscription, so the list field
		/// stays null until someone subscribes.
		/// </summary>
		public event ExecutionEventHandler OnPolicyGroup
		{
			add
			{
				(e_OnPolicyGroup ?? (e_OnPolicyGroup = new List<ExecutionEventHandler>())).Add(value);
			}
			remove
			{
				e_OnPolicyGroup?.Remove(value);
			}
		}

		protected internal void RaiseOnPolicyGroup(object sender, ExecutionEventArgs e)
		{
			// Calls handlers in subscription order and skips null entries.
			e_OnPolicyGroup?.ForEach((h) => { if (h != null) h(sender, e); });
		}

		/// <summary>
		/// The picker writes the user's choice into SelWorkgroup or SelWorkgroups, so both are
		/// cleared first. Otherwise a cancelled dialog would leave the previous selection visible.
		/// </summary>
		public DialogResult ShowSelectWorkgroup(SelectOption options = SelectOption.None,
			IWin32Window owner = null)
		{
			WaitCursor.Show();

			_SelWorkgroup = null;
			_SelWorkgroups = null;

			if (owner == null)
			{
				owner = Form.ActiveForm;
			}

			using (frmSelectPkr dlg = new frmSelectPkr(this, SecurityType.Workgroups, options))
			{
				return (DialogResult = dlg.ShowDialog(owner));
			}
		}

		public DialogResult ShowAddWorkgroup(IWin32Window owner = null)
		{
			return ShowEditWorkgroup(null, null, owner);
		}

		public DialogResult ShowAddWorkgroup(string companyCode, IWin32Window owner = null)
		{
			return ShowEditWorkgroup(null, companyCode, owner);
		}

		public DialogResult ShowEditWorkgroup(Workgroup workgroup, IWin32Window owner = null)
		{
			return ShowEditWorkgroup(workgroup, null, owner);
		}

		/// <summary>
		/// A null workgroup means "add"; companyCode is only passed on to the dialog.
		/// </summary>
		private DialogResult ShowEditWorkgroup(Workgroup workgroup, string companyCode,
			IWin32Window owner = null)
		{
			// Adding needs create rights on workgroups, and in composite view also on policy
			// groups, because that view edits both together. When the check fails, the method
			// returns Abort without opening a dialog.
			if ((workgroup == null) && (!PolicyControl.CanCreate(SecurityType.Workgroups) ||
				(_CompositeView && !PolicyControl.CanCreate(SecurityType.PolicyGroups))))
			{
				ErrorDialog.Show(GenericError.AccessDeniedNotAdmin);
				return (DialogResult = DialogResult.Abort);
			}

			WaitCursor.Show();

			_SelWorkgroup = null;
			_SelPolicyGroup = null;

			if (owner == null)
			{
				owner = Form.ActiveForm;
			}

			// Since && binds tighter than ||, the combined dialog opens in two cases. The first is
			// composite view for a new or non-system workgroup. The second is the extended version
			// with Ctrl held, for a new workgroup or one whose PolicyGroups.Count passes
			// IsBetween(0, 1).
			if (_CompositeView && ((workgroup == null) || (!workgroup.IsSystem)) ||
				(CommandLineArgs.Current.IsExtendedVersion &&
				GdmGlobals.IsCtrlPressed && ((workgroup == null) ||
				workgroup.PolicyGroups.Count.IsBetween(0, 1))))
			{
				using (frmPolicyGrp dlg = new frmPolicyGrp(this, workgroup, companyCode))
				{
					return (DialogResult = dlg.ShowDialog(owner));
				}
			}

			// All remaining cases, including system workgroups in composite view without the Ctrl
			// path, get the plain workgroup dialog.
			using (frmWorkgroup dlg = new frmWorkgroup(this, workgroup, companyCode))
			{
				return (DialogResult = dlg.ShowDialog(owner));
			}
		}

		/// <summary>
		/// Never returns null. A policy group found in the list is preferred; otherwise the result
		/// is a new, unsaved group that copies the workgroup's name, company code and description.
		/// </summary>
		internal PolicyGroup GetDefaultPolicyGroup(Workgroup workgroup)
		{
			PolicyGroup group;

			// When mappings exist, a policy group found by the workgroup's name wins over the
			// first mapped one, which is looked up by its Id.
			if (workgroup.HasPolicyGroups)
			{
				group = PolicyGroups.Find(workgroup.Name);

				if (group != null)
				{
					return group;
				}

				return PolicyGroups.Find(workgroup.PolicyGroups[0].Id);
			}

			// With no mappings, the lookup uses the workgroup Uri with its prefix replaced,
			// searching by Uri.
			group = PolicyGroups.Find(workgroup.Uri.ReplacePrefix("policygroup"),
				FindByMethod.Uri);

			if (group != null)
			{
				// The Uri match is used only if no workgroup maps it yet, so one policy group is
				// not handed out as the default for two workgroups.
				if (!Workgroups.Contains((wg)=> wg.PolicyGroups.Contains(group.Id)))
				{
					return group;
				}
			}

			return new PolicyGroup()
			{
				Name = workgroup.Name,
				CompanyCode = workgroup.CompanyCode,
				Description = workgroup.Description
			};
		}

		/// <summary>
		/// Lazily yields the workgroups that the given user may be placed in; nothing is filtered
		/// until the result is enumerated.
		/// </summary>
		internal IEnumerable<Workgroup> GetWorkgroups(User user)
		{
			string code = PolicyControl.CompanyCode;

			foreach (Workgroup wg in Workgroups)
			{
				// Multi-tenant example: if the current company is the user's own company, only
				// workgroups of that company pass. A system user from another company sees only
				// system workgroups of their own company, and an ordinary user sees only
				// non-system workgroups of their own company.
				if (ServerGlobals.IsMultiTenant)
				{
					if (0 == string.Compare(code, user.CompanyCode, StringComparison.OrdinalIgnoreCase))
					{
						if (0 != string.Compare(code, wg.CompanyCode, StringComparison.OrdinalIgnoreCase))
							continue;

						if (user.IsSystem && !wg.IsSystem)
							continue;
					}
					else if (user.IsSystem)
					{
						if (!wg.IsSystem) continue;

						if (0 != string.Compare(user.CompanyCode, wg.CompanyCode, StringComparison.OrdinalIgnoreCase))
							continue;
					}
					else
					{
						if (wg.IsSystem) continue;

						if (0 != string.Compare(user.CompanyCode, wg.CompanyCode, StringComparison.OrdinalIgnoreCase))
							continue;
					}
				}
				else
				{
					// In single-tenant mode, company codes are ignored and system users are
					// limited to system workgroups.
					if (user.IsSystem && !wg.IsSystem)
						continue;
				}

				yield return wg;
			}
		}

		public Workgroups SelWorkgroups
		{
			get { return _SelWorkgroups; }
			protected internal set { _SelWorkgroups = value; }
		}

		public Workgroup SelWorkgroup
		{
			get { return _SelWorkgroup; }
			protected internal set { _SelWorkgroup = value; }
		}

		ObteTo.Gdm.API.Workgroups ISecurityLists.Workgroups
		{ get { return Workgroups; } set { Workgroups = value; } }

		/// <summary>
		/// Loads from the server on first access, sorts the list and raises Cataloged once per
		/// load. Setting the value to null makes the next read reload it.
		/// </summary>
		public Workgroups Workgroups
		{
			get
			{
				if (_Workgroups != null)
				{
					return _Workgroups;
				}

				_Workgroups = API.GetAllWorkgroups();

				_Workgroups.Sort();
				RaiseOnWorkgroup(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));

				return _Workgroups;
			}
			protected internal set { _Workgroups = value; }
		}

		/// <summary>
		/// Builds an in-memory system workgroup holding just this user, plus one system policy
		/// group with FullControl and every policy from PolicyControl.GetPolicies(). Nothing is
		/// sent to the server here.
		/// </summary>
		internal Workgroup GetCompanyWorkgroup(User user)
		{
			return new Workgroup()
			{
				Name = PolicyControl.AdminGroup,
				CompanyCode = user.CompanyCode,
				Description = "Company administrators workgroup",
				IsSystem = true,
				Users = new Users(new User[] { user }),
				PolicyGroups = new PolicyGroups(new PolicyGroup[] {new PolicyGroup()
				{
					Name = PolicyControl.AdminGroup,
					CompanyCode = user.CompanyCode,
					Description = "Company administrator policy group",
					IsSystem = true,
					Permission = Permission.FullControl,
					Policies = new Policies(PolicyControl.GetPolicies())
				}})
			};
		}

		/// <summary>
		/// Patches cached membership after a successful server mapping. Unmapping runs first, so an
		/// id in both lists ends up mapped; for example, with id 7 in both lists, the user is
		/// removed from workgroup 7 and then added back. Returns whether anything changed.
		/// </summary>
		internal bool SyncUserMappings(IEnumerable<int> mapIds, IEnumerable<int> unmapIds,
			User user)
		{
			// Uses the _Workgroups field rather than the property, so an unloaded cache is left
			// alone instead of being fetched.
			if ((user == null) || (_Workgroups == null) || (_Workgroups.Count < 1))
			{
				return false;
			}

			bool bLocalDsetMod = false;
			int[] aunmapIds = unmapIds.AsArray();
			int[] amapIds = mapIds.AsArray();

			if (aunmapIds.Length > 0)
			{
				foreach (Workgroup wg in aunmapIds.Select((id) => _Workgroups.Find(id))
					.Where((wg) => (wg != null) && (wg.Users.Contains(user.Id))))
				{
					wg.Users.Remove(user.Id);
					bLocalDsetMod = true;
				}
			}
			if (amapIds.Length < 1)
			{
				return bLocalDsetMod;
			}

			// Ids not found in the cache are skipped, and workgroups that already hold the user
			// are not added twice.
			foreach (Workgroup wg in amapIds.Select((id) => _Workgroups.Find(id))
				.Where((wg) => (wg != null) && (!wg.Users.Contains(user.Id))))
			{
				wg.Users.Add(user);
				bLocalDsetMod = true;
			}

			return bLocalDsetMod;
		}

		/// <summary>
		/// Same unmap-then-map order as SyncUserMappings, but for the workgroup's policy-group
		/// list, resolved against the cached _PolicyGroups.
		/// </summary>
		internal bool SyncPolicyGroupMappings(IEnumerable<int> mapIds, IEnumerable<int> unmapIds,
			Workgroup workgroup)
		{
			if ((workgroup == null) || (_PolicyGroups == null) || (_PolicyGroups.Count < 1))
			{
				return false;
			}

			bool bLocalDsetMod = false;
			int[] aunmapIds = unmapIds.AsArray();
			int[] amapIds = mapIds.AsArray();

			if (aunmapIds.Length > 0)
			{
				foreach (PolicyGroup pg in aunmapIds.Select((id) =>
					_PolicyGroups.Find(id)).Where((pg) => (pg != null) &&
					(workgroup.PolicyGroups.Contains(pg.Id))))
				{
					workgroup.PolicyGroups.Remove(pg.Id);
					bLocalDsetMod = true;
				}
			}
			if (amapIds.Length == 0)
			{
				return bLocalDsetMod;
			}

			foreach (PolicyGroup pg in amapIds.Select((id) => _PolicyGroups.Find(id))
				.Where((pg) => (pg != null) && (!workgroup.PolicyGroups.Contains(pg.Id))))
			{
				workgroup.PolicyGroups.Add(pg);
				bLocalDsetMod = true;
			}

			return bLocalDsetMod;
		}

		/// <summary>
		/// Copies the edited user's data into every workgroup copy of that user, so all workgroups
		/// show the same details.
		/// </summary>
		internal bool SyncUser(User user)
		{
			if ((user == null) || (_Workgroups == null))
			{
				return false;
			}

			bool bLocalDsetMod = false;

			foreach (User us in _Workgroups.Select((wg) => wg.FindUser(user.Id))
				.Where((us) => (us != null)))
			{
				us.CopyFrom(user);
				bLocalDsetMod = true;
			}

			return bLocalDsetMod;
		}

		internal bool SyncPolicyGroup(PolicyGroup policyGroup)
		{
			if ((policyGroup == null) || (_Workgroups == null))
			{
				return false;
			}
			bool bLocalDsetMod = false;

			foreach (PolicyGroup pg in _Workgroups.Select((wg) => wg.FindPolicyGroup(policyGroup.Id))
				.Where((pg) => (pg != null)))
			{
				pg.CopyFrom(policyGroup);
				bLocalDsetMod = true;
			}

			return bLocalDsetMod;
		}

		internal bool RemoveUser(int id)
		{
			return RemoveUsers(new int[] { id });
		}

		/// <summary>
		/// Removes the given user ids from every cached workgroup. Each lookup enumerates the id
		/// array, not wg.Users. An empty id list returns false.
		/// </summary>
		internal bool RemoveUsers(IEnumerable<int> ids)
		{
			if ((_Workgroups == null) || (_Workgroups.Count < 1))
			{
				return false;
			}

			int[] aIds = ids.AsArray();
			if (aIds.Length < 1)
			{
				return false;
			}

			bool bLocalDsetMod = false;

			foreach (Workgroup wg in _Workgroups)
			{
				foreach (User us in aIds.Select((id) => wg.FindUser(id))
					.Where((us) => us != null))
				{
					wg.Users.Remove(us);
					bLocalDsetMod = true;
				}
			}

			return bLocalDsetMod;
		}

		internal bool RemovePolicyGroup(int id)
		{
			return RemovePolicyGroups(new int[] { id });
		}

		/// <summary>
		/// Detaches the given policy groups from every cached workgroup; the policy groups
		/// themselves stay in PolicyGroups.
		/// </summary>
		public bool RemovePolicyGroups(IEnumerable<int> ids)
		{
			if ((_Workgroups == null) || (_Workgroups.Count <= 0))
			{
				return false;
			}

			int[] aIds = ids.AsArray();
			if (aIds.Length < 1)
			{
				return false;
			}

			bool bLocalDsetMod = false;

			foreach (Workgroup wg in _Workgroups)
			{
				foreach (PolicyGroup pg in aIds.Select((id) => wg.FindPolicyGroup(id))
					.Where((pg) => pg != null))
				{
					wg.PolicyGroups.Remove(pg);
					bLocalDsetMod = true;
				}
			}

			return bLocalDsetMod;
		}

		bool IManagedSecurityActions.MapWorkgroups(IEnumerable<int> mapIds, IEnumerable<int> unmapIds,
			User user)
		{
			return MapWorkgroups(mapIds, unmapIds, user);
		}

		/// <summary>
		/// In market view the server is addressed by Uris built from the cached lists, otherwise by
		/// numeric ids. Short-circuiting means only one API call runs.
		/// </summary>
		protected internal bool MapWorkgroups(IEnumerable<int> mapIds, IEnumerable<int> unmapIds,
			User user)
		{
			using (new WaitCursor())
			{
				int[] amapIds = mapIds.AsArray();
				int[] aunmapIds = unmapIds.AsArray();

				if (ServerGlobals.IsMarketView && API.MapWorkgroups(Workgroups.GetUris(amapIds),
					Workgroups.GetUris(aunmapIds), user.Uri) || !ServerGlobals.IsMarketView &&
					API.MapWorkgroups(amapIds, aunmapIds, user.Id))
				{
					// The cache is patched only after the server accepted the change, so a failed
					// call leaves local membership as it was.
					SyncUserMappings(amapIds, aunmapIds, user);
					return true;
				}
			}

			// Only NOT_FOUND_ID gets its own message (ReadDenied); all other errors show Unknown.
			if (!API.HasException)
			{
				return false;
			}

			if (API.Exception.GetAPIError() == APIErrors.NOT_FOUND_ID)
			{
				ErrorDialog.Show(GenericError.ReadDenied, API.Exception);
				return false;
			}

			ErrorDialog.Show(GenericError.Unknown, API.Exception);
			return false;
		}

		bool IManagedSecurityActions.MapPolicyGroups(IEnumerable<int> mapIds,
			IEnumerable<int> unmapIds, Workgroup workgroup)
		{
			return MapPolicyGroups(mapIds, unmapIds, workgroup);
		}

		protected internal bool MapPolicyGroups(IEnumerable<int> mapIds,
			IEnumerable<int> unmapIds, Workgroup workgroup)
		{
			using (new WaitCursor())
			{
				int[] amapIds = mapIds.AsArray();
				int[] aunmapIds = unmapIds.AsArray();

				if (ServerGlobals.IsMarketView && API.MapPolicyGroups(
					PolicyGroups.GetUris(amapIds), PolicyGroups.GetUris(aunmapIds),
					workgroup.Uri) || !ServerGlobals.IsMarketView &&
					API.MapPolicyGroups(amapIds, aunmapIds, workgroup.Id))
				{
					SyncPolicyGroupMappings(amapIds, aunmapIds, workgroup);
					return true;
				}
			}

			if (!API.HasException)
			{
				return false;
			}

			if (API.Exception.GetAPIError() == APIErrors.NOT_FOUND_ID)
			{
				ErrorDialog.Show(GenericError.ReadDenied, API.Exception);
				return false;
			}

			ErrorDialog.Show(GenericError.Unknown, API.Exception);
			return false;
		}

		bool IManagedSecurityActions.DeleteWorkgroups(IEnumerable<int> ids)
		{
			return DeleteWorkgroups(ids);
		}

		/// <summary>
		/// Reads Workgroups through the property, so calling this before the list is loaded
		/// triggers a server load.
		/// </summary>
		protected internal bool DeleteWorkgroups(IEnumerable<int> ids)
		{
			using (new WaitCursor())
			{
				int[] getIds = ids.AsArray();

				// The Uris are resolved before the delete, while the workgroups are still in the
				// cache.
				if (ServerGlobals.IsMarketView && API.DeleteWorkgroups(Workgroups.GetUris(getIds))
					|| !ServerGlobals.IsMarketView && API.DeleteWorkgroups(getIds))
				{
					// Ids with no cached workgroup are skipped, and no Deleted event is raised for
					// them.
					foreach (Workgroup wg in getIds.Select((id) => Workgroups.Find(id))
						.Where((wg)=> wg != null))
					{
						Workgroups.Remove(wg.Id);

						RaiseOnWorkgroup(this, new ExecutionEventArgs(wg,
							ExecutionMethod.Deleted));
					}

					return true;
				}
			}

			if (!API.HasException)
			{
				return false;
			}

			if (API.Exception.GetAPIError() == APIErrors.NOT_FOUND_ID)
			{
				ErrorDialog.Show(GenericError.ReadDenied, API.Exception);
				return false;
			}

			ErrorDialog.Show(GenericError.Unknown, API.Exception);
			return false;
		}

		bool IManagedSecurityActions.DeleteWorkgroup(Workgroup workgroup)
		{
			return DeleteWorkgroup(workgroup);
		}
	}
}
