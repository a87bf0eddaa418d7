using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Office;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ObteTo.Gdm.ExcelAddIn
{
    internal class FormulaTokenizer
    {
        /// <summary>
        /// Balancing groups match the whole argument list even when it holds nested calls: DEPTH is
        /// pushed on each open parenthesis and popped on each close, and the conditional fails the
        /// match if any remain open. The atomic group stops backtracking into the text runs.
        /// </summary>
        private readonly Regex _ExtractFuncRegex = new Regex(@"
        (?<name>(GdmProfileValue|GdmPropertyValue|GdmQuote|GdmCurveValue)\()
          (?<body>
            (?>
               \((?<DEPTH>)
             |
               \)(?<-DEPTH>)
             |
               [^()]+
            )*
            (?(DEPTH)(?!))
          )
        \)", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
        private static readonly string[] _SupportedFunctions = new[] { "GdmProfileValue", "GdmPropertyValue", "GdmQuote", "GdmCurveValue" };
        public bool GetTokens(string fx, out string fn, out List<string> parameters)
        {
            parameters = new List<string>();
            fn = null;
            if (string.IsNullOrEmpty(fx)) return false;
            var matching = _ExtractFuncRegex.Match(fx);
            if (!matching.Success) return false;
            // The name group includes the opening parenthesis, which is trimmed off here.
            fn = matching.Groups["name"].Value.Trim('(');
            var body = matching.Groups["body"].Value;
            var depth = 0;
            var startpos = 0;
            for (int i = 0; i < body.Length; i++)
            {
                if (body[i] == '(') depth++;
                if (body[i] == ')') depth--;
                // Only commas at nesting depth zero separate arguments, so in GdmQuote(A,MAX(B,C))
                // the arguments are "A" and "MAX(B,C)".
                if (body[i] == ',' && depth == 0)
                {
                    parameters.Add(body.Substring(startpos, i - startpos));
                    startpos = i + 1;
                }
            }
            // The text after the last comma is always added, so an empty body still yields one
            // empty argument and the method returns true on any match.
            parameters.Add(body.Substring(startpos, body.Length - startpos));
            return parameters.Count > 0;
        }
        public bool GetTokens(string formula, out List<Dictionary<string, List<string>>> fcs)
        {
            fcs = new List<Dictionary<string, List<string>>>();
            try
            {
                if (string.IsNullOrEmpty(formula)) return false;
                var first = _ExtractFuncRegex.Match(formula);
                // Returns false when no supported function appears anywhere in the formula.
                if (!first.Success) return fcs.Count > 0;

                foreach (var fx in _SupportedFunctions)
                {
                    var tmp = formula;
                    // Searches from the end and then cuts the string before each hit, so nested or
                    // repeated calls are each extracted once, innermost and rightmost first. The
                    // ordinal search is case sensitive even though the regex is not.
                    var proposedIndex = tmp.LastIndexOf(fx, StringComparison.Ordinal);
                    while (proposedIndex > -1)
                    {
                        var f = FormulaHandler.ExtractInnerArgs(tmp.Substring(proposedIndex), fx);
                        if (f != null && f.Count > 0)
                        {
                            fcs.Add(f);
                        }
                        // Cutting at the found index guarantees the loop ends, because each pass
                        // shortens tmp.
                        tmp = tmp.Substring(0, proposedIndex);
                        proposedIndex = tmp.LastIndexOf(fx, StringComparison.Ordinal);
                    }
                }
                return fcs.Count > 0;
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while getting tokens from formula");
            }
            return false;
        }
    }
}

namespace ObteTo.Gdm.ExcelAddIn
{
    internal class PetroCalConfigDetails
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
    }
}

