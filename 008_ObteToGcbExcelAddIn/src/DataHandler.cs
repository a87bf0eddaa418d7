using Microsoft.Office.Interop.Excel;
using Ixbetia.WinACL;
using System;
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.UI;
using Curve = ObteTo.Gcb.API.Curve;
using Curves = ObteTo.Gcb.API.Curves;


namespace ObteTo.Gcb.ExcelAddIn
{
	/// <summary>
	/// Stateless helpers. Each method takes the user's selected Range and catches its own
	/// exceptions, so nothing is thrown back to the caller.
	/// </summary>
	internal static class DataHandler
	{
		internal static void DisplayProductLayout(Range range, StringCollection properties = null, string filters = "")
		{
			try
			{
				if (range.Cells.Count > 1)
				{
					// Only the top-left cell is kept, so the Value2 assignments below fill single
					// cells rather than the whole selection.
					range = range.Resize[1, 1];
				}
				range.Value2 = ("Product://\n" + filters).Trim();

				System.Int32 startColumn = 1;
				range.Offset[0, startColumn].Value2 = "Source";
				range.Offset[1, startColumn++].Value2 = "[Source]";
				range.Offset[0, startColumn].Value2 = "Category";
				range.Offset[1, startColumn++].Value2 = "[Category]";
				range.Offset[0, startColumn].Value2 = "Code";
				range.Offset[1, startColumn++].Value2 = "[Code]";
				range.Offset[0, startColumn].Value2 = "Name";
				range.Offset[1, startColumn++].Value2 = "[Name]";
				range.Offset[0, startColumn].Value2 = "Supplier";
				range.Offset[1, startColumn++].Value2 = "[Supplier]";
				range.Offset[0, startColumn].Value2 = "Commodity";
				range.Offset[1, startColumn++].Value2 = "[Commodity]";
				range.Offset[0, startColumn].Value2 = "Product";
				range.Offset[1, startColumn++].Value2 = "[Product]";
				range.Offset[0, startColumn].Value2 = "MarketBasis";
				range.Offset[1, startColumn++].Value2 = "[MarketBasis]";
				range.Offset[0, startColumn].Value2 = "DefaultProfile";
				range.Offset[1, startColumn++].Value2 = "[DefaultProfile]";
				range.Offset[0, startColumn].Value2 = "HolidayCalendar";
				range.Offset[1, startColumn++].Value2 = "[HolidayCalendar]";
				range.Offset[0, startColumn].Value2 = "RolloverCalendar";
				range.Offset[1, startColumn++].Value2 = "[RolloverCalendar]";
				range.Offset[0, startColumn].Value2 = "Currency";
				range.Offset[1, startColumn++].Value2 = "[Currency]";
				range.Offset[0, startColumn].Value2 = "Units";
				range.Offset[1, startColumn++].Value2 = "[Units]";

				// After the 13 fixed columns, startColumn is 14. With no property list, two
				// placeholder pairs go in columns 14 and 15; the second write does not advance
				// startColumn.
				if (properties == null)
				{
					range.Offset[0, startColumn].Value2 = "[Property1]";
					range.Offset[1, startColumn++].Value2 = "[Value1]";
					range.Offset[0, startColumn].Value2 = "[Property2]";
					range.Offset[1, startColumn].Value2 = "[Value2]";
				}
				else
				{
					// Each supplied name becomes a row-0 header only, and row 1 is left blank.
					// SaveProducts sends unrecognised headers to Product.Properties through its
					// default case.
					foreach (String property in properties)
						range.Offset[0, startColumn++].Value2 = property;
				}

				range.WrapText = true;
			}
			catch (Exception ex)
			{
				Logger.Add(LoggingLevel.Critical, ex, ResModule.LoadResString(149, "displaying layout for saving products"));
			}
		}

		internal static void DisplayContractLayout(Range range)
		{
			try
			{
				// A cancelled product selection returns without touching the sheet.
				if (MyApp.GcbManager.ShowSelectProduct(null) != System.Windows.Forms.DialogResult.OK)
				{
					return;
				}
				var product = MyApp.GcbManager.SelProduct;
				var profiles = MyApp.GcbAPI.GetProfiles(product.ToString());
				// The layout depends on the type of the product's default profile. It falls back
				// to "ContractData" when there are no profiles, when the default profile is not
				// found, or when its Type is null. Example: an empty profiles list gives
				// "ContractData", and a found profile with Type "X" gives the series layout.
				var profileType = profiles.Count > 0 ? profiles.Find(product.DefaultProfile)?.Type ?? "ContractData" : "ContractData";
				if (range.Cells.Count > 1)
				{
					range = range.Resize[1, 1];
				}

				if (profileType.Equals("ContractData"))
				{
					range.Value2 = "ContractData://";
					// Today's date as a string. The short-date NumberFormat set further down makes
					// it display as a date, and SaveContractDatas parses this cell's Text as the
					// on-date.
					range.Offset[1, 0].Value2 = DateTime.Today.ToString();
					range.Offset[2, 0].Value2 = "[PeriodCode1]";
					range.Offset[3, 0].Value2 = "[PeriodCode2]";
					range.Offset[4, 0].Value2 = "[PeriodCode3]";
				}
				else
				{
					range.Value2 = "ContractDataSeries://";
					range.Offset[1, 0].Value2 = "[Calendar]";
					range.Offset[2, 0].Value2 = "[Index1]";
					range.Offset[3, 0].Value2 = "[Index2]";
					range.Offset[4, 0].Value2 = "[Index3]";
				}

				// The "product/profile" text in row 1, column 1 is the cell that SaveContractDatas
				// and SaveContractDataSeries pass to ProductInfo.GetProduct.
				range.Offset[1, 1].Value2 = $@"{product}/{product.DefaultProfile}";
				// The format is applied to row 1, column 0 in both branches, although the series
				// branch writes "[Calendar]" there.
				range.Offset[1, 0].NumberFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
				range.AutoFitCells();
				range.Offset[1, 1].AutoFitCells();
				range.WrapText = true;
			}
			catch (Exception ex)
			{
				Logger.Add(LoggingLevel.Critical, ex, ResModule.LoadResString(149, "displaying layout for saving contract data"));
			}
		}

