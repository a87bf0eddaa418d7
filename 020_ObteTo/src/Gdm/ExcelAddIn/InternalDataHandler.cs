/*
 * Reads a template block laid out on an Excel sheet and turns it into models plus single-point
 * numeric series. ConstructModels first finds the cell holding the template URI, and the helpers
 * then read the sheet relative to that cell. Property names run down its column until a blank or
 * date cell, which marks the date row. Profile names run right along that row, and period codes
 * run down below it. One model is built per period code from the shared scalar values, new models
 * are created, and one series value per URI and profile is then saved at the exposure date.
 */
using System;
using System.Windows.Forms;

using ObteTo.DataLibrary;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Office;
using ObteTo.Gdm.Extensibility;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;

using Ixbetia.WinACL;

using Range = Microsoft.Office.Interop.Excel.Range;
using Model = ObteTo.Gdm.API.Model;

using office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;


namespace ObteTo.Gdm.ExcelAddIn
{
	static class InternalDataHandler
	{
		#region Internal Methods

		internal static void ConstructModels(Range range)
		{
			bool result = true;

			// When the active cell is not a template URI, move to the top-left cell of its current
			// region, where the template URI is normally placed.
			if (range.Value2 != null && UriBase.IsTemplateUri(range.Value2.ToString()) == false)
			{
				range = range.CurrentRegion.Resize[1, 1];
			}
			if (range.Value2 != null && UriBase.IsTemplateUri(range.Value2.ToString()) == false)
			{
				range = range.CurrentRegion.Find("template://*", Type.Missing, Type.Missing, 
				                                 Type.Missing, Type.Missing, 
				                                 XlSearchDirection.xlNext, Type.Missing, 
				                                 Type.Missing, Type.Missing);
			}
			if (range != null && range.Value2 != null && UriBase.IsTemplateUri(range.Value2.ToString()) == true)
			{
				try
				{
					TemplateUri templateUri = new TemplateUri(range.Value2.ToString());
					Template mainTemplate = MyApp.Types.Templates.FindChild(templateUri.Code);
					if (mainTemplate == null)
					{
						TaskDialog.Show(ResModule.LoadResString(253));
						return;
					}
					
					TemplateProperties distinctProperties = MyApp.Types.Templates.GetDistinctProperties(mainTemplate.Id);
					// Set by GetPropertyNames to the row offset of the date row below the template
					// cell.
					Int32 dateIndex = -1;
					DateTime exposureDate = default(DateTime);
					
					// Build models and assemble data for only the scalars
					StringCollection propertyNames = GetPropertyNames(range, ref dateIndex);
					TemplateProperties scalarProperties = GetScalarProperties(mainTemplate, distinctProperties, propertyNames);
					
					if (dateIndex != -1)
					{
						// The first cell of the date row holds the exposure date as displayed
						// text.
						exposureDate = Convert.ToDateTime(range.Offset[dateIndex, 0].Text);
					}
					
					StringCollection profileNames = GetProfileNames(range, dateIndex);
					StringCollection periodCodes = GetPeriodCodes(range, dateIndex);
					
					// Create the models
					Models models = new Models();
					// Property names start one row below the template cell and their values sit
					// one column to the right, so the name at row offset 3 is read from Offset[3,
					// 1].
					Int32 i = 1;
					ModelPropertyValues propValues = new ModelPropertyValues();
					foreach (String name in propertyNames)
					{
						String value = null;
						Range dataRange = range.Offset[i, 1];
						TemplateProperty theTemplateProperty = scalarProperties.Find(name, FindByMethod.Name);
						if (dataRange.Value2 != null)
						{
							value = dataRange.Value2.ToString().Trim();
						}
						// PERIODCD is skipped here because GetPropertyNames appends it last and
						// each model gets its own period code below.
						if (theTemplateProperty != null && name != "PERIODCD")
						{
							PropertyItem propertyItem = new PropertyItem(theTemplateProperty.Name, theTemplateProperty.BaseType);
							switch (propertyItem.Type)
							{
								case BaseType.Boolean:
									if (value != null)
									{
										// The raw cell value is mapped to its drop-down text
										// before being parsed as a boolean.
										propertyItem.ValueAsBoolean = dataRange.GetDropDownText(value).ParseBoolean();
									}
									break;
									
								case BaseType.Numeric: 
									if (value != null)
									{
										if (value.IsNumeric()) propertyItem.ValueAsDouble = Convert.ToDouble(value);
									}
									break;
									
								case BaseType.DateTime:
									if (value != null)
									{
										if (value.IsDate() || value.IsNumeric())
										{
											if (value.IsDate())
											{
												propertyItem.ValueAsDateTime = Convert.ToDateTime(value);
											}
											else if (value.IsNumeric())
											{
												// A numeric cell is treated as an Excel serial date,
												// converted with FromOADate and passed through
												// string parsing.
												propertyItem.ValueAsDateTime = DateTime.FromOADate(Convert.ToDouble(value)).ToString().ParseDateTime();
											}
										}
									}
									break;
									
								case BaseType.String: 
									// Runs even when the cell is empty, so GetPropertyValue can
									// supply the template default.
									value = PropertyHandler.GetPropertyValue(theTemplateProperty.DefaultValue, value, PropertyKind.ModelScalar);
									if (theTemplateProperty.Size > 0 && value.Length > theTemplateProperty.Size)
									{
										// Oversized strings are flagged on the cell and stored
										// empty rather than truncated.
										dataRange.AddCellComment("Value size greater than property size");
										propertyItem.Value = String.Empty;
									}
									else
									{
										if (value != String.Empty)
										{
											propertyItem.Value = value;
										}
									}
									break;
									
								default:
									if (value != null)
									{
										if (theTemplateProperty.Size > 0 && value.Length > theTemplateProperty.Size)
										{
											// Other types are truncated to the property size
											// instead, so "ABCDEF" with Size 4 becomes "ABCD".
											value = value.Substring(0, theTemplateProperty.Size);
										}
										propertyItem.Value = value;
									}
									break;
							}
							propValues.Add(new ModelPropertyValue(propertyItem));
						}
						i++;
					}
					// One model per period code, each sharing the same scalar values.
					foreach (String peridodCode in periodCodes)
					{
						//Set the period code
						ModelPropertyValues modelValues = new ModelPropertyValues();
						// Each model gets its own collection holding the shared scalar values plus
						// its own period item.
						foreach (ModelPropertyValue propValue in propValues)
						{
							modelValues.Add(propValue);
						}
						TemplateProperty periodProperty = scalarProperties.Find("PERIODCD", FindByMethod.Name);
						PropertyItem periodItem = new PropertyItem(periodProperty.Name, periodProperty.BaseType);
						periodItem.Value = peridodCode;
						modelValues.Add(new ModelPropertyValue(periodItem));
						// The code joins three scalar values and the period code with dots, so
						// "A", "B", "C" and "Q1" give "A.B.C.Q1"; these properties and SUPPLIERCD
						// must be present in propValues.
						String code = (propValues["COMMODITY"].Value + "." + propValues["PRODUCT"].Value + "." + propValues["MARKETBASIS"].Value + "." + peridodCode).Trim();
						Model model = new Model
						{
							Category = propValues["SUPPLIERCD"].Value.Trim(), 
							Code = code, 
							TemplateId = mainTemplate.Id, 
							Name = code, 
							Description = code, 
							Properties = modelValues
						};
						models.Add(model);
					}
					
					StringCollection queries = MyApp.API.ValidateUris(models.GetUris(), ValidationCriteriaOption.Partial);
					
					// The URI list is copied before any model is removed, so series values are
					// later saved for every URI, including removed ones.
					StringCollection allUris = new StringCollection(models.GetUris());
					
					foreach (String uri in allUris)
					{
						// A model is dropped when ContainsStartingWith, applied to this URI, finds
						// a match among the strings returned by ValidateUris.
						if (queries.ContainsStartingWith(uri, true) == true)
						{
							models.Remove(models.Find(uri, FindByMethod.Code));
						}
					}
					
					
					// If every model was removed, result stays true and the series values are
					// still saved.
					if (models.Count > 0)
					{
						result = MyApp.API.CreateModels(ref models);
					}
					if (result == true)
					{
						// Only primitive properties are passed as candidate profiles, and the date
						// row is given as the anchor for reading values.
						result = SaveNormeZa(profileNames, allUris, range.Offset[dateIndex, 0], exposureDate, new TemplateProperties(distinctProperties.GetProperties(BaseTypeAttribute.Primitive)));
					}
					if (result == true)
					{
						TaskDialog.Show("Save Data", ResModule.LoadResString(254), TaskDialogIcon.ShieldSuccessGreenBar, TaskDialogButton.Ok);
					}
					else
					{
						// The failure dialog is shown only when the API recorded an exception;
						// otherwise a false result passes silently.
						if (MyApp.API.HasException == true)
						{
							TaskDialog.Show("Save Data", ResModule.LoadResString(255), MyApp.API.Exception, TaskDialogIcon.Error, TaskDialogButton.Ok);
						}
					}
				}
				catch (Exception ex)
				{
					Logger.Add(LoggingLevel.Error, ex, "Error while constructing the models");
				}
			}

		}