namespace ObteTo.Gdm.ExcelAddIn
{
    /// <summary>
    /// Serves data from cache (this cache is maintained separately from batcher)
    /// </summary>
    internal class GdmCachedHelper
    {
        /// <summary>
        /// Clears all the cached values from the lookups
        /// </summary>
        internal void ClearAllCache()
        {
            // Every cache is cleared so the next check refetches in batches.
            _NormeZas.Clear();
            _Curves.Clear();
            _Models.Clear();
            _ModelsProps.Clear();
            _Profiles.Clear();
            _Rollovers.Clear();
            _Expiries.Clear();
            _Options.Clear();
        }
        #region public methods

        /// <summary>
        /// Gets the model property with specified propertyname and model key
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public Object GetModelProperty(string uri, string propertyName)
        {
            try
            {
                var mp = GetModelProperties(uri);
                if (mp == null) throw new ApplicationException("No model properties found for " + uri);
                // Name is tried before DisplayName, so a property whose name equals another's
                // display name wins.
                var mpv = mp.FirstOrDefault(p => p.Name.Equals(propertyName, StringComparison.OrdinalIgnoreCase)) ??
                          mp.FirstOrDefault(p => p.DisplayName.Equals(propertyName, StringComparison.OrdinalIgnoreCase));
                if (mpv == null || !mpv.HasValue) throw new ApplicationException("No property " + propertyName + " for " + uri);
                return mpv.Value;
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while getting model property: ");
                // Errors come back as the message text so the cell shows the reason rather than a
                // value.
                return ex.Message;
            }
        }
        /// <summary>
        /// try to see if the related information in cache
        /// </summary>
        /// <param name="key"></param>
        /// <param name="formulaType"></param>
        public void TryCheckCache(string key, FormulaType formulaType)
        {
            try { CheckCache(key, formulaType); }
            catch (Exception ex) { Logger.Add(LoggingLevel.Error, ex, "Error while checking the cache "); }
        }
        /// <summary>
        /// checks the sepcified cache type and if no data for the title, it actually executes batcherfor that title.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="formulaType"></param>
        public void CheckCache(string key, FormulaType formulaType)
        {
            // The batcher lookups are rebuilt when the active workbook changes or when none are
            // loaded, so a cache check never runs against another workbook's cells.
            if (MyApp.ExcelApp?.ActiveWorkbook != null && (MyApp.ExcelApp.ActiveWorkbook.Name != _Batcher.LookupsWorkbookName ||
                _Batcher.Lookups.Count == 0)) _Batcher.Init(MyApp.ExcelApp.ActiveWorkbook);

            Dictionary<string, Object> obj;
            switch (formulaType)
            {
                case FormulaType.DgNormeZa:
                    obj = _NormeZas;
                    break;
                case FormulaType.DgCurveData:
                    obj = _Curves;
                    break;
                case FormulaType.DgModelInfo:
                    obj = _Models;
                    break;
                case FormulaType.DgModelProperties:
                    obj = _ModelsProps;
                    break;
                case FormulaType.DgProfile:
                    obj = _Profiles;
                    break;
                case FormulaType.DgOption:
                    obj = _Options;
                    break;
                case FormulaType.DgModelPropertiesAndProfileRoll:
                    obj = _Rollovers;
                    break;
                case FormulaType.DgModelPropertiesAndProfileExpiry:
                    obj = _Expiries;
                    break;
                default:
                    return;
            }

            Lookup lk;
            if (key == null)
            {
                // With no key, the first lookup of this type is used; it only triggers the batch,
                // which fills the cache for all cells of the type at once.
                lk = _Batcher.Lookups.FirstOrDefault(l => l.FormulaType == formulaType);  //Gets First Lookup to get the bunch of cell keys
                if (lk != null) key = lk.Uri;
            }
            else lk = _Batcher.Lookups.FirstOrDefault(l => l.Uri == key && l.FormulaType == formulaType);

            // Invalid lookups never start a batch, so a bad key cannot cause repeated fetches.
            if (lk == null || !lk.Valid) return; //if no corresponding cell or key is not valid then we have to just return

            if (lk.FormulaType == FormulaType.DgModelPropertiesAndProfileRoll || lk.FormulaType == FormulaType.DgModelPropertiesAndProfileExpiry)
            {
                // Rollover and expiry entries are keyed by uri and date because one model has a
                // different period per date.
                key = lk.Uri + "." + lk.Date.ToShortDateString();
            }
            if (lk.FormulaType == FormulaType.DgCurveData)       //Decorated key for Curve data for extract tenors
            {
                key = ConstructCurveCacheKey(lk.Uri, lk.Tenor);
            }
            // One missing key repopulates the whole cache for that formula type, not just that
            // key.
            if (!obj.ContainsKey(key)) //if cache has no entry run batcher for that formula type ,for that key
            {
                switch (formulaType)
                {
                    case FormulaType.DgNormeZa:
                        _Batcher.PopulateNormeZaCache(_NormeZas);
                        break;
                    case FormulaType.DgCurveData:
                        _Batcher.PopulateCurveDataCache(_Curves);
                        break;
                    case FormulaType.DgModelInfo:
                        _Batcher.PopulateModelInfoCache(_Models);
                        break;
                    case FormulaType.DgModelProperties:
                        _Batcher.PopulateModelPropertiesCache(_ModelsProps);
                        break;
                    case FormulaType.DgProfile:
                        _Batcher.PopulateProfileCache(_Profiles);
                        break;
                    case FormulaType.DgOption:
                        _Batcher.PopulateOptionCache(_Options);
                        break;
                    case FormulaType.DgModelPropertiesAndProfileRoll:
                        _Batcher.PopulateRollCache(_Rollovers);
                        break;
                    case FormulaType.DgModelPropertiesAndProfileExpiry:
                        _Batcher.PopulateExpCache(_Expiries);
                        break;
                }
            }
        }

