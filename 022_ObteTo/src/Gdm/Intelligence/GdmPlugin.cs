/*
 * Adds a rule-package area to the host IDE: a "Rule Packages" folder, its list view, menu and
 * toolbar commands, and one designer window per opened package. OnStartup creates the
 * IntelligenceManager first and then wires folder, menu and browser events; OnShutdown removes
 * them in reverse and disposes the manager. Selecting the folder fills the explorer list from the
 * manager's packages, and manager events add, update or reload rows while that folder is shown.
 * Open designers are tracked by package Id, so opening a package twice activates the existing
 * window. Documentation for one selected package is fetched on a background worker after a 300 ms
 * pause and cached by Uri.
 */
using Ixbetia.WinACL;
using XtremeCommandBars;
using XtremeReportControl;
using ObteTo.Gdm.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Intelligence.API;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using Resources = ObteTo.Gdm.Resources;
using Types = ObteTo.Gdm.Types;

namespace ObteTo.Gdm.Intelligence
{
	////////////////////////////////////////////////////////////////////////////

	[GdmExtension("307A4C5A-750E-4E2C-9DAE-F3226DC18384", ProductKind.Intelligence), GroupPolicy(@"ObteTo\Plugins", "DisableIntelligencePlugin")]
	public sealed class GdmPlugin : IdePluginExt
	{
	#region Private Fields

		/// <summary>
		/// Created in OnStartup and set to null in OnShutdown; members that dereference it throw
		/// NullReferenceException outside that span.
		/// </summary>
		private IntelligenceManager _Manager;

		/// <summary>
		/// Set only when the ribbon UI is off; UninitializeMenus deletes it and resets it to null.
		/// </summary>
		private CommandBar _Toolbar;

		/// <summary>
		/// Open designer windows keyed by package Id, one per package; SortedList.Add throws on a
		/// duplicate Id, so callers check ActivateDesigner first.
		/// </summary>
		private readonly SortedList<int, frmDesigner> _Designers = new SortedList<int, frmDesigner>();

		/// <summary>
		/// Debounce timer for documentation loading; it is null whenever no delay is pending.
		/// </summary>
		private Timer _DelayTimer;

		private BackgroundWorker _DocWorker;

		/// <summary>
		/// Remembers which package Uri the documentation pane currently shows, so reselecting the
		/// same package reuses the text instead of fetching it again.
		/// </summary>
		private DocViewContext _DocViewInfo;

	#endregion

	#region Properties

		internal IntelligenceManager Manager { get { return _Manager; } }

		/// <summary>
		/// Like the other manager-backed properties, this dereferences _Manager and so only works
		/// between OnStartup and OnShutdown.
		/// </summary>
		internal IntelligenceActions IntelligenceAPI { get { return _Manager.IntelligenceAPI; } }

		protected override DateTime BuildDate { get { return _Manager.BuildDate; } }

		protected override String BuildVersion { get { return _Manager.BuildVersion; } }

	#endregion

	#region Private Utility Procedures