		/// <summary>
		/// Walks right from the date row's first cell, collecting header text until the first empty
		/// cell or the sheet's last column.
		/// </summary>
		private static StringCollection GetProfileNames(Range range, Int32 dateIndex)
		{
			Int32 i = 1;
			StringCollection profileNames = new StringCollection();
			Range dataRange = range.Offset[dateIndex, 0];
			for (; i <= range.Worksheet.Columns.Count; i++)
			{
				dataRange = dataRange.Offset[0, 1];
				if (dataRange.Value2 == null) break;
				profileNames.Add(dataRange.Value2.ToString());
			}
			return profileNames;
		}

		/// <summary>
		/// Pairs each URI with each numeric-series profile that appears in the sheet header, adding
		/// to fullUris and normeZas in step so both lists line up by index.
		/// </summary>
		private static bool SaveNormeZa(StringCollection profileNames, StringCollection uris, Range range, DateTime exposureDate, TemplateProperties profiles)
		{
			NormeZas normeZas = new NormeZas();
			StringCollection fullUris = new StringCollection();
			for (Int32 j = 0; j < uris.Count; j++)
			{
				foreach (TemplateProperty profile in profiles)
				{
					if (profile.BaseType == BaseType.NumericSeries)
					{
						ModelUri uri = new ModelUri(uris[j]);
						Int32 index = profileNames.IndexOf(profile.Name);
						if (index == -1) continue;

						uri.Profile = profile.Name;

						fullUris.Add(uri.GetUri());
						// The j-th URI's value sits j+1 rows below the date row, one column right
						// of the profile's header position, so j=0 with header index 2 reads
						// Offset[1, 3].
						normeZas.Add(CreateNormeZa(exposureDate, range.Offset[j + 1, index + 1].Resize[1, 1].Value2));
					}
				}
			}
			return MyApp.API.SetNormeZas(fullUris, normeZas);
		}

