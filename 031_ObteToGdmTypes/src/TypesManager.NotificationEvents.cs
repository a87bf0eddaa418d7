/*
 * Serves the catalog of notification events and the dialogs built on it. The event list is fetched
 * once, sorted and cached, and Cataloged is raised when it loads. The picker clears the previous
 * selection before it opens. The notifications manager is blocked by group policy or a missing
 * feature. Otherwise it opens as a single reused modeless window, or as a modal dialog after which
 * the alert and event caches are reset.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Transforms;

namespace ObteTo.Gdm.Types
{
	public partial class TypesManager
	{
		public DialogResult ShowSelectNotificationEvents(IWin32Window owner = null)
		{
			// Opens the picker with no preset events.
			return ShowSelectNotificationEvents(null, owner);
		}
		
		public DialogResult ShowSelectNotificationEvents(NotificationEvents events, IWin32Window owner = null)
		{
			WaitCursor.Show();
			
			// Clears the earlier selection so that a cancelled picker does not leave an old result
			// in SelNotificationEvents.
			_SelNotificationEvents = null;
			
			if (owner == null) owner = Form.ActiveForm;
			
			using (var f1 = new frmNotificationEventsPkr(this, events))
			{
				return DialogResult = f1.ShowDialog(owner);
			}
		}
		
		NotificationEvents ITypeLists.NotificationEvents
		{
			get { return NotificationEvents; }
			
			set { NotificationEvents = value; }
		}
		
		public NotificationEvents NotificationEvents
		{ // List<NotificationEvent> { Id, Name, Coding, Type, FieldName, EOD, Description, DataClasses, AlertTypes, Status}
			get
			{
				// Populate when first called
				//
				if (_NotificationEvents != null) return _NotificationEvents;
				
				using (new WaitCursor())
				{
					// Unlike alert groups, no user id is passed here; all events are requested.
					_NotificationEvents = API.GetAllNotificationEvents();
					
					_NotificationEvents.Sort();
				}
				RaiseOnNotificationEvent(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));
				
				return _NotificationEvents;
			}
			
			protected internal set { _NotificationEvents = value; }
		}
		
		public NotificationEvent SelNotificationEvent
		{ // Temporary storage of Notification Event and Subscribes
			get { return _SelNotificationEvent; }
			
			protected internal set { _SelNotificationEvent = value; }
		}
		
		public NotificationEvents SelNotificationEvents
		{ // Temporary storage of user selected Subscribes
			get { return _SelNotificationEvents;  }
			
			protected internal set { _SelNotificationEvents = value; }
		}
		
		public event ExecutionEventHandler OnNotificationEvent
		{
			add { (e_OnNotificationEvent ?? (e_OnNotificationEvent = new List<ExecutionEventHandler>())).Add(value); }
			
			remove { e_OnNotificationEvent?.Remove(value); }
		}
		
		protected internal void RaiseOnNotificationEvent(object sender, ExecutionEventArgs e)
		{
			e_OnNotificationEvent?.ForEach(h => h?.Invoke(sender, e));
		}
		
		
		public DialogResult ShowNotificationsManager(IWin32Window owner = null, bool modeless = false)
		{
			// Either the policy switch or a missing feature blocks the manager, and Abort is
			// returned.
			if (GroupPolicies.DisableNotificationsManager ||
			    !FeatureControl.NotificationsManager)
			{
				ErrorDialog.Show(GenericError.FeatureDenied);
				return DialogResult = DialogResult.Abort;
			}
			WaitCursor.Show();
			
			// Reset to None before any window is shown, so the property does not keep a result
			// from an earlier dialog.
			DialogResult = DialogResult.None;
			
			// Only modal calls fall back to the active form; a modeless call without an owner
			// leaves it null.
			if (owner == null) owner = modeless ? null : Form.ActiveForm;
			
			if (modeless)
			{
				// An already open manager window is reused and restored, so only one modeless
				// instance is opened.
				var f1 = Application.OpenForms.Find<frmNotifications>();
				
				if (f1 == null)
				{
					f1 = new frmNotifications(this);
					f1.SetShowOptions(FormShowOption.None);
					
					f1.Show();
				}
				else
				{
					f1.Restore();
				}
			}
			else
			{
				using (var f1 = new frmNotifications(this))
				{
					f1.SetShowOptions(FormShowOption.None);
					
					f1.ShowDialog(owner);
				}
				// The alert and event caches are reset only after the modal window closes; the
				// modeless path does not reset them.
				ResetTypes(MetaType.NotificationAlerts | MetaType.NotificationEvents);
			}
			// OK is returned whatever way the window was closed.
			return DialogResult = DialogResult.OK;
		}
		
		public DialogResult ShowNotificationsReport(IEnumerable<Notification> notifications, IWin32Window owner = null, bool modeless = false)
		{
			// Wraps the notifications in a Notifications list inside a ReportTask and passes owner
			// and modeless on unchanged.
			return Transforms.ShowReport(new ReportTask(new Notifications(notifications)),
			                             owner, modeless);
		}
	}
}