		/// <summary>
		/// Writes a GcbTenors formula in the anchor with curve headers to its right. The formula's
		/// second argument (FALSE for a single curve, TRUE for several) is what
		/// SaveForwardCurve(Range) parses later to pick between the single-curve path and
		/// SaveMultipleCurves.
		/// </summary>
		internal static void DisplayCurveLayout(Range range, bool isSingle)
		{
			try
			{
				if (range.Cells.Count > 1)
				{
					range = range.Resize[1, 1];
				}

				if (isSingle)
				{
					range.Value2 = "=GcbTenors(FALSE, FALSE)";
					range.Offset[0, 1].Value2 = "curve://CATEGORY/CODE/PROFILE/ONDATE";
					range.Offset[0, 2].Value2 = "Source";
					range.Offset[0, 3].Value2 = "Compliance";
					range.Offset[0, 4].Value2 = "Start Date";
					range.Offset[0, 5].Value2 = "End Date";
					// Only the first four columns of row 0 are auto-fitted, although the single
					// layout writes six.
					range.Resize[1, 4].AutoFitCells();
					range.WrapText = true;
				}
				else
				{
					range.Value2 = "=GcbTenors(FALSE,TRUE)";
					range.Offset[0, 1].Value2 = "CURVE1";
					range.Offset[0, 2].Value2 = "CURVE2";
					range.Offset[0, 3].Value2 = "CURVE3";
					range.Resize[1, 4].AutoFitCells();
					range.WrapText = true;
				}
			}
			catch (Exception ex)
			{
				Logger.Add(LoggingLevel.Critical, ex, ResModule.LoadResString(149, "displaying layout for saving forward curve"));
			}
		}
		internal static void SaveProducts(Range range)
		{
			try
			{
				// The null-conditional calls and "?? false" treat an empty selected cell as "not
				// an anchor", which sends it to the search below.
				if (!(range.Value2?.ToString().StartsWith("Product://", StringComparison.Ordinal) ?? false))
				{
					// Type.Missing leaves After, LookIn, LookAt and SearchOrder at Excel's current
					// Find settings. xlPrevious searches the region backwards, and Find returns
					// null when nothing matches.
					range = range.CurrentRegion.Find("Product://", Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSearchDirection.xlPrevious);
				}

				if (range == null)
				{
					TaskDialog.Show(ResModule.LoadResString(151, "Products"), TaskDialogIcon.Warning);
					return;
				}

				var products = new Products();
				// Header names come from the anchor row starting at column 1. Name i is matched to
				// column i + 1 in every data row below.
				var names = new StringCollection(range.GetColumnValues(1, 0));
				// Rows.Count includes the header row, so data rows are 1 to iLastRow - 1. Example:
				// a 4-row region yields rows 1, 2 and 3, giving three products.
				int iLastRow = range.CurrentRegion.Rows.Count;
                int iRow = 1;
				// Becomes false on the first unknown rollover calendar, which ends both loops and
				// abandons the whole save.
				bool conv100pct = true;
                
				while (iRow < iLastRow)
				{
					var product = new Product
					{
						Properties = new CurveProperties()
					};
					for (int i = 0, loopTo1 = names.Count - 1; i <= loopTo1; i++)
					{
						string name = names[i];
						var property = range.Offset[iRow, i + 1];
						// Empty cells are skipped and leave that Product field at its default.
						if (property.Value2 != null)
						{
							switch (name)
							{
								case "Source":
									{
										product.Source = property.Value2.ToString().Trim();
										break;
									}

								case "Code":
									{
										product.Code = property.Value2.ToString().Trim();
										break;
									}

								case "Name":
									{
										product.Name = property.Value2.ToString().Trim();
										break;
									}

								case "Commodity":
									{
										product.Commodity = property.Value2.ToString().Trim();
										break;
									}

								case "MarketBasis":
									{
										product.MarketBasis = property.Value2.ToString().Trim();
										break;
									}

								case "Product":
									{
										product.Product = property.Value2.ToString().Trim();
										break;
									}

								case "Supplier":
									{
										product.Supplier = property.Value2.ToString().Trim();
										break;
									}

								case "Currency":
									{
										product.Currency = property.Value2.ToString().Trim();
										break;
									}

								case "Units":
									{
										product.Units = property.Value2.ToString().Trim();
										break;
									}

								case "DefaultProfile":
									{
										product.DefaultProfile = property.Value2.ToString().Trim();
										break;
									}

								case "Category":
									{
										product.Category = property.Value2.ToString().Trim();
										break;
									}

								case "RolloverCalendar":
									{
										string rolloverCalendar = property.Value2.ToString().Trim();
										// The rollover calendar is the only field validated here,
										// against the names in GcbManager.CalendarTypes.
										if (MyApp.GcbManager.CalendarTypes.Contains(rolloverCalendar))
										{
											product.RolloverCalendar = rolloverCalendar;
										}
										else
										{
											conv100pct = false;
										}

										break;
									}

								case "HolidayCalendar":
									{
										product.HolidayCalendar = property.Value2.ToString().Trim();
										break;
									}

								default:
									{
										// Any header not listed above, including the extra
										// property columns from DisplayProductLayout, is stored as
										// a CurveProperty name/value pair.
										product.Properties.Add(new CurveProperty(name, property.Value2.ToString().Trim()));
										break;
									}
							}
						}

						if (!conv100pct)
						{
							break;
						}
					}

					if (!conv100pct)
					{
						break;
					}
					// A product is added only after all of its columns are read.
					iRow = iRow + 1;
					products.Add(product);
				}

				if (!conv100pct)
				{
					TaskDialog.Show(ResModule.LoadResString(115), TaskDialogIcon.Warning);
					return;
				}

				// A region with no data rows makes no API call.
				if (products.Count < 1)
				{
					return;
				}

				// Errors from the API are reported through HasException and Exception rather than
				// thrown.
				MyApp.GcbAPI.UpdateProducts(ref products);
				if (MyApp.GcbAPI.HasException)
				{
					TaskDialog.Show("Products", ResModule.LoadResString(136), MyApp.GcbAPI.Exception, TaskDialogIcon.Stop);
				}
			}
			catch (Exception ex)
			{
				Logger.Add(LoggingLevel.Critical, ex, ResModule.LoadResString(149, "saving products"));
			}
		}