        /// <summary>
        /// Checks whether MyApp.API is connected
        /// </summary>
        public bool Connected => MyApp.API.Connected;

        /// <summary>
        /// Get the Quote from the specified model
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public Object GetQuote(string key, DateTime dt)
        {
            return GetNormeZa(key, dt);
        }
        public string GetModelDescription(string key)
        {
            try
            {
                var modelinfo = GetModelInfo(key);
                if (modelinfo == null) throw new ApplicationException("Not found");
                return modelinfo.Description;
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while getting model description");
            }
            return null;
        }
        public string GetCurrency(string key)
        {
            try
            {
                var profilebase = GetProfile(key);
                if (profilebase == null) throw new ApplicationException("Currency Not found");
                return profilebase.Currency;
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while getting currency");
            }
            return null;
        }
        public string GetUnit(string key)
        {
            try
            {
                var profilebase = GetProfile(key);
                if (profilebase == null) throw new ApplicationException("Units not found");
                return profilebase.Unit;
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while getting units");
            }
            return null;
        }
        /// <summary>
        /// Here cacheing is done with one extra token compared to Quote,etc..and that is OnDate(which is a date)
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="onDate"></param>
        /// <returns></returns>
        public Object GetTenorValues(string uri, DateTime onDate)
        {
            return GetCurveOnDateFromCache(uri, onDate);
        }
        /// <summary>
        /// There are two static dates for one model,which are Rolloverdate(for deferreds) and Expiry Dates(for FrontMonths)^_^
        /// With a key and target date in desired format,this will query the Rollover Hash table..and return absolute or relative "Period"
        /// of the contract
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public Object GetAbsoluteOrRelativePeriod(string key, DateTime dt)
        {
            try
            {
                string cacheKey = key + "." + DataHandler.ToGdmDateString(dt);
                // A missing entry for a lookup not marked invalid means the batch has not filled
                // it yet, so the pending resource text is shown; a missing entry for an invalid
                // lookup shows "Error!".
                if (!_Rollovers.ContainsKey(cacheKey) && !_Batcher.IsInvalidLookup(key))
                    return ResModule.LoadResString(266);
                return _Rollovers.ContainsKey(cacheKey) ? _Rollovers[cacheKey].ToString() : "Error!";
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while getting Absolute Or Relative Period");
            }
            return null;
        }
        /// <summary>
        /// With a key and target date in desired format,This will query the Expiry Hash table..and return the expiry date
        /// of the contract
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public Object GetExpiryDate(string key, DateTime dt)
        {
            try
            {
                string cacheKey = key + "." + DataHandler.ToGdmDateString(dt);
                if (!_Expiries.ContainsKey(cacheKey) && !_Batcher.IsInvalidLookup(key))
                    return ResModule.LoadResString(266);
                return _Expiries.ContainsKey(cacheKey) ? _Expiries[cacheKey].ToString() : "Error!";
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while getting expiration date");
            }
            return null;
        }
        public Object GetLastQuotedDate(string key)
        {
            try
            {
                NormeZa gd = null;
                if (!_NormeZas.ContainsKey(key))// Check in Cache
                {
                    // A cache miss fetches this single key over the default range and stores the
                    // first result, so later calls for the key reuse it.
                    var gds = MyApp.API.GetNormeZas(new[] { key }, "range://default/default"); // If not found in cache then get it from Service
                    gd = gds[0];
                    _NormeZas.Add(key, gd); // now add to cache - for future requests
                }

                if (_NormeZas.ContainsKey(key)) // Its in the cache now and find the first normeza for the 'key'
                {
                    gd = (NormeZa)_NormeZas[key];
                    if (gd.HasException) // Did we get an exception from API
                        throw new ApplicationException(gd.Exception);  // Then throw the exception so that it can be shown on UI
                }
                if (gd == null) throw new ApplicationException("Profile not found"); // Still we didnt get the Key - Best to throw an SystemException
                // Walks backwards so the first non-missing point found is the latest quoted one;
                // null is returned when every point is missing.
                for (int i = gd.NumericSeries.Size - 1; i >= 0; i--)
                {
                    double data = gd.NumericSeries[i];
                    if (gd.NumericSeries.IsMissing(data)) continue;
                    return gd.NumericSeries.GetIndexes()[i];
                }
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while getting last quoted date");
            }
            return null;
        }
        #endregion public methods
        #region private methods

