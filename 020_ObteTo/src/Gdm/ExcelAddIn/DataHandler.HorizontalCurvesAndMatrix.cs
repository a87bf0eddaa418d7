/*
 * Moves horizontal curves and matrices between Excel worksheet cells and the data API, in both
 * directions. The curve save paths read tenor labels and one row of values per URI from the sheet
 * and check each URI against the validated list. Rows that pass become NormeZa objects, which
 * SetCurveNormeZas sends in one batch with the user's reason as each curve's status.
 * LoadMatrixData writes a named, labelled matrix block into the sheet, and SaveMatrixData reads a
 * block of that layout back. Failures from the API are not thrown: each caller checks
 * MyApp.API.HasException after the call.
 */
#region NameSpaces
using System;
using System.Linq;
using System.Collections.Generic;

using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.DataLibrary;
using Ixbetia.WinACL;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
#endregion

namespace ObteTo.Gdm.ExcelAddIn
{
    internal static partial class DataHandler
    {
        #region Static Methods

        /// <summary>
        /// Refreshes the data in Office
        /// </summary>
        /// <param name="range">Range - Header where Refresh was initiated</param>
        private static void SaveHorizontalCurveData(Excel.Range range, StringCollection validatedUris, Dictionary<string, List<ExcelUri>> excelUris, SelectDataOptions options)
        {
            // rng stays empty and is passed unchanged to AddNewGDToCollection.
            string rng = string.Empty;
            NormeZas normeZas = new NormeZas();
            TriState bResult = TriState.Default;
            string reason = string.Empty;
            // allUris follows the key order of excelUris. Alias URIs are later looked up in
            // validatedUris by the same position i, so the two collections must line up entry for
            // entry.
            StringCollection allUris = new StringCollection(excelUris.Keys.ToArray());
            int valueColumn;

            //No Uris to save.
            if (allUris.Count == 0)
                return;

            //Look for start of values in the current range.
            Excel.Range curRegion = range.CurrentRegion.Columns;
            // valueColumn is the 1-based position of the header cell inside its current region.
            // Example: a region starting in column B (2) with the header in D (4) gives 4 - 2 + 1
            // = 3. A region 10 columns wide then shrinks to 7 columns and is shifted 3 to the
            // right, so it starts in column E.
            valueColumn = range.Column - range.CurrentRegion.Resize[1, 1].Column + 1;
            curRegion = curRegion.Resize[curRegion.Rows.Count, curRegion.Columns.Count - valueColumn];
            curRegion = curRegion.Offset[0, valueColumn];

            // Only the width of curRegion is used. The tenor labels come from the cells to the
            // right of the header on the same row, read as displayed text.
            string[] indexes = new string[curRegion.Columns.Count];
            for (int i = 1; i <= indexes.Length; i++)
            {
                object objValue = range.Offset[0, i].Text;
                indexes[i - 1] = objValue.ToString();
            }
            // Blank labels are dropped, so indexes.Length can be smaller than the region width.
            // That length sets how many value cells are read for each URI row.
            indexes = indexes.Where(val => !string.IsNullOrEmpty(val)).ToArray();
            // When the save dialog is enabled, a False answer cancels the whole save before
            // anything is sent. A True answer leaves the typed text in reason for later use.
            if (OfficeSettings.ShowSaveDialog)
            {
                //get message from user.
                bResult = MyApp.Manager.ShowSaveReason(ref reason);
                if (bResult == TriState.False)
                    return;
            }

            try
            {
                // The URI collection is registered before the loop. FindMax then works on the same
                // excelUris dictionary that the loop reads positions from.
                AddNewGDToCollection(allUris, rng, true);
                StringCollection retUrisCollection = new StringCollection();
                FindMax(excelUris);

                for (int i = 0; i < allUris.Count; i++)
                {
                    // get the Uri and version info and include in Comment 
                    ModelUri mUri;
                    // For an alias URI the model URI comes from the validated entry at the same
                    // index, not from the alias text in the sheet.
                    if (UriBase.IsAliasUri(allUris[i]))
                        mUri = new ModelUri(validatedUris[i]);
                    else
                        mUri = new ModelUri(allUris[i]);

                    // The first sheet position recorded for this URI decides its row. Its comments
                    // go in the cell endUriIndex + 1 rows below the header, and its values start
                    // one column to the right of that cell.
                    long endUriIndex = GetAllUriIndexes(excelUris[allUris[i]])[0];

                    if (OfficeSettings.ShowSaveDialog)
                        if (bResult == TriState.True)
                            mUri.SetParameter("ModifiedReason", reason);

                    // A URI without a version part gets an incorrect-URI comment and is skipped. A
                    // URI whose version and profile parts are both missing from validatedUris is
                    // skipped with no comment at all.
                    if (mUri.GetVersionUri() == null)
                        range.Offset[endUriIndex + 1, 0].AddCellComment(ResModule.LoadString("IDS_INCORRECTURI"));
                    else if (validatedUris.ContainsStartingWith(mUri.GetVersionUri()) || (mUri.GetProfileUri() != null && validatedUris.ContainsStartingWith(mUri.GetProfileUri())))
                    {
                        // Only model or alias URIs that are not dated copies and carry no
                        // Conversion parameter can be saved. Every other URI gets a save-failed
                        // comment on its row.
                        if ((UriBase.IsModelOrAliasUri(allUris[i]) && (!mUri.IsDatedCopy) && (!mUri.HasParameter("Conversion"))) == false)
                            range.Offset[endUriIndex + 1, 0].AddCellComment(ResModule.LoadString("IDS_SAVEFAILED"));
                        else
                        {
                            string savingUri = mUri.GetUri();
                            // The value cells for this row span exactly indexes.Length columns.
                            // The reason parameter was set on mUri before savingUri was taken from
                            // it. A null result leaves this row out of both collections.
                            var normeZa = RefreshCurveData(savingUri, range.Offset[endUriIndex + 1, 1].Resize[1, indexes.Length], indexes, false, options.ReplaceValue);
                            if (normeZa != null)
                            {
                                normeZas.Add(normeZa);
                                retUrisCollection.Add(savingUri);
                            }
                        }
                    }
                }

                // If not a single row produced curve data, a warning is shown and nothing is sent
                // to the API.
                if (normeZas.Count == 0)
                {
                    TaskDialog.Show(ResModule.LoadString("IDS_SAVEFAILED") + ResModule.LoadString("IDS_NODATAVALIDFORSAVES"), TaskDialogIcon.Warning, TaskDialogButton.Ok);
                    return;
                }

                // Rows with an invalid URI or a refused save are not added to normeZas, so any
                // shortfall means a partial save.
                if (normeZas.Count != allUris.Count)
                    TaskDialog.Show(ResModule.LoadString("IDS_SOMESAVEFAILED"), TaskDialogIcon.Warning, TaskDialogButton.Ok);

                if (normeZas.Count == 0)
                    return;

                //Set curve normeza
                SetCurveNormeZas(reason, normeZas, retUrisCollection);

                // SetCurveNormeZas reports failure through MyApp.API rather than by throwing, so
                // the flag is checked after the call.
                if (MyApp.API.HasException)
                {
                    // Success is reported only when neither the batch call nor anything earlier in
                    // the try block failed.
                    TaskDialog.Show(ResModule.LoadString("IDS_REFRESHDATAFAILED", string.Empty), MyApp.API.Exception, TaskDialogIcon.Error, TaskDialogButton.Ok);
                    return;
                }
                
                TaskDialog.Show(ResModule.LoadString("IDS_SAVEDEFFECTIVE"), TaskDialogIcon.Warning, TaskDialogButton.Ok);
            }
            catch (Exception ex)
            {
                // Any exception thrown in the try block is logged at Verbose level and shown to
                // the user. No partial result is returned.
                Logger.Add(LoggingLevel.Verbose, ex, "Error in saving horizontal curve data");
                TaskDialog.Show("Refresh Data", ResModule.LoadString("IDS_REFRESHDATAFAILED", string.Empty), ex);
            }
        }

