/*
 * Writes calendar data for the selected reference strings into Excel, and reads the same layout
 * back. DisplayCalendarIndexes maps each reference string to the column positions it occupies. It
 * then picks holiday or rollover output from the first reference's calendar. Both writers put the
 * references in the anchor row, calendar names in the row above and dates below, all shifted one
 * column right of each stored index. GetCalendarUris scans that anchor row to rebuild the same
 * map, so it can be passed back in. ShowStatuses colors a block of cells from status values, and
 * the selection lists in MyApp.Manager are shared input.
 */
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using Microsoft.Office.Interop.Excel;
using Ixbetia.WinACL;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using static System.Reflection.Missing;

namespace ObteTo.Gdm.ExcelAddIn
{
	internal static partial class DataHandler
	{
		/// <summary>
		/// Color lookup that ShowStatuses uses to turn a status check state into a cell color.
		/// </summary>
		public static StatusesInfo Statuses => _Statuses;

		/// <summary>
		/// Does nothing when no references are selected. The first reference decides the output for
		/// the whole map, so mixing holiday and rollover calendars in one selection still takes a
		/// single path.
		/// </summary>
		internal static void DisplayCalendarIndexes(Microsoft.Office.Interop.Excel.Range rng, SelectDataOptions options, Dictionary<string, List<ExcelUri>> uris = null)
		{
			var strings = MyApp.Manager.SelUris;
			if (strings.Count <= 0)
			{
				return;
			}
			if (rng.Cells.Count > 1)
			{
				// Reduces a multi-cell selection to its top-left cell, because every later Offset
				// is measured from one anchor cell.
				rng = rng.Resize[1, 1];
			}
			try
			{
				if (uris == null)
				{
					uris = new Dictionary<string, List<ExcelUri>>();

					int startIndex = 0;
					// Only the first string is checked, by exact text match, and the answer
					// applies to every reference.
					var hasIncludeNames = strings[0].Contains("IncludeNames=True");
					foreach (string uri in strings)
					{
						RangeUri rangeUri = new RangeUri();
						rangeUri.SetUri(uri);

						// A repeated reference keeps one key, and each of its positions is added
						// to that key's list.
						if (!uris.ContainsKey(uri))
						{
							uris.Add(uri, new List<ExcelUri> { new ExcelUri(rangeUri.Frequency, startIndex) });
						}
						else
						{
							var uriList = uris[uri];
							uriList.Add(new ExcelUri(rangeUri.Frequency, startIndex));
							uris[uri] = uriList;
						}

						// With names, each reference takes a date column and a name column, so
						// three references get indexes 0, 2 and 4; without names they get 0, 1 and
						// 2.
						startIndex = hasIncludeNames ? startIndex + 2 : startIndex + 1;
					}
				}

				RangeUri rangeUri2 = new RangeUri(strings[0], RangeKind.Series);
				if (!rangeUri2.HasFromDate)
				{
					rangeUri2.FromDate = DateTime.Now;
				}
				if (!rangeUri2.HasToDate)
				{
					rangeUri2.ToDate = DateTime.Now;
				}
				// Only the frequency of the first reference is used to choose between the holiday
				// and rollover layouts.
				if (CalendarInfo.GetCalendar(rangeUri2.Frequency).BaseType != CalendarBaseType.Rollover)
				{
					DisplayHolidayCalendars(rng, uris, options);
				}
				else
				{
					DisplayRolloverCalendars(rng, uris, options);
				}
			}
			catch (Exception ex)
			{
				Logger.Add(LoggingLevel.Error, ex, "Error while displaying calendars");
			}
		}

