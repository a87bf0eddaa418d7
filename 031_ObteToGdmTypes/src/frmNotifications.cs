/*
 * Lets the user manage notification alert groups in one window: a main grid of groups plus three
 * detail grids for events, policies and users, each hosted in a docking pane. Load registers the
 * command actions, builds either a ribbon or a toolbar, creates the panes and grid columns, and
 * then calls LoadAlertGroups, which adds one row per group from the manager and stores the
 * NotificationAlert in the row's Tag. Command ids reach CmdBar1_Execute and dispatch to the
 * create, edit, delete, enable, events, policies and users actions. Those actions check
 * PolicyControl rights for public groups, call the manager, and then redraw, reload or re-run
 * rptAlerts_SelectionChanged. That handler recomputes _ReadOnly and rebuilds all three detail
 * grids from the tags of the selected rows, and CmdBar1_UpdateEvent uses the selection count and
 * _ReadOnly to enable or disable commands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using AxXtremeReportControl;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Base;
using Strings = ObteTo.Gdm.Core.Strings;
using Ixbetia.WinACL;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeReportControl;

namespace ObteTo.Gdm.Types
{
    internal partial class frmNotifications : Form
    {
        /// <summary>
        /// The manager supplies the alert groups, the event, user and workgroup catalogs, the
        /// rights checks and every dialog. It also holds the callbacks that the events and policies
        /// dialogs call on save.
        /// </summary>
        private readonly TypesManager _MngRef;
        /// <summary>
        /// Read once in the constructor. The preview drawing compares it with each alert's UserId
        /// to decide whether to append the creator's name.
        /// </summary>
        private readonly int _UserId;
        /// <summary>
        /// Used only by rptAlerts_DrawPreviewItem to turn a creator's user id into a full name.
        /// </summary>
        private readonly Users _Users;

        /// <summary>
        /// Created in Load by both the ribbon branch and the toolbar branch, so it is set before
        /// any ControlNotify can read its Text.
        /// </summary>
        private CommandBarEdit _CmdFilter;
        /// <summary>
        /// A single popup bar shared by the grid context menu and the pane menu. Each caller clears
        /// it before adding items and clears it again after ShowPopup.
        /// </summary>
        private CommandBar _CmdPopup;
        /// <summary>
        /// The four option images are loaded in Load before LoadAlertGroups runs, so they are
        /// present when the first preview is drawn.
        /// </summary>
        private Image _DirectAlert;
        private Image _DirectEmail;
        private Image _DigestEmail;
        private Image _SummaryEmail;
        /// <summary>
        /// True only when exactly one row is selected and PolicyControl refuses an update on its
        /// URI. With several rows selected it is false, so the multi-row actions run their own
        /// rights checks.
        /// </summary>
        private bool _ReadOnly;
        /// <summary>
        /// Reentry flag for RefreshAlertGroups.
        /// </summary>
        private bool _IsBusy;

        /// <summary>
        /// An 8-point font in the message box font family. All preview text is both measured and
        /// drawn with it, so the measured widths match the text actually drawn.
        /// </summary>
        private readonly Font _Font = new Font(SystemFonts.MessageBoxFont.FontFamily, 8F);
        /// <summary>
        /// Group captions for the Scope item. The alerts grid groups by that column, so private and
        /// public groups appear under these two headings.
        /// </summary>
        private const string PRIVATE_GROUP = "My Alert Groups";
        private const string PUBLIC_GROUP = "Public Alert Groups";

        /// <summary>
        /// Only stores references here; no data is read until the Load event calls LoadAlertGroups.
        /// </summary>
        public frmNotifications(TypesManager manager)
        {
            InitializeComponent();

            _MngRef = manager;
            _UserId = _MngRef.API.PolicyControl.UserId;
            _Users = _MngRef.Security.Users;
        }

        /// <summary>
        /// After the wizard returns OK, the manager's SelAlertGroup is taken as the new group and
        /// one row is built with the same four items, in the same order, as LoadAlertGroups.
        /// EditAlertGroup writes to item indexes 1 and 2, so that order must stay the same in both
        /// places.
        /// </summary>
        private void NewAlertGroup()
        {
            if (_MngRef.ShowNewAlertGroupWizard() != DialogResult.OK)
            {
                return;
            }

            // The record is added before Populate because rows exist only after Populate, and
            // FindRow below needs the row built for this record.
            var rwAlert = rptAlerts.Records.Add();
            var ntAlert = _MngRef.SelAlertGroup;

            // The icon depends on the scope: 1582 for public groups and 1562 for all others.
            rwAlert.AddItem(string.Empty).Icon = ntAlert.Type == NotificationAlertType.Public ? 1582 : 1562;
            rwAlert.AddItem(Strings.Trim(ntAlert.Name));

            // A missing expiry is paired with "Never". A set expiry is passed as is while it lies
            // in the future; if it has already passed, DateTime.MinValue is passed with the
            // "Expired" text instead. For example, an expiry of yesterday becomes
            // DateTime.MinValue.
            if (ntAlert.Expires.IsMissing())
            {
                rwAlert.AddItem(ntAlert.Expires, GlobalSettings.ShortDateTimeFormat, "Never", null);
            }
            else
            {
                rwAlert.AddItem(ntAlert.Expires > DateTime.Now ? ntAlert.Expires : DateTime.MinValue,
                    GlobalSettings.ShortDateTimeFormat, "Expired", null);
            }

            // The scope item carries no text, only a GroupCaption. Grouping on column 3 uses that
            // caption as the heading for the group.
            rwAlert.AddItem(string.Empty).GroupCaption = ntAlert.Type == NotificationAlertType.Public 
                ? PUBLIC_GROUP : PRIVATE_GROUP;
            // Every other method recovers the alert by casting the row's Record.Tag, so each data
            // row must carry one.
            rwAlert.Tag = ntAlert;
            // The visible preview is drawn by rptAlerts_DrawPreviewItem from the tagged alert, not
            // from this text.
            rwAlert.PreviewText = string.Empty;

            // Populate must run before FindRow, so the new record has a row that can be focused,
            // selected and scrolled into view.
            rptAlerts.Populate();
            rptAlerts.FocusedRow = rptAlerts.Rows.FindRow(rwAlert);
            rptAlerts.FocusedRow.Selected = true;
            rptAlerts.FocusedRow.EnsureVisible();

            // Gives the grid keyboard focus back after the wizard closes, so shortcuts act on the
            // new row.
            rptAlerts.Select();
            rptAlerts.Focus();
        }

        /// <summary>
        /// Works on the first selected row. The toolbar and menu command is enabled only for a
        /// single selection with _ReadOnly false, and the double-click path checks the count
        /// itself.
        /// </summary>
        private void EditAlertGroup()
        {
            var rwAlert = rptAlerts.SelectedRows.get_Row(0).Record;
            var ntAlert = (NotificationAlert)rwAlert.Tag;

            // After OK the row is refreshed from the same alert object that was passed to the
            // dialog, so it shows whatever name and expiry that object now holds.
            if (_MngRef.ShowEditAlertGroup(ntAlert) != DialogResult.OK)
            {
                return;
            }

            // Index 1 is the name item and index 2 the expiry item, as added by LoadAlertGroups
            // and NewAlertGroup. The expiry uses the same Never/Expired rules.
            rwAlert[1].Value = Strings.Trim(ntAlert.Name);

            if (ntAlert.Expires.IsMissing())
            {
                rwAlert[2].SetValue(ntAlert.Expires, GlobalSettings.ShortDateTimeFormat, "Never", null);
            }
            else
            {
                rwAlert[2].SetValue(ntAlert.Expires > DateTime.Now ? ntAlert.Expires : DateTime.MinValue,
                    GlobalSettings.ShortDateTimeFormat, "Expired", null);
            }

            // Re-running the selection handler brings _ReadOnly and the detail grids up to date
            // with the edited group.
            rptAlerts.Populate();
            rptAlerts_SelectionChanged(rptAlerts, EventArgs.Empty);
        }

        /// <summary>
        /// Has two branches. The single-row branch confirms using the group name, checks the delete
        /// right only for a public group, and deletes one group. The multi-row branch confirms
        /// using the count, checks rights for all public groups in one call, and deletes by ids. In
        /// both branches a failed delete reloads the full list, so the grid matches the manager
        /// again.
        /// </summary>
        private void DeleteAlertGroup()
        {
            NotificationAlert ntAlert;

            if (rptAlerts.SelectedRows.Count == 1)
            {
                ntAlert = (NotificationAlert)rptAlerts.SelectedRows.get_Row(0).Record.Tag;

                if (TaskDialog.Show(ResModule.LoadResString(255, ntAlert.Name),
                    icon: TaskDialogIcon.Question, buttons: TaskDialogButton.Yes | TaskDialogButton.No) != TaskDialogButton.Yes)
                {
                    return;
                }

                // The right is checked after the user confirms. Private groups skip the check
                // entirely.
                if (ntAlert.Type == NotificationAlertType.Public && !_MngRef.PolicyControl.CanDelete(ntAlert.Uri))
                {
                    ErrorDialog.Show(GenericError.AccessDenied, ntAlert.Uri);
                    return;
                }
            
                if (_MngRef.DeleteAlertGroup(ntAlert))
                {
                    // On success only the selected rows are removed, with no reload. The selection
                    // handler then empties the detail grids for the now-empty selection.
                    rptAlerts.RemoveSelected();
                    rptAlerts_SelectionChanged(rptAlerts, EventArgs.Empty);
                }
                else
                {
                    RefreshAlertGroups();
                }

                // Ends the single-row branch so that it never falls through into the multi-row
                // prompt.
                return;
            }

            if (TaskDialog.Show(ResModule.LoadResString(256, rptAlerts.SelectedRows.Count),
                icon: TaskDialogIcon.Question, buttons: TaskDialogButton.Yes | TaskDialogButton.No) != TaskDialogButton.Yes)
            {
                return;
            }

            // Only public groups go into the rights check. When none are selected, the check is
            // skipped.
            var ntAlerts = new NotificationAlerts(rptAlerts.GetSelItems<NotificationAlert>());

            var ntPublic = ntAlerts.Where(p => p.Type == NotificationAlertType.Public).ToArray();

            if (ntPublic.Length != 0 && !_MngRef.PolicyControl.CanDelete(ntPublic.GetUris()))
            {
                ErrorDialog.Show(GenericError.AccessDenied);
                return;
            }

            // All selected groups are deleted in one manager call by id. The result is a single
            // bool, so success or failure applies to the whole batch.
            if (_MngRef.DeleteAlertGroups(ntAlerts.GetIds()))
            {
                rptAlerts.RemoveSelected();
                rptAlerts_SelectionChanged(rptAlerts, EventArgs.Empty);
            }
            else
            {
                RefreshAlertGroups();
            }
        }

        /// <summary>
        /// Works on every selected row. Only the public groups are checked for the update right, in
        /// one call, and a refusal stops the whole action. On OK just a Redraw follows, because the
        /// options appear only in the custom-drawn preview and no record item changes.
        /// </summary>
        private void EditAlertOptions()
        {
            var ntAlerts = new NotificationAlerts(rptAlerts.GetSelItems<NotificationAlert>());
            var ntAlert = ntAlerts.Where(p => p.Type == NotificationAlertType.Public).ToArray();

            if (ntAlert.Length != 0 && !_MngRef.PolicyControl.CanUpdate(ntAlert.GetUris()))
            {
                ErrorDialog.Show(GenericError.UpdateDenied);
                return;
            }

            if (_MngRef.ShowEditAlertOptions(ntAlerts.GetIds()) == DialogResult.OK)
            {
                rptAlerts.Redraw();
            }
        }

        /// <summary>
        /// The state to apply comes from CmdBar1_Execute as the opposite of the menu item's check
        /// mark. For example, if every selected group is enabled, the item is checked and false is
        /// passed here, which disables them all.
        /// </summary>
        private void EnableAlertGroups(bool state)
        {
            var ntAlerts = new NotificationAlerts(rptAlerts.GetSelItems<NotificationAlert>());
            var ntAlert = ntAlerts.Where(p => p.Type == NotificationAlertType.Public).ToArray();

            if (ntAlert.Length != 0 && !_MngRef.PolicyControl.CanUpdate(ntAlert.GetUris()))
            {
                ErrorDialog.Show(GenericError.UpdateDenied);
                return;
            }

            if (_MngRef.EnableAlertGroups(ntAlerts.GetIds(), state))
            {
                rptAlerts.Redraw();
            }
        }

        /// <summary>
        /// Returns true only when every selected alert is enabled; an empty selection also gives
        /// true. With a mix of enabled and disabled groups the menu item shows unchecked, so
        /// choosing it enables all of them.
        /// </summary>
        private bool GetEnabledState()
        {
            var itemsQuery = rptAlerts.SelectedRows.Cast<ReportRow>().Select(rw => (NotificationAlert)rw.Record.Tag);
            return itemsQuery.All(alert => alert.IsEnabled);
        }

        /// <summary>
        /// Rebuilds the alerts grid from the manager's AlertGroups, one row per group, with the
        /// same items as NewAlertGroup. Any earlier selection is lost; RefreshAlertGroups restores
        /// it by id. The closing selection-handler call refills the detail grids for whatever is
        /// selected after Populate.
        /// </summary>
        private void LoadAlertGroups()
        {
            // Clearing and populating first leaves no stale rows even when the manager returns no
            // groups.
            rptAlerts.Records.DeleteAll();
            rptAlerts.Populate();

            foreach (var ntAlert in _MngRef.AlertGroups)
            {
                var rwAlert = rptAlerts.Records.Add();

                rwAlert.AddItem(string.Empty).Icon = ntAlert.Type == NotificationAlertType.Public ? 1582 : 1562;
                rwAlert.AddItem(Strings.Trim(ntAlert.Name));

                if (ntAlert.Expires.IsMissing())
                {
                    rwAlert.AddItem(ntAlert.Expires, GlobalSettings.ShortDateTimeFormat, "Never", null);
                }
                else
                {
                    rwAlert.AddItem(ntAlert.Expires > DateTime.Now ? ntAlert.Expires : DateTime.MinValue,
                        GlobalSettings.ShortDateTimeFormat, "Expired", null);
                }

                rwAlert.AddItem(string.Empty).GroupCaption = ntAlert.Type == NotificationAlertType.Public 
                    ? PUBLIC_GROUP : PRIVATE_GROUP;
                rwAlert.PreviewText = string.Empty;
                rwAlert.Tag = ntAlert;
            }

            rptAlerts.Select();
            rptAlerts.Populate();
            rptAlerts_SelectionChanged(rptAlerts, EventArgs.Empty);
        }

        private void RefreshAlertGroups()
        {
            // Guards against reentry, for example F5 pressed while a load is running. It is
            // reset even if LoadAlertGroups throws, so later refreshes still run.
            if (_IsBusy)
            {
                return;
            }

            _IsBusy = true;

            try
            {
                using (new WaitCursor())
                {
                    // Selected ids are captured before anything is cleared, because the row tags
                    // are gone after the reload. The HashSet makes the lookup per row cheap and
                    // merges duplicates.
                    var ids = new HashSet<int>(rptAlerts.SelectedRows.Cast<ReportRow>()
                        .Select(rw => ((NotificationAlert)rw.Record.Tag).Id));

                    // The reset runs before the reload, so LoadAlertGroups and the event catalog
                    // lookups in ShowEvents read what the manager holds after it.
                    _MngRef.ResetTypes(MetaType.NotificationAlerts | MetaType.NotificationEvents);

                    // The events and policies grids are emptied here. The final selection-handler
                    // call fills them again, and ShowUsers clears its own grid.
                    rptPolicies.Records.DeleteAll();
                    rptPolicies.Populate();

                    rptEvents.Records.DeleteAll();
                    rptEvents.Populate();

                    rptAlerts.Records.DeleteAll();
                    rptAlerts.Populate();

                    LoadAlertGroups();

                    // Reselection matches by alert id and skips group rows, whose records carry no
                    // alert. Ids that no longer exist are simply left out; for example, with {3,
                    // 7} saved and group 7 gone, only group 3 is selected again.
                    if (ids.Count > 0)
                    {
                        rptAlerts.SelectedRows.DeleteAll();
                        rptAlerts.SelectedRows.AddRange(rptAlerts.Rows.Cast<ReportRow>().Where(rw => !rw.GroupRow && 
                            ids.Contains(((NotificationAlert)rw.Record.Tag).Id)));
                    }

                    // Runs once more after the selection is restored, so _ReadOnly and the detail
                    // grids reflect the reselected rows rather than the state LoadAlertGroups
                    // left.
                    rptAlerts_SelectionChanged(rptAlerts, EventArgs.Empty);
                }
            }
            finally
            {
                    _IsBusy = false;
            }
        }

        /// <summary>
        /// Works on the first selected row and requires the update right only for a public group.
        /// The callback is registered before the dialog opens, so the dialog's Save goes through
        /// EventsDialog_OnAction and UpdateEvents, which write a clone of the group.
        /// </summary>
        private void AddRemoveEvents()
        {
            var ntAlert = (NotificationAlert)rptAlerts.SelectedRows.get_Row(0).Record.Tag;

            if (ntAlert.Type == NotificationAlertType.Public && !_MngRef.PolicyControl.CanUpdate(ntAlert.Uri))
            {
                ErrorDialog.Show(GenericError.UpdateDenied);
                return;
            }

            _MngRef.Callback = EventsDialog_OnAction;

            // A group without events gets an empty collection, so the dialog always receives a
            // list to edit. The collection is stored on the row's own alert object.
            if (!ntAlert.HasEvents)
            {
                ntAlert.Events = new NotificationEvents();
            }

            // After OK the selection handler runs again, so the events grid shows the saved list.
            if (_MngRef.ShowSelectNotificationEvents(ntAlert.Events, this) == DialogResult.OK)
            {
                rptAlerts_SelectionChanged(rptAlerts, EventArgs.Empty);
            }
        }

        /// <summary>
        /// An empty list needs confirmation first, and only a No answer returns false; any other
        /// answer lets the save go on. The alert is cloned, so the row's own object is not touched
        /// here, and it is passed by ref, so the manager may replace the clone. The bool becomes
        /// the dialog's e.Cancel.
        /// </summary>
        private bool UpdateEvents(NotificationEvents events)
        {
            if (events.Count == 0 && TaskDialog.Show(ResModule.LoadResString(248), icon: TaskDialogIcon.Question,
                buttons: TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
            {
                return false;
            }

            var ntAlert = ((NotificationAlert)rptAlerts.SelectedRows.get_Row(0).Record.Tag).Clone();

            ntAlert.Events = events;

            return _MngRef.UpdateAlertGroup(ref ntAlert);
        }

        /// <summary>
        /// Lists the union of events across all selected groups. Group rows are skipped and groups
        /// without events add nothing. For example, two groups that both contain event 12 give a
        /// single row for 12.
        /// </summary>
        private void ShowEvents()
        {
            rptEvents.Records.DeleteAll();
            rptEvents.Populate();

            var eventsQuery = from rwAlert in rptAlerts.SelectedRows.Cast<ReportRow>()
                where !rwAlert.GroupRow
                select (NotificationAlert)rwAlert.Record.Tag into ntAlert
                where ntAlert.HasEvents
                from ev in ntAlert.Events
                select ev;

            var ntEvents = new NotificationEvents();

            foreach (var ntEvent in eventsQuery)
            {
                // Duplicates are detected by event id, so the first occurrence wins and later
                // copies are ignored.
                if (!ntEvents.Contains(ntEvent.Id))
                {
                    // The event is looked up in the manager's full catalog so the row shows its
                    // Module, Entity and Action. Events no longer in the catalog are skipped.
                    var ntEventFull = _MngRef.NotificationEvents.Find(ntEvent.Id);

                    if (ntEventFull != null)
                    {
                        ntEvents.Add(ntEventFull);
                    }
                }
            }

            // Sorting happens once, after de-duplication, so the rows are added in the
            // collection's sort order.
            ntEvents.Sort();

            foreach (var ntEvent in ntEvents)
            {
                var rwEvent = rptEvents.Records.Add();

                rwEvent.AddItem(string.Empty).Icon = 1142;
                rwEvent.AddItem(Strings.Trim(ntEvent.Name));
                rwEvent.AddItem(Strings.Trim(ntEvent.Module));
                rwEvent.AddItem(Strings.Trim(ntEvent.Entity));
                rwEvent.AddItem(Strings.Trim(ntEvent.Action));
                rwEvent.Tag = ntEvent;
            }

            rptEvents.Populate();
        }

        /// <summary>
        /// Follows the same steps as AddRemoveEvents, but the callback is set on the Security
        /// object. The dialog receives ntAlert.Policies converted by ToPolicies, and
        /// PoliciesDialog_OnAction converts the result back.
        /// </summary>
        private void AddRemovePolicies()
        {
            var ntAlert = (NotificationAlert)rptAlerts.SelectedRows.get_Row(0).Record.Tag;

            if (ntAlert.Type == NotificationAlertType.Public && !_MngRef.PolicyControl.CanUpdate(ntAlert.Uri))
            {
                ErrorDialog.Show(GenericError.UpdateDenied);
                return;
            }

            _MngRef.Security.Callback = PoliciesDialog_OnAction;

            // A group without policies gets an empty collection on its own object before
            // conversion, so ToPolicies has a list to work on.
            if (!ntAlert.HasPolicies)
            {
                ntAlert.Policies = new NotificationPolicies();
            }

            if (_MngRef.Security.ShowSelectPolicies(ntAlert.Policies.ToPolicies(), this) == DialogResult.OK)
            {
                rptAlerts_SelectionChanged(rptAlerts, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Unlike UpdateEvents, an empty policy list is saved without asking. The clone keeps the
        /// row's own alert object unchanged here.
        /// </summary>
        private bool UpdatePolicies(NotificationPolicies policies)
        {
            var ntAlert = ((NotificationAlert)rptAlerts.SelectedRows.get_Row(0).Record.Tag).Clone();

            ntAlert.Policies = policies;

            return _MngRef.UpdateAlertGroup(ref ntAlert);
        }

        /// <summary>
        /// Lists the union of policies across the selected groups, de-duplicated by Uri. Unlike
        /// events, the policies are shown exactly as stored on the alert, with no catalog lookup.
        /// </summary>
        private void ShowPolicies()
        {
            rptPolicies.Records.DeleteAll();
            rptPolicies.Populate();

            var policiesQuery = from rwAlert in rptAlerts.SelectedRows.Cast<ReportRow>()
                where !rwAlert.GroupRow
                select (NotificationAlert)rwAlert.Record.Tag into ntAlert
                where ntAlert.HasPolicies
                from pl in ntAlert.Policies
                select pl;

            var ntPolicies = new NotificationPolicies();

            foreach (var ntPolicy in policiesQuery)
            {
                if (!ntPolicies.Contains(ntPolicy.Uri))
                {
                    ntPolicies.Add(ntPolicy);
                }
            }

            ntPolicies.Sort();

            foreach (var ntPolicy in ntPolicies)
            {
                var rwPolicy = rptPolicies.Records.Add();

                rwPolicy.AddItem(string.Empty).Icon = 1605;
                rwPolicy.AddItem(Strings.Trim(ntPolicy.Uri));
                rwPolicy.Tag = ntPolicy;
            }

            rptPolicies.Populate();
        }

        /// <summary>
        /// Users can be chosen only for a public group with the update right. A private group gets
        /// the same UpdateDenied error as a refused right. The edit dialog opens on its Users page,
        /// and after OK the detail grids are rebuilt.
        /// </summary>
        private void SelectUsers()
        {
            var ntAlert = (NotificationAlert)rptAlerts.SelectedRows.get_Row(0).Record.Tag;

            if (ntAlert.Type != NotificationAlertType.Public || !_MngRef.PolicyControl.CanUpdate(ntAlert.Uri))
            {
                ErrorDialog.Show(GenericError.UpdateDenied);
                return;
            }

            if (_MngRef.ShowEditAlertGroup(ntAlert, AlertGroupPage.Users, this) == DialogResult.OK)
            {
                rptAlerts_SelectionChanged(rptAlerts, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Does nothing unless Is5X is set, so the users grid keeps whatever it had; Load closes
        /// the users pane in that case. Otherwise it collects the user entries of all selected
        /// groups and splits them into workgroups and users. Each entry is resolved through the
        /// Security catalogs by UserId, and entries not found there are dropped.
        /// </summary>
        private void ShowUsers()
        {
            if (!_MngRef.API.Is5X)
            {
                return;
            }

            rptUsers.Records.DeleteAll();
            rptUsers.Populate();

            var ntUsers = new Users();
            var ntWorkgroups = new Workgroups();
            var usersQuery = from rwAlert in rptAlerts.SelectedRows.Cast<ReportRow>()
                where !rwAlert.GroupRow
                select (NotificationAlert)rwAlert.Record.Tag into ntAlert
                where ntAlert.HasUsers
                from us in ntAlert.Users
                select us;

            foreach (var ntUser in usersQuery)
            {
                // For workgroup entries, UserId holds the workgroup's id and is looked up in the
                // Workgroups catalog rather than in Users.
                if (ntUser.Type == NotificationUserType.Workgroup)
                {
                    if (!ntWorkgroups.Contains(ntUser.UserId))
                    {
                        var ntWorkgroup = _MngRef.Security.Workgroups.Find(ntUser.UserId);

                        if (ntWorkgroup != null)
                        {
                            ntWorkgroups.Add(ntWorkgroup);
                        }
                    }
                }
                else if (!ntUsers.Contains(ntUser.UserId))
                {
                    var ntUserNew = _MngRef.Security.Users.Find(ntUser.UserId);

                    if (ntUserNew != null)
                    {
                        ntUsers.Add(ntUserNew);
                    }
                }
            }

            // Each kind is sorted separately. Workgroup rows are added before user rows, and
            // grouping on column 2 places them under the "Workgroups" and "Users" captions.
            ntWorkgroups.Sort();

            foreach (var ntWorkgroup in ntWorkgroups)
            {
                var rwUser = rptUsers.Records.Add();

                rwUser.AddItem(string.Empty).Icon = 1609;
                rwUser.AddItem(Strings.Trim(ntWorkgroup.Name));
                rwUser.AddItem(string.Empty).GroupCaption = "Workgroups";
                rwUser.Tag = ntWorkgroup;
            }

            ntUsers.Sort();

            foreach (var ntUser in ntUsers)
            {
                var rwUser = rptUsers.Records.Add();

                rwUser.AddItem(string.Empty).Icon = 1603;
                rwUser.AddItem(Strings.Trim(ntUser.FullName));
                rwUser.AddItem(string.Empty).GroupCaption = "Users";
                rwUser.Tag = ntUser;
            }

            rptUsers.Populate();
        }

        /// <summary>
        /// Turns the option flags into a list whose order is fixed by the checks below. That order
        /// is the order in which the preview draws the options. For example, DirectEmail |
        /// SummaryEmail gives two entries, Direct Email then Daily Email.
        /// </summary>
        private List<KeyValuePair<AlertOption, string>> GetAlertOptions(AlertOption options)
        {
            var lstOptions = new List<KeyValuePair<AlertOption, string>>();

            if (options.HasFlag(AlertOption.DirectAlert))
            {
                lstOptions.Add(new KeyValuePair<AlertOption, string>(AlertOption.DirectAlert, "Direct Alert"));
            }

            if (options.HasFlag(AlertOption.DirectEmail))
            {
                lstOptions.Add(new KeyValuePair<AlertOption, string>(AlertOption.DirectEmail, "Direct Email"));
            }

            if (options.HasFlag(AlertOption.DigestEmail))
            {
                lstOptions.Add(new KeyValuePair<AlertOption, string>(AlertOption.DigestEmail, "Hourly Email"));
            }

            if (options.HasFlag(AlertOption.SummaryEmail))
            {
                lstOptions.Add(new KeyValuePair<AlertOption, string>(AlertOption.SummaryEmail, "Daily Email"));
            }

            return lstOptions;
        }

        /// <summary>
        /// Draws two lines inside the preview area. The first line has an image and a label for
        /// each alert option, laid out left to right. The second line has the enabled state and the
        /// description, cut with an ellipsis. The area is inset 18 pixels on the left and about 22
        /// on the right; for example, left 0 and right 500 give x 18 and width 460. It is also 5
        /// pixels shorter than the row.
        /// </summary>
        private void rptAlerts_DrawPreviewItem(object sender, _DReportControlEvents_DrawPreviewItemEvent e)
        {
            var ntAlert = (NotificationAlert)((ReportRow)e.row).Record.Tag;

            var rcArea = new Rectangle(e.left + 18, e.top, e.right - (e.left + 40), e.bottom - e.top - 5);
            var colorForeground = Color.FromArgb(75, 75, 75);

            // The Graphics object wraps the device context supplied by the event and is disposed
            // at the end, once drawing is done.
            var pDC = Graphics.FromHdc(new IntPtr(e.hDC));

            var left = rcArea.Left;
            var lstOptions = GetAlertOptions(ntAlert.AlertOptions);

            // Each option advances left by 16 for its image plus the measured width of its label,
            // so the next option starts right after it.
            for (var index = 0; index < lstOptions.Count; index++)
            {
                var opt = lstOptions[index];
                string strOption;
                Size szOption;

                switch (opt.Key)
                {
                    case AlertOption.DirectAlert:
                        // Each case draws its own image at the current left edge, then a label
                        // that repeats the list's text. The label gets a trailing ", " unless it
                        // is the last option.
                        pDC.DrawImage(_DirectAlert, new Point(left, rcArea.Top));
                        left += 16;
                        strOption = "Direct Alert" + (index < lstOptions.Count - 1 ? ", " : string.Empty);
                        TextRenderer.DrawText(pDC, strOption, _Font, new Point(left, rcArea.Top), colorForeground);
                        szOption = TextRenderer.MeasureText(strOption, _Font);
                        left += szOption.Width;
                        break;

                    case AlertOption.DirectEmail:
                        // Drawn one pixel higher than the other option images.
                        pDC.DrawImage(_DirectEmail, new Point(left, rcArea.Top - 1));
                        left += 16;
                        strOption = "Direct Email" + (index < lstOptions.Count - 1 ? ", " : string.Empty);
                        TextRenderer.DrawText(pDC, strOption, _Font, new Point(left, rcArea.Top), colorForeground);
                        szOption = TextRenderer.MeasureText(strOption, _Font);
                        left += szOption.Width;
                        break;

                    case AlertOption.DigestEmail:
                        pDC.DrawImage(_DigestEmail, new Point(left, rcArea.Top));
                        left += 16;
                        strOption = "Hourly Email" + (index < lstOptions.Count - 1 ? ", " : string.Empty);
                        TextRenderer.DrawText(pDC, strOption, _Font, new Point(left, rcArea.Top), colorForeground);
                        szOption = TextRenderer.MeasureText(strOption, _Font);
                        left += szOption.Width;
                        break;

                    case AlertOption.SummaryEmail:
                        pDC.DrawImage(_SummaryEmail, new Point(left, rcArea.Top));
                        left += 16;
                        strOption = "Daily Email" + (index < lstOptions.Count - 1 ? ", " : string.Empty);
                        TextRenderer.DrawText(pDC, strOption, _Font, new Point(left, rcArea.Top), colorForeground);
                        szOption = TextRenderer.MeasureText(strOption, _Font);
                        left += szOption.Width;
                        break;
                }
            }

            // The state prefix is joined to the description and the result is trimmed. A disabled
            // group with an empty description therefore reads "Disabled.", and an enabled one with
            // "Sends nightly" reads "Enabled. Sends nightly".
            var strDesc = Strings.Trim((ntAlert.IsEnabled ? "Enabled. " : "Disabled. ") +
                  Strings.Trim(ntAlert.Description));

            // Only public groups created by another user get the creator's name. A period is added
            // first when the text does not already end with one; for example, "Enabled. Sends
            // nightly" becomes "Enabled. Sends nightly. Created by " followed by the name.
            if (ntAlert.Type == NotificationAlertType.Public && ntAlert.UserId != _UserId)
            {
                strDesc += (strDesc.EndsWith(".") ? string.Empty : ".") + " Created by " + _Users.GetFullName(ntAlert.UserId);
            }

            // The description starts one font height plus 3 pixels below the option line, inside
            // the remaining height of the area.
            rcArea.Y = rcArea.Top + _Font.Height + 3;

            TextRenderer.DrawText(pDC, strDesc, _Font, rcArea, 
                colorForeground, TextFormatFlags.EndEllipsis);

            pDC.Dispose();

            // Setting doDefault to false stops the control from drawing its own preview over the
            // custom one.
            e.doDefault = false;
        }

        private void rptAlerts_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
        {
            rptAlerts.SelectRow(e.GetKeyData());
        }

        private void rptAlerts_KeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e)
        {
            rptAlerts.SimulateMenuEvent(e, rptAlerts_MouseUpEvent);
        }

        private void rptAlerts_MeasurePreviewItem(object sender, _DReportControlEvents_MeasurePreviewItemEvent e)
        {
            // Every preview gets the same fixed height. It must hold the option line and the
            // description line drawn below it, so a change to the font or spacing may need a
            // change here.
            e.height = 33;
        }

        /// <summary>
        /// Handles right-clicks only. A click in the report area builds the context menu from
        /// scratch each time, and a click on the header opens the column chooser.
        /// </summary>
        private void rptAlerts_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
        {
            if (e.GetMouseButtons() != MouseButtons.Right)
            {
                return;
            }

            var hitInfo = rptAlerts.HitTest(e.x, e.y);

            if (hitInfo.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea)
            {
                // A click on empty space clears the selection, so the menu opens with nothing
                // selected and CmdBar1_UpdateEvent disables the commands that need a selection.
                if (hitInfo.Row == null)
                {
                    rptAlerts.SelectedRows.DeleteAll();
                }

                _CmdPopup.Clear();

                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.NewAlertGroup);
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.OpenEdit, CommandBarControlOption.None);
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Delete);

                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.AddDeleteNotificationEvents, CommandBarControlOption.None);
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.AddDeletePolicies);

                // The users command is added only when Is5X is set, matching Load, which registers
                // action 1609 only in that case.
                if (_MngRef.API.Is5X)
                {
                    _CmdPopup.AddEx(XTPControlType.xtpControlButton, 1609);
                }

                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.AlertOptions, CommandBarControlOption.None);

                var ctrEnabled = _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Enable);

                // The check mark reflects whether every selected group is enabled. CmdBar1_Execute
                // reads it back to decide between enabling and disabling.
                ctrEnabled.Checked = GetEnabledState();

                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Copy, CommandBarControlOption.None);
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Paste);
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, CommandBarControlOption.None);

                _CmdPopup.ShowPopup();
                // Cleared after the popup closes, because the same bar is reused by the pane menu.
                _CmdPopup.Clear();
            }
            else if (hitInfo.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
            {
                _MngRef.ShowSelectColumns(rptAlerts);
            }
        }

        private void rptEvents_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
        {
            rptEvents.SelectRow(e.GetKeyData());
        }

        /// <summary>
        /// The events grid offers grouping in its column chooser, while the policies and users
        /// grids pass ColumnMenuOption.None.
        /// </summary>
        private void rptEvents_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
        {
            if (e.GetMouseButtons() != MouseButtons.Right)
            {
                return;
            }

            var hitInfo = rptEvents.HitTest(e.x, e.y);

            if (hitInfo.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
            {
                _MngRef.ShowSelectColumns(rptEvents, ColumnMenuOption.Grouping);
            }
        }

        private void rptPolicies_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
        {
            rptPolicies.SelectRow(e.GetKeyData());
        }

        private void rptPolicies_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
        {
            if (e.GetMouseButtons() != MouseButtons.Right)
            {
                return;
            }

            var hitInfo = rptPolicies.HitTest(e.x, e.y);

            if (hitInfo.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
            {
                _MngRef.ShowSelectColumns(rptPolicies, ColumnMenuOption.None);
            }
        }

        private void rptUsers_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
        {
            if (e.GetMouseButtons() != MouseButtons.Right)
            {
                return;
            }

            var hitInfo = rptUsers.HitTest(e.x, e.y);

            if (hitInfo.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
            {
                _MngRef.ShowSelectColumns(rptUsers, ColumnMenuOption.None);
            }
        }

        /// <summary>
        /// Group-header rows are ignored. Editing opens only for a single selected data row.
        /// </summary>
        private void rptAlerts_RowDblClick(object sender, _DReportControlEvents_RowDblClickEvent e)
        {
            if (e.IsGroupRow())
            {
                return;
            }

            if (rptAlerts.SelectedRows.Count == 1)
            {
                EditAlertGroup();
            }
        }

        /// <summary>
        /// Runs for user selection changes and is also called directly after each edit, delete or
        /// reload. Group-header rows are deselected first, so GetSelItem and the tag casts in the
        /// Show methods see data rows only.
        /// </summary>
        private void rptAlerts_SelectionChanged(object sender, EventArgs e)
        {
            rptAlerts.DeselectGroupRows();

            // Only a single selection can be read-only. With several rows selected _ReadOnly stays
            // false.
            _ReadOnly = rptAlerts.SelectedRows.Count == 1 && !_MngRef.PolicyControl.CanUpdate(rptAlerts.GetSelItem<NotificationAlert>().Uri);

            ShowEvents();
            ShowPolicies();
            ShowUsers();
        }

        private void rptAlerts_DrawItem(object sender, _DReportControlEvents_DrawItemEvent e)
        {
            rptAlerts.HighlightFilter(e);
        }

        /// <summary>
        /// Only the Save action is handled. The result of UpdateEvents goes back through e.Cancel,
        /// which is set when the manager's update fails or the user declines to save an empty list.
        /// </summary>
        private void EventsDialog_OnAction(object sender, DialogActionEventArgs e)
        {
            if (e.Action == DialogAction.Save)
            {
                e.Cancel = !UpdateEvents((NotificationEvents)e.WParam);
            }
        }

        /// <summary>
        /// WParam carries the dialog's Policies, which are converted back to NotificationPolicies
        /// before being saved on a clone of the group.
        /// </summary>
        private void PoliciesDialog_OnAction(object sender, DialogActionEventArgs e)
        {
            if (e.Action == DialogAction.Save)
            {
                e.Cancel = !UpdatePolicies(((Policies)e.WParam).ToNotificationPolicies());
            }
        }

        /// <summary>
        /// The pane id picks the single command shown. 1209, 1604 and 1609 are the events, policies
        /// and users panes, as created in Load and mapped in DkPane1_AttachPaneEvent. Any other
        /// pane id gets an empty popup.
        /// </summary>
        private void DkPane1_PanePopupMenu(object sender, _DDockingPaneEvents_PanePopupMenuEvent e)
        {
            _CmdPopup.Clear();

            switch (e.pane.Id)
            {
                case 1209:
                    _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.AddDeleteNotificationEvents, string.Empty);
                    break;

                case 1604:
                    _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.AddDeletePolicies, string.Empty);
                    break;

                case 1609:
                    _CmdPopup.AddEx(XTPControlType.xtpControlButton, 1609, string.Empty);
                    break;
            }

            _CmdPopup.ShowPopup();
            _CmdPopup.Clear();
        }

        /// <summary>
        /// Handles every command from the toolbar, ribbon, context menu, pane menu and keyboard
        /// shortcuts; ids not listed here are ignored.
        /// </summary>
        private void CmdBar1_Execute(object sender, _DCommandBarsEvents_ExecuteEvent e)
        {
            switch (e.control.Id)
            {
                case CmdIds.NewAlertGroup:
                    NewAlertGroup();
                    break;

                case CmdIds.OpenEdit:
                    EditAlertGroup();
                    break;

                case CmdIds.Delete:
                    DeleteAlertGroup();
                    break;

                case CmdIds.Copy:
                    rptAlerts.CopySelUris();
                    break;

                case CmdIds.Paste:
                    rptAlerts.SelectUris();
                    break;

                case CmdIds.AddDeleteNotificationEvents:
                    AddRemoveEvents();
                    break;

                case CmdIds.AddDeletePolicies:
                    AddRemovePolicies();
                    break;

                case 1609:
                    SelectUsers();
                    break;

                case CmdIds.AlertOptions:
                    EditAlertOptions();
                    break;

                case CmdIds.Enable:
                    // The check mark from the menu is inverted, so an all-enabled selection is
                    // disabled and any other selection is enabled.
                    EnableAlertGroups(!e.control.Checked);
                    break;

                case CmdIds.Options:
                    _MngRef.ShowNotificationOptions();
                    break;

                case CmdIds.Export:
                    _MngRef.Transforms.ShowExportWizard(rptAlerts.GetSelUris(), this, false);
                    break;

                case CmdIds.Refresh:
                    RefreshAlertGroups();
                    break;
            }
        }

        /// <summary>
        /// Enables commands from the current selection. Ids not listed here, such as New, Refresh,
        /// Options and Filter, keep their state.
        /// </summary>
        private void CmdBar1_UpdateEvent(object sender, _DCommandBarsEvents_UpdateEvent e)
        {
            switch (e.control.Id)
            {
                case CmdIds.OpenEdit:
                case CmdIds.AddDeleteNotificationEvents:
                case CmdIds.AddDeletePolicies:
                    e.control.Enabled = rptAlerts.SelectedRows.Count == 1 && !_ReadOnly;
                    break;

                case 1609:
                    // The count check comes first, so GetSelItem is read only when exactly one row
                    // is selected. The command also requires a public group.
                    e.control.Enabled = rptAlerts.SelectedRows.Count == 1 && rptAlerts.GetSelItem<NotificationAlert>().Type
                        == NotificationAlertType.Public && !_ReadOnly;
                    break;

                case CmdIds.AlertOptions:
                    e.control.Enabled = rptAlerts.SelectedRows.Count > 0 && !_ReadOnly;
                    break;

                case CmdIds.Copy:
                case CmdIds.Delete:
                case CmdIds.Enable:
                    // Delete and Enable need only a selection. Their rights are checked inside the
                    // actions themselves, per public group.
                    e.control.Enabled = rptAlerts.SelectedRows.Count > 0;
                    break;

                case CmdIds.Export:
                    e.control.Enabled = rptAlerts.SelectedRows.Count > 0 && _MngRef.FeatureControl.Exporting &&
                        !GroupPolicies.DisableExportWizard;
                    break;

                case CmdIds.Paste:
                    e.control.Enabled = ClipboardManager.ContainsUris();
                    break;
            }
        }

        /// <summary>
        /// Handles notifications from the filter edit control. Code 768 applies the filter: it sets
        /// the buddy button to 1782 when there is text and to 0 otherwise, copies the text to
        /// rptAlerts.FilterText, and repopulates. Code 4106 empties the text and then calls this
        /// handler again with code 768, so clearing goes through the same apply path.
        /// </summary>
        private void CmdBar1_ControlNotify(object sender, _DCommandBarsEvents_ControlNotifyEvent e)
        {
            switch (e.control.Id)
            {
                case CmdIds.FilterResults:
                    switch (e.code)
                    {
                        case 768:
                            _CmdFilter.BuddyButtonId = !string.IsNullOrEmpty(_CmdFilter.Text) ? 1782 : 0;
                            rptAlerts.FilterText = _CmdFilter.Text;
                            rptAlerts.Populate();
                            break;

                        case 4106:
                            _CmdFilter.Text = string.Empty;
                            _CmdFilter.BuddyButtonId = 0;
                            CmdBar1_ControlNotify(null, new _DCommandBarsEvents_ControlNotifyEvent(e.control, 
                                768, null, null));
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Reacts only to the visual theme setting, by reapplying the theme to the form. The
        /// handler is subscribed in Load and removed in FormClosing.
        /// </summary>
        private void SettingsManager_OnChange(object sender, SettingEventArgs e)
        {
            SuspendLayout();

            switch (e.Key)
            {
                case "Settings.VisualThemes":
                    SettingsManager.ApplyTheme(this);
                    break;
            }

            ResumeLayout();
        }

        /// <summary>
        /// The order matters here. Images load before any row is drawn; actions are registered
        /// before the ribbon, toolbar and popup add controls by id; panes are created in the order
        /// that get_Panes relies on; and the columns are built before LoadAlertGroups fills the
        /// rows.
        /// </summary>
        private void frmNotifications_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            Icon = GlobalResources.LoadGlbResIcon(1560);
            SettingsManager.RestoreState(this, 55, 65);
            SettingsManager.ApplyTheme(this);

            _DirectAlert = GlobalResources.LoadGlbResImage(1566, ImageSize.Small);
            _DirectEmail = GlobalResources.LoadGlbResImage(1568, ImageSize.Small);
            _DigestEmail = GlobalResources.LoadGlbResImage(1567, ImageSize.Small);
            _SummaryEmail = GlobalResources.LoadGlbResImage(1569, ImageSize.Small);

            CmdBar1.Icons = ResourceManager.MenuIcons;
            CmdBar1.EnableActions();

            CmdBar1.AddAction(CmdIds.NewAlertGroup, "New", string.Empty, ResModule.LoadResMenuString(CmdIds.NewAlertGroup));
            CmdBar1.AddAction(CmdIds.OpenEdit, "Edit", string.Empty, ResModule.LoadResMenuString(CmdIds.OpenEdit));
            CmdBar1.AddAction(CmdIds.Delete, "Delete", string.Empty, ResModule.LoadResMenuString(CmdIds.Delete));
            CmdBar1.AddAction(CmdIds.Copy, "Copy", "", ResModule.LoadResMenuString(CmdIds.Copy));
            CmdBar1.AddAction(CmdIds.Paste, "Paste", string.Empty, ResModule.LoadResMenuString(CmdIds.Paste));
            CmdBar1.AddAction(CmdIds.AddDeleteNotificationEvents, "Add/Remove Events...", "Add/Remove Events", ResModule.LoadResMenuString(CmdIds.AddDeleteNotificationEvents));
            CmdBar1.AddAction(CmdIds.AddDeletePolicies, "Add/Remove Policies...", "Add/Remove Policies", ResModule.LoadResMenuString(CmdIds.AddDeletePolicies));
            CmdBar1.AddAction(CmdIds.Export, "Export", string.Empty, ResModule.LoadResMenuString(CmdIds.Export));
            CmdBar1.AddAction(CmdIds.Refresh, "Refresh", string.Empty, ResModule.LoadResMenuString(CmdIds.Refresh));
            CmdBar1.AddAction(CmdIds.AlertOptions, "Alert Options...", string.Empty, ResModule.LoadResMenuString(CmdIds.AlertOptions));
            CmdBar1.AddAction(CmdIds.Enable, "Enabled", string.Empty, ResModule.LoadResMenuString("Notifications", 1786));
            CmdBar1.AddAction(CmdIds.Options, "Options", string.Empty, ResModule.LoadResMenuString("Notifications", 903));
            CmdBar1.AddAction(CmdIds.FilterResults, "Filter", string.Empty, ResModule.LoadResMenuString(CmdIds.FilterResults));

            // Action 1609 exists only when Is5X is set, and every place that adds control 1609
            // checks the same condition.
            if (_MngRef.API.Is5X)
            {
                CmdBar1.AddAction(1609, "Select Users...", "Select Users", ResModule.LoadResMenuString("Notifications", 1609));
            }

            // The ribbon and toolbar branches hold the same commands in different layouts. Both
            // create _CmdFilter, which the lines after this branch use.
            if (GlobalSettings.RibbonUI)
            {
                var barRibbon = CmdBar1.AddRibbonBar("Ribbon",
                    RibbonBarOption.None);

                SettingsManager.ApplyTheme(CmdBar1);

                var tabHome = barRibbon.AddTab(309, "&Home");
                var grpAlert = tabHome.AddGroup("Alert Groups", 652, RibbonGroupOption.None);

                grpAlert.AddEx(XTPControlType.xtpControlButton, CmdIds.NewAlertGroup, "New Alert Group");
                grpAlert.AddEx(XTPControlType.xtpControlButton, CmdIds.OpenEdit, CommandBarControlOption.None);
                grpAlert.AddEx(XTPControlType.xtpControlButton, CmdIds.Delete, CommandBarControlOption.None);
                grpAlert.AddEx(XTPControlType.xtpControlButton, CmdIds.AddDeleteNotificationEvents, "Events", CommandBarControlOption.None);
                grpAlert.AddEx(XTPControlType.xtpControlButton, CmdIds.AddDeletePolicies, "Policies", CommandBarControlOption.None);

                if (_MngRef.API.Is5X)
                {
                    grpAlert.AddEx(XTPControlType.xtpControlButton, 1609, "Users", CommandBarControlOption.None);
                }

                grpAlert.AddEx(XTPControlType.xtpControlButton, CmdIds.Options, CommandBarControlOption.None);
                grpAlert.AddEx(XTPControlType.xtpControlButton, CmdIds.Export, CommandBarControlOption.None);
                grpAlert.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, CommandBarControlOption.None);

                grpAlert = tabHome.AddGroup("Results", 313, RibbonGroupOption.ShowOptionButton);

                _CmdFilter = grpAlert.AddEx(XTPControlType.xtpControlEdit, CmdIds.FilterResults, CommandBarControlOption.None).AsType<CommandBarEdit>();
                _CmdFilter.Width = 250;
            }
            else
            {
                var cmdBar = CmdBar1.Add("Standard", CommandBarOption.None);

                cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.NewAlertGroup, CommandBarControlOption.None);
                cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.OpenEdit, CommandBarControlOption.None);
                cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Delete);
                cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.AddDeleteNotificationEvents, CommandBarControlOption.None);
                cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.AddDeletePolicies);

                if (_MngRef.API.Is5X)
                {
                    cmdBar.AddEx(XTPControlType.xtpControlButton, 1609);
                }

                cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Export, CommandBarControlOption.None);
                cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, CommandBarControlOption.None);

                _CmdFilter = cmdBar.AddEx(XTPControlType.xtpControlEdit, CmdIds.FilterResults, CommandBarControlOption.xtpFlagShowCaption).AsType<CommandBarEdit>();
                _CmdFilter.Width = 250;

                cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Options, CommandBarControlOption.xtpFlagRight);
            }

            _CmdFilter.EditIconId = 1780;
            _CmdFilter.EditHint = "Type expression to filter results";

            // Shortcuts map keys to command ids, so they go through CmdBar1_Execute like the
            // buttons. F5 therefore goes through RefreshAlertGroups and its reentry guard.
            CmdBar1.AddShortcut(Keys.Control, Keys.N, CmdIds.NewAlertGroup);
            CmdBar1.AddShortcut(Keys.Control, Keys.Enter, CmdIds.OpenEdit);
            CmdBar1.AddShortcut(Keys.Control, Keys.Delete, CmdIds.Delete);
            CmdBar1.AddShortcut(Keys.Control, Keys.C, CmdIds.Copy);
            CmdBar1.AddShortcut(Keys.Control, Keys.V, CmdIds.Paste);
            CmdBar1.AddShortcut(Keys.F5, CmdIds.Refresh);

            CmdBar1.StatusBar.AddPane(0, StatusPaneOption.Default);
            CmdBar1.StatusBar.AddPane(1, 120, StatusPaneOption.Expand);
            CmdBar1.StatusBar.Visible = true;

            // Created once here and shared by the grid context menu and the pane menu.
            _CmdPopup = CmdBar1.Add("Shortcut", XTPBarPosition.xtpBarPopup);

            DkPane1.SetCommandBars(CmdBar1.GetDispatch());
            // Panes cannot be closed, hidden, floated or re-docked by the user, so the layout
            // built below stays fixed apart from pane sizes.
            DkPane1.Options.DefaultPaneOptions = PaneOptions.PaneNoCloseable | PaneOptions.PaneNoHideable |
                PaneOptions.PaneNoFloatable | PaneOptions.PaneNoDockable;
            DkPane1.Options.HideClient = true;

            // Each later pane is placed relative to an earlier one fetched by position with
            // get_Panes, so the creation order here determines the layout. DkPane1_AttachPaneEvent
            // maps each pane id to the panel that holds its grid.
            var pnAlerts = DkPane1.CreatePane(1561, 400, 300, DockingDirection.DockRightOf, null);

            pnAlerts.Title = "Alerts";
            pnAlerts.Options = PaneOptions.PaneNoCaption;
            pnAlerts.MinTrackSize.Width = 200;
            pnAlerts.Select();

            var pnEvents = DkPane1.CreatePane(1209, 200, 200, DockingDirection.DockRightOf, DkPane1.get_Panes(1));

            pnEvents.Title = "Events";
            pnEvents.Options = PaneOptions.PaneHasMenuButton;
            pnEvents.MinTrackSize.Width = 200;
            pnEvents.MinTrackSize.Height = 100;
            pnEvents.Select();

            var pnPolicies = DkPane1.CreatePane(1604, 200, 100, DockingDirection.DockBottomOf, DkPane1.get_Panes(2));

            pnPolicies.Title = "Policies";
            pnPolicies.Options = PaneOptions.PaneHasMenuButton;
            pnPolicies.MinTrackSize.Width = 100;
            pnPolicies.MinTrackSize.Height = 100;
            pnPolicies.Select();

            var pnUsers = DkPane1.CreatePane(1609, 200, 100, DockingDirection.DockBottomOf, DkPane1.get_Panes(3));

            pnUsers.Title = "Users";
            pnUsers.Options = PaneOptions.PaneHasMenuButton;
            pnUsers.MinTrackSize.Width = 100;
            pnUsers.MinTrackSize.Height = 100;
            pnUsers.Select();

            // With Is5X set, pane 1604 is attached to pane 1209 and 1209 is selected. Otherwise
            // the users pane is closed, since ShowUsers never fills it.
            if (_MngRef.API.Is5X)
            {
                DkPane1.AttachPane(1604, 1209);
                DkPane1.SelectPane(1209);
            }
            else
            {
                DkPane1.ClosePane(1609);
            }

            // The users pane is closed again after the saved layout is restored, so it stays
            // closed whatever layout was saved.
            SettingsManager.RestoreState(DkPane1);

            if (!_MngRef.API.Is5X)
            {
                DkPane1.ClosePane(1609);
            }

            DkPane1.SelectPane(1561);

            // Preview mode and these custom-draw flags enable the DrawItem, DrawPreviewItem and
            // MeasurePreviewItem handlers wired in the designer.
            rptAlerts.PreviewMode = true;
            rptAlerts.SetCustomDraw(XTPReportCustomDraw.xtpCustomDrawItem | XTPReportCustomDraw.xtpCustomDrawPreviewItem |
                XTPReportCustomDraw.xtpCustomMeasurePreviewItem);
            rptAlerts.Icons = ResourceManager.ReportIcons;
            rptAlerts.Columns.DeleteAll();
            // The column indexes 0 to 3 match the order in which items are added to each record:
            // icon, name, expiry and scope. Grouping on column 3 uses the scope captions.
            rptAlerts.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.None);
            rptAlerts.Columns.Add(1, "Name", 100, ReportColumnOption.GroupBy | ReportColumnOption.Sort | ReportColumnOption.Filter);
            rptAlerts.Columns.Add(2, "Expires", 75, ReportColumnOption.GroupBy | ReportColumnOption.Filter);
            rptAlerts.Columns.Add(3, "Scope", 75, ReportColumnOption.Sort | ReportColumnOption.GroupBy);
            rptAlerts.GroupsOrder.Add(rptAlerts.Columns.get_Column(3));
            rptAlerts.Populate();

            rptEvents.Icons = ResourceManager.ReportIcons;
            rptEvents.Columns.DeleteAll();
            rptEvents.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.None);
            rptEvents.Columns.Add(1, "Name", 100, ReportColumnOption.Sort | ReportColumnOption.Filter);
            rptEvents.Columns.Add(2, "Module", 75, ReportColumnOption.Sort | ReportColumnOption.GroupBy);
            rptEvents.Columns.Add(3, "Entity", 75, ReportColumnOption.GroupBy | ReportColumnOption.Filter);
            rptEvents.Columns.Add(4, "Action", 75, ReportColumnOption.GroupBy | ReportColumnOption.Filter);
            rptEvents.Populate();
            // Only the events grid has its state restored, matching FormClosing, which saves the
            // events grid, the pane layout and the form.
            SettingsManager.RestoreState(rptEvents);

            rptPolicies.Icons = ResourceManager.ReportIcons;
            rptPolicies.Columns.DeleteAll();
            rptPolicies.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.None);
            rptPolicies.Columns.Add(1, "Uri", 100, ReportColumnOption.GroupBy | ReportColumnOption.Sort | ReportColumnOption.Filter);
            rptPolicies.Populate();

            rptUsers.Icons = ResourceManager.ReportIcons;
            rptUsers.Columns.DeleteAll();
            rptUsers.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.None);
            rptUsers.Columns.Add(1, "Name", 100, ReportColumnOption.GroupBy | ReportColumnOption.Sort | ReportColumnOption.Filter);
            rptUsers.Columns.Add(2, "Type", 100, ReportColumnOption.Sort | ReportColumnOption.GroupBy);
            // The users grid groups on column 2, whose item carries the "Workgroups" or "Users"
            // caption set in ShowUsers.
            rptUsers.GroupsOrder.Add(rptUsers.Columns.get_Column(2));
            rptUsers.Populate();

            SettingsManager.OnChange += SettingsManager_OnChange;

            ResumeLayout();

            // Runs last, after layout resumes and every grid has its columns, so the first rows
            // and the first selection-handler call find everything in place.
            LoadAlertGroups();
        }

        /// <summary>
        /// Gives each pane the window handle of the panel that hosts its grid, keyed by the pane
        /// ids used in Load.
        /// </summary>
        private void DkPane1_AttachPaneEvent(object sender, _DDockingPaneEvents_AttachPaneEvent e)
        {
            switch (e.item.Id)
            {
                case 1561: 
                    e.item.Handle = pnlAlerts.Handle.ToInt32();
                    break;
                    
                case 1209: 
                    e.item.Handle = pnlEvents.Handle.ToInt32();
                    break;

                case 1604: 
                    e.item.Handle = pnlPolicies.Handle.ToInt32();
                    break;

                case 1609:
                    e.item.Handle = pnlUsers.Handle.ToInt32();
                    break;

                default: 
                    e.item.Handle = e.item.Handle;
                    break;
            }
        }

        /// <summary>
        /// Unsubscribes from settings changes and saves the events grid state, pane layout and
        /// window state, which Load restores on the next opening.
        /// </summary>
        private void frmNotifications_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();

            SettingsManager.OnChange -= SettingsManager_OnChange;
            SettingsManager.SaveState(rptEvents);
            SettingsManager.SaveState(DkPane1);
            SettingsManager.SaveState(this);
        }

        /// <summary>
        /// Activates the owner window, if there is one, after this form closes.
        /// </summary>
        private void frmNotifications_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate();
        }
    }
}