		/// <summary>
		/// Rebuilds the task panel and, when the explorer is visible, the whole package list; item
		/// order per record must match the column indices 0 to 9 added here, because
		/// UpdateRulePackage writes cells by those indices.
		/// </summary>
		private void ListRulePackages()
		{
			using(new WaitCursor())
			{
				TaskPanel.Clear();
				TaskPanel.NewKey("1264");

				TaskPanel.AddGroup(0, "Actions");
				TaskPanel.AddCommand(0, 641, "New Rule Package", 641, IdeCmdActionState.Enabled | IdeCmdActionState.Visible);
				
				TaskPanel.AddDetail(String.Empty, "Contains rule packages");
			
				if(Explorer.Shown)
				{
					Explorer.Reset();
					Explorer.CaptionBar.Image = Folders.ImageList.Images["1264"];
					Explorer.CaptionBar.Text = "Rule Packages";

					Explorer.Browser.ShowColumns(IdeViewMode.Custom);
					Explorer.Browser.CustomKey = "RulePackages";

					var _Control = Explorer.Control;

					_Control.Columns.Add(0, "Icon", 1700, String.Empty, ReportColumnOption.Visible);
					_Control.Columns.Add(1, "Shield", 1620, String.Empty, ReportColumnOption.Resizable | ReportColumnOption.Removable);
					_Control.Columns.Add(2, "Version Status", 1781, String.Empty, ReportColumnOption.Visible | ReportColumnOption.Dragable | ReportColumnOption.Removable | ReportColumnOption.Groupable);
					_Control.Columns.Add(3, "Id", 30, ReportColumnOption.AlignRight | ReportColumnOption.Dragable | ReportColumnOption.Filtrable | ReportColumnOption.Removable | ReportColumnOption.Resizable | ReportColumnOption.Sortable);
					_Control.Columns.Add(4, "Name", 100, ReportColumnOption.Visible | ReportColumnOption.Dragable | ReportColumnOption.Filtrable | ReportColumnOption.Resizable | ReportColumnOption.Sortable);
					_Control.Columns.Add(5, "Category", 100, ReportColumnOption.Visible | ReportColumnOption.Dragable | ReportColumnOption.Filtrable | ReportColumnOption.Removable | ReportColumnOption.Resizable | ReportColumnOption.Groupable | ReportColumnOption.Sortable);
					_Control.Columns.Add(6, "Description", 100, ReportColumnOption.Visible | ReportColumnOption.Dragable | ReportColumnOption.Filtrable | ReportColumnOption.Removable | ReportColumnOption.Resizable | ReportColumnOption.Sortable);
					_Control.Columns.Add(7, "Uri", 100, ReportColumnOption.Dragable | ReportColumnOption.Filtrable | ReportColumnOption.Removable | ReportColumnOption.Resizable | ReportColumnOption.Sortable);
					_Control.Columns.Add(8, "Modified Date", 100, ReportColumnOption.Visible | ReportColumnOption.Dragable | ReportColumnOption.Filtrable | ReportColumnOption.Removable | ReportColumnOption.Resizable | ReportColumnOption.Groupable | ReportColumnOption.Sortable);
					_Control.Columns.Add(9, "Modified By", 100, ReportColumnOption.Visible | ReportColumnOption.Dragable | ReportColumnOption.Filtrable | ReportColumnOption.Removable | ReportColumnOption.Resizable | ReportColumnOption.Groupable | ReportColumnOption.Sortable);

					// Saved layout is restored after the columns exist and before rows are added,
					// so user column choices override the defaults above.
					Explorer.Browser.RestoreState("RulePackages");

					var _Users = Security.Users;
					var _ShieldIcons = false;

					foreach(var _Package in _Manager.RulePackages)
					{
						var _Record = _Control.Records.Add();
						_Record.AddItem(String.Empty).Icon = 1265;

						// SetColumnShield reports whether this package needs a shield icon; one
						// true result is enough to make the shield column visible below.
						if(_Record.AddItem(String.Empty).SetColumnShield(PolicyControl.GetPermission(_Package.Uri)))
							_ShieldIcons = true;

						_Record.AddItem(String.Empty).SetVersionState(_Package.VersionState);
						_Record.AddItem(_Package.Id);
						_Record.AddItem(Strings.Trim(_Package.Name));
						_Record.AddItem(Strings.Trim(_Package.Category));
						_Record.AddItem(Strings.Trim(_Package.Description));
						_Record.AddItem(Strings.Trim(_Package.Uri));
						_Record.AddItem(_Package.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
						_Record.AddItem(Strings.Trim(_Users.GetFullName(_Package.ModifiedBy)));

						// Each record's Tag holds its RulePackageInfo; every selection helper
						// below casts Tag back to that type.
						_Record.Tag = _Package;
					}

					// Hides the shield column when no package needed one, for example when the
					// manager returns zero packages.
					_Control.Columns[1].Visible = _ShieldIcons;

					Explorer.Browser.Populate();
				}

				ShowDocumentation();
			}
		}

		/// <summary>
		/// Appends one row for a newly created package with the same cell layout as
		/// ListRulePackages, except that the shield cell is left empty; a null package is ignored.
		/// </summary>
		private void AddRulePackage(RulePackageInfo package)
		{
			if(package == null)
				return;

			var _Record = Explorer.Browser.Records.Add();
			_Record.AddItem(String.Empty).Icon = 1265;

			_Record.AddItem(String.Empty);
			_Record.AddItem(String.Empty).SetVersionState(package.VersionState);
			_Record.AddItem(package.Id);
			_Record.AddItem(Strings.Trim(package.Name));
			_Record.AddItem(Strings.Trim(package.Category));
			_Record.AddItem(Strings.Trim(package.Description));
			_Record.AddItem(Strings.Trim(package.Uri));
			_Record.AddItem(package.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
			_Record.AddItem(Strings.Trim(Security.Users.GetFullName(package.ModifiedBy)));

			_Record.Tag = package;

			Explorer.Browser.Populate();
		}

		private void UpdateRulePackage(RulePackageInfo package)
		{
			if(package == null)
				return;

			// Matches the existing row by package name, case-insensitively, not by Id, so a row is
			// still found when the updated package carries a different Id; if no row matches,
			// nothing changes.
			var _Record = Explorer.Browser.Records.Cast<ReportRecord>().FirstOrDefault(p => p.Tag is RulePackageInfo && String.Compare(((RulePackageInfo)p.Tag).Name, package.Name, StringComparison.OrdinalIgnoreCase) == 0);
			if(_Record == null)
				return;

			_Record[2].SetVersionState(package.VersionState);
			_Record[3].Value = package.Id;
			_Record[4].Value = Strings.Trim(package.Name);
			_Record[5].Value = Strings.Trim(package.Category);
			_Record[6].Value = Strings.Trim(package.Description);
			_Record[7].Value = Strings.Trim(package.Uri);
			_Record[8].SetValue(package.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
			_Record[9].Value = Strings.Trim(Security.Users.GetFullName(package.ModifiedBy));
			
			Explorer.Browser.Populate();
		}

		/// <summary>
		/// Reacts to manager package events only while the Rule Packages folder is selected and the
		/// explorer is shown; otherwise the list will be rebuilt the next time the folder is
		/// selected.
		/// </summary>
		private void Manager_OnRulePackage(object sender, ExecutionEventArgs e)
		{
			if(Folders.SelNodeInfo.RefTypeText != "1264" || !Explorer.Shown)
				return;

			switch(e.Method)
			{
				case ExecutionMethod.Created:
					AddRulePackage(e.Item as RulePackageInfo);
					break;
				case ExecutionMethod.Updated:
					// Drops the cached documentation key so that the next ShowDocumentation call
					// does not match the package's Uri and fetches fresh text.
					ResetDocumentation();
					UpdateRulePackage(e.Item as RulePackageInfo);
					break;
				case ExecutionMethod.Reset:
					// Reset rebuilds the list by raising the folder after-select event, which
					// reaches Plugin_IdeFolderAfterSelect and ListRulePackages.
					Folders.RaiseOnAfterSelect();
					break;
			}
		}

		/// <summary>
		/// Deferred query over the current selection; callers that change the selection afterwards
		/// must materialize it first, as DeleteRulePackage does with ToArray.
		/// </summary>
		private IEnumerable<String> GetSelRulePackageUris()
		{
			return Explorer.Browser.SelRows.Cast<ReportRow>().Select(rw => ((RulePackageInfo)((ReportRecord)rw.Record).Tag).Uri);
		}

		private RulePackageInfo GetSelRulePackage()
		{
			// Returns null unless exactly one row is selected, so multi-selection yields no
			// package and no documentation.
			return (Explorer.Browser.SelRowsSize == 1 ? ((ReportRecord)Explorer.Browser.SelRow.Record).Tag as RulePackageInfo : null);
		}

		private int GetSelRulePackageId()
		{
			// Yields 0 when no single package is selected, the same value as the default cloneId
			// used by the plain New command.
			return GetSelRulePackage()?.Id ?? 0;
		}

		private void RefreshRulePackages()
		{
			_Manager.ResetRulePackages();
		}

		/// <summary>
		/// Checks create permission, runs the wizard and, on OK, opens a designer for the latest
		/// version of the package the manager marks as selected. Returns true even if that package
		/// could not be loaded, because the wizard itself succeeded.
		/// </summary>
		internal Boolean ShowNewRulePackage(int cloneId = 0)
		{
			if(ObteTo.Gdm.Intelligence.API.GiqGlobals.CanCreateRulePackages(PolicyControl))
			{
				if(_Manager.ShowNewRulePackageWizard(cloneId) != DialogResult.OK)
					return false;

				using(new WaitCursor())
				{
					var _RulePackage = _Manager.GetLatestRulePackage(_Manager.SelRulePackage.Name);
					if(_RulePackage != null)
						OpenDesigner(_RulePackage);
				}
				return true;
			}

			ErrorDialog.Show(GenericError.CreateDenied, TaskDialogIcon.None, TaskDialogButton.OK, null);
			return false;
		}

		internal Boolean ShowEditRulePackage(String name)
		{
			// An unknown name returns false without an error dialog, so the message sender sees
			// the request as unhandled.
			var _RulePackage = _Manager.RulePackages.Find(name);
			if(_RulePackage == null)
				return false;

			// An already open designer is activated before any permission check, so no update
			// rights are needed to bring it forward.
			if(ActivateDesigner(_RulePackage.Id))
				return true;

			if(ObteTo.Gdm.Intelligence.API.GiqGlobals.CanUpdateRulePackages(PolicyControl) && PolicyControl.CanUpdate(_RulePackage.Uri))
			{
				using(new WaitCursor())
				{
					var _Package = _Manager.GetLatestRulePackage(_RulePackage.Name);
					if(_Package != null)
						OpenDesigner(_Package);
				}
				return true;
			}

			ErrorDialog.Show(GenericError.UpdateDenied, _RulePackage.Uri, TaskDialogIcon.None, TaskDialogButton.OK, null);
			return false;
		}

		/// <summary>
		/// Opens the package of the current browser row, checking read permission only when no
		/// designer for that Id is already open.
		/// </summary>
		private void OpenDesigner()
		{
			using(new WaitCursor())
			{
				var _RulePackage = Explorer.Browser.GetSelItem<RulePackageInfo>();
				
				if(ActivateDesigner(_RulePackage.Id))
					return;

				if(!PolicyControl.CanRead(_RulePackage.Uri))
				{
					ErrorDialog.Show(GenericError.ReadDenied, _RulePackage.Uri, TaskDialogIcon.None, TaskDialogButton.OK, null);
					return;
				}

				var _Package = _Manager.GetLatestRulePackage(_RulePackage.Name);
				if(_Package != null)
					OpenDesigner(_Package);
			}
		}

		/// <summary>
		/// Creates a designer as an MDI child sized to the MDI client and registers it under the
		/// package Id before showing it, so a repeated open finds it in _Designers.
		/// </summary>
		private void OpenDesigner(RulePackage package)
		{
			if(ActivateDesigner(package.Id))
				return;

			try
			{
				using(new WaitCursor())
				{
					var _Designer = new frmDesigner(this, package) { MdiParent = MdiOwner, Size = MdiClient.Size };

					_Designers.Add(package.Id, _Designer);

					_Designer.Show();
					// Activate is called only when the new designer is not already the active tab.
					if(!_Designer.IsActiveTab())
						_Designer.Activate();
				}
			}
			catch(Exception e)
			{
				// Construction or show failures are reported in a dialog rather than propagated,
				// so callers see no exception.
				TaskDialog.Show("Rule Package Explorer", GiqGlobals.LoadResString(155), e, TaskDialogIcon.Critical, TaskDialogButton.OK, null);
			}
		}

		/// <summary>
		/// Deletes the selected packages after checking global delete rights, confirming with the
		/// user (single or multi wording), checking per-Uri rights, warning about open designers,
		/// and then closing any designers for the deleted Ids.
		/// </summary>
		internal void DeleteRulePackage()
		{
			if(ObteTo.Gdm.Intelligence.API.GiqGlobals.CanDeleteRulePackages(PolicyControl))
			{
				// Both lists are materialized here because RemoveSelected later empties the
				// selection that the deferred queries read.
				var _Uris = GetSelRulePackageUris().ToArray();
				var _Ids = new List<int>(Explorer.Browser.SelRows.Cast<ReportRow>().Select(rw => ((RulePackageInfo)((ReportRecord)rw.Record).Tag).Id));

				if(_Ids.Count == 1)
				{
					var _Info = (RulePackageInfo)((ReportRecord)Explorer.Browser.SelRow.Record).Tag;
					if(TaskDialog.Show(GiqGlobals.LoadResString(143, _Info.Name), TaskDialogIcon.Question, TaskDialogButton.YesNo, null) == TaskDialogButton.No)
						return;

					if(!PolicyControl.CanDelete(_Info.Uri))
					{
						ErrorDialog.Show(GenericError.DeleteDenied, _Info.Uri, TaskDialogIcon.None, TaskDialogButton.OK, null);
						return;
					}
				}
				else if(_Ids.Count > 1)
				{
					if(TaskDialog.Show(GiqGlobals.LoadResString(144, _Ids.Count.ToString()), TaskDialogIcon.Question, TaskDialogButton.YesNo, null) == TaskDialogButton.No)
						return;

					if(!PolicyControl.CanDelete(_Uris))
					{
						ErrorDialog.Show(GenericError.DeleteRangeDenied, TaskDialogIcon.None, TaskDialogButton.OK, null);
						return;
					}
				}

				// The extra prompt appears only when at least one selected package has an open
				// designer.
				if(_Ids.Any(id => _Designers.ContainsKey(id)) && TaskDialog.Show(GiqGlobals.LoadResString(145), TaskDialogIcon.Question, TaskDialogButton.YesNo, null) == TaskDialogButton.No)
					return;

				// Rows and designers stay untouched when the manager reports that deletion failed.
				if(!_Manager.DeleteRulePackages(_Uris, _Ids))
					return;

				Explorer.Browser.RemoveSelected();

				foreach(var _Id in _Ids.Where(id => _Designers.ContainsKey(id)))
				{
					_Designers[_Id].Close();

					// Closing the form can already remove the entry, for example through
					// CloseDesigner, so the key is checked again before Remove.
					if(_Designers.ContainsKey(_Id))
						_Designers.Remove(_Id);
				}
			}
			else
				ErrorDialog.Show(GenericError.DeleteDenied, TaskDialogIcon.None, TaskDialogButton.OK, null);
		}

		internal frmDesigner ActiveDesigner { get { return ActiveMdiChild as frmDesigner; } }

		internal Boolean ActivateDesigner(int id)
		{
			if(!_Designers.ContainsKey(id))
				return false;

			_Designers[id].Activate();
			return true;
		}

		/// <summary>
		/// Re-keys an open designer when its package Id changes; same Ids or an unknown old Id do
		/// nothing, and SortedList.Add throws if newId already has a designer.
		/// </summary>
		internal void SwapDesigner(int id, int newId)
		{
			if(id == newId || !_Designers.ContainsKey(id))
				return;

			_Designers.Add(newId, _Designers[id]);
			_Designers.Remove(id);
		}

		/// <summary>
		/// Only forgets the designer entry; the form itself is not closed here.
		/// </summary>
		internal void CloseDesigner(int id)
		{
			if(_Designers.ContainsKey(id))
				_Designers.Remove(id);
		}

		/// <summary>
		/// Cancels any running fetch, then either starts a new background fetch for the single
		/// selected package or redisplays the cached text when the Uri is unchanged or nothing
		/// single is selected. It does nothing while the explorer tab is inactive or the
		/// documentation pane is hidden.
		/// </summary>
		private void ShowDocumentation()
		{
			CancelDocWorker();

			if(!Explorer.IsActiveTab() || !Panes.IsDocViewPaneShown)
				return;

			var _Info = GetSelRulePackage();

			if(_Info != null && String.Compare(_Info.Uri, _DocViewInfo.Key, StringComparison.OrdinalIgnoreCase) != 0)
			{
				_DocWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
				// Runs on a worker thread; an exception is stored as the result instead of being
				// thrown, so e.Error stays null and the String check in the completed handler
				// discards it.
				_DocWorker.DoWork += delegate(object s, DoWorkEventArgs e)
				{
					try
					{
						e.Result = _Manager.IntelligenceAPI.GetPackageDocumentation(_Info.Uri);
					}
					catch(Exception exception)
					{
						e.Result = exception;
					}
				};

				_DocWorker.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs e)
				{
					// Text is applied only if this worker is still the current one and was not
					// cancelled. _Info is the selection captured when the fetch started, so the
					// key matches the text.
					if(_DocWorker != null && s == _DocWorker && !_DocWorker.CancellationPending && e.Result is String)
					{
						_DocViewInfo = new DocViewContext(DocView, _Info.Uri);
						_DocViewInfo.SetText((String)e.Result);
					}

					// Only the current worker clears itself, so a completion from a superseded
					// worker cannot cancel the newer fetch.
					if(s == _DocWorker)
						CancelDocWorker();
				};

				_DocWorker.RunWorkerAsync();
			}
			else
				_DocViewInfo.Show();
		}

		/// <summary>
		/// Fully empties the documentation pane and the cached key; used when leaving the folder
		/// and at shutdown so no pending fetch can write into the pane afterwards.
		/// </summary>
		private void ClearDocumentation()
		{
			CancelDocWorker();
			DocView.Clear();
			_DocViewInfo.Clear();
			_DocViewInfo = new DocViewContext(DocView);
		}

		private void ResetDocumentation()
		{
			_DocViewInfo = new DocViewContext(DocView);
		}

		/// <summary>
		/// Restarts a 300 ms one-shot delay on every call, so rapid selection changes fetch
		/// documentation once; for example, changes at 0, 100 and 200 ms lead to a single fetch at
		/// about 500 ms.
		/// </summary>
		private void StartDelayTimer()
		{
			StopDelayTimer();

			if(!Explorer.IsActiveTab() || !Panes.IsDocViewPaneShown)
				return;

			_DelayTimer = new Timer { Interval = 300 };
			_DelayTimer.Tick += DelayTimer_Tick;
			_DelayTimer.Start();
		}

		private void StopDelayTimer()
		{
			if(_DelayTimer == null)
				return;

			// The handler is detached before the timer is dropped so a stopped timer can never
			// call DelayTimer_Tick again.
			_DelayTimer.Tick -= DelayTimer_Tick;
			_DelayTimer.Stop();
			_DelayTimer = null;
		}

		private void DelayTimer_Tick(object sender, EventArgs e)
		{
			// Stopping first makes the timer fire only once per StartDelayTimer call.
			StopDelayTimer();
			ShowDocumentation();
		}

		/// <summary>
		/// CancelAsync only sets CancellationPending; the DoWork delegate does not check it, so the
		/// completed handler's CancellationPending test is what discards a cancelled result.
		/// </summary>
		private void CancelDocWorker()
		{
			if(_DocWorker == null)
				return;

			if(_DocWorker.IsBusy)
				_DocWorker.CancelAsync();

			_DocWorker.Dispose();
		}

	#endregion

	#region Event Handlers

		/// <summary>
		/// A double click on a row opens its designer only while the Rule Packages folder is
		/// selected.
		/// </summary>
		private void Plugin_IdeBrowserDoubleClick(object sender, IdeBrowserEventArgs e)
		{
			var _Info = Folders.SelNodeInfo;

			switch(_Info.RefTypeText)
			{
				case "1264":
					OpenDesigner();
					break;
			}
		}

		private void Plugin_IdeBrowserRightClick(object sender, IdeBrowserEventArgs e)
		{
			var _Info = Folders.SelNodeInfo;
			var _Menu = Menus.ContextMenu;

			// The shared context menu is cleared before filling and again after the popup closes,
			// so no entries leak to other owners.
			_Menu.Clear();

			switch(_Info.RefTypeText)
			{
				case "1264":
					_Menu.AddEx(XTPControlType.xtpControlButton, 641, "New Rule Package");
					_Menu.AddEx(XTPControlType.xtpControlButton, 555, "Clone Rule Package");
					_Menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.BeginGroup);
					_Menu.AddEx(XTPControlType.xtpControlButton, 759);
					_Menu.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.BeginGroup);
					_Menu.AddEx(XTPControlType.xtpControlButton, 755);
					break;
			}

			if(_Menu.HasControls())
				_Menu.ShowPopup();

			_Menu.Clear();
		}