		/// <summary>
		/// Writes one date column per reference position, or a date and name pair when IncludeNames
		/// is set, below the anchor row. The calendar name goes in the row above.
		/// </summary>
		internal static void DisplayHolidayCalendars(Microsoft.Office.Interop.Excel.Range rng, Dictionary<string, List<ExcelUri>> uris, SelectDataOptions options)
		{
			var dateArrays = new List<DateTime[]>();
			var holidayNames = new List<List<string>>();
			var maxRows = 0;
			bool hasIncludeNames = false;
			var maxUriItems = FindMax(uris);

			try
			{
				if (uris.Count > 0)
				{
					var firstUri = new RangeUri();
					firstUri.SetUri(uris.Keys.ToArray()[0]);
					// The includenames setting is read from the first key only.
					hasIncludeNames = firstUri.HasParameter("includenames") && firstUri.GetParameterAsBoolean("includenames");
				}

				if (rng.Row == 1)
				{
					// Moves off the first row so the row above, which holds calendar names,
					// exists.
					rng = rng.Offset[1, 0];
				}

				// Unless ClearInvalidModel or a selection applies, the width comes from the
				// highest stored index plus one extra column for names. Otherwise it is the number
				// of selected references.
				var maxColumns = !OfficeSettings.ClearInvalidModel && !options.IsSelection
					? hasIncludeNames
						? maxUriItems + 2
						: maxUriItems + 1
					: MyApp.Manager.SelUris.Count;
				if (options.IsSelection && hasIncludeNames)
				{
					// With a selection, three references and names, the width becomes 3 * 2 - 1 =
					// 5.
					maxColumns = (maxColumns * 2) - 1;
				}

				foreach (var pair in uris)
				{
					var rangeUri = new RangeUri(pair.Key, RangeKind.Series);
					if (!rangeUri.HasFromDate)
					{
						rangeUri.FromDate = DateTime.Now;
					}

					if (!rangeUri.HasToDate)
					{
						rangeUri.ToDate = DateTime.Now;
					}

					var calendar = CalendarInfo.GetCalendar(rangeUri.Frequency);
					foreach (var columnIndex in GetAllUriIndexes(pair.Value))
					{
						// The reference text goes in the anchor row and the calendar name in the
						// row above, one column right of the position.
						rng.Offset[0, columnIndex + 1].Value2 = pair.Value.Find(eu => eu.Index == columnIndex).Uri;
						rng.Offset[-1, columnIndex + 1].Value2 = calendar.Name;
					}

					DateTime[] holidays;
					if (!hasIncludeNames)
					{
						holidays = rangeUri.GetHolidays();
					}
					else
					{
						var holidayList = rangeUri.GetHolidayList();
						holidays = holidayList.Keys.ToArray();
						// Names are only collected with IncludeNames, so holidayNames stays
						// index-aligned with dateArrays through uriIndex.
						holidayNames.Add(holidayList.Values.ToList());
					}
					dateArrays.Add(holidays);
				}

				// Takes the longest date list; the extra 0 keeps Max from throwing when no dates
				// were collected.
				maxRows = Enumerable.Select(dateArrays, dates => dates.Length).Concat(new[] { maxRows }).Max();
				int col = 0;
				if (maxRows > 0)
				{
					// Without a selection, maxColumns already includes the name columns unless it
					// came from the selected reference count.
					var outputColumns = !hasIncludeNames
						? maxColumns
						: options.IsSelection
							? maxColumns + 1
							: OfficeSettings.ClearInvalidModel ? maxColumns * 2 : maxColumns;
					var cellValues = new object[maxRows + 1, outputColumns];
					int uriIndex = 0;
					// With a selection, each key gets exactly one column from the running counter,
					// whatever its position count. Otherwise its stored indexes are used.
					foreach (var indexes in uris.Select(pair =>
					{
						return options.IsSelection ? new List<int> { col } : GetAllUriIndexes(pair.Value);
					}))
					{
						foreach (int index in indexes)
						{
							if (!options.IsSelection)
							{
								col = index;
							}

							var dates = dateArrays[uriIndex];
							var dateIndex = 0;
							if (dates.Length != 0)
							{
								while (dateIndex < dates.Length)
								{
									var date = dates[dateIndex];
									// Excel's date serials start at 1900, so earlier dates are
									// written as text.
									if (date.Year < 1900)
									{
										cellValues[dateIndex, col] = date.ToString();
									}
									else
									{
										cellValues[dateIndex, col] = date;
									}

									if (hasIncludeNames)
									{
										// The holiday name sits directly right of its date.
										cellValues[dateIndex, col + 1] = holidayNames[uriIndex][dateIndex];
									}

									++dateIndex;
								}
							}
							else
							{
								// A reference with no dates is marked on its header cell instead
								// of writing a column.
								rng.Offset[0, col + 1].AddCellComment("Indexes are null");
							}

							// Advances by two columns when names are included, matching the index
							// step used when the map was built.
							++col;
							if (hasIncludeNames)
							{
								++col;
							}
						}

						++uriIndex;
					}

					int firstIndex = 0;
					if (options.IsSelection)
					{
						// With a selection, output starts at the first position of the first key,
						// not at column zero.
						firstIndex = GetAllUriIndexes(uris[uris.Keys.ToArray()[0]])[0];
					}

					Microsoft.Office.Interop.Excel.Range range = rng.Offset[1, firstIndex + 1].Resize[maxRows, outputColumns];
					// ClearContents clears the earlier selection through ClearSelection; otherwise
					// only the target block is cleared.
					if (OfficeSettings.ClearContents)
					{
						ClearSelection(uris, options.IsSelection, rng, true);
					}
					else
					{
						range.ClearCells();
					}

					// The date format is applied before the values are assigned, so DateTime
					// values display as dates.
					range.NumberFormat = OfficeSettings.ShortDateFormat;
					range.Value2 = cellValues;
					if (OfficeSettings.WrapText)
					{
						rng.Offset[-1, 1].EntireRow.WrapText = true;
					}

					// The formatted block covers the anchor row plus all date rows.
					rng.Offset[0, 1].Resize[maxRows + 1, outputColumns].AutoFormat(XlRangeAutoFormat.xlRangeAutoFormatClassic1, false, false, false, false, false, true);
				}

				if (uris.Count > 0)
				{
					var rangeUri = new RangeUri(uris.Keys.ToArray()[0], RangeKind.Series);
					if (!rangeUri.HasFromDate)
					{
						rangeUri.FromDate = DateTime.Now;
					}

					if (!rangeUri.HasToDate)
					{
						rangeUri.ToDate = DateTime.Now;
					}

					// Builds a default reference carrying the first reference's original dates. It
					// is only used when the anchor cell is empty.
					var rangeUri2 = new RangeUri("default", "default", rangeUri.OriginalFrom, rangeUri.OriginalTo);
					if (hasIncludeNames)
					{
						rangeUri2.SetParameter("IncludeNames", "True");
					}

					// An existing formula is kept over its value, and an existing value over the
					// generated reference.
					var hyperlink = rng.Value2 != null ? rng.HasFormula ? rng.Formula.ToString() : rng.Value2.ToString() : rangeUri2.GetUri();
					rng.Value2 = hyperlink;
					// Highlights the anchor cell and the maxColumns cells to its right.
					rng.Resize[1, maxColumns + 1].Interior.Color = ColorTranslator.ToOle(Color.YellowGreen);
				}

				if (maxRows == 0)
				{
					// No dates at all for any reference puts the note on the anchor cell.
					rng.AddCellComment("Indexes are null");
				}
			}
			catch (Exception ex)
			{
				Logger.Add(LoggingLevel.Error, ex, "Error while displaying holiday calendars");
			}
		}