		private static NormeZa CreateNormeZa(DateTime dateIndex, Object value)
		{
			NormeZa normeZa = new NormeZa();
			NumericSeries series = new NumericSeries();
			double[] values = new double[1];
			// A daily range that starts and ends on the exposure date, holding one value.
			RangeUri rangeUri = new RangeUri(FrequencyMethod.Daily, ScaleMethod.Default, dateIndex, dateIndex);
			series.RangeUri = rangeUri.GetUri();
			// Empty or non-numeric cells become NaN instead of failing the conversion.
			if (value == null || value.IsNumeric() == false)
			{
				values[0] = Double.NaN;
			}
			else
			{
				values[0] = Convert.ToDouble(value);
			}
			series.Initialize(rangeUri, values);
			normeZa.NumericSeries = series;
			return normeZa;
		}

		private static StringCollection GetPeriodCodes(Range range, Int32 dateIndex)
		{
			StringCollection periodCodes = new StringCollection();
			// Period codes start on the row after the date row and stop at the first empty cell.
			for (Int32 j = dateIndex + 1; j <= range.Worksheet.Rows.Count; j++)
			{
				Range dataRange = range.Offset[j, 0];
				if (dataRange.Value2 == null) break;
				periodCodes.Add(dataRange.Value2.ToString());
			}
			return periodCodes;
		}

		// Finds the scalars in template properties based on names
		internal static TemplateProperties GetScalarProperties(Template template, TemplateProperties tempProps, StringCollection names)
		{
			TemplateProperties properties = new TemplateProperties();
			foreach (TemplateProperty temp in tempProps)
			{
				// Keeps only plain scalar types and skips repeated names, cloning each kept
				// property.
				if (temp.BaseType.IsAccessor() == false && temp.BaseType.IsCollection() == false && temp.BaseType.IsReference() == false && properties.Contains(temp.Name) == false)
				{
					properties.Add(temp.Clone());
				}
			}
			// Narrows the result to the names found on the sheet, in sheet order; if none match,
			// every scalar property is returned.
			if (names.Count > 0)
			{
				TemplateProperties filtered = new TemplateProperties();
				foreach (String name in names)
				{
					TemplateProperty prop = properties.Find(name, FindByMethod.Name);
					if (prop != null)
					{
						filtered.Add(prop);
					}
				}
				if (filtered.Count > 0)
				{
					properties = filtered;
				}
				return properties;
			}
			else
			{
				return properties;
			}

		}

		private static StringCollection GetPropertyNames(Range range, ref Int32 dateIndex)
		{
			StringCollection propNames = new StringCollection();
			// Reads down from the template cell; the first empty or date-looking cell ends the
			// list and its offset becomes dateIndex.
			for (Int32 i = 1; i <= range.Worksheet.Rows.Count; i++)
			{
				Range dataRange = range.Offset[i, 0];
				if (dataRange.Value2 == null || ((String)dataRange.Text).IsDate() == true)
				{
					dateIndex = i;
					break;
				}
				String value = dataRange.Value2.ToString().Trim();
				if (value.Length > 0)
				{
					propNames.Add(value);
				}
			}
			// PERIODCD is always appended so GetScalarProperties keeps it for the per-model period
			// item.
			propNames.Add("PERIODCD");

			return propNames;
		}

		#endregion
	}
}
