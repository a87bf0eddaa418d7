using System;
using System.Linq;
using System.Windows.Forms;

using Ixbetia.WinACL;
using ActiproSoftware.SyntaxEditor;

using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Controls;

using ObteTo.Gcb.API;
using ExcelFileInfo = ObteTo.Gdm.Dialogs.ExcelFileInfo;
using ExcelWorksheetInfo = ObteTo.Gdm.Dialogs.ExcelWorksheetInfo;

namespace ObteTo.Gcb.Extensibility
{
	public partial class GcbManager
	{
		/// <summary>Defines an extension manager that derives from the DialogsManager class.</summary>
		internal class DialogsManagerImpl: DialogsManager
		{
			/// <summary>Gets or sets the managing object for calendar types.</summary>
			private GcbManager _Manager;

			/// <summary>
			/// Stores the source type before the dialog opens so the selection callback can reject
			/// picking the same calendar as the copy target.
			/// </summary>
			protected override ICalendarInfo ShowCopyCalendar(ICalendarInfo type)
			{
				_Manager._SelCalType = type;
				Callback = new DialogActionEventHandler(TypeDialog_OnAction);
				Description = ResModule.LoadResString(370);

				// Any result other than OK, including cancel, yields null, so callers must treat
				// null as no copy.
				if(_Manager.ShowSelectType(MetaType.CalendarTypes, null, null) != DialogResult.OK)
					return(null);

				return(_Manager.SelCalendarType);
			}

			/// <summary>
			/// Handles the visual report configuration and displays calendar report configuration dialog.
			/// </summary>
			protected override void ShowCalendarReport(ICalendarInfo type, RangeUri range)
			{
				// Works on a clone of the registered type, or a new wrapper of the given info when
				// its code is not registered, so the report never edits the stored calendar.
				var	t = _Manager.CalendarTypes.Find(type.Code)?.Clone() ??
					new CalendarType(type);

				_Manager.Transforms.ShowReport(new ReportTask(new HolidayCalendarReportHandler.ReportData(t, range), new HolidayCalendarReportHandler()), null, false);
			}

			/// <summary>
			/// Disallows calendar type selection in the calendar types dialog's callback.
			/// </summary>
			/// <param name="sender">An object that raised the event.</param>
			/// <param name="e">A DialogActionEventArgs that contains the event args.</param>
			private void TypeDialog_OnAction(object sender, DialogActionEventArgs e)
			{
				if(e.Action != DialogAction.Selected)
					return;

				ICalendarInfo	item = e.WParam as ICalendarInfo;

				// Blocks only the source type itself; codes are compared ordinally ignoring case,
				// so "ABC" and "abc" count as the same calendar.
				e.Cancel = item != null && _Manager._SelCalType != null &&
					string.Compare(item.Code, _Manager._SelCalType.Code, StringComparison.OrdinalIgnoreCase) == 0;
			}

			protected override CalendarUIOption CalendarUIOptions
			{
				get { return(CalendarUIOption.Holiday | CalendarUIOption.Rollover); }
			}

			/// <summary>Sets the managing object for calendar report generation.</summary>
			/// <param name="manager">A managing object for calendar type objects.</param>
			internal void SetManager(GcbManager manager)
			{
				_Manager = manager;
			}
		}
	}
}