		internal static void SaveContractDatas(Range range)
		{
			try
			{
				if (!range.Value2.ToString().StartsWith("ContractData://", StringComparison.Ordinal))
				{
					range = range.CurrentRegion.Find("ContractData://", Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSearchDirection.xlPrevious);
				}

				if (range == null)
				{
					TaskDialog.Show(ResModule.LoadResString(151, "contract data"), TaskDialogIcon.Warning);
					return;
				}

				int iLastCol = range.CurrentRegion.Columns.Count, iLastRow = range.CurrentRegion.Rows.Count;
				// Convert.ToDateTime parses the cell's displayed Text using the current culture,
				// matching the short-date format that DisplayContractLayout applies.
				DateTime onDate = Convert.ToDateTime(range.Offset[1, 0].Text);
				var datas = new ContractDatas(iLastCol);
				int iCol = 1;
				while (iCol < iLastCol)
				{
					var iProp = range.Offset[1, iCol];
					// Value columns are matched to entries by iCol - 1 further down, so product
					// cells need to be contiguous from column 1 for values to reach the right
					// entry.
					if (iProp.Value2 != null)
					{
						var product = ProductInfo.GetProduct<ProductInfo>(iProp.Value2.ToString());
						datas.Add(new ContractData
						{
							ProductCode = product.ToString("P"),
							SourceIdentity = product.Source,
							Profile = product.DefaultProfile,
							OnDate = onDate
						});
					}

					iCol = iCol + 1;
				}

				var invalidRolloverCode = false;

				CalendarTypes calendarTypes = null;
				// Row 0 is the anchor and row 1 holds the date and products, so values start at
				// row 2.
				int iRow = 2;
				while (iRow < iLastRow)
				{
					string code = null;
					var iCode = range.Offset[iRow, 0];
					if (iCode.Value2 != null)
					{
						code = iCode.Value2.ToString();
					}
					else if (iCol == 0)
					{
						break;
					}

					iCol = 1;
					while (iCol < iLastCol)
					{
						iCode = range.Offset[iRow, iCol];
						// Columns within the product count hold values. Anything that is not a
						// double, including blanks and text, is stored as NaN. Example: 12.5 stays
						// 12.5, and "n/a" becomes NaN.
						if (iCol - 1 < datas.Count)
						{
							datas[iCol - 1].Values.Add(new PeriodCodeValue() { PeriodCode = code, Value = iCode.Value2 as double? ?? double.NaN });
						}
						else if (iCode.Value2 != null)
						{
							// Calendar types are fetched at most once per call, and only when a
							// rollover column has a value.
							if (calendarTypes == null)
							{
								calendarTypes = MyApp.GcbAPI.GetAllCalendarTypes();
							}

							string rolloverCode = iCode.Value2.ToString();
							// In each row every entry has already received one value, so
							// Values[iRow - 2] is this row's value. Example: row 2 maps to
							// Values[0]. The same rollover code is applied to that value in every
							// entry.
							foreach (var data in datas)
							{
								var calendarType = calendarTypes.Find(rolloverCode);

								if (calendarType != null && calendarType.BaseType.IsRollover())
								{
									data.Values[iRow - 2].RolloverCalendar = rolloverCode;
									// A valid code clears earlier comments on the cell, and an
									// invalid one leaves a comment marking it. This lets the user
									// see which cells failed.
									iCode.ClearComments();
								}
								else
								{
									invalidRolloverCode = true;
									iCode.AddCellComment("Invalid rollover code");
								}
							}
						}

						iCol = iCol + 1;
					}

					iRow = iRow + 1;
				}

				// The check runs after all rows have been processed, so every bad cell is marked
				// before the save is abandoned.
				if (invalidRolloverCode)
				{
					TaskDialog.Show("Contracts", ResModule.LoadResString(157), TaskDialogIcon.Warning);
					return;
				}

				if (datas.Count < 1)
				{
					return;
				}

				MyApp.GcbAPI.UpdateContractDatas(datas);
				if (MyApp.GcbAPI.HasException)
				{
					TaskDialog.Show("Contracts", ResModule.LoadResString(137), MyApp.GcbAPI.Exception, TaskDialogIcon.Stop);
				}
			}
			catch (Exception ex)
			{
				Logger.Add(LoggingLevel.Critical, ex, ResModule.LoadResString(149, "saving contract datas"));
			}
		}