        #region private fucntions which actually is used for retriving the data from cache and handling & seeing that if any exceptions happen while processing the data
        /// <summary>
        /// Gets the quote for NormeZa,Sets to the FormulaCache and returns the double value.
        /// </summary>
        private Object GetNormeZa(string key, DateTime dt)
        {
            ModelUri mfc = null;
            var retVal = Double.NaN;
            try
            {
                // Option keys are rewritten to the option uri plus the date, matching how option
                // data is keyed in the cache.
                bool isOption = key.Contains("/OPTION");
                if (isOption)
                {
                    mfc = new ModelUri(key);
                    var datestr = DataHandler.ToGdmDateString(dt);
                    key = mfc.GetOptionUri() + "/" + datestr;
                }

                if (!_NormeZas.ContainsKey(key) && !_Batcher.IsInvalidLookup(key))
                {
                    return ResModule.LoadResString(266);
                }
                if (_NormeZas.ContainsKey(key))
                {
                    NormeZa gd = (NormeZa)_NormeZas[key];
                    if (gd == null) throw new ApplicationException("Profile not found");
                    if (gd.HasException) throw new ApplicationException(gd.Exception);
                    if (isOption)
                    {
                        if (mfc != null)
                        {
                            var columnAlias = mfc.CurveDate;
                            // The curve date part of an option key is read as type.column.strike,
                            // for example C.SETTLE.50 gives type C, column SETTLE and strike 50; a
                            // part without two dots throws and the error path returns NaN.
                            var dot1 = columnAlias.IndexOf(".", StringComparison.Ordinal);
                            var optionType = columnAlias.Substring(0, dot1);

                            var dot2 = columnAlias.IndexOf(".", dot1 + 1, StringComparison.Ordinal);
                            var columnDesc = columnAlias.Substring(dot1 + 1, dot2 - dot1 - 1);

                            var strike = Convert.ToDouble(columnAlias.Substring(dot2 + 1));

                            var sd = gd.StructuredSeries;
                            var coldefs = sd.Definition.Columns;
                            var coldata = sd.Columns;
                            var size1 = 0;
                            // The row count comes from the first column, read from the array that
                            // matches its base type; an unknown type leaves the count at zero, so
                            // no strike is found.
                            var columnType = coldefs[0].BaseTypeAsInt;
                            switch (columnType)
                            {
                                case 10:
                                    size1 = coldata[0].NumericColumn.Data.Length;
                                    break;
                                case 11:
                                    size1 = coldata[0].StringColumn.Data.Length;
                                    break;
                                case 12:
                                    size1 = coldata[0].BooleanColumn.Data.Length;
                                    break;
                                case 13:
                                    size1 = coldefs[0].ColumnTypeAsInt == 1 ? coldata[0].IndexColumn.Data.Length : coldata[0].DateColumn.Data.Length;
                                    break;
                            }
                            bool found = false;
                            double value = double.NaN;
                            for (int i = 0; i < size1; i++)
                            {
                                bool bFoundOptionType = false, bFoundStrikeType = false, bFoundStrike = false;
                                foreach (var c in coldata)
                                {
                                    if (c.Name.Equals("CALLPUT"))
                                    {
                                        // Leaving the column loop on a wrong call or put skips the
                                        // rest of the row, so a column placed before CALLPUT can
                                        // still be read first.
                                        if (!c.StringColumn.Data[i].Equals(optionType)) break;
                                        bFoundOptionType = true;
                                    }
                                    else if (c.Name.Equals("STRIKE"))
                                    {
                                        // The strike must match exactly as a double.
                                        if (c.NumericColumn.Data[i].Equals(strike)) bFoundStrikeType = true;
                                    }
                                    else if (c.Name.Equals(columnDesc))
                                    {
                                        bFoundStrike = true;
                                        value = c.NumericColumn.Data[i];
                                    }
                                }
                                if (!bFoundOptionType || !bFoundStrikeType || !bFoundStrike) continue;
                                found = true;
                                break;
                            }
                            if (!found) throw new ApplicationException("Strike not found for " + key);
                            return value;
                        }
                    }
                    else
                    {
                        NumericSeries ns = gd.NumericSeries;
                        int index;
                        // Intraday series can repeat time points, so the index is taken from the
                        // unique sequence of indexes.
                        if (ns.Range.IsIntraday) index = ns.GetIndexes().ToUniqueSequence(false).IndexOf(dt);
                        else index = ns.IndexOf(dt);
                        if (index >= 0 && index < ns.Data.Length) retVal = ns.Data[index];
                        // A date not in the series is marked with negative infinity, which is
                        // turned into the pending resource text below rather than a number.
                        if (index < 0 || index >= ns.Data.Length) retVal = double.NegativeInfinity;
                    }
                }
                if (double.IsNegativeInfinity(retVal)) return ResModule.LoadResString(266);
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while getting normeza from cache");
            }
            // On error, or when the key is neither cached nor pending, NaN is returned.
            return retVal;
        }

