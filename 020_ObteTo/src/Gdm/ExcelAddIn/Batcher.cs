/*
 * Scans every worksheet of a workbook for formulas containing GdmProfileValue, GdmPropertyValue,
 * GdmQuote or GdmCurveValue, turns their arguments into Lookup records, and checks all their URIs
 * in one batched ValidateUris call. The Populate methods then filter those lookups by formula
 * type, model type and validity, send batched API requests, and write the results into
 * dictionaries supplied by the caller, keyed by URI or by URI plus date, so that later formula
 * evaluation can read from them. Init must run before any Populate call, because it sets the
 * workbook and fills the lookup set that those methods read. Each Populate method catches and logs
 * its own exceptions, so a failure leaves the cache partly filled instead of throwing.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Microsoft.Office.Interop.Excel;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace ObteTo.Gdm.ExcelAddIn {
    internal class Batcher {
		/// <summary>
		/// Lookups collected from the workbook and shared by every Populate method; GetLookups()
		/// clears and refills the set, and duplicates are removed according to Lookup's own
		/// equality.
		/// </summary>
		readonly HashSet<Lookup> _Lookups = new HashSet<Lookup>();
		/// <summary>
		/// A single tokenizer is reused for every formula that is scanned.
		/// </summary>
		readonly FormulaTokenizer _Tokenizer = new FormulaTokenizer();
		/// <summary>
		/// Null until Init runs; GetLookups() iterates its sheets.
		/// </summary>
		Workbook _Wb;

		public HashSet<Lookup> Lookups {
			get { return _Lookups; }
		}

		internal string LookupsWorkbookName {
			// Returns an empty string before Init has set a workbook.
			get { return _Wb?.Name ?? String.Empty; }
		}

        /// <summary>
        /// A workbook with the same name as the current one keeps the existing lookups; call
        /// GetLookups() directly to force a rescan.
        /// </summary>
        public void Init(Workbook wb) {
			if ((_Wb != null) && (_Wb.Name == wb.Name))
				return;
			_Wb = wb;
			GetLookups();
		}

        public void PopulateModelInfoCache(Dictionary<string, object> cache) {
			try {
				Logger.Add(LoggingLevel.All, "Populating model info cache...");
				// Valid model-info lookups are reduced to distinct model URIs; the array order is
				// what pairs each URI with its result below.
				string[] modelUris = _Lookups.Where(l => (l.FormulaType == FormulaType.DgModelInfo) && l.Valid)
						.Select(l => l.Uri).Where(UriBase.IsModelUri).Select(ModelUri.GetModelUri).Distinct().ToArray();
				if (modelUris.Length == 0)
					return;
				ModelInfos modelInfos = MyApp.API.GetModelInfos(modelUris);
				// Results are matched to URIs by position; Add throws on an existing key, which
				// the catch logs and which stops the remaining entries.
				for (int i = 0; i < modelUris.Length; i++)
					cache.Add(modelUris[i], modelInfos[i]);
			}
			catch (Exception ex) {
				Logger.Add(LoggingLevel.Error, ex, "Error while populating model info cache...");
			}
        }

        public void PopulateModelPropertiesCache(Dictionary<string, object> cache) {
			try {
				Logger.Add(LoggingLevel.All, "Populating model properties cache...");
				// Covers the four formula types that need model properties, reduced to distinct
				// model URIs as in PopulateModelInfoCache.
				string[] modelUris = _Lookups.Where(l => l.FormulaType.EqualsAny(FormulaType.DgModelProperties, FormulaType.DgModelPropertiesAndProfile,
						FormulaType.DgModelPropertiesAndProfileRoll, FormulaType.DgModelPropertiesAndProfileExpiry) && l.Valid)
						.Select(l => l.Uri).Where(UriBase.IsModelUri).Select(ModelUri.GetModelUri).Distinct().ToArray();
				if (modelUris.Length == 0)
					return;
			    // One request for all URIs; the returned property values are grouped by their own
			    // Uri, and each group becomes one cache entry.
			    foreach (IGrouping<string, ModelPropertyValue> propertiesGrp in MyApp.API.GetModelProperties(modelUris).GroupBy(p => p.Uri))
					cache.Add(propertiesGrp.Key, new ModelPropertyValues(propertiesGrp));
			}
			catch (Exception ex) {
				Logger.Add(LoggingLevel.Error, ex, "Error while populating model properties cache...");
			}
        }

        public void PopulateProfileCache(Dictionary<string, object> cache) {
			try {
				Logger.Add(LoggingLevel.All, "Populating profile cache...");
				string[] uris = _Lookups.Where(l => l.FormulaType.EqualsAny(FormulaType.DgProfile, FormulaType.DgModelPropertiesAndProfile,
						FormulaType.DgModelPropertiesAndProfileRoll, FormulaType.DgModelPropertiesAndProfileExpiry) && l.Valid)
                    .Select(l => l.Uri).Where(uri => UriBase.IsModelUri(uri) && !uri.Contains("/OPTION")).ToArray();
				if (uris.Length == 0)
					return;
				Profiles profiles = MyApp.API.GetProfiles(uris);
				for(int i = 0; i < uris.Length; i++)
                    if (!cache.ContainsKey(uris[i]))
                        cache.Add(uris[i], profiles[i]);
			}
			catch (Exception ex) {
				Logger.Add(LoggingLevel.Error, ex, "Error while populating profile cache...");
			}
        }

        public void PopulateOptionCache(Dictionary<string, object> optionCache) {
            try {
                Logger.Add(LoggingLevel.All, "Populating options cache...");
                string[] uris = _Lookups.Where(l => l.FormulaType.EqualsAny(FormulaType.DgProfile, FormulaType.DgModelPropertiesAndProfile,
                        FormulaType.DgModelPropertiesAndProfileRoll, FormulaType.DgModelPropertiesAndProfileExpiry) && l.Valid)
                    .Select(l => l.Uri).Where(uri => UriBase.IsModelUri(uri) && uri.Contains("/OPTION")).ToArray();
                if (uris.Length == 0)
                    return;
                Options options = MyApp.API.GetOptions(uris);
                for (int i = 0; i < uris.Length; i++)
                    if (!optionCache.ContainsKey(uris[i]))
                        optionCache.Add(uris[i], options[i]);
            }
            catch (Exception ex) {
                Logger.Add(LoggingLevel.Error, ex, "Error while populating options cache...");
            }
        }

		/// <summary>
		/// Fills the cache in stages: daily, monthly and weekly model lookups through the grouping
		/// overload, then option lookups expanded to a window of dates, then curve lookups fetched
		/// over the default range.
		/// </summary>
		public void PopulateNormeZaCache(Dictionary<string, object> cache) {
			try {
				Logger.Add(LoggingLevel.All, "Populating normeza cache...");
                // ReSharper disable once AssignNullToNotNullAttribute
                List<Lookup> lookups = _Lookups.Where(l => (l.FrequencyMethod == FrequencyMethod.Daily) && (l.FormulaType == FormulaType.DgNormeZa) && (l.ModelType == ModelEntityType.Model)).ToList();
				if (lookups.Any())
					PopulateNormeZaCache(cache, lookups);
				// Monthly and weekly lookups are picked from this pre-filtered array of model
				// lookups.
				Lookup[] genericModelLookups = _Lookups.Where(l => l.ModelType == ModelEntityType.Model).ToArray();
                List<Lookup> monthlyLookups = genericModelLookups.Where(l => (l.FrequencyMethod == FrequencyMethod.Monthly) && (l.FormulaType == FormulaType.DgNormeZa) && (l.ModelType == ModelEntityType.Model)).ToList();
				if (monthlyLookups.Any())
					PopulateNormeZaCache(cache, monthlyLookups);
                List<Lookup> weeklyLookups = genericModelLookups.Where(l => (l.FrequencyMethod == FrequencyMethod.Weekly) && (l.FormulaType == FormulaType.DgNormeZa) && (l.ModelType == ModelEntityType.Model)).ToList();
				if (weeklyLookups.Any())
					PopulateNormeZaCache(cache, weeklyLookups);
                // The Uri of an option lookup was already cut to end at "/OPTION" by
                // GetLookupFromFormula.
                List<Lookup> optionLookups = _Lookups.Where(l => (l.ModelType == ModelEntityType.Option) && (l.FormulaType == FormulaType.DgNormeZa)).ToList();
                if (optionLookups.Any()) {
                    StringCollection uris = new StringCollection();
                    foreach (Lookup l in optionLookups) {
                        ModelUri modelUri = new ModelUri(l.Uri);
                        StringCollection ods = new StringCollection();
                        // Six dates per lookup, from four days before to one day after: a lookup
                        // dated the 10th requests the 6th through the 11th.
                        for (int i = -4; i <= 1; i++)
                            ods.Add(modelUri.GetOptionUri() + "/" + DataHandler.ToGdmDateString(l.Date.AddDays(i)));
                        // Dates already queued by an earlier lookup on the same option are
                        // skipped, so overlapping windows produce one request each.
                        uris.AddRange(ods.Where(od => !uris.Contains(od)));
                    }
                    // Results are matched to uris by position.
                    NormeZas normeZas = MyApp.API.GetNormeZas(uris, "range://default/default");
                    //Add the values to the cache so that the formulas can look it up instead of returning an error
                    //** to the client at least
                    for (int i = 0; i < normeZas.Count; i++) {
                        //For each lookup, put the corresponding GETNORMEZA result into the cache
                        if ((normeZas[i] != null) && (!cache.ContainsKey(uris[i])))
                            cache.Add(uris[i], normeZas[i]);
                        else if (cache.ContainsKey(uris[i]))
                            cache[uris[i]] = normeZas[i];
                    }
                }
                List<Lookup> curveVolumes = _Lookups.Where(l => (l.ModelType == ModelEntityType.Curve) && (l.FormulaType == FormulaType.DgNormeZa)).ToList();
                if (!curveVolumes.Any())
                    return;
                // Distinct curve URIs are requested together in a single call over the default
                // range.
                List<string> curveVolUris = curveVolumes.Select(l => l.Uri).Distinct().ToList();
                {
                    NormeZas curveVolData = MyApp.API.GetNormeZas(curveVolUris, "range://default/default");
                    //Add the values to the cache so that the formulas can look it up instead of returning an error
                    //** to the client at least
                    for (int ctr = 0; ctr < curveVolData.Count; ctr++) {
                        //For each lookup, put the corresponding GETNORMEZA result into the cache
                        if ((curveVolData[ctr] != null) && (!cache.ContainsKey(curveVolUris[ctr])))
                            cache.Add(curveVolUris[ctr], curveVolData[ctr]);
                        else if (cache.ContainsKey(curveVolUris[ctr]))
                            cache[curveVolUris[ctr]] = curveVolData[ctr];
                    }
                }
            }
            catch (Exception ex) {
				Logger.Add(LoggingLevel.Error, ex, "Error while populating normeza cache...");
			}
		}

        /// <summary>
        /// NormeZaGrouper splits the lookups by range and calls the callback once per group with
        /// its URIs and range; the results are matched to those URIs by position.
        /// </summary>
        static void PopulateNormeZaCache(Dictionary<string, object> cache, List<Lookup> lookups) {
			try {
				Logger.Add(LoggingLevel.All, "Populating Normeza cache...");
				NormeZaGrouper.GroupByRanges(lookups, (uris, range) => {
					NormeZas normeZa = MyApp.API.GetNormeZas(uris, range);
					// Cache it for the time of evaluation
					if ((normeZa != null) && (normeZa.Count > 0)) {
						// Set the outcome based on the API response
						for (int i = 0; i < uris.Length; i++) {
							//For each lookup, put the corresponding GETNORMEZA result into the cache
							//**If this is put in the cache then the value here could be NULL (or EMPTY)
							if ((normeZa[i] != null) && (!cache.ContainsKey(uris[i])))
								cache.Add(uris[i], normeZa[i]);
							else if (cache.ContainsKey(uris[i]))
								cache[uris[i]] = normeZa[i];
						}
					}
					//**Rather than not add an item, make up a dummy 'Empty' entry
					//**to let the function that scans the workbook for lookups know that a call has already been made
					//**for this formula param and therefore that no further API calls should be made for it
					if (!MyApp.API.HasException)
						return;
					// Only URIs with no entry at all get the empty placeholder; entries written
					// above, including null overwrites, are kept.
					foreach (string oddUri in uris.Where(uri => !cache.ContainsKey(uri))) {
						cache.Add(oddUri, new NormeZa());
					}
				});
			} 
			catch (Exception ex) {
				Logger.Add(LoggingLevel.Error, ex, "Error while populating Normeza cache...");
			}
        }

        /// <summary>
        /// Requests every distinct curve URI combined with every distinct non-empty tenor, over one
        /// daily range that spans the lookup dates, and caches each result under the URI that
        /// carries the tenor.
        /// </summary>
        public void PopulateCurveDataCache(Dictionary<string, object> cache) {
			try {
				Logger.Add(LoggingLevel.All, "Populating curve data cache...");
				List<Lookup> curveDataLookups = _Lookups.Where(l => (l.ModelType == ModelEntityType.Curve) && (l.FormulaType == FormulaType.DgCurveData)).ToList();
				if (!curveDataLookups.Any())
					return;
				// ReSharper disable once CoVariantArrayConversion
				string[] tenors = curveDataLookups.Select(cl => cl.Tenor).Distinct().ToArray();
				StringCollection curveUris = new StringCollection();
				foreach (string uri in curveDataLookups.Select(cl => cl.Uri).Distinct()) {
					foreach (string tenor in tenors) {
						if (!String.IsNullOrEmpty(tenor))
							curveUris.Add(new ModelUri(uri) {Tenor = tenor}.GetUri());
					}
				}
                // ReSharper disable once CoVariantArrayConversion
                DateTime[] dates = curveDataLookups.Select(cl => cl.Date).Distinct().ToArray();
				// When a minimum date is configured, earlier dates are dropped; if none remain,
				// Min() throws and the catch logs it, so nothing is added.
				if (OfficeSettings.CurveValueMinDate != DateTime.MinValue)
					dates = RemoveInvalidOndates(dates);
				RangeUri range = new RangeUri(FrequencyMethod.Daily, ScaleMethod.Default, dates.Min(), dates.Max());
				if (OfficeSettings.GdmCurveValueOffset != 0) {
					// The same offset is applied at both ends, widening the range on each side.
					range = range.Append(OfficeSettings.GdmCurveValueOffset);
					range = range.Prepend(OfficeSettings.GdmCurveValueOffset);
				}
				// Get the GetNormeZas generator details
				NormeZas data = MyApp.API.GetNormeZas(curveUris, range.GetUri());
				if ((data != null) && (data.Count > 0)) {
					// Results are matched to curveUris by position.
					for (int i = 0; i < curveUris.Count; i++) {
						//For each lookup, put the corresponding GETNORMEZA result into the cache
						if ((data[i] != null) && (!cache.ContainsKey(curveUris[i])))
							cache.Add(curveUris[i], data[i]);
						else if (cache.ContainsKey(curveUris[i]))
							cache[curveUris[i]] = data[i];
					}
				}
				//**Rather than not add an item, make up a dummy 'Empty' entry
				//**to let the function that scans the workbook for lookups know that a call has already been made
				//**for this formula param and therefore that no further API calls should be made for it
				if (!MyApp.API.HasException)
					return;
				foreach (string uri in curveUris.Where(uri => !cache.ContainsKey(uri))) {
					cache.Add(uri, new NormeZa());
				}
			}
			catch (Exception ex) {
				Logger.Add(LoggingLevel.Error, ex, "Error while populating curve data cache...");
			}
        }

		/// <summary>
		/// Keeps the dates on or after the configured minimum curve date.
		/// </summary>
		static DateTime[] RemoveInvalidOndates(IEnumerable<DateTime> values) {
			return values.Where(dt => dt >= OfficeSettings.CurveValueMinDate).ToArray();
		}

		/// <summary>
		/// Reduces the URI to its curve form and appends the tenor; a trailing slash is removed
		/// first, so "a/b/" with tenor "1M" gives "a/b/1M". Without a trailing slash, the untrimmed
		/// URI is used.
		/// </summary>
		public string ConstructCurveCacheKey(string uri, string tenor) {
			//Construct a new URI with the passed in tenor if the URI does not have the tenor segment, or has a different tenor segment
			ModelUri modelUri = new ModelUri(uri);
			uri = modelUri.GetCurveUri();
			//Safety check - ensure the URI has a trailing / character
			if (!uri.Trim().EndsWith("/", StringComparison.Ordinal)) {
                return uri + "/" + tenor;
            } 
            uri = uri.Trim();
            uri = uri.Substring(0, uri.Length - 1);
            return uri + "/" + tenor;
		}

		/// <summary>
		/// The evaluation dictionaries exist only for this call, so each argument expression is
		/// evaluated once per sheet and search term.
		/// </summary>
		internal void GetLookups(Worksheet ws, Range rng, string searchTerm) {
			try {
                Logger.Add(LoggingLevel.All, "Finding lookups from sheet: " + ws.Name + " for " + searchTerm);
				HashSet<string> formulas = GetFormulas(rng, searchTerm);
				IDictionary<string, string> evaluatedStrings = new Dictionary<string, string>();
				IDictionary<string, DateTime> evaluatedDates = new Dictionary<string, DateTime>();
				foreach (string formula in formulas) {
					List<Lookup> currLookups = GetLookupFromFormula(ws, formula, evaluatedStrings, evaluatedDates);
					if (currLookups == null)
						continue;
					foreach (Lookup l in currLookups) {
                        // Model-info and model-property lookups are reduced to the model URI so
                        // they match the keys those caches use.
                        if (l.FormulaType == FormulaType.DgModelInfo || l.FormulaType == FormulaType.DgModelProperties) {
							ModelUri m = new ModelUri(l.Uri);
							l.Uri = m.GetModelUri();
						}
                        _Lookups.Add(l);
					}
				}
			}
			catch (Exception ex) {
				Logger.Add(LoggingLevel.Error, ex, "Error in finding lookups from sheet: " + ws.Name);
			}
		}

		/// <summary>
		/// A single-cell range returns its formula as a string, while larger ranges return a
		/// 1-based object[,]; collecting distinct formula text means a formula copied into many
		/// cells is parsed once.
		/// </summary>
		HashSet<string> GetFormulas(Range rng, string searchTerm) {
			HashSet<string> formulas = new HashSet<string>();
			int rowCount = rng.Rows.Count;
			int colCount = rng.Columns.Count;
			if ((rowCount == 1) && (colCount == 1)) {
				string formula = (string) rng.Cells.Formula;
				if ((formula != null) && formula.Contains(searchTerm))
					formulas.Add(formula);
				return formulas;
			}
			object[,] formulaArray = (object[,]) rng.Cells.Formula;
			for (int r = 1; r <= rowCount; r++) {
				for (int c = 1; c <= colCount; c++) {
					string formulaText = formulaArray[r, c].ToString();
					// The match is ordinal and case-sensitive.
					if (formulaText.Contains(searchTerm))
						formulas.Add(formulaText);
				}
			}
			return formulas;
		}

		internal bool IsInvalidLookup(string modelUri) {
			// True only if a lookup with exactly this URI was marked invalid; a URI that is not in
			// the set returns false.
			return _Lookups.Where(l => l.Uri != null).Any(lu => lu.Uri.Equals(modelUri) && (lu.Valid == false));
		}

		/// <summary>
		/// Rebuilds the lookup set from every worksheet, then validates all distinct URIs in one
		/// call and sets each lookup's Valid flag.
		/// </summary>
		internal void GetLookups() {
			try {
				Logger.Add(LoggingLevel.All, "Getting all the lookups from the workbook to initiate caching for functions...");
				_Lookups.Clear();
				foreach (object sheet in _Wb.Sheets) {
					Worksheet ws = sheet as Worksheet;
					Range usedRange = ws?.UsedRange;
					// Sheets that are not Worksheets, and empty used ranges, are skipped.
					if ((usedRange == null) || (usedRange.Rows.Count < 1))
						continue;
					// A formula that contains several of these terms is tokenized once for each
					// term it contains; the set keeps only lookups that Lookup's equality treats
					// as distinct.
					GetLookups(ws, usedRange, "GdmProfileValue");
					GetLookups(ws, usedRange, "GdmPropertyValue");
					GetLookups(ws, usedRange, "GdmQuote");
					GetLookups(ws, usedRange, "GdmCurveValue");
				}
				//	Validate MODELURIs
				// ReSharper disable once CoVariantArrayConversion
				Lookup[] lookups = _Lookups.ToArray();
                // ReSharper disable once CoVariantArrayConversion
                StringCollection uris = new StringCollection(lookups.Select(l => l.Uri).Distinct().ToArray());
				StringCollection validUris = null;
				if (uris.Count > 0)
					validUris = MyApp.API.ValidateUris(uris, new ValidationCriteria(ValidationCriteriaOption.AliasUris | ValidationCriteriaOption.Range));
				// With no URIs, or a null result, every Valid flag keeps the value set when its
				// lookup was created.
				if (validUris == null)
					return; // Fail safe!
				foreach (Lookup l in lookups) {
					// A lookup is valid when the validator returned a non-empty string at its
					// URI's index: for uris [A,B,C] and a result ["x",""], A is valid while B and
					// C are not.
					int lidx = uris.IndexOf(l.Uri);
					if (lidx != -1) {
						l.Valid = (validUris.Count > lidx) && (!String.IsNullOrEmpty(validUris[lidx]));
					} else
						l.Valid = false;
				}
			}
			catch (Exception ex) {
				Logger.Add(LoggingLevel.Error, ex, "Error in getting all the lookups from the workbook");
			}
		}

		/// <summary>
		/// The tokenizer yields, for each call, a map from function name to argument texts; the
		/// first argument is evaluated to a URI, the second is a date, property name or tenor, and
		/// a third is optional.
		/// </summary>
		List<Lookup> GetLookupFromFormula(Worksheet ws, string formula, IDictionary<string, string> evaluatedStrings,
                                       IDictionary<string, DateTime> evaluatedDates) {
			List<Lookup> lookups = new List<Lookup>();
			try {
				List<Dictionary<string, List<string>>> patterns;
				if ((!String.IsNullOrEmpty(formula)) && _Tokenizer.GetTokens(formula, out patterns)) {
					foreach (Dictionary<string, List<string>> dict in patterns) {
						foreach (string fn in dict.Keys) {
							List<string> sp = dict[fn];
							string uri = GetValueFromRange(ws, sp[0], evaluatedStrings); //input
							string datestr = sp[1];//input
							string optionDate = sp.Count == 3 ? sp[2] : null;
							string formulaName = fn;
							// A GdmQuote with three arguments is handled as a property lookup
							// whose date is its third argument.
							if (!String.IsNullOrEmpty(optionDate) && "GdmQuote".Equals(fn)) {
								datestr = optionDate;//input
								formulaName = "GdmPropertyValue";
							}
							FormulaType formulaType = GetFormulaType(formulaName, datestr);
							Lookup lookup = null;
							if (!String.IsNullOrEmpty(uri) && UriBase.IsModelOrAliasUri(uri)) {
								switch (formulaType) {
									case FormulaType.DgNormeZa:
										DateTime lookupDate = GetDate(ws, datestr, evaluatedDates);
										// Dates in 1990 or earlier produce no lookup; a failed
										// evaluation yields today, so it is not skipped here.
										if (lookupDate.Year <= 1990)
											break;
										lookup = new Lookup { 
                                            FormulaType = FormulaType.DgNormeZa, Uri = uri, Date = lookupDate, 
                                            FrequencyMethod = GetFrequency(datestr) 
                                        };
										// The "CURVE" test comes before "/OPTION"; both are
										// case-sensitive substring checks.
										if (uri.Contains("CURVE")) {
											lookup.ModelType = ModelEntityType.Curve;
										} else if (uri.Contains("/OPTION")) {
									        lookup.ModelType = ModelEntityType.Option;
									        int optionIdx = uri.IndexOf("/OPTION", StringComparison.Ordinal);
									        // Keeps the URI up to and including "/OPTION" (7
									        // characters), so "m/OPTION/x" becomes "m/OPTION".
									        lookup.Uri = uri.Substring(0, optionIdx + 7);
									    } 
										break;
									case FormulaType.DgCurveData:
										lookup = new Lookup { 
                                            FormulaType = FormulaType.DgCurveData, Uri = uri, Tenor = GetValueFromRange(ws, datestr, evaluatedStrings),
										    Date = GetDate(ws, optionDate, evaluatedDates), ModelType = ModelEntityType.Curve 
                                        };
										break;
									case FormulaType.DgModelPropertiesAndProfileRoll:
									case FormulaType.DgModelPropertiesAndProfileExpiry:
										// Reads the date from the second argument directly; for a
										// three-argument GdmQuote, datestr holds the other
										// argument instead.
										DateTime rollLookupDate = GetDate(ws, sp[1], evaluatedDates);
										if (rollLookupDate.Year <= 1990)
											break;
										lookup = new Lookup { FormulaType = formulaType, Uri = uri, Date = rollLookupDate };
										break;
									default:
										// Every other type, Unknown included, records only the
										// formula type and the URI.
										lookup = new Lookup { FormulaType = formulaType, Uri = uri };
										break;
								}
							}
							if (lookup != null)
								lookups.Add(lookup);
						}
					}
				}
			}
			catch (Exception ex) {
				Logger.Add(LoggingLevel.Error, ex, "Error while extracting lookup from formula");
			}
			return lookups;
		}

		/// <summary>
		/// Property names are matched after removing quotes and trimming whitespace, with
		/// case-sensitive comparison, so "\" Units \"" maps to DgProfile; unrecognized property
		/// names map to DgModelProperties.
		/// </summary>
		static FormulaType GetFormulaType(string fn, string sp) {
			if (fn.Equals("GdmProfileValue"))
				return FormulaType.DgNormeZa;
			if (fn.Equals("GdmPropertyValue")) {
				sp = sp.Replace("\"", "");
				switch (sp.TrimStart().TrimEnd()) {
					case "Description":
					case "MODELDESC":
				        return FormulaType.DgModelInfo;
					case "Last Quoted Date":
						return FormulaType.DgModelPropertiesAndProfile;
					case "Expiration Date":
						return FormulaType.DgModelPropertiesAndProfileExpiry;
					case "Contract Date":
						return FormulaType.DgModelPropertiesAndProfileRoll;
					case "Units":
					case "Currency":
						return FormulaType.DgProfile;
					default:
						return FormulaType.DgModelProperties;
				}
			}
			return fn.Equals("GdmCurveValue") ? FormulaType.DgCurveData : FormulaType.Unknown;
		}

		/// <summary>
		/// A string result is used as it is, a Range contributes its Value2 only when that is a
		/// string, and anything else gives an empty string; after an exception val stays null, and
		/// that null is cached too.
		/// </summary>
		static string GetValueFromRange(_Worksheet ws, string parameter, IDictionary<string, string> evaluatedStrings) {
			string val;
			if (evaluatedStrings.TryGetValue(parameter, out val))
				return val;
			try {
				object evaluatedObject = ws.Evaluate(parameter);
				if (evaluatedObject is string)
					val = evaluatedObject.ToString();
				else {
					Range range = evaluatedObject as Range;
					val = range != null && (range.Value2 is string) ? range.Value2.ToString() : String.Empty;
				}
			}
			catch (Exception ex) {
				Logger.Add(LoggingLevel.Error, ex, "Error while getting value from range");
			}
			evaluatedStrings.Add(parameter, val);
			return val;
		}

        static FrequencyMethod GetFrequency(string dateParam) {
            // Text containing ":" or "+" maps to Daily and anything else to Monthly; this method
            // never returns Weekly.
            return dateParam.Contains(":") || dateParam.Contains("+") ? FrequencyMethod.Daily : FrequencyMethod.Monthly;
        }

		/// <summary>
		/// Memoized per expression text: a double is read as an OLE Automation date, a Range as its
		/// double or DateTime Value2, and any other result through Convert.ToDateTime; a non-date
		/// cell, or any exception, gives today's date, which is cached as well.
		/// </summary>
		static DateTime GetDate(_Worksheet ws, string dateStr, IDictionary<string, DateTime> evaluatedDates) {
			DateTime dt;
			if (evaluatedDates.TryGetValue(dateStr, out dt))
				return dt;
			try {
				object evaluatedObject = ws.Evaluate(dateStr);
				Range range = evaluatedObject as Range;
				if (range == null) {
					if (evaluatedObject is double)
						dt = DateTime.FromOADate((double) evaluatedObject);
					else
						dt = Convert.ToDateTime(evaluatedObject);
				} else {
					double dateInDouble = range.Value2 is double ? (double) range.Value2 : range.Value2 is DateTime ? ((DateTime) range.Value2).ToOADate() : DateTime.Today.ToOADate();
					dt = DateTime.FromOADate(dateInDouble);
				}
			}
			catch (Exception ex) {
				Logger.Add(LoggingLevel.Error, ex, "Error while getting date from range");
				dt = DateTime.Today;
			}
			evaluatedDates.Add(dateStr, dt);
			return dt;
		}

        public void PopulateRollCache(Dictionary<string, object> rolledCache) {
			try {
				Logger.Add(LoggingLevel.All, "Populating rollover cache...");
                // construct fresh FuturesContract list; may be a selection of roll lookups in Lookups set
                HashSet<string> uniqueKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                FuturesContracts contracts = new FuturesContracts(
				    _Lookups.Where(l => l.Valid && (l.FormulaType == FormulaType.DgModelPropertiesAndProfileRoll) && uniqueKeys.Add(l.Uri + DataHandler.ToGdmDateString(l.Date)))
                            .Select(lk => new FuturesContract { Uri = lk.Uri, OnDate = DataHandler.ToGdmDateString(lk.Date) })
                            );
				if (contracts.Count == 0)
					return;
				// The cache is keyed by the Uri and OnDate of the returned contracts, joined with
				// ".", and stores InversePeriod; the first value for a key wins.
				contracts = MyApp.Manager.ContractAPI.GetAbsoluteContracts(contracts);
				foreach (FuturesContract c in contracts) {
					string cacheKey = c.Uri + "." + c.OnDate;
					if (!rolledCache.ContainsKey(cacheKey))
						rolledCache.Add(cacheKey, c.InversePeriod);
				}
			}
			catch (Exception ex) {
				Logger.Add(LoggingLevel.Error, ex, "Error while populating rollover cache...");
			}
        }

		public void PopulateExpCache(Dictionary<string, object> expCache) {
			try {
				Logger.Add(LoggingLevel.All, "Populating contract expiry dates cache...");
			    // Deduplicates expiry lookups by URI plus date in the same way as
			    // PopulateRollCache.
			    HashSet<string> uniqueKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			    FuturesContracts contracts = new FuturesContracts(
			        _Lookups.Where(l => l.Valid && (l.FormulaType == FormulaType.DgModelPropertiesAndProfileExpiry) && uniqueKeys.Add(l.Uri + DataHandler.ToGdmDateString(l.Date)))
			            .Select(lk => new FuturesContract { Uri = lk.Uri, OnDate = DataHandler.ToGdmDateString(lk.Date) })
			        );
				if (contracts.Count == 0)
					return;
				// Expiry dates are stored under the same key format as the roll cache.
				contracts = MyApp.Manager.ContractAPI.GetContractExpiryDates(contracts);
				foreach (FuturesContract c in contracts) {
					string cacheKey = c.Uri + "." + c.OnDate;
					if (!expCache.ContainsKey(cacheKey))
						expCache.Add(cacheKey, c.ExpiryDate);
				}
			}
			catch (Exception ex) {
				Logger.Add(LoggingLevel.Error, ex, "Error while contract expiry dates cache...");
			}
		}
    }
}
