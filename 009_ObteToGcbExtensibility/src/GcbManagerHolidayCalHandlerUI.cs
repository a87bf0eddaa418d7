/*
 * Provides a year-range report panel for rollover data. The abstract base adds two year spinners
 * and a Show command, and checks the range when Show runs. The derived handler then realigns its
 * stored range to the chosen years and shows the report. InitializeTask reads the task's
 * ReportData into _Data and seeds the spinners, and Uninitialize clears it, so ShowCalendar does
 * nothing before a task is set or after teardown. ConvertToExcel turns the rollover XML into a
 * one-sheet workbook.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using Ixbetia.WinACL;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Dialogs;

using ObteTo.Gcb.API;
using XtremeCommandBars;

namespace ObteTo.Gcb.Extensibility
{
	public partial class GcbManager
	{
		private partial class RolloverExpiryReportHandler : CalendarReportHandlerUI
		{
			/// <summary>
			/// Carries the calendar type and range for one report; Range is settable so
			/// ShowCalendar can replace it after the user picks new years.
			/// </summary>
			public class ReportData
			{
				public ObteTo.Gdm.API.CalendarType Type { get; }
				public RangeUri Range { get; set; }

				public ReportData(ObteTo.Gdm.API.CalendarType type, RangeUri range)
				{
					Type = type;
					Range = range;
				}
			}

			protected ExcelFileInfo ConvertToExcel(ObteTo.Gdm.API.CalendarType type, RangeUri range)
			{
				XmlNode	doc = ConvertToXml(type, range);
				ExcelFileInfo	fi = new ExcelFileInfo();
				var	ws = fi.Add("Sheet1");
				string	code = doc.GetInnerText("//Rollovers/@Code");
				var	rolls = doc.SelectSingleNode("//Rollovers");
				DateTime	from = rolls.GetValueAsDateTime("@FromDate"), to = rolls.GetValueAsDateTime("@ToDate");
				var	headers = new[] { "range://" + code + "/default/" + from.ToString("dd-MM-yyyy") + "/" + to.ToString("dd-MM-yyyy"), "Value" };

				ws.SetHeaderValues(headers);

				ws.GetColumn(1).NumberFormat = "*dd-MM-yyyy";

				// Row 0 holds the headers, so data starts at row 1; each Rollover node writes its
				// Index to column 0 and its date to column 1.
				int	row = 1;

				foreach(XmlNode xn in rolls.SelectNodes("Rollover"))
				{
					ws.SetValue(row, 0, xn.GetAttributeValue("Index", null));
					ws.SetValue(row, 1, xn.GetAttributeValueAsDateTime("Value").ToString("dd-MM-yyyy"));
					++row;
				}

				ws.AutoFitColumns(headers.Length);

				return fi;
			}

			protected override void InitializeTask(ReportTask task)
			{
				_Data = task.GetData<ReportData>();

				if(_Data == null)
					return;

				udFrom.Value = _Data.Range.FromDate.Year;
				udTo.Value = _Data.Range.ToDate.Year;
			}

			protected override void ShowCalendar()
			{
				if(_Data == null)
					return;

				// The realigned range replaces the stored one before ShowReport, so the report
				// reflects the years now in the spinners.
				_Data.Range = _Data.Range.Align(Convert.ToInt32(udFrom.Value), Convert.ToInt32(udTo.Value));

				ShowReport();
			}

			protected override void Uninitialize()
			{
				_Data = null;

				base.Uninitialize();
			}

			/// <summary>
			/// Creates an instance of a custom MetaType object handler.
			/// </summary>
			/// <param name="manager">A managing object for CalendarType objects.</param>
			protected internal RolloverExpiryReportHandler(GcbManager manager)
			{
				_Manager = manager;
			}
		}

		private abstract class CalendarReportHandlerUI : ReportHandlerUI
		{
			protected NumericUpDown udFrom, udTo;

			protected override void InitializeControls(Control.ControlCollection controls)
			{
				// Both spinners start at year 1 within 1 to 9999; InitializeTask overwrites them
				// from the task's range.
				udFrom = new NumericUpDown { Minimum = 1, Maximum = 9999, Value = 1, Size = new System.Drawing.Size(50, 20), TextAlign = HorizontalAlignment.Center, };
				controls.Add(udFrom);

				udTo = new NumericUpDown { Minimum = 1, Maximum = 9999, Value = 1, Size = new System.Drawing.Size(50, 20), TextAlign = HorizontalAlignment.Center, };
				controls.Add(udTo);
			}

			protected override void InitializeActions(CommandBarActions control)
			{
				control.Add(837, "Show", string.Empty,	ResModule.LoadResMenuString("Report", 837), true, false, true);
			}

			protected override void CmdExecute(CommandBarControl control)
			{
				switch(control.Id)
				{
					case 837: // ID_REPORT_SHOW
						// ShowCalendar runs only when Validate returns true.
						if(Validate())
							ShowCalendar();
						break;
				}
			}

			protected virtual void ShowCalendar()
			{
			}

			protected virtual bool Validate()
			{
				// check validity
				if(udFrom.Value > udTo.Value)
				{
					if(TaskDialog.Show(ResModule.LoadResString(412), TaskDialogIcon.Question,
						TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.Yes)
					{
						decimal tmp = udFrom.Value;

						udFrom.Value = udTo.Value;
						udTo.Value = tmp;
					}
					else
					{
						udFrom.Select();
						return(false);
					}
				}

				// The span may be at most 25 years: 2000 to 2025 passes, while 2000 to 2026 shows
				// a warning and focuses To.
				if(udTo.Value - udFrom.Value > 25)
				{
					TaskDialog.Show(ResModule.LoadResString(413), TaskDialogIcon.Warning,
						TaskDialogButton.OK);
					udTo.Select();

					return(false);
				}

				return(true);
			}

			protected override void Uninitialize()
			{
				udFrom = null;
				udTo = null;

				base.Uninitialize();
			}
		}
	}
}