        /// <summary>
        /// Get the tenor values for the given date. We need to cache curve datas based on date and this would need another cache. But note that we need to fetch the data
        /// based on the tenors.
        /// </summary>
        /// <param name="key">curve key</param>
        /// <param name="ondate">On  Date for which we have to retrieve the values</param>
        /// <returns>data as a Ienumerable </returns>
        private Object GetCurveOnDateFromCache(string key, DateTime ondate)
        {
            NormeZa gd = null;
            try
            {
                //first step is to go thru  the FormulaCache
                if (_Curves.ContainsKey(key))
                {
                    gd = (NormeZa)_Curves[key];
                    if (gd != null && (!gd.HasException) && gd.BaseType != BaseType.Range)
                    {
                        RangeUri rngUri = new RangeUri(gd.RangeUri);
                        // A cached curve is discarded only when the date is outside its range; a
                        // date inside the range but not a series point still uses the cached data
                        // and gives NaN.
                        if ((!rngUri.GetSeriesIndexes().Contains(ondate)))
                        {
                            if (ondate < rngUri.FromDate || ondate > rngUri.ToDate)
                            {
                                gd = null;
                            }
                        }
                    }
                }
                ModelUri modelFormulaCache = new ModelUri(key);
                // Invalid curve lookups go to GetCurveValue even with no data, so they show NaN
                // instead of waiting forever.
                if (gd != null || _Batcher.IsInvalidLookup(modelFormulaCache.GetCurveUri()))
                {
                    return GetCurveValue(gd, ondate);
                }
                else
                {
                    return ResModule.LoadResString(266);
                }
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while getting curvedata from cache");
            }
            return gd;
        }
        /// <summary>
        /// Gets the tenor value on a given date if the date is available
        /// </summary>
        /// <param name="gd"></param>
        /// <param name="ondate"></param>
        /// <returns>the value, or NaN as text when not available</returns>
        private static Object GetCurveValue(NormeZa gd, DateTime ondate)
        {
            // Missing values come back as NaN text rather than a number.
            if (gd == null) return Double.NaN.ToString();
            if (gd.HasException) return gd.Exception;
            var ns = gd.NumericSeries;
            var index = -1;
            var containCheck = ns.GetIndexes().Contains(ondate);
            if (containCheck)
                index = ns.IndexOf(ondate);
            if (!containCheck || index < 0) return Double.NaN.ToString();
            return !double.IsNaN(ns.Data[index]) ? ns.Data[index] : Double.NaN.ToString();

        }

