/*
 * Opens the types manager dialog, clears cached type lists and raises reset events, and builds
 * reports for holiday calendars and for quoting and rollover calendars. ShowTypesManager opens the
 * dialog modeless or modal. After a modal session it resets time zones, transforms and system
 * units so that edits made in the dialog are read again. Both report handlers read their
 * ReportData from a ReportTask, build one XML tree, and turn it into HTML or PDF with a resource
 * template, return it as raw XML, or (holidays only) fill an Excel sheet. CalendarReportHandler
 * keeps the task data between InitializeTask and ShowCalendar, so changing the year spinners can
 * realign the quoting range and render the report again.
 */
using System;
using System.Text;
using System.Linq;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Ixbetia.WinACL;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Tools;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.Types
{
	public partial class TypesManager
	{
		private static string _DefaultCurveName = "CURVE";
		private static string _DefaultMatrixName = "MATRIX";
		private static string _DefaultCurveVersionName = "FINAL";
		private static string _DefaultMatrixVersionName = "FINAL";

		#region ShowManager
		/// <summary>
		/// Displays the Manager Dialog.
		/// </summary>
		/// <param name="type">A value indicating the Type of MetaType to be displayed</param>
		/// <param name="owner">The Window in which the Manager is to display.</param>
		public DialogResult ShowTypesManager(MetaType type = MetaType.All & ~MetaType.AccessTypes, IWin32Window owner = null, bool modeless = false)
		{
			// Either a group policy or a disabled feature switch blocks the dialog. Abort is both
			// stored in the DialogResult property and returned.
			if (GroupPolicies.DisableTypesManager || !FeatureControl.TypesManager)
			{
				ErrorDialog.Show(GenericError.FeatureDenied);
				DialogResult = DialogResult.Abort;
				return DialogResult.Abort;
			}

			DialogResult = DialogResult.Cancel;
			// Link types are removed first, so a request for only LinkTypes leaves no bits inside
			// All and returns Cancel without opening anything.
			type &= ~MetaType.LinkTypes; // mask away subhandlers not supported by Manager
			if (((int)(type & MetaType.All)) <= 0)
				return DialogResult = DialogResult.Cancel;

				WaitCursor.Show();
				DialogResult = DialogResult.None;
				if (owner == null)
					owner = modeless ? null : Form.ActiveForm;
                if (modeless)
                {
					// Only one modeless window is kept: an open frmTypes is restored instead of
					// creating a second, and the requested type is then ignored.
					frmTypes find = Application.OpenForms.Find<frmTypes>();
					if(find == null)
                    {
						find = new frmTypes(this, type);
						find.SetShowOptions(FormShowOption.Modeless);
						find.Show();
					}
					else
					{
						find.Restore(true);
					}
				}
				else
				{
					using (frmTypes dlg = new frmTypes(this, type))
					{
						dlg.SetShowOptions(FormShowOption.None);
						dlg.ShowDialog(owner);
					}

					// This runs only after the modal dialog closes; the modeless branch returns at
					// once without resetting. The method returns OK whatever the dialog itself
					// returned.
					_JavaTimeZoneIds = null;
					ResetTypes(MetaType.Transforms);
					ResetSystemUnits();
				}
			return DialogResult = DialogResult.OK;
        }
		#endregion

		#region ITypesList

		void ITypeLists.Reset(MetaType type)
		{
			ResetTypes(type);
		}

		/// <summary>
		/// Each flag in type is handled on its own, in this fixed order: it nulls the selected item
		/// and the list field for that category, then raises a Reset event. Several flags can be
		/// combined in one call.
		/// </summary>
		public void ResetTypes(MetaType type)
		{
			if (type.HasFlag(MetaType.AccessTypes))
			{
				_SelAccessType = null;
				_AccessTypes = null;
				RaiseOnAccessType(this, new ExecutionEventArgs(ExecutionMethod.Reset));
			}
			if (type.HasFlag(MetaType.DataTypes))
			{
				_SelDataType = null;
				_DataTypes = null;
				_AccessorInfos = null;
				RaiseOnDataType(this, new ExecutionEventArgs(ExecutionMethod.Reset));
			}
			if (type.HasFlag(MetaType.GroupTypes))
			{
				_SelGroupType = null;
				_GroupTypes = null;
				RaiseOnGroupType(this, new ExecutionEventArgs(ExecutionMethod.Reset));
			}
			if (type.HasFlag(MetaType.ModelTypes))
			{
				_SelModelType = null;
				_ModelTypes = null;
				RaiseOnModelType(this, new ExecutionEventArgs(ExecutionMethod.Reset));
			}
			if (type.HasFlag(MetaType.IdentityTypes))
			{
				_SelIdentityType = null;
				_IdentityTypes = null;
				RaiseOnIdentityType(this, new ExecutionEventArgs(ExecutionMethod.Reset));
			}
			if (type.HasFlag(MetaType.EventTypes))
			{
				_SelEventType = null;
				_EventTypes = null;
				RaiseOnEventType(this, new ExecutionEventArgs(ExecutionMethod.Reset));
				// Resetting event types also resets event status types when the caller did not ask
				// for them. If the caller did ask, the block below handles them, so the status
				// Reset event is raised only once.
				if(!type.HasFlag(MetaType.EventStatusTypes))
                {
					ResetTypes(MetaType.EventStatusTypes);
				}
			}
			if (type.HasFlag(MetaType.EventStatusTypes))
			{
				_SelEventStatusType = null;
				_EventStatusTypes = null;
				RaiseOnEventStatusType(this, new ExecutionEventArgs(ExecutionMethod.Reset));
			}
			if (type.HasFlag(MetaType.CalendarTypes))
			{
				_SelCalendarType = null;
				_CalendarTypes = null;
				RaiseOnCalendarType(this, new ExecutionEventArgs(ExecutionMethod.Reset));
			}
			if (type.HasFlag(MetaType.LinkTypes))
			{
				_SelLinkType = null;
				_LinkTypes = null;
				RaiseOnLinkType(this, new ExecutionEventArgs(ExecutionMethod.Reset));
			}
			if (type.HasFlag(MetaType.ReasonTypes))
			{
				_SelReasonType = null;
				_ReasonTypes = null;
				RaiseOnReasonType(this, new ExecutionEventArgs(ExecutionMethod.Reset));
			}
			// Resetting suppliers also clears the selections nested under a supplier: contact,
			// content file, content set, content and license.
			if (type.HasFlag(MetaType.DataSuppliers))
			{
				_SelDataContact = null;
				_SelDataContentFile = null;
				_SelDataContentSet = null;
				_SelDataContent = null;
				_SelDataLicense = null;
				_SelDataSupplier = null;
				_DataSuppliers = null;
				RaiseOnDataSupplier(this, new ExecutionEventArgs(ExecutionMethod.Reset));
			}
			if (type.HasFlag(MetaType.DataPackages))
			{
				_SelDatasetPackage = null;
				_SelDataPackage = null;
				_DataPackages = null;
				RaiseOnDataPackage(this, new ExecutionEventArgs(ExecutionMethod.Reset));
			}
			if (type.HasFlag(MetaType.DataSubscriptions))
			{
				_SelDataSubscription = null;
				_DataSubscriptions = null;
				RaiseOnDataSubscription(this, new ExecutionEventArgs(ExecutionMethod.Reset));
			}
			if (type.HasFlag(MetaType.DataOutputFiles))
			{
				_SelDataOutputFile = null;
				_DataOutputFiles = null;
				RaiseOnDataOutputFile(this, new ExecutionEventArgs(ExecutionMethod.Reset));
			}
			if (type.HasFlag(MetaType.Units))
			{
				_SelUnit = null;
				_Units = null;
				// Units also goes through ResetSystemUnits, so two unit Reset events are raised,
				// the second with the three-argument event form.
				ResetSystemUnits();
				RaiseOnUnitType(this, new ExecutionEventArgs(ExecutionMethod.Reset));
			}
			if (type.HasFlag(MetaType.TimeZoneTypes))
			{
				_SelTimeZoneType = null;
				_TimeZoneTypes = null;
				_TimeZones = null;
				RaiseOnTimeZoneType(this, new ExecutionEventArgs(ExecutionMethod.Reset));
			}
			if (type.HasFlag(MetaType.Transforms))
			{
				_SelTransform = null;
				_TransformTypes = null;
				RaiseOnTransformType(this, new ExecutionEventArgs(ExecutionMethod.Reset));
			}
			if (type.HasFlag(MetaType.NotificationEvents))
			{
				_SelNotificationEvent = null;
				_NotificationEvents = null;
				RaiseOnNotificationEvent(this, new ExecutionEventArgs(ExecutionMethod.Reset));
			}
			if (type.HasFlag(MetaType.NotificationAlerts))
			{
				_SelDigest = null;
				_SelAlertGroup = null;
				_AlertGroups = null;
				RaiseOnAlertGroup(this, new ExecutionEventArgs(ExecutionMethod.Reset));
			}
		}

		/// <summary>
		/// Forces a reload of the UnitList from the server.
		/// </summary>
		/// <remarks>Use this to force a reload of the UnitList from the server when a containing 
		/// application makes updates through the API.</remarks>
		protected internal void ResetUnits()
        {
			// Unlike ResetSystemUnits, this clears only the unit list and selection and leaves
			// _SystemUnits as it is.
			_SelUnit = null;
			_Units = null;
			RaiseOnUnitType(this, new ExecutionEventArgs(ExecutionMethod.Reset));
		}

		protected internal void ResetSystemUnits()
        {
			_SelUnit = null;
			_SystemUnits = null;
			// The event uses the three-argument ExecutionEventArgs form, unlike the Reset event
			// raised by ResetUnits.
			RaiseOnUnitType(this, new ExecutionEventArgs(null, true, ExecutionMethod.Reset));
		}
		#endregion

		#region HolidayCalendarReportHandler
		/// <summary>
		/// Lists the holidays of one CalendarType over whole calendar years, taken from the rule
		/// string in its Algorithm.
		/// </summary>
		private class HolidayCalendarReportHandler : ReportHandler
		{
			/// <summary>
			/// Payload a task must carry for this handler; Transform returns false when the task
			/// holds no instance of it.
			/// </summary>
			public class ReportData
			{
				public CalendarType Type { get; }
				public RangeUri Range { get; }

				public ReportData(CalendarType type, RangeUri range)
				{
					Type = type;
					Range = range;
				}
			}

			public override Type Type
			{
				get { return typeof(ReportData); }
			}

			/// <summary>
			/// HTML, PDF and XML must match the format exactly, while Excel is tested as a bit
			/// mask, so any format sharing a bit with Excel takes that branch. Each branch builds
			/// the XML again, and the return value is task.HasResult.
			/// </summary>
			public override bool Transform(ReportTask task)
			{
				ReportData data = task.GetData<ReportData>();
				if (data == null)
					return false;

				// UTF-8 is used only to load the HTML and PDF templates from resources.
				Encoding encoding = Encoding.UTF8;
				if (task.Format == ReportFormat.Html)
				{
					task.Result = ConvertToHtml(
						ConvertToXml(data.Type, data.Range).OuterXml,
						ResModule.LoadResData("HOLIDAYCALENDAR_HTML", encoding)
						);
					return task.HasResult;
				}
				if (task.Format == ReportFormat.Pdf)
				{
					task.Result = ConvertToPdf(
						ConvertToXml(data.Type, data.Range).OuterXml,
						ResModule.LoadResData("HOLIDAYCALENDAR_PDF", encoding)
						);
					return task.HasResult;
				}
				if(task.Format == ReportFormat.Xml)
                {
					task.Result = ConvertToXml(data.Type, data.Range).OuterXml;
					return task.HasResult;
                }
				if ((int)(task.Format & ReportFormat.Excel) > 0)
				{
					task.Result = ConvertToExcel(data.Type, data.Range);
					return task.HasResult;
				}
				return false;
			}

			protected XmlNode ConvertToXml(CalendarType type, RangeUri range)
			{
				XmlNode root = CreateRootNode();

				// default 1 year from today
				int nFrom = DateTime.Today.Year, nTo = DateTime.Today.Year;
				// A closed range is widened to whole years. A range from mid-year Y to early Y+1
				// therefore reports January 1 of Y through December 31 of Y+1.
				if (range != null && !range.IsOpenEnded)
				{
					nFrom = range.FromDate.Year;
					nTo = range.ToDate.Year;
				}

                // If ExportToXml returns null, the root is returned with the CalendarType node but
                // no Holidays list.
                XmlNode node = ExportToXml(root.AddNode("CalendarType"), type);
                if (node == null)
					return root;

				XmlNode list = node.AddNode("Holidays");
				// From and To use a fixed month-name pattern for display. FromDate and ToDate use
				// the culture's long date pattern "D", and ConvertToExcel reads them back.
				list.AddAttribute("From", new DateTime(nFrom, 1, 1).ToString("MMMM dd, yyyy"));
				list.AddAttribute("To", new DateTime(nTo, 12, 31).ToString("MMMM dd, yyyy"));
				list.AddAttribute("FromDate", new DateTime(nFrom, 1, 1).ToString("D"));
				list.AddAttribute("ToDate", new DateTime(nTo, 12, 31).ToString("D"));

				// get all the holiday dates in the time range from the kind of algorithm referenced by this calendar
				// also sort them to interleave them
				HolidayRules rules = new HolidayRules(type.Algorithm, ";");
				// The rule string is split on ";". Sorting once fixes the order of holidays within
				// each year.
				rules.Sort();

                // Output is grouped by year and then by rule order. A rule whose date for a year
                // is missing adds nothing for that year.
                for (int i = nFrom; i <= nTo; i++)
                {
					foreach(HolidayRule rule in rules)
                    {
						DateTime date = rule.GetRuleDate(i);
						if (!date.IsMissing())
                        {
							XmlNode hol = list.AddNode(("Holiday"));
							hol.AddAttribute("RuleDate", date.ToString("D"));
							hol.AddAttribute("HolidayName", rule.GetHolidayName(i));
							hol.AddAttribute("RuleString", rule.RuleString);
							hol.AddAttribute("Kind", rule.Kind.ToString());
							hol.AddAttribute("Code", rule.Code);
						}
					}
				}
				return root;
			}

			/// <summary>
			/// Reuses the XML from ConvertToXml and reads values back from it instead of working
			/// from the rules directly.
			/// </summary>
			protected ExcelFileInfo ConvertToExcel(CalendarType type, RangeUri range)
			{
				XmlNode node = ConvertToXml(type, range);
				ExcelFileInfo info = new ExcelFileInfo();

				ExcelWorksheetInfo sheet = info.Add("Sheet1");
				// The code falls back to an empty string, which leaves an empty segment in the
				// header URI.
				string name = node.GetInnerText("//CalendarType/@Code", "");
				XmlNode top = node.SelectSingleNode("//Holidays");
				// These parse the FromDate and ToDate attributes written in "D" format, so the
				// same culture must be used to write and read them.
				DateTime nMinDate = top.GetValueAsDateTime("@FromDate");
				DateTime nMaxDate = top.GetValueAsDateTime("@ToDate");
				// The first header is a range URI holding the calendar code and the span in
				// dd-MM-yyyy. The third column is headed Type but holds each holiday's Kind.
				string[] fieldNames = { "range://" + name + "/default/" + nMinDate.ToString("dd-MM-yyyy") + "/" + nMaxDate.ToString("dd-MM-yyyy"), "Name", "Type" };
				sheet.SetHeaderValues(fieldNames);
				// force column to be a date
				sheet.GetColumn(0).NumberFormat = "*dd-MM-yyyy";
				// Row 0 is the header row, so data starts at row 1.
				int nRow = 1;
				foreach (XmlNode item in top.SelectNodes("Holiday"))
                {
					// The date is written as text in dd-MM-yyyy to match the column's number
					// format.
					sheet.SetValue(nRow,0,item.GetAttributeValueAsDateTime("RuleDate").ToString("dd-MM-yyyy"));
					sheet.SetValue(nRow, 1, item.GetAttributeValue("HolidayName"));
					sheet.SetValue(nRow, 2, item.GetAttributeValue("Kind"));
					nRow++;
				}

				// auto size columns
				sheet.AutoFitColumns(fieldNames.Length);
				return info;
			}

			protected internal HolidayCalendarReportHandler()
			{
			}
		}
        #endregion

        #region CalendarReportHandler
        private partial class CalendarReportHandler : CalendarReportHandlerUI
		{
			/// <summary>
			/// Supplies the API used for rollover indexes, expiry dates and the server version
			/// check.
			/// </summary>
			private readonly TypesManager _Manager;
			/// <summary>
			/// Set by InitializeTask, read and replaced by ShowCalendar, and cleared by
			/// Uninitialize.
			/// </summary>
			private ReportData _Data;

			public override Type Type
			{
				get { return typeof(ReportData); }
			}

			/// <summary>
			/// Only HTML and PDF are advertised, though Transform also answers Xml.
			/// </summary>
			public override ReportFormat Formats
			{
				get { return ReportFormat.Html | ReportFormat.Pdf; }
			}

			public override bool Transform(ReportTask task)
			{
				ReportData data = task.GetData<ReportData>();
				if (data == null)
					return false;

				if (task.Format == ReportFormat.Html)
				{
					task.Result = this.ConvertToHtml(
						ConvertToXml(data.Quoting, data.Rollover).OuterXml,
						ResModule.LoadResData("CALENDARS_HTML", Encoding.UTF8)
						);
					return task.HasResult;
				}
				if (task.Format == ReportFormat.Pdf)
				{
					task.Result = this.ConvertToPdf(
						ConvertToXml(data.Quoting, data.Rollover).OuterXml,
						ResModule.LoadResData("CALENDARS_PDF", Encoding.UTF8)
						);
					return task.HasResult;
				}
				if (task.Format == ReportFormat.Xml)
				{
					task.Result = ConvertToXml(data.Quoting, data.Rollover).OuterXml;
					return task.HasResult;
				}
				return false;
			}

			/// <summary>
			/// Builds a Calendars node with one Calendar per year and one Month per month that has
			/// quote days. Each month is a 6-by-7 grid of Day nodes flagged for quoting, rollover,
			/// holiday, today and tenor code.
			/// </summary>
			protected XmlNode ConvertToXml(RangeUri quoting, RangeUri rollover)
			{
				XmlNode root = CreateRootNode();

				List<DateTime> quoteIndexes = new List<DateTime>();
				List<DateTime> holidayIndexes = new List<DateTime>();
				List<DateTime> rolloverIndexes = new List<DateTime>();
				Dictionary<DateTime, string> rolloverCodes = new Dictionary<DateTime, string>();

				XmlNode node = root.AddNode("Calendars");
				// A null, default or open-ended quoting range yields an empty Calendars node with
				// no attributes.
				if (quoting == null || quoting.IsDefault || quoting.IsOpenEnded)
					return root;

				quoting = quoting.Clone();
				// The min and max dates widen the quoting range to whole years; the rollover range
				// and the year loop use them.
				DateTime dateQuoteMin = new DateTime(quoting.FromDate.Year, 1, 1);
				DateTime dateQuoteMax = new DateTime(quoting.ToDate.Year, 12, 31);

				node.AddAttribute("QuotingCalendar", quoting.FrequencyMethod.ToString());
				node.AddAttribute("TimeZone", quoting.TimeZone);
                // For intraday quoting, a range with indexes is switched to Daily on a cloned copy
                // and its series indexes are used. Otherwise the API's rollover indexes are used,
                // with times reset and duplicates removed so each day appears once.
                if (quoting.IsIntraday)
                {
					RangeUri temp = quoting.Clone();
					if (temp.HasIndexes)
						temp.FrequencyMethod = FrequencyMethod.Daily;
					quoteIndexes.AddRange(!temp.HasIndexes 
						? _Manager.API.GetRolloverIndexes(temp).AsArray().ResetTime().Distinct() 
						: (IEnumerable<DateTime>)temp.GetSeriesIndexes()
						);
					// Records the intraday window as HH:mm-HH:mm, taken from the times of the
					// range's From and To.
					node.AddAttribute("Intraday", string.Format("{0:HH:mm}-{1:HH:mm}", quoting.FromDate, quoting.ToDate));
				}
				else
                {
					quoteIndexes.AddRange((quoting.HasIndexes)
						? quoting.GetSeriesIndexes()
						: _Manager.API.GetRolloverIndexes(quoting).AsArray()
						);
					node.AddAttribute("Intraday", null);
				}

				if (quoting.HasHolidayCalendar)
                {
					holidayIndexes.AddRange(quoting.GetHolidays());
					node.AddAttribute("HolidayCalendar", quoting.HolidayCalendar.Name);
                }
                else
                {
					node.AddAttribute("HolidayCalendar", null);
				}

				if (rollover != null)
				{
					rollover = rollover.Clone();
					rollover.FromDate = dateQuoteMin;
					rollover.ToDate = dateQuoteMax;

					// Servers at version 4.4.4 or later supply expiry dates with codes: row[0] is
					// the code and row[1] the date. Only the first code for a date is kept, but
					// every row's date is added to the rollover indexes.
					if (((ServiceActions)_Manager.API).VersionInfo.IsGreaterThanEqualTo("4.4.4"))
                    {
						ViewPropertyTable cols = _Manager.API.GetRolloverExpiryDates(UriBase.GetUri("calendartype", rollover.Frequency), quoting.Resize(-1, 1, DateInterval.Day));
						if(cols.HasValues)
                        {
							foreach(ViewPropertyRow row in cols.Rows)
                            {
								DateTime date = row[1].ParseDateTime();
								if (!rolloverCodes.ContainsKey(date)) rolloverCodes.Add(date, row[0]);
								rolloverIndexes.Add(date);
							}
						}
					}
					// With an older server, or no rows returned, rollover days fall back to the
					// API's rollover indexes over the whole quoting years.
					if (rolloverIndexes.Count == 0)
						rolloverIndexes.AddRange(_Manager.API.GetRolloverIndexes(rollover).AsArray());

					CalendarInfo catype = CalendarInfo.GetCalendar(rollover.Frequency);
					// Shows the calendar's name when the frequency resolves to a valid
					// CalendarInfo, otherwise the raw frequency text.
					node.AddAttribute("RolloverCalendar", catype.IsValid ? catype.Name : rollover.Frequency);
				}
				else
                {
					node.AddAttribute("RolloverCalendar", null);
				}
				// With no quote days, the node keeps its attributes but gets no Calendar children.
				if (quoteIndexes.Count == 0)
					return root;

				// Create the XML Code
				for (int i = dateQuoteMin.Year; i <= dateQuoteMax.Year; i++)
				{
					XmlNode year = node.AddNode("Calendar");
					year.AddAttribute("Year", i.ToString());
					// DST start and end are written only for intraday ranges that observe daylight
					// time; otherwise both are null.
					if(quoting.IsIntraday && quoting.IsDaylight)
                    {
						System.Globalization.DaylightTime dst = quoting.GetDaylightTime(i);
						year.AddAttribute("DstStart", dst.Start.ToString("dd MMM, HH:mm"));
						year.AddAttribute("DstEnd", dst.End.ToString("dd MMM, HH:mm"));
					}
                    else
                    {
						year.AddAttribute("DstStart", null);
						year.AddAttribute("DstEnd", null);
					}

					for (int j = 1; j <= 12; j++)
					{
						DateTime date = new DateTime(i, j, 1);
						// Months without any quote day are left out of the report.
						if (!IsCalViewMonth(quoteIndexes, date))
							continue;

						List<DateTime> dateList = new List<DateTime>(35);
						XmlNode month = year.AddNode("Month");
						month.AddAttribute("Name", DateAndTime.MonthName(j));
						month.AddAttribute("Tenor", string.Empty);
						// DayOfWeek counts from Sunday = 0, so weeks start on Sunday. A month
						// starting on Wednesday gets three blank cells first.
						int firstWeekDay = (int)date.DayOfWeek;
						if (firstWeekDay > 0)
						{
							for (; firstWeekDay > 0; firstWeekDay--)
								dateList.Add(DateTime.MinValue);
						}
						for (int k = 1; k <= DateTime.DaysInMonth(i, j); k++)
							dateList.Add(new DateTime(date.Year, date.Month, k));

						// The grid is padded to 42 cells, six full weeks. A 31-day month starting
						// on Saturday has 6 + 31 = 37 cells and gains 5 blanks.
						while (dateList.Count < 42)
							dateList.Add(DateTime.MinValue);

						// day counts 1 to 7 and wraps; each time it is 1, a new Week node is
						// opened for the next seven cells.
						int day = 1;
						XmlNode week = null;
						foreach (DateTime item in dateList)
						{
							if (day == 1)
								week = month.AddNode("Week");

							XmlNode xmlday = week.AddNode("Day");
							// Blank cells are marked by DateTime.MinValue and get null attributes.
							// They get no Tenor attribute at all.
							if (!item.Equals(DateTime.MinValue))
							{
								xmlday.AddAttribute("Value", item.Day.ToString());
								xmlday.AddAttribute("Today", item.Equals(DateTime.Today) ? "1" : string.Empty);
								xmlday.AddAttribute("Quoting", IsCalViewDay(quoteIndexes, item) ? "1" : string.Empty);
								xmlday.AddAttribute("Rollover", IsCalViewDay(rolloverIndexes, item) ? "1" : string.Empty);
								xmlday.AddAttribute("Tenor", rolloverCodes.ContainsKey(item) ? rolloverCodes[item] : string.Empty);
								xmlday.AddAttribute("Holiday", IsCalViewDay(holidayIndexes, item) ? "1" : string.Empty);
							}
							else
							{
								xmlday.AddAttribute("Value", null);
								xmlday.AddAttribute("Today", null);
								xmlday.AddAttribute("Quoting", null);
								xmlday.AddAttribute("Rollover", null);
								xmlday.AddAttribute("Holiday", null);
							}
							day++;
							if (day == 8)
								day = 1;
						}
					}
				}

				return root;
			}

			/// <summary>
			/// True when any index falls in the same year and month; MinValue never matches.
			/// </summary>
			static internal bool IsCalViewMonth(IEnumerable<DateTime> indexes, DateTime value)
			{
				return !value.Equals(DateTime.MinValue) && indexes.Any(dv => dv.Year.Equals(value.Year) && dv.Month.Equals(value.Month));
			}

			/// <summary>
			/// Compares only year, month and day, so intraday timestamps still mark their calendar
			/// day.
			/// </summary>
			static internal bool IsCalViewDay(IEnumerable<DateTime> indexes, DateTime value)
			{
				return !value.Equals(DateTime.MinValue) && indexes.Any(dv => (dv.Year.Equals(value.Year) && dv.Month.Equals(value.Month) && dv.Day.Equals(value.Day)));
			}

			/// <summary>
			/// Fills the year spinners from the quoting range of the task data; without data the
			/// spinners keep their values.
			/// </summary>
			protected override void InitializeTask(ReportTask task)
			{
				_Data = task.GetData<ReportData>();
				if (_Data == null)
					return;

				udFrom.Value = _Data.Quoting.FromDate.Year;
				udTo.Value = _Data.Quoting.ToDate.Year;
			}

			/// <summary>
			/// Realigns the quoting range to the years chosen in the spinners, stores it back into
			/// _Data, and renders the report again.
			/// </summary>
			protected override void ShowCalendar()
            {
				if (_Data == null)
					return;
					_Data.Quoting = _Data.Quoting.Align(Convert.ToInt32(udFrom.Value), Convert.ToInt32(udTo.Value));
				ShowReport();
			}

			protected override void Uninitialize()
			{
				// The data is cleared before the base cleanup runs.
				_Data = null;
				base.Uninitialize();
			}

			/// <summary>
			/// The manager passed in becomes the source of API calls in ConvertToXml.
			/// </summary>
			protected internal CalendarReportHandler(TypesManager manager)
			{
				_Manager = manager;
			}
		}
		#endregion
	}
}