		public static void SaveContractDataSeries(Range range)
		{
			try
			{
				if (!range.Value2.ToString().StartsWith("ContractDataSeries://", StringComparison.Ordinal))
				{
					range = range.CurrentRegion.Find("ContractDataSeries://", Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSearchDirection.xlPrevious);
				}
				if (range == null)
				{
					TaskDialog.Show(ResModule.LoadResString(151, "ContractDataSeries"), TaskDialogIcon.Warning);
					return;
				}

				int iLastRow = range.CurrentRegion.Rows.Count;
				var series = new ContractDataSeries();
				var iProp = range.Offset[1, 1];
				// With an empty product cell the series metadata stays unset, but the values are
				// still read and sent.
				if (iProp.Value2 != null)
				{
					var product = ProductInfo.GetProduct<ProductInfo>(iProp.Value2.ToString());
					series.ProductCode = product.ToString("P");
					series.SourceIdentity = product.Source;
					series.Profile = product.DefaultProfile;
					// Start and OnDate both take the same parsed date from the displayed Text.
					series.Start = series.OnDate = Convert.ToDateTime(range.Offset[2, 0].Text);
					series.Calendar = range.Offset[1, 0].Text.ToString();
				}

				var values = new DoubleCollection();
				// The loop covers rows 2 to iLastRow - 1 of the anchor. Example: a 5-row region
				// gives i = 0 to 2, which reads rows 2, 3 and 4.
				for (int i = 0, loopTo1 = iLastRow - 3; i <= loopTo1; i++)
				{
					var data = iProp.Offset[i + 1, 0];
					// Blank cells are dropped rather than stored as NaN, so later values move up
					// one position in the array.
					if (data.Value2 != null)
					{
						values.Add(data.Value2 as double? ?? double.NaN);
					}
				}

				series.Values = values.ToArray();
				MyApp.GcbAPI.UpdateContractDataSeries(ref series);
				if (MyApp.GcbAPI.HasException)
				{
					TaskDialog.Show("Contracts", ResModule.LoadResString(137), MyApp.GcbAPI.Exception, TaskDialogIcon.Stop);
				}
			}
			catch (Exception ex)
			{
				Logger.Add(LoggingLevel.Critical, ex, ResModule.LoadResString(149, "saving contract datas"));
			}
		}
		

