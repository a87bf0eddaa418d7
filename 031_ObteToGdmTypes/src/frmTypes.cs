/*
 * Shows lists of meta types (time zone types, transforms and units) in the rptClient grid, deletes
 * selected entries, keeps the grid in step with change notifications and passes calendar toolbar
 * commands on to CalendarView1. The three Delete methods share one pattern. They first check
 * whether deletion of the whole type is allowed, then handle a single selected row and multiple
 * selected rows separately. Each Sync handler ignores events while _IsBusy is set or while the
 * grid shows another type. On Created it appends a record, on Updated it rewrites the selected
 * record's cells, and on Deleted it reloads through LoadTypes and restores the selection by id.
 * The column order built on Created must match the cell indexes written on Updated.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using AxXtremeReportControl;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using Ixbetia;
using Ixbetia.WinACL;
using XtremeCommandBars;
using XtremeReportControl;

namespace ObteTo.Gdm.Types
{
	internal partial class frmTypes : Form
	{
		private const string SectionSettingReadOnlyCalendars = "CALENDAR";

		private const string KeySettingReadOnlyCalendars = "GLOBAL_CALENDARS_INTEGRATION";

		private readonly TypesManager _MngRef;

		private readonly MetaType _MetaType;

		private readonly bool _ReadOnlyCalendars;

		/// <summary>
		/// Meta type currently listed in rptClient; each Sync handler compares it with its own type
		/// and drops notifications meant for another list.
		/// </summary>
		private MetaType _SelType;

		private CommandBarEdit _CmdUri;

		private CommandBarEdit _CmdFilter;

		private CommandBar _CmdPopup;

		private MenuCmdFlag _CmdFlags;

		/// <summary>
		/// While true, all three Sync handlers return at once without touching the grid.
		/// </summary>
		private bool _IsBusy;

		internal AxCommandBars CmdBar1;

		internal AxReportControl rptClient;

		internal TreeView tvTypes;

		internal AxDockingPane DkPane1;

		internal AxDockingPane DkPane2;

		internal Panel pnlClient;

		internal CalendarViewExt CalendarView1;

		internal Panel pnlCalCmds;

		internal Panel pnlCalendar;

		internal ToolStripSeparator tbSep1;

		internal ToolStripSeparator tbSep2;

		internal ToolStripSeparator tbSep3;

		internal ToolStripSeparator tpSep4;

		internal ToolStrip tsCalCmds;

		internal ToolStripSplitButton tbCopyIndexes;

		internal ToolStripMenuItem tbCopyQuoting;

		internal ToolStripMenuItem tbCopyRollover;

		internal ToolStripSplitButton tbExportIndexes;

		internal ToolStripMenuItem tbExportQuoting;

		internal ToolStripMenuItem tbExportRollover;

		internal ToolStripMenuItem tbCopyHoliday;

		internal ToolStripMenuItem tbExportHoliday;

		internal ToolStripButton tbPreview;

		internal ToolStripButton tbPrint;

		internal ToolStripSplitButton tbReport;

		internal ToolStripMenuItem tbReportRolloverExpiries;

		internal ToolStripMenuItem tbCopyRolloverExpiries;

		internal ToolStripMenuItem tbExportRolloverExpiries;

		private IContainer components;
		
		private void DeleteTimeZoneType()
		{
			// Type-level permission is checked before the selection is inspected, so a denied user
			// sees no confirmation prompt.
			if (!_MngRef.PolicyControl.CanDelete(MetaType.TimeZoneTypes))
			{
				ErrorDialog.Show(GenericError.DeleteDenied, TaskDialogIcon.Warning, TaskDialogButton.OK);
			}
			else if (rptClient.SelectedRows.Count == 1)
			{
				// Single-row path: confirmation comes before the system check, so a user who
				// confirms deleting a system entry is only told afterwards that it cannot be
				// removed.
				TimeZoneType timeZoneType = ReportExtensions.GetSelItem<TimeZoneType>(rptClient, TriState.False);
				if (TaskDialog.Show(ResModule.LoadResString(381, timeZoneType.Name)) != TaskDialogButton.Yes)
				{
					return;
				}
				if (timeZoneType.IsSystem)
				{
					TaskDialog.Show(ResModule.LoadResString(383, "timezone type"), TaskDialogIcon.Information, TaskDialogButton.OK);
				}
				else if (_MngRef.PolicyControl.CanDelete(timeZoneType.Uri))
				{
					// The grid row is removed only when the manager reports success; on false the
					// grid is left unchanged.
					if (_MngRef.DeleteTimeZoneType(timeZoneType))
					{
						GdmExtensions.RemoveSelected(rptClient);
					}
				}
				else
				{
					ErrorDialog.Show(GenericError.DeleteConstraint, timeZoneType.Uri, TaskDialogIcon.Warning, TaskDialogButton.OK);
				}
			}
			else if (TaskDialog.Show(ResModule.LoadResString(345, "timezone types")) == TaskDialogButton.Yes)
			{
				// Builds a collection from every selected row so that permissions can be checked
				// by uri and deletion can be done by id in one call each.
				TimeZoneTypes timeZoneTypes = new TimeZoneTypes(GdmExtensions.GetSelItems<TimeZoneType>(rptClient, TriState.Default));
				// One system entry in the selection refuses the whole batch, so nothing is deleted
				// and the user is only informed.
				if (timeZoneTypes.Any((TimeZoneType type) => type.IsSystem))
				{
					TaskDialog.Show(ResModule.LoadResString(346, "timezone types"), TaskDialogIcon.Information, TaskDialogButton.OK);
				}
				else if (_MngRef.PolicyControl.CanDelete(timeZoneTypes.GetUris()))
				{
					// Ids of all selected items go to the manager together; on success every
					// selected grid row is removed at once.
					if (_MngRef.DeleteTimeZoneTypes(timeZoneTypes.GetIds()))
					{
						GdmExtensions.RemoveSelected(rptClient);
					}
				}
				else
				{
					ErrorDialog.Show(GenericError.MultiDeleteConstraint, TaskDialogIcon.Warning, TaskDialogButton.OK);
				}
			}
		}

		private void Sync_OnTimeZoneType(object sender, ExecutionEventArgs e)
		{
			if (!_IsBusy && _SelType == MetaType.TimeZoneTypes)
			{
				switch (e.Method)
				{
				case ExecutionMethod.Created:
				{
					// Cell layout: 0 icon, 1 blank, 2 id, 3 Code, 4 DstCode, 5 Name, 6 SystemName,
					// 7 JavaId, 8 WindowsId; the Updated case writes indexes 3 to 8 against this
					// order.
					TimeZoneType timeZoneType3 = (TimeZoneType)e.Item;
					ReportRecord reportRecord3 = rptClient.Records.Add();
					reportRecord3.AddItem("").Icon = 1171;
					reportRecord3.AddItem("");
					reportRecord3.AddItem(timeZoneType3.Id);
					reportRecord3.AddItem(Strings.Trim(timeZoneType3.Code));
					reportRecord3.AddItem(Strings.Trim(timeZoneType3.DstCode));
					reportRecord3.AddItem(Strings.Trim(timeZoneType3.Name));
					reportRecord3.AddItem(Strings.Trim(timeZoneType3.SystemName));
					reportRecord3.AddItem(Strings.Trim(timeZoneType3.JavaId));
					reportRecord3.AddItem(Strings.Trim(timeZoneType3.WindowsId));
					// Tag carries the item itself; the Updated case compares it with the event
					// item, and the delete path reads it back.
					reportRecord3.Tag = timeZoneType3;
					// Populate turns the added record into a visible row, which is then selected.
					rptClient.Populate();
					GdmExtensions.SelectRow(rptClient, reportRecord3);
					break;
				}
				case ExecutionMethod.Updated:
					// Updated only refreshes when exactly one row is selected and its Tag equals
					// the event item; any other change is not shown until the list is reloaded.
					if (rptClient.SelectedRows.Count == 1)
					{
						TimeZoneType timeZoneType2 = (TimeZoneType)e.Item;
						ReportRecord reportRecord2 = rptClient.SelectedRows.get_Row(0).Record;
						if (((TimeZoneType)reportRecord2.Tag).Equals(timeZoneType2))
						{
							reportRecord2[3].Value = Strings.Trim(timeZoneType2.Code);
							reportRecord2[4].Value = Strings.Trim(timeZoneType2.DstCode);
							reportRecord2[5].Value = Strings.Trim(timeZoneType2.Name);
							reportRecord2[6].Value = Strings.Trim(timeZoneType2.SystemName);
							reportRecord2[7].Value = Strings.Trim(timeZoneType2.JavaId);
							reportRecord2[8].Value = Strings.Trim(timeZoneType2.WindowsId);
							rptClient.Populate();
							// Re-runs the selection handler with null arguments so that whatever
							// it derives from the selected row picks up the new values.
							rptClient_SelectionChanged(null, null);
						}
					}
					break;
				case ExecutionMethod.Deleted:
				{
					// Remembers the selected id, reloads the whole list, then selects that id
					// again; for example, with id 42 selected and another entry deleted, row 42 is
					// selected after the reload.
					int selId = GdmExtensions.GetSelId(rptClient);
					LoadTypes();
					GdmExtensions.SelectId(rptClient, selId);
					break;
				}
				}
			}
		}

		private void DeleteTransform()
		{
			if (!_MngRef.PolicyControl.CanDelete(MetaType.Transforms))
			{
				ErrorDialog.Show(GenericError.DeleteDenied, TaskDialogIcon.Warning, TaskDialogButton.OK);
			}
			else if (rptClient.SelectedRows.Count == 1)
			{
				// Same single-row flow as the time zone delete, with its own confirmation text.
				TransformInfo transformInfo = ReportExtensions.GetSelItem<TransformInfo>(rptClient, TriState.False);
				if (TaskDialog.Show(ResModule.LoadResString(216, transformInfo.DisplayName)) != TaskDialogButton.Yes)
				{
					return;
				}
				if (transformInfo.IsSystem)
				{
					TaskDialog.Show(ResModule.LoadResString(383, "transform type"), TaskDialogIcon.Information, TaskDialogButton.OK);
				}
				else if (_MngRef.PolicyControl.CanDelete(transformInfo.Uri))
				{
					if (_MngRef.DeleteTransform(transformInfo))
					{
						GdmExtensions.RemoveSelected(rptClient);
					}
				}
				else
				{
					ErrorDialog.Show(GenericError.DeleteConstraint, transformInfo.Uri, TaskDialogIcon.Warning, TaskDialogButton.OK);
				}
			}
			else if (TaskDialog.Show(ResModule.LoadResString(345, "transform types")) == TaskDialogButton.Yes)
			{
				TransformInfos transformInfos = new TransformInfos(GdmExtensions.GetSelItems<TransformInfo>(rptClient, TriState.Default));
				// A batch that contains a system transform is refused as a whole.
				if (transformInfos.Any((TransformInfo info) => info.IsSystem))
				{
					TaskDialog.Show(ResModule.LoadResString(346, "transform types"), TaskDialogIcon.Information, TaskDialogButton.OK);
				}
				else if (_MngRef.PolicyControl.CanDelete(transformInfos.GetUris()))
				{
					if (_MngRef.DeleteTransforms(transformInfos.GetIds()))
					{
						GdmExtensions.RemoveSelected(rptClient);
					}
				}
				else
				{
					ErrorDialog.Show(GenericError.MultiDeleteConstraint, TaskDialogIcon.Warning, TaskDialogButton.OK);
				}
			}
		}

		private void Sync_OnTransformType(object sender, ExecutionEventArgs e)
		{
			// Guard written as an early return, with the same meaning as the time zone handler's
			// wrapped condition.
			if (_IsBusy || _SelType != MetaType.Transforms)
			{
				return;
			}
			switch (e.Method)
			{
			case ExecutionMethod.Created:
			{
				TransformInfo transformInfo3 = (TransformInfo)e.Item;
				ReportRecord reportRecord3 = rptClient.Records.Add();
				// Cell layout: 0 icon, 1 blank, 2 id, 3 Code, 4 Name, 5 Category, 6 Description, 7
				// ModifiedReason, 8 ModifiedDate, 9 modified-by full name.
				reportRecord3.AddItem("").Icon = 916;
				reportRecord3.AddItem("");
				reportRecord3.AddItem(transformInfo3.Id);
				reportRecord3.AddItem(Strings.Trim(transformInfo3.Code));
				reportRecord3.AddItem(Strings.Trim(transformInfo3.Name));
				reportRecord3.AddItem(Strings.Trim(transformInfo3.Category));
				reportRecord3.AddItem(transformInfo3.Description);
				reportRecord3.AddItem(Strings.Trim(transformInfo3.ModifiedReason));
				// The modified date is formatted with the global short date-time pattern; the
				// Updated case applies the same format to cell 8 through SetValue.
				GdmExtensions.AddItem(reportRecord3, transformInfo3.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
				// The editor's full name comes from the security user list when security is
				// present; otherwise it is looked up in a new, empty Users collection.
				reportRecord3.AddItem(Strings.Trim((_MngRef.HasSecurity ? _MngRef.Security.Users : new Users()).GetFullName(transformInfo3.ModifiedBy)));
				reportRecord3.Tag = transformInfo3;
				rptClient.Populate();
				GdmExtensions.SelectRow(rptClient, reportRecord3);
				break;
			}
			case ExecutionMethod.Updated:
				if (rptClient.SelectedRows.Count == 1)
				{
					TransformInfo transformInfo2 = (TransformInfo)e.Item;
					ReportRecord reportRecord2 = rptClient.SelectedRows.get_Row(0).Record;
					if (((TransformInfo)reportRecord2.Tag).Equals(transformInfo2))
					{
						reportRecord2[3].Value = Strings.Trim(transformInfo2.Code);
						reportRecord2[4].Value = Strings.Trim(transformInfo2.Name);
						reportRecord2[5].Value = Strings.Trim(transformInfo2.Category);
						reportRecord2[6].Value = Strings.Trim(transformInfo2.Description);
						reportRecord2[7].Value = Strings.Trim(transformInfo2.ModifiedReason);
						reportRecord2[8].SetValue(transformInfo2.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
						// The name lookup matches the Created case, so cell 9 is filled the same
						// way on create and update.
						reportRecord2[9].Value = Strings.Trim((_MngRef.HasSecurity ? _MngRef.Security.Users : new Users()).GetFullName(transformInfo2.ModifiedBy));
						rptClient.Populate();
						rptClient_SelectionChanged(null, null);
					}
				}
				break;
			case ExecutionMethod.Deleted:
			{
				int selId = GdmExtensions.GetSelId(rptClient);
				LoadTypes();
				GdmExtensions.SelectId(rptClient, selId);
				break;
			}
			}
		}

		private void ShowDependentUnits()
		{
			// Acts only on exactly one selected row and does nothing for zero or several.
			if (rptClient.SelectedRows.Count != 1)
			{
				return;
			}
			// The row Tag is cast straight to Unit, so this expects the grid to be showing units.
			Unit selItem = (Unit)rptClient.SelectedRows.get_Row(0).Record.Tag;
			// Collects the units that depend on the selected one and shows them as a report
			// through the transforms manager.
			_MngRef.Transforms.ShowReport(new ReportTask(_MngRef.Units.GetDependentUnits(selItem)), null, false);
		}

		private void DeleteUnit()
		{
			if (!_MngRef.PolicyControl.CanDelete(MetaType.Units))
			{
				ErrorDialog.Show(GenericError.DeleteDenied, TaskDialogIcon.Warning, TaskDialogButton.OK);
			}
			else if (rptClient.SelectedRows.Count == 1)
			{
				Unit unit = ReportExtensions.GetSelItem<Unit>(rptClient, TriState.False);
				// Single-unit flow: confirm, refuse system units, check per-item permission, then
				// delete and remove the row on success.
				if (TaskDialog.Show(ResModule.LoadResString(212, unit.Name)) != TaskDialogButton.Yes)
				{
					return;
				}
				if (unit.IsSystem)
				{
					TaskDialog.Show(ResModule.LoadResString(383, "unit"), TaskDialogIcon.Information, TaskDialogButton.OK);
				}
				else if (_MngRef.PolicyControl.CanDelete(unit.Uri))
				{
					if (_MngRef.DeleteUnit(unit))
					{
						GdmExtensions.RemoveSelected(rptClient);
					}
				}
				else
				{
					ErrorDialog.Show(GenericError.DeleteConstraint, unit.Uri, TaskDialogIcon.Warning, TaskDialogButton.OK);
				}
			}
			else if (TaskDialog.Show(ResModule.LoadResString(345, "units")) == TaskDialogButton.Yes)
			{
				// Uses the extension-method form of GetSelItems; the result is the same selected
				// items as in the other delete methods.
				Units units = new Units(rptClient.GetSelItems<Unit>(TriState.Default));
				// One system unit in the selection refuses the whole batch.
				if (units.Any((Unit unit) => unit.IsSystem))
				{
					TaskDialog.Show(ResModule.LoadResString(346, "units"), TaskDialogIcon.Information, TaskDialogButton.OK);
				}
				else if (_MngRef.PolicyControl.CanDelete(units.GetUris()))
				{
					if (_MngRef.DeleteUnits(units.GetIds()))
					{
						GdmExtensions.RemoveSelected(rptClient);
					}
				}
				else
				{
					ErrorDialog.Show(GenericError.MultiDeleteConstraint, TaskDialogIcon.Warning, TaskDialogButton.OK);
				}
			}
		}

		private void Sync_OnUnitType(object sender, ExecutionEventArgs e)
		{
			// Besides the busy and type guards, unit notifications are also skipped when the
			// event's boolean data is false.
			if (_IsBusy || _SelType != MetaType.Units || !e.DataAsBoolean)
			{
				return;
			}
			switch (e.Method)
			{
			case ExecutionMethod.Created:
			{
				Unit unit3 = (Unit)e.Item;
				ReportRecord reportRecord3 = rptClient.Records.Add();
				// Cell layout: 0 icon, 1 blank, 2 id, 3 Code, 4 Name, 5 Dimension text, 6
				// AttributesText, 7 Factor, 8 TimeFactor; factors are stored as raw values, not
				// text.
				reportRecord3.AddItem("").Icon = 1116;
				reportRecord3.AddItem("");
				reportRecord3.AddItem(unit3.Id);
				reportRecord3.AddItem(Strings.Trim(unit3.Code));
				reportRecord3.AddItem(Strings.Trim(unit3.Name));
				reportRecord3.AddItem(unit3.Dimension.ToString());
				reportRecord3.AddItem(Strings.Trim(unit3.AttributesText));
				reportRecord3.AddItem(unit3.Factor);
				reportRecord3.AddItem(unit3.TimeFactor);
				reportRecord3.Tag = unit3;
				rptClient.Populate();
				GdmExtensions.SelectRow(rptClient, reportRecord3);
				break;
			}
			case ExecutionMethod.Updated:
				if (rptClient.SelectedRows.Count == 1)
				{
					Unit unit2 = (Unit)e.Item;
					ReportRecord reportRecord2 = rptClient.SelectedRows.get_Row(0).Record;
					if (((Unit)reportRecord2.Tag).Equals(unit2))
					{
						reportRecord2[3].Value = Strings.Trim(unit2.Code);
						reportRecord2[4].Value = Strings.Trim(unit2.Name);
						// Dimension is trimmed here, while the Created case stores its ToString
						// result as is.
						reportRecord2[5].Value = Strings.Trim(unit2.Dimension.ToString());
						reportRecord2[6].Value = Strings.Trim(unit2.AttributesText);
						reportRecord2[7].Value = unit2.Factor;
						reportRecord2[8].Value = unit2.TimeFactor;
						rptClient.Populate();
						rptClient_SelectionChanged(null, null);
					}
				}
				break;
			case ExecutionMethod.Deleted:
			{
				int selId = GdmExtensions.GetSelId(rptClient);
				LoadTypes();
				GdmExtensions.SelectId(rptClient, selId);
				break;
			}
			}
		}

		private void tbCopyIndexes_ButtonClick(object sender, EventArgs e)
		{
			// One handler serves the split buttons and their menu items, and the sender's identity
			// picks the action. A click on the body of a split button acts like its quoting item.
			if (sender.Equals(tbCopyIndexes) || sender.Equals(tbCopyQuoting))
			{
				CalendarView1.CopyQuotingIndexes();
			}
			else if (sender.Equals(tbCopyHoliday))
			{
				CalendarView1.CopyHolidayIndexes();
			}
			else if (sender.Equals(tbCopyRollover))
			{
				CalendarView1.CopyRolloverIndexes();
			}
			else if (sender.Equals(tbCopyRolloverExpiries))
			{
				// The rollover expiry copy and export items call the Expires methods of the
				// calendar view.
				CalendarView1.CopyRolloverExpires();
			}
			else if (sender.Equals(tbExportIndexes) || sender.Equals(tbExportQuoting))
			{
				CalendarView1.ExportQuotingIndexes();
			}
			else if (sender.Equals(tbExportHoliday))
			{
				CalendarView1.ExportHolidayIndexes();
			}
			else if (sender.Equals(tbExportRollover))
			{
				CalendarView1.ExportRolloverIndexes();
			}
			else if (sender.Equals(tbExportRolloverExpiries))
			{
				CalendarView1.ExportRolloverExpires();
			}
			else if (sender.Equals(tbReport))
			{
				CalendarView1.ShowReport();
			}
			else if (sender.Equals(tbReportRolloverExpiries))
			{
				CalendarView1.ShowExpiresReport();
			}
			else if (sender.Equals(tbPreview))
			{
				CalendarView1.PrintPreview();
			}
			else if (sender.Equals(tbPrint))
			{
				// A sender that matches none of these branches is ignored.
				CalendarView1.Print();
			}
		}
	}
}
