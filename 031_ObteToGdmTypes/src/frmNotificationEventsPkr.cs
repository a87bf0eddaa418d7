/*
 * A modal picker that moves notification events from the manager's available list (rptEvents) into
 * a working selection (_SelEvents, shown in rptSelEvents) and hands that selection back on OK.
 * Events are added by Enter/Insert, the Add button, double-click or dragging rows onto the lower
 * report, and removed with Delete or the Remove button after a confirmation. Every record keeps
 * its NotificationEvent in Tag, and rows are matched across reports and reloads by that event's
 * Id. Load builds the columns and fills both reports, and FormClosing saves the layout that Load
 * restores. OK stays disabled until the selection changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AxXtremeDockingPane;
using AxXtremeReportControl;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinAGL;
using Ixbetia.WinACL;
using XtremeDockingPane;
using XtremeReportControl;
using DrawingRectangle = System.Drawing.Rectangle;

namespace ObteTo.Gdm.Types
{
	internal partial class frmNotificationEventsPkr
	{
		#region Constructors and Destructors

		/// <summary>
		/// The manager supplies both the available events and an optional callback that gets first
		/// say over the result in btnOK_Click.
		/// </summary>
		public frmNotificationEventsPkr(TypesManager manager, NotificationEvents selEvents)
		{
			InitializeComponent();
			
			//init
			_MngRef = manager;
			_Callback = manager.AcquireCallback();
			// A null selection becomes an empty collection, so later Count, Contains, Add and
			// Remove calls need no null check.
			_SelEvents = (selEvents != null)? selEvents.Clone() : new NotificationEvents();
		}

		private void frmNotificationEventsPkr_Load(object sender, EventArgs e)
		{
			SuspendLayout();

			//restore saved state, and/or apply appearance
			SettingsManager.RestoreState(this);
			SettingsManager.ApplyTheme(this);

			//force size
			MinimumSize = new System.Drawing.Size(612, 485);

			//init images
			tbRefresh.Image = GlobalResources.LoadGlbResImage(-1128436852, ImageState.Gray, ImageSize.Small);
			tbClearFilter.Image = GlobalResources.LoadGlbResImage(-1128436706, ImageState.Gray, ImageSize.Small);
			tbAdd.Image = GlobalResources.LoadGlbResImage(-1128436819, ImageState.Gray, ImageSize.Small);
			tbRemove.Image = GlobalResources.LoadGlbResImage(-1128436820, ImageState.Gray, ImageSize.Small);

			//set cue banners
			WinGlobals.SetCueBanner(txtFilter.Handle, "Type expression to filter results");

			//reset dockpanes
			DkPane1.Options.DefaultPaneOptions = PaneOptions.PaneNoCaption;
			// The form's client area is hidden, so the two panes below take up the docking host's
			// space.
			DkPane1.Options.HideClient = true;

			//dockpane one
			Pane dkPnl = DkPane1.CreatePane(1, 100, 300, DockingDirection.xtpPaneDockTop, null);
			dkPnl.Title = "Available Events";
			dkPnl.Handle = pnlEvents.Handle.ToInt32();
			dkPnl.MinTrackSize.Height = 119;

			//dockpane two
			Pane dkPnl2 = DkPane1.CreatePane(2, 100, 180, DockingDirection.xtpPaneDockBottom, DkPane1.get_Panes(1));
			dkPnl2.Title = "Selected Events";
			dkPnl2.Handle = pnlSelEvents.Handle.ToInt32();
			dkPnl2.MinTrackSize.Height = 109;

			//report - notification events
			rptEvents.Icons = ObteTo.Gdm.Resources.ResourceManager.ReportIcons;
			// Only this report gets custom item drawing, which rptEvents_DrawItem uses to
			// highlight the filter text.
			rptEvents.SetCustomDraw(XTPReportCustomDraw.xtpCustomDrawItem);
			// Columns are cleared and rebuilt with fixed ids 0 to 4 before RestoreState, so saved
			// widths and order apply to a known layout.
			rptEvents.Columns.DeleteAll();
			rptEvents.Columns.Add(0, "Icon", 1700, false, string.Empty, ReportColumnOption.None);
			rptEvents.Columns.Add(1, "Name", 100, false, ReportColumnOption.FilterText);
			rptEvents.Columns.Add(2, "Module", 75, false, ReportColumnOption.FilterText);
			rptEvents.Columns.Add(3, "Entity", 100, false, ReportColumnOption.AutoColumnWidth | ReportColumnOption.FilterText);
			rptEvents.Columns.Add(4, "Action", 100, false, ReportColumnOption.AutoColumnWidth | ReportColumnOption.FilterText);
			SettingsManager.RestoreState(rptEvents);

			//report - selected events
			rptSelEvents.Icons = ObteTo.Gdm.Resources.ResourceManager.ReportIcons;
			rptSelEvents.Columns.DeleteAll();
			rptSelEvents.Columns.Add(0, "Icon", 1700, false, string.Empty, ReportColumnOption.None);
			rptSelEvents.Columns.Add(1, "Name", 100, false, ReportColumnOption.FilterText);
			rptSelEvents.Columns.Add(2, "Module", 75, false, ReportColumnOption.FilterText);
			rptSelEvents.Columns.Add(3, "Entity", 100, false, ReportColumnOption.AutoColumnWidth | ReportColumnOption.FilterText);
			rptSelEvents.Columns.Add(4, "Action", 100, false, ReportColumnOption.AutoColumnWidth | ReportColumnOption.FilterText);
			SettingsManager.RestoreState(rptSelEvents);

			//start normal rendering
			ResumeLayout();

			//show selected events
			if (_SelEvents != null && _SelEvents.Count > 0)
			{
				// Records are built the same way as in AddEvent, with the event kept in Tag for
				// later Id lookups.
				foreach (NotificationEvent notificationEvent in _SelEvents)
				{
					ReportRecord rec = rptSelEvents.Records.Add();
					rec.AddItem(string.Empty).Icon = 1142;
					rec.AddItem(Strings.Trim(notificationEvent.Name));
					rec.AddItem(Strings.Trim(notificationEvent.Module));
					rec.AddItem(Strings.Trim(notificationEvent.Entity));
					rec.AddItem(Strings.Trim(notificationEvent.Action));
					rec.Tag = notificationEvent;
				}
				rptSelEvents.Populate();
			}

			//show available events
			LoadEvents();

			//button management
			btnOK.Enabled = false;
		}

		private void frmNotificationEventsPkr_KeyUp(object sender, KeyEventArgs e)
		{
			// 116 is the key value of F5; the form has KeyPreview on, so F5 reloads wherever the
			// focus is.
			if (e.KeyValue == 116)
			{
				RefreshEvents();
			}
		}

		private void frmNotificationEventsPkr_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Mirrors the RestoreState calls in Load, so column layout and form placement carry
			// over to the next opening.
			SettingsManager.SaveState(rptEvents);
			SettingsManager.SaveState(rptSelEvents);
			SettingsManager.SaveState(this);
		}
		
		private void frmNotificationEventsPkr_FormClosed(object sender, FormClosedEventArgs e)
		{
			Owner?.Activate();
		}

		#endregion

		#region Methods

		private void LoadEvents()
		{
			//show available events
			rptEvents.Records.DeleteAll();
			// Populate runs on the emptied report before the new records are added, then again
			// after them.
			rptEvents.Populate();
			foreach (NotificationEvent notificationEvent in _MngRef.NotificationEvents)
			{
				ReportRecord rec = rptEvents.Records.Add();
				rec.AddItem(string.Empty).Icon = 1142;
				rec.AddItem(Strings.Trim(notificationEvent.Name));
				rec.AddItem(Strings.Trim(notificationEvent.Module));
				rec.AddItem(Strings.Trim(notificationEvent.Entity));
				rec.AddItem(Strings.Trim(notificationEvent.Action));
				rec.Tag = notificationEvent;
			}
			rptEvents.Populate();
			// Called directly so tbAdd reflects the rebuilt rows, whose earlier selection is gone.
			rptEvents_SelectionChanged(rptEvents, EventArgs.Empty);
		}

		/// <summary>
		/// Reloads the available list from the manager and keeps the user's selection. The selected
		/// Ids are read first, because LoadEvents drops every record. Rows are then matched by Id
		/// rather than by record, since the records are new; for example, if ids 4 and 9 were
		/// selected, the rows tagged with ids 4 and 9 are selected again.
		/// </summary>
		private void RefreshEvents()
		{
			//snag ids of currently selected events
			List<int> ids = new List<int>((from ReportRow rw in rptEvents.SelectedRows 
										   select ((NotificationEvent) rw.Record.Tag).Id).ToArray());

			//refresh available events
			_MngRef.ResetTypes(MetaType.NotificationEvents);
			LoadEvents();
			
			//restore selection
			if (ids.Count > 0)
			{
				rptEvents.SelectedRows.DeleteAll();
				rptEvents.SelectedRows.AddRange(from ReportRow rw in rptEvents.Rows 
												where ids.Contains(((NotificationEvent) rw.Record.Tag).Id) 
												select rw);
			}
			rptEvents_SelectionChanged(rptEvents, EventArgs.Empty);
		}

		private void RemoveSelEvents()
		{
			//confirm delete - no (just exit)
			string mStr = (rptSelEvents.SelectedRows.Count == 1)? ResModule.LoadResString(245) : ResModule.LoadResString(246, rptSelEvents.SelectedRows.Count);
			// Answering No leaves both the collection and the report unchanged.
			if (TaskDialog.Show(mStr, TaskDialogIcon.Stop, TaskDialogButton.Yes | TaskDialogButton.No, null, null) == TaskDialogButton.No)
			{
				return;
			}

			//remove events
			_SelEvents.Remove((from ReportRow rw in rptSelEvents.SelectedRows 
							 select ((NotificationEvent) rw.Record.Tag).Id));
			rptSelEvents.ExecSelCmd(ListSelectMethod.DelRecord);
			rptSelEvents_SelectionChanged(rptEvents, EventArgs.Empty);
			btnOK.Enabled = true;
		}

		/// <summary>
		/// Adds every selected available event that is not yet chosen. The ids list also gets
		/// events that were already present, so afterwards the lower report selects all the picked
		/// events, old and new. mDup is true only when at least one event was new, and only then is
		/// the report repopulated and OK enabled.
		/// </summary>
		private void AddSelEvents()
		{
			//add check
			Int32Collection ids = new Int32Collection();
			bool mDup = false;
			foreach (NotificationEvent notificationEvent in (from ReportRow rw in rptEvents.SelectedRows 
										 select (NotificationEvent) rw.Record.Tag))
			{
				ids.Add(notificationEvent.Id);
				if (!_SelEvents.Contains(notificationEvent.Id))
				{
					AddEvent(notificationEvent);
					_SelEvents.Add(notificationEvent);
					mDup = true;
				}
			}

			//select newly entered events
			if (mDup)
			{
				rptSelEvents.Populate();
				btnOK.Enabled = true;
			}
			rptSelEvents.SelectedRows.DeleteAll();
			rptSelEvents.SelectedRows.AddRange(from ReportRow rw in rptSelEvents.Rows 
											   where ids.Contains(((NotificationEvent) rw.Record.Tag).Id) 
											   select rw);
			rptSelEvents_SelectionChanged(rptEvents, EventArgs.Empty);
		}
		
		/// <summary>
		/// The double-click path. A new event is added and becomes the only selected row. An event
		/// already present is not added again, but its existing row is selected instead. A null
		/// event changes nothing except the Remove button state.
		/// </summary>
		private void AddSelEvent(NotificationEvent @event)
		{
			if (@event != null) 
			{
				if (!_SelEvents.Contains(@event.Id)) 
				{
					ReportRecord rec = AddEvent(@event);
					_SelEvents.Add(@event);
					rptSelEvents.Populate();
					rptSelEvents.SelectedRows.DeleteAll();
					rptSelEvents.SelectedRows.Add(rptSelEvents.Rows.FindRow(rec));
					btnOK.Enabled = true;
				} 
				else 
				{
					ReportRow row = (from ReportRow p in rptSelEvents.Rows 
									 where ((NotificationEvent) p.Record.Tag).Id == @event.Id 
									 select p).FirstOrDefault();
					if (row != null) 
					{
						rptSelEvents.SelectedRows.DeleteAll();
						rptSelEvents.SelectedRows.Add(row);
					}
				}
			}
			rptSelEvents_SelectionChanged(rptEvents, EventArgs.Empty);
		}

		/// <summary>
		/// Builds a record only; the caller must call Populate before the row appears or can be
		/// found.
		/// </summary>
		private ReportRecord AddEvent(NotificationEvent @event)
		{
			ReportRecord rec = rptSelEvents.Records.Add();
			rec.AddItem(string.Empty).Icon = 1142;
			rec.AddItem(Strings.Trim(@event.Name));
			rec.AddItem(Strings.Trim(@event.Module));
			rec.AddItem(Strings.Trim(@event.Entity));
			rec.AddItem(Strings.Trim(@event.Action));
			rec.Tag = @event;
			return rec;
		}

		#endregion

		#region Event Implementations

		private void btnOK_Click(object sender, EventArgs e)
		{
			//raise event
			if (_Callback != null)
			{
				// If the callback sets Cancel, the dialog stays open. If it sets Handled, the
				// dialog closes with DialogResult.None and the selection is not stored on the
				// manager.
				DialogActionEventArgs eA = new DialogActionEventArgs(DialogAction.Process, _SelEvents);
				_Callback(this, eA);
				if (eA.Cancel)
				{
					return;
				}
				if (eA.Handled)
				{
					DialogResult = DialogResult.None;
					Close();
					return;
				}
			}

			//finish
			_MngRef.SelNotificationEvents = _SelEvents;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void rptSelEvents_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
		{
			//pass to searching method
			rptSelEvents.SelectRow(e.GetKeyData());
		}

		private void rptSelEvents_KeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e)
		{
			if (e.GetKeyCode() == Keys.F5)
			{
				RefreshEvents();
			}
			else if (e.GetKeyCode() == Keys.Delete)
			{
				RemoveSelEvents();
			}
		}

		private void rptEvents_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
		{
			//pass to searching method
			rptEvents.SelectRow(e.GetKeyData());
		}

		private void rptEvents_KeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e)
		{
			if (e.GetKeyCode() == Keys.F5)
			{
				RefreshEvents();
			}
			else if (e.GetKeyCode() == Keys.Enter || e.GetKeyCode() == Keys.Insert)
			{
				AddSelEvents();
			}
		}

		private void rptSelEvents_SelectionChanged(object sender, EventArgs e)
		{
			rptSelEvents.DeselectGroupRows();
			// Group rows are deselected before counting, so the Remove button only counts the rows
			// left selected.
			tbRemove.Enabled = rptSelEvents.SelectedRows.Count > 0;
		}

		private void rptEvents_SelectionChanged(object sender, EventArgs e)
		{
			rptEvents.DeselectGroupRows();
			tbAdd.Enabled = rptEvents.SelectedRows.Count > 0;
		}

		private void rptSelEvents_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
		{
			//test for mouse button
			if (e.GetMouseButtons() != MouseButtons.Right)
			{
				return;
			}

			//pop menu accordingly
			ReportHitTestInfo info = rptSelEvents.HitTest(e.x, e.y);
			if (info.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea) 
			{
				//nothing
			} 
			else if (info.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader) 
			{
				// Right-click on the header opens the column chooser; right-click in the report
				// area does nothing.
				_MngRef.ShowSelectColumns(rptSelEvents, ColumnMenuOption.All);
			}
		}

		private void rptSelEvents_OLEDragDrop(object sender, _DReportControlEvents_OLEDragDropEvent e)
		{
			//handle
			if (_Dragging && rptEvents.SelectedRows.Count > 0)
			{
				AddSelEvents();
			}
		}

		private void rptSelEvents_OLEDragOver(object sender, _DReportControlEvents_OLEDragOverEvent e)
		{
			//allow drop
			if (_Dragging && rptEvents.SelectedRows.Count > 0)
			{
				// Without this effect, drops coming from anywhere other than a drag that rptEvents
				// started are not accepted.
				e.effect = (int)DragDropEffects.Copy;
			}
		}

		private void rptEvents_RowDblClick(object sender, _DReportControlEvents_RowDblClickEvent e)
		{
			//ignore group row
			if (e.IsGroupRow())
			{
				return;
			}
			
			//add
			AddSelEvent((NotificationEvent)e.row.Record.Tag);
		}

		private void rptEvents_MouseDownEvent(object sender, _DReportControlEvents_MouseDownEvent e)
		{
			//hit test
			ReportHitTestInfo info = rptEvents.HitTest(e.x, e.y);

			//start drag detection
			if (e.GetMouseButtons() == MouseButtons.Left && info.ht == XTPReportHitTestInfoCode.xtpHitTestReportArea && info.Row != null)
			{
				// A drag-size box centred on the press point; with a 4x4 DragSize at (100,50) it
				// covers (98,48) to (102,52). Movement inside it is not treated as a drag.
				_DragBox = new DrawingRectangle(new System.Drawing.Point(e.x - (SystemInformation.DragSize.Width / 2), e.y - (SystemInformation.DragSize.Height / 2)), SystemInformation.DragSize);
			} 
			else 
			{
				// Presses off a row or with another button clear the box, so MouseMove cannot
				// start a drag.
				_DragBox = DrawingRectangle.Empty;
			}
			_Dragging = false;
		}

		private void rptEvents_MouseMoveEvent(object sender, _DReportControlEvents_MouseMoveEvent e)
		{
			//drag and drop detection
			if (!_Dragging && e.GetMouseButtons() == MouseButtons.Left && _DragBox != DrawingRectangle.Empty && !_DragBox.Contains(e.x, e.y))
			{
				_Dragging = true;
				DoDragDrop(string.Empty, DragDropEffects.Copy);
			}
		}
		
		private void rptEvents_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
		{
			//reset mouse tracking
			_Dragging = false;
			// Clearing the box here ends drag tracking, so the next drag needs a fresh left press
			// on a row.
			_DragBox = DrawingRectangle.Empty;

			//test for mouse button
			if (e.GetMouseButtons() != MouseButtons.Right)
			{
				return;
			}
			
			//pop menu accordingly
			ReportHitTestInfo info = rptEvents.HitTest(e.x, e.y);
			if (info.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea) 
			{
				//nothing
			} 
			else if (info.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader) 
			{
				_MngRef.ShowSelectColumns(rptEvents, ColumnMenuOption.All);
			}
		}
		
		private void rptEvents_DrawItem(object sender, _DReportControlEvents_DrawItemEvent e)
		{
			//attempt to draw highlighted filter
			rptEvents.HighlightFilter(e);
		}

		/// <summary>
		/// The handler for all four toolbar buttons, which picks the action by comparing the
		/// sender.
		/// </summary>
		private void tbRefresh_Click(object sender, EventArgs e)
		{
			//init
			if (sender.Equals(tbRefresh))
			{
				RefreshEvents();
			} 
			else if (sender.Equals(tbClearFilter))
			{
				// Clearing the text fires txtFilter_TextChanged, which removes the filter.
				txtFilter.Clear();
			}
			else if (sender.Equals(tbAdd))
			{
				AddSelEvents();
			}
			else if (sender.Equals(tbRemove))
			{
				RemoveSelEvents();
			}
		}

		private void txtFilter_TextChanged(object sender, EventArgs e)
		{
			// Filtering applies only to the available list, not to the selected events.
			rptEvents.FilterText = txtFilter.Text;
			rptEvents.Populate();
		}

		#endregion Event Implementations

		#region Fields

		private readonly TypesManager _MngRef;
		private readonly DialogActionEventHandler _Callback;
		private readonly NotificationEvents _SelEvents;
		/// <summary>
		/// Set once a drag starts from rptEvents and checked by the drop handlers on rptSelEvents;
		/// it is reset on mouse down and mouse up.
		/// </summary>
		private bool _Dragging;
		/// <summary>
		/// Empty whenever no left press on a row is being tracked.
		/// </summary>
		private DrawingRectangle _DragBox;

		#endregion

	}
}