		private void Plugin_IdeBrowserSelectionChanged(object sender, HandleableEventArgs e)
		{
			var _Info = Folders.SelNodeInfo;

			// The pane is cleared at once on each selection change, and documentation reappears
			// only after the delay and only for exactly one selected row.
			if(Explorer.IsActiveTab() && _Info.RefTypeText.Equals("1264"))
			{
				DocView.Clear();

				if(Explorer.Browser.SelRowsSize == 1)
					StartDelayTimer();
				else
					StopDelayTimer();
			}
		}

		private void Plugin_IdeInitiate(object sender, EventArgs e)
		{
			ShowDocumentation();
		}

		private void Plugin_IdePaneAction(object sender, IdePaneActionEventArgs e)
		{
			// Reopening the documentation pane triggers a load for the current selection.
			if(e.Pane.Id == CmdIds.ViewDocument)
				ShowDocumentation();
		}

		private void Plugin_IdeCmdExecute(object sender, IdeCmdExecuteEventArgs e)
		{
			var _Info = Folders.SelNodeInfo;

			switch(e.CmdId)
			{
				// The New command is shared. It is handled here only when the explorer tab is active
				// on the Rule Packages folder, and left unhandled otherwise for other owners.
				case CmdIds.New:

					if(Explorer.IsActiveTab() && _Info.RefTypeText.Equals("1264"))
					{
						ShowNewRulePackage();
						e.Handled = true;
					}

					break;

				// Unlike the shared New command, this command always creates a rule package,
				// whatever folder is selected.
				case CmdIds.NewRulePackage: // New Rule Package Menu Option and ToolBar Button
					ShowNewRulePackage();
					e.Handled = true;
					break;

				case CmdIds.CloneRulePackage: // Clone Rule Package Menu Option
					// With no single selection this passes 0, so the clone command then behaves
					// like New.
					ShowNewRulePackage(GetSelRulePackageId());
					e.Handled = true;
					break;

				// OpenEdit, Delete, Copy, Paste, Export and Refresh are only claimed for the Rule
				// Packages folder; for other folders e.Handled stays false so other handlers can
				// take them.
				case CmdIds.OpenEdit:

					if(!_Info.RefTypeText.Equals("1264"))
						break;

					OpenDesigner();
					e.Handled = true;
					break;

				case CmdIds.Delete:

					if(!_Info.RefTypeText.Equals("1264"))
						break;

					DeleteRulePackage();
					e.Handled = true;
					break;

				case CmdIds.Copy:

					if(!_Info.Code.Equals("1264"))
						break;

					ClipboardManager.SetUris(Explorer.Browser.GetSelUris());
					e.Handled = true;
					break;

				case CmdIds.Paste:

					if(!_Info.Code.Equals("1264"))
						break;

					Explorer.Browser.SelectUris();
					e.Handled = true;
					break;

				case CmdIds.Export:

					if(_Info.Code.Equals("1264"))
					{
						Transforms.ShowExportWizard(GetSelRulePackageUris(), null, false);
						e.Handled = true;
					}

					break;

				case CmdIds.Refresh:

					if(_Info.Code.Equals("1264") && Explorer.IsActiveTab())
					{
						RefreshRulePackages();
						e.Handled = true;
					}

					break;
			}
		}