        /// <summary>
        /// Gets the modelinfo for the given key  **CACHE**
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private ModelInfo GetModelInfo(string id)
        {
            var proposedId = new ModelUri(id);
            id = proposedId.GetModelUri();
            ModelInfo mi;
            if (!_Models.ContainsKey(id))
            {
                var lookup = _Batcher.Lookups.FirstOrDefault(l => l.FormulaType == FormulaType.DgModelInfo && l.Uri == id);  //Gets First Lookup to get the bunch of cell keys
                // A lookup marked invalid returns null without calling the API; a key with no
                // lookup at all is still fetched.
                if (lookup != null && !lookup.Valid) return null;

                ModelInfo m = MyApp.API.GetModelInfo(id);
                // Null results are not cached, so the next call asks the API again and this call
                // throws.
                if (m != null) _Models.Add(id, m);
            }
            if (_Models.ContainsKey(id)) mi = (ModelInfo)_Models[id];
            else throw new ApplicationException(id + " is not in model info cache");
            return mi;
        }

        /// <summary>
        /// Gets the modelproperties for the given key  **CACHE**
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private ModelPropertyValues GetModelProperties(string key)
        {
            var mfc = new ModelUri(key);
            // Alias uris keep their full form as the key; other uris are reduced to the model uri,
            // so several keys of one model share one entry.
            key = mfc.IsAlias ? mfc.GetUri() : mfc.GetModelUri();
            ModelPropertyValues mpv;
            if (!_ModelsProps.ContainsKey(key))
            {
                var m = MyApp.API.GetModelProperties(key);
                if (m != null) _ModelsProps.Add(key, m);
            }
            if (_ModelsProps.ContainsKey(key)) mpv = (ModelPropertyValues)_ModelsProps[key];
            else throw new ApplicationException(key + " is not in model properties cache");
            return mpv;
        }

