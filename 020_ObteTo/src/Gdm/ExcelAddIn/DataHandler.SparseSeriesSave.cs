/*
 * Moves sparse series between an Excel sheet and the data core. A save reads date indexes from the
 * cells beside the anchor cell and resolves each URI to a model URI and base type. It then turns
 * that URI's cells into a typed sparse series and passes all collected series, with their URIs, to
 * MyApp.API.SetNormeZas in one call. The vertical and horizontal saves mirror each other: one
 * reads dates down a column with values per column, the other dates along a row with values per
 * row. Numeric cells go through AddValidSparseDataToColln, whose static answer to the bad-value
 * prompt applies to every series and can make a refresh return null, leaving that series out.
 */
namespace ObteTo.Gdm.ExcelAddIn
{
    #region using...

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ObteTo.Gdm.API;
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;
    using ObteTo.Gdm.Extensibility;
    using ObteTo.DataLibrary;

    using Microsoft.Office.Interop.Excel;
    using Ixbetia.WinACL;

    #endregion

    /**
     * <summary>
     * Provides tools to deal with horizontal and vertical series data from different sources, such as
     * ObteTo data project models and Excel ranges.
     * </summary>
     * 
     */
    internal static partial class DataHandler
    {
        #region private methods

        /**
         * <summary>
         * Refreshes Excel, horizontal, sparse series data.
         * </summary>
         */
        private static NormeZa RefreshHorizontalSparseData(Range range, DateTime[] indexes, BaseType baseType)
        {
            // Indexes that fall in a local clock gap, such as a skipped daylight-saving hour, are
            // dropped so the series holds only times that exist locally.
            NormeZa _NormeZa = new NormeZa();
            List<DateTime> _Indexes = indexes.Where(k => !TimeZoneInfo.Local.IsInvalidTime(k)).ToList();

            try
            {
                int _Index = 0;
                // _Count is taken before the range shrinks to its first cell; every later cell is
                // reached as an offset from that cell, so indexes must hold at least _Count
                // entries.
                int _Count = range.Columns.Count;

                range = range.Resize[1, 1];

                switch (baseType)
                {
                    case BaseType.String:
                        List<string> _StringValues = new List<string>();

                        for (; _Index < _Count; _Index++)
                        {
                            object _ExcelData = range.Offset[0, _Index].Value2;

                            // A value is kept only when its index survived the filter, so the
                            // value list stays as long as _Indexes. For example, 5 columns with
                            // the third date in a gap give 4 indexes and 4 values. Empty cells
                            // become empty strings.
                            if ((!TimeZoneInfo.Local.SupportsDaylightSavingTime) || (_Indexes.Contains(indexes[_Index])))
                                _StringValues.Add(_ExcelData?.ToString() ?? string.Empty);
                        }

                        _NormeZa.SparseStringSeries = new SparseStringSeries(_Indexes, _StringValues.ToArray());
                        break;

                    case BaseType.Numeric:
                        List<double> _DoubleValues = new List<double>();

                        for (; _Index < _Count; _Index++)
                        {
                            if ((!TimeZoneInfo.Local.SupportsDaylightSavingTime) || (_Indexes.Contains(indexes[_Index])))
                            {
                                // A false result means the user refused to replace a bad cell, so
                                // the whole series is abandoned with null and the caller leaves it
                                // out.
                                if (!AddValidSparseDataToColln(
                                    range.Offset[0, _Index].Value2,
                                    ref _DoubleValues
                                    ))
                                    return null;
                            }
                        }

                        _NormeZa.SparseNumericSeries = new SparseNumericSeries(_Indexes, _DoubleValues.ToArray());
                        break;

                    case BaseType.DateTime:
                        List<DateTime> _DateTimeValues = new List<DateTime>();

                        for (; _Index < _Count; _Index++)
                        {
                            if ((!TimeZoneInfo.Local.SupportsDaylightSavingTime) || (_Indexes.Contains(indexes[_Index])))
                            {
                                object _ExcelData = range.Offset[0, _Index].Value2;

                                // Serial numbers convert as OLE Automation dates and date-like
                                // text is parsed. Anything else is stored as DateTime.MinValue
                                // rather than dropped, which keeps values aligned with indexes.
                                if (_ExcelData is double _Date)
                                    _DateTimeValues.Add(DateTime.FromOADate(_Date));
                                else if (Information.IsDate(_ExcelData))
                                    _DateTimeValues.Add(Convert.ToDateTime(_ExcelData));
                                else
                                    _DateTimeValues.Add(DateTime.MinValue);
                            }
                        }

                        _NormeZa.SparseDateSeries = new SparseDateSeries(_Indexes, _DateTimeValues.ToArray());
                        break;

                    case BaseType.Boolean:
                        List<bool> _BooleanValues = new List<bool>();

                        for (; _Index < _Count; _Index++)
                        {
                            if ((!TimeZoneInfo.Local.SupportsDaylightSavingTime) || (_Indexes.Contains(indexes[_Index])))
                            {
                                object _ExcelData = range.Offset[0, _Index].Value2;

                                // Boolean cells and the exact strings True/False convert directly.
                                // Any nonzero number counts as true, so 2 or -1 give true, while
                                // 0, blank and other text give false.
                                if (_ExcelData != null
                                    && (_ExcelData.ToString() == bool.TrueString || _ExcelData.ToString() == bool.FalseString)
                                )
                                    _BooleanValues.Add(Convert.ToBoolean(_ExcelData));

                                else if (Information.IsNumeric(_ExcelData) && Convert.ToDouble(_ExcelData) != 0.0)
                                    _BooleanValues.Add(Convert.ToBoolean(bool.TrueString));

                                else
                                    _BooleanValues.Add(Convert.ToBoolean(bool.FalseString));
                            }
                        }

                        _NormeZa.SparseBooleanSeries = new SparseBooleanSeries(_Indexes, _BooleanValues.ToArray());
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged and the NormeZa is still returned. It lacks the
                // failing case's series, because each series is assigned only after its loop
                // completes.
                Logger.Add(LoggingLevel.Error, ex, "Error while refreshing horizontal sparse series data");
            }

            return _NormeZa;
        }

        /**
         * <summary>
         * Add valid value to list of double type for Sparse data.
         * </summary>
         */
        private static bool AddValidSparseDataToColln(object excelData, ref List<double> doubleValues)
        {
            // A cell is rejected when it is non-empty and either not numeric or negative infinity;
            // an empty cell goes to the else branch and becomes NaN.
            if ((excelData != null) && (!Information.IsNumeric(excelData) || Convert.ToDouble(excelData).Equals(double.NegativeInfinity)))
            {
                // _IsError and _WrongValueResult are static, so the warning shows only while
                // _IsError is false. This method never clears _IsError, so later bad cells in any
                // series reuse the stored answer.
                if (!_IsError)
                {
                    _WrongValueResult = TaskDialog.Show(ResModule.LoadResString(135), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No);
                    _IsError = true;
                }

                // Yes stores NaN in place of the bad cell; No returns false, which makes
                // RefreshHorizontalSparseData return null.
                if (_WrongValueResult == TaskDialogButton.Yes)
                    doubleValues.Add(double.NaN);
                else
                    return false;
            }

            else
            {
                doubleValues.Add((excelData != null) ? Convert.ToDouble(excelData) : double.NaN);
            }

            return true;
        }

        /**
         * <summary>
         * Saves Excel, vertical, sparse series data back to the data core.
         * </summary>
         * 
         * <param name="range">The Excel range of the cells where the Excel sparsed data is.</param>
         * <param name="uriIndexes">The collection of URIs and their indexes in Excel range.</param>
         * <param name="validatedUris">The collection of ol URIs.</param>
         */
        private static void SaveVerticalSparseSeriesData(Range range, Dictionary<string, List<ExcelUri>> uriIndexes, StringCollection validatedUris)
        {
            // _Reason stays empty unless the save-reason dialog fills it; an empty reason is never
            // written as a parameter.
            string _Reason = string.Empty;
            NormeZas _NormeZas = new NormeZas();
            // Position i in _Uris also picks validatedUris[i] for alias URIs, so the dictionary
            // key order and the validated list are read as parallel.
            StringCollection _Uris = new StringCollection(uriIndexes.Keys.ToArray());
            Range _DataRange = range.CurrentRegion.Rows;

            try
            {
                // _Relative counts rows from the region's top down to and including the anchor
                // row. For example, a region starting at row 3 with the anchor at row 5 gives 3,
                // so a 10-row region leaves 7 data rows starting at row 6.
                int _Relative = (range.Row - range.CurrentRegion.Resize[1, 1].Row) + 1;

                // When the anchor is the region's last row there is nothing to save, and returning
                // here keeps Resize from getting a zero row count.
                if ((_DataRange.Rows.Count - _Relative) == 0)
                    return;

                _DataRange = _DataRange.Resize[_DataRange.Rows.Count - _Relative, _DataRange.Columns.Count];
                _DataRange = _DataRange.Offset[_Relative, 0];

                DateTime[] _Indexes = new DateTime[_DataRange.Rows.Count];

                // Dates come from the anchor column, one per data row. The first cell that is not
                // a date cancels the whole save with a message before anything is sent.
                for (int i = 1; i <= _DataRange.Rows.Count; i++)
                {
                    object _ExcelData = range.Offset[i, 0].Text;

                    if (_ExcelData is double _Date)
                        _Indexes[i - 1] = DateTime.FromOADate(_Date);
                    else if (Information.IsDate(_ExcelData))
                        _Indexes[i - 1] = Convert.ToDateTime(_ExcelData);
                    else
                    {
                        TaskDialog.Show(ResModule.LoadResString(143), TaskDialogIcon.Information);
                        return;
                    }
                }

                // The reason prompt runs only once every date has parsed; a False answer cancels
                // the save.
                if (OfficeSettings.ShowSaveDialog && MyApp.Manager.ShowSaveReason(ref _Reason) == TriState.False)
                    return;

                StringCollection _UpdatedUris = new StringCollection();

                for (int i = 0; i < _Uris.Count; i++)
                {
                    // For an alias, the validated entry at the same position supplies the resolved
                    // URI; other URIs are parsed as they stand.
                    ModelUri _ModelUri =
                        UriBase.IsAliasUri(_Uris[i])
                        ? new ModelUri(validatedUris[i])
                        : new ModelUri(_Uris[i])
                        ;

                    // Only the first index of the URI is used; it counts columns right of the
                    // anchor, so the header sits at offset _Index + 1 with values below it.
                    long _Index = GetAllUriIndexes(uriIndexes[_Uris[i]])[0];

                    // Non-model URIs and URIs with conversion parameters are not saved; their
                    // header cell gets a comment instead.
                    if (!UriBase.IsModelOrAliasUri(_Uris[i]) || _ModelUri.HasConversionParameters)
                        range.Offset[0, _Index + 1].AddCellComment(ResModule.LoadResString(153));

                    else
                    {
                        if (OfficeSettings.ShowSaveDialog && _Reason != string.Empty)
                            _ModelUri.SetParameter("ModifiedReason", _Reason);

                        // The version URI is preferred when some validated URI starts with it;
                        // otherwise the profile URI is tried. A null or unmatched result skips
                        // this URI without a message.
                        string _Uri =
                            (_ModelUri.GetVersionUri() != null && validatedUris.ContainsStartingWith(_ModelUri.GetVersionUri(), true))
                            ? _ModelUri.GetVersionUri()
                            : _ModelUri.GetProfileUri()
                            ;

                        if (_Uri != null && validatedUris.ContainsStartingWith(_Uri, true))
                        {
                            // For a plain URI, the first validated URI with the matched prefix
                            // supplies the stored parameters; for an alias, the alias itself is
                            // the main URI.
                            ModelUri _MainModelUri =
                                (!UriBase.IsAliasUri(_Uris[i]))
                                ? new ModelUri(validatedUris.StartingWith(_Uri, true).First())
                                : new ModelUri(_Uris[i])
                                ;

                            BaseType _BaseType;
                            if (UriBase.IsAliasUri(_Uris[i]))
                            {
                                // The resolved address is kept in _Uri, the alias address is set
                                // back, and the resolved URI's parameters are reapplied. The
                                // series is therefore saved under the alias with the resolved
                                // parameters.
                                _Uri = _ModelUri.GetUri();
                                _ModelUri.SetUri(_MainModelUri.GetUri());
                                _ModelUri.SetParameters(new ModelUri(_Uri).GetParameters());

                                // A missing BaseType gives None for an alias but Numeric for a
                                // plain URI. Enum.Parse throws on an unknown name, which ends the
                                // whole save in the catch below.
                                _BaseType =
                                    (_ModelUri.HasParameter("BaseType"))
                                    ? (BaseType)Enum.Parse(typeof(BaseType), _ModelUri.GetParameter("BaseType"))
                                    : BaseType.None;
                            }
                            else
                            {
                                _BaseType =
                                    (_MainModelUri.HasParameter("BaseType"))
                                    ? (BaseType)Enum.Parse(typeof(BaseType), _MainModelUri.GetParameter("BaseType"))
                                    : BaseType.Numeric;
                            }

                            // Only sparse base types are saved here; others are skipped without a
                            // message.
                            if (_BaseType.IsSparse())
                            {
                                // Values are read from the column under the header, one cell per
                                // date index.
                                NormeZa _NormeZa =
                                    RefreshVerticalSparseData(
                                    range.Offset[1, _Index + 1].Resize[_DataRange.Rows.Count, 1],
                                    _Indexes,
                                    _BaseType
                                    );

                                // _UpdatedUris and _NormeZas are appended together so they stay in
                                // step for SetNormeZas.
                                if (_NormeZa != null)
                                {
                                    _NormeZas.Add(_NormeZa);
                                    _UpdatedUris.Add(_ModelUri.GetUri());
                                }
                            }
                        }
                    }
                }

                // When no series qualified, a message is shown and the API is not called.
                if (_NormeZas.Count == 0)
                    TaskDialog.Show(ResModule.LoadResString(133), TaskDialogIcon.Information);

                else
                {
                    MyApp.API.SetNormeZas(_UpdatedUris, _NormeZas);

                    // Success is judged from MyApp.API.HasException after the call, not from an
                    // exception thrown by it.
                    if (MyApp.API.HasException)
                        TaskDialog.Show("Save Data", ResModule.LoadResString(248), MyApp.API.Exception, TaskDialogIcon.SecurityError);
                    else
                        TaskDialog.Show(ResModule.LoadResString(113), TaskDialogIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the save after logging, and series not yet sent are
                // discarded.
                Logger.Add(LoggingLevel.Error, ex, "Error while saving vertical sparse series data");
            }
        }

        /**
         * <summary>
         * Saves Excel, horizontal, sparse series data back to the data core.
         * </summary>
         * 
         * <param name="range">The Excel range of the cells where the Excel sparsed data is.</param>
         * <param name="uriIndexes">The collection of URIs and their indexes in Excel range.</param>
         * <param name="validatedUris">The collection of ol URIs.</param>
         */
        private static void SaveHorizontalSparseSeriesData(Range range, Dictionary<string, List<ExcelUri>> uriIndexes, StringCollection validatedUris)
        {
            string _Reason = string.Empty;
            NormeZas _NormeZas = new NormeZas();
            StringCollection _Uris = new StringCollection(uriIndexes.Keys.ToArray());
            Range _DataRange = range.CurrentRegion.Columns;

            try
            {
                // This mirrors the vertical case along columns. For example, a region starting at
                // column B with the anchor in column D gives _Relative 3, leaving the columns
                // right of D as data.
                int _Relative = (range.Column - range.CurrentRegion.Resize[1, 1].Column) + 1;

                // The data block keeps all rows and drops the columns up to and including the
                // anchor column.
                _DataRange = _DataRange.Resize[_DataRange.Rows.Count, _DataRange.Columns.Count - _Relative];
                _DataRange = _DataRange.Offset[0, _Relative];

                DateTime[] _Indexes = new DateTime[_DataRange.Columns.Count];

                for (int i = 1; i <= _DataRange.Columns.Count; i++)
                {
                    // Dates are read across the anchor row, one per data column; a non-date cell
                    // cancels the save.
                    object _ExcelData = range.Offset[0, i].Text;

                    if (_ExcelData is double _Date)
                        _Indexes[i - 1] = DateTime.FromOADate(_Date);
                    else if (Information.IsDate(_ExcelData))
                        _Indexes[i - 1] = Convert.ToDateTime(_ExcelData);
                    else
                    {
                        TaskDialog.Show(ResModule.LoadResString(143), TaskDialogIcon.Information);
                        return;
                    }
                }

                if (OfficeSettings.ShowSaveDialog && MyApp.Manager.ShowSaveReason(ref _Reason) == TriState.False)
                    return;

                StringCollection _UpdatedUris = new StringCollection();

                for (int i = 0; i < _Uris.Count; i++)
                {
                    ModelUri _ModelUri =
                        UriBase.IsAliasUri(_Uris[i])
                        ? new ModelUri(validatedUris[i])
                        : new ModelUri(_Uris[i])
                        ;

                    // Here the index counts rows below the anchor, so the URI header is in the
                    // anchor column at row offset _Index + 1 and its values run to the right.
                    long _Index = GetAllUriIndexes(uriIndexes[_Uris[i]])[0];

                    if (!UriBase.IsModelOrAliasUri(_Uris[i]) || _ModelUri.HasConversionParameters)
                        range.Offset[_Index + 1, 0].AddCellComment(ResModule.LoadResString(153));

                    else
                    {
                        if (OfficeSettings.ShowSaveDialog && _Reason != string.Empty)
                            _ModelUri.SetParameter("ModifiedReason", _Reason);

                        string _Uri =
                            (_ModelUri.GetVersionUri() != null && validatedUris.ContainsStartingWith(_ModelUri.GetVersionUri(), true))
                            ? _ModelUri.GetVersionUri()
                            : _ModelUri.GetProfileUri()
                            ;

                        if (_Uri != null && validatedUris.ContainsStartingWith(_Uri, true))
                        {
                            ModelUri _MainModelUri =
                                (!UriBase.IsAliasUri(_Uris[i]))
                                ? new ModelUri(validatedUris.StartingWith(_Uri, true).First())
                                : new ModelUri(_Uris[i])
                                ;

                            BaseType _BaseType;
                            if (UriBase.IsAliasUri(_Uris[i]))
                            {
                                _Uri = _ModelUri.GetUri();
                                _ModelUri.SetUri(_MainModelUri.GetUri());
                                _ModelUri.SetParameters(new ModelUri(_Uri).GetParameters());

                                _BaseType =
                                    (_ModelUri.HasParameter("BaseType"))
                                    ? (BaseType)Enum.Parse(typeof(BaseType), _ModelUri.GetParameter("BaseType"))
                                    : BaseType.None;
                            }
                            else
                            {
                                _BaseType =
                                    (_MainModelUri.HasParameter("BaseType"))
                                    ? (BaseType)Enum.Parse(typeof(BaseType), _MainModelUri.GetParameter("BaseType"))
                                    : BaseType.Numeric;
                            }

                            if (_BaseType.IsSparse())
                            {
                                // Values come from the URI's row, starting one column right of the
                                // anchor, one cell per date.
                                NormeZa _NormeZa =
                                    RefreshHorizontalSparseData(
                                    range.Offset[_Index + 1, 1].Resize[1, _DataRange.Columns.Count],
                                    _Indexes,
                                    _BaseType
                                    );

                                if (_NormeZa != null)
                                {
                                    _NormeZas.Add(_NormeZa);
                                    _UpdatedUris.Add(_ModelUri.GetUri());
                                }
                            }
                        }
                    }
                }

                if (_NormeZas.Count == 0)
                    TaskDialog.Show(ResModule.LoadResString(133), TaskDialogIcon.Information);

                else
                {
                    MyApp.API.SetNormeZas(_UpdatedUris, _NormeZas);

                    // The API exception is shown as an error dialog without the resource title
                    // used by the vertical save.
                    if (MyApp.API.HasException)
                        TaskDialog.Show(MyApp.API.Exception, TaskDialogIcon.Error);
                    else
                        TaskDialog.Show(ResModule.LoadResString(113), TaskDialogIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while saving horizontal sparse series data");
            }
        }

        /**
         * <summary>
         * Gets the indexes of sparsed datas.
         * </summary>
         * 
         * <param name="normeZa">The valid Excel data.</param>
         */
        private static DateTime[] GetSparseIndexes(NormeZa normeZa)
        {
            // Base types not listed below, None included, return this empty array. For example, a
            // Numeric NormeZa returns its numeric series' indexes.
            DateTime[] _Indexes = new DateTime[0];

            switch (normeZa.BaseType)
            {
                case BaseType.Numeric:
                    _Indexes = normeZa.SparseNumericSeries.Indexes;
                    break;

                case BaseType.Boolean:
                    _Indexes = normeZa.SparseBooleanSeries.Indexes;
                    break;

                case BaseType.DateTime:
                    _Indexes = normeZa.SparseDateSeries.Indexes;
                    break;

                case BaseType.String:
                    _Indexes = normeZa.SparseStringSeries.Indexes;
                    break;
            }

            return _Indexes;
        }

        #endregion
    }
}