		/// <summary>
		/// Sets enabled states for the folder's commands: Clone and OpenEdit need exactly one row,
		/// Delete and Copy at least one, and Paste needs URIs on the clipboard.
		/// </summary>
		private void Plugin_IdeCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
		{
			var _Info = Folders.SelNodeInfo;

			switch(e.CmdId)
			{
				case CmdIds.CloneRulePackage: // Clone Rule Package Menu Option
				case CmdIds.OpenEdit:
					if(!_Info.RefTypeText.Equals("1264"))
						break;

					e.Enabled = Explorer.Browser.SelRowsSize == 1;
					e.Handled = true;
					break;

				case CmdIds.Delete: // Delete Rule Package Menu Option
					if(!_Info.RefTypeText.Equals("1264"))
						break;

					e.Enabled = Explorer.Browser.SelRowsSize > 0;
					e.Handled = true;
					break;

				case CmdIds.Copy: // Copy Rule Package Menu Option
					if(!_Info.RefTypeText.Equals("1264"))
						break;

					e.Enabled = Explorer.Browser.SelRowsSize > 0;
					e.Handled = true;
					break;

				case CmdIds.Paste: // Paste Rule Packages Menu Option
					if(!_Info.RefTypeText.Equals("1264"))
						break;

					e.Enabled = ClipboardManager.ContainsUris();
					e.Handled = true;
					break;

				// FilterResults is enabled and claimed for every folder, not only Rule Packages.
				case CmdIds.FilterResults:
					e.Enabled = true;
					e.Handled = true;
					break;

				case CmdIds.Refresh:

					if(_Info.Code.Equals("1264"))
					{
						e.Enabled = true;
						e.Handled = true;
					}

					break;
			}
		}