        /// <summary>
        /// Gets the profile for the given key  **CACHE**
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private Profile GetProfile(string key)
        {
            var mfc = new ModelUri(key);
            // A uri with a profile part is keyed by its profile uri, otherwise by its model uri.
            key = !string.IsNullOrEmpty(mfc.Profile) ? mfc.GetProfileUri() : mfc.GetModelUri();
            Profile p;
            if (!_Profiles.ContainsKey(key))
            {
                var m = MyApp.API.GetProfile(key);
                if (m != null) _Profiles.Add(key, m);
            }
            if (_Profiles.ContainsKey(key)) p = (Profile)_Profiles[key];
            else throw new ApplicationException(key + " is not in profile cache");
            return p;
        }


        /// <summary>
        /// Builds the curve cache key from the curve uri and the tenor
        /// </summary>
        private static string ConstructCurveCacheKey(string curve, string tenor)
        {
            var formulaCacheKey = new ModelUri(curve);
            curve = formulaCacheKey.GetCurveUri();
            // Joins the curve uri and tenor with exactly one slash, so "c/" and "c" with tenor
            // "1M" both give "c/1M".
            return (!curve.Trim().EndsWith("/", StringComparison.Ordinal)) ? curve + "/" + tenor : curve.Trim().Substring(0, curve.Trim().Length - 1) + "/" + tenor;
        }
        #endregion
        #endregion private methods
        #region freeresources, dispose and garbage cleanup
        public void Dispose()
        {
            // ReSharper disable once UseNullPropagation
            if (_NormeZas != null) _NormeZas.Clear();
            // ReSharper disable once UseNullPropagation
            if (_Curves != null) _Curves.Clear();
            // ReSharper disable once UseNullPropagation
            if (_Models != null) _Models.Clear();
            // ReSharper disable once UseNullPropagation
            if (_ModelsProps != null) _ModelsProps.Clear();
            // ReSharper disable once UseNullPropagation
            if (_Profiles != null) _Profiles.Clear();
            // ReSharper disable once UseNullPropagation
            if (_Rollovers != null) _Rollovers.Clear();
            // ReSharper disable once UseNullPropagation
            if (_Rollovers != null) _Rollovers.Clear();
            // ReSharper disable once UseNullPropagation
            if (_Expiries != null) _Expiries.Clear();
            // ReSharper disable once UseNullPropagation
            if (_Options != null) _Options.Clear();
            // There is no finalizer, so this call has no effect beyond marking the object.
            GC.SuppressFinalize(this);
        }
        #endregion freeresources, dispose and garbage cleanup
        #region private fields

        /// <summary>
        /// Cache of Data used by Cached series.
        ///
        /// Key      - String key for the item e.g Wti.CL/PRICE will give you the data for Wti.CL/PRICE
        /// Value    - NormeZa object
        /// </summary>
        private readonly Dictionary<string, object> _NormeZas = new Dictionary<string, object>();
        /// <summary>
        /// Key      - String key for the item e.g Wti.CL/PRICE will give you the data for Wti.CL/PRICE
        /// Value    - NormeZa object
        /// Value for this will give you al the curve points with non-blank values
        /// </summary>
        private readonly Dictionary<string, object> _Curves = new Dictionary<string, object>();
        /// <summary>
        /// key - model.Uri
        /// value - ModelInfo object
        /// </summary>
        private readonly Dictionary<string, object> _Models = new Dictionary<string, object>();
        /// <summary>
        /// key - model.Uri
        /// value - modelProperty object
        /// </summary>
        private readonly Dictionary<string, object> _ModelsProps = new Dictionary<string, object>();
        /// <summary>
        /// key - profile.Uri
        /// value - Profile object
        /// </summary>
        private readonly Dictionary<string, object> _Profiles = new Dictionary<string, object>();
        /// <summary>
        /// key - modelUri + date
        /// value - double value of the period
        /// </summary>
        private readonly Dictionary<string, object> _Rollovers = new Dictionary<string, object>();
        /// <summary>
        /// key - modelUri + date
        /// value - double value of the period
        /// </summary>
        private readonly Dictionary<string, object> _Expiries = new Dictionary<string, object>();
        /// <summary>
        /// key - modelUri + date
        /// value - double value of the Theo
        /// </summary>
        private readonly Dictionary<string, object> _Options = new Dictionary<string, object>();
        /// <summary>
        /// Batcher used to get data from the API
        /// </summary>
        private readonly Batcher _Batcher = new Batcher();
        #endregion private fields
    }
}