        /// <summary>
        /// Saves all data from Horizontal Recorder
        /// </summary>
        /// <param name="range"><see cref="Excel.Range"/> to refresh</param>
        private static ExceptionEventArgs SaveHorizontalCurveSeriesData(Excel.Range range, StringCollection validatedUris, Dictionary<string, List<ExcelUri>> uriIndexes, string rangeUri, DateTime[] indexes, bool overWrite, int valuesCount, SelectDataOptions options, string modifiedReason = "")
        {
            // bResult stays Default throughout this method. The reason arrives as modifiedReason
            // and goes to SetCurveNormeZas as the status of each curve.
            NormeZas normeZas = new NormeZas();
            TriState bResult = TriState.Default;
            StringCollection allUris = new StringCollection(uriIndexes.Keys.ToArray());

            //Process uris and call SetCurveNormeZas with these
            try
            {
                StringCollection retUrisCollection = new StringCollection();
                for (int i = 0; i < allUris.Count; i++)
                {

                    // get the Uri and version info and include in Comment 
                    ModelUri mUri;
                    if (UriBase.IsAliasUri(allUris[i]))
                        mUri = new ModelUri(validatedUris[i]);
                    else
                        mUri = new ModelUri(allUris[i]);
                    // The row offset works as in SaveHorizontalCurveData: row endUriIndex + 1
                    // below range, values starting one column right. Here the row is valuesCount
                    // cells wide and the tenors are the supplied dates.
                    long endUriIndex = GetAllUriIndexes(uriIndexes[allUris[i]])[0];

                    if (OfficeSettings.ShowSaveDialog)
                        if (bResult == TriState.True)
                            mUri.SetParameter("ModifiedReason", modifiedReason);

                    //ignore the corresponding col Row, as the indexes are already given. 
                    var curveUri = mUri.GetVersionUri() != null && validatedUris.ContainsStartingWith(mUri.GetVersionUri()) ? mUri.GetVersionUri() : mUri.GetProfileUri();
                    // curveUri is the version URI when validatedUris has an entry starting with
                    // it, and the profile URI otherwise. The row is handled only if the chosen URI
                    // also starts some validated entry.
                    if (curveUri != null && validatedUris.ContainsStartingWith(curveUri))
                    {
                        // For a plain URI, the first validated entry that starts with curveUri
                        // supplies the parameters, including BaseType. For an alias, valUri is the
                        // alias text itself.
                        var valUri = !UriBase.IsAliasUri(allUris[i]) ?
                            new ModelUri(validatedUris.StartingWith(curveUri).First()) :
                            new ModelUri(allUris[i]);

                        BaseType dataBaseType;
                        // For an alias, mUri's address is replaced by the alias, while the
                        // parameters of the validated URI it was built from are copied back on.
                        // The saved URI therefore keeps the alias and the validated parameters.
                        if (UriBase.IsAliasUri(allUris[i]))
                        {
                            curveUri = mUri.GetUri();
                            mUri.SetUri(valUri.GetUri());
                            mUri.SetParameters(new ModelUri(curveUri).GetParameters());
                            // A missing BaseType parameter means BaseType.None. A value that is
                            // not a BaseType name makes Enum.Parse throw, which ends the loop in
                            // the catch block.
                            dataBaseType = mUri.HasParameter("BaseType") ? (BaseType)Enum.Parse(typeof(BaseType), mUri.GetParameter("BaseType")) : BaseType.None;
                        }
                        else dataBaseType = valUri.HasParameter("BaseType") ? (BaseType)Enum.Parse(typeof(BaseType), valUri.GetParameter("BaseType")) : BaseType.None;

                        // Only series base types are refreshed. Other rows are skipped without a
                        // comment.
                        if (dataBaseType.IsSeries())
                        {
                            // Every row is refreshed against the same rangeUri and the same index
                            // dates, and only its cell range differs.
                            var normeZa = RefreshHorizontalNormeZa(rangeUri, range.Offset[endUriIndex + 1, 1].Resize[1, valuesCount], indexes, dataBaseType, overWrite, false, options.ReplaceValue);
                            if (normeZa != null)
                            {
                                normeZas.Add(normeZa);
                                retUrisCollection.Add(mUri.GetUri());
                            }
                        }
                    }
                }

                // When no row qualifies, nothing is sent and the method returns null.
                if (normeZas.Count != 0)
                {
                    //Set curve normeza
                    SetCurveNormeZas(modifiedReason, normeZas, retUrisCollection);

                    if (MyApp.API.HasException)
                    {
                        // The API's failure is handed back to the caller instead of being shown
                        // here. A null return covers success, no qualifying rows, and an exception
                        // caught below.
                        return MyApp.API.Exception;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Verbose, ex, "Error in saving horizontal curve series data");
                TaskDialog.Show("Refresh Data", ResModule.LoadString("IDS_REFRESHDATAFAILED", string.Empty), ex);
            }
            // The catch block has already shown its own dialog, so the caller also gets null in
            // that case.
            return null;
        }

        /// <summary>
        /// Set up source and sourceStatus for CurveDataB
        /// </summary>
        /// <param name="modifiedReason">User-specified reason to enter into the database</param>
        /// <param name="normeZas">contains the curve data</param>
        /// <param name="newUris">list of uris</param>
        private static void SetCurveNormeZas(string modifiedReason, NormeZas normeZas, StringCollection newUris)
        {
            StringCollection sources = new StringCollection();
            StringCollection statuses = new StringCollection();

            foreach (NormeZa normeZa in normeZas)
            {
                // sources and statuses run parallel to normeZas and newUris, one entry per saved
                // curve. The reason becomes the status of each curve.
                sources.Add(string.Empty);
                statuses.Add(modifiedReason);            
            }

            // newUris, normeZas, sources and statuses are passed as parallel collections. newUris
            // must hold one URI for each NormeZa, in the same order.
            MyApp.API.SetVeldeliaCurveDatas(newUris, normeZas, sources, statuses);
        }

        /// <summary>
        /// Sets data on Veldelia Curve format for saving purposes
        /// </summary>
        /// <param name="uri">Uri of detail sheet</param>
        /// <param name="indexes">tenors collection</param>
        /// <param name="excelData">values</param>
        /// <returns>NormeZa</returns>
        private static NormeZa SetValuesToCurveData(string uri, string[] indexes, object[,] excelData)
        {
            StringVector tenors = new StringVector();
            CurveData curveData = new CurveData();
            NumericVector values = new NumericVector();
            NormeZa normeZa = new NormeZa();
            StringVector sourcesVect = new StringVector();
            int size = 0;
            // All three vectors are sized from indexes, so excelData must have no more rows than
            // there are tenors. Otherwise the value loop throws and is caught below.
            tenors.Data = new string[indexes.Length];
            sourcesVect.Data = new string[indexes.Length];
            values.Data = new double[indexes.Length];

            try
            {
                // cD stays null when no data for this URI was loaded before. Every source then
                // becomes "GdmOfficeAddin".
                CurveData cD = null;
                // _NormeZas holds data loaded earlier for this URI, so existing sources can be
                // kept.
                if (_NormeZas.Count > 0)
                {
                    if (_NormeZas.ContainsKey(uri))
                        cD = _NormeZas[uri].CurveData;
                }
                if (cD != null)
                    size = cD.Sources.Size;
                for (int i = 0; i < tenors.Data.Length; i++)
                {
                    //save curve data exactly as user viewed it. don't reset sources for out of range Tenors.
                    tenors.Data[i] = indexes[i];
                    // A source is kept only if the cached curve has more than i sources and its
                    // source for this tenor starts with "Unseen", compared without regard to case.
                    // Every other tenor is marked as coming from the add-in.
                    if (cD != null && size > i && cD.GetSource(indexes[i]) != null && cD.GetSource(indexes[i]).StartsWith("Unseen", StringComparison.OrdinalIgnoreCase))
                        sourcesVect.Data[i] = cD.GetSource(indexes[i]);
                    else
                        sourcesVect.Data[i] = "GdmOfficeAddin";
                }
                tenors.RangeUri = "range://1/" + indexes.Length.ToString();
                curveData.Tenors = tenors;
                curveData.Sources = sourcesVect;

                // Only column 1 of each excelData row is read, and row i fills value slot i.
                for (int i = 0; i < excelData.GetLength(0); i++)
                {
                    // A cell becomes a number only if IsNumeric accepts it, it is not negative
                    // infinity, and its text is not "true". Anything else, blanks included, is
                    // stored as NaN.
                    if ((Information.IsNumeric(excelData[i, 1])) && (Convert.ToDouble(excelData[i, 1]).Equals(Double.NegativeInfinity) == false) && excelData[i, 1].ToString().Equals("true",StringComparison.OrdinalIgnoreCase) ==false)
                        values.Data[i] = Convert.ToDouble(excelData[i, 1]);
                    else
                        values.Data[i] = Double.NaN;
                }
                values.RangeUri = "range://1/" + indexes.Length.ToString();
                curveData.Values = values;
                normeZa.CurveData = curveData;

            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Verbose, ex, "Error in setting values to curve data");
            }
            return normeZa;
        }

