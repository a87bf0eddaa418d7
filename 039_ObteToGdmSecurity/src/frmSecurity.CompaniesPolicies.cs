/*
 * Handles company and policy commands for the security form, working on the shared _MngRef store,
 * the selection fields (_SelCompany, _SelUser, _SelWorkgroup, _SelPolicyGroup) and the tree and
 * report controls. Company edits and deletes go through _MngRef first; only when that succeeds are
 * the matching list row and tree nodes changed, and _Changed is set. Policy-group edits check the
 * general PolicyGroups right before the right for the group's own Uri. New policies are added to
 * rptItems only and set MenuCmdFlag.EditSave so a later save can store them. Effective policies
 * are computed from the checked rows of rptItems and shown in rptPolicies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using XtremeCommandBars;
using XtremeReportControl;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Dialogs;

using Ixbetia.WinACL;


namespace ObteTo.Gdm.Security
{
#pragma warning disable IDE1006, IDE1006B //naming style

	internal partial class frmSecurity : Form, IListNavigator<ServerSetting>
	{

		// Columns of the company list, in the order the rows are filled (AddCompany, the access-control list).
		private const int ColIndCompanyCode = 3, ColIndCompanyName = 4, ColIndCompanyAddress = 5, ColIndCompanyCity = 6, ColIndCompanyCounty = 7, ColIndCompanyCountry = 8;

		#region Events

		/// <summary>
		/// After the dialog returns OK, the same company is refreshed in the tree and in the
		/// selected row of rptClient. A row must be selected, because SelectedRows[0] is read
		/// without a check.
		/// </summary>
		private void EditCompany()
		{
			if (_MngRef.ShowEditCompany(_SelCompany, null) !=  DialogResult.OK)
				return;

			UpdateCompanyNode(null, _SelCompany);

			var trRec = rptClient.SelectedRows[0].Record;
			trRec[ColIndCompanyCode].Value = Strings.Trim(_SelCompany.Code);
			trRec[ColIndCompanyName].Value = Strings.Trim(_SelCompany.Name);
			trRec[ColIndCompanyAddress].Value = Strings.Trim(_SelCompany.FullAddress);
			trRec[ColIndCompanyCity].Value = Strings.Trim(_SelCompany.City);
			trRec[ColIndCompanyCounty].Value = Strings.Trim(_SelCompany.County);
			trRec[ColIndCompanyCountry].Value = Strings.Trim(_SelCompany.Country);
			// Populate redraws the row so the new cell values are shown.
			rptClient.Populate();

			rptClient.Select();
			// The selection handler is called directly so the panes that depend on the selection
			// reload with the edited company.
			rptClient_SelectionChanged(this, EventArgs.Empty);

			_Changed = true;
		}

		/// <summary>
		/// Each check runs before any change: the general delete right, the user's confirmation,
		/// any records still linked to the company, and then the company's own status and Uri
		/// right.
		/// </summary>
		private void DeleteCompany()
		{
			if (!_MngRef.PolicyControl.CanDelete(SecurityType.Companies))
			{
				ErrorDialog.Show(GenericError.DeleteDenied, TaskDialogIcon.None, TaskDialogButton.OK, null, null);
				return;
			}

			string m = ResModule.LoadResString(126, _SelCompany.Name);
			if (TaskDialog.Show(m, TaskDialogIcon.Question) == TaskDialogButton.Cancel)
				return;

			// Codes are compared without regard to case. Deletion is blocked when more than one
			// user, any policy group, or more than one workgroup has this company's code.
			if (_MngRef.Users.Count(p => String.Compare(p.CompanyCode, _SelCompany.Code, StringComparison.OrdinalIgnoreCase) == 0) > 1
				|| _MngRef.PolicyGroups.Count(p => String.Compare(p.CompanyCode, _SelCompany.Code, StringComparison.OrdinalIgnoreCase) == 0) > 0
				|| _MngRef.Workgroups.Count(p => String.Compare(p.CompanyCode, _SelCompany.Code, StringComparison.OrdinalIgnoreCase) == 0) > 1)
			{
				TaskDialog.Show(ResModule.LoadResString(218, _SelCompany.Name), TaskDialogIcon.Warning, TaskDialogButton.OK, null, null);
				return;
			}

			// The system company, the admin company (_AdminCompany) and a company whose Uri may
			// not be deleted are refused.
			if (_SelCompany.IsSystem || String.Compare(_SelCompany.Code, _AdminCompany, StringComparison.OrdinalIgnoreCase) == 0
				|| !_MngRef.PolicyControl.CanDelete(_SelCompany.Uri))
			{
				ErrorDialog.Show(GenericError.DeleteDenied, _SelCompany.Uri, TaskDialogIcon.None, TaskDialogButton.OK, null, null);
				return;
			}

			// When the store delete fails, RefreshAll reloads the whole view so the form does not
			// show stale data.
			if (_MngRef.DeleteCompany(_SelCompany))
			{
				string key = KeyInfo.GetKey(KeyRefType.Company, _SelCompany.Code);
				rptClient.ExecSelCmd(ListSelectMethod.Invert);
				rptClient.ToggleColumn(1);
				// The key is built from the company code with KeyInfo.GetKey, the same way the
				// tree node names are built.
				tvSecurity.RemoveNode(key, true);
				rptClient_SelectionChanged(this, EventArgs.Empty);

				_Changed = true;
			}
			else
				RefreshAll();
		}

		/// <summary>
		/// Returns at once when the admin company's Companies node is missing. Existing company
		/// nodes are updated, but a company without a node is not added here.
		/// </summary>
		private void SyncCompanies()
		{
			TreeNode parentN = tvSecurity.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.Companies, _AdminCompany), true);
			if (parentN == null)
				return;

			tvSecurity.BeginUpdate();

			// The company of the current PolicyControl is left out of the update.
			var rng = _MngRef.Companies.Where(info => String.Compare(info.Code, _MngRef.PolicyControl.CompanyCode, StringComparison.OrdinalIgnoreCase) != 0);

			foreach (var comp in rng)
				UpdateCompanyNode(parentN.FindNode(KeyInfo.GetKey(KeyRefType.Company, comp.Code), true), comp);

			// Removing a node shifts later nodes down, so i steps back. For example, removing
			// index 2 of 5 moves the old index 3 to index 2, and that node is checked next.
			for (int i = 0; i < parentN.Nodes.Count; i++)
			{
				var info = new KeyInfo(parentN.Nodes[i].Name);
				if (!_MngRef.Companies.Contains(info.Code))
				{
					parentN.Nodes[i].Remove();
					--i;
				}
			}

			tvSecurity.EndUpdate();
		}

		/// <summary>
		/// Adds the Workgroups and Users child nodes, plus Policy Groups when the view is not
		/// composite. Keys combine the node type with the company code, which UpdateCompanyNode
		/// relies on to find them.
		/// </summary>
		private void AddCompanyNode(TreeNode parent, CompanyInfo info)
		{
			TreeNode cn;
			string s = " for " + info.Name;

			if (!_CompositeView)
			{
				cn = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.PolicyGroups, info.Code), "Policy Groups", "1606", "1606");
				cn.ToolTipText = ResModule.LoadResString(213) + s;
			}

			cn = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.Workgroups, info.Code), "Workgroups", "1608", "1608");
			cn.ToolTipText = ResModule.LoadResString(214) + s;

			cn = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.Users, info.Code), "Users", "1602", "1602");
			cn.ToolTipText = ResModule.LoadResString(215) + s;
		}

		/// <summary>
		/// With a null node the whole tree is searched by key. Child nodes that are missing are
		/// skipped without error, so this also works in composite view, where there is no Policy
		/// Groups node.
		/// </summary>
		private void UpdateCompanyNode(TreeNode node, CompanyInfo info)
		{
			if (node == null)
				node = tvSecurity.FindNode(KeyInfo.GetKey(KeyRefType.Company, info.Code), true);

			if (node == null) return;

			string s = " for " + info.Name;

			node.Text = info.Name;
			var cn = node.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.PolicyGroups, info.Code), false);
			if (cn != null)
				cn.ToolTipText = ResModule.LoadResString(213) + s;

			cn = node.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.Workgroups, info.Code), false);
			if (cn != null)
				cn.ToolTipText = ResModule.LoadResString(214) + s;

			cn = node.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.Users, info.Code), false);
			if (cn != null)
				cn.ToolTipText = ResModule.LoadResString(215) + s;
		}

		/// <summary>
		/// The list is cleared first, so every early return leaves it empty. The selection is
		/// checked in order: workgroup, then user, then company.
		/// </summary>
		private void ShowEffectivePolicies()
		{
			rptPolicies.Records.DeleteAll();
			ShowPolicyColumns();
			using (new WaitCursor())
			{
				Policies policies;
				if (_SelWorkgroup != null)
				{
					// Only rows whose second cell shows icon 1702 or 1704 count. Their
					// policy-group ids select which groups are passed to GetEffectivePolicies.
					var ids = new HashSet<int>(rptItems.Records.Cast<ReportRecord>()
						.Where(rc => rc.Tag is PolicyGroup && rc[1].Icon.EqualsAny(1702, 1704))
						.Select(rc => ((PolicyGroup)rc.Tag).Id));

					if (ids.Count == 0)
						return;

					policies = _MngRef.GetEffectivePolicies(_SelWorkgroup, new PolicyGroups(_MngRef.PolicyGroups.Where(pg => ids.Contains(pg.Id))));
				}
				else if (_SelUser != null)
				{
					var ids = new HashSet<int>(rptItems.Records.Cast<ReportRecord>()
							.Where(rc => rc.Tag is Workgroup && rc[1].Icon.EqualsAny(1702, 1704))
							.SelectMany(rc => ((Workgroup)rc.Tag).PolicyGroups)
							.Select(pg => pg.Id));

					// A system user goes on even with no ids, so an empty PolicyGroups set is
					// passed.
					if (ids.Count == 0 && !_SelUser.IsSystem)
						return;

					policies = _MngRef.GetEffectivePolicies(_SelUser, new PolicyGroups(_MngRef.PolicyGroups.Where(pg => ids.Contains(pg.Id))));
				}
				else if (_SelCompany != null)
				{
					// For a company, the result is the effective policies of that company's system
					// user. Nothing is shown if the company has no system user.
					User user = _MngRef.Users.FirstOrDefault(p => p.IsSystem && String.Compare(_SelCompany.Code, p.CompanyCode, StringComparison.OrdinalIgnoreCase) == 0);
					if (user == null) return;
					policies = _MngRef.GetEffectivePolicies(user);
				}
				else
					return;

				foreach (var pol in policies)
				{
					ReportRecord rc = rptPolicies.Records.Add();
					rc.AddItem(String.Empty).Icon = 1605;
					rc.AddItem(Strings.Trim(pol.Uri));
					rc.AddItem(pol.Category.ToString());
					rc.AddItem(Strings.Trim(pol.PermissionText));
					rc.Tag = pol;
				}
				rptPolicies.Populate();
			}
		}

		/// <summary>
		/// The table must have Uri and Category columns, which are read by name, and every column
		/// from index 2 on becomes one compared column. Report column i+1 holds table column i
		/// because column 0 is the icon. For example, a table with Uri, Category, A, B gives report
		/// columns Icon, Uri, Category, A, B.
		/// </summary>
		private void CompareEffectivePolicies(DataTable table)
		{
			try
			{
				rptPolicies.Tag = SecurityType.None;
				rptPolicies.Records.DeleteAll();
				rptPolicies.Columns.DeleteAll();

				rptPolicies.Columns.Add(0, "Icon", 1700, String.Empty, ReportColumnOption.None);
				rptPolicies.Columns.Add(1, "Uri", 100, ReportColumnOption.Default);
				rptPolicies.Columns.Add(2, "Category", 100, ReportColumnOption.None);
				// The loop starts at 2, skipping the Uri and Category columns, which were added as
				// report columns 1 and 2.
				for (int i = 2; i < table.Columns.Count; i++)
					rptPolicies.Columns.Add(i + 1, table.Columns[i].ColumnName, 100, ReportColumnOption.None);

				foreach (DataRow trow in table.Rows)
				{
					ReportRecord rc = rptPolicies.Records.Add();
					rc.AddItem(String.Empty).Icon = 1605;
					rc.AddItem(trow["Uri"].ToString());
					rc.AddItem(trow["Category"].ToString());

					for (int i = 2; i < table.Columns.Count; i++)
					{
						// A cell that is not a Permission, such as DBNull, still adds an empty
						// item so the later cells stay under their own columns.
						var p = trow[i];
						if (p is Permission pp)
						{
							ReportRecordItem ri = rc.AddItem(pp.GetPermissionText());
							// Each named permission gets its own background colour. Any other
							// value of 63 or more is shown in green, and the rest keep the default
							// background.
							// The UserDenied, GroupDenied, UserReadDeny, SelfModified and SelfRestricted
							// colours are left out: 013's Permission has no such values (the base
							// refused them).
							if (pp == Permission.Read)
								ri.SetBackColor(ColorTranslator.FromHtml("#FFB74D"));

							else if ((int)pp >= 63)
								ri.SetBackColor(ColorTranslator.FromHtml("#00E676"));
						}
						else
							rc.AddItem(String.Empty);
					}
					// The tag Policy carries only the Uri, not the permissions.
					rc.Tag = new Policy(trow["Uri"].ToString());
				}
				rptPolicies.Populate();
			}
			catch (Exception exc)
			{
				// On any failure the error is logged and the normal policy columns are restored,
				// in place of a half-built comparison grid.
				Logger.Add(exc, nameof(CompareEffectivePolicies));
				ShowPolicyColumns();
			}
		}

		private void ShowPolicies()
		{
			ToggleClientView(false, false);
			ShowMainColumns(SecurityType.Policies);
			// DoEvents lets the view switch and the new columns repaint before the list is loaded
			// under the wait cursor.
			Application.DoEvents();

			using (new WaitCursor())
			{
				// Only policies whose category falls within PolicyCategory.All are listed.
				var rng = _MngRef.PolicyControl.GetPolicies().Where(policy => PolicyCategory.All.HasFlag(policy.Category));

				foreach (var pl in rng)
				{
					ReportRecord rc = rptClient.Records.Add();
					rc.AddItem(String.Empty).Icon = 1605;
					rc.AddItem(Strings.Trim(pl.Uri));
					rc.AddItem(pl.Category.ToString());
					rc.AddItem(Strings.Trim(pl.PermissionText));
					rc.Tag = pl;
				}

				rptClient.Populate();
				// The selection handler is called so the panes that follow the selection match the
				// reloaded list.
				rptClient_SelectionChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Only policies whose Uri is not yet in _MngRef.Policies are added. Their Uris are also
		/// added to the txtPolicy autocomplete, and the collection is sorted only when something
		/// was added.
		/// </summary>
		private void SyncPolicies(Policies policies)
		{
			Policies coll = _MngRef.Policies;
			bool added = false;
			var uris = new List<string>(policies.Count);

			foreach (Policy p in policies.Where(pl => !coll.Contains(pl.Uri)))
			{
				coll.Add(p);
				uris.Add(p.Uri);
				added = true;
			}

			if (!added) return;

			txtPolicy.AutoCompleteCustomSource.AddRange(uris.ToArray());
			coll.Sort();
		}

		private void DeletePolicies()
		{
			if (!_MngRef.PolicyControl.CanUpdate(SecurityType.PolicyGroups))
			{
				ErrorDialog.Show(GenericError.UpdateDenied, TaskDialogIcon.None, TaskDialogButton.OK, null, null);
				return;
			}

			if (!_MngRef.PolicyControl.CanUpdate(_SelPolicyGroup.Uri))
			{
				ErrorDialog.Show(GenericError.UpdateDenied, _SelPolicyGroup.Uri, TaskDialogIcon.None, TaskDialogButton.OK, null, null);
				return;
			}

			// Null tags are dropped, so selected rows that are not policies are ignored.
			Policy[] pls = rptItems.GetSelItems<Policy>().Where(p => p != null).ToArray();

			if (pls.Length > 0)
			{
				string m;
				if (pls.Length == 1)
				{
					if (TaskDialog.Show(ResModule.LoadResString(134), TaskDialogIcon.Question) == TaskDialogButton.Cancel)
						return;
				}
				else
				{
					m = ResModule.LoadResString(135, pls.Length);
					if (TaskDialog.Show(m, TaskDialogIcon.Question) == TaskDialogButton.Cancel)
						return;
				}

				// The removal is made on a clone passed by ref, and the rows change only when
				// UpdatePolicyGroup succeeds.
				PolicyGroup pg = _SelPolicyGroup.Clone();
				pg.Policies.Remove(pls.GetIds());

				if (_MngRef.UpdatePolicyGroup(ref pg))
				{
					rptItems.ExecSelCmd(ListSelectMethod.Invert);
					rptItems.Select();
					_Changed = true;
				}
			}
			else
				rptItems.ExecSelCmd(ListSelectMethod.Invert);

			// EditSave is cleared only when every remaining row's second cell shows the
			// saved-policy icon CmdIds.Policy. Any other row keeps saving enabled.
			if (rptItems.Records.Cast<ReportRecord>().Any(rec => !(rec[1].Icon == CmdIds.Policy)))
				return;

			_CmdFlags &= ~MenuCmdFlag.EditSave;
		}

		private void AddPolicy()
		{
			if (!_MngRef.PolicyControl.CanUpdate(SecurityType.PolicyGroups))
			{
				ErrorDialog.Show(GenericError.UpdateDenied, TaskDialogIcon.None, TaskDialogButton.OK, null, null);
				return;
			}

			if (!_MngRef.PolicyControl.CanUpdate(_SelPolicyGroup.Uri))
			{
				ErrorDialog.Show(GenericError.UpdateDenied, _SelPolicyGroup.Uri, TaskDialogIcon.None, TaskDialogButton.OK, null, null);
				return;
			}

			// The text is trimmed, then IsUriValid may rewrite s through ref. The Uri must also
			// pass IsUriNew, or nothing is added.
			string s = Strings.Trim(txtPolicy.Text);
			if (!ResModule.IsUriValid(ref s) || !IsUriNew(s, true))
				return;

			// Id 0 marks a policy that exists only in the list until the group is saved. EditSave
			// is turned on so that save is possible.
			var p = new Policy { Id = 0, Uri = s };

			ReportRecord rc = rptItems.Records.Add();
			rc.AddItem(String.Empty).Icon = 1605;
			rc.AddItem(Strings.Trim(p.Uri));
			rc.Tag = p;
			rptItems.Populate();

			rptItems.SelectRow(rc);
			txtPolicy.Clear();
			txtPolicy.AutoCompleteCustomSource.Add(s);
			txtPolicy.Select();
			_CmdFlags |= MenuCmdFlag.EditSave;
		}

		private void CopyPolicies(int cmdId)
		{
			if (!_MngRef.PolicyControl.CanUpdate(SecurityType.PolicyGroups))
			{
				ErrorDialog.Show(GenericError.UpdateDenied, TaskDialogIcon.None, TaskDialogButton.OK, null, null);
				return;
			}

			// Nothing to copy ends silently. The group's own Uri right is checked only after the
			// source policies are known.
			Policies pols = _MngRef.CopyPolicies(cmdId);
			if (pols == null || pols.Count == 0) return;
			if (!_MngRef.PolicyControl.CanUpdate(_SelPolicyGroup.Uri))
			{
				ErrorDialog.Show(GenericError.UpdateDenied, _SelPolicyGroup.Uri, TaskDialogIcon.None, TaskDialogButton.OK, null, null);
				return;
			}

			// The overload taking the policies reports whether any were added, and only then is
			// saving enabled.
			if (CopyPolicies(pols))
				_CmdFlags |= MenuCmdFlag.EditSave;
		}

		private void ImportPolicies(int cmdId)
		{
			if (!_MngRef.PolicyControl.CanUpdate(SecurityType.PolicyGroups))
			{
				ErrorDialog.Show(GenericError.UpdateDenied, TaskDialogIcon.None, TaskDialogButton.OK, null, null);
				return;
			}

			// Uses the same checks and order as CopyPolicies, but the policies come from
			// ImportPolicies.
			Policies pols = _MngRef.ImportPolicies(cmdId);
			if (pols == null || pols.Count == 0) return;
			
			if (!_MngRef.PolicyControl.CanUpdate(_SelPolicyGroup.Uri))
			{
				ErrorDialog.Show(GenericError.UpdateDenied, _SelPolicyGroup.Uri, TaskDialogIcon.None, TaskDialogButton.OK, null, null);
				return;
			}
			
			if (CopyPolicies(pols))
				_CmdFlags |= MenuCmdFlag.EditSave;
		}

		#endregion

	}
#pragma warning restore IDE1006, IDE1006B //naming style
}