namespace ObteTo.Gdm.ExcelAddIn
{
    internal class UriRange
    {
        public string Uri { get; set; }
        public DateTime Min { get; set; }
        public DateTime Max { get; set; }
    }
    /// <summary>
    /// Groups quote lookups that need the same date window so each window is fetched in one
    /// request.
    /// </summary>
    internal class NormeZaGrouper
    {
        private static readonly Regex _RegexModel = new Regex(@"model:\/\/\S+\/\S+", RegexOptions.Compiled);
        private static readonly Regex _RegexAlias = new Regex(@"alias:\/\/\S+", RegexOptions.Compiled);
        public static void GroupByRanges(List<Lookup> lookups, Action<string[], string> action)
        {
            // Only quote lookups whose Uri looks like a model or alias uri are grouped; other
            // formula types are fetched elsewhere.
            var normeza = lookups.Where(l => l.FormulaType == FormulaType.DgNormeZa && (_RegexModel.IsMatch(l.Uri) || _RegexAlias.IsMatch(l.Uri))).ToList();
            if (!normeza.Any()) return;
            // The frequency is taken from the first lookup in the whole list, not from the
            // filtered quote lookups, so every group is widened by that one frequency.
            var freq = lookups.First().FrequencyMethod;
            GetData(GroupByRange(normeza), freq, action);
        }
        private static void GetData(List<List<UriRange>> ranges, FrequencyMethod freq, Action<string[], string> action)
        {
            ranges.ForEach(uris =>
            {
                var range = "range://default/default/";
                // All entries in a group share Min and Max by construction of GroupByRange, so the
                // first entry stands for the group.
                var min = uris.First().Min;
                var max = uris.First().Max;
                // Tick frequency keeps the bare default range with no dates appended; other
                // frequencies get explicit from and to dates.
                {
                    switch (freq)
                    {
                        case FrequencyMethod.Hourly:
                            // The hourly offset is applied in days, so with an offset of 2 a span
                            // of 3 Mar to 4 Mar becomes 1 Mar to 6 Mar.
                            min = min.AddDays(-OfficeSettings.ProfileValueHourlyOffset);
                            max = max.AddDays(OfficeSettings.ProfileValueHourlyOffset);
                            break;
                        case FrequencyMethod.Daily:
                            // Daily data is padded on both sides by the daily offset; frequencies
                            // other than Hour and Day get the exact min and max with no padding.
                            min = min.AddDays(-OfficeSettings.ProfileValueDailyOffset); max = max.AddDays(OfficeSettings.ProfileValueDailyOffset);
                            break;
                    }
                    range = range + DataHandler.ToGdmDateString(min) + "/" + DataHandler.ToGdmDateString(max);
                }
                action(uris.Select(l => l.Uri).ToArray(), range);

            }
            );
        }
        public static List<List<UriRange>> GroupByRange(List<Lookup> lookups)
        {
            if (!lookups.Any()) return new List<List<UriRange>>();
            // Collapses lookups to one entry per Uri spanning that Uri's earliest and latest Date,
            // then groups Uris whose spans are identical so each group can be fetched with one
            // range. Example: A on 1 Mar and 5 Mar, B on 1 Mar and 5 Mar, C on 2 Mar gives groups
            // {A,B} with 1 Mar to 5 Mar and {C} with 2 Mar to 2 Mar.
            return lookups.GroupBy(lk => lk.Uri).Select(uri =>
                new UriRange
                {
                    Uri = uri.First().Uri,
                    Min = uri.Min(x => x.Date),
                    Max = uri.Max(x => x.Date)
                }).GroupBy(rng => new { rng.Min, rng.Max }).Select(g => g.ToList()).ToList();
        }
    }
}