        /// <summary>
        /// Loads the Matrix
        /// </summary>
        /// <param name="range">Current Range</param>
        /// <param name="excelUris">Uris placed in the sheet</param>
        /// <param name="options">Options for placing the data</param>
        private static bool LoadMatrixData(Excel.Range range, Dictionary<string, List<ExcelUri>> excelUris, SelectDataOptions options)
        {
            // The matrix comes from the first selected matrix. normeZas is then replaced with
            // the whole selection, so normeZas[0] below is the first selected item, which need
            // not be that matrix.
            NormeZas normeZas = new NormeZas(MyApp.Manager.SelNormeZas.GetMatrices());
            // matrix is null when the selection holds no matrix. In that case only the exception
            // branch at the end can do anything.
            MatrixData matrix = normeZas.Count > 0 ? normeZas[0].MatrixData : null;
            bool gotError = false;
            try
            {
                //place matrix to the right of the given cell.
                range = range.Offset[0, 1];
                
                if (OfficeSettings.WrapText)
                    range.WrapText = true;

                normeZas = MyApp.Manager.SelNormeZas;

                if (matrix != null)
                {
                    PropertyTable pTable = null;

                    // Model properties are fetched only when a header with custom names is wanted.
                    // Otherwise pTable stays null for GetNormeZaProperties.
                    if (options.ShowHeader && DataProperties.HasCustomNames(options.SelHeader))
                        pTable = MyApp.API.GetAllModelProperties(new StringCollection(normeZas[0].ModelUri, " ", SplitOptions.None));

                    NumericVector valuesValues = matrix.Values;
                    StringCollection rowColl = matrix.RowNames;
                    StringCollection colColl = matrix.ColumnNames;
                    double[] values = valuesValues.Data;

                    if (rowColl.Count > 0 && colColl.Count > 0)
                    {
                        // Rows, columns and data are built as 2-D object arrays so that each one
                        // can be written to its Excel range in a single assignment.
                        object[,] data = new object[rowColl.Count, colColl.Count];
                        object[,] rows = new object[rowColl.Count, 1];
                        object[,] cols = new object[1, colColl.Count];

                        for (int cnt = 0; cnt < rowColl.Count; cnt++)
                            rows[cnt, 0] = rowColl[cnt];

                        for (int cnt = 0; cnt < colColl.Count; cnt++)
                            cols[0, cnt] = colColl[cnt];

                        for (int cnt = 0; cnt < rowColl.Count; cnt++)
                        {
                            for (int cnt1 = 0; cnt1 < colColl.Count; cnt1++)
                            {
                                // Values are stored row by row. In a 2 x 3 matrix, row 1 and
                                // column 2 read values[1 * 3 + 2] = values[5]. Missing values are
                                // replaced by options.ReplaceValue.
                                double dospace = values[cnt * colColl.Count + cnt1];
                                if (dospace.IsMissing() == false)
                                    data[cnt, cnt1] = dospace;
                                else
                                    data[cnt, cnt1] = options.ReplaceValue;
                            }
                        }

                        // The block needs the URI cell plus rowCount rows below and colCount
                        // columns to the right. Example: 10 rows starting at row 1,048,570 give
                        // 1,048,581, which is past a 1,048,576-row sheet, so nothing is written
                        // and false is returned.
                        int rowEnd = range.Row + rowColl.Count + 1;
                        int colEnd = range.Column + colColl.Count + 1;
                        if (rowEnd > range.Worksheet.Rows.Count)
                        {
                            TaskDialog.Show(ResModule.LoadString("IDS_OUTOFBOUNDS", rowEnd, range.Worksheet.Rows.Count), TaskDialogIcon.Exclamation, TaskDialogButton.Ok);
                            return false;
                        }
                        if (colEnd > range.Worksheet.Columns.Count)
                        {
                            TaskDialog.Show(ResModule.LoadString("IDS_OUTOFBOUNDS", colEnd, range.Worksheet.Columns.Count), TaskDialogIcon.Exclamation, TaskDialogButton.Ok);
                            return false;
                        }

                        // Clearing starts one row below and one column right of the URI cell and
                        // runs to the last row and column of the sheet.
                        if (options.ClearContents)
                            range.Offset[1, 1].Resize[range.Worksheet.Rows.Count - range.Row, range.Worksheet.Columns.Count - range.Column].ClearCells();

                        // The corner cell holds the URI. Its key is the first selected item's Tag,
                        // which must be present in excelUris.
                        range.Value2 = excelUris[normeZas[0].Tag.ToString()][0].Uri;

                        // A header is written or removed only when a row exists above. An old
                        // GdmHeader formula is cleared when headers are turned off.
                        if (range.Row != 1)
                        {
                            Excel.Range headerCell = range.Offset[-1, 0];
                            if (options.ShowHeader)
                            {
                                string headerHyperlink = string.Empty;
                                string header = GetNormeZaProperties(normeZas[0], pTable, options.SelHeader, ref headerHyperlink, true);
                                // The link's display text is the header, unless the header holds
                                // nothing after its first character. In that case the link address
                                // is shown.
                                if (string.IsNullOrEmpty(headerHyperlink) == false)
                                    headerCell.Worksheet.Hyperlinks.Add(headerCell, headerHyperlink, Type.Missing, Type.Missing, (header.Remove(0, 1) == string.Empty) ? headerHyperlink : header);
                                else
                                    headerCell.Value2 = header;
                            }
                            else if (headerCell.HasFormula == true && headerCell.Formula.ToString().IsFunction("GdmHeader"))
                                headerCell.ClearContents();
                        }

                        //Save the Origin in 
                        if (range.Column != 1)
                            range.Offset[0, -1].Value2 = string.IsNullOrEmpty(options.OriginalRange) ? options.Range : options.OriginalRange;

                        // Column names go to the right of the corner cell, row names below it, and
                        // values diagonally below-right of it.
                        AddInfoComment(normeZas[0], range, false);

                        //Adding the Column Names
                        range.Offset[0, 1].Resize[1, colColl.Count].Value2 = cols;

                        //Adding the Row Names
                        range.Offset[1, 0].Resize[rowColl.Count, 1].Value2 = rows;

                        //Adding the Matrix
                        Excel.Range rangeData = range.Offset[1, 1].Resize[rowColl.Count, colColl.Count];


                        PlaceValues(rangeData, data);
                        // AutoFormat is skipped for a one-cell matrix.
                        if (rangeData.Count != 1) //this hangs if range has only one cell 
                            rangeData.AutoFormat(Excel.XlRangeAutoFormat.xlRangeAutoFormatNone, true, false, false, false, false, false);

                        // Precision -1 means the General number format.
                        rangeData.NumberFormat = (options.Precision != -1) ? OfficeGlobals.GetNumberFormat(options.Precision) : "General";

                        //Adding hidden Name
                        MyApp.ExcelApp.AddRegion(options.Name, range.Resize[rowColl.Count + 1, colColl.Count + 1]);
                    }
                }
                else if (normeZas[0].HasException)
                {
                    // With no matrix and a failed first item, the URI and its exception are
                    // written to the cell, and the cell is recorded among the exception cells.
                    range.Value2 = excelUris[normeZas[0].Tag.ToString()][0].Uri;
                    range.AddCellComment(normeZas[0].Exception);
                    gotError = true;
                    MyApp.Manager.ExceptionCells.Add(range);
                }

            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Verbose, ex, "Error while loading matrix data");
            }
            // Returns true only through the exception branch. Bounds failures, success, an empty
            // matrix and caught errors all return false.
            return gotError;
        }

