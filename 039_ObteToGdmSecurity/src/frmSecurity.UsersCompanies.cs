/*
 * Fills and updates the security form's report grids: rptClient lists users (only the selected
 * company's users when multi-tenant) or companies, and rptItems lists the workgroups mapped to the
 * selected user. Each user row is built in a fixed column order, and EditUser and SaveUserMappings
 * write back into the same indexes, so the ShowUsers and AddUser layouts must stay aligned. Adds,
 * edits, mapping saves and deletes go through _MngRef; after a change the code calls
 * rptClient_SelectionChanged to refresh dependent state and sets _Changed. The Save command flag
 * in _CmdFlags is cleared whenever the mapping grid matches stored membership.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using AxReportControl = AxXtremeReportControl.AxReportControl;
using Strings = ObteTo.Gdm.Core.Strings;
using TaskDialog = Ixbetia.WinACL.TaskDialog;
using TaskDialogButton = Ixbetia.WinACL.TaskDialogButton;
using TaskDialogIcon = Ixbetia.WinACL.TaskDialogIcon;
using XtremeReportControl;

namespace ObteTo.Gdm.Security {
	internal partial class frmSecurity : Form, IListNavigator<ServerSetting> {

		#region other private methods

		/// <summary>
		/// Lists users in rptClient with presence and session columns taken from the server's
		/// session infos.
		/// </summary>
		private void ShowUsers() {
			ToggleClientView(true, true);
			ShowMainColumns(SecurityType.Users);
			Application.DoEvents();
			using(new WaitCursor()) {
				// Session infos are fetched once and kept in _SessionInfos; outside Gdm an empty
				// set is used, so every user shows as offline.
				if(this._SessionInfos == null) this._SessionInfos = AppInfo.IsGdm ? _MngRef.API.GetSessionInfos() : new SessionInfos();
				bool blnIsAuthorized = false;
				// Without multi-tenancy every user is listed; otherwise only users whose
				// CompanyCode equals _SelKey.Code ignoring case, so "acme" matches "ACME".
				foreach(User user in this._MngRef.Users.Where(user
					=> !ServerGlobals.IsMultiTenant || String.Compare(_SelKey.Code, user.CompanyCode, StringComparison.OrdinalIgnoreCase) == 0)) {
					ReportRecord rrd = this.rptClient.Records.Add();
					SessionInfo info = _SessionInfos.Find(user.Username, FindByMethod.Name);
					rrd.AddItem(String.Empty).Icon = CmdIds.User;
					// blnIsAuthorized turns true as soon as any row's shield reports a permission,
					// and stays true; column 1 is made visible only then. With no users the column
					// keeps its previous visibility.
					if(rrd.AddItem(String.Empty).SetColumnShield(_MngRef.PolicyControl.GetPermission(user.Uri))) blnIsAuthorized = true;
					rrd.AddItem(String.Empty).SetLinkState(ResModule.IsMapped(_MngRef.Workgroups, user));
					if(info != null) {
						ReportRecordItem itm = rrd.AddItem(String.Empty);
						itm.SetPresenceState(PresenceStatus.Online);
						itm.Tooltip = ResModule.LoadResString(151, info.ClientName,
							info.StartTime.ToString(GlobalSettings.ShortDateTimeFormat), Strings.Trim(info.IPAddress));
                        // The presence item of an online user carries the session id and the
                        // user's company code.
                        itm.SetItemId(info.Id);
                        itm.SetItemValue(user.CompanyCode);
                    } else rrd.AddItem(String.Empty).SetPresenceState(PresenceStatus.Offline);
                    // Column indexes: 0 icon, 1 shield, 2 link state, 3 presence, 4 id, 5 to 14
                    // user fields, 15 to 17 session fields.
                    rrd.AddItem(user.Id);
					rrd.AddItem(Strings.Trim(user.Username));
					rrd.AddItem(Strings.Trim(user.FullName));
					rrd.AddItem(Strings.Trim(this._MngRef.Companies.GetName(user.CompanyCode, String.IsNullOrEmpty(user.Company) ? user.CompanyCode : user.Company)));
					rrd.AddItem(Strings.Trim(user.Department));
					rrd.AddItem(Strings.Trim(user.JobFunction));
					rrd.AddItem(Strings.Trim(user.ManagerName));
					rrd.AddItem(Strings.Trim(user.Telephone));
					rrd.AddItem(Strings.Trim(user.Mobile));
					rrd.AddItem(Strings.Trim(user.Email));
					rrd.AddItem(user.AuthenticationMethod.GetDescription());
					if(info != null) {
						rrd.AddItem(Strings.Trim(info.ClientName));
						rrd.AddItem(info.StartTime.ToString(GlobalSettings.ShortDateTimeFormat));
						rrd.AddItem(Strings.Trim(info.IPAddress));
					} else {
						rrd.AddItem(String.Empty);
						rrd.AddItem(String.Empty);
						rrd.AddItem(String.Empty);
					}
					if(user.IsSystem) {
						rrd.SetGrayed(true);
						rrd.SetBold(true);
					}
					this.rptClient.Columns.Find(1).Visible = blnIsAuthorized;
					rrd.Tag = user;
				}
				this.rptClient.Populate();
				rptClient_SelectionChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Lists the workgroups returned for _SelUser, with column 1 showing a checked or unchecked
		/// icon for current membership; SaveUserMappings later reads that icon back. With no
		/// selected user the grid is populated empty.
		/// </summary>
		private void ShowUserMappings() {
			ShowClientColumns(SecurityType.UserMapping);
			if(this._SelUser != null) {
				foreach(Workgroup wkg in this._MngRef.GetWorkgroups(this._SelUser)) {
					ReportRecord rrd = this.rptItems.Records.Add();
					rrd.AddItem(String.Empty).Icon = CmdIds.Workgroup;
					rrd.AddItem(String.Empty).Icon = wkg.Users.Contains(this._SelUser.Id) ? CmdIds.Checked : CmdIds.Unchecked;
					rrd.AddItem(wkg.Id);
					rrd.AddItem(Strings.Trim(wkg.Name));
					rrd.AddItem(Strings.Trim(this._MngRef.Companies.GetName(wkg.CompanyCode, ResModule.GetCompanyName(this._MngRef.Users, wkg.CompanyCode))))
						.GroupPriority = Math.Abs(String.Compare(this._SelUser.CompanyCode, wkg.CompanyCode, StringComparison.OrdinalIgnoreCase));
					// ORs together the permissions of the workgroup's policy groups; a group not
					// found in _MngRef.PolicyGroups adds nothing, and no groups gives
					// Permission.None.
					rrd.AddItem(wkg.PolicyGroups
						.Aggregate(Permission.None, (pm, pg) => pm | (this._MngRef.PolicyGroups.Find(pg.Id)?.Permission ?? default(Permission)))
						.GetPermissionText());
					rrd.AddItem(Strings.Trim(wkg.Description));
					if(wkg.IsSystem) {
						// System workgroups show the system form of the check icon only when the
						// selected user is also a system user; the save step counts the system
						// checked form as checked.
						if(this._SelUser.IsSystem) rrd[1].Icon = rrd[1].Icon == CmdIds.Checked ? CmdIds.CheckGray : CmdIds.UncheckGray;
						rrd.SetGrayed(true);
						rrd.SetBold(true);
					}
					rrd.Tag = wkg;
				}
			}
			this.rptItems.Populate();
			// The grid has just been loaded from stored membership, so there is nothing to save.
			this._CmdFlags &= ~MenuCmdFlag.Save;
		}
		/// <summary>
		/// Turns the check icons into add and delete lists and maps them; returns true when saved,
		/// when nothing changed, or when the selected user is the signed-in user (message only,
		/// nothing saved), and false when denied or when MapWorkgroups fails.
		/// </summary>
		private bool SaveUserMappings() {
			HashSet<Workgroup> lst;
			if(_MngRef.PolicyControl.CanUpdate(SecurityType.Users)) {
				if(this._SelUser.Id != this._MngRef.PolicyControl.UserId) {
					Int32Collection add = new Int32Collection();
					Int32Collection del = new Int32Collection();
					lst = new HashSet<Workgroup>();
					foreach(ReportRecord rrd in this.rptItems.Records) {
						Workgroup wkg = (Workgroup)rrd.Tag;
						// The gray checked icon of system workgroups counts as checked.
						if(rrd[1].Icon == CmdIds.Checked || rrd[1].Icon == CmdIds.CheckGray) {
							if(!wkg.Users.Contains(this._SelUser.Id)) add.Add(wkg.Id);
						} else if(wkg.Users.Contains(this._SelUser.Id)) del.Add(wkg.Id);
						lst.Add(wkg);
					}
					// Any workgroup that holds the user but is not in the grid is also queued for
					// removal.
					del.AddRange(from wg in this._MngRef.Workgroups where !lst.Contains(wg) && wg.Users.Contains(this._SelUser.Id) select wg.Id);
					if(add.Count > 0 || del.Count > 0) {
						// A second check against the user's own Uri, after the type-level check
						// above.
						if(_MngRef.PolicyControl.CanUpdate(_SelUser.Uri)) {
							if(!this._MngRef.MapWorkgroups(add, del, this._SelUser)) return false;
							ReportRecord rrd = this.rptClient.GetSelRecord();
							User user = rrd.GetItem<User>();
							// Refreshes the link state in column 2 of the selected client row
							// after the mapping changed.
							rrd[2].SetLinkState(ResModule.IsMapped(this._MngRef.Workgroups, user));
							this.rptClient.Redraw();
							this.rptClient_SelectionChanged(this, EventArgs.Empty);
							this._CmdFlags &= ~MenuCmdFlag.Save;
							this._Changed = true;
							return true;
						} else ErrorDialog.Show(GenericError.UpdateDenied, this._SelUser.Uri);
						// After a denial the Save flag is left set and the method returns false.
						this.rptClient_SelectionChanged(this, EventArgs.Empty);
					} else {
						this._CmdFlags &= ~MenuCmdFlag.Save;
						return true;
					}
				} else {
					// The signed-in user's own mappings are not changed here.
					TaskDialog.Show(ResModule.LoadResString(128));
					this.rptClient_SelectionChanged(this, EventArgs.Empty);
					this._CmdFlags &= ~MenuCmdFlag.Save;
					return true;
				}
			} else ErrorDialog.Show(GenericError.UpdateDenied);
			return false;
		}
		/// <summary>
		/// Runs the new-user wizard; the new user gets a row added directly only when a company
		/// node is selected and, if multi-tenant, the user belongs to that company.
		/// </summary>
		private void AddUser() {
			if(this._MngRef.ShowNewUserWizard(this._SelKey.Code, this) != DialogResult.OK) return;
			User usr = this._MngRef.SelUser;
			ReportRecord rrd;
			if(this._SelKey.RefType == KeyRefType.Company && (!ServerGlobals.IsMultiTenant || String.Compare(this._SelKey.Code, usr.CompanyCode, StringComparison.OrdinalIgnoreCase) == 0)) {
				rrd = this.rptClient.Records.Add();
				rrd.AddItem(String.Empty).Icon = CmdIds.User;
				// Shield and presence cells stay blank for a new user.
				rrd.AddItem(String.Empty);
				rrd.AddItem(String.Empty).SetLinkState(ResModule.IsMapped(this._MngRef.Workgroups, usr));
				rrd.AddItem(String.Empty);
				rrd.AddItem(usr.Id);
				rrd.AddItem(Strings.Trim(usr.Username));
				rrd.AddItem(Strings.Trim(usr.FullName));
				rrd.AddItem(Strings.Trim(this._MngRef.Companies.GetName(usr.CompanyCode, String.IsNullOrEmpty(usr.Company) ? usr.CompanyCode : usr.Company)));
				rrd.AddItem(Strings.Trim(usr.Department));
				rrd.AddItem(Strings.Trim(usr.JobFunction));
				rrd.AddItem(Strings.Trim(usr.ManagerName));
				rrd.AddItem(Strings.Trim(usr.Telephone));
				rrd.AddItem(Strings.Trim(usr.Mobile));
				rrd.AddItem(Strings.Trim(usr.Email));
				rrd.AddItem(usr.AuthenticationMethod.GetDescription());
				rrd.AddItem(String.Empty);
				rrd.AddItem(String.Empty);
				rrd.AddItem(String.Empty);
				if(usr.IsSystem) {
					rrd.SetGrayed(true);
					rrd.SetBold(true);
				}
				rrd.Tag = usr;
				this.rptClient.Populate();
				this.rptClient.SelectRow(rrd);
			} else {
				// Otherwise the company node for _SelKey.Code is selected and the new user's row
				// is looked up by Id.
				this.tvSecurity.SelectedNode = this.tvSecurity.FindNode(KeyInfo.GetKey(KeyRefType.Company, this._SelKey.Code));
				rrd = this.rptClient.Records.Cast<ReportRecord>().FirstOrDefault(p => ((User)p.Tag).Id == usr.Id);
				if(rrd != null) this.rptClient.SelectRow(rrd);
			}
			this.rptClient.Select();
			this.rptClient_SelectionChanged(this, EventArgs.Empty);
			this._Changed = true;
		}
		/// <summary>
		/// Copies edited fields into columns 5 to 14 of the first selected row, matching the
		/// ShowUsers layout; it expects a selected row.
		/// </summary>
		private void EditUser() {
			if(this._MngRef.ShowEditUser(_SelUser, this) != DialogResult.OK) return;
			ReportRecord rrd = this.rptClient.SelectedRows[0].Record;
			rrd[5].Value = Strings.Trim(this._SelUser.Username);
			rrd[6].Value = Strings.Trim(this._SelUser.FullName);
			rrd[7].Value = Strings.Trim(this._MngRef.Companies.GetName(this._SelUser.CompanyCode, String.IsNullOrEmpty(this._SelUser.Company) ? this._SelUser.CompanyCode : this._SelUser.Company));
			rrd[8].Value = Strings.Trim(this._SelUser.Department);
			rrd[9].Value = Strings.Trim(this._SelUser.JobFunction);
			rrd[10].Value = Strings.Trim(this._SelUser.ManagerName);
			rrd[11].Value = Strings.Trim(this._SelUser.Telephone);
			rrd[12].Value = Strings.Trim(this._SelUser.Mobile);
			rrd[13].Value = Strings.Trim(this._SelUser.Email);
			rrd[14].Value = this._SelUser.AuthenticationMethod.GetDescription();
			this.rptClient.Populate();
			this.rptClient.Select();
			this.rptClient_SelectionChanged(this, EventArgs.Empty);
			this._Changed = true;
		}
		/// <summary>
		/// Deletes the selected users after confirmation; a system user, the signed-in user or a
		/// user without delete permission blocks the whole delete.
		/// </summary>
		private void DeleteUser() {
			if(this._MngRef.PolicyControl.CanDelete(SecurityType.Users)) {
				User[] lstUser = this.rptClient.GetSelItems<User>().ToArray();
				if(lstUser.Length == 1) {
					User usr = lstUser.First();
					// A single selection confirms by full name; a multiple selection confirms by
					// count.
					if(TaskDialog.Show(ResModule.LoadResString(126, usr.FullName), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.Cancel) == TaskDialogButton.Cancel) return;
					if(usr.IsSystem || usr.Id == this._MngRef.PolicyControl.UserId || !this._MngRef.PolicyControl.CanDelete(usr.Uri)) {
						ErrorDialog.Show(GenericError.DeleteDenied, this._SelUser.Uri);
						return;
					}
				} else {
					if(TaskDialog.Show(ResModule.LoadResString(127, this.rptClient.SelectedRows.Count), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.Cancel) == TaskDialogButton.Cancel) return;
					if(lstUser.Any(user => user.IsSystem || user.Id == this._MngRef.PolicyControl.UserId || !this._MngRef.PolicyControl.CanDelete(user.Uri))) {
						ErrorDialog.Show(GenericError.DeleteDenied);
						return;
					}
				}
				if(lstUser.Contains(user => user.Id == this._MngRef.PolicyControl.UserId)) {
					TaskDialog.Show(ResModule.LoadResString(129));
					return;
				}
				// On success the selection is cleared and column 1 toggled; on failure the whole
				// view is reloaded.
				if(this._MngRef.DeleteUsers(lstUser.GetIds())) {
					this.rptClient.ExecSelCmd(ListSelectMethod.DeselectAll);
					this.rptClient.ToggleColumn(1);
					this.rptClient_SelectionChanged(this, EventArgs.Empty);
					this._Changed = true;
				} else this.RefreshAll();
			} else ErrorDialog.Show(GenericError.DeleteDenied);
		}
		/// <summary>
		/// Lists all companies; system companies and the signed-in user's own company are shown
		/// grayed and bold.
		/// </summary>
		private void ShowCompanies() {
			ToggleClientView(false, true);
			ShowMainColumns(SecurityType.Companies);
			Application.DoEvents();
			using(new WaitCursor()) {
				string strCode = this._MngRef.PolicyControl.CompanyCode;
				bool blnIsAuthorized = false;
				foreach(CompanyInfo cmp in this._MngRef.Companies) {
					ReportRecord rrd = this.rptClient.Records.Add();
					rrd.AddItem(String.Empty).Icon = CmdIds.Company;
					// Same shield rule as ShowUsers: column 1 is shown only if at least one
					// company reports a permission.
					if(rrd.AddItem(String.Empty).SetColumnShield(_MngRef.PolicyControl.GetPermission(cmp.Uri))) blnIsAuthorized = true;
					rrd.AddItem(cmp.Id);
					rrd.AddItem(Strings.Trim(cmp.Code));
					rrd.AddItem(Strings.Trim(cmp.Name));
					rrd.AddItem(Strings.Trim(cmp.FullAddress));
					rrd.AddItem(Strings.Trim(cmp.City));
					rrd.AddItem(Strings.Trim(cmp.County));
					rrd.AddItem(Strings.Trim(cmp.Country));
					if(cmp.IsSystem || String.Compare(cmp.Code, strCode, StringComparison.OrdinalIgnoreCase) == 0) {
						rrd.SetGrayed(true);
						rrd.SetBold(true);
					}
					this.rptClient.Columns.Find(1).Visible = blnIsAuthorized;
					rrd.Tag = cmp;
				}
				this.rptClient.Populate();
				rptClient_SelectionChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Runs the new-company wizard and adds the company node under the access-control node of
		/// _AdminCompany, using "1641" as both image keys.
		/// </summary>
		private void AddCompany() {
			if(this._MngRef.ShowNewCompanyWizard(null) != DialogResult.OK) return;
			CompanyInfo cmp = this._MngRef.SelCompany;
			TreeNode nod = this.tvSecurity.FindNode(KeyInfo.GetKey(KeyRefType.AccessControl, this._AdminCompany));
			this.AddCompanyNode(nod.Nodes.Add(KeyInfo.GetKey(KeyRefType.Company, cmp.Code), cmp.Name, "1641", "1641"), cmp);
			// A row is appended only when the access-control node is current; otherwise the new
			// node is selected and its row found by Id.
			if(this._SelKey.RefType == KeyRefType.AccessControl) {
				ReportRecord rrd = this.rptClient.Records.Add();
				rrd.AddItem(String.Empty).Icon = CmdIds.Company;
				rrd.AddItem(String.Empty);
				rrd.AddItem(cmp.Id);
				rrd.AddItem(Strings.Trim(cmp.Code));
				rrd.AddItem(Strings.Trim(cmp.Name));
				rrd.AddItem(Strings.Trim(cmp.FullAddress));
				rrd.AddItem(Strings.Trim(cmp.City));
				rrd.AddItem(Strings.Trim(cmp.County));
				rrd.AddItem(Strings.Trim(cmp.Country));
				rrd.Tag = cmp;
				this.rptClient.Populate();
				this.rptClient.SelectRow(rrd);
			} else {
				this.tvSecurity.SelectedNode = nod;
				ReportRecord rrd = this.rptClient.Records.Cast<ReportRecord>().FirstOrDefault(p => ((CompanyInfo)p.Tag).Id == cmp.Id);
				if(rrd != null) this.rptClient.SelectRow(rrd);
			}
			this.rptClient.Select();
			this.rptClient_SelectionChanged(this, EventArgs.Empty);
			this._Changed = true;
		}
		#endregion
	}
}