		/// <summary>
		/// Saves the single curve whose URI heads the column at the given offset. Tenor names come
		/// from column 0 and values from the same column, for rows 1 to region rows - 1.
		/// </summary>
		internal static void SaveForwardCurve(Range range, int offset)
		{
			var curveData = new Curve();
			var forwardCurve = new ForwardCurve();

			try
			{
				// An empty header cell returns silently, and a header that is not a curve URI
				// returns with a warning.
				var iCurve = range.Offset[0, offset];
				if (iCurve == null || iCurve.Value2 == null)
				{
					return;
				}

				string uri = iCurve.Value2.ToString();
				if (!UriBase.IsCurveUri(uri))
				{
					TaskDialog.Show(ResModule.LoadResString(151, "ForwardCurve"), TaskDialogIcon.Warning);
					return;
				}

				string reason = string.Empty;
				// When the setting is on, the user must confirm and may enter a reason. Cancel
				// aborts before anything is built.
				if (OfficeSettings.ShowSaveDialog)
				{
					var result = MyApp.Dialogs.ShowReasonDialog(new ReasonDialogInfo(ResModule.LoadResString(116, uri), TaskDialogButton.OK | TaskDialogButton.Cancel));
					if (result.Button != TaskDialogButton.OK)
					{
						return;
					}

					reason = result.Reason;
				}

				var curveUri = new CurveUri(uri);
				// Category and Code are kept as written in the URI here, while the other curve
				// methods upper-case them.
				curveData.Category = curveUri.Category;
				curveData.Code = curveUri.Code;
				forwardCurve.Name = curveData.Name = curveUri.Code;
				if (string.IsNullOrEmpty(curveUri.CurveDate))
				{
					// A URI with no date is given today's date in dd-MM-yyyy form, and
					// CoreGlobals.ParseDateTime then parses it.
					curveUri.CurveDate = DateTime.Today.ToString("dd-MM-yyyy");
				}

				forwardCurve.OnDate = curveData.OnDate = CoreGlobals.ParseDateTime(curveUri.CurveDate);
				if (!string.IsNullOrEmpty(curveUri.Curve))
				{
					// Profile is set only when the URI has a curve part, and otherwise keeps its
					// default.
					forwardCurve.Profile = curveData.Profile = curveUri.Curve;
				}

				var tenors = new CurveTenors();
				int iLastRow = range.CurrentRegion.Rows.Count;
                var iRow = 1;
				while (iRow < iLastRow)  
				{
					var value = range.Offset[iRow, offset];
					// Rows with an empty value produce no tenor, so the tenor count can be lower
					// than the row count.
					if (value.Value2 != null)
					{
						var tenor = new CurveTenor();
						var iCode = range.Offset[iRow, 0];
						tenor.Tenor = iCode.Value2?.ToString();
						tenor.Value = value.Value2 as double? ?? double.NaN;
						tenors.Add(tenor);
					}

					iRow = iRow + 1;
				}

				forwardCurve.Tenors = tenors;
				curveData.ForwardCurve = forwardCurve;
				MyApp.GcbAPI.SaveCurve(curveData, reason);
				if (MyApp.GcbAPI.HasException)
				{
					TaskDialog.Show("Curves", "Error saving curves.", MyApp.GcbAPI.Exception, TaskDialogIcon.Stop);
				}
			}
			catch (Exception ex)
			{
				Logger.Add(LoggingLevel.Critical, ex, ResModule.LoadResString(149, "saving forward curve"));
			}
		}
		
		public static void SaveCurveSeries(Range range)
		{
			var curveData = new Curve();
			var curveSeries = new CurveSeries();

			try
			{
				var iCurve = range.CurrentRegion.Find("curve://", Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSearchDirection.xlNext) ?? range.CurrentRegion.Find("curvedefinition://", Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSearchDirection.xlNext);
				if (iCurve == null || iCurve.Value2 == null)
				{
					return;
				}

				string uri = iCurve.Value2.ToString();
				if (!UriBase.IsCurveUri(uri))
				{
					TaskDialog.Show(ResModule.LoadResString(151, "CurveSeries"), TaskDialogIcon.Warning);
					return;
				}

				var curveUri = new CurveUri(uri);
				curveData.Category = curveUri.Category.ToUpper();
				curveData.Code = curveUri.Code.ToUpper();
				curveSeries.Name = curveData.Name = curveData.Code;
				// Only a null date is rejected here, so a URI must carry a date for a series save.
				if (curveUri.CurveDate == null)
				{
					TaskDialog.Show("Curves", ResModule.LoadResString(148), TaskDialogIcon.Stop);
					return;
				}

				string reason = string.Empty;
				if (OfficeSettings.ShowSaveDialog)
				{
					var result = MyApp.Dialogs.ShowReasonDialog(new ReasonDialogInfo(ResModule.LoadResString(116, uri), TaskDialogButton.OK | TaskDialogButton.Cancel));
					if (result.Button != TaskDialogButton.OK)
					{
						return;
					}

					reason = result.Reason;
				}

				curveSeries.OnDate = curveData.OnDate = CoreGlobals.ParseDateTime(curveUri.CurveDate);
				if (!string.IsNullOrEmpty(curveUri.Curve))
				{
					curveData.Profile = curveUri.Curve;
				}

				if (range.Value2 != null)
				{
					string stdef = range.Value2.ToString();
					if (stdef.Contains("range://"))
					{
                        var rangeUri = new RangeUri(RangeKind.Curve);
						// The selected cell's text is split into lines, and only the second line
						// is tested as a range URI.
						var definitions = stdef.Split('\n');
						if (definitions.Length > 1)
						{
							if (RangeUri.IsRangeUri(definitions[1]))
							{
								string uriText = definitions[1];
								rangeUri.SetUri(uriText);
								curveSeries.Calendar = rangeUri.Frequency;
								curveSeries.Start = rangeUri.FromDate;
								curveSeries.TimeZone = rangeUri.TimeZone;
							}
						}
					}
				}

				// Example: a region starting at sheet row 5 with the curve cell at row 6 gives
				// iOffsetRow = 2. A 10-row region then gives iLastRow = 8 values.
				int iOffsetRow = iCurve.Row - range.CurrentRegion.Row + 1; // find offset incase defined range
				range = range.Resize[1, 1];
				int iLastRow = range.CurrentRegion.Rows.Count - iOffsetRow;
				if (iLastRow == 0)
				{
					return;
				}

				var values = new double[iLastRow];
                var iRow = 1;
				for (int i = 0, loopTo1 = values.Length - 1; i <= loopTo1; i++)
				{
					var value = range.Offset[iRow, 1];
					// Cells that Information.IsNumeric rejects become NaN, so every row keeps its
					// position in the array.
					values[i] = Information.IsNumeric(value.Value2) ? Convert.ToDouble(value.Value2) : double.NaN;
					iRow = iRow + 1;
				}

				curveSeries.Values = values;
				curveData.CurveSeries = curveSeries;
				MyApp.GcbAPI.SaveCurve(curveData, reason);
				if (MyApp.GcbAPI.HasException)
				{
					TaskDialog.Show("Curves", ResModule.LoadResString(138), MyApp.GcbAPI.Exception, TaskDialogIcon.Stop);
				}
			}
			catch (Exception ex)
			{
				Logger.Add(LoggingLevel.Critical, ex, ResModule.LoadResString(138));
			}
		}