		private void Plugin_IdeFolderAfterSelect(object sender, IdeFolderNodeEventArgs e)
		{
			switch(e.NodeInfo.RefTypeText)
			{
				case "1264": // Rule Packages Folder
					ListRulePackages();
					e.Handled = true;
					break;
			}
		}

		/// <summary>
		/// Leaving the Rule Packages folder clears its documentation and cancels any pending fetch.
		/// </summary>
		private void Plugin_IdeFolderBeforeSelect(object sender, IdeFolderNodeEventArgs e)
		{
			switch(e.PrevNodeInfo.RefTypeText)
			{
				case "1264": // Rule Packages Folder
					ClearDocumentation();
					e.Handled = true;
					break;
			}
		}

		private void Plugin_IdeFolderToolTip(object sender, IdeFolderNodeToolTipEventArgs e)
		{
			if(!e.NodeInfo.RefTypeText.Equals("1264"))
				return;

			e.ToolTipTitle = e.Node.Text;
			e.ToolTipText = "Contains rule packages";
		}

		/// <summary>
		/// Reports API exceptions only in the extended version; a call from another thread is
		/// re-posted to the UI thread with BeginInvoke before the error list is touched.
		/// </summary>
		private void IntelligenceAPI_OnException(object sender, ExceptionEventArgs e)
		{
			if(!CommandLineArgs.Current.IsExtendedVersion)
				return;

			if(InvokeRequired)
			{
				BeginInvoke(new Action<object, ExceptionEventArgs>(IntelligenceAPI_OnException), new object[] { sender, e });
				return;
			}

			ErrorList.Add(e.Exception, "API", "Veldelia Intelligence", ErrorKind.Exception);
		}