        /// <summary>
        /// Saves the Matrix
        /// </summary>
        /// <param name="range"></param>
        /// <param name="uri"></param>
        private static void SaveMatrixData(Excel.Range range, string uri)
        {
            TriState bResult = TriState.Default;
            string reason = string.Empty;
            // range must be the corner cell of a block laid out as LoadMatrixData writes it: the
            // first row name directly below and the first column name directly to the right.
            if (range.Offset[1, 0].Value2 == null || range.Offset[0, 1].Value2 == null)
            {
                TaskDialog.Show(ResModule.LoadString("IDS_INCORRECTMATRIXFORMAT"), TaskDialogIcon.Warning, TaskDialogButton.Ok);
                return;
            }

            if (OfficeSettings.ShowSaveDialog)
            {
                //get message from user.
                bResult = MyApp.Manager.ShowSaveReason(ref reason);
                if (bResult == TriState.False)
                    return;
            }

            try
            {
                StringCollection rows = new StringCollection();
                StringCollection columns = new StringCollection();

                NumericVector valuesValues = new NumericVector();
                MatrixData matrixData = new MatrixData();

                //get rownames
                Excel.Range tmpRange = range.Offset[1, 0];
                // Row names are read downward until the first empty cell. Names in rows 2 to 4
                // with row 5 blank give three rows.
                while (tmpRange.Value2 != null)
                {
                    rows.Add(tmpRange.Value2.ToString());
                    tmpRange = tmpRange.Offset[1, 0];
                }
                //get Colnames
                tmpRange = range.Offset[0, 1];
                // Column names are read rightward the same way. A blank name cell ends the matrix
                // at that column.
                while (tmpRange.Value2 != null)
                {
                    columns.Add(tmpRange.Value2.ToString());
                    tmpRange = tmpRange.Offset[0, 1];
                }

                //get matrix
                double[] values = new double[rows.Count * columns.Count];
                for (int i = 0; i < rows.Count; i++)
                {
                    for (int j = 0; j < columns.Count; j++)
                    {
                        tmpRange = range.Offset[1 + i, 1 + j];
                        // Empty cells, non-numeric cells, NaN and negative infinity are all stored
                        // as NaN, in the same row-major order that LoadMatrixData reads.
                        if (tmpRange.Value2 == null || !Information.IsNumeric(tmpRange.Value2) || double.IsNaN(Convert.ToDouble(tmpRange.Value2)) || double.IsNegativeInfinity(Convert.ToDouble(tmpRange.Value2)))
                            values[(i * columns.Count) + j] = Double.NaN;
                        else
                            values[(i * columns.Count) + j] = Convert.ToDouble(tmpRange.Value2);
                    }
                }
                valuesValues.Data = values;

                //check the existing data before setting values
                NormeZas gDatas = MyApp.API.GetNormeZas(new StringCollection { uri });
                // The save continues only when fetching this URI returns nothing or reports an
                // exception. If data already loads without error, the corner cell gets a
                // save-failed comment and nothing is written.
                if (gDatas.Count > 0 && gDatas[0].HasException == false)
                    {
                        range.AddCellComment(ResModule.LoadString("IDS_SAVEFAILED"));
                        return;
                    }

                matrixData.Values = valuesValues;
                matrixData.RowNames = rows;
                matrixData.ColumnNames = columns;
                ModelUri mUri = new ModelUri(uri);

                // The URI must carry an on-date, or the save is refused with a warning.
                if (mUri.HasOnDate == false)
                {
                    TaskDialog.Show(ResModule.LoadString("IDS_SAVEFAILED") + ResModule.LoadString("IDS_MUSTHAVEONDATE"), TaskDialogIcon.Warning, TaskDialogButton.Ok);
                    return;
                }

                if (OfficeSettings.ShowSaveDialog)
                    if (bResult == TriState.True)
                        mUri.SetParameter("ModifiedReason", reason);

                // SetMatrixData reports failure through MyApp.API, so the flag is checked straight
                // after the call.
                MyApp.API.SetMatrixData(mUri.GetUri(), matrixData);

                if (MyApp.API.HasException)
                {
                    TaskDialog.Show("Refresh Data", ResModule.LoadString("IDS_REFRESHDATAFAILED", "matrix"), MyApp.API.Exception);
                    return;
                }
                else
                    TaskDialog.Show(ResModule.LoadString("IDS_SAVEDEFFECTIVE"), TaskDialogIcon.Warning, TaskDialogButton.Ok);
            }
            catch (Exception ex)
            {
                // Exceptions here are only logged, so the user sees no dialog for them.
                Logger.Add(LoggingLevel.Verbose, ex, "Error while saving matrix data ");
            }
        }       
        #endregion
    }
}