		/// <summary>
		/// Entry point for the GcbTenors layout. It parses the formula arguments, hands multi-curve
		/// blocks to SaveMultipleCurves, and otherwise builds one forward curve from columns
		/// identified by their row-0 headers.
		/// </summary>
		internal static void SaveForwardCurve(Range range)
		{
			var curveData = new Curve();
			var forwardCurve = new ForwardCurve();

            try
            {
                var isMultiple = false;
                if (range.HasFormula && range.Formula.ToString().StartsWith("=GcbTenors"))
                {
                    // Example: "=GcbTenors(FALSE,TRUE)" splits into ["=GcbTenors", "FALSE",
                    // "TRUE", ""]. args[1] sets TenorRelative and args[2] selects the multi-curve
                    // path.
                    string[] args = range.Formula.ToString().Split('(', ')', ',');
                    if (args.Length > 1)
                    {
                        forwardCurve.TenorRelative = GetArgumentValue(args[1]);
                        isMultiple = GetArgumentValue(args[2]);
                    }
                }

                if (isMultiple)
                {
                    SaveMultipleCurves(range);
                    return;
                }

                // Search for "curve://", falling back to "curvedefinition://"
                var iCurve = range.CurrentRegion.Find("curve://", Type.Missing, Type.Missing, Type.Missing,
                                 Type.Missing, XlSearchDirection.xlNext) ?? range.CurrentRegion.Find(
                                 "curvedefinition://", Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                 XlSearchDirection.xlNext);

                if (iCurve == null || iCurve.Value2 == null)
                {
                    return;
                }

                string uri = iCurve.Value2.ToString();
                if (!UriBase.IsCurveUri(uri))
                {
                    TaskDialog.Show(ResModule.LoadResString(151, "ForwardCurve"), TaskDialogIcon.Warning);
                    return;
                }

                var reason = string.Empty;
                if (OfficeSettings.ShowSaveDialog)
                {
                    var result = MyApp.Dialogs.ShowReasonDialog(new ReasonDialogInfo(
                        ResModule.LoadResString(116, uri), TaskDialogButton.OK | TaskDialogButton.Cancel));
                    if (result.Button != TaskDialogButton.OK)
                    {
                        return;
                    }

                    reason = result.Reason;
                }

                var curveUri = new CurveUri(uri);
                curveData.Category = curveUri.Category.ToUpper();
                curveData.Code = curveUri.Code.ToUpper();
                forwardCurve.Name = curveData.Name = curveUri.Code;
                // A URI with no date falls back to DateTime.Today.
                forwardCurve.OnDate = curveData.OnDate = !string.IsNullOrEmpty(curveUri.CurveDate)
                    ? CoreGlobals.ParseDateTime(curveUri.CurveDate)
                    : DateTime.Today;
                // The URI's version name and the user's reason go to the server with the curve.
                var versionInformation = new VersionInformation
                {
                    Name = curveUri.Version,
                    ModifiedReason = reason
                };
                curveData.Version = versionInformation;
                if (!string.IsNullOrEmpty(curveUri.Curve))
                {
                    forwardCurve.Profile = curveData.Profile = curveUri.Curve;
                }

                var tenors = new CurveTenors();
                var iLastRow = range.CurrentRegion.Rows.Count;
                var iLastCol = range.CurrentRegion.Columns.Count;
                for (var iRow = 1; iRow < iLastRow; iRow++)
                {
                    var tenor = new CurveTenor();
                    for (var iCol = 0; iCol < iLastCol; iCol++)
                    {
                        var iColumnHeading = range.Offset[0, iCol];
                        var iValue = range.Offset[iRow, iCol];
                        // The first blank header ends the column scan for that row.
                        if (iColumnHeading.Value2 == null)
                        {
                            break;
                        }

                        switch (iColumnHeading.Value2.ToString())
                        {
                            case "Tenors":
                                tenor.Tenor = iValue.Value2?.ToString();
                                break;
                            case "Compliance":
                                // An unparseable compliance value becomes 0.
                                tenor.FairValueCompliance = CoreGlobals.ParseInteger(iValue.Value2, 0);
                                break;
                            case "Source":
                                tenor.Source = iValue.Value2?.ToString();
                                break;
                            case "Status":
                                if (string.IsNullOrEmpty(iValue.Value2?.ToString()))
                                {
                                    break;
                                }

                                Enum<QualityStatus>.TryParse(iValue.Value2.ToString(), true, out QualityStatus status);
                                tenor.Status = status;
                                break;
                            case "Start Date":
                                if (iValue.Value2 == null)
                                {
                                    break;
                                }

                                // Dates are read from the displayed Text and converted with the
                                // current culture, not from Value2.
                                tenor.Start = Convert.ToDateTime(range.Offset[iRow, iCol].Text);

                                break;
                            case "End Date":
                                if (iValue.Value2 == null)
                                {
                                    break;
                                }

                                tenor.End = Convert.ToDateTime(range.Offset[iRow, iCol].Text);

                                break;

                            default:
                                // A header counts as the value column when it begins with the
                                // curve URI, so text after the URI is allowed.
                                if (iColumnHeading.Value2.ToString().StartsWith(uri))
                                {
                                    tenor.Value = iValue.Value2 as double? ?? double.NaN;

                                }

                                break;
                        }

                    }

                    // Every row adds a tenor, including rows whose cells are all blank.
                    tenors.Add(tenor);
                }


                forwardCurve.Tenors = tenors;
                curveData.ForwardCurve = forwardCurve;
                // Only the forward curve is sent; CurveSeries is cleared.
                curveData.CurveSeries = null;
                MyApp.GcbAPI.SaveCurve(curveData, reason);
                if (MyApp.GcbAPI.HasException)
                {
                    TaskDialog.Show("Curves", ResModule.LoadResString(138), MyApp.GcbAPI.Exception,
                        TaskDialogIcon.Stop);
                }
            }
            catch (Exception ex)
            {
                // Failures here are shown to the user rather than logged.
                TaskDialog.Show("Curves", ResModule.LoadResString(138), ex, TaskDialogIcon.Stop);
            }
        }