		protected override bool IsKeyOwned(KeyInfo key)
		{
			// Claims the Rule Packages folder key, compared case-insensitively.
			return String.Compare(key.RefTypeText, "1264", StringComparison.OrdinalIgnoreCase) == 0;
		}

		/// <summary>
		/// Answers messages from other code; results travel back in WParam, and e.Handled tells the
		/// sender whether the request succeeded.
		/// </summary>
		private void Plugin_IdeMessage(object sender, IdeMsgEventArgs e)
		{
			switch(e.Msg)
			{
				case (IdeMsg)GiqMsg.NewRulePackage:
					if(ShowNewRulePackage())
					{
						e.WParam = _Manager.SelRulePackage;
						e.Handled = true;
					}
					break;
				case (IdeMsg)GiqMsg.EditRulePackage:
					e.Handled = ShowEditRulePackage(e.WParam.ToString());
					break;
				case (IdeMsg)GiqMsg.GetRulePackages:
					e.WParam = _Manager.RulePackages;
					e.Handled = true;
					break;
				case (IdeMsg)GiqMsg.SelectRule:
					// LParam may carry an owner window for the dialog; any other object becomes
					// null through the as cast.
					e.Handled = _Manager.ShowSelectRule(e.WParam.ToString(), e.LParam as IWin32Window) == DialogResult.OK;
					if(e.Handled)
						e.WParam = _Manager.SelRule;
					break;
			}
		}

