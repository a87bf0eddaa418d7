/*
 * Manages calendar, event, reason and link type records in the shared rptClient report grid, where
 * each row keeps its domain object in Record.Tag. For each kind there is a delete routine and a
 * sync handler. A delete passes a type-level policy check and a Yes/No confirmation, then refuses
 * system items and checks URI-level policy before calling _MngRef. The grid row is removed only if
 * that call succeeds. Sync handlers mirror created, updated and deleted notifications into the
 * grid, but only while the form is not busy and _SelType matches the kind. ShowCalendar drives
 * CalendarView1 and enables the toolbar from what the view loaded.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using Ixbetia.WinACL;
using XtremeReportControl;

namespace ObteTo.Gdm.Types
{
	internal partial class frmTypes : Form
	{
		/// <summary>
		/// Navigates CalendarView1 to the given type, or calls the parameterless Navigate when type
		/// is null, then sets the holiday, rollover and rollover-expiry toolbar buttons.
		/// </summary>
		private void ShowCalendar(CalendarType type)
		{
			// The WaitCursor object lives across both the navigation and the toolbar update and is
			// disposed when the using block ends.
			using (new WaitCursor())
			{
				if (type != null)
				{
					CalendarView1.Navigate(type);
				}
				else
				{
					CalendarView1.Navigate();
				}
				// These flags are read after Navigate, so they describe the calendar just shown;
				// each copy/export pair shares one flag, and the expiry report button follows the
				// same flag as its pair.
				tbCopyHoliday.Enabled = CalendarView1.HasHolidayIndexes;
				tbExportHoliday.Enabled = CalendarView1.HasHolidayIndexes;
				tbCopyRollover.Enabled = CalendarView1.HasRolloverIndexes;
				tbExportRollover.Enabled = CalendarView1.HasRolloverIndexes;
				tbCopyRolloverExpiries.Enabled = CalendarView1.HasRolloverExpires;
				tbExportRolloverExpiries.Enabled = CalendarView1.HasRolloverExpires;
				tbReportRolloverExpiries.Enabled = CalendarView1.HasRolloverExpires;
			}
		}

		/// <summary>
		/// Single-row and multi-row deletes take separate paths; any selection count other than
		/// exactly one goes to the batch path.
		/// </summary>
		private void DeleteCalendarType()
		{
			if (_MngRef.PolicyControl.CanDelete(MetaType.CalendarTypes))
			{
				if (rptClient.SelectedRows.Count == 1)
				{
					// Tag holds the CalendarType stored when the row was added, as in the Created
					// sync case.
					CalendarType calendarType = (CalendarType)rptClient.SelectedRows[0].Record.Tag;
					if (TaskDialog.Show(ResModule.LoadResString(0xC7, calendarType.Name), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null, null) == TaskDialogButton.Yes)
					{
						// The confirmation is asked first, so a system type is refused only after
						// the user has said Yes.
						if (calendarType.IsSystem)
						{
							TaskDialog.Show(ResModule.LoadResString(0x17F, "calendar type"), TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
						}
						else if (_MngRef.PolicyControl.CanDelete(calendarType.Uri))
						{
							// If the manager returns false, the row stays in the grid.
							if (_MngRef.DeleteCalendarType(calendarType))
							{
								rptClient.RemoveSelected();
							}
						}
						else
						{
							ErrorDialog.Show(GenericError.DeleteDenied, calendarType.Uri, 0, TaskDialogButton.OK, null, null);
						}
					}
				}
				else if (TaskDialog.Show(ResModule.LoadResString(0x159, "calendar types"), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null, null) == TaskDialogButton.Yes)
				{
					// Wraps the selected items in a collection so their URIs and ids can be passed
					// in a single call.
					CalendarTypes elements = new CalendarTypes(rptClient.GetSelItems<CalendarType>(TriState.True));
					// A single system type in the selection blocks the whole batch, so nothing is
					// deleted.
					if (elements.Any((CalendarType type) => type.IsSystem))
					{
						TaskDialog.Show(ResModule.LoadResString(0x15A, "calendar types"), TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
					}
					else if (_MngRef.PolicyControl.CanDelete(elements.GetUris()))
					{
						if (_MngRef.DeleteCalendarTypes(elements.GetIds()))
						{
							rptClient.RemoveSelected();
						}
					}
					else
					{
						ErrorDialog.Show(GenericError.MultiDeleteConstraint, 0, TaskDialogButton.OK, null, null);
					}
				}
			}
			else
			{
				ErrorDialog.Show(GenericError.DeleteDenied, 0, TaskDialogButton.OK, null, null);
			}
		}

		/// <summary>
		/// rptClient is shared by every type list, and each kind lays out its columns differently.
		/// Notifications are therefore dropped while _IsBusy is set or while another kind is shown.
		/// </summary>
		private void Sync_OnCalendarType(object sender, ExecutionEventArgs e)
		{
			if (_IsBusy || _SelType != MetaType.CalendarTypes)
			{
				return;
			}
			switch (e.Method)
			{
				case ExecutionMethod.Created:
					{
						CalendarType calendarType = (CalendarType)e.Item;
						// Cells go in the order icon, blank, Id, Code, Name, BaseType,
						// Description. That puts Code at index 3 (icon 0, blank 1, Id 2), which is
						// why the Updated case writes indices 3 to 6.
						ReportRecord record = rptClient.Records.Add();
						record.AddItem("").Icon = 1134;
						record.AddItem("");
						record.AddItem(calendarType.Id);
						record.AddItem(Strings.Trim(calendarType.Code));
						record.AddItem(Strings.Trim(calendarType.Name));
						record.AddItem(calendarType.BaseType.ToString());
						record.AddItem(Strings.Trim(calendarType.Description));
						record.Tag = calendarType;
						// Populate runs before SelectRow so the new record has a row to select.
						rptClient.Populate();
						rptClient.SelectRow(record);
						break;
					}
				case ExecutionMethod.Updated:
					{
						// A refresh happens only when exactly one row is selected and its Tag
						// equals the notified item. A matching row that is not the selected one
						// keeps its old cell values.
						if (rptClient.SelectedRows.Count == 1)
						{
							CalendarType calendarType = (CalendarType)e.Item;
							ReportRecord record = rptClient.SelectedRows[0].Record;
							// Only the displayed cells change here; record.Tag keeps the object
							// stored earlier.
							if (((CalendarType)record.Tag).Equals(calendarType))
							{
								record[3].Value = Strings.Trim(calendarType.Code);
								record[4].Value = Strings.Trim(calendarType.Name);
								record[5].Value = calendarType.BaseType.ToString();
								record[6].Value = Strings.Trim(calendarType.Description);
								rptClient.Populate();
								// Re-runs the selection handler with null arguments so anything it
								// derives from the selected row reflects the new values.
								rptClient_SelectionChanged(null, null);
							}
						}
						break;
					}
				case ExecutionMethod.Deleted:
					{
						// The selected id is captured before LoadTypes rebuilds the list, then
						// used to reselect the same row afterwards.
						int selId = rptClient.GetSelId();
						LoadTypes();
						rptClient.SelectId(selId);
						break;
					}
			}
		}

		/// <summary>
		/// Same gates and branches as DeleteCalendarType, applied to event types through the
		/// event-type policy and manager calls.
		/// </summary>
		private void DeleteEventType()
		{
			if (_MngRef.PolicyControl.CanDelete(MetaType.EventTypes))
			{
				if (rptClient.SelectedRows.Count == 1)
				{
					EventType eventType = (EventType)rptClient.SelectedRows[0].Record.Tag;
					if (TaskDialog.Show(ResModule.LoadResString(0x78, eventType.Name), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null, null) == TaskDialogButton.Yes)
					{
						if (eventType.IsSystem)
						{
							TaskDialog.Show(ResModule.LoadResString(0x17F, "event type"), TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
						}
						else if (_MngRef.PolicyControl.CanDelete(eventType.Uri))
						{
							// On a false result the row is left in place.
							if (_MngRef.DeleteEventType(eventType))
							{
								rptClient.RemoveSelected();
							}
						}
						else
						{
							ErrorDialog.Show(GenericError.DeleteDenied, eventType.Uri, 0, TaskDialogButton.OK, null, null);
						}
					}
				}
				else if (TaskDialog.Show(ResModule.LoadResString(0x159, "event types"), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null, null) == TaskDialogButton.Yes)
				{
					// One system event type anywhere in the selection stops the whole batch before
					// any policy check.
					EventTypes elements = new EventTypes(rptClient.GetSelItems<EventType>(TriState.True));
					if (elements.Any((EventType type) => type.IsSystem))
					{
						TaskDialog.Show(ResModule.LoadResString(0x15A, "event types"), TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
					}
					else if (_MngRef.PolicyControl.CanDelete(elements.GetUris()))
					{
						if (_MngRef.DeleteEventTypes(elements.GetIds()))
						{
							rptClient.RemoveSelected();
						}
					}
					else
					{
						ErrorDialog.Show(GenericError.MultiDeleteConstraint, 0, TaskDialogButton.OK, null, null);
					}
				}
			}
			else
			{
				ErrorDialog.Show(GenericError.DeleteDenied, 0, TaskDialogButton.OK, null, null);
			}
		}

		/// <summary>
		/// Ignored while busy or when the grid is not showing event types.
		/// </summary>
		private void Sync_OnEventType(object sender, ExecutionEventArgs e)
		{
			if (_IsBusy || _SelType != MetaType.EventTypes)
			{
				return;
			}
			switch (e.Method)
			{
				case ExecutionMethod.Created:
					{
						EventType eventType = (EventType)e.Item;
						ReportRecord record = rptClient.Records.Add();
						// Event rows have five cells, icon, blank, Id, Code and Name, so the
						// Updated case writes only indices 3 and 4.
						record.AddItem("").Icon = 1112;
						record.AddItem("");
						record.AddItem(eventType.Id);
						record.AddItem(Strings.Trim(eventType.Code));
						record.AddItem(Strings.Trim(eventType.Name));
						record.Tag = eventType;
						rptClient.Populate();
						rptClient.SelectRow(record);
						break;
					}
				case ExecutionMethod.Updated:
					{
						if (rptClient.SelectedRows.Count == 1)
						{
							EventType eventType = (EventType)e.Item;
							ReportRecord record = rptClient.SelectedRows[0].Record;
							if (((EventType)record.Tag).Equals(eventType))
							{
								record[3].Value = Strings.Trim(eventType.Code);
								record[4].Value = Strings.Trim(eventType.Name);
								rptClient.Populate();
							}
							// Unlike the other kinds, this case calls the selection handler
							// whenever one row is selected, even when its Tag does not match the
							// item.
							rptClient_SelectionChanged(null, null);
						}
						break;
					}
				case ExecutionMethod.Deleted:
					{
						// The selection is restored by id after the full reload.
						int selId = rptClient.GetSelId();
						LoadTypes();
						rptClient.SelectId(selId);
						break;
					}
			}
		}

		/// <summary>
		/// Same delete flow for reason types, but the single-item confirmation shows the Code
		/// because these rows have no Name cell.
		/// </summary>
		private void DeleteReasonType()
		{
			if (_MngRef.PolicyControl.CanDelete(MetaType.ReasonTypes))
			{
				if (rptClient.SelectedRows.Count == 1)
				{
					ReasonType reasonType = (ReasonType)rptClient.SelectedRows[0].Record.Tag;
					if (TaskDialog.Show(ResModule.LoadResString(0x170, reasonType.Code), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null, null) == TaskDialogButton.Yes)
					{
						if (reasonType.IsSystem)
						{
							TaskDialog.Show(ResModule.LoadResString(0x17F, "reason type"), TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
						}
						else if (_MngRef.PolicyControl.CanDelete(reasonType.Uri))
						{
							if (_MngRef.DeleteReasonType(reasonType))
							{
								rptClient.RemoveSelected();
							}
						}
						else
						{
							ErrorDialog.Show(GenericError.DeleteDenied, reasonType.Uri, 0, TaskDialogButton.OK, null, null);
						}
					}
				}
				else if (TaskDialog.Show(ResModule.LoadResString(0x159, "reason types"), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null, null) == TaskDialogButton.Yes)
				{
					ReasonTypes elements = new ReasonTypes(rptClient.GetSelItems<ReasonType>(TriState.True));
					// Any system reason type blocks the batch.
					if (elements.Any((ReasonType type) => type.IsSystem))
					{
						TaskDialog.Show(ResModule.LoadResString(0x15A, "reason types"), TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
					}
					else if (_MngRef.PolicyControl.CanDelete(elements.GetUris()))
					{
						if (_MngRef.DeleteReasonTypes(elements.GetIds()))
						{
							rptClient.RemoveSelected();
						}
					}
					else
					{
						ErrorDialog.Show(GenericError.MultiDeleteConstraint, 0, TaskDialogButton.OK, null, null);
					}
				}
			}
			else
			{
				ErrorDialog.Show(GenericError.DeleteDenied, 0, TaskDialogButton.OK, null, null);
			}
		}

		/// <summary>
		/// Ignored while busy or when reason types are not displayed.
		/// </summary>
		private void Sync_OnReasonType(object sender, ExecutionEventArgs e)
		{
			if (_IsBusy || _SelType != MetaType.ReasonTypes)
			{
				return;
			}
			switch (e.Method)
			{
				case ExecutionMethod.Created:
					{
						ReasonType reasonType = (ReasonType)e.Item;
						ReportRecord record = rptClient.Records.Add();
						// Cells are icon, blank, Id, Code, Category and Reason, so Category is
						// index 4 and Reason index 5 in the Updated case.
						record.AddItem("").Icon = 1168;
						record.AddItem("");
						record.AddItem(reasonType.Id);
						record.AddItem(Strings.Trim(reasonType.Code));
						record.AddItem(reasonType.Category.ToString());
						record.AddItem(Strings.Trim(reasonType.Reason));
						record.Tag = reasonType;
						rptClient.Populate();
						rptClient.SelectRow(record);
						break;
					}
				case ExecutionMethod.Updated:
					{
						if (rptClient.SelectedRows.Count == 1)
						{
							ReasonType reasonType = (ReasonType)e.Item;
							ReportRecord record = rptClient.SelectedRows[0].Record;
							// The Tag is compared as a plain object, without the cast used in the
							// calendar and event handlers.
							if (record.Tag.Equals(reasonType))
							{
								record[3].Value = Strings.Trim(reasonType.Code);
								record[4].Value = reasonType.Category.ToString();
								record[5].Value = Strings.Trim(reasonType.Reason);
								rptClient.Populate();
								rptClient_SelectionChanged(null, null);
							}
						}
						break;
					}
				case ExecutionMethod.Deleted:
					{
						// The id is read before the reload so the same row can be selected again.
						int selId = rptClient.GetSelId();
						LoadTypes();
						rptClient.SelectId(selId);
						break;
					}
			}
		}

		/// <summary>
		/// Same delete flow for link types; the confirmation shows the link type's Name.
		/// </summary>
		private void DeleteLinkType()
		{
			if (_MngRef.PolicyControl.CanDelete(MetaType.LinkTypes))
			{
				if (rptClient.SelectedRows.Count == 1)
				{
					LinkType linkType = (LinkType)rptClient.SelectedRows[0].Record.Tag;
					if (TaskDialog.Show(ResModule.LoadResString(0x105, linkType.Name), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null, null) == TaskDialogButton.Yes)
					{
						if (linkType.IsSystem)
						{
							TaskDialog.Show(ResModule.LoadResString(0x17F, "link type"), TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
						}
						else if (_MngRef.PolicyControl.CanDelete(linkType.Uri))
						{
							if (_MngRef.DeleteLinkType(linkType))
							{
								rptClient.RemoveSelected();
							}
						}
						else
						{
							ErrorDialog.Show(GenericError.DeleteDenied, linkType.Uri, 0, TaskDialogButton.OK, null, null);
						}
					}
				}
				else if (TaskDialog.Show(ResModule.LoadResString(0x159, "link types"), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null, null) == TaskDialogButton.Yes)
				{
					LinkTypes elements = new LinkTypes(rptClient.GetSelItems<LinkType>(TriState.True));
					// One system link type stops the batch.
					if (elements.Any((LinkType type) => type.IsSystem))
					{
						TaskDialog.Show(ResModule.LoadResString(0x15A, "link types"), TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
					}
					else if (_MngRef.PolicyControl.CanDelete(elements.GetUris()))
					{
						if (_MngRef.DeleteLinkTypes(elements.GetIds()))
						{
							rptClient.RemoveSelected();
						}
					}
					else
					{
						ErrorDialog.Show(GenericError.MultiDeleteConstraint, 0, TaskDialogButton.OK, null, null);
					}
				}
			}
			else
			{
				ErrorDialog.Show(GenericError.DeleteDenied, 0, TaskDialogButton.OK, null, null);
			}
		}

		/// <summary>
		/// Ignored while busy or when link types are not displayed.
		/// </summary>
		private void Sync_OnLinkType(object sender, ExecutionEventArgs e)
		{
			if (_IsBusy || _SelType != MetaType.LinkTypes)
			{
				return;
			}
			switch (e.Method)
			{
				case ExecutionMethod.Created:
					{
						LinkType linkType = (LinkType)e.Item;
						// Cells are icon, blank, Id, Code, Name and Description, matching indices
						// 3 to 5 written on update.
						ReportRecord record = rptClient.Records.Add();
						record.AddItem("").Icon = 1158;
						record.AddItem("");
						record.AddItem(linkType.Id);
						record.AddItem(Strings.Trim(linkType.Code));
						record.AddItem(Strings.Trim(linkType.Name));
						record.AddItem(Strings.Trim(linkType.Description));
						record.Tag = linkType;
						rptClient.Populate();
						rptClient.SelectRow(record);
						break;
					}
				case ExecutionMethod.Updated:
					{
						if (rptClient.SelectedRows.Count == 1)
						{
							LinkType linkType = (LinkType)e.Item;
							ReportRecord record = rptClient.SelectedRows[0].Record;
							// A refresh requires the selected row's Tag to equal the notified link
							// type.
							if (record.Tag.Equals(linkType))
							{
								record[3].Value = Strings.Trim(linkType.Code);
								record[4].Value = Strings.Trim(linkType.Name);
								record[5].Value = Strings.Trim(linkType.Description);
								rptClient.Populate();
								rptClient_SelectionChanged(null, null);
							}
						}
						break;
					}
				case ExecutionMethod.Deleted:
					{
						// The selection is kept by id across the LoadTypes rebuild.
						int selId = rptClient.GetSelId();
						LoadTypes();
						rptClient.SelectId(selId);
						break;
					}
			}
		}
	}
}