		/// <summary>
		/// Saves a grid of curves. Row 0 holds curve URIs from column 1, column 0 holds tenor names
		/// from row 1, and each cell is the value for that tenor and curve. The curves are then
		/// sent through SaveCurveProgressDialog.
		/// </summary>
		private static void SaveMultipleCurves(Range range)
		{
            try
            {
                var reason = string.Empty;
                // One reason applies to every curve in the grid.
                if (OfficeSettings.ShowSaveDialog)
                {
                    var result = MyApp.Dialogs.ShowReasonDialog(
                        new ReasonDialogInfo(ResModule.LoadResString(154), TaskDialogButton.OK | TaskDialogButton.Cancel));
                    if (result.Button != TaskDialogButton.OK)
                    {
                        return;
                    }

                    reason = result.Reason;
                }

                int iLastCol = range.CurrentRegion.Columns.Count;
                int iLastRow = range.CurrentRegion.Rows.Count;
                var rangeName = new StringCollection();
                // Tenor names are read down column 0 until the first blank cell, and that count
                // sets the rows read for every curve.
                for (int i = 1; i < iLastRow; i++)
                {
                    var iConfig = range.Offset[i, 0];
                    if (iConfig.Value2 == null)
                    {
                        break;

                    }

                    rangeName.Add(iConfig.Value2.ToString());
                }

                var curves = new Curves();

                for (int i = 1; i < iLastCol; i++)
                {
                    var iCurve = range.Offset[0, i].Value2?.ToString();
                    // A single header that is not a curve URI aborts the whole save before any
                    // curve is sent.
                    if (!UriBase.IsCurveUri(iCurve))
                    {
                        TaskDialog.Show(ResModule.LoadResString(151, "ForwardCurve"), TaskDialogIcon.Warning);
                        return;
                    }


                    var curveData = new Curve();
                    var forwardCurve = new ForwardCurve();
                    var tenors = new CurveTenors();
                    var curveUri = new CurveUri(iCurve);
                    curveData.Category = curveUri.Category.ToUpper();
                    curveData.Code = curveUri.Code.ToUpper();
                    forwardCurve.Name = curveData.Name = curveUri.Code;
                    forwardCurve.OnDate = curveData.OnDate =
                        !string.IsNullOrEmpty(curveUri.CurveDate)
                            ? CoreGlobals.ParseDateTime(curveUri.CurveDate)
                            : DateTime.Today;
                    var versionInformation = new VersionInformation
                    {
                        Name = curveUri.Version,
                        ModifiedReason = reason
                    };

                    curveData.Version = versionInformation;

                    if (!string.IsNullOrEmpty(curveUri.Curve))
                    {
                        forwardCurve.Profile = curveData.Profile = curveUri.Curve;
                    }

                    for (int j = 0; j < rangeName.Count; j++)
                    {
                        var tenor = new CurveTenor()
                        {
                            Tenor = rangeName[j],
                        };
                        // Row j + 1 holds the value for tenor rangeName[j]. Non-double cells
                        // become NaN.
                        var iValue = range.Offset[j + 1, i];

                        tenor.Value = iValue.Value2 as double? ?? double.NaN;


                        tenors.Add(tenor);
                    }

                    forwardCurve.Tenors = new CurveTenors(tenors);

                    curveData.ForwardCurve = forwardCurve;
                    curveData.CurveSeries = null;

                    curves.Add(curveData);
                }





                // The dialog works on a separate API instance from MyApp.GcbAPI.NewInstance rather
                // than on MyApp.GcbAPI itself.
                new SaveCurveProgressDialog(MyApp.GcbAPI.NewInstance(ServerUri.GetTimeout(600)), curves.ToArray())
                {
                    Modal = true,
                    Reason = reason,
                    Completed = dlg =>
                    {
                        try
                        {
                            // Earlier comments are cleared first, so after a retry only the
                            // current failures stay marked.
                            range.ClearComments();
                            // Success means no result has an exception and there are at least as
                            // many results as curves sent. A batch whose save failed contributes
                            // no results, so the count check catches it.
                            if (!dlg.Result.Any(c => c.HasException) && dlg.Result.Count >= curves.Count)
                            {
                                return;
                            }

                            var lastCol = range.CurrentRegion.Columns.Count;
                            // Results are matched to columns by position i - 1, but a comment is
                            // added only when the header text equals the result's Uri, ignoring
                            // case.
                            for (var i = 1; i < lastCol && i <= dlg.Result.Count; i++)
                            {
                                var iResult = range.Offset[0, i];
                                var curve = dlg.Result[i - 1];
                                if (!curve.HasException)
                                {
                                    continue;
                                }

                                if (string.Compare(iResult.Value2?.ToString(), curve.Uri,
                                        StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    iResult.AddCellComment(curve.Exception);
                                }

                            }


                            TaskDialog.Show(ResModule.LoadResString(155), TaskDialogIcon.Warning);
                        }

                        catch (Exception ex)
                        {
                            TaskDialog.Show("Curves", ResModule.LoadResString(138), ex,
                                TaskDialogIcon.Stop);
                        }
                    }
                }.Show(MyApp.ExcelApp.GetAppWindow());

            }
            catch (Exception ex)
            {
                TaskDialog.Show("Curves", ResModule.LoadResString(138), ex,
                    TaskDialogIcon.Stop);
            }
        }

		/// <summary>
		/// Maps a GcbTenors argument to a bool. "true" or "false" in any case gives that value, any
		/// non-zero number gives true, and anything else gives false. Example: "1" gives true,
		/// while "0" and "yes" give false.
		/// </summary>
		private static bool GetArgumentValue(string argument)
		{
			argument = argument?.Trim();
			bool result;
			if (argument.Equals(bool.TrueString, StringComparison.InvariantCultureIgnoreCase) || argument.Equals(bool.FalseString, StringComparison.InvariantCultureIgnoreCase))
			{
				result = Convert.ToBoolean(argument);
			}
			else if (Information.IsNumeric(argument) && Convert.ToDouble(argument) != 0)
			{
				result = Convert.ToBoolean(bool.TrueString);
			}
			else
			{
				result = Convert.ToBoolean(bool.FalseString);
			}

			return result;
		}

	
		/// <summary>
		/// Progress dialog that saves curves in batches. Each batch is saved in OnDoWork, its
		/// returned curves are gathered into Result in OnRunWorkerCompleted, and the Completed
		/// callback runs when the dialog closes.
		/// </summary>
		private class SaveCurveProgressDialog : ServerProgressDialog<GcbActions, Curve>
		{

			private Action<SaveCurveProgressDialog> _Completed;
			private readonly List<Curve> _Result;
			/// <summary>
			/// Modification reason passed to every SaveCurves call; it is set through Reason before
			/// Show.
			/// </summary>
			private string _Reason;


			public Action<SaveCurveProgressDialog> Completed { get => _Completed; set => _Completed = value; }

			public string Reason { get => _Reason; set => _Reason = value; }


			/// <summary>
			/// The batch is saved by ref with the reason. On success the returned collection
			/// becomes e.Result. On failure e.Result is Actions.Exception, which is not a Curve[]
			/// and so adds nothing to Result.
			/// </summary>
			protected override void OnDoWork(object sender, System.ComponentModel.DoWorkEventArgs e, Curve[] batch)
			{
				var curves = new Curves(batch);
                if (Actions.SaveCurves(ref curves, _Reason))
				{
					e.Result = curves.ToArray();
					return;
				}

				e.Result = Actions.Exception;
			}

			protected override void OnClosing(object sender, EventArgs e)
			{
				// The callback runs after the base closing logic, and it sees whatever Result has
				// gathered by then.
				base.OnClosing(sender, e);
				_Completed?.Invoke(this);
			}


			protected override void OnRunWorkerCompleted(object sender,
				System.ComponentModel.RunWorkerCompletedEventArgs e, Curve[] batch)
			{
				// Only successful batches are added, so a failed batch leaves Result shorter than
				// the curves sent.
				if (e.Result is Curve[])
				{
					_Result.AddRange((Curve[]) e.Result);
				}
			}

			public IList<Curve> Result => _Result;

			public SaveCurveProgressDialog(ObteTo.Gcb.API.GcbActions actions, Curve[] curves) : base(actions,
				curves)
			{
				TitleText = "Saving...";
				MainText = "Saving Curves...";
				// The list capacity is the number of curves passed in.
				_Result = new List<Curve>(curves.Length);
			}
		}
    }
}