		/// <summary>
		/// Subscribes the browser and pane handlers and the manager's package event;
		/// UninitializeBrowser removes them in reverse order.
		/// </summary>
		private void InitializeBrowser()
		{
			Logger.Add($"Initializing {Info.Name} Browser...");

			AddActions(new[] { 510, 961, 500 });
			AddActions(new[] { 758, 759, 804, 754, 755 });

			IdeBrowserDoubleClick += Plugin_IdeBrowserDoubleClick;
			IdeBrowserRightClick += Plugin_IdeBrowserRightClick;
			IdeBrowserSelectionChanged += Plugin_IdeBrowserSelectionChanged;
			IdePaneAction += Plugin_IdePaneAction;
			IdeInitiate += Plugin_IdeInitiate;

			_Manager.OnRulePackage += Manager_OnRulePackage;
		}

		private void UninitializeBrowser()
		{
			Logger.Add($"Uninitializing {Info.Name} Browser...");

			_Manager.OnRulePackage -= Manager_OnRulePackage;

			IdeInitiate -= Plugin_IdeInitiate;
			IdePaneAction -= Plugin_IdePaneAction;
			IdeBrowserSelectionChanged -= Plugin_IdeBrowserSelectionChanged;
			IdeBrowserRightClick -= Plugin_IdeBrowserRightClick;
			IdeBrowserDoubleClick -= Plugin_IdeBrowserDoubleClick;
			IdeFolderAfterSelect -= Plugin_IdeFolderAfterSelect;

			// Each designer is closed with an MDI-closing reason and disposed; failures are
			// swallowed per designer and the entry is removed anyway, so the loop always ends.
			try
			{
				while(_Designers.Count > 0)
				{
					// The first key is taken every time because the entry is removed at the end of
					// each pass.
					var _Id = _Designers.Keys[0];

					try
					{
						var _Designer = _Designers[_Id];

						_Designer.Close(new FormClosingEventArgs(CloseReason.MdiFormClosing, false));
						_Designer.Dispose();
					}
					catch {}

					_Designers.Remove(_Id);
				}
			}
			catch(Exception exception)
			{
				Logger.Add(exception);
			}
		}

		/// <summary>
		/// Registers menu icons under ids 103101 to 103105, the same ids as the actions added
		/// below, then places the commands on the ribbon Home view group or, without a ribbon, on a
		/// new toolbar with a Details popup.
		/// </summary>
		private void InitializeMenus()
		{
			Logger.Add($"Initializing {Info.Name} Menus...");

			ObteTo.Gdm.Resources.ResourceManager.MenuIcons.AddBitmap(GlobalResources.LoadGlbResBitmap(1824, ImageSize.Small), 103101);
			ObteTo.Gdm.Resources.ResourceManager.MenuIcons.AddBitmap(GlobalResources.LoadGlbResBitmap(1824, ImageSize.Small), 103102);
			ObteTo.Gdm.Resources.ResourceManager.MenuIcons.AddBitmap(GlobalResources.LoadGlbResBitmap(1262, ImageSize.Small), 103103);
			ObteTo.Gdm.Resources.ResourceManager.MenuIcons.AddBitmap(GlobalResources.LoadGlbResBitmap(1216, ImageSize.Small), 103104);
			ObteTo.Gdm.Resources.ResourceManager.MenuIcons.AddBitmap(GlobalResources.LoadGlbResBitmap(1553, ImageSize.Small), 103105);

			Menus.AddAction(641, "New &Rule Package", "Create new Rule Package", "Create new Rule Package", IdeCmdActionState.Enabled | IdeCmdActionState.Visible);
			Menus.AddAction(103101, "Details\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0", "Rule Package Details", "View rule package details", IdeCmdActionState.Enabled | IdeCmdActionState.Applicable | IdeCmdActionState.Visible | IdeCmdActionState.Instance);
			Menus.AddAction(103102, "&Details", String.Empty, "View rule package details", IdeCmdActionState.Enabled | IdeCmdActionState.Applicable | IdeCmdActionState.Visible | IdeCmdActionState.Instance);
			Menus.AddAction(103103, "&Rules", String.Empty, "View rule package rules", IdeCmdActionState.Enabled | IdeCmdActionState.Applicable | IdeCmdActionState.Visible | IdeCmdActionState.Instance);
			Menus.AddAction(103104, "&Functions", String.Empty, "View rule package functions", IdeCmdActionState.Enabled | IdeCmdActionState.Applicable | IdeCmdActionState.Visible | IdeCmdActionState.Instance);
			Menus.AddAction(103105, "&Imports", String.Empty, "View rule package imports", IdeCmdActionState.Enabled | IdeCmdActionState.Applicable | IdeCmdActionState.Visible | IdeCmdActionState.Instance);

			Menus.FileNewMenu.AddEx(XTPControlType.xtpControlButton, 641, "&Rule Package", CommandBarControlOption.BeginGroup);
			Menus.StdToolBarNewMenu.AddEx(XTPControlType.xtpControlButton, 641, "&Rule Package", CommandBarControlOption.BeginGroup);

			if(Menus.RibbonUI)
			{
				var _Group = Menus.HomeViewGroup;

				_Group.AddEx(XTPControlType.xtpControlButton, 103102, CommandBarControlOption.BeginGroup);
				_Group.AddEx(XTPControlType.xtpControlButton, 103103, CommandBarControlOption.BeginGroup);
				_Group.AddEx(XTPControlType.xtpControlButton, 103104, CommandBarControlOption.None);
				_Group.AddEx(XTPControlType.xtpControlButton, 103105, CommandBarControlOption.None);
			}
			else
			{
				_Toolbar = Menus.AddToolBar("Rule Packages", XTPBarPosition.xtpBarTop);
				Menus.DockToRightOf(_Toolbar, Menus.ChartToolBar);
				_Toolbar.AddEx(XTPControlType.xtpControlButton, 641);

				var _RulePackageDetailsCommand = _Toolbar.AddEx(XTPControlType.xtpControlPopup, 103101, CommandBarControlOption.BeginGroup | CommandBarControlOption.IconAndCaption);
				_RulePackageDetailsCommand.Width = 90;
				_RulePackageDetailsCommand.AddEx(XTPControlType.xtpControlButton, 103102, CommandBarControlOption.None);
				_RulePackageDetailsCommand.AddEx(XTPControlType.xtpControlButton, 103103, CommandBarControlOption.BeginGroup);
				_RulePackageDetailsCommand.AddEx(XTPControlType.xtpControlButton, 103104, CommandBarControlOption.None);
				_RulePackageDetailsCommand.AddEx(XTPControlType.xtpControlButton, 103105, CommandBarControlOption.None);
			}

			// Command handlers are attached last, after every command they serve has been created.
			AddActions(new[] { 641 });

			IdeMessage += Plugin_IdeMessage;
			IdeCmdExecute += Plugin_IdeCmdExecute;
			IdeCmdUpdate += Plugin_IdeCmdUpdate;
		}

