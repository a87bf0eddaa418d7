/*
 * Connects Excel workbooks to per-workbook GDM caches and classifies the sheet block around a
 * selected cell so that data can be laid out relative to it. GetGdmHelperForActiveWorkbook finds
 * the workbook of the calling cell through CallingWorkbookFullName, then looks it up in the shared
 * GdmCachedHelpers dictionary, which is keyed by workbook full name. On a miss it calls
 * ConnectToGdm, which fills a new helper's caches and stores it under that name. GetRegionInfo
 * reads the top-left cell of a range and decides a RegionType from its content and its neighbours,
 * handing URI cells to FindRegion, which searches outward for a header cell. AddFormula builds
 * formula text, and the IsGdmFunction, IsFunction and HasGdmFunction predicates recognise this
 * add-in's formulas by their leading text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using ObroVik.MSO;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Office;
using ObteTo.Gdm.Core;
using Excel = Microsoft.Office.Interop.Excel;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.ExcelAddIn
{
	/// <summary>
	/// Holds only static members; the one mutable state is the GdmCachedHelpers dictionary, which
	/// every workbook lookup in this class reads and ConnectToGdm writes.
	/// </summary>
	static class ExcelHandler
	{
		#region Static Methods

		/// <summary>
		/// Despite the name, the key comes from the workbook of the cell that called the current
		/// worksheet function, not from ActiveWorkbook. When the caller cannot be resolved, the
		/// name is null, the dictionary lookup throws, and the dialog branch returns null.
		/// </summary>
		internal static GdmCachedHelper GetGdmHelperForActiveWorkbook()
		{
			try
			{
				string fullName = CallingWorkbookFullName;
				if (!GdmCachedHelpers.ContainsKey(fullName))
					ConnectToGdm(fullName);
				// The key is checked again because ConnectToGdm logs and swallows its own
				// failures, so the entry can still be missing after it returns; null is returned
				// in that case rather than throwing.
				return GdmCachedHelpers.ContainsKey(fullName) ? GdmCachedHelpers[fullName] : null;
			}
			catch (Exception ex)
			{
				TaskDialog.Show("Workbooks", ResModule.LoadResString(250), ex);
			}

			return null;
		}

		/// <summary>
		/// Returns null when the caller is not an OBDELIXExcelRef or when any step throws, after
		/// showing a dialog in the second case.
		/// </summary>
		public static string CallingWorkbookFullName
		{
			get
			{
				try
				{
					// Asks the worksheet-function host for the caller, i.e. the cell whose formula
					// is being evaluated.
					OBDELIXExcelRef callingCellRef = Functions.XLLContainer.Module.CallWorksheetFunction(OBDELIXExcelWorksheetFunction.Caller) as OBDELIXExcelRef;
					if (callingCellRef != null)
                    {
						// The reference is turned into A1 text and resolved again through Excel's
						// Range, then Worksheet and Parent are followed late-bound to reach the
						// owning workbook.
						dynamic excelRef = MyApp.ExcelApp.Range[callingCellRef.ConvertToA1Style()];
						dynamic worksheet = excelRef.Worksheet;
						dynamic workbook = worksheet.Parent;
						return workbook.FullName;
					}
						
				}
				catch (Exception ex)
				{
					TaskDialog.Show("Workbooks", ResModule.LoadResString(250), ex);
				}

				return null;
			}
		}
		
		/// <summary>
		/// Builds a complete new helper before touching the dictionary, so an exception during
		/// cache population leaves any earlier entry for the workbook in place. With
		/// forceManualCalc, Excel is switched to manual calculation while the caches fill, then the
		/// workbook's formulas are marked dirty and the previous mode is restored.
		/// </summary>
		internal static void ConnectToGdm(string fullName = null, bool forceManualCalc = true)
		{
			try
			{
			    MyApp.ExcelApp.SetStatusMsg("Connecting to GDM");

				Logger.Add(LoggingLevel.Verbose, "Creating cache for functions");
				
				// A null name falls back to the active workbook, which can differ from the
				// workbook that CallingWorkbookFullName resolves.
				if (fullName == null)
					fullName = MyApp.ExcelApp.ActiveWorkbook.FullName;

                GdmCachedHelper gdmHelper = new GdmCachedHelper();

				// Captured before calculation is changed, so it can be restored at the end.
				Excel.XlCalculation prevCalcuation = MyApp.ExcelApp.Calculation;

				if (forceManualCalc)
				    MyApp.ExcelApp.Calculation = Excel.XlCalculation.xlCalculationManual;

				MyApp.ExcelApp.SetStatusMsg("Populating Data Cache");
				// The seven cache kinds are filled one after another, each with a null first
				// argument; the status bar text shows which kind is being loaded.
				gdmHelper.TryCheckCache(null, FormulaType.DgNormeZa);
				
				MyApp.ExcelApp.SetStatusMsg("Populating Model Cache");
				gdmHelper.TryCheckCache(null, FormulaType.DgModelInfo);

				MyApp.ExcelApp.SetStatusMsg("Populating Properties Cache");
				gdmHelper.TryCheckCache(null, FormulaType.DgModelProperties);

				MyApp.ExcelApp.SetStatusMsg("Populating Profile Cache");
				gdmHelper.TryCheckCache(null, FormulaType.DgProfile);

				MyApp.ExcelApp.SetStatusMsg("Populating Expiry Cache");
				gdmHelper.TryCheckCache(null, FormulaType.DgModelPropertiesAndProfileExpiry);

				MyApp.ExcelApp.SetStatusMsg("Populating Rollover Cache");
				gdmHelper.TryCheckCache(null, FormulaType.DgModelPropertiesAndProfileRoll);

                MyApp.ExcelApp.SetStatusMsg("Populating Curve Cache");
                gdmHelper.TryCheckCache(null, FormulaType.DgCurveData);

				// Removing first turns Add into a replace, because Dictionary.Add throws on an
				// existing key.
				if (GdmCachedHelpers.ContainsKey(fullName)) 
					GdmCachedHelpers.Remove(fullName);

				GdmCachedHelpers.Add(fullName, gdmHelper);

				MyApp.ExcelApp.SetStatusMsg("Calculate");

				if (forceManualCalc)
				{
					// Turning EnableCalculation off and on again marks the sheet's formulas for
					// recalculation, so they see the new caches. Only the active workbook's
					// worksheets are visited, whatever fullName names.
					foreach (Excel.Worksheet workSheet in MyApp.ExcelApp.ActiveWorkbook.Sheets.OfType<Excel.Worksheet>())
					{
						workSheet.EnableCalculation = false;
						workSheet.EnableCalculation = true;
					}
					
					try
					{
						// An explicit Calculate is issued only when the user had manual
						// calculation; otherwise restoring automatic mode below is left to
						// recalculate.
						if (prevCalcuation == Excel.XlCalculation.xlCalculationManual)
							MyApp.ExcelApp.Calculate();	
					}
					catch (Exception ex)
					{
						// A calculation failure only shows a dialog; the inner try still lets the
						// previous calculation mode be restored on the next step.
						TaskDialog.Show("Workbooks", ResModule.LoadResString(251), ex);	
					}
                    
					MyApp.ExcelApp.Calculation = prevCalcuation;
				}

                // Clears the status bar once all caches are populated.
                MyApp.ExcelApp.SetStatusMsg(string.Empty);
				
				Logger.Add(LoggingLevel.Verbose, "Cache creation for functions completed");
			}
			catch (Exception ex)
			{
				// Failures are logged and not rethrown, so callers must check the dictionary
				// themselves, as GetGdmHelperForActiveWorkbook does.
				Logger.Add(LoggingLevel.Error, ex, "An exception occurred while building the cache");
			}
		}
		
		/// <summary>
		/// Classifies the block around the top-left cell of range and returns its type, options and
		/// root cell. A null range is replaced by the current region, and range is written back
		/// through ref as that single cell or as the cell FindRegion moves to. Add-in formulas are
		/// dispatched by function name, model or alias URI cells go to FindRegion, and range URI,
		/// template, RiskPosition, keyword and calendar cells are handled here. An empty cell
		/// returns with only Range set; other unresolved cells end as Invalid.
		/// </summary>
		public static RegionInfo GetRegionInfo(ref Excel.Range range, RegionMode mode = RegionMode.None)
		{
			if (range == null)
				range = MyApp.ExcelApp.GetCurrentRegion();

			RegionInfo regionInfo = new RegionInfo(range);

        	try
        	{
        		if (range != null)
        		{
	        		// Only the top-left cell is examined, and the caller receives that single cell
	        		// through ref.
	        		if (range.Cells.Count > 1)
	        			range = range.Resize[1, 1];

        		    // A blank cell returns early with the region type still at its constructor
        		    // default and no root.
        		    if (range.Value2 == null)
        		        return regionInfo;

	        		string cellText = range.Value2.ToString().Trim();
	        		
	        		string formula = (bool)range.HasFormula ? range.Formula.ToString() : string.Empty;
	        		
	        		Excel.Range leftRange = null;
	        		// leftRange stays null in column 1, since there is no cell to the left of it.
	        		if (range.Column != 1)
	        			leftRange = range.Offset[0, -1];
	        		
	        		Excel.Range belowRange = range.Offset[1, 0];
	        		
	        		Excel.Range rightRange = range.Offset[0, 1];
	        		
	        		// Formula branch: the examined cell itself becomes the root.
	        		if (IsGdmFunction(formula))
	        		{
	        			regionInfo.RootRange = range;
	        			
	        			// For array-entered formulas the preferences are read from a fixed
	        			// argument position. For example, GdmProfileArrayPref with four arguments
	        			// gives parameters.Count 4, so parameters[3] is passed to GetPreferences;
	        			// GdmProfileArrayLastPref uses the fifth argument instead.
	        			if (Convert.ToBoolean(range.HasArray))
	        			{
	        				regionInfo.RegionType = RegionType.ArrayFormula;
	        				
	        				List<object> parameters = FormulaHandler.GetParameters(range.Worksheet, formula);
	        				
	        				if (IsFunction(formula, "GdmProfileArrayPref") || IsFunction(formula, "GdmCurveArrayPref")
                            || IsFunction(formula, "GdmProfileArrayMatrixPref"))
	        				{
	        					if (parameters.Count > 3)
	        						regionInfo.Options = MyApp.Manager.GetPreferences(parameters[3].ToString(), regionInfo.Options);
	        				}
	        				else if (IsFunction(formula, "GdmProfileArrayLastPref"))
	        				{
	        					if (parameters.Count > 4)
	        						regionInfo.Options = MyApp.Manager.GetPreferences(parameters[4].ToString(), regionInfo.Options);
	        				}
	        			}
	        			else if (IsFunction(formula, "GdmProfile") || IsFunction(formula, "GdmProfileLast") || IsFunction(formula, "GdmProfileMatrix"))
                            regionInfo.RegionType = RegionType.GDMProfileDataFormula;
                        else if (IsFunction(formula, "GdmCurveValue") || IsFunction(formula, "GdmQuote") || IsFunction(formula, "GdmProfileValue") || IsFunction(formula, "GdmPropertyValue"))
	        			{
	        				regionInfo.RegionType = RegionType.ValueFormula;
	        			}
						else if (IsFunction(formula, "GdmProfileArray") || IsFunction(formula, "GdmProfileArrayLast") || IsFunction(formula, "GdmProfileArrayMatrix") || IsFunction(formula, "Monthly") || IsFunction(formula, "GdmCurveArray"))
                        {
                            // The non-array forms of the array functions only raise a warning; the
                            // region type is not set here.
                            TaskDialog.Show(ResModule.LoadResString(171), TaskDialogIcon.Warning);
                        }
						else if (IsFunction(formula, "GdmDataOptions"))
	        			{
	        				// GdmDataOptions needs at least three arguments before its options are
	        				// read: the second becomes Options.Range only when it parses as a
	        				// range URI, and the third is passed to GetPreferences, which returns
	        				// the options object that is kept.
	        				List<object> parameters = FormulaHandler.GetParameters(range.Worksheet, formula);
	        				if (parameters.Count > 2)
	        				{
	        					string range1 = parameters[1].ToString();
                                if (RangeUri.IsRangeUri(range1))
                                    regionInfo.Options.Range = range1;
	        					regionInfo.Options = MyApp.Manager.GetPreferences(parameters[2].ToString(), regionInfo.Options);
	        				}
	        				
	        				// The full formula text is kept whether or not its arguments were
	        				// read.
	        				regionInfo.Options.OriginalRange = formula;
	        				
	        				// Orientation comes from the neighbours: a model or alias URI, or a
	        				// Gdm formula, to the right makes the block vertical; otherwise a URI
	        				// directly below makes it horizontal.
	        				if ((rightRange.Value2 != null && UriBase.IsModelOrAliasUri(rightRange.Value2.ToString())) || ((bool)rightRange.HasFormula && rightRange.Formula.ToString().StartsWith("=Gdm", StringComparison.OrdinalIgnoreCase)))
	        					regionInfo.RegionType = RegionType.ProfileVertical;
	        				else if (belowRange.Value2 != null && UriBase.IsModelOrAliasUri(belowRange.Value2.ToString()))
	        				{
	        					regionInfo.RegionType = RegionType.ProfileHorizontal;
                                regionInfo.Options.DisplayMode = DisplayType.Horizontal;
	        				}
	        					
	        				// If neither neighbour decided, a right-hand cell that parses as a
	        				// calendar makes a vertical calendar block rooted at this cell.
	        				if (regionInfo.RegionType == RegionType.NotApplicable)
	        				{
	        					if (rightRange.Value2 != null)
	        					{
	        						CalendarInfo calendar = CalendarInfo.GetCalendar(rightRange.Value2.ToString());
	        						if (calendar.IsValid)
	        						{
	        							regionInfo.RegionType = RegionType.ProfileVertical;
	        							regionInfo.RootRange = range;	
	        							regionInfo.Options.IsCalendar = true;
	        						}
	        					}
	        				}
	        				
	        				// Any GdmDataOptions cell that matched no layout is marked Invalid
	        				// instead of being left unset.
	        				if (regionInfo.RegionType == RegionType.NotApplicable)
	        					regionInfo.RegionType = RegionType.Invalid;
	        			}
	        			else if (IsFunction(formula, "GdmUri"))
	        			{
	        				// A GdmUri formula is treated like a model URI cell: FindRegion
	        				// searches around it and may move range to the header it finds.
	        				regionInfo = FindRegion(ref range, mode);
	        			}
	        		}
	        		else if (range.Column == 1 && range.Row == 1 && UriBase.IsModelOrAliasUri(cellText))
	        		{
	        			regionInfo.RegionType = RegionType.Invalid;
	        		}
	        		else if (UriBase.IsModelOrAliasUri(cellText))
	        		{
	        			regionInfo = FindRegion(ref range, mode);
	        		}
	        		else
	        		{
	        			// A range URI header uses the same neighbour rules as GdmDataOptions, but
	        			// stores the cell text as the range and the formula text, possibly empty,
	        			// as the original.
	        			if (RangeUri.IsRangeUri(cellText))
	        			{
	        				regionInfo.Options.Range = cellText;
	        				regionInfo.Options.OriginalRange = formula;
	        				
	        				// Vector range URIs also set the options' base type to Vector.
	        				if (RangeUri.IsVectorRange(cellText))
	        					regionInfo.Options.Type = BaseTypeAttribute.Vector;
	        				
	        				if ((rightRange.Value2 != null && UriBase.IsModelOrAliasUri(rightRange.Value2.ToString())) || ((bool)rightRange.HasFormula && rightRange.Formula.ToString().StartsWith("=Gdm", StringComparison.OrdinalIgnoreCase)))
	        					regionInfo.RegionType = RegionType.ProfileVertical;
	        				else if (belowRange.Value2 != null && UriBase.IsModelOrAliasUri(belowRange.Value2.ToString()))
	        				{
	        					regionInfo.RegionType = RegionType.ProfileHorizontal;
                                regionInfo.Options.DisplayMode = DisplayType.Horizontal;
	        				}
	        					
	        				if (regionInfo.RegionType == RegionType.NotApplicable)
	        				{
	        					if (rightRange.Value2 != null)
	        					{
	        						CalendarInfo calendar = CalendarInfo.GetCalendar(rightRange.Value2.ToString());
	        						if (calendar.IsValid)
	        						{
	        							regionInfo.RegionType = RegionType.ProfileVertical;
	        							regionInfo.RootRange = range;	
	        							regionInfo.Options.IsCalendar = true;
	        						}
	        					}
	        				}
	        				
	        				if (regionInfo.RegionType == RegionType.NotApplicable)
	        					regionInfo.RegionType = RegionType.Invalid;
	        			}
						else if (UriBase.IsTemplateUri(cellText))
			        		regionInfo.RegionType = RegionType.Properties;
			            else if (cellText.StartsWith("RiskPosition://", StringComparison.Ordinal))
                            regionInfo.RegionType = RegionType.RiskSimulator;
                        else
                        {
                            // A keyword cell can hold up to three lines: keyword, sort order name
                            // and category name. For example "Tenors\r\nReversed" splits into
                            // "Tenors", "", "Reversed"; the empty piece between \r and \n is
                            // dropped, so the keyword is "Tenors" and the sort order is
                            // "Reversed".
                            string[] vals = cellText.Split(new[] { '\r', '\n' }).Where(s => !string.IsNullOrEmpty(s)).ToArray();
                            string sortOrderName = string.Empty;
                            string categoryName = string.Empty;
                            if (vals.Length > 0)
                            {
                                cellText = vals[0];

                                if (vals.Length > 1)
                                    sortOrderName = vals[1];

                                if (vals.Length > 2)
                                    categoryName = vals[2];
                            }

                            switch (cellText)
                            {
                                case "AbsoluteTenors":
                                case "DeliveryDates":
                                case "Tenors":
                                case "RelativeTenors":
                                case "AllTenors":
                                    // Unlike a range URI header, a keyword header counts only a
                                    // model or alias URI to the right, not a Gdm formula, and it
                                    // becomes Invalid at once when neither neighbour holds a URI.
                                    if ((rightRange.Value2 != null && UriBase.IsModelOrAliasUri(rightRange.Value2.ToString())))
                                        regionInfo.RegionType = RegionType.ProfileVertical;
                                    else if (belowRange.Value2 != null && UriBase.IsModelOrAliasUri(belowRange.Value2.ToString()))
                                    {
                                        regionInfo.RegionType = RegionType.ProfileHorizontal;
                                        regionInfo.Options.DisplayMode = DisplayType.Horizontal;
                                    }
                                    else
                                        regionInfo.RegionType = RegionType.Invalid;

                                    // Curve index, sort order and category are applied only to a
                                    // valid keyword region.
                                    if (regionInfo.RegionType != RegionType.Invalid)
                                    {
                                        if (cellText.Equals("AbsoluteTenors"))
                                            regionInfo.Options.CurveIndexes = CurveIndexesOption.AbsoluteTenors;
                                        else if (cellText.Equals("DeliveryDates"))
                                            regionInfo.Options.CurveIndexes = CurveIndexesOption.DeliveryDates;
                                        else if (cellText.Equals("Tenors"))
                                            regionInfo.Options.CurveIndexes = CurveIndexesOption.Tenors;
                                        else if (cellText.Equals("RelativeTenors"))
                                            regionInfo.Options.CurveIndexes = CurveIndexesOption.RelativeTenors;
                                        else if (cellText.Equals("AllTenors"))
                                            regionInfo.Options.CurveIndexes = CurveIndexesOption.AllTenors;

                                        // Sort order names must match the enum member names
                                        // exactly and case-sensitively; an empty or unknown name
                                        // leaves the existing TenorOrder unchanged.
                                        if (sortOrderName.Equals(TenorSortOrder.Reversed.ToString()))
                                            regionInfo.Options.TenorOrder = TenorSortOrder.Reversed;
                                        else if (sortOrderName.Equals(TenorSortOrder.Reversed_DeliveryDates.ToString()))
                                            regionInfo.Options.TenorOrder = TenorSortOrder.Reversed_DeliveryDates;
                                        else if (sortOrderName.Equals(TenorSortOrder.Standard.ToString()))
                                            regionInfo.Options.TenorOrder = TenorSortOrder.Standard;
                                        else if (sortOrderName.Equals(TenorSortOrder.Standard_DeliveryDates.ToString()))
                                            regionInfo.Options.TenorOrder = TenorSortOrder.Standard_DeliveryDates;
                                        else if (sortOrderName.Equals(TenorSortOrder.None.ToString()))
                                            regionInfo.Options.TenorOrder = TenorSortOrder.None;

                                        TenorCategory categories;
                                        // Enum.TryParse is case-sensitive here and fails on an
                                        // empty string, so a missing third line leaves the
                                        // categories as they were.
                                        if (Enum.TryParse(categoryName, out categories))
                                            regionInfo.Options.TenorFilterCategories.Categories = categories;
                                    }

                                    break;
                                // Wildcard URI keywords and the two attribute keywords all mark a
                                // property table.
                                case "modelevent://*":
                                    regionInfo.RegionType = RegionType.Properties;
                                    break;
                                case "modelidentity://*":
                                    regionInfo.RegionType = RegionType.Properties;
                                    break;
                                case "profileevent://*":
                                    regionInfo.RegionType = RegionType.Properties;
                                    break;
                                case "profileidentity://*":
                                    regionInfo.RegionType = RegionType.Properties;
                                    break;
                                case "profileproperties://*":
                                    regionInfo.RegionType = RegionType.Properties;
                                    break;
                                case "ModelAttributes":
                                    regionInfo.RegionType = RegionType.Properties;
                                    break;
                                case "ProfileAttributes":
                                    regionInfo.RegionType = RegionType.Properties;
                                    break;
                            }
                        }

                        // A calendar cell that matched nothing else is treated as part of a
                        // vertical block: the walk goes left until it reaches an empty cell or a
                        // range URI cell, which becomes the root.
                        if (regionInfo.RegionType == RegionType.NotApplicable)
	        			{
	        				if (CalendarInfo.GetCalendar(cellText).IsValid)
	        				{
	        					while (leftRange.Value2 != null && !RangeUri.IsRangeUri(leftRange.Value2.ToString().Trim()))
	        						leftRange = leftRange.Offset[0, -1];

	        					regionInfo.RegionType = RegionType.ProfileVertical;
	        					regionInfo.RootRange = leftRange;
	        					regionInfo.Options.IsCalendar = true;
	        				}
	        			}
	        			
	        			// Every non-formula cell that is still unset ends as Invalid.
	        			if (regionInfo.RegionType == RegionType.NotApplicable)
	        				regionInfo.RegionType = RegionType.Invalid;
	        			
	        			// When no rule chose a root, the examined cell is the root.
	        			if (regionInfo.RegionType != RegionType.NotApplicable && regionInfo.RootRange == null)
	        				regionInfo.RootRange = range;
	        		}
	        	}
        		
        	}
        	catch(Exception ex)
            {
                // Any COM or parsing error shows a dialog and returns whatever was filled before
                // the failure.
                TaskDialog.Show("Excel Range", ResModule.LoadResString(206), ex);
            }
            				
            return regionInfo;
		}
		
		/// <summary>
		/// Finds the block for a cell holding a model or alias URI by probing, in order, the cells
		/// above, below, to the left and to the right; each probe runs only while the type is still
		/// NotApplicable, so the first decisive one wins. Decisive probes move range to the header
		/// cell they found, which also becomes RootRange. If all probes fail, mode decides the
		/// fallback.
		/// </summary>
		private static RegionInfo FindRegion(ref Excel.Range range, RegionMode mode)
		{
			RegionInfo regionInfo = new RegionInfo(range);
			
			Excel.Range aboveRange = null;
			Excel.Range leftRange = null;
			// Neighbours outside the sheet stay null, which the probes below test before use.
			if (range.Row != 1)
				aboveRange = range.Offset[-1, 0];
			
			if (range.Column != 1)
				leftRange = range.Offset[0, -1];
			
			Excel.Range belowRange = range.Offset[1, 0];
			
			Excel.Range rightRange = range.Offset[0, 1];
			
			try
			{
				if (aboveRange != null && aboveRange.Value2 != null)
				{
					string value = aboveRange.Value2.ToString().Trim();
					string formula = (bool)aboveRange.HasFormula ? aboveRange.Formula.ToString() : string.Empty;
					// Walks up over stacked model URIs to the first cell that is not one, stopping
					// at row 1. For example, starting at B5 with URIs in B2:B4 and "Tenors" in B1,
					// the walk ends on B1.
					if (UriBase.IsModelUri(value))
					{
						while (aboveRange.Row != 1 && aboveRange.Value2 != null && UriBase.IsModelUri(aboveRange.Value2.ToString()))
						{
							aboveRange = aboveRange.Offset[-1, 0];
							value = (string)aboveRange.Value2;
							formula = (bool)aboveRange.HasFormula ? aboveRange.Formula.ToString() : string.Empty;
						}
					}
					
					// A blank cell above the URI block marks a horizontal block, or a property
					// table in ReadProperties mode, rooted at that blank cell.
					if (aboveRange.Value2 == null)
					{
						regionInfo.RegionType = mode == RegionMode.ReadProperties ? RegionType.Properties : RegionType.ProfileHorizontal;
						
						if (regionInfo.RegionType == RegionType.ProfileHorizontal)
						    regionInfo.Options.DisplayMode = DisplayType.Horizontal;
					}
					else if (IsFunction(formula, "GdmDataOptions"))
                    {
                        regionInfo.RegionType = RegionType.ProfileHorizontal;
                        regionInfo.Options.DisplayMode = DisplayType.Horizontal;

                        List<object> parameters = FormulaHandler.GetParameters(range.Worksheet, formula);
                        if (parameters.Count > 2)
                        {
                            string range1 = parameters[1].ToString();
                            if (RangeUri.IsRangeUri(range1))
                                regionInfo.Options.Range = range1;
                            regionInfo.Options = MyApp.Manager.GetPreferences(parameters[2].ToString(), regionInfo.Options);
                        }

                        regionInfo.Options.OriginalRange = formula;
                    }
					else if (RangeUri.IsRangeUri(value))
                    {
                        regionInfo.RegionType = RegionType.ProfileHorizontal;

                        if (RangeUri.IsVectorRange(value))
                            regionInfo.Options.Type = BaseTypeAttribute.Vector;

                        regionInfo.Options.Range = value;
                        regionInfo.Options.OriginalRange = formula;
                        regionInfo.Options.DisplayMode = DisplayType.Horizontal;
                    }
                    else if (UriBase.IsTemplateUri(value))
						regionInfo.RegionType = RegionType.Properties;
					else if (value.StartsWith("RiskPosition://", StringComparison.Ordinal))
						regionInfo.RegionType = RegionType.RiskSimulator;
					else if (UriBase.IsModelOrAliasUri(value))
						regionInfo.RegionType = RegionType.Invalid;
                    else
                    {
                        string[] vals = value.Split(new[] { '\r', '\n' }).Where(s => !string.IsNullOrEmpty(s)).ToArray();
						string sortOrderName = string.Empty;
						string categoryName = string.Empty;
						if (vals.Length > 0)
						{
							value = vals[0];
							
							if (vals.Length > 1)
								sortOrderName = vals[1];
							
							if (vals.Length > 2)
								categoryName = vals[2];
						}
						
                        // Text that is not a known keyword leaves the type unset, so the next
                        // probes run.
                        switch (value)
						{
                            case "AbsoluteTenors":
							case "DeliveryDates":
							case "Tenors":
							case "RelativeTenors":
							case "AllTenors":
								regionInfo.RegionType = RegionType.ProfileHorizontal;
                                regionInfo.Options.DisplayMode = DisplayType.Horizontal;

                                if (value.Equals("AbsoluteTenors"))
									regionInfo.Options.CurveIndexes = CurveIndexesOption.AbsoluteTenors;
                                else if (value.Equals("DeliveryDates"))
									regionInfo.Options.CurveIndexes = CurveIndexesOption.DeliveryDates;
                                else if (value.Equals("Tenors"))
									regionInfo.Options.CurveIndexes = CurveIndexesOption.Tenors;
                                else if (value.Equals("RelativeTenors"))
									regionInfo.Options.CurveIndexes = CurveIndexesOption.RelativeTenors;
                                else if (value.Equals("AllTenors"))
                                    regionInfo.Options.CurveIndexes = CurveIndexesOption.AllTenors;

                                if (sortOrderName.Equals(TenorSortOrder.Reversed.ToString()))
									regionInfo.Options.TenorOrder = TenorSortOrder.Reversed;
								else if (sortOrderName.Equals(TenorSortOrder.Reversed_DeliveryDates.ToString()))
									regionInfo.Options.TenorOrder = TenorSortOrder.Reversed_DeliveryDates;
								else if (sortOrderName.Equals(TenorSortOrder.Standard.ToString()))
									regionInfo.Options.TenorOrder = TenorSortOrder.Standard;
								else if (sortOrderName.Equals(TenorSortOrder.Standard_DeliveryDates.ToString()))
									regionInfo.Options.TenorOrder = TenorSortOrder.Standard_DeliveryDates;
								else if (sortOrderName.Equals(TenorSortOrder.None.ToString()))
									regionInfo.Options.TenorOrder = TenorSortOrder.None;

                                TenorCategory categories;
                                if (Enum.TryParse(categoryName, out categories))
                                    regionInfo.Options.TenorFilterCategories.Categories = categories;
                                break;
                            case "modelevent://*":
                                regionInfo.RegionType = RegionType.Properties;
								break;
                            case "modelidentity://*":
                                regionInfo.RegionType = RegionType.Properties;
								break;
                            case "profileevent://*":
                                regionInfo.RegionType = RegionType.Properties;
								break;
                            case "profileidentity://*":
                                regionInfo.RegionType = RegionType.Properties;
								break;
                            case "profileproperties://*":
                                regionInfo.RegionType = RegionType.Properties;
								break;
							case "ModelAttributes":
								regionInfo.RegionType = RegionType.Properties;
								break;
							case "ProfileAttributes":
								regionInfo.RegionType = RegionType.Properties;
								break;
						}
                    }


                    // range moves to the header only when the probe decided a usable type.
                    if (regionInfo.RegionType != RegionType.Invalid && regionInfo.RegionType != RegionType.NotApplicable)
						range = aboveRange;
				}
				
				// Below probe: a range URI under the cell makes a horizontal block, and the cell
				// to the right may select an intraday display mode.
				if (regionInfo.RegionType == RegionType.NotApplicable && belowRange != null && (belowRange.Value2 != null))
				{
					string value = belowRange.Value2?.ToString().Trim();
					string formula = (bool)belowRange.HasFormula ? belowRange.Formula.ToString() : string.Empty;

					// default to horizontal profile region... 
					if (RangeUri.IsRangeUri(value))
					{
						regionInfo.Options.Range = value;
						regionInfo.Options.OriginalRange = formula;
						regionInfo.RegionType = RegionType.ProfileHorizontal;
						regionInfo.Options.DisplayMode = DisplayType.Horizontal;

						if (rightRange != null && rightRange.Value2 != null)
                        {
                            // Matching is exact after trimming: "Hourly" gives IntradayHourly,
                            // "Half Hourly" gives IntradayHalfHourly, and any other text keeps
                            // Horizontal.
                            regionInfo.Options.DisplayMode =
                                (rightRange.Value2.ToString().Trim()) switch
                                {
                                    "Half Hourly" => DisplayType.IntradayHalfHourly,
                                    "Hourly" => DisplayType.IntradayHourly,
                                        _ => regionInfo.Options.DisplayMode,
                                };
                        }
                        // A GdmDataOptions formula in the cell below overrides the range with its
                        // own arguments.
                        if (!string.IsNullOrEmpty(formula) && IsFunction(formula, "GdmDataOptions"))
						{
							List<object> parameters = FormulaHandler.GetParameters(range.Worksheet, formula);
							if (parameters.Count > 2)
	        				{
	        					string range1 = parameters[1].ToString();
                                if (RangeUri.IsRangeUri(range1))
                                    regionInfo.Options.Range = range1;
	        					regionInfo.Options = MyApp.Manager.GetPreferences(parameters[2].ToString(), regionInfo.Options);
	        				}
							
							regionInfo.Options.OriginalRange = formula;
						}
					}
					else if (UriBase.IsModelUri(value))
						regionInfo.RegionType = mode == RegionMode.ReadProperties ? RegionType.Properties : RegionType.ProfileHorizontal;

					// For non-intraday results the root becomes the cell above, which is null in
					// row 1. Intraday results keep range on the starting cell.
					if (regionInfo.RegionType == RegionType.Properties || regionInfo.RegionType == RegionType.ProfileHorizontal)
					{
						if (regionInfo.Options.DisplayMode != DisplayType.IntradayHourly && regionInfo.Options.DisplayMode != DisplayType.IntradayHalfHourly)
						{
							if (regionInfo.Options.DisplayMode == DisplayType.None)
								regionInfo.Options.DisplayMode = DisplayType.Horizontal;

							range = aboveRange;
						}
					}
				}
				
				// Left probe: walks left over model or alias URIs and GdmUri formulas to the first
				// other cell, stopping at column 1.
				if (regionInfo.RegionType == RegionType.NotApplicable && leftRange != null && leftRange.Value2 != null)
				{
					string value = leftRange.Value2.ToString().Trim();
					string formula = (bool)leftRange.HasFormula ? leftRange.Formula.ToString() : string.Empty;
					
					if (UriBase.IsModelOrAliasUri(value) || (bool)leftRange.HasFormula && IsFunction(leftRange.Formula.ToString(), "GdmUri"))
					{
						while (leftRange.Column != 1 && leftRange.Value2 != null && (UriBase.IsModelOrAliasUri(leftRange.Value2.ToString()) || ((bool)leftRange.HasFormula && IsFunction(leftRange.Formula.ToString(), "GdmUri"))))
						{
							leftRange = leftRange.Offset[0, -1];
							value = (string)leftRange.Value2;
							formula = (bool)leftRange.HasFormula ? leftRange.Formula.ToString() : string.Empty;
						}
					}

// A GdmDataOptions formula to the left makes a vertical block.
if (IsFunction(formula, "GdmDataOptions"))
					{
						regionInfo.RegionType = RegionType.ProfileVertical;
						List<object> parameters = FormulaHandler.GetParameters(range.Worksheet, formula);
						if (parameters.Count > 2)
	        			{
	        				string range1 = parameters[1].ToString();
                            if (RangeUri.IsRangeUri(range1))
                                regionInfo.Options.Range = range1;
	        				regionInfo.Options = MyApp.Manager.GetPreferences(parameters[2].ToString(), regionInfo.Options);
	        			}
						
						regionInfo.Options.OriginalRange = formula;
					}
					else if (leftRange.Value2 == null || RangeUri.IsRangeUri(value))
					{
						regionInfo.RegionType = RegionType.ProfileVertical;
						
						if (RangeUri.IsVectorRange(value))
							regionInfo.Options.Type = BaseTypeAttribute.Vector;	
						
						if (RangeUri.IsRangeUri(value))
						{
							regionInfo.Options.Range = value;
							regionInfo.Options.OriginalRange = formula;
						}
					}
					else if (UriBase.IsModelOrAliasUri(value))
						regionInfo.RegionType = RegionType.Invalid;
                    else
                    {
                        string[] vals = value.Split(new[] { '\r', '\n' }).Where(s => !string.IsNullOrEmpty(s)).ToArray();
						string sortOrderName = string.Empty;
						string categoryName = string.Empty;
						if (vals.Length > 0)
						{
							value = vals[0];
							
							if (vals.Length > 1)
								sortOrderName = vals[1];
							
							if (vals.Length > 2)
								categoryName = vals[2];
						}
						
						// Only the tenor keywords are recognised on the left; property keywords
						// fall through to the right probe.
						switch (value)
                        {
                            case "AbsoluteTenors":
							case "DeliveryDates":
							case "Tenors":
							case "RelativeTenors":
							case "AllTenors":
								regionInfo.RegionType = RegionType.ProfileVertical;
								
                                if (value.Equals("AbsoluteTenors"))
									regionInfo.Options.CurveIndexes = CurveIndexesOption.AbsoluteTenors;
                                else if (value.Equals("DeliveryDates"))
									regionInfo.Options.CurveIndexes = CurveIndexesOption.DeliveryDates;
                                else if (value.Equals("Tenors"))
									regionInfo.Options.CurveIndexes = CurveIndexesOption.Tenors;
                                else if (value.Equals("RelativeTenors"))
									regionInfo.Options.CurveIndexes = CurveIndexesOption.RelativeTenors;
                                else if (value.Equals("AllTenors"))
                                    regionInfo.Options.CurveIndexes = CurveIndexesOption.AllTenors;
                                
								if (sortOrderName.Equals(TenorSortOrder.Reversed.ToString()))
									regionInfo.Options.TenorOrder = TenorSortOrder.Reversed;
								else if (sortOrderName.Equals(TenorSortOrder.Reversed_DeliveryDates.ToString()))
									regionInfo.Options.TenorOrder = TenorSortOrder.Reversed_DeliveryDates;
								else if (sortOrderName.Equals(TenorSortOrder.Standard.ToString()))
									regionInfo.Options.TenorOrder = TenorSortOrder.Standard;
								else if (sortOrderName.Equals(TenorSortOrder.Standard_DeliveryDates.ToString()))
									regionInfo.Options.TenorOrder = TenorSortOrder.Standard_DeliveryDates;
								else if (sortOrderName.Equals(TenorSortOrder.None.ToString()))
									regionInfo.Options.TenorOrder = TenorSortOrder.None;
								
								TenorCategory categories;
								if (Enum.TryParse(categoryName, out categories))
									regionInfo.Options.TenorFilterCategories.Categories = categories;
								break;
						}
                    }


                    // The header found on the left becomes the root.
                    if (regionInfo.RegionType != RegionType.Invalid && regionInfo.RegionType != RegionType.NotApplicable)
						range = leftRange;
				}
				
				// Right probe: when the right cell is a model URI, the left side is walked
				// instead; in column 1 there is no left side and the region becomes Invalid.
				if (regionInfo.RegionType == RegionType.NotApplicable && rightRange != null && rightRange.Value2 != null)
				{
					string value = rightRange.Value2.ToString().Trim();
					string formula = (bool)rightRange.HasFormula ? rightRange.Formula.ToString() : string.Empty;
					
					if (UriBase.IsModelUri(value))
					{
						if (leftRange == null)
							regionInfo.RegionType = RegionType.Invalid;
						else if (leftRange.Value2 != null)
						{
							while (leftRange.Column != 1 && leftRange.Value2 != null && UriBase.IsModelUri(leftRange.Value2.ToString()))
							{
								leftRange = leftRange.Offset[0, -1];
								value = (string)leftRange.Value2;
								formula = (bool)leftRange.HasFormula ? leftRange.Formula.ToString() : string.Empty;
							}
						}
					}

					if (IsFunction(formula, "GdmDataOptions"))
					{
						regionInfo.RegionType = RegionType.ProfileVertical;
						List<object> parameters = FormulaHandler.GetParameters(range.Worksheet, formula);
						if (parameters.Count > 2)
	        			{
	        				string range1 = parameters[1].ToString();
                            if (RangeUri.IsRangeUri(range1))
                                regionInfo.Options.Range = range1;
	        				regionInfo.Options = MyApp.Manager.GetPreferences(parameters[2].ToString(), regionInfo.Options);
	        			}
						
						regionInfo.Options.OriginalRange = formula;
					}
					else if (leftRange != null && leftRange.Value2 == null || RangeUri.IsRangeUri(value))
					{
						regionInfo.RegionType = RegionType.ProfileVertical;
						
						if (RangeUri.IsVectorRange(value))
							regionInfo.Options.Type = BaseTypeAttribute.Vector;	
						
						if (RangeUri.IsRangeUri(value))
						{
							regionInfo.Options.Range = value;
							regionInfo.Options.OriginalRange = formula;
						}
					}
					else
                    {
                        string[] vals = value.Split(new[] { '\r', '\n' }).Where(s => !string.IsNullOrEmpty(s)).ToArray();
						string sortOrderName = string.Empty;
						string categoryName = string.Empty;
						if (vals.Length > 0)
						{
							value = vals[0];
							
							if (vals.Length > 1)
								sortOrderName = vals[1];
							
							if (vals.Length > 2)
								categoryName = vals[2];
						}
						
						switch (value)
                        {
                            case "AbsoluteTenors":
							case "DeliveryDates":
							case "Tenors":
							case "RelativeTenors":
							case "AllTenors":
								regionInfo.RegionType = RegionType.ProfileVertical;
								
                                if (value.Equals("AbsoluteTenors"))
									regionInfo.Options.CurveIndexes = CurveIndexesOption.AbsoluteTenors;
                                else if (value.Equals("DeliveryDates"))
									regionInfo.Options.CurveIndexes = CurveIndexesOption.DeliveryDates;
                                else if (value.Equals("Tenors"))
									regionInfo.Options.CurveIndexes = CurveIndexesOption.Tenors;
                                else if (value.Equals("RelativeTenors"))
									regionInfo.Options.CurveIndexes = CurveIndexesOption.RelativeTenors;
                                else if (value.Equals("AllTenors"))
                                    regionInfo.Options.CurveIndexes = CurveIndexesOption.AllTenors;
                                
								if (sortOrderName.Equals(TenorSortOrder.Reversed.ToString()))
									regionInfo.Options.TenorOrder = TenorSortOrder.Reversed;
								else if (sortOrderName.Equals(TenorSortOrder.Reversed_DeliveryDates.ToString()))
									regionInfo.Options.TenorOrder = TenorSortOrder.Reversed_DeliveryDates;
								else if (sortOrderName.Equals(TenorSortOrder.Standard.ToString()))
									regionInfo.Options.TenorOrder = TenorSortOrder.Standard;
								else if (sortOrderName.Equals(TenorSortOrder.Standard_DeliveryDates.ToString()))
									regionInfo.Options.TenorOrder = TenorSortOrder.Standard_DeliveryDates;
								else if (sortOrderName.Equals(TenorSortOrder.None.ToString()))
									regionInfo.Options.TenorOrder = TenorSortOrder.None;
								
								TenorCategory categories;
								if (Enum.TryParse(categoryName, out categories))
									regionInfo.Options.TenorFilterCategories.Categories = categories;
								break;
						}
                    }


					// A right-probe result is rooted at the left neighbour, not at the right cell.
					if (regionInfo.RegionType != RegionType.Invalid && regionInfo.RegionType != RegionType.NotApplicable)
						range = leftRange;
				}
				
				// Fallback when no probe decided: ReadProperties gives a property table rooted
				// above, a cell with a left neighbour gives a vertical block rooted there, and a
				// cell in column 1 is Invalid.
				if (regionInfo.RegionType == RegionType.NotApplicable)
				{
					if (mode == RegionMode.ReadProperties)
					{
						regionInfo.RegionType = RegionType.Properties;
						range = aboveRange;
					}
					else if (leftRange != null)
					{
						regionInfo.RegionType = RegionType.ProfileVertical;
						range = leftRange;
					}
					else
						regionInfo.RegionType = RegionType.Invalid;
				}
				
				// RootRange always mirrors the final range, including the case where no probe
				// moved it.
				regionInfo.RootRange = range;

            }
			catch (Exception ex)
			{
				// Errors are only logged here, not shown, and the partly filled result is still
				// returned.
				Logger.Add(LoggingLevel.Error, ex, "Error while finding the region type for a range");
			}
			
			return regionInfo;
		}
		
		/// <summary>
		/// Returns a RegionInfo that only records the range, with no classification.
		/// </summary>
		private static RegionInfo GetRegionOptions(Excel.Range range)
		{
			return new RegionInfo(range);
		}

		/// <summary>
		/// Builds formula text as =function("a","b") from each parameter's ToString, doubling
		/// embedded quotes. Values over 255 characters are split into 255-character string literals
		/// joined with "&amp;", because Excel limits a string constant in a formula to that length.
		/// For example, a 600-character value becomes three literals of 255, 255 and 90 characters.
		/// No parameters give "=function()"; on an exception the text built so far is returned
		/// without the closing parenthesis.
		/// </summary>
		internal static string AddFormula(string function, params object[] parameters)
		{
			string res = "=" + function + "(";
			
			try
			{
				for (int idx = 0; idx < parameters.Length; idx++)
				{
					string val = parameters[idx].ToString();
					val = val.Replace("\"", "\"\"");
					
					if (val.Length > 255)
					{
						int start = 255;
						string val1 = val.Substring(0, 255);
						while (start < val.Length)
						{
							if (val.Length - start >= 255)
	        				{
								val1 = val1 + "\"&\"" + val.Substring(start, 255);
								start += 255;
							}
							else
							{
								val1 = val1 + "\"&\"" + val.Substring(start, val.Length - start);
								start = val.Length;
							}
						}

						val = val1;
					}
					// Every argument but the last is followed by a comma.
					res = string.Format(idx != parameters.Length - 1 ? "{0}\"{1}\"," : "{0}\"{1}\"", res, val);
				}

				res += ")";
			}
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while adding the formula onto a cell");
            }

            return res;
		}

		
		/// <summary>
		/// The three overloads accept only a single cell; any multi-cell range returns false before
		/// its formula is read.
		/// </summary>
		internal static bool HasGdmFunction(Excel.Range rng)
		{
			if (rng.Cells.Count != 1)
				return false;
			
			return IsGdmFunction((bool)rng.HasFormula ? rng.Formula.ToString() : string.Empty);
		}

		internal static bool HasGdmFunction(Excel.Range rng, string function)
		{
			if (rng.Cells.Count != 1)
				return false;
			
			return IsFunction((bool)rng.HasFormula ? rng.Formula.ToString() : string.Empty, function);
		}
		
		internal static bool HasGdmFunction(Excel.Range rng, string[] functions)
		{
			if (rng.Cells.Count != 1)
				return false;
			
			return IsFunction((bool)rng.HasFormula ? rng.Formula.ToString() : string.Empty, functions);
		}
		
		/// <summary>
		/// Returns true as soon as one entry is recognised; an empty array returns false.
		/// </summary>
		internal static bool IsGdmFunction(string[] formulas)
		{
			bool isGdm = false;
			foreach (string str in formulas)
			{
				// Recognised prefixes, case-insensitive: "=Gdm", the fully qualified
				// "=ObteTo.Gdm.ExcelAddIn.Functions" form, and "=monthly".
				isGdm = !string.IsNullOrEmpty(str) && str.StartsWith("=Gdm", StringComparison.OrdinalIgnoreCase) || str.StartsWith("=ObteTo.Gdm.ExcelAddIn.Functions", StringComparison.OrdinalIgnoreCase) || str.StartsWith("=monthly", StringComparison.OrdinalIgnoreCase);
				if (isGdm)
					break;
			}
			
			return isGdm;
		}
		
		internal static bool IsGdmFunction(string formula)
		{
			return (!string.IsNullOrEmpty(formula) && formula.StartsWith("=Gdm", StringComparison.OrdinalIgnoreCase) || formula.StartsWith("=ObteTo.Gdm.ExcelAddIn.Functions", StringComparison.OrdinalIgnoreCase) || formula.StartsWith("=monthly", StringComparison.OrdinalIgnoreCase));
		}
		
		/// <summary>
		/// Extension form: the name must be followed by "(", so "=GdmProfileLast(...)" is not taken
		/// for GdmProfile. A short formula matches only when "=name(" begins it (InStr returns 1);
		/// a fully qualified formula matches only when "name(" is found at position 37.
		/// </summary>
		internal static bool IsFunction(this string cellFormula, string function)
		{
			bool isFunction = false;	
			if(!IsGdmFunction(cellFormula))
				return false;
			
			if (cellFormula.StartsWith("=ObteTo.Gdm.ExcelAddIn.Functions", StringComparison.OrdinalIgnoreCase))
				isFunction = Strings.InStr(cellFormula, function + "(", true) == 37;
			else
				isFunction = Strings.InStr(cellFormula, "=" + function + "(", true) == 1;
			
			return isFunction;
		}

		/// <summary>
		/// Tries each name in order, first in the qualified position and then in the short one,
		/// stopping at the first match.
		/// </summary>
		internal static bool IsFunction(string cellFormula, string[] functions)
		{
			bool isFunction = false;	
			if(!IsGdmFunction(cellFormula))
				return false;
			
			foreach (string function in functions)
			{
				if (cellFormula.StartsWith("=ObteTo.Gdm.ExcelAddIn.Functions", StringComparison.OrdinalIgnoreCase))
					isFunction = Strings.InStr(cellFormula, function + "(", true) == 37;

				if (isFunction)
					break;
				
				isFunction = Strings.InStr(cellFormula, "=" + function + "(", true) == 1;
				if (isFunction)
					break;
			}
			
			return isFunction;
		}

		#endregion
		
		#region Static Variables

		/// <summary>
		/// Shared cache of helpers keyed by workbook full name using the default case-sensitive
		/// comparer, so names that differ only in case are kept as separate entries.
		/// </summary>
		internal static Dictionary<string, GdmCachedHelper> GdmCachedHelpers = new Dictionary<string, GdmCachedHelper>();
		
		#endregion
		
		#region Classes
		
		/// <summary>
		/// Result of region classification; it is hidden from COM even though it is public.
		/// </summary>
		[ComVisible(false)]
		public class RegionInfo
		{
			#region Variables

			private RegionType _RegionType;
			private Excel.Range _Range;
			private BaseTypeAttribute _BaseType;
			/// <summary>
			/// Options exists from construction so classification can set fields without a null
			/// check; GetPreferences may replace the whole object.
			/// </summary>
			private SelectDataOptions _Options = new SelectDataOptions();
			/// <summary>
			/// The header or anchor cell that the block is laid out from, which can differ from
			/// Range.
			/// </summary>
			private Excel.Range _RootRange;
			
			#endregion
			
			#region Properties

			public RegionType RegionType
			{
				get
				{
					return _RegionType;
				}
				internal set
				{
					_RegionType = value;
				}
			}
			
			public Excel.Range Range
			{
				get
				{
					return _Range;
				}
				internal set
				{
					_Range = value;
				}
			}
			
			public BaseTypeAttribute BaseType
			{
				get
				{
					return _BaseType;
				}
				internal set
				{
					_BaseType = value;
				}
			}
			
			public SelectDataOptions Options
			{
				get
				{
					return _Options;
				}
				internal set
				{
					_Options = value;
				}
			}

			public Excel.Range RootRange
			{
				get
				{
					return _RootRange;
				}
				internal set
				{
					_RootRange = value;
				}
			}
			
			#endregion
			
			#region Methods
			
			/// <summary>
			/// Records only the range; the type keeps its default value until classification sets
			/// it.
			/// </summary>
			public RegionInfo(Excel.Range range)
			{
				_Range = range;
			}			

			/// <summary>
			/// Returns the object to NotApplicable with no ranges and fresh options, so it can be
			/// reused for another classification.
			/// </summary>
			public void Reset()
			{
				_RegionType= RegionType.NotApplicable;
				_Range = null;
				_RootRange = null;
				_BaseType = BaseTypeAttribute.None;
				_Options = new SelectDataOptions();
			}
			
			#endregion
		}
			
		#endregion
	}
}
