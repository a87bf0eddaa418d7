/*
 * Keeps a sorted cache of notification alert groups that loads on first use and stays in step with
 * the server. The edit dialog checks create permission only for new groups. The create, update and
 * delete methods call the API first and change the cached list only after the call succeeds. Each
 * then raises a per-item event and a list-changed event. When a call fails, the method returns
 * false and, if the API recorded an exception, shows an error dialog chosen by the API error code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Types
{
	public partial class TypesManager
	{
		public DialogResult ShowEditAlertGroup(NotificationAlert group, AlertGroupPage pages, IWin32Window owner = null)
		{
			// A null group or an Id below 1 counts as a new group, so only then is create
			// permission checked; editing an existing group skips the check.
			if (group == null || group.Id < 1)
			{
				if (!PolicyControl.CanCreate(MetaType.NotificationAlerts))
				{
					ErrorDialog.Show(GenericError.CreateDenied);
					
					// Abort is both returned and stored in the manager's DialogResult property, so
					// callers that read the property later also see the denial.
					return DialogResult = DialogResult.Abort;
				}
			}
			
			WaitCursor.Show();
			
			// Clears the previous selection before the dialog opens, so a stale SelAlertGroup is
			// not taken as this dialog's choice.
			_SelAlertGroup = null;
			
			if (owner == null) owner = Form.ActiveForm;
			
			using (var f1 = new frmAlertGroup(this, group, pages))
			{
				return DialogResult = f1.ShowDialog(owner);
			}
		}
		
		NotificationAlerts ITypeLists.NotificationAlerts
		{
			get { return AlertGroups; }
			
			set { AlertGroups = value; }
		}
		
		/// <summary>
		/// Loads on first read and then returns the same cached list until a setter replaces it.
		/// </summary>
		public NotificationAlerts AlertGroups
		{ // List<NotificationAlert> {Id, Name, Email, Type, UserId, ...}
			get
			{
				// Populate when first called
				//
				if (_AlertGroups != null) return _AlertGroups;
				
				using (new WaitCursor())
				{
					// On a 5X server 0 is passed instead of the current policy user's id.
					_AlertGroups = API.GetNotificationAlerts(API.Is5X ? 0 : PolicyControl.UserId);
					
					_AlertGroups.Sort();
				}
				// Cataloged is raised only on the load path, after the list is sorted and the wait
				// cursor is released.
				RaiseOnAlertGroup(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));
				
				return _AlertGroups;
			}
			
			protected set { _AlertGroups = value; }
		}
		
		public NotificationAlert SelAlertGroup
		{ // Temporary storage of user selected Alert Group
			get { return _SelAlertGroup; }
			
			set { _SelAlertGroup = value; }
		}
		
		internal bool DeleteAlertGroups(IEnumerable<int> ids)
		{
			using (new WaitCursor())
			{
				// The ids are turned into one array so that the server call and the local loop use
				// the same values.
				var ids2 = ids.AsArray();
				
				if (API.DeleteNotificationAlerts(ids2))
				{ // Processed on server so continue
					//
					foreach (var id in ids2)
					{
						// The group is looked up before removal so the Deleted event can carry it;
						// ids not in the cache are skipped with no per-item event.
						var group = AlertGroups.Find(id); // Does not remove
						
						if (group != null)
						{
							AlertGroups.Remove(id);
							
							RaiseOnAlertGroup(this, new ExecutionEventArgs(group, ExecutionMethod.Deleted));
						}
					}
					// Raised once after the loop, even when none of the deleted ids were cached.
					RaiseOnAlertGroupsChanged(this, EventArgs.Empty);
					
					return true;
				}
			}
			// A failed call with no recorded exception returns false without showing any dialog.
			if (!API.HasException) return false;
			
			// RESOURCE_NOT_EMPTY shows the generic Unknown error; every other error passes only
			// the exception to the dialog.
			if (API.Exception.GetAPIError() == APIErrors.RESOURCE_NOT_EMPTY)
			{
				ErrorDialog.Show(GenericError.Unknown,
				                 exception: API.Exception);
			}
			else
			{
				ErrorDialog.Show(exception: API.Exception);
			}
			return false;
		}
		
		/// <summary>
		/// group must not be null because its Id is read straight away; the cache is changed only
		/// when the server delete succeeds.
		/// </summary>
		internal bool DeleteAlertGroup(NotificationAlert group)
		{
			using (new WaitCursor())
			{
				if (API.DeleteNotificationAlert(group.Id))
				{ // Processed on server so continue
					//
					AlertGroups.Remove(group.Id);
					
					RaiseOnAlertGroup(this, new ExecutionEventArgs(group, ExecutionMethod.Deleted));
					RaiseOnAlertGroupsChanged(this, EventArgs.Empty);
					
					return true;
				}
			}
			if (!API.HasException) return false;
			
			// Unlike the bulk delete, a constraint violation here passes the group's name to the
			// error dialog.
			switch (API.Exception.GetAPIError())
			{
				case APIErrors.CONSTRAINT_VIOLATION:
				{
					ErrorDialog.Show(GenericError.DeleteConstraint,
					                 group.Name, API.Exception);
				}
				break;
				
				case APIErrors.RESOURCE_NOT_EMPTY:
				{
					ErrorDialog.Show(GenericError.Unknown,
					                 exception: API.Exception);
				}
				break;
				
				default:
					ErrorDialog.Show(exception: API.Exception);
					break;
			}
			
			return false;
		}
		
		/// <summary>
		/// group is passed by ref to the API, which may replace it; the cached object then takes
		/// its values through CopyFrom, so other references to that cached object see the update.
		/// </summary>
		internal bool UpdateAlertGroup(ref NotificationAlert group)
		{
			using (new WaitCursor())
			{
				if (API.UpdateNotificationAlert(ref group))
				{
					var group2 = AlertGroups.Find(group.Id);
					
					if (group2 != null)
					{
						group2.CopyFrom(group);
						
						RaiseOnAlertGroup(this, new ExecutionEventArgs(group2, ExecutionMethod.Updated));
					}
					// Raised after any successful server update, even when the group was not in
					// the cache.
					RaiseOnAlertGroupsChanged(this, EventArgs.Empty);
					
					return true;
				}
			}
			if (!API.HasException) return false;
			
			switch (API.Exception.GetAPIError())
			{
				case APIErrors.CONSTRAINT_VIOLATION:
				{
					ErrorDialog.Show(GenericError.CreateConstraint,
					                 exception: API.Exception);
				}
				break;
				
				case APIErrors.RESOURCE_NOT_EMPTY:
				{
					ErrorDialog.Show(GenericError.Unknown,
					                 exception: API.Exception);
				}
				break;
				
				default:
					ErrorDialog.Show(exception: API.Exception);
					break;
			}
			
			return false;
		}
		
		internal bool CreateAlertGroup(ref NotificationAlert group)
		{
			using (new WaitCursor())
			{
				// On success the group returned through ref is added to the cache without
				// re-sorting.
				if (API.CreateNotificationAlert(ref group))
				{ // Add new Type to List and further sort if needed
					//
					AlertGroups.Add(group);
					
					RaiseOnAlertGroup(this, new ExecutionEventArgs(group, ExecutionMethod.Created));
					RaiseOnAlertGroupsChanged(this, EventArgs.Empty);
					
					return true;
				}
			}
			if (!API.HasException) return false;
			
			switch (API.Exception.GetAPIError())
			{
				case APIErrors.CONSTRAINT_VIOLATION:
				{
					ErrorDialog.Show(GenericError.CreateConstraint,
					                 exception: API.Exception);
				}
				break;
				
				case APIErrors.RESOURCE_NOT_EMPTY:
				{
					ErrorDialog.Show(GenericError.Unknown,
					                 exception: API.Exception);
				}
				break;
				
				default:
					ErrorDialog.Show(exception: API.Exception);
					break;
			}
			
			return false;
		}
		
		/// <summary>
		/// Handlers are kept in a List, so adding the same handler twice makes it run twice, and
		/// remove drops only one occurrence.
		/// </summary>
		public event ExecutionEventHandler OnAlertGroup
		{
			add { (e_OnAlertGroup ?? (e_OnAlertGroup = new List<ExecutionEventHandler>())).Add(value); }
			
			remove { e_OnAlertGroup?.Remove(value); }
		}
		
		protected internal void RaiseOnAlertGroup(object sender, ExecutionEventArgs e)
		{
			// Null entries are skipped, and handlers run synchronously in the order they were
			// added; an exception in one handler stops the ones after it.
			e_OnAlertGroup?.ForEach(h => h?.Invoke(sender, e));
		}
		
		public event EventHandler OnAlertGroupsChanged
		{
			add { (e_OnAlertGroupsChanged ?? (e_OnAlertGroupsChanged = new List<EventHandler>())).Add(value); }
			
			remove { e_OnAlertGroupsChanged?.Remove(value); }
		}
		
		protected internal void RaiseOnAlertGroupsChanged(object sender, EventArgs e)
		{
			e_OnAlertGroupsChanged?.ForEach(h => h?.Invoke(sender, e));
		}
	}
}