		/// <summary>
		/// Mirrors InitializeMenus: handlers are detached first, then controls, toolbar and icons
		/// are removed.
		/// </summary>
		private void UninitializeMenus()
		{
			Logger.Add($"Uninitializing {Info.Name} Menus...");

			IdeCmdUpdate -= Plugin_IdeCmdUpdate;
			IdeCmdExecute -= Plugin_IdeCmdExecute;
			IdeMessage -= Plugin_IdeMessage;

			if(Menus.RibbonUI)
			{
				var _Group = Menus.HomeViewGroup;

				_Group.Remove(103102);
				_Group.Remove(103103);
				_Group.Remove(103104);
				_Group.Remove(103105);
			}
			else if(_Toolbar != null)
			{
				_Toolbar.Delete();
				_Toolbar = null;
			}

			Menus.FileNewMenu.Controls.Remove(641);
			Menus.StdToolBarNewMenu.Controls.Remove(641);

			ObteTo.Gdm.Resources.ResourceManager.MenuIcons.RemoveIcon(103101);
			ObteTo.Gdm.Resources.ResourceManager.MenuIcons.RemoveIcon(103102);
			ObteTo.Gdm.Resources.ResourceManager.MenuIcons.RemoveIcon(103103);
			ObteTo.Gdm.Resources.ResourceManager.MenuIcons.RemoveIcon(103104);
			ObteTo.Gdm.Resources.ResourceManager.MenuIcons.RemoveIcon(103105);
		}

		private void InitializeFolders()
		{
			Logger.Add($"Initializing {Info.Name} Folders...");

			// The node key, image key and reference type all use "1264", the value every handler
			// checks to recognise this folder.
			Folders.PluginsNode.Nodes.Add(KeyInfo.GetKey("1264", 0, "1264"), "Rule Packages", "1264", "1264").Tag = "Contains rule packages";

			IdeFolderAfterSelect += Plugin_IdeFolderAfterSelect;
			IdeFolderBeforeSelect += Plugin_IdeFolderBeforeSelect;
			IdeFolderToolTip += Plugin_IdeFolderToolTip;
		}

		private void UninitializeFolders()
		{
			Logger.Add($"Uninitializing {Info.Name} Folders...");

			IdeFolderToolTip -= Plugin_IdeFolderToolTip;
			IdeFolderAfterSelect -= Plugin_IdeFolderAfterSelect;
			IdeFolderBeforeSelect -= Plugin_IdeFolderBeforeSelect;

			Folders.PluginsNode.Nodes.RemoveByKey(KeyInfo.GetKey("1264", 0, "1264"));
		}

		/// <summary>
		/// The manager is created before the Initialize calls because InitializeBrowser subscribes
		/// to its OnRulePackage event.
		/// </summary>
		protected override void OnStartup()
		{
			Logger.Add($"Starting up {Info.Name}...");

			_Manager = new IntelligenceManager(IdeApp);

			_Manager.IntelligenceAPI.OnException += IntelligenceAPI_OnException;

			InitializeFolders();
			InitializeMenus();
			InitializeBrowser();

			if(GlobalSettings.CachingMode == CachingMode.Preload)
			{
				// In preload mode, reading RulePackages on a pool thread loads the list early; the
				// boolean result is discarded.
				Task.Run(() => _Manager.RulePackages != null);
			}
		}

		/// <summary>
		/// Clears documentation first so no background fetch completes against a disposed manager,
		/// then tears down in reverse startup order; any failure is logged, not thrown.
		/// </summary>
		protected override void OnShutdown(int reason)
		{
			try
			{
				Logger.Add($"Shutting down {Info.Name}...");

				ClearDocumentation();
				UninitializeBrowser();
				UninitializeMenus();
				UninitializeFolders();

				_Manager.IntelligenceAPI.OnException -= IntelligenceAPI_OnException;
				_Manager.Dispose();
				_Manager = null;
			}
			catch(Exception e)
			{
				Logger.Add(e);
			}
		}

	#endregion
	}
}
