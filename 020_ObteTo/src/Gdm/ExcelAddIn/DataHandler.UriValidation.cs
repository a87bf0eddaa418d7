/*
 * Converts the server's typed data objects (NormeZa) and model URIs into the forms the Excel
 * add-in needs: raw data arrays, a data kind, header text, a validated URI map and a per-URI
 * object cache. ValidateUris sends the model URIs behind the sheet keys to the API, rekeys each
 * entry by its adjusted URI and may set the caller's data kind and reshape the date range.
 * AddNewGDToCollection fills the shared _NormeZas dictionary with fetched objects, keyed by URI.
 * GetNormeZaProperties builds header text for one object and returns a hyperlink through its ref
 * parameter. GetSelectedCalendarUris turns a block of selected cells into URI keys grouped by
 * column offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.ExcelAddIn
{
    internal static partial class DataHandler
    {
        /// <summary>
        /// Picks the typed member that matches BaseType and returns its Data array, so callers get
        /// one Array whatever the element type; for example, a NumericVector gives
        /// NumericVector.Data.
        /// </summary>
        internal static Array GetTimeSeriesData(NormeZa normeZa)
        {
            switch (normeZa.BaseType)
            {
                case BaseType.BooleanSeries:
                    return
                        normeZa.BooleanSeries.Data;
                case BaseType.BooleanVector:
                    return
                        normeZa.BooleanVector.Data;
                case BaseType.DateSeries:
                    return
                        normeZa.DateSeries.Data;
                case BaseType.DateVector:
                    return
                        normeZa.DateVector.Data;
                case BaseType.NumericSeries:
                    return
                        normeZa.NumericSeries.Data;
                case BaseType.NumericVector:
                    return
                        normeZa.NumericVector.Data;
                case BaseType.StringSeries:
                    return
                        normeZa.StringSeries.Data;
                case BaseType.StringVector:
                    return
                        normeZa.StringVector.Data;
                // Matrix, curve and any other base type have no single data array here, so they
                // fall through to the null return below.
                default:
                    break;
            }
            return null;
        }
        /// <summary>
        /// Maps each string, boolean, date and numeric series type to Series, the matching vector
        /// types to Vector and Matrix to Matrix. Any other type, curves included, keeps None;
        /// GetDataKind, by contrast, falls back to Series.
        /// </summary>
        internal static BaseTypeAttribute GetBaseTypeAttribute(this BaseType baseType)
        {
            BaseTypeAttribute baseTypeAttribute = BaseTypeAttribute.None;
            switch (baseType)
            {
                case BaseType.StringSeries:
                case BaseType.BooleanSeries:
                case BaseType.DateSeries:
                case BaseType.NumericSeries:
                    baseTypeAttribute = BaseTypeAttribute.Series;
                    break;
                case BaseType.StringVector:
                case BaseType.BooleanVector:
                case BaseType.DateVector:
                case BaseType.NumericVector:
                    baseTypeAttribute = BaseTypeAttribute.Vector;
                    break;
                case BaseType.Matrix:
                    baseTypeAttribute = BaseTypeAttribute.Matrix;
                    break;
            }
            return baseTypeAttribute;
        }
        /// <summary>
        /// Builds header text in one of two ways: from the semicolon-separated "ReportHeaders"
        /// property if the object has one, otherwise from the selHeader template through
        /// gd.ToString. It returns the text trimmed, or wrapped by ExcelHandler.AddFormula when
        /// returnAsFunction is set and the text is not empty. link is written only on the template
        /// path; on the ReportHeaders path it keeps the caller's value.
        /// </summary>
        internal static string GetNormeZaProperties(NormeZa gd, PropertyTable propertyTable, string selHeader, ref string link, bool returnAsFunction = true)
        {
            string hyperLink;
            string strHeaders = string.Empty;
            try
            {
                // Every entry below starts with "\n", so the leading newline is removed by the
                // final Trim. For example, "Currency;Unit" with currency EUR and unit MW gives
                // "Currency: EUR\nUnit: MW".
                if (gd.Properties.Contains("ReportHeaders"))
                {
                    // Names that match no case are skipped. A repeated name adds its line again,
                    // and the lines follow the order of the list.
                    foreach (string s in new StringCollection(gd.Properties.GetValue("ReportHeaders", true), ";"))
                    {
                        switch (s)
                        {
                            case "ModelCategory":
                                if (gd.ModelUri != null)
                                {
                                    // The model URI is parsed again in each case that needs it,
                                    // and a part that comes back empty adds no line.
                                    ModelUri modelUri = new ModelUri(gd.ModelUri);
                                    if (modelUri.Category != string.Empty)
                                    {
                                        strHeaders = strHeaders + "\nDataset: " + modelUri.Category;
                                    }
                                }
                                break;

                            case "Currency":
                                if (!string.IsNullOrEmpty(gd.Currency))
                                {
                                    strHeaders = strHeaders + "\nCurrency: " + gd.Currency;
                                }
                                break;

                            case "Unit":
                                if (!string.IsNullOrEmpty(gd.Unit))
                                {
                                    strHeaders = strHeaders + "\nUnit: " + gd.Unit;
                                }
                                break;

                            case "ModelCode":
                                if (gd.ModelUri != null)
                                {
                                    ModelUri modelUri = new ModelUri(gd.ModelUri);
                                    if (modelUri.Code != string.Empty)
                                    {
                                        strHeaders = strHeaders + "\nCode: " + modelUri.Code;
                                    }
                                }
                                break;
                            case "ModelDescription":
                                if (!string.IsNullOrEmpty(gd.ModelDescription))
                                {
                                    strHeaders = strHeaders + "\nDescription: " + gd.ModelDescription;
                                }
                                break;
                            case "ModelName":
                                if (!string.IsNullOrEmpty(gd.ModelName))
                                {
                                    strHeaders = strHeaders + "\nName: " + gd.ModelName;
                                }
                                break;
                            case "ModelUri":
                                if (!string.IsNullOrEmpty(gd.ModelUri))
                                {
                                    strHeaders = strHeaders + "\nUri: " + gd.ModelUri;
                                }
                                break;
                            case "ProfileName":
                                if (gd.ModelUri != null)
                                {
                                    ModelUri modelUri = new ModelUri(gd.ModelUri);
                                    if (modelUri.Profile != string.Empty)
                                    {
                                        strHeaders = strHeaders + "\nProfile: " + modelUri.Profile;
                                    }
                                }
                                break;
                            case "VersionName":
                                if (gd.ModelUri != null)
                                {
                                    ModelUri modelUri = new ModelUri(gd.ModelUri);
                                    if (modelUri.Version != string.Empty)
                                    {
                                        strHeaders = strHeaders + "\nVersion: " + modelUri.Version;
                                    }
                                }
                                break;
                        }
                    }
                }
                else
                {
                    // Set before the callback runs, because the lambda captures hyperLink and link
                    // is copied from it only after ToString returns.
                    hyperLink = string.Empty;
                    if (!string.IsNullOrEmpty(selHeader))
                    {
                        // The callback is handed each item of the template and returns the text to
                        // put in its place. Returning an empty string hides the item, which is how
                        // hyperlink values are taken out of the header and kept apart.
                        strHeaders = gd.ToString(selHeader, (item, @params) =>
                        {
                            // Columns of the property table take priority over the built-in names
                            // below, so a table column called "Status" is read from the table and
                            // not decoded.
                            if (propertyTable is not null && propertyTable.Columns.Contains(item.Name))
                            {
                                // The row is looked up by the object's model URI. With no URI, no
                                // row or a row with no values, the item shows as empty text.
                                if (string.IsNullOrEmpty(gd.ModelUri) || propertyTable.Rows.Find(gd.ModelUri) is null || propertyTable.Rows.Find(gd.ModelUri).ValueCount <= 0)
                                {
                                    return string.Empty;
                                }
                                string val = propertyTable.Rows.Find(gd.ModelUri).Values.GetValue(item.Name, true);
                                // The hyperlink is returned through link and not shown in the
                                // header.
                                if (item.Name.Equals("hyperlink", StringComparison.OrdinalIgnoreCase))
                                {
                                    hyperLink = val;
                                    return string.Empty;
                                }

                                return val;
                            }
                            else
                            {
                                // Each built-in name is matched without regard to case and turned
                                // into readable text. The integer codes for DataType, BaseType,
                                // ResultType and Status are converted to names, and any other name
                                // falls through to its raw value.
                                if (string.Compare(item.Name, "DataType", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    return MyApp.Types.DataTypes.GetName(item.ValueAsInteger);
                                }
                                else
                                {
                                    if (string.Compare(item.Name, "rollcal", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(item.Name, "quotecal", StringComparison.OrdinalIgnoreCase) == 0)
                                    {
                                        return MyApp.Types.CalendarTypes.GetName(item.Value);
                                    }
                                    else
                                    {
                                        if (string.Compare(item.Name, "holcal", StringComparison.OrdinalIgnoreCase) == 0)
                                        {
                                            // The holiday calendar comes from the object's range
                                            // URI, not from the item value. It shows as empty if
                                            // the range URI has none.
                                            RangeUri rangeUri = new RangeUri();
                                            rangeUri.SetUri(gd.RangeUri);
                                            if (rangeUri.HasHolidayCalendar)
                                            {
                                                return rangeUri.HolidayCalendar.Name;
                                            }

                                            return string.Empty;
                                        }
                                        else
                                        {
                                            if (string.Compare(item.Name, "BaseType", StringComparison.OrdinalIgnoreCase) == 0)
                                            {
                                                return ((BaseType)(item.ValueAsInteger)).ToString();
                                            }
                                            else
                                            {
                                                if (string.Compare(item.Name, "ResultType", StringComparison.OrdinalIgnoreCase) == 0)
                                                {
                                                    return ((DataResultType)(item.ValueAsInteger)).ToString();
                                                }
                                                else
                                                {
                                                    if (string.Compare(item.Name, "Status", StringComparison.OrdinalIgnoreCase) == 0)
                                                    {
                                                        return ((VersionStatus)(item.ValueAsInteger)).GetStatusText();
                                                    }
                                                    else
                                                    {
                                                        if (string.Compare(item.Name, "Locked", StringComparison.OrdinalIgnoreCase) == 0)
                                                        {
                                                            return (item.ValueAsBoolean.ToString());
                                                        }
                                                        else
                                                        {
                                                            if (string.Compare(item.Name, "ProfileName", StringComparison.OrdinalIgnoreCase) == 0)
                                                            {
                                                                // The profile is cut out of the model URI itself,
                                                                // whatever the item holds.
                                                                return UriBase.GetFragment(gd.ModelUri, (int)UriFragmentOption.Profile);
                                                            }
                                                            else
                                                            {
                                                                if (string.Compare(item.Name, "OnDate", StringComparison.OrdinalIgnoreCase) == 0)
                                                                {
                                                                    ModelUri modelUri = new ModelUri(gd.ModelUri);
                                                                    if (modelUri.HasOnDate)
                                                                    {
                                                                        // The on-date is shown day first, so the fifth of
                                                                        // March shows as "05-03-" followed by the year.
                                                                        return ModelUri.GetOnDate(gd.ModelUri).ToString("dd-MM-yyyy");
                                                                    }
                                                                    else
                                                                    {
                                                                        return string.Empty;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (string.Compare(item.Name, "ModifiedDate", StringComparison.OrdinalIgnoreCase) == 0)
                                                                    {
                                                                        return item.ValueAsDateTime.ToString();
                                                                    }
                                                                    else
                                                                    {
                                                                        // A hyperlink item that is not a table column is
                                                                        // also captured and hidden, the same as the table
                                                                        // case above.
                                                                        if (item.Name.Equals("hyperlink", StringComparison.OrdinalIgnoreCase))
                                                                        {
                                                                            hyperLink = item.Value;
                                                                        }
                                                                        
                                                                        if (item.Name.Equals("hyperlink", StringComparison.OrdinalIgnoreCase))
                                                                        {
                                                                            return string.Empty;
                                                                        }
                                                                        else
                                                                        {
                                                                            return item.Value;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        });
                    }
                    else
                    {
                        strHeaders = string.Empty;
                    }

                    // Copied only on this path. After an exception in the callback this line is
                    // skipped, and link keeps its previous value.
                    link = hyperLink;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller gets whatever header text was
                // built before the failure.
                Logger.Add(LoggingLevel.Error, ex, "Error in getting normeza properties");
            }
            // Empty text is never wrapped, so a call with nothing to show returns an empty string
            // even when returnAsFunction is set.
            if (!returnAsFunction || string.IsNullOrEmpty(strHeaders))
            {
                return strHeaders.Trim();
            }

            return ExcelHandler.AddFormula("GdmHeader", strHeaders.Trim());
        }
        /// <summary>
        /// Adds fetched NormeZa objects to the shared _NormeZas cache. With overwrite set and a
        /// cache present, only URIs not yet cached are requested and existing entries stay.
        /// Otherwise the cache is replaced by an empty dictionary and every URI is requested again.
        /// </summary>
        private static void AddNewGDToCollection(StringCollection uris, string range, bool overwrite)
        {
            StringCollection newURIs = uris.Clone();
            // The single & evaluates both sides. A null cache with overwrite set also takes the
            // else branch and gets a new dictionary, so the code below never sees a null cache.
            if (_NormeZas != null & overwrite)
            {
                newURIs = new StringCollection();
                foreach (string uri in uris)
                {
                    if (_NormeZas.ContainsKey(uri) is false)
                    {
                        newURIs.Add(uri);
                    }
                }
            }
            else
            {
                _NormeZas = new Dictionary<string, NormeZa>();
            }

            if (newURIs.Count > 0)
            {
                // An empty range string makes the request with no range, and any other range is
                // trimmed and passed along.
                NormeZas gds = range != string.Empty ? MyApp.API.GetNormeZas(newURIs, range.Trim()) : MyApp.API.GetNormeZas(newURIs);
                // An empty result adds nothing, and the cache keeps whatever state the lines above
                // gave it.
                if (gds.Count == 0)
                {
                    return;
                }

                // Results are paired with the requested URIs by position. Objects that carry an
                // exception are left out, so those URIs stay uncached and are requested again on
                // the next call with overwrite set.
                for (int i = 0; i < newURIs.Count; i++)
                {
                    if (!_NormeZas.ContainsKey(newURIs[i]) && !gds[i].HasException)
                    {
                        _NormeZas.Add(newURIs[i], gds[i]);
                    }
                }
            }
        }
        /// <summary>
        /// Reads the BaseType parameter from each model URI behind the validated URIs. URIs without
        /// that parameter are dropped, so the list can be shorter than the input and its positions
        /// need not match it.
        /// </summary>
        private static List<BaseType> GetBaseTypes(StringCollection validatedUris)
        {
            return UriBase.GetModelUris(validatedUris).Select(uri => new ModelUri(uri)).Where(uri => uri.HasParameter("BaseType")).Select(modelUri => (BaseType)modelUri.GetParameterAsInteger("BaseType")).ToList();
        }
        /// <summary>
        /// Sends the model URIs behind the sheet keys to the API and returns a new map whose keys
        /// are the adjusted URIs and whose values are the original cell lists. It may set type from
        /// the first validated URI and may change rangeUri for series data. If nothing is sent or
        /// nothing comes back validated, the input map is returned as is.
        /// </summary>
        private static Dictionary<string, List<ExcelUri>> ValidateUris(Dictionary<string, List<ExcelUri>> excelUris, CurveIndexesOption curveIndexesOption, ref BaseTypeAttribute type, bool unseenTenors, RangeUri rangeUri)
        {
            Dictionary<string, List<ExcelUri>> validatedUris = new Dictionary<string, List<ExcelUri>>();
            try
            {
                MyApp.ExcelApp.SetStatusMsg(ResModule.LoadResString(208));
                StringCollection newUris;
                // A relative range whose original start or end begins with "L" is handled as a
                // separate case. These URIs go through UriBase.GetUris with the Regular type on
                // both sides and have duplicates removed. For curves, such keys are kept only if
                // the server returned a matching URI.
                bool isRelativeGp = rangeUri.IsRelative && (rangeUri.OriginalFrom != null && rangeUri.OriginalFrom.StartsWith("L", StringComparison.Ordinal) || rangeUri.OriginalTo != null && rangeUri.OriginalTo.StartsWith("L", StringComparison.Ordinal));//WIN-44601
                if (isRelativeGp)
                {
                    newUris = new StringCollection(UriBase.GetUris(UriBase.GetModelUris(new StringCollection(excelUris.Keys)), (int)UriType.Regular, (int)UriType.Regular));
                    newUris.RemoveDuplicates();
                }
                else
                {
                    newUris = new StringCollection(UriBase.GetModelUris(new StringCollection(excelUris.Keys)));
                }

                // No model URIs means there is nothing to validate, so the sheet keys are returned
                // unchanged.
                if (newUris.Count == 0)
                {
                    return excelUris;
                }

                // The validated URIs are matched back to the originals by prefix below, since the
                // server may append parameters such as RangeURI.
                StringCollection newValidatedUris = MyApp.API.ValidateUris(newUris, ValidationCriteriaOption.None);
                string finalConventionalUri = string.Empty;
                // && binds tighter than ||, so this runs for an open-ended range when the
                // DataRange setting is off, or for any range with the default frequency method.
                // finalConventionalUri then supplies the range or frequency for the series
                // handling further down.
                if (rangeUri.IsOpenEnded && !OfficeSettings.DataRange ||
                    rangeUri.FrequencyMethod == FrequencyMethod.Default)
                {
                    // For each original URI, the first validated URI starting with it is taken.
                    // The search stops at the first one that carries a RangeURI; if none does, the
                    // last match stays.
                    foreach (string originalUri in newUris)
                    {
                        if (newValidatedUris.ContainsStartingWith(originalUri, true))
                        {
                            finalConventionalUri = newValidatedUris.StartingWith(originalUri, true).ToArray()[0];
                            if (new ModelUri(finalConventionalUri).HasParameter("RangeURI"))
                            {
                                break;
                            }
                        }
                    }
                }
                // From here on, newUris holds the validated URIs, which the key matching and the
                // block-count test below use.
                newUris = newValidatedUris.Clone();
                if (newUris.Count == 0)
                {
                    return excelUris;
                }

                // A Vector, Curve or other kind given by the caller is kept. None or Series is
                // replaced by the kind of the first validated URI.
                if (type == BaseTypeAttribute.None || type == BaseTypeAttribute.Series)
                {
                    type = GetDataKind(newUris[0]);
                }

                // Keys are read by position from a fresh array on each pass; the input map is
                // never changed inside the loop.
                for (int index = 0; index < excelUris.Count; index++)
                {
                    string excelUri = excelUris.Keys.ToArray()[index];
                    ModelUri uri = new(excelUri);
                    string excelUriWithoutProp = uri.GetProfileUri();
                    // Curve keys get the tenor flags written into the URI, so the stored key
                    // differs from the sheet key. For example, absolute tenors with unseen tenors
                    // adds both AbsTenors=true and AllTenors=true.
                    if (type == BaseTypeAttribute.Curve)
                    {
                        if (curveIndexesOption == CurveIndexesOption.AbsoluteTenors)
                        {
                            uri.SetParameter("AbsTenors", "true");
                        }

                        if (curveIndexesOption == CurveIndexesOption.RelativeTenors)
                        {
                            uri.SetParameter("RelTenors", "true");
                        }

                        if (unseenTenors)
                        {
                            uri.SetParameter("AllTenors", "true");
                        }

                        // For SLT start \/
                        if (isRelativeGp)
                        {
                            // Without a time index the server's URI will not equal the sheet key,
                            // so a prefix match on the key or on its curve URI is accepted as
                            // validated.
                            if (newUris.Contains(excelUri) || newUris.ContainsStartingWith(excelUri, true) ||
                                (uri.GetCurveUri() != null && newUris.ContainsStartingWith(uri.GetCurveUri(), true)))//If gp is given then it doesnt have time index, So we need to create an excel uri object with uris that are validated by server/datamart
                            {
                                validatedUris.Add(uri.GetUri(), excelUris[excelUri]);
                            }
                        }
                        // For SLT end /\
                        if (!validatedUris.ContainsKey(uri.GetUri()) && !isRelativeGp)
                        {
                            validatedUris.Add(uri.GetUri(), excelUris[excelUri]);
                        }
                    }
                    else
                    {
                        // A key counts as validated when the server returned it exactly, or a URI
                        // starting with it or with its profile URI.
                        if (newUris.Contains(excelUri) || newUris.ContainsStartingWith(excelUri, true) ||
                            (excelUriWithoutProp != null && newUris.ContainsStartingWith(excelUriWithoutProp, true)))
                        {
                            // BaseType, RangeUri and DataType are stripped so the stored key is
                            // the plain URI. Two sheet keys that differ only in these parameters
                            // then share one entry, and the first one's cells are kept.
                            uri.RemoveParameter("BaseType");
                            if (uri.HasParameter("RangeUri"))
                            {
                                uri.RemoveParameter("RangeUri");
                            }

                            if (uri.HasParameter("DataType"))
                            {
                                uri.RemoveParameter("DataType");
                            }

                            if (!validatedUris.ContainsKey(uri.GetUri()))
                            {
                                validatedUris.Add(uri.GetUri(), excelUris[excelUri]);
                            }
                        }
                        else
                        {
                            // Keys the server did not return are still kept, under their original
                            // text, so their cells are not lost from the map.
                            if (!validatedUris.ContainsKey(excelUri))
                            {
                                validatedUris.Add(excelUri, excelUris[excelUri]);
                            }
                        }
                    }
                }

                // A curve whose first validated key carries a CONVERSION parameter is handled as a
                // series from here on.
                if (validatedUris.Count > 0 && type == BaseTypeAttribute.Curve &&
                    new ModelUri(validatedUris.Keys.ToArray()[0]).HasParameter("CONVERSION"))
                {
                    type = BaseTypeAttribute.Series;
                }

                // Only series with an open-ended range or the default frequency method get range
                // adjustments; other ranges pass through unchanged.
                if (type == BaseTypeAttribute.Series)
                {
                    if (rangeUri.IsOpenEnded || rangeUri.FrequencyMethod == FrequencyMethod.Default)
                    {
                        // Above the block count, the range is taken from the RangeURI parameters
                        // the server returned. At or below it, the range is left and only a
                        // Rescale option is added.
                        if (newUris.Count > OfficeSettings.BlockCount)
                        {
                            StringCollection finalRangeUris = new StringCollection(UriBase.GetParameter(newUris, "RangeURI"));
                            if (OfficeSettings.DataRange)
                            {
                                if (rangeUri.IsOpenEnded)
                                {
                                    // Takes the widest span of the returned ranges. For example,
                                    // blocks running from day 10 to 20 and from day 5 to 15 give a
                                    // range from day 5 to day 20. Null entries are skipped.
                                    DateTime minDate = DateTime.MaxValue;
                                    DateTime maxDate = DateTime.MinValue;
                                    foreach (string finalRangeUri in finalRangeUris)
                                    {
                                        if (finalRangeUri != null)
                                        {
                                            RangeUri finalUri = new RangeUri();
                                            finalUri.SetUri(finalRangeUri);
                                            if (finalUri.FromDate < minDate)
                                            {
                                                minDate = finalUri.FromDate;
                                            }

                                            if (finalUri.ToDate > maxDate)
                                            {
                                                maxDate = finalUri.ToDate;
                                            }
                                        }
                                    }

                                    rangeUri.FromDate = minDate;
                                    rangeUri.ToDate = maxDate;
                                }

                                // Only the frequency method is copied from the conventional URI's
                                // range, so the dates set above are kept.
                                if (rangeUri.FrequencyMethod == FrequencyMethod.Default)
                                {
                                    RangeUri tempRangeUri = new RangeUri();
                                    tempRangeUri.SetUri(new ModelUri(finalConventionalUri).GetParameter("RangeURI"));
                                    rangeUri.FrequencyMethod = tempRangeUri.FrequencyMethod;
                                }
                            }
                            else if (rangeUri.IsOpenEnded)
                            {
                                // Without the DataRange setting, the whole range is replaced by
                                // the one returned for the conventional URI.
                                rangeUri.SetUri(new ModelUri(finalConventionalUri).GetParameter("RangeURI"));
                            }
                            else if (rangeUri.FrequencyMethod == FrequencyMethod.Default)
                            {
                                RangeUri tempRangeUri = new RangeUri();
                                tempRangeUri.SetUri(new ModelUri(finalConventionalUri).GetParameter("RangeURI"));
                                rangeUri.FrequencyMethod = tempRangeUri.FrequencyMethod;
                            }
                        }
                        else
                        {
                            // A Rescale option already on the range is never changed.
                            if (!rangeUri.HasParameter("Rescale"))
                            {
                                if (rangeUri.IsDefault || rangeUri.IsOpenEnded || rangeUri.IsRelative)
                                {
                                    rangeUri.SetParameter("Rescale", "First");
                                }

                                // Set after "First", so an open-ended range with DataRange on ends
                                // with MinMax.
                                if (rangeUri.IsOpenEnded && OfficeSettings.DataRange)
                                {
                                    rangeUri.SetParameter("Rescale", "MinMax");
                                }
                            }
                        }
                    }
                }
                MyApp.ExcelApp.SetStatusMsg(string.Empty);
                return validatedUris;
            }
            catch (Exception ex)
            {
                // On any error the map holds only the keys added so far, and the status message is
                // cleared as on success.
                Logger.Add(LoggingLevel.Error, ex, "Error while validating uris");
                MyApp.ExcelApp.SetStatusMsg(string.Empty);
                return validatedUris;
            }
        }
        /// <summary>
        /// Reads the BaseType parameter of the URI as an integer and classifies it with the
        /// overload below.
        /// </summary>
        internal static BaseTypeAttribute GetDataKind(string validatedUri)
        {
            BaseType type = (BaseType)UriBase.GetParameterAsInteger(validatedUri, "BaseType");
            return GetDataKind(type);
        }
        /// <summary>
        /// The checks run in a fixed order and the first match wins, so a type that passes more
        /// than one test gets the earlier kind. Types that match none are treated as series.
        /// </summary>
        internal static BaseTypeAttribute GetDataKind(BaseType type)
        {
            if (type.IsSeries())
            {
                return BaseTypeAttribute.Series;
            }

            if (type.IsVector())
            {
                return BaseTypeAttribute.Vector;
            }

            if (type.IsCurve())
            {
                return BaseTypeAttribute.Curve;
            }

            if (type.IsMatrix())
            {
                return BaseTypeAttribute.Matrix;
            }

            if (type.IsAggregatedCurve())
            {
                return BaseTypeAttribute.AggregatedCurve;
            }

            if (type.IsStructure())
            {
                return BaseTypeAttribute.Structure;
            }

            return BaseTypeAttribute.Series;

        }
        /// <summary>
        /// Turns the selected cells into URI keys. Each non-empty cell's text is used as the
        /// frequency of a range URI, and cells giving the same key are grouped in one list. Each
        /// ExcelUri keeps the cell's formula or value and its column offset from the root cell.
        /// </summary>
        internal static Dictionary<string, List<ExcelUri>> GetSelectedCalendarUris(ref Microsoft.Office.Interop.Excel.Range rng, ExcelHandler.RegionInfo info)
        {
            Dictionary<string, List<ExcelUri>> excelUri = new Dictionary<string, List<ExcelUri>>();
            RangeUri rgURI = new RangeUri();
            try
            {
                foreach (Microsoft.Office.Interop.Excel.Range range in rng.Cells)
                {
                    if (range.Value2 is not null)
                    {
                        // The formula is kept when the cell has one, so the entry can be
                        // recalculated, and the value is used otherwise.
                        string formulaString = (string)(range.HasFormula ? range.Formula : range.Value2);
                        // Once more than one key has been collected, a cell holding a range URI
                        // ends the scan, and the cells after it are not read.
                        if (excelUri.Count > 1 && RangeUri.IsRangeUri(((object)range.Value2).ToString().Trim()))
                        {
                            break;
                        }

                        // The root cell's range URI, if it has one, resets rgURI for each cell. If
                        // not, rgURI keeps its state from earlier cells and only its frequency
                        // changes.
                        if (info.RootRange.Value2 is not null && RangeUri.IsRangeUri(((object)info.RootRange.Value2).ToString().Trim()))
                        {
                            rgURI.SetUri(((object)info.RootRange.Value2).ToString().Trim());
                        }

                        rgURI.Frequency = ((object)range.Value2).ToString().Trim();

                        // The key is the range URI rebuilt with this cell's frequency, so cells
                        // with the same text share one key.
                        string key = rgURI.GetOriginalUri();
                        if (!excelUri.ContainsKey(key))
                        {
                            // The offset counts columns after the one next to the root: a root in
                            // column 2 and a cell in column 5 give 5 - 2 - 1 = 2.
                            excelUri.Add(key, new List<ExcelUri> { new ExcelUri(formulaString, range.Column - info.RootRange.Column - 1) });
                        }
                        else
                        {
                            List<ExcelUri> tempList = excelUri[key];
                            tempList.Add(new ExcelUri(formulaString, range.Column - info.RootRange.Column - 1));
                            excelUri[key] = tempList;
                        }
                    }
                }
                return excelUri;
            }
            catch (Exception ex)
            {
                // Errors are logged, and the keys gathered before the failing cell are still
                // returned.
                Logger.Add(LoggingLevel.Error, ex, "Error while getting the selected calendar uris");
                return excelUri;
            }
        }
    }
}