		/// <summary>
		/// Writes rollover expiry dates as a column of dates led by the anchor text, then one
		/// column per calendar type with name and reference rows above its dates.
		/// </summary>
		internal static void DisplayRolloverCalendars(Microsoft.Office.Interop.Excel.Range rng, Dictionary<string, List<ExcelUri>> excelUris, SelectDataOptions options)
		{
			var strings = MyApp.Manager.SelUris;
			var anchorText = rng.Value2 != null ? rng.HasFormula ? rng.Formula.ToString() : rng.Value2.ToString() : strings[0];
			var rangeUri = new RangeUri(strings[0], RangeKind.Series);
			if (!rangeUri.HasFromDate)
			{
				rangeUri.FromDate = DateTime.Now;
			}
			if (!rangeUri.HasToDate)
			{
				rangeUri.ToDate = DateTime.Now;
			}
			if (rng.Row == 1)
			{
				rng = rng.Offset[1];
			}
			// Walks left until it reaches an empty cell, a reference cell or column 1, so the
			// anchor is the start of the existing block.
			while (rng.Value2 != null && !RangeUri.IsRangeUri(rng.Value2.ToString().Trim()) && rng.Column != 1)
			{
				rng = rng.Offset[0, -1];
			}
			try
			{
				// Selected calendar types replace the map with one entry per type at consecutive
				// indexes. The selection is then cleared, so the next call builds its map from the
				// passed uris instead.
				if (MyApp.Manager.SelCalendarTypes != null)
				{
					excelUris = new Dictionary<string, List<ExcelUri>>();
					var index = 0;
					foreach (CalendarType selCalendarType in MyApp.Manager.SelCalendarTypes)
					{
						excelUris.Add(selCalendarType.Uri, new List<ExcelUri> { new ExcelUri(selCalendarType.Code, index) });
						++index;
					}
					MyApp.Manager.SelCalendarTypes = null;
				}
				else if (excelUris != null)
				{
					// Otherwise references are re-keyed by calendar type.
					excelUris = GetRolloverCalendarUris(excelUris);
				}
				var viewPropertyTable = MyApp.API.GetRolloverExpiryDates(new StringCollection(excelUris.Keys.ToArray()), rangeUri);
				if (MyApp.API.HasException)
				{
					// An API failure shows a dialog and returns before anything is written.
					TaskDialog.Show("Excel Range", ResModule.LoadResString(240), MyApp.API.Exception, TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
					return;
				}
				// Rows 0 and 1 hold the name and reference, so dates start at row 2.
				var row = 2;
				var uriCalendarValues = GetUriCalendarValues(viewPropertyTable);
				var values = new object[viewPropertyTable.RowCount + 2, 1];
				values[1, 0] = anchorText;
				// The leading date column uses the values of the table's first column.
				var dates = uriCalendarValues[uriCalendarValues.Keys.ToArray()[0]];
				foreach (var date in dates)
				{
					values[row, 0] = date;
					++row;
				}
				rng.Offset[-1].Resize[viewPropertyTable.RowCount + 2, 1].Value2 = values;
				// With a selection, the width is the table's column count less one. Otherwise it
				// is the highest stored index plus one.
				var columnCount = options.IsSelection ? viewPropertyTable.ColumnCount - 1 : FindMax(excelUris) + 1;
				values = new object[viewPropertyTable.RowCount + 2, columnCount];
				var col = 0;
				foreach (var key in excelUris.Keys)
				{
					int idx;
					var allUriIndexes = GetAllUriIndexes(excelUris[key]);
					dates = uriCalendarValues[key];
					foreach (var uriIndex in allUriIndexes)
					{
						if (!options.IsSelection)
						{
							col = uriIndex;
							idx = col;
						}
						else
						{
							idx = uriIndex;
						}
						var calendarType = MyApp.Types.CalendarTypes.Find(key, FindByMethod.Uri);
						if (calendarType != null)
						{
							values[0, col] = calendarType.Name;
							values[1, col] = excelUris[key].Find(eu => eu.Index == idx)?.Uri;
						}
						row = 2;
						foreach (var date in dates)
						{
							// Each value is parsed as dd-MM-yyyy text; any other format throws and
							// ends the whole write in the catch block.
							values[row, col] = DateTime.ParseExact(date.ToString(), "dd-MM-yyyy", CultureInfo.CurrentCulture);
							++row;
						}
						++col;
					}
				}
				var firstIndex = 0;
				if (options.IsSelection)
				{
					firstIndex = GetAllUriIndexes(excelUris[excelUris.Keys.ToArray()[0]])[0];
				}
				// Colors the name and reference rows of the calendar columns.
				rng.Offset[-1, firstIndex + 1].Resize[2, columnCount].Interior.Color = ColorTranslator.ToOle(Color.YellowGreen);
				rng.Offset[-1, firstIndex + 1].Resize[viewPropertyTable.RowCount + 2, columnCount].Value2 = values;
				rng.Offset[1, firstIndex + 1].Resize[viewPropertyTable.RowCount + 2, columnCount].NumberFormat = OfficeSettings.ShortDateFormat;
			}
			catch (Exception ex)
			{
				Logger.Add(LoggingLevel.Error, ex, "Error while displaying rollover calendars");
			}
		}

		/// <summary>
		/// Turns the table into a map from column name to that column's values, in row order. A
		/// repeated column name makes Add throw.
		/// </summary>
		private static Dictionary<string, object[]> GetUriCalendarValues(ViewPropertyTable vpt)
		{
			var dictionary = new Dictionary<string, object[]>();
			foreach (var modelPropertyValue in vpt.Columns)
			{
				var index = vpt.Columns.IndexOf(modelPropertyValue);
				dictionary.Add(modelPropertyValue.Name, vpt.Rows.Select(row => row.Values[index]).Cast<object>().ToArray());
			}
			return dictionary;
		}

		/// <summary>
		/// Re-keys references by the calendar type found for their frequency. The first reference
		/// per type wins, and references with no matching type are dropped.
		/// </summary>
		private static Dictionary<string, List<ExcelUri>> GetRolloverCalendarUris(Dictionary<string, List<ExcelUri>> calendars)
		{
			var dictionary = new Dictionary<string, List<ExcelUri>>();
			foreach (var keyValuePair in calendars)
			{
				var rangeUri = new RangeUri();
				rangeUri.SetUri(keyValuePair.Key);
				var calendarType = MyApp.Types.CalendarTypes.Find(rangeUri.Frequency);
				if (calendarType != null && !dictionary.ContainsKey(calendarType.Uri))
				{
					dictionary.Add(calendarType.Uri, keyValuePair.Value);
				}
			}
			return dictionary;
		}

		/// <summary>
		/// Reads back the layout the writers produce. If the start cell is not a reference, it
		/// walks left to the nearest reference, empty cell or column 1, then scans right to the
		/// sheet's last used column.
		/// </summary>
		public static Dictionary<string, List<ExcelUri>> GetCalendarUris(Microsoft.Office.Interop.Excel.Range range)
		{
			var calendarUris = new Dictionary<string, List<ExcelUri>>();
			var rangeUri = new RangeUri();

			try
			{
				if (range.Value2 != null && !RangeUri.IsRangeUri(range.Value2.ToString().Trim()))
				{
					var end = range.Offset[0, -1];
					for (; end.Value2 != null && !RangeUri.IsRangeUri(end.Value2.ToString().Trim()) && end.Column != 1; end = end.Offset[0, -1])
					{
					}

					range = end;
				}

				if (range.Value2 != null && RangeUri.IsRangeUri(range.Value2.ToString().Trim()))
				{
					rangeUri = new RangeUri(range.Value2.ToString().Trim(), RangeKind.Series);
				}

				var columns = range.SpecialCells(XlCellType.xlCellTypeLastCell, Value).Column - range.Column;
				var innerEmptyCellsCount = 0;

				for (var column = 1; column <= columns; ++column)
				{
					var current = range.Offset[0, column];
					// Unless IgnoreEmptySpace is set, the scan stops at the next reference cell or
					// at a third empty cell in a row.
					if (!OfficeSettings.IgnoreEmptySpace && (current.Value2 == null && innerEmptyCellsCount > 1 || current.Value2 != null && RangeUri.IsRangeUri(current.Value2.ToString().Trim())))
					{
						break;
					}
					if (current.Value2 != null)
					{
						innerEmptyCellsCount = 0;
						// Each cell's text replaces the frequency, and the rebuilt reference
						// becomes the key. An invalid calendar or reference ends the scan.
						rangeUri.Frequency = current.Value2.ToString().Trim();
						var originalUri = rangeUri.GetOriginalUri();
						var uriText = rangeUri.Frequency;

						if (!CalendarInfo.GetCalendar(rangeUri.Frequency).IsValid ||
						    !RangeUri.IsRangeUri(originalUri))
						{
							break;
						}

						if (current.HasFormula)
						{
							// A formula in the cell is stored in place of its displayed text.
							uriText = current.Formula.ToString();
						}

						if (!calendarUris.ContainsKey(originalUri))
						{
							// The first cell right of the anchor is position 0, matching the +1
							// column offset the writers use.
							calendarUris.Add(originalUri, new List<ExcelUri> { new ExcelUri(uriText, column - 1) });
						}
						else
						{
							var uriList = calendarUris[originalUri];
							uriList.Add(new ExcelUri(uriText, column - 1));
							calendarUris[originalUri] = uriList;
						}
					}
					else
					{
						++innerEmptyCellsCount;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Add(LoggingLevel.Error, ex, "Error while getting calendar uris");
			}

			return calendarUris;
		}

		/// <summary>
		/// The status array is zero-based and Excel cells are one-based, hence the +1 on both
		/// indexes.
		/// </summary>
		internal static void ShowStatuses(Microsoft.Office.Interop.Excel.Range range, object[,] statuses, DisplayType displayMode)
		{
			try
			{
				if (displayMode == DisplayType.Columns)
				{
					// In column mode, a column is colored only when its first status is set, and
					// then every cell in it is read as a double.
					for (var column = 0; column < range.Columns.Count; ++column)
					{
						if (statuses[0, column] != null)
						{
							for (var row = 0; row < range.Rows.Count; ++row)
							{
								var status = (double) statuses[row, column];
								((Microsoft.Office.Interop.Excel.Range)range.Cells[row + 1, column + 1]).Interior.Color = Statuses.GetColor(DataStatuses.GetCheckState(status));
							}
						}
					}
				}
				else
				{
					// In row mode, a row is skipped when its first status is empty, and each
					// remaining cell is colored only when its own status is set.
					for (var row = 0; row < range.Rows.Count; ++row)
					{
						if (statuses[row, 0] != null)
						{
							for (var column = 0; column < range.Columns.Count; ++column)
							{
								if (statuses[row, column] != null)
								{
									var status = (double) statuses[row, column];
									((Microsoft.Office.Interop.Excel.Range)range.Cells[row + 1, column + 1]).Interior.Color = Statuses.GetColor(DataStatuses.GetCheckState(status));
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Add(LoggingLevel.Error, ex, "Error while displaying statuses");
			}
		}
	}
}
