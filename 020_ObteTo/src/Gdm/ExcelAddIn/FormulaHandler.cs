/*
 * Turns Excel worksheet formulas into data requests and writes the results back into cells. The
 * parsing helpers split a formula into its name and top-level arguments, and then evaluate each
 * argument on the worksheet. GetNormeZas and GetVeldeliaCurveDatas rewrite the model uris, fetch
 * through MyApp.API and keep the last successful result set in a static field. FillArray,
 * FillCurveArray and FillHourlyMatrix lay that data out as an object[,] with header rows and an
 * index column, and record in static fields which output columns hold dates or numbers, which
 * carry hyperlinks, and a per-cell status grid. ExpandArray, ReadMatrixFormula and ReadGDMFormula
 * evaluate a formula and write or array-enter the result, then read those shared fields to set
 * number formats, comments, hyperlinks and statuses, so they act on whatever the most recent fill
 * left there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ObroVik.MSO;

using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;

using Microsoft.Office.Interop.Excel;

using Ixbetia.WinACL;

using Range = Microsoft.Office.Interop.Excel.Range;

namespace ObteTo.Gdm.ExcelAddIn
{
	internal class FormulaHandler
	{
		#region Private Members

		/// <summary>
		/// Status grid for the data cells of the last filled array: one row per data row, and one
		/// column per NormeZa (or per hour column in the hourly matrix). The read and expand
		/// methods reset it to null, and it is handed to DataHandler.ShowStatuses.
		/// </summary>
		private static object[,] _DataStatuses;
		/// <summary>
		/// Result set from the last successful GetNormeZas or GetVeldeliaCurveDatas call. The
		/// expand and read methods index it by output column to attach comments, so its order must
		/// match the columns written.
		/// </summary>
		private static NormeZas _NormeZas;
		/// <summary>
		/// Output column numbers of date-typed entries, counted from 1 because column 0 is the
		/// index column. FillArray fills it, and the callers use it to apply a date-time number
		/// format.
		/// </summary>
		private static Int32Collection _DateSeriesIndexes = new Int32Collection();
		/// <summary>
		/// Output column numbers of numeric entries, used for precision formatting.
		/// FillHourlyMatrix adds a single entry here, and the matrix readers only test Count &gt;
		/// 0.
		/// </summary>
		private static Int32Collection _NumericSeriesIndexes = new Int32Collection();
		/// <summary>
		/// Maps an output column number to "link;caption" for header cells that carry a hyperlink;
		/// key -1 is the single caption of the hourly matrix. Each fill method creates a new map,
		/// so it only describes the latest array.
		/// </summary>
		private static Dictionary<int, string> _HyperLinkIndexes = new Dictionary<int, string>();

		#endregion

		#region Public Shared Methods

		/// <summary>
		/// Gets the model uris from cell.
		/// </summary>
		/// <param name="modelUris">The model URIS.</param>
		/// <returns>Model URIs</returns>
		internal static StringCollection GetModelUrisFromCell(object modelUris)
		{
			// A single string cell that is a model or alias uri gives a one-item collection; any
			// other value is treated as a 2-D block of cell values.
			StringCollection uris = new StringCollection();
			try
			{
				// Check whether we have more than one model uri and frame the model uri collection
				if (modelUris is string && UriBase.IsModelOrAliasUri(modelUris.ToString()))
				{
					uris.Add(modelUris.ToString().Trim());
				}
				else
				{
					// A value that is neither an array nor a uri string fails this cast. The
					// failure is logged and the empty collection is returned.
					var uriValues = (object[,])modelUris;
					// The bounds are used as given, so both 0-based and 1-based arrays are walked
					// fully, in row-major order.
					var areaRows = uriValues.GetUpperBound(0);
					var areaColumns = uriValues.GetUpperBound(1);
					for (var r = uriValues.GetLowerBound(0); r <= areaRows; r++) {
						for (var c = uriValues.GetLowerBound(1); c <= areaColumns; c++) {
							var value = uriValues[r, c];
							if (value != null && UriBase.IsModelOrAliasUri(value.ToString())) {
								uris.Add(value.ToString().Trim());
							}
							else {
								uris.Add("model://");
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Information, e, "Error while getting model uris from cell");
			}

			return uris;
		}

		/// <summary>
		/// Gets the value from range.
		/// </summary>
		/// <param name="ws">The WS.</param>
		/// <param name="parameter">The parameter.</param>
		/// <returns>Value</returns>
		internal static object GetValueFromRange(Worksheet ws, string parameter)
		{
			try
			{
				// Only strings shorter than 256 characters go through Evaluate, as a formula or
				// reference; longer text is returned literally.
				var value = parameter.Length < 256 ? ws.Evaluate(parameter) : parameter;
				var range = value as Range;
				// A Range result yields its Value2, with strings turned into string. When Value2
				// is null, or Evaluate gave a non-range value, the evaluated value itself is
				// returned. For example, "1+2" returns 3, a cell holding 5 returns 5.0, and an
				// empty single cell returns the Range object.
				return (range?.Value2 is string ? range.Value2.ToString() : range?.Value2) ?? value;
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Information, e, "Error while getting value from range");
				return null;
			}
		}

		/// <summary>
		/// Gets the parameters.
		/// </summary>
		/// <param name="ws">The WS.</param>
		/// <param name="function">The function.</param>
		/// <returns>List of objects</returns>
		internal static List<object> GetParameters(Worksheet ws, string function)
		{
			var parameters = new List<object>();
			try
			{
				// The name is whatever precedes the first '(', including any leading characters
				// such as '='.
				var functionName = function.Split(new [] { '(' })[0];
				// Add our function name at front
				parameters.Add(functionName);
				// Parse the formula to get the inner parameters
				var argsDictionary = ExtractInnerArgs(function, functionName);
				if (argsDictionary.Count > 0)
				{
					// ExtractInnerArgs keys its dictionary by the same name string, so this lookup
					// finds the argument list.
					var list = argsDictionary[functionName];
					// Each argument text is evaluated on the worksheet in order, so references
					// become cell values after the name entry.
					parameters.AddRange(list.Select(param => GetValueFromRange(ws, param)));
				}
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Information, e, "Error while getting parameters for the function");
			}
			return parameters;
		}

		/// <summary>
		/// Extract the inner args from the given formula
		/// </summary>
		/// <param name="formula">Formula to be parsed</param>
		/// <param name="functionName">Name of the function to be parsed</param>
		/// <returns>Dictionary of function name and list of inner args</returns>
		internal static Dictionary<string, List<string>> ExtractInnerArgs(string formula, string functionName)
		{
			//From the current cursor position count the number of opening parenthesis and closing parenthesis
			//to determine the inner args
			var cArr = formula.ToCharArray();
			int iOpenBraces = 0;
			int  iCloseBraces = 0;
			var firstPos = -1;
			var lastPos = -1;
			// Scanning starts right after the first occurrence of the name, so only that call's
			// parentheses are examined.
			var index = formula.IndexOf(functionName, StringComparison.Ordinal);

			//To get the excat first position of '(' and last position of ')'
			index += functionName.Length;

			try
			{
				for (var i = index; i < formula.Length; i++)
				{
					var charAt = cArr[i];
					if (charAt == '(')
					{
						iOpenBraces++;
						if (firstPos == -1) firstPos = i;
					}
					else if (charAt == ')')
						iCloseBraces++;

					// The scan stops at the ')' that balances the first '(', so nested calls
					// inside it and later calls outside it do not confuse the end. For example, in
					// "F(A(1),2)+G(3)" firstPos is 1 and lastPos is 8.
					if (iOpenBraces <= 0 || iOpenBraces != iCloseBraces) continue;
					
					lastPos = i;
					break;
				}

				// No '(' after the name means null is returned. When the parentheses never
				// balance, lastPos stays -1, the loops below add nothing and an empty argument
				// list is returned.
				if (firstPos < 0 || iCloseBraces < 0)
				{
					//invalid formula found
					return null;
				}
				//No need to check if we have a args for every function

				var dictFunc = new Dictionary<string, List<string>>();
				var args = new List<string>();
				var startPos = firstPos + 1;
				//Count the number of opening and closing parenthesis when we have a inner function
				iOpenBraces = 0;
				iCloseBraces = 0;
				//To track if we are inside the quotations
				var insideQuotations = 0;
				for (var j = firstPos + 1; j < lastPos; j++)
				{
					var charAt = cArr[j];
					if (charAt == '(')
						iOpenBraces++;
					else if (charAt == ')')
						iCloseBraces++;
					else if (charAt == '\"')
						insideQuotations = insideQuotations == 0 ? 1 : 0;
					// A comma splits only at balanced depth and outside double quotes. Continuing
					// the example, positions 2 to 7 hold "A(1),2": the comma at 6 yields "A(1)",
					// and the tail step below yields "2".
					if (charAt != ',' || iOpenBraces != iCloseBraces || insideQuotations != 0) continue;
					var arg = formula.Substring(startPos, j - startPos);
					args.Add(arg);
					startPos = j + 1;
				}

				//Get the last arg or the first arg if we dont have a delimited
				if (lastPos > startPos)
				{
					var arg = formula.Substring(startPos, lastPos - startPos);
					args.Add(arg);
				}

				dictFunc.Add(functionName, args);
				return dictFunc;
			}
			catch (Exception	e)
			{
				Logger.Add(LoggingLevel.Information, e, "Error while extracting arguments from formula");
				return null;
			}
		}

		/// <summary>
		/// Gets the veldelia datas.
		/// </summary>
		/// <param name="uris">The uris.</param>
		/// <param name="rangeUri">The range URI.</param>
		/// <returns></returns>
		internal static NormeZas GetNormeZas(StringCollection uris, ref object rangeUri, ref string message)
		{
			// An empty NormeZas is returned on any early exit or failure; message holds the
			// reason for the user.
			NormeZas thisNormeZas = new NormeZas();
			RangeUri uri = new RangeUri();
			// rangeUri is read here, before the try block, so a null value throws to the caller.
			uri.SetUri(rangeUri.ToString());

			try
			{
				// The caller's rangeUri is replaced, through the ref parameter, by what
				// DataHandler.AppendTimezone returns, and this happens before any early return.
				rangeUri = DataHandler.AppendTimezone(uri, OfficeSettings.ReadTimezone);
				// A Rescale already present is kept. Otherwise default, open-ended or relative
				// ranges get "First", and open-ended ranges get "MinMax" when
				// OfficeSettings.DataRange is on; the later setting overwrites the earlier one.
				if (!uri.HasParameter("Rescale"))
				{
					if (uri.IsDefault || uri.IsOpenEnded || uri.IsRelative)
						uri.SetParameter("Rescale", "First");
					if (uri.IsOpenEnded && OfficeSettings.DataRange)
						uri.SetParameter("Rescale", "MinMax");
				}
			
				// Nothing is fetched unless at least one entry is a model info uri.
				if (ModelUri.GetModelInfoUris(uris).Any() == false)
				{
					message = "Valid model uris not found.";
					return thisNormeZas;
				}

				// An entry counts as invalid if ValidateUris lists it, or matches it through
				// ContainsStartingWith, either directly or through its profile uri.
				var invalidUris = MyApp.API.ValidateUris(uris);
				var updatedUris = new StringCollection();
				for (int i = 0; i < uris.Count; i++)
				{
					ModelUri uriObject = new ModelUri(uris[i]);
					var profileUri = uriObject.GetProfileUri();
					if (invalidUris.Contains(uris[i]) || invalidUris.ContainsStartingWith(uris[i]) ||
					    (profileUri != null && invalidUris.ContainsStartingWith(profileUri)))
					{
						// Invalid uris are still requested, stripped of BaseType, RangeURI and
						// DataType, and are not de-duplicated, so each one still yields a result.
						uriObject.RemoveParameter("BaseType");
						if (uriObject.HasParameter("RangeURI"))
							uriObject.RemoveParameter("RangeURI");
						if (uriObject.HasParameter("DataType"))
							uriObject.RemoveParameter("DataType");
						updatedUris.Add(uriObject.GetUri());
					}
					else
					{
						// A valid uri is added only once, so a repeated uri gives one result and
						// later positions no longer match the input collection.
						if (!updatedUris.Contains(uriObject.GetUri()))
							updatedUris.Add(uriObject.GetUri());
					}
				}
				if (updatedUris.Count == 0)
				{
					message = ResModule.LoadResString(109, "Read");
					return thisNormeZas;
				}
			
				var orgUris = new StringCollection();
				// With ShowStatus on, STATUS=TRUE is added to each uri that lacks it and has no
				// conversion parameters. orgUris keeps the text from before this change so it can
				// be undone afterwards.
				if (OfficeSettings.ShowStatus)
				{
					orgUris.AddRange(updatedUris);
					for (int i = 0; i < updatedUris.Count; i++)
					{
						ModelUri temUri = new ModelUri(updatedUris[i]);
						if (!temUri.HasParameter("STATUS") && !temUri.HasConversionParameters)
							temUri.SetParameter("STATUS", "TRUE");
						updatedUris[i] = temUri.GetUri();
					}
				}
				
				thisNormeZas = MyApp.API.GetNormeZas(updatedUris, uri.GetOriginalUri());
				if (MyApp.API.HasException)
					message = MyApp.API.Exception.Message;

				if (OfficeSettings.ShowStatus)
				{
					// STATUS is removed again where the original uri did not have it, so each Tag
					// shows the uri as requested. orgUris and updatedUris have equal counts, so
					// the indexes match.
					for (int i = 0; i < updatedUris.Count; i++)
					{
						ModelUri temUri = new ModelUri(updatedUris[i]);
						ModelUri temUri2 = new ModelUri(orgUris[i]);
						if(!temUri2.HasParameter("STATUS"))
							temUri.RemoveParameter("STATUS");
						updatedUris[i] = temUri.GetUri();
					}
				}

				// Tag i is set to updatedUris[i], which relies on the API returning results in
				// request order. The fill methods show Tag in the uri row for entries without
				// data.
				for (int i = 0; i < thisNormeZas.Count; i++)
				{
					thisNormeZas[i].Tag = updatedUris[i];
				}

				// Stored only on success; a failed fetch keeps the previous result set in
				// _NormeZas.
				_NormeZas = thisNormeZas;
			}
			catch (Exception e)
			{
				// The failure is logged and whatever thisNormeZas held is returned; message is not
				// set on this path.
				Logger.Add(LoggingLevel.Information, e, "Error while getting normezas to process the functions");
			}

			return thisNormeZas;
		}

		/// <summary>
		/// Gets the veldelia curve datas.
		/// </summary>
		/// <param name="uris">The uris.</param>
		/// <param name="message">The message.</param>
		/// <param name="unseenTenors">Include unseen tenors</param>
		/// <param name="ondate"></param>
		/// <returns></returns>
		internal static NormeZas GetVeldeliaCurveDatas(StringCollection uris, DateTime ondate, ref string message, bool unseenTenors)
		{
			NormeZas thisNormeZas = new NormeZas();
			// Unlike GetNormeZas, the model-uri check and ValidateUris run outside the try, so
			// their exceptions reach the caller.
			if (ModelUri.GetModelInfoUris(uris).Any() == false)
			{
				message = "Valid model uris not found.";
				return thisNormeZas;
			}
			
			var invalidUris = MyApp.API.ValidateUris(uris);
			var updatedUris = new StringCollection();
			int i = 0;
			try
			{
				for (; i < uris.Count; i++)
				{
					ModelUri uriObject = new ModelUri(uris[i]);
					// Only uris with a Category are treated as curve requests. They get CurveDate
					// in dd-MM-yyyy form plus AbsTenors and RelTenors, and AllTenors as well when
					// unseenTenors is set.
					if (string.IsNullOrEmpty(uriObject.Category) == false)
					{
						uriObject.CurveDate = ondate.ToString("dd-MM-yyyy");
						uriObject.SetParameter("AbsTenors", "true");
						uriObject.SetParameter("RelTenors", "true");
						if(unseenTenors)
							uriObject.SetParameter("AllTenors", "true");
					}
					// Unlike GetNormeZas, invalid curve uris are kept unchanged and not
					// de-duplicated.
					if (invalidUris.Contains(uris[i]) || invalidUris.ContainsStartingWith(uris[i]) ||
						(uriObject.GetCurveUri() != null && invalidUris.ContainsStartingWith(uriObject.GetCurveUri())))
						updatedUris.Add(uriObject.GetUri());
					else if (!updatedUris.Contains(uriObject.GetUri()))
						updatedUris.Add(uriObject.GetUri());						
				}
				if (updatedUris.Count == 0)
				{
					message = ResModule.LoadResString(109, "Read");
					return thisNormeZas;
				}
			
				// No range uri is passed here, unlike GetNormeZas.
				thisNormeZas = MyApp.API.GetNormeZas(updatedUris);
				if (MyApp.API.HasException)
					message = MyApp.API.Exception.Message;

				// i restarts at 0. Matching Tags to results relies on the API returning them in
				// request order.
				for (i = 0; i < thisNormeZas.Count; i++)
				{
					thisNormeZas[i].Tag = updatedUris[i];
				}

				// Replaces the shared result set that the expand and read methods index for
				// comments.
				_NormeZas = thisNormeZas;
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Information, e, "Error while getting curvedatas to process the functions");
			}
			return thisNormeZas;
		}

		/// <summary>
		/// Gets the type of the base.
		/// </summary>
		/// <param name="gds">The GDS.</param>
		/// <returns></returns>
		private static BaseTypeAttribute GetBaseType(NormeZas gds)
		{
			// The first entry without an exception decides: Series if it is a series, else Vector
			// if it is a vector, else the loop moves on. For example, [failed, vector, series]
			// gives Vector.
			foreach (NormeZa data in gds)
			{
				if (data.HasException)
					continue;
				if (data.IsSeries)
					return BaseTypeAttribute.Series;
				if (data.IsVector)
					return BaseTypeAttribute.Vector;
			}

			// None when every entry failed or none is a series or vector; FillArray then returns a
			// single message cell.
			return BaseTypeAttribute.None;
		}
		
		/// <summary>
		/// Gets the time series data.
		/// </summary>
		/// <param name="normeZa">The normeza.</param>
		/// <returns></returns>
		internal static Array GetTimeSeriesData(NormeZa normeZa)
		{
			Array data;
			// Picks the raw data array that matches BaseType. Any other type gives null, and
			// FillArray writes empty cells for that entry.
			switch (normeZa.BaseType)
			{
				case BaseType.Boolean:
					data = normeZa.BooleanSeries.Data;
					break;
				case BaseType.BooleanVector:
					data = normeZa.BooleanVector.Data;
					break;
				case BaseType.DateTime:
					data = normeZa.DateSeries.Data;
					break;
				case BaseType.DateVector:
					data = normeZa.DateVector.Data;
					break;
				case BaseType.Numeric:
					data = normeZa.NumericSeries.Data;
					break;
				case BaseType.NumericVector:
					data = normeZa.NumericVector.Data;
					break;
				case BaseType.String:
					data = normeZa.StringSeries.Data;
					break;
				case BaseType.StringVector:
					data = normeZa.StringVector.Data;
					break;
				default:
					data = null;
					break;
			}

			return data;
		}

		private static ArrayList GetIndexes(RangeUri rangeUri)
		{
			// Series ranges use their own indexes when present, else the API's rollover indexes;
			// other ranges are read as vector indexes. Series entries are cast to DateTime and
			// vector entries to int by the index-list builders.
			if (rangeUri.Kind == RangeKind.Series)
			{
				return !rangeUri.HasIndexes ? new ArrayList(MyApp.API.GetRolloverIndexes(rangeUri).ToArray()) : new ArrayList(rangeUri.GetSeriesIndexes());
			}

			return new ArrayList(rangeUri.GetVectorIndexes());
		}

		/// <summary>
		/// Returns the 0-based index positions to drop, judged on the series only or on the vectors
		/// only. All drops a row if any entry is missing there or too short to reach it. First
		/// looks only at the first entry. EmptyRow drops a row only when every entry is missing
		/// there.
		/// </summary>
		private static ArrayList BuildSkipList(NormeZas normeZas, SkipOption skipType, BaseTypeAttribute bt)
		{
			var skipList = new ArrayList();
			NormeZas tempGds;
			var rUri = new RangeUri();
			if (bt == BaseTypeAttribute.Vector)
			{
				rUri.SetKind(RangeKind.Vector);
				tempGds = new NormeZas(normeZas.GetVectors());
			}
			else
				tempGds = new NormeZas(normeZas.GetSeries());

			try
			{
				// The index list comes from the first entry's range uri and is applied to all
				// entries. An empty entry list throws here; the error is logged and the skip list
				// is returned empty.
				rUri.SetUri(tempGds[0].RangeUri);
				var indexes = GetIndexes(rUri);
				
				// A skipType of 0 or less returns an empty list.
				if (skipType > 0)
				{
					for (int i = 0; i < indexes.Count; i++)
					{
						if (skipType == SkipOption.All)
						{
							foreach (NormeZa data in tempGds)
							{
								var olsDatas = GetTimeSeriesData(data);
								// An entry shorter than the index list has no value at i, so that
								// row is skipped.
								if (olsDatas != null && i >= olsDatas.Length)
								{
									skipList.Add(i);
									break;
								}
								// Missing means IsMissing for numerics, an empty string for
								// strings and DateTime.MinValue for dates.
								if ((data.BaseType == BaseType.Numeric || data.BaseType == BaseType.NumericVector ||
									 data.BaseType == BaseType.Numeric || data.BaseType == BaseType.Numeric) &&
									Convert.ToDouble(olsDatas.GetValue(i)).IsMissing() ||
									(data.BaseType == BaseType.String && olsDatas.GetValue(i).ToString() == string.Empty) ||
									(data.BaseType == BaseType.DateTime && Convert.ToDateTime(olsDatas.GetValue(i)) == DateTime.MinValue))
								{
									skipList.Add(i);
									break;
								}
							}
						}
						else if (skipType == SkipOption.First)
						{
							var olsDatas = GetTimeSeriesData(tempGds[0]);
							if ((tempGds[0].BaseType == BaseType.Numeric ||
								 tempGds[0].BaseType == BaseType.NumericVector ||
								 tempGds[0].BaseType == BaseType.Numeric ||
								 tempGds[0].BaseType == BaseType.Numeric) &&
								Convert.ToDouble(olsDatas.GetValue(i)).IsMissing() ||
								(tempGds[0].BaseType == BaseType.String && olsDatas.GetValue(i).ToString() == string.Empty) ||
								(tempGds[0].BaseType == BaseType.DateTime &&
								 Convert.ToDateTime(olsDatas.GetValue(i)) == DateTime.MinValue))
							{
								skipList.Add(i);
							}
						}
						else if (skipType == SkipOption.EmptyRow)
						{
							// One flag per entry; a row is skipped only when all flags are true,
							// for example when two numeric series are both missing at i. Types
							// outside the switch leave their flag false, which keeps the row.
							var result = new bool[tempGds.Count];
							for (int j = 0; j < tempGds.Count; j++)
							{
								switch (tempGds[j].BaseType)
								{
									case BaseType.Numeric:
										result[j] = tempGds[j].NumericSeries.IsMissing(tempGds[j].NumericSeries[i]);
										break;
									case BaseType.NumericVector:
										result[j] = tempGds[j].NumericVector.IsMissing(tempGds[j].NumericVector[i]);
										break;
									case BaseType.String:
										result[j] = tempGds[j].StringSeries.IsMissing(tempGds[j].StringSeries[i]) && tempGds[j].StringSeries[i] == string.Empty;
										break;
									case BaseType.DateTime:
										result[j] = tempGds[j].DateSeries.IsMissing(tempGds[j].DateSeries[i]) && tempGds[j].DateSeries[i] == DateTime.MinValue;
										break;
								}
							}
							if(result.Contains(false) == false)
								skipList.Add(i);
						}
					}
				}
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Information, e, "Error while building the skiplist");
			}

			return skipList;
		}

		/// <summary>
		/// Returns the indexes, minus skipped positions, as a one-column (isVertical) or one-row
		/// DateTime array in forward or reverse order, or null when there are none.
		/// </summary>
		private static DateTime[,] GetIndexList(ArrayList indexes, RangeUri rangeUri, ArrayList skipList, bool isVertical, bool reverse)
		{
			if(indexes.Count == 0)
				return null;

			DateTime[,] indexesAry;
			if (skipList == null)
				indexesAry = isVertical ? new DateTime[indexes.Count, 1] : new DateTime[1, indexes.Count];
			else
				indexesAry = isVertical ? new DateTime[indexes.Count - skipList.Count, 1] : new DateTime[1, indexes.Count - skipList.Count];
			var itemp = 0;
			var end = indexes.Count == 0 ? Convert.ToInt32(rangeUri.End) : indexes.Count;
			var start = reverse ? end - 1 : itemp;
			var j = 0;
			try
			{

				// The walk starts at the first or last position; start >= 0 ends a reverse walk
				// after position 0.
				while (start != end && start >= 0)
				{
					var dt = (DateTime)indexes[start];
					// Intraday ranges keep the time of day. Others go through ToShortDateString
					// and back, so for example a 10:30 index in a daily range becomes midnight of
					// that day.
					var dtString = rangeUri.IsIntraday || rangeUri.IsIntradayOffset ? dt.ToString(): dt.ToShortDateString();
					// Skips are tested against the source position, while j advances only for kept
					// rows, so the output has no gaps.
					var skip = skipList != null && skipList.Contains(start);
					if (isVertical == false && !skip)
					{
						indexesAry[0, j] = Convert.ToDateTime(dtString);
						j++;
					}
					else if (isVertical && !skip)
					{
						indexesAry[j, 0] = Convert.ToDateTime(dtString);
						j++;
					}

					if (reverse)
						start--;
					else
						start++;
				}
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Information, e, "Error while getting the indexlist to process the functions");
			}

			return indexesAry;
		}

		/// <summary>
		/// Vector counterpart of GetIndexList: returns the int indexes, minus skipped positions, as
		/// a flat list in forward or reverse order, or null when there are none.
		/// </summary>
		private static List<int> GetVectorIndexList(ArrayList indexes, RangeUri rangeUri, ArrayList skipList, bool isVertical, bool reverse)
		{
			var indexesAry = new List<int>();
			var itemp = 0;
			if (indexes.Count == 0)
				return null;
			if (skipList == null)
				indexesAry = new List<int>(indexes.Count);
			else if(isVertical)
				indexesAry = new List<int>(indexes.Count - skipList.Count);

			int start;
			var end = indexes.Count == 0 ? Convert.ToInt32(rangeUri.End) : indexes.Count;
			if (reverse)
				start = end - 1;
			else
				start = itemp;

			try
			{
				while (start != end && start >= 0)
				{
					var dt = (int)indexes[start];
					var skip = skipList != null && skipList.Contains(start);
					if (!isVertical && !skip)
					{
						indexesAry.Add(dt);
					}
					else if (isVertical && !skip)
					{
						indexesAry.Add(dt);
					}

					if (reverse)
						start--;
					else
						start++;
				}
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Information, e, "Error while getting the vector indexlist to process the functions");
			}

			return indexesAry;
		}

		/// <summary>
		/// Fills the curve array.
		/// </summary>
		/// <param name="gds">The GDS.</param>
		/// <param name="functionName">The function name.</param>
		/// <param name="options">The options.</param>
		/// <returns></returns>
		public static object[,] FillCurveArray(NormeZas gds, string functionName, SelectDataOptions options)
		{
			// Layout: row 0 holds captions when ShowHeader is on. Row showHeader holds the
			// index-kind label in column 0 and each model uri above its column. After that comes
			// one row per tenor, with tenors in column 0 and the k-th NormeZa's values in column
			// k.
			object[,] curveArray = null;

			var showHeader = options.ShowHeader ? 1 : 0;
			try
			{
				// A null SelHeader is replaced on the shared options object, so later calls with
				// the same options also see the default header format.
				if (options.SelHeader == null)
					options.SelHeader = MyApp.Manager.GetHeaderFormat(-1);
				
				var crvData = new CurveDatas(gds.GetCurveDatas());
				CurveDataViewType viewType;
				switch (options.CurveIndexes)
				{
					case CurveIndexesOption.Tenors:
						viewType = CurveDataViewType.Tenors;
						break;
					case CurveIndexesOption.AbsoluteTenors:
						viewType = CurveDataViewType.Absolutes;
						break;
					case CurveIndexesOption.RelativeTenors:
						viewType = CurveDataViewType.Relatives;
						break;
					case CurveIndexesOption.DeliveryDates:
						viewType = CurveDataViewType.Dates;
						break;
					default:
						viewType = CurveDataViewType.Tenors;
						break;
				}

				// TenorOrder is mapped to TenorSortOrder by member name. A name missing from
				// TenorSortOrder makes Enum.Parse throw, and the catch then returns null.
				var values = crvData.AsMatrix(viewType, TenorCategory.All, (TenorSortOrder)Enum.Parse(typeof(TenorSortOrder), options.TenorOrder.ToString()));
				var mvRows = values.RowNames;
				if (values.HasRows && values.HasColumns)
				{
					// Rows are the tenor rows plus the optional caption row plus the uri row;
					// columns are one per NormeZa plus the tenor column. For example, 10 tenors, 3
					// entries and header on give 12 by 4.
					curveArray = new object[mvRows.Count + showHeader + 1,
											gds.Count + 1];
					switch (viewType)
					{
						case CurveDataViewType.Absolutes:
							curveArray[showHeader, 0] = "AbsoluteTenors";
							break;
						case CurveDataViewType.Relatives:
							curveArray[showHeader, 0] = "RelativeTenors";
							break;
						case CurveDataViewType.Tenors:
							curveArray[showHeader, 0] = "Tenors";
							break;
						case CurveDataViewType.Dates:
							curveArray[showHeader, 0] = "DeliveryDates";
							break;
						default:
							curveArray[showHeader, 0] = curveArray[showHeader, 0];
							break;
					}

					PropertyTable propertyTable = null;
					if (options.ShowHeader && options.SelHeader != null)
					{
						curveArray[0, 0] = functionName;
						if (DataProperties.HasCustomNames(options.SelHeader))
						{
							// Custom header names need model properties, so they are fetched once
							// for all uris.
							propertyTable = MyApp.API.GetAllModelProperties(gds.GetUris());
						}
					}
					int i = 1;
					_HyperLinkIndexes = new Dictionary<int, string>();
					foreach (NormeZa gd in gds)
					{
						// Entries with curve data show their ModelUri and an optional caption.
						// Failed or curve-less entries get a blank caption and show their Tag.
						if (!gd.HasException && gd.CurveData != null)
						{
							curveArray[showHeader, i] = gd.ModelUri;
							if (options.ShowHeader && options.SelHeader != null)
							{
								var link = string.Empty;
								var temString = DataHandler.GetNormeZaProperties(gd, propertyTable, options.SelHeader, ref link, false);
								if (!string.IsNullOrEmpty(link))
								{
									// GetNormeZaProperties seems to return text with a
									// one-character prefix; when nothing follows it, the link
									// itself is used as the caption. The key is the output column
									// number.
									var tem = temString.Remove(0, 1) == string.Empty ? link : temString;
									_HyperLinkIndexes.Add(gds.IndexOf(gd) + 1, link + ";" + tem);
									curveArray[0, i] = tem;
								}
								else
									curveArray[0, i] = temString;
							}
						}
						else
						{
							curveArray[0, i] = string.Empty;
							curveArray[showHeader, i] = gd.Tag; // Add the actual modelUri, even if the data is null
						}

						i++;
					}

					i = !options.ReverseOrder ? showHeader + 1 : curveArray.GetLength(0) - 1;                   // First column is the tenors list, and then the values, with the starting index of showHeader
					// In reverse order the tenors are written from the last row upward, so the
					// first tenor ends at the bottom.
					foreach (string tenor in values.RowNames)
					{
						curveArray[i, 0] = tenor;
						if(options.ReverseOrder == false)
							i++;
						else
							i--;
					} 
					var colIndex = 0;
					var counter = 0;
					// end is the stop value for start1: RowCount when walking forward, -1 when
					// walking back.
					var end = !options.ReverseOrder ? values.RowCount : -1;
					_NumericSeriesIndexes = new Int32Collection();
					foreach (NormeZa genData in gds)
					{
						// A reverse walk starts at the last tenor row. For example, 12 rows with
						// header on give 12-1-1-1 = 9 for 10 tenors.
						int start1 = !options.ReverseOrder ? 0 : curveArray.GetLength(0) - 1 - showHeader - 1;
						// Failed entries, and entries not among the matrix columns, get an empty
						// column. colIndex advances only for entries that are written, so it
						// tracks the matrix column while counter tracks the output column; this
						// assumes the matrix lists those entries in the same order.
						if (genData.HasException || !values.ColumnNames.Contains(genData.ModelUri))
						{
							while (start1 != end)
							{
								curveArray[start1 + showHeader + 1, counter + 1] = string.Empty;
								if (!options.ReverseOrder)
									start1++;
								else
									start1--;
							}
							counter++;
							continue;
						}
						_NumericSeriesIndexes.Add(gds.IndexOf(genData) + 1);
						var count = 0;
						while (start1 != end)
						{
							// Values is row-major. For example, tenor row 2 and column 1 of a
							// 3-column matrix is element 2*3+1 = 7.
							var value = values.Values[start1 * values.ColumnCount + colIndex];
							// Missing values become options.ReplaceValue, negative infinity
							// becomes an empty cell, and other values are written unchanged.
							if (!value.IsMissing() && !double.IsNegativeInfinity(value))
							{
								curveArray[count + showHeader + 1, counter + 1] = value;
							}
							else if (double.IsNegativeInfinity(value))
							{
								curveArray[count + showHeader + 1, counter + 1] = string.Empty;
							}
							else
							{
								curveArray[count + showHeader + 1, counter + 1] = options.ReplaceValue;
							}
							if (!options.ReverseOrder)
								start1++;
							else
								start1--;
							// count writes rows top-down while start1 reads forward or backward,
							// so the values are reversed in reverse order, in step with the tenor
							// column.
							count++;
						}
						colIndex++;
						counter++;
					}
				}
				else
					curveArray = new object[,] { { "No valid data found" } };
			}
			catch (Exception e)
			{
				// On failure, whatever was built before is returned, possibly null.
				Logger.Add(LoggingLevel.Information, e, "Error filling the curve array");
			}
			return curveArray;
		}

		/// <summary>
		/// Fills the array.
		/// </summary>
		/// <param name="normeZas">The veldelia datas.</param>
		/// <param name="rUri">The range URI.</param>
		/// <param name="functionName">The function name.</param>
		/// <param name="numvalues">Last N indexes</param>
		/// <param name="options">The options.</param>
		/// <returns></returns>
		public static object[,] FillArray(NormeZas normeZas, string rUri, string functionName, [Optional]long numvalues, SelectDataOptions options)
		{
			// Builds the series/vector block: an optional caption row, a row with the range uri
			// and each model uri, then one row per kept index. Each such row has the index in
			// column 0 and each NormeZa's value in its own column. It also sets the shared status
			// grid and the date and numeric column lists.
			var uri = new RangeUri();
			var baseType = GetBaseType(normeZas);
			if (baseType == BaseTypeAttribute.None)
				return new object[,] { { "No valid series/vector data found" } };

			// The layout follows the first series, or the first vector when the set is
			// vector-based. The vector case switches the range uri to vector kind before it is
			// parsed.
			NormeZa temData = null;
			if (baseType == BaseTypeAttribute.Series)
				temData = new NormeZas(normeZas.GetSeries())[0];
			else if (baseType == BaseTypeAttribute.Vector)
			{
				temData = new NormeZas(normeZas.GetVectors())[0];
				uri.SetKind(RangeKind.Vector);
			}
			if (temData == null)
				return new object[1, 1];

			try
			{
				uri.SetUri(temData.RangeUri);
				var indexes = GetIndexes(uri);
				var skipList = BuildSkipList(normeZas, options.Skip, baseType);
				var showHeader = options.ShowHeader ? 1 : 0;
				if (options.SelHeader == null)
					options.SelHeader = MyApp.Manager.GetHeaderFormat(-1);
				// Rows are kept indexes plus the caption and uri rows; columns are one per NormeZa
				// plus the index column. For example, 100 indexes, 4 skipped, header on and 2
				// entries give 98 by 3.
				var output = new object[indexes.Count - skipList.Count + showHeader + 1,
										 normeZas.Count + 1];

				// The uri row shows the caller's range uri text when given, else the first entry's
				// RangeUri.
				if (rUri != null)
					output[showHeader, 0] = rUri;
				else
					output[showHeader, 0] = temData.RangeUri;

				PropertyTable propertyTable = null;
				if (options.ShowHeader && options.SelHeader != null)
				{
					output[0, 0] = functionName;
					if (DataProperties.HasCustomNames(options.SelHeader))
					{
						propertyTable = MyApp.API.GetAllModelProperties(normeZas.GetUris());
					}
				}

				int i = 1;
				_HyperLinkIndexes = new Dictionary<int, string>();
				foreach (NormeZa gd in normeZas)
				{
					if (!gd.HasException && gd.ModelUri != null)
					{
						output[showHeader, i] = gd.ModelUri;
						if (options.ShowHeader && options.SelHeader != null)
						{
							var link = string.Empty;
							var temString = DataHandler.GetNormeZaProperties(gd, propertyTable, options.SelHeader, ref link, false);
							if (!string.IsNullOrEmpty(link))
							{
								var tem = temString.Remove(0, 1) == string.Empty ? link : temString;
								_HyperLinkIndexes.Add(normeZas.IndexOf(gd) + 1, link + ";" + tem);
								output[0, i] = tem;
							}
							else
								output[0, i] = temString;
						}
					}
					else
					{
						output[0, i] = string.Empty;
						output[showHeader, i] = gd.Tag; // Add the actual modelUri, even if the data is null
					}

					i++;
				}

				if (baseType == BaseTypeAttribute.Series)
				{
					// Indexes are always laid out vertically. A null list means there were none,
					// and it replaces the whole output with a message cell.
					var indexesAry = GetIndexList(indexes, uri, skipList, true, options.ReverseOrder);
					if (indexesAry == null)
					{
						output = new object[1, 1];
						output[0, 0] = "No Valid data found";
						return output;
					}
					// Index k goes to row showHeader+1+k, just below the uri row.
					i = showHeader;
					foreach (DateTime dt in indexesAry)
					{
						output[i + 1, 0] = dt.ToString();
						i++;
					}
					// The status grid has one row per written index and one column per NormeZa,
					// with no header rows.
					_DataStatuses = new object[indexesAry.Length, normeZas.Count];
				}
				else
				{
					var indexesAry = GetVectorIndexList(indexes, uri, skipList, true, options.ReverseOrder);
					i = showHeader;
					foreach (var dt in indexesAry)
					{
						output[i + 1, 0] = dt;
						i++;
					}
					_DataStatuses = new object[indexesAry.Count, normeZas.Count];
				}

				int counter = 1;
				_DateSeriesIndexes = new Int32Collection();
				_NumericSeriesIndexes = new Int32Collection();
				int start = 0;
				// Positions run from 0 to the first entry's Size and are applied to every entry,
				// so all entries are read over that same range.
				int end = temData.Size;
				foreach (NormeZa normeZa in normeZas)
				{
					Array data = GetTimeSeriesData(normeZa);
					if (normeZa.BaseType == BaseType.DateTime ||
						normeZa.BaseType == BaseType.DateVector)
					{
						// Column numbers are the entry's position plus one, matching its output
						// column.
						_DateSeriesIndexes.Add(normeZas.IndexOf(normeZa) + 1);
					}
					else if (normeZa.BaseType == BaseType.Numeric ||
							 normeZa.BaseType == BaseType.NumericVector)
					{
						_NumericSeriesIndexes.Add(normeZas.IndexOf(normeZa) + 1);
					}
					int j = showHeader + 1; // First column is the indexes list, and then the values, with the starting index of showHeader

					int start1;
					if (options.ReverseOrder)
						start1 = end - 1;
					else
						start1 = start;

					// Positions are read forward or backward and skipped ones are passed over,
					// while j always writes downward, so reverse order flips the values to match
					// the reversed index column.
					while (start1 != end && start1 >= 0)
					{
						if (!skipList.Contains(start1))
						{
							if (data != null)
							{
								// Missing numerics, empty text and missing dates are written as
								// options.ReplaceValue. Dates are converted to DateTime, and
								// everything else is written unchanged.
								if (normeZa.IsSeries && normeZa.NumericSeries != null &&
									(normeZa.NumericSeries.Data[start1].IsMissing() ||
									 data.GetValue(start1).ToString() == string.Empty ||
									 Convert.ToDouble(data.GetValue(start1)).IsMissing()))
									output[j, counter] = options.ReplaceValue;
								else if ((normeZa.BaseType == BaseType.NumericVector ) &&
										 normeZa.NumericVector.Data[start1].IsMissing())
									output[j, counter] = options.ReplaceValue;
								else if ((normeZa.BaseType == BaseType.DateTime &&
									 normeZa.DateSeries.Data[start1].IsMissing() == true) ||
									(normeZa.BaseType == BaseType.DateVector &&
									 normeZa.DateVector.Data[start1].IsMissing() == true))
									output[j, counter] = options.ReplaceValue;
								else if (normeZa.BaseType == BaseType.DateTime || normeZa.BaseType == BaseType.DateVector)
									output[j, counter] = Convert.ToDateTime(data.GetValue(start1));
								else
									output[j, counter] = data.GetValue(start1);
								// Statuses use the output row minus the caption and uri rows. For
								// example, output row 2 with header off is status row 1.
								if (normeZa.HasStatuses)
									_DataStatuses[j - 1 - showHeader, counter - 1] = normeZa.Statuses[start1];
								j++;
							}
							else
							{
								// An entry with no data array still fills its row with an empty
								// cell, so rows stay aligned across columns.
								output[j, counter] = string.Empty;
								j++;
							}
						}
						if (options.ReverseOrder)
							start1--;
						else
							start1++;
					}
					counter++;
				}
				// -1 keeps all rows. Otherwise only numvalues data rows are kept with the header
				// rows: the last ones in forward order, the first ones (the latest indexes) in
				// reverse order.
				if(numvalues == -1)
					return output;

				// A request at least as large as the data rows is clamped. For example, 98 rows
				// with header on and a request of 200 give 96.
				if (numvalues >= (output.GetLength(0) - showHeader))
					numvalues = output.GetLength(0) - 1 - showHeader;
				var rows = showHeader + 1;
				var result = new object[numvalues + rows, normeZas.Count + 1];
				var statusResult = new object[numvalues, normeZas.Count];
				
				for (int k = 0; k < rows; k++) 
				{
					for (int j = 0; j < output.GetLength(1); j++)
					{
						result[k, j] = output[k, j];
					}
				}
				// For example, with 98 rows and numvalues 5, a forward copy takes rows 93 to 97.
				var start2 = options.ReverseOrder ? rows : output.GetLength(0) - numvalues;
				var counter1 = rows;
				while (counter1 < numvalues + rows)
				{
					for (var j = 0; j < output.GetLength(1); j++) 
					{
						result[counter1, j] = output[start2, j];
					}
					counter1++;
					start2++;
				}

				// Status rows are trimmed the same way, so they stay aligned with the kept data
				// rows; in the example they are status rows 91 to 95.
				start2 = options.ReverseOrder ? 0 : _DataStatuses.GetLength(0) - numvalues;
				counter1 = 0;
				while (counter1 < numvalues)
				{
					for (var j = 0; j < normeZas.Count; j++)
					{
						statusResult[counter1, j] = _DataStatuses[start2, j];
					}
					counter1++;
					start2++;
				}
				_DataStatuses = statusResult;
				return result;
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Information, e, "Error while filling the series array");
				// Any failure yields null rather than a message cell.
				return null;
			}
		}

		/// <summary>
		/// Fills the hourly matrix.
		/// </summary>
		/// <param name="normeZa">The normeza.</param>
		/// <param name="options">The options.</param>
		/// <returns></returns>
		public static object[,] FillHourlyMatrix(NormeZa normeZa, SelectDataOptions options)
		{
			// Lays an hourly series out as one row per day and one column per hour. Row 0 holds
			// the caption, the model uri and "Hourly"; row 1 holds the range uri and the hour
			// labels; then come the day rows, with a date column followed by hour values. Here
			// showHeader shifts columns, not rows.
			object[,] result = null;
			var showHeader = options.ShowHeader ? 1 : 0;
			if (options.SelHeader == null)
				options.SelHeader = MyApp.Manager.GetHeaderFormat(-1);

			_DateSeriesIndexes = new Int32Collection();
			_HyperLinkIndexes = new Dictionary<int, string>();

			// The daylight time output is skipped so we will have an array of 24 columns, plus the indexes
			var uri = new RangeUri();
			uri.SetUri(normeZa.RangeUri);
			// Only hourly range uris are laid out; anything else returns a single resource-string
			// cell.
			if (uri.FrequencyMethod != FrequencyMethod.Hourly)
				return new object[,] { { ResModule.LoadResString(176) } };
			try
			{
				var tz = uri.TimeZoneInfo;

				//Get the total hours
				var hoursCount = tz.SupportsDaylightSavingTime ? 25 : 24;

				//Get the indexes for intraday data, which is going to be separate
				var indexes = GetIndexes(uri);

				//Get the daily dates
				var indexesAry = GetIndexList(indexes, uri, null, true, options.ReverseOrder);
				// indexesAry follows the requested order and only its first entry sets the
				// starting column. indexesList is always forward and is read at the same positions
				// as the data.
				var indexesList = GetIndexList(indexes, uri, null, true, false);

				//Get the intraday data
				var indexesIntraday = GetTimeSeriesData(normeZa);
				string[,] colIndexes;

				if (indexesIntraday != null)
				{
					NormeZa targetData = null;
					int start = 0;
					int end = indexesIntraday.Length;
					//Get the first data index
					RangeUri rUri;
					int firstIndex;
					// firstIndex is the column of the first value written. In forward order it is
					// the first index's hour, plus one past the daylight-saving start hour. In
					// reverse order it is counted back from the last column; for example, 24
					// columns and hour 23 give column 0.
					if (options.ReverseOrder)
					{
						start = end - 1;
						if (tz.SupportsDaylightSavingTime)
						{
							if (indexesAry[0, 0].Hour < (tz.GetDaylightChanges(indexesAry[0, 0].Year)).Start.Hour)
								firstIndex = hoursCount - indexesAry[0, 0].Hour - 1;
							else
								firstIndex = hoursCount - indexesAry[0, 0].Hour - 2;
						}
						else
							firstIndex = hoursCount - indexesAry[0, 0].Hour - 1;
					}
					else
					{
						if (tz.SupportsDaylightSavingTime)
						{
							if (indexesAry[0, 0].Hour > (tz.GetDaylightChanges(indexesAry[0, 0].Year)).Start.Hour)
								firstIndex = indexesAry[0, 0].Hour + 1;
							else
								firstIndex = indexesAry[0, 0].Hour;
						}
						else
							firstIndex = indexesAry[0, 0].Hour;
					}

					var index = 2;
					colIndexes = new string[1, hoursCount];
					rUri = uri.Clone();
					rUri.FrequencyMethod = FrequencyMethod.Daily;
					//In order to show only one row for each day we need to get the indexes rangeUri using the frequencyMethod as Daily
					switch (normeZa.ResultType)
					{
						case DataResultType.Default:
							targetData = MyApp.API.GetNormeZas(new [] { normeZa.ModelUri }, rUri.GetUri())[0];
							break;
						case DataResultType.Formula:
							targetData = MyApp.API.GetNormeZaForFormula(normeZa.Tag.ToString(), rUri.GetUri());
							break;
					}
					//Get the dailyIndexes
					if (targetData != null)
					{
						// The daily refetch supplies the day range that the day rows are built
						// from.
						rUri.SetUri(targetData.RangeUri);
					}
					var tempIndexes = GetIndexes(rUri);
					indexesAry = new DateTime[tempIndexes.Count, 1];
					// The status grid has one row per day and one column per hour column.
					_DataStatuses = new object[tempIndexes.Count, hoursCount];
					for (int i = 0; i < tempIndexes.Count; i++)
					{
						if (options.ReverseOrder == false)
							indexesAry[i, 0] = (DateTime) tempIndexes[i];
						else
							indexesAry[i, 0] = (DateTime)tempIndexes[tempIndexes.Count - 1 - i];
					}

					//Get the column headers
					if (tz.SupportsDaylightSavingTime)
					{
						// The hour labels use the daylight-saving start of the first day's year
						// only.
						var dayLight = tz.GetDaylightChanges(indexesAry[0, 0].Year).Start;
						GetHourlyList(ref colIndexes, dayLight.Hour, hoursCount, options.ReverseOrder);
					}
					else
						GetHourlyList(ref colIndexes, -1, hoursCount, options.ReverseOrder);

					// Rows are two header rows plus one per day; columns are the optional caption
					// column, the date column and then the hours. For example, 31 days, 25 hours
					// and header on give 33 by 27.
					result = new object[indexesAry.Length + 2, hoursCount + showHeader + 1];

					if (options.ShowHeader && options.SelHeader != null)
					{
						PropertyTable propertyTable = null;
						if (DataProperties.HasCustomNames(options.SelHeader))
						{
							propertyTable = MyApp.API.GetAllModelProperties(new[] { normeZa.ModelUri });
						}
						var link = string.Empty;
						var temString = DataHandler.GetNormeZaProperties(normeZa, propertyTable, options.SelHeader, ref link, false);
						if (!string.IsNullOrEmpty(link))
						{
							var tem = temString.Remove(0, 1) == string.Empty ? link : temString;
							// Key -1 marks the single caption; ExpandArray and ReadMatrixFormula
							// look it up by that key.
							_HyperLinkIndexes.Add(-1, link + ";" + tem);
							result[0, 0] = tem;
						}
						else
							result[0, 0] = temString;
					}
					result[0, showHeader] = normeZa.ModelUri;
					result[0, showHeader + 1] = "Hourly";
					result[1, showHeader] = normeZa.RangeUri;
					for (var j = 0; j < indexesAry.Length; j++)
					{
						result[j + 2, showHeader] = indexesAry[j, 0].ToShortDateString();
					}

					for (var i = 0; i < colIndexes.Length; i++)
					{
						result[1, i + showHeader + 1] = colIndexes[0, i];
					}

					var previous = indexesList[start, 0];
					var current = indexesList[start, 0];
					var daylightTime = tz.SupportsDaylightSavingTime ? tz.GetDaylightChanges(indexesList[start, 0].Year) : null;
					_NumericSeriesIndexes = new Int32Collection();
					// Records the day count rather than column numbers; the matrix readers only
					// test that the collection is non-empty.
					if (normeZa.BaseType == BaseType.Numeric)
						_NumericSeriesIndexes.Add(indexesAry.Length);
					// Each pass of the outer loop fills one day row. The inner loop writes from
					// firstIndex until the row is full, index then moves to the next day, and
					// firstIndex restarts at 0.
					while (start != end && start >= 0) 
					{
						// The daylight-change dates are re-read when the data crosses into a new
						// year.
						if (current.Year != previous.Year && tz.SupportsDaylightSavingTime)
							daylightTime = tz.GetDaylightChanges(current.Year);
						while (firstIndex < hoursCount)
						{
							// Missing numerics and empty text become ReplaceValue, dates are
							// converted, and other values are copied. Statuses land at the same
							// day row, less the two header rows, and the same hour column.
							if (normeZa.BaseType == BaseType.Numeric &&
								normeZa.NumericSeries.Data[start].IsMissing() ||
								indexesIntraday.GetValue(start).ToString() == string.Empty)
							{
								result[index, firstIndex + showHeader + 1] = options.ReplaceValue;
							}
							else if (normeZa.BaseType == BaseType.DateTime)
								result[index, firstIndex + showHeader + 1] = Convert.ToDateTime(indexesIntraday.GetValue(start));
							else
								result[index, firstIndex + showHeader + 1] = indexesIntraday.GetValue(start);
							if (normeZa.HasStatuses)
								_DataStatuses[index - 2, firstIndex] = normeZa.Statuses[start];

							if (options.ReverseOrder)
								start--;
							else
								start++;

							// Check if daylightsaving time
							if (daylightTime != null && (current.Date != daylightTime.End.Date && current.Hour == daylightTime.Start.Hour))
								firstIndex++;
							// On the daylight-saving start day, reaching the hour next to the
							// change adds Delta hours plus one on top of the normal step. For
							// example, a one-hour change moves three columns, and the columns
							// passed over become empty strings below.
							if (daylightTime != null &&
								(current.Date == daylightTime.Start.Date &&
								 ((options.ReverseOrder == false && (current.Hour + 1) == daylightTime.Start.Hour) ||
								  (options.ReverseOrder && (current.Hour - 1) == daylightTime.Start.Hour))))
								firstIndex = firstIndex + daylightTime.Delta.Hours + 1;
							firstIndex++; 

							if (firstIndex == hoursCount)
								index++;
							previous = current;
							// The inner loop ends once the data runs out, before indexesList is
							// read past its ends.
							if (start >= end || start < 0) break;
							current = indexesList[start, 0];
						}
						firstIndex = 0;
					}
				}
				// Every cell left null, such as skipped hour slots or an unset caption cell,
				// becomes an empty string.
				for (int rowIndex = 0; rowIndex < result.GetLength(0); rowIndex++)
				{
					for (var colIndex = 0; colIndex < result.GetLength(1); colIndex++)
					{
						if (result[rowIndex, colIndex] == null)
							result[rowIndex, colIndex] = string.Empty;
					}
				}
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Information, e, "Error while filling the hourly matrix for function");
			}
			return result;
		}

		/// <summary>
		/// Determines whether the specified text is function.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="formula">The formula.</param>
		/// <returns>
		/// 	<c>true</c> if the specified text is function; otherwise, <c>false</c>.
		/// </returns>
		internal static bool IsFunction(string text, string formula)
		{
			// A fully qualified call must have the name followed by '(' at 1-based position 37;
			// InStr counts from 1 and returns 0 when nothing is found. A plain call must start
			// with "=name(". Case is ignored, so "=gdmprofile(A1)" matches "GdmProfile".
			if (text.StartsWith("=ObteTo.Gdm.ExcelAddIn.Functions", StringComparison.OrdinalIgnoreCase))
				return Strings.InStr(text, formula + "(", true) == 37;
			return Strings.InStr(text, "=" + formula + "(", true) == 1;
		}

		/// <summary>
		/// Converts function to array function.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="formula">The formula.</param>
		/// <param name="newFormula">The new formula.</param>
		/// <returns></returns>
		internal static bool SwitchFunction(ref string text, string formula, string newFormula)
		{
			if (!IsFunction(text, formula))
				return false;

			// InStr's 1-based position of the first '(', used as a 0-based start, keeps everything
			// after it. For example, "=GdmProfile(A1,B1)" becomes "=GdmProfileArray(A1,B1)", and a
			// fully qualified prefix is dropped.
			text = "=" + newFormula + "(" + text.Substring(Strings.InStr(text, "(", true));
			return true;
		}

		/// <summary>
		/// Expands the array.
		/// </summary>
		/// <param name="range">The range.</param>
		/// <param name="isArray">if set to <c>true</c> [is array].</param>
		/// <param name="options">The options.</param>
		public static void ExpandArray(Range range, bool isArray, SelectDataOptions options)
		{
			object missing = Missing.Value;
			// The shared lists and statuses are cleared first, so the formatting below uses only
			// what is recorded after this point.
			_DateSeriesIndexes = new Int32Collection();
			_NumericSeriesIndexes = new Int32Collection();
			_DataStatuses = null;
			//Prevents the error of cell has number as text
			range.Application.ErrorCheckingOptions.NumberAsText = false;
			try
			{
				long rows;
				var funcStr = range.FormulaArray.ToString();
				// Case-insensitive substring tests choose the layout: "matrix" means the hourly
				// matrix and "curve" the curve array. A matrix formula also sets the shared
				// display mode before it is evaluated.
				var isMatrix = funcStr.ToLower().Contains("matrix");
				var isCurve = funcStr.ToLower().Contains("curve");
				if (isMatrix)
					MyApp.Manager.SelDataOptions.DisplayMode = DisplayType.IntradayHourly;

				// The formula is evaluated here to learn the result's shape; it is array-entered
				// into a block of that size below.
				var value = range.Worksheet.Evaluate(funcStr);
				if (value == null)
					return;
				if (!value.GetType().IsArray)
				{
					TaskDialog.Show(ResModule.LoadResString(252), TaskDialogIcon.Information);
					return;
				}
				var arry = (Array)value;
				long columns;
				// A 1-D result is treated as a single row.
				if (value.GetType().GetArrayRank() == 2)
				{
					rows = arry.GetLength(0);
					columns = arry.GetLength(1);
				}
				else
				{
					rows = 1;
					columns = arry.GetLength(0);
				}

				var index = arry.GetValue(1, 1).ToString();
				// The top-left value sets indexFactor. It is 0 when that value is a range uri or a
				// CurveIndexesOption name (for the matrix, a model uri), meaning there is no
				// caption row; otherwise it is 1. For example, a function-name caption gives 1, so
				// data starts one row lower.
				var indexFactor = (!isMatrix ? RangeUri.IsRangeUri(index) || Enum.TryParse(index, out CurveIndexesOption _) ? 0 : 1 : ModelUri.IsModelOrAliasUri(index) ? 0 : 1);
				
				// The existing array block is cleared, and the whole current region too when
				// ClearBlock is set.
				range = range.CurrentArray;
				if (OfficeSettings.ClearBlock)
					range.CurrentRegion.ClearContents();
				range.ClearContents();
				// Every row below the block, down to the sheet's last row, is cleared across the
				// result's width.
				if (options.ClearContents)
					range.Offset[range.Rows.Count, 0].Resize[range.Worksheet.Rows.Count - (range.Row + range.Rows.Count), columns].ClearCells();
				//Date formats
				foreach (var dateSeries in _DateSeriesIndexes)
				{
					// Date columns get a date-time format starting below the caption (if any) and
					// the uri row, at the column numbers FillArray recorded.
					range.Offset[indexFactor + 1, dateSeries].Resize[rows, 1].NumberFormat = OfficeSettings.ShortDateFormat + " HH:mm:ss";
				}

				// A precision of -1 selects "General"; any other value selects OfficeGlobals'
				// number format for that precision. A "monthly" formula formats the first column
				// after the index, the matrix formats a 25-column block from the third row, and
				// other layouts format each recorded numeric column.
				if (options.Precision != -1)
				{
					if (funcStr.ToLower().Contains("monthly")) // Sets Monthly output format
						range.Offset[0, 1].Resize[rows, 1].NumberFormat = OfficeGlobals.GetNumberFormat(options.Precision);
					else if (isMatrix && _NumericSeriesIndexes.Count > 0)
						range.Offset[2, 1].Resize[rows - 2, 25].NumberFormat = OfficeGlobals.GetNumberFormat(options.Precision);
					else
					{
						foreach (var numSeries in _NumericSeriesIndexes)
						{
							range.Offset[indexFactor + 1, numSeries].Resize[rows, 1].NumberFormat = OfficeGlobals.GetNumberFormat(options.Precision);
						}
					}
				}
				else
				{
					if (funcStr.ToLower().Contains("monthly")) // Sets Monthly output format
						range.Offset[0, 1].Resize[rows, 1].NumberFormat = "General";
					else if (isMatrix && _NumericSeriesIndexes.Count > 0)
						range.Offset[2, 1].Resize[rows - 2, 25].NumberFormat = "General";
					else
					{
						foreach (var numSeries in _NumericSeriesIndexes)
						{
							range.Offset[indexFactor + 1, numSeries].Resize[rows, 1].NumberFormat = "General";
						}
					}
				}

				if (!funcStr.ToLower().Contains("monthly")) // Monthly profile output uri is vertical with values filled in first and then second
				{	// the headers, we dont need to add comments on headers
					// A result of at most one element, such as a message, is array-entered into
					// the current block without comments.
					if (arry.Length <= 1)
					{
						range.FormulaArray = funcStr;
						
						return;
					}
					if (isMatrix == false)
					{
						// One comment per entry of the shared result set goes on its uri-row cell.
						// When the index column holds a range uri or a tenor label, column i is
						// used, else column i-1.
						for (var i = 1; i <= _NormeZas.Count; i++)
						{
							var index1 = arry.GetValue(indexFactor + 1, 1)?.ToString();
							var temp = RangeUri.IsRangeUri(index1) || index1.EqualsAny(new []{ "Tenors", "AbsoluteTenors", "RelativeTenors", "DeliveryDates" }) ? range.Resize[1, 1].Offset[indexFactor, i] : range.Resize[1, 1].Offset[indexFactor, i - 1];
							if (temp.Comment != null)
							{
								// Existing comments are cleared unless they contain
								// GDM_AUTOREFRESH, so those comments survive a refresh.
								if (temp.Comment.Text(missing, missing, missing).Trim().ToUpper().Contains("GDM_AUTOREFRESH") == false)
									temp.ClearComments();
							}

							if (_NormeZas[i - 1].HasException == false)
							{
								if (isCurve == false)
								{
									if (_NormeZas[i - 1].IsSeries || _NormeZas[i - 1].IsVector)
										DataHandler.AddInfoComment(_NormeZas[i - 1], temp);
									else
										temp.AddCellComment("No valid series/vector data found");
								}
								else if (_NormeZas[i - 1].IsCurve)
									DataHandler.AddInfoComment(_NormeZas[i - 1], temp);
								else
									temp.AddCellComment("No valid curve data found");
							}
							else
							{
								// Failed entries are added to MyApp.Manager.ExceptionCells and get
								// their exception text as a comment.
								MyApp.Manager.ExceptionCells.Add(temp);
								temp.AddCellComment(_NormeZas[i - 1].Exception);
							}
							if (OfficeSettings.WrapText && i == 1)
								temp.EntireRow.WrapText = true;
						}
						//set hyperlinks on desired cells
						if (indexFactor == 1 && _HyperLinkIndexes.Count > 0)
						{
							var keys = _HyperLinkIndexes.Keys.ToArray();
							foreach (var key in keys)
							{
								var value1 = _HyperLinkIndexes[key];
								var link = value1.Split(new [] { ';' })[0];
								var linkText = value1.Split(new [] { ';' })[1];
								range.Worksheet.Hyperlinks.Add(range.Resize[1, 1].Offset[0, key], link, Type.Missing, Type.Missing, linkText);
							}
						}
					}
					else
					{
						// A matrix wider than 26 columns has a caption column (for example, 25
						// hours + 1 + 1 = 27), so the comment goes one cell to the right, on the
						// model uri.
						var temp = arry.GetLength(1) > 26 ? range.Resize[1, 1].Offset[0, 1] : range.Resize[1, 1];
						if (_NormeZas[0].HasException == false)
							DataHandler.AddInfoComment(_NormeZas[0], temp);
						else
						{
							MyApp.Manager.ExceptionCells.Add(temp);
							temp.AddCellComment(_NormeZas[0].Exception);
						}
						if (OfficeSettings.WrapText)
							temp.WrapText = true;
						if (indexFactor == 1 && _HyperLinkIndexes.Count > 0)
						{
							// -1 is the key FillHourlyMatrix uses for its caption link.
							var value1 = _HyperLinkIndexes[-1];
							var link = value1.Split(new [] { ';' })[0];
							var linkText = value1.Split(new [] { ';' })[1];
							range.Worksheet.Hyperlinks.Add(range.Resize[1, 1].Offset[0, 0], link, Type.Missing, Type.Missing, linkText);
						}
					}
				}
				
				// The block is resized to the result's shape before the formula is array-entered,
				// so the whole output fits into it.
				range = range.Resize[rows, columns];
				range.FormulaArray = funcStr;

				// Vertical layouts get statuses below the uri row and right of the index column;
				// the matrix gets them below the two header rows and after the date column.
				if (OfficeSettings.ShowStatus || (_DataStatuses != null && _DataStatuses.GetLength(1) > 0))
				{
					if (isMatrix == false)
						DataHandler.ShowStatuses(range.Offset[indexFactor + 1, 1].Resize[rows - indexFactor - 1, columns - 1], _DataStatuses, DisplayType.Vertical);
					else
						DataHandler.ShowStatuses(range.Offset[2, indexFactor + 1].Resize[rows - 2, columns - indexFactor - 1], _DataStatuses, DisplayType.Horizontal);
				}

				if (isArray)
					range.Select();
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Information, e, "Error while expanding the function array");
			}
		}

		/// <summary>
		/// Reads the matrix formula.
		/// </summary>
		/// <param name="range">The range.</param>
		/// <param name="options">The options.</param>
		public static void ReadMatrixFormula(Range range, SelectDataOptions options)
		{
			object missing = Missing.Value;
			// Writes a GdmProfileMatrix result as plain values one row below the formula cell. The
			// formula is switched to GdmProfileArrayMatrix only for evaluation, and the cell keeps
			// its original formula.
			MyApp.Manager.SelDataOptions.DisplayMode = DisplayType.IntradayHourly;
			_DataStatuses = null;
			//Prevents the error of cell has number as text
			range.Application.ErrorCheckingOptions.NumberAsText = false;
			// Remove the array from the range
			var funcStr = range.Formula.ToString();
			var originalFormula = funcStr;
			try
			{
				if (SwitchFunction(ref funcStr, "GdmProfileMatrix", "GdmProfileArrayMatrix") == false)
					return;

				var value = range.Worksheet.Evaluate(funcStr);
				if (value == null)
					return;
				// Embed the returned value
				if (value.GetType().IsArray == false)
					return;
				var arry = (Array)value;
				if (arry.Length == 1)
				{
					//This part of the code handles the error messages passed by the function
					DateTime dt;
					if(DateTime.TryParse(arry.GetValue(1).ToString(), out dt))
					{
						object[,] result = { { Convert.ToDateTime(arry.GetValue(1)) } };
						range.Offset[1, 0].Value2 = result;
					}
					else //The error messages will not be a date, so enter it as a string value
					{
						range.Offset[1, 0].Value2 = arry.GetValue(1).ToString();
					}
				}
				else
				{
					// Clear out the whole block 
					if (OfficeSettings.ClearBlock)
					{
						range.CurrentRegion.ClearContents();
						// After the region is cleared, the original formula is written back into
						// its cell.
						range.Value2 = originalFormula;
					}

					int showHeader;
					//Check whether we have two rows for headers (rangeUri and model Uri)
					if (arry.GetLength(1) > 26)
						showHeader = 1;
					else
						showHeader = 0;
					object[,] outputArr = new object[arry.GetLength(0), arry.GetLength(1)];
					for (int i = 0; i < arry.GetLength(0); i++)
					{
						for (int j = 0; j < arry.GetLength(1); j++)
						{
							object cellValue = arry.GetValue(i + 1, j + 1);
							// From the third row on, date-like values in the date column are
							// converted to DateTime so they are stored as dates.
							if (i > 1 && j == showHeader && Information.IsDate(cellValue))
							{
								outputArr[i, j] = Convert.ToDateTime(cellValue);
								continue;
							}
							
							outputArr[i, j] = cellValue;
						}
					}
					if (options.ClearContents)
						range.Offset[1, 0].Resize[range.Worksheet.Rows.Count - range.Row, arry.GetLength(1)].ClearContents();
					// The date format starts three rows below the formula cell, which is output
					// row 2, the first day row.
					range.Offset[3, showHeader].Resize[arry.GetLength(0) - 2, 1].NumberFormat = OfficeSettings.ShortDateFormat;
					range.Offset[1, 0].Resize[arry.GetLength(0), arry.GetLength(1)].Value2 = outputArr;
					if (showHeader == 1 && _HyperLinkIndexes.Count > 0)
					{
						var value1 = _HyperLinkIndexes[-1];
						var link = value1.Split(new [] { ';' })[0];
						var linkText = value1.Split(new [] { ';' })[1];
						// The caption link, keyed -1 by FillHourlyMatrix, goes on the caption cell
						// just below the formula.
						range.Worksheet.Hyperlinks.Add(range.Offset[1, 0], link, Type.Missing, Type.Missing, linkText);
					}
					
					// The info or exception comment goes on the model uri cell, one column right
					// when a caption column exists.
					var temp = range.Offset[1, showHeader];
					if (temp.Comment != null)
					{
						if (temp.Comment.Text(missing, missing, missing).Trim().ToUpper().Contains("GDM_AUTOREFRESH") == false)
							temp.ClearComments();
					}
					if (OfficeSettings.WrapText)
						temp.WrapText = true;
					if (!_NormeZas[0].HasException)
						DataHandler.AddInfoComment(_NormeZas[0], temp);
					else
					{
						MyApp.Manager.ExceptionCells.Add(temp);
						temp.AddCellComment(_NormeZas[0].Exception);
						// A failed entry gets no number format or statuses.
						return;
					}
					if (options.Precision != -1)
					{
						// The 25-column format covers the hour cells and applies only when
						// FillHourlyMatrix recorded a numeric series.
						if (_NumericSeriesIndexes.Count > 0)
							range.Offset[3, showHeader + 1].Resize[arry.GetLength(0) - 2, 25].NumberFormat = OfficeGlobals.GetNumberFormat(options.Precision);
					}
					else
					{
						if (_NumericSeriesIndexes.Count > 0)
							range.Offset[3, showHeader + 1].Resize[arry.GetLength(0) - 2, 25].NumberFormat = "General";
					}
					// Statuses are laid out horizontally over the hour cells below the two header
					// rows.
					if (OfficeSettings.ShowStatus || (_DataStatuses != null && _DataStatuses.GetLength(1) > 0))
						DataHandler.ShowStatuses(range.Offset[3, showHeader + 1].Resize[arry.GetLength(0) - 2, arry.GetLength(1) - showHeader - 1], _DataStatuses, DisplayType.Horizontal);
				}
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Information, e, "Error while reading matrix formula");
			}
		}

		/// <summary>
		/// Fill the time series data in a non-array function to the range specified
		/// </summary>
		/// <param name="range">Range to which data need to be filled in</param>
		/// <param name="options">Select data options</param>
		public static void ReadGDMFormula(Range range, SelectDataOptions options)
		{
			// Writes a GdmProfile or GdmProfileLast result as plain values around the formula
			// cell. The formula is switched to its Array variant only for evaluation; the Last
			// variant is tried first, and other formulas are left alone.
			object missing = Missing.Value;
			_DataStatuses = null;
			//Prevents the error of cell has number as text
			range.Application.ErrorCheckingOptions.NumberAsText = false;
			// Remove the array from the range
			var funcStr = range.Formula.ToString();
			var originalFormula = funcStr;
			try
			{
				if (SwitchFunction(ref funcStr, "GdmProfileLast", "GdmProfileArrayLast") == false)
					if (SwitchFunction(ref funcStr, "GdmProfile", "GdmProfileArray") == false)
						return;
				var value = range.Worksheet.Evaluate(funcStr);
				if (value == null)
					return;
				// Embed the returned value
				if (value.GetType().IsArray == false)
					return;
				var arry = (Array)value;
				if (arry.Length == 1)
				{
					//This part of the code handles the error messages passed by the function
					DateTime dt;
					if(DateTime.TryParse(arry.GetValue(1).ToString(), out dt))
					{
						object[,] result = { { Convert.ToDateTime(arry.GetValue(1)) } };
						range.Offset[1, 0].Value2 = result;
					}
					else //The error messages will not be a date, so enter it as a string value
					{
						range.Offset[1, 0].Value2 = arry.GetValue(1).ToString();
						return;
					}
				}
				else
				{
					// Clear out the whole block 
					if (OfficeSettings.ClearBlock)
					{
						range.CurrentRegion.ClearContents();
						range.Value2 = originalFormula;
					}
					//Check whether we have one extra rows or two extra rows for headers (rangeUri and model Uri)
					int showHeader;
					// A range uri in the top-left cell means there is no caption row. Otherwise
					// the caption row is written to the right of the formula on its own row, and
					// the rest goes below.
					if (RangeUri.IsRangeUri(arry.GetValue(1, 1).ToString()))
						showHeader = 0;
					else
						showHeader = 1;
					// outputArr drops the caption row: its first row holds the uris, then one row
					// per index.
					object[,] outputArr = new object[arry.GetLength(0) - showHeader, arry.GetLength(1)];
					bool hasText = false;
					bool hasTime = false;
					// Index cells are converted to DateTime where possible. Any non-midnight time
					// gives a date-time format, and any text leaves the column's format unchanged.
					for (int i = 1; i < arry.GetLength(0) - showHeader; i++)
					{
						if (Information.IsDate(arry.GetValue(i + showHeader + 1, 1)))
						{
							// This gets around the problem of setting the range NumberFormat, when we have mixed values
							DateTime date = Convert.ToDateTime(arry.GetValue(i + showHeader + 1, 1));
							if (hasTime == false && date.TimeOfDay.TotalSeconds > 0)
								hasTime = true;
							outputArr[i, 0] = Convert.ToDateTime(arry.GetValue(i + showHeader + 1, 1));
						}
						else
						{
							hasText = true;
							outputArr[i, 0] = arry.GetValue(i + showHeader + 1, 1);
						}
					}

					if (hasTime)
						range.Offset[2, 0].Resize[arry.GetLength(0) - 1, 1].NumberFormat = OfficeSettings.ShortDateFormat + " HH:mm:ss";
					else if (!hasText)
						range.Offset[2, 0].Resize[arry.GetLength(0) - 1, 1].NumberFormat = OfficeSettings.ShortDateFormat;
					//Copy the rest of the profile data to our output array
					for (int i = 1; i < arry.GetLength(0) - showHeader; i++)
					{
						for (int j = 1; j < arry.GetLength(1); j++)
						{
							outputArr[i, j] = arry.GetValue(i + showHeader + 1, j + 1);
						}
					}
					// Show the 'model://' above the date columns
					outputArr[0, 0] = arry.GetValue(showHeader + 1, 1).ToString();
					for (int j = 1; j < arry.GetLength(1); j++)
					{
						if (showHeader == 1)
						{
							range.Offset[0, j].Value2 = arry.GetValue(1, j + 1);
							//set hyperlinks on desired cells
							if (_HyperLinkIndexes.Count > 0 && _HyperLinkIndexes.ContainsKey(j))
							{
								var value1 = _HyperLinkIndexes[j];
								var link = value1.Split(new [] { ';' })[0];
								var linkText = value1.Split(new [] { ';' })[1];
								range.Worksheet.Hyperlinks.Add(range.Offset[0, j], link, Type.Missing, Type.Missing, linkText);
							}
						}
						else
							range.Offset[0, j].ClearContents();
						outputArr[0, j] = arry.GetValue(showHeader + 1, j + 1).ToString();
					}
					// Values start one row below the formula cell; the formula cell itself is not
					// overwritten.
					range.Offset[1, 0].Resize[arry.GetLength(0) - showHeader, arry.GetLength(1)].Value2 = outputArr; // Fill in the values

					foreach (var dateSeries in _DateSeriesIndexes)
					{
						// Date columns are formatted at the column numbers FillArray recorded.
						range.Offset[1, dateSeries].Resize[arry.GetLength(0), 1].NumberFormat =
							OfficeSettings.ShortDateFormat + " HH:mm:ss";
					}
					
					if (options.Precision != -1)
					{
						foreach (var numSeries in _NumericSeriesIndexes)
						{
							range.Offset[1, numSeries].Resize[arry.GetLength(0), 1].NumberFormat =
							OfficeGlobals.GetNumberFormat(options.Precision);
						}
						
					}
					else
					{
						foreach (var numSeries in _NumericSeriesIndexes)
						{
							range.Offset[1, numSeries].Resize[arry.GetLength(0), 1].NumberFormat = "General";
						}
					}

					if (options.ClearContents)
						range.Offset[1 + arry.GetLength(0) - showHeader, 0].Resize[range.Worksheet.Rows.Count - (range.Row + arry.GetLength(0) - showHeader), arry.GetLength(1)].ClearCells();
					// The same per-entry comments as in ExpandArray are placed on the uri row, one
					// row below the formula cell.
					for (int j = 1; j <= _NormeZas.Count; j++)
					{
						var index = arry.GetValue(showHeader + 1, 1)?.ToString();
						var temp = RangeUri.IsRangeUri(index) || index.EqualsAny(new []{ "Tenors", "AbsoluteTenors", "RelativeTenors", "DeliveryDates" }) ? range.Offset[1, j] : range.Offset[1, j - 1];
						if (temp.Comment != null)
						{
							if (temp.Comment.Text(missing, missing, missing).Trim().ToUpper().Contains("GDM_AUTOREFRESH") == false)
								temp.ClearComments();
						}
						if (!_NormeZas[j - 1].HasException)
						{
							if (_NormeZas[j - 1].IsSeries || _NormeZas[j - 1].IsVector)
								DataHandler.AddInfoComment(_NormeZas[j - 1], temp);
							else
								temp.AddCellComment("No valid series/vector data found");
						}
						else
						{
							MyApp.Manager.ExceptionCells.Add(temp);
							temp.AddCellComment(_NormeZas[j - 1].Exception);
						}
						if (OfficeSettings.WrapText && j == 1)
							temp.EntireRow.WrapText = true;
					}
				}
				// Statuses start below the uri row and right of the index column.
				if (OfficeSettings.ShowStatus || (_DataStatuses != null && _DataStatuses.GetLength(1) > 0))
					DataHandler.ShowStatuses(range.Offset[2, 1].Resize[arry.GetLength(0) - 1, arry.GetLength(1) - 1], _DataStatuses, DisplayType.Vertical);
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Information, e, "Error while reading GDM formula");
			}
		}

		/// <summary>
		/// Gets the hourly indexes.
		/// </summary>
		/// <param name="hoursCount">The hours count.</param>
		/// <returns></returns>
		private static void GetHourlyList(ref string[,] hourList, int hour, int hoursCount, bool reverse)
		{
			// Fills hourList with hoursCount labels in the current culture's short time format.
			// Forward order counts from midnight; reverse order counts back, starting at 23:00. A
			// label whose hour equals hour is written twice to fill the extra column; -1 matches
			// no hour.
			try
			{
				int j = 0;
				for (int i = 0; i < hoursCount; i++)
				{
					var date = reverse ? DateTime.Today.AddHours(-j-1) :  DateTime.Today.AddHours(j);
					hourList[0, i] = date.ToShortTimeString();

					// This is for the day light
					if (date.Hour == hour)
					{
						i++;
						hourList[0, i] = date.ToShortTimeString();
					}
					j++;
				}
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Information, e, "Error while getting the hourly indexes list for functions");
			}
		}

		#region Generate Array 

		/// <summary>
		/// Reads a two-column block of OA date serials and values into a date-to-value map, walked
		/// from the earlier end. span is the day distance between the first and last rows, and
		/// firstPair is the earlier endpoint with its value. Rows with a null cell are skipped,
		/// non-numeric values become NaN, and a repeated date makes Dictionary.Add throw.
		/// </summary>
		internal static Dictionary<DateTime, double> GetIndexValues(
			object indexValues, out long span, out KeyValuePair<DateTime, double> firstPair)
		{
			var tickers = new Dictionary<DateTime, double>();
			var modelUri = indexValues as OBDELIXExcelRef;
			// indexValues must be an OBDELIXExcelRef holding a 2-D array; anything else makes this
			// line throw.
			var indexes = (object[,])modelUri.GetValue();
			var dtFrom = DateTime.FromOADate(Convert.ToDouble(indexes[0, 0]));
			var dtTo = DateTime.FromOADate(Convert.ToDouble(indexes[indexes.GetLength(0) - 1, 0]));
			var isDesc = false;
			// Only the first and last rows decide the direction; a first serial larger than the
			// last means the block is descending.
			if (dtFrom > dtTo)
			{
				isDesc = true;
				firstPair = new KeyValuePair<DateTime, double>(dtTo, Convert.ToDouble(indexes[indexes.GetLength(0) - 1, 1]));
			}
			else
			{
				firstPair = new KeyValuePair<DateTime, double>(dtFrom, Convert.ToDouble(indexes[0, 1]));
			}
			const int temInt = 0;
			var counter = indexes.GetLength(0);
			int start;
			if (isDesc)
			{
				start = counter - 1;
				// The earlier date goes first, so span is never negative.
				span = DateAndTime.DateDiff(DateInterval.Day, dtTo, dtFrom);
			}
			else
			{
				start = temInt;
				span = DateAndTime.DateDiff(DateInterval.Day, dtFrom, dtTo);
			}

			while (start != counter && start > -1)
			{
				if (indexes[start, 0] != null && indexes[start, 1] != null)
				{
					var dt = DateTime.FromOADate(Convert.ToDouble(indexes[start, 0]));
					tickers.Add(dt, Information.IsNumeric(indexes[start, 1]) ? Convert.ToDouble(indexes[start, 1]) : double.NaN);
				}
				if (isDesc)
					start--;
				else
					start++;
			}
			return tickers;
		}

		/// <summary>
		/// Returns the first two columns of output with the row order reversed; any further columns
		/// are dropped.
		/// </summary>
		internal static object[,] GetReversedOutput(object[,] output)
		{
			// Getting probability, date output in reverse order
			object[,] newOuput = new object[output.GetLength(0), 2];
			int j = 0;
			for (int i = output.GetLength(0) - 1; i != output.GetLength(0) && i >= 0; i--)
			{
				newOuput[j, 0] = output[i, 0];
				newOuput[j, 1] = output[i, 1];
				j++;
			}
			return newOuput;
		}

		internal static void ResizeArray(ref object[,] original, long rows)
		{
			object[,] newarr = new object[rows, 2];
			// Array.Copy works on the flattened row-major order, so rows keep their place only
			// when original has two columns and rows is at least its row count. For example, 3x2
			// into 5x2 leaves rows 3 and 4 null.
			Array.Copy(original, newarr, original.Length);
			original = newarr;
		}
		#endregion

		#endregion
	}
}
