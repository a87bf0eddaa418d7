/*
 * Static menu handlers that route Excel ribbon or menu actions to the add-in's manager and data
 * handler. When no range is passed, each handler acts on the current Excel selection. Refresh and
 * Upload choose which kind of entity to handle by looking for text markers in the cells. Search,
 * Refresh, Upload and Convert catch every exception and log it at Critical level, so a failure
 * ends the action without rethrowing. The display and read handlers have no catch, so their
 * exceptions reach the caller.
 */
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;

using Ixbetia.WinACL;

using System;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.ExcelAddIn
{
	/// <summary>
	/// Module for creating the menu handlers.
	/// </summary>
	/// <remarks>
	/// Sub-GCB 5.8.0.0
	/// </remarks>
	internal static class GcbHandler
	{	
		#region GCB

		/// <summary>
		/// Display curve/products.
		/// </summary>
		/// <remarks>
		///  Sub-GCB 5.8.0.0
		/// </remarks>
		public static void Search()
		{
			try
			{
				// The `as` cast yields null when the selection is not a cell range, such as a
				// chart or shape, and that null is passed on unchanged.
				Excel.Range selRange = MyApp.ExcelApp.Selection as Excel.Range;

				MyApp.Manager.ShowSearchCurves(selRange);
			}
			catch (Exception exc)
			{
				// The exception is logged rather than rethrown, so the Excel command returns
				// normally after a failure.
				Logger.Add(LoggingLevel.Critical, exc, ResModule.LoadResString(149, "searching for curves"));
			}
		}
		/// <summary>
		/// Refresh the prices.
		/// </summary>
		/// <remarks>
		///  Sub-GCB 5.8.0.0
		/// </remarks>
		public static void Refresh(Excel.Range range = null)
		{
			try
			{
				// A null range means the call came from the menu. Other callers can supply a
				// specific range instead.
				if (range == null)
				{
					range = MyApp.ExcelApp.Selection as Excel.Range;
				}
				if (range != null && range.Value2 != null 
				&& range.Value2.ToString().StartsWith("Product://", StringComparison.Ordinal))
				{
					MyApp.Manager.RefreshProducts(range);
				}
				else if (range != null && range.Value2 != null 
				&& range.Value2.ToString().StartsWith("ContractData://", StringComparison.Ordinal))
				{
					MyApp.Manager.RefreshContractDatas(range);
				}
				else if (range != null && range.Value2 != null 
				&& range.Value2.ToString().StartsWith("ContractDataSeries://", StringComparison.Ordinal))
				{
					MyApp.Manager.RefreshContractDataSeries(range);
				}
				else
				{
					// Reached for a null range or an empty cell, as well as for curve identifiers.
					MyApp.Manager.RefreshCurves(range);
				}
			}
			catch (Exception exc)
			{
				Logger.Add(LoggingLevel.Critical, exc, ResModule.LoadResString(149, "refreshing the entities"));
			}
		}
		/// <summary>
		/// Upload static data.
		/// </summary>
		/// <remarks>
		///  Sub-GCB 5.8.0.0
		/// </remarks>
		public static void Upload(Excel.Range range = null)
		{
			try
			{
				if (range == null)
				{
					range = MyApp.ExcelApp.Selection as Excel.Range;
				}
				// A null Value2 means an empty single cell, so nothing is uploaded.
				if (range == null || range.Value2 == null)
				{
					// Nothing to upload from.
					return;
				}
				// The markers are tried in a fixed order across the whole block around the
				// selection, and the first hit wins. A region holding both product and contract
				// markers therefore saves only products.
				Excel.Range findRange = range.CurrentRegion.Find(
						"Product://", Type.Missing, XlFindLookIn.xlValues,
						Type.Missing, Type.Missing,
						XlSearchDirection.xlNext, Type.Missing, Type.Missing, Type.Missing);

				if (findRange != null)
				{
					DataHandler.SaveProducts(findRange);
					return;
				}
				// This search and the ones after it leave LookIn unset, unlike the product search,
				// which asks for values.
				findRange = range.CurrentRegion.Find(
					"ContractData://", Type.Missing, Type.Missing,
					Type.Missing, Type.Missing,
					XlSearchDirection.xlNext, Type.Missing, Type.Missing, Type.Missing);
				if (findRange != null)
				{
					DataHandler.SaveContractDatas(findRange);
					return;
				}
				findRange = range.CurrentRegion.Find(
					"ContractDataSeries://", Type.Missing, Type.Missing,
					Type.Missing, Type.Missing,
					XlSearchDirection.xlNext, Type.Missing, Type.Missing, Type.Missing);
				if (findRange != null)
				{
					DataHandler.SaveContractDataSeries(findRange);
					return;
				}
				// Unlike the other searches, this one looks only inside the selection, searches
				// formulas and runs backwards. The offset is the selection's column minus the
				// formula's column: a selection in column 5 with the formula in column 3 passes 2.
				findRange = range.Find("GcbReadSave", Type.Missing,
						XlFindLookIn.xlFormulas, Type.Missing,
						Type.Missing, XlSearchDirection.xlPrevious,
						Type.Missing, Type.Missing, Type.Missing);
				if (findRange != null)
				{
					DataHandler.SaveForwardCurve(findRange, range.Column - findRange.Column);
					return;
				}
				// A Tenors header marks a forward curve laid out without a GcbReadSave formula.
				findRange = range.CurrentRegion.Find(
					"Tenors", Type.Missing, Type.Missing,
					Type.Missing, Type.Missing,
					XlSearchDirection.xlNext, Type.Missing, Type.Missing, Type.Missing);
				if (findRange != null)
				{
					DataHandler.SaveForwardCurve(findRange);
					return;
				}
				// The marker includes a line break, so only a cell whose text is "Series" followed
				// by a newline matches.
				findRange = range.CurrentRegion.Find(
					"Series\n", Type.Missing, Type.Missing,
					Type.Missing, Type.Missing,
					XlSearchDirection.xlNext, Type.Missing, Type.Missing, Type.Missing);
				if (findRange != null)
				{
					DataHandler.SaveCurveSeries(findRange);
					return;
				}
			}
			catch (Exception exc)
			{
				Logger.Add(LoggingLevel.Critical, exc, ResModule.LoadResString(149, "detecting the entities to save"));
			}
		}
		/// <summary>
		/// Convert data from one curve to another.
		/// </summary>
		/// <remarks>
		///  Sub-GCB 5.8.0.0
		/// </remarks>
		public static void Convert(Excel.Range range = null)
		{
			try
			{
				if (range == null)
				{
					range = MyApp.ExcelApp.Selection as Excel.Range;
				}
				if (range == null || range.Value2 == null)
				{
					// Nothing to convert from.
					return;
				}
				// Get the current value on the cell.
				String dataUri = (range.HasFormula && range.Formula.ToString().StartsWith("=GcbLiveCurve")) 
						? range.Text.ToString() : range.Value2.ToString();

				// A live-curve formula cell shows the identifier as its text, which is why the
				// text rather than Value2 was read above.
				if (!UriBase.IsCurveUri(dataUri))
				{
					// Not a curve so we cannot get any available conversions.
					return;
				}
				// Get the selected curve, which we already retrieved.
				var convCurve = MyApp.Curves.ContainsKey(dataUri) ? MyApp.Curves[dataUri] : MyApp.Manager.GcbAPI.GetCurve(dataUri);

				// The curve comes from the MyApp.Curves cache when present, otherwise from a fresh
				// fetch that can return null.
				if (convCurve == null)
				{
					// Unknown.
					return;
				}
				else if (MyApp.Manager.IdeApp.Manager.ShowConversions(convCurve) != DialogResult.OK)
				{
					// Closed with cancel.
					return;
				}
				// Add the new data to the display.
				String dataToRetrieve = MyApp.Manager.IdeApp.Manager.SelConversionUri.GetUri();

				// The target columns and output range are taken from the selection before the
				// converted curve is downloaded.
				Columns resValues = MyApp.Manager.GetSelectedColumns(range, out Excel.Range resRange);

				// Download the converted data.
				convCurve = MyApp.Manager.GcbAPI.GetCurve(dataToRetrieve);

				// The error flag is checked after the second fetch, so it reflects the
				// converted-data request.
				if (MyApp.Manager.GcbAPI.HasException)
				{
					// Report the error.
					TaskDialog.Show("Conversions", ResModule.LoadResString(139), MyApp.GcbAPI.Exception,
									TaskDialogIcon.ShieldErrorRedBar, TaskDialogButton.OK);
				}
				else if (convCurve != null && convCurve.HasForwardCurve && convCurve.ForwardCurve.HasTenors)
				{
					// Display.
					MyApp.Manager.DisplayStaticCurve(convCurve, resRange, resValues, dataToRetrieve);
				}
				else if (convCurve == null || !convCurve.HasForwardCurve || !convCurve.ForwardCurve.HasTenors)
				{
					// This condition is the exact opposite of the display branch, so it runs
					// whenever no error occurred and the curve is missing, lacks a forward curve,
					// or lacks tenors.
					TaskDialog.Show("Curves", ResModule.LoadResString(146), TaskDialogIcon.ShieldErrorRedBar,
									TaskDialogButton.OK);
				}
			}
			catch (Exception exc)
			{
				Logger.Add(LoggingLevel.Critical, exc, ResModule.LoadResString(149, "converting curve data"));
			}
		}
		#endregion
		#region Market Data Displays

		/// <summary>
		/// Insert product display layout.
		/// </summary>
		/// <remarks>
		///  Sub-GCB 5.8.0.0,
		///  Sub-GCB 5.8.59.1
		/// </remarks>
		public static void DisplayProductLayout()
		{
			// The wait cursor is disposed when the block exits, even if DisplayProductLayout
			// throws.
			using (new WaitCursor())
			{
				// Passes null and an empty string as the last two arguments.
				DataHandler.DisplayProductLayout(MyApp.ExcelApp.Selection as Excel.Range, null, "");
			}
		}
		/// <summary>
		/// Insert market data curve/series display layout.
		/// </summary>
		/// <remarks>
		///  Sub-GCB 5.8.0.0
		/// </remarks>
		public static void DisplayCurveLayout(Boolean isSingle)
		{
			using (new WaitCursor())
			{
				// isSingle is forwarded unchanged to choose the layout variant.
				DataHandler.DisplayCurveLayout(MyApp.ExcelApp.Selection as Excel.Range, isSingle);
			}
		}
		/// <summary>
		/// Insert contract data display layout.
		/// </summary>
		public static void DisplayContractLayout()
		{
			using (new WaitCursor())
			{
				DataHandler.DisplayContractLayout(MyApp.ExcelApp.Selection as Excel.Range);
			}
		}
		#endregion
		#region Market Data Reads

		/// <summary>
		/// Download product definitions.
		/// </summary>
		/// <remarks>
		///  Sub-GCB 5.8.0.0
		/// </remarks>
		public static void ReadProducts()
		{
			using (new WaitCursor())
			{
				Excel.Range selRange = MyApp.ExcelApp.Selection as Excel.Range;
				
				MyApp.Manager.ReadProducts(selRange);
			}
		}
		/// <summary>
		/// Download contract data.
		/// </summary>
		/// <remarks>
		///  Sub-GCB 5.8.0.0
		/// </remarks>
		public static void ReadContracts()
		{
			using (new WaitCursor())
			{
				Excel.Range selRange = MyApp.ExcelApp.Selection as Excel.Range;
				
				MyApp.Manager.ReadContracts(selRange);
			}
		}
		#endregion
		#region Market Data Deletes
		/// <summary>
		/// Delete product definitions.
		/// </summary>
		/// <remarks>
		///  Sub-GCB 5.8.0.0
		/// </remarks>
		public static void DeleteProducts()
		{
			// The cursor is set here and never restored in this method.
			Cursor.Current = Cursors.WaitCursor;
			// The form is disposed as soon as the modal dialog closes.
			using (frmDeleteProduct frmDelete = new frmDeleteProduct(MyApp.Manager))
			{
				frmDelete.ShowDialog();
			}
		}
		/// <summary>
		/// Delete contracts.
		/// </summary>
		/// <remarks>
		///  Sub-GCB 5.8.0.0
		/// </remarks>
		public static void DeleteContracts()
		{
			Cursor.Current = Cursors.WaitCursor;
			using (frmDeleteContract frmDelete = new frmDeleteContract(MyApp.Manager))
			{
				frmDelete.ShowDialog();
			}
		}
		#endregion
	}
}
