using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System;
using System.Linq;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Represents a model path (model or alias URI) that designates a model by category and code or by id,
    /// with optional profile, curve, date, version and tenor fragments.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_ModelUri))]
    [Guid("54CA6325-E7D0-4e3e-A25A-900846804FA5")]
    [DataContract()]
    [Serializable()]
    public class ModelUri : UriBase, IEntity<ModelUri>, IReadOnlyEntity<ModelUri>, ICloneable<ModelUri>, ICopyable<ModelUri>, IReplicable, _ModelUri
    {

        /// <summary>
        /// Fragment slots for an address named by category and code: 0 category, 1 code, 2 profile
        /// (or curve), 3 version (or date or tenor), 4 curve version. When slot 0 is numeric the
        /// address is named by id and each later value moves down one slot, so the property getters
        /// and setters choose a slot from HasId.
        /// </summary>
        private const int UF_CATEGORY = 0;      // FCM
        private const int UF_CODE = 1;          // DEX.SPD
        private const int UF_PROFILE = 2;       // PSDATA
        private const int UF_VERSION = 3;        // PUB

        /// <summary>
        /// UF_ONDATE shares slot 3 with UF_VERSION on purpose. For a category and code address slot
        /// 3 holds the curve date; for an id address the curve version lives there, because Profile
        /// and Version each move down one slot.
        /// </summary>
        private const int UF_ONDATE = 3;        // 02-01-2008
        /// <summary>
        /// The curve version takes slot 4 only when there is no id. With an id it falls back to
        /// UF_ONDATE (slot 3).
        /// </summary>
        private const int UF_ONDATEVERSION = 4; // PUB

        private const string DEF_PREFIX = "model";
        private const string ALIAS_PREFIX = "alias";

        #region "Factory Methods (Non COM Compliant, overloaded)"

        #region "Model URI's"

        /// <summary>
        /// Returns the collection of model paths only from a mixed collection of URI's and Model Paths.
        /// </summary>
        /// <returns>Returns only model to get data to get data.</returns>

        public static IEnumerable<string> GetModelInfoUris(IEnumerable<string> uris)
        {
            return GetModelInfoUris(uris, false);
        }

        /// <summary>
        /// Returns the collection of model paths only from a mixed collection of URI's and Model Paths.
        /// </summary>
        /// <returns>Returns only model to get data to get data.</returns>

        public static IEnumerable<string> GetModelInfoUris(IEnumerable<string> uris, bool skipAlias)
        {
            var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string uri in uris)
            {
                // Model addresses are cut back to category and code (or id), which drops profile,
                // version and options. Alias addresses are cut back to their first fragment. Every
                // other address is skipped without notice.
                if (IsModelUri(uri))
                {
                    var u = new ModelUri(uri);
                    // An address that passes IsModelUri but has neither an id nor both a category
                    // and a code is dropped here rather than yielding null.
                    if (u.IsValid)
                    {
                        string s = u.GetModelUri();
                        if (hs.Add(s))
                            yield return s;
                    }
                }
                else if (!skipAlias && IsAliasUri(uri))
                {
                    string[] fs = GetFragments(uri);
                    // An alias with no fragments returns nothing, so GetAliasUri is never called
                    // with an empty code.
                    if (fs.Length > 0)
                    {
                        string s = GetAliasUri(fs[0]);
                        if (hs.Add(s))
                            yield return s;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the collection of series path only a mixed collection of URI's and Model Paths.
        /// </summary>
        /// <returns>Returns only series paths to get series data.</returns>

        public static IEnumerable<string> GetSeriesUris(IEnumerable<string> uris)
        {
            return GetModelUris(uris, BaseTypeAttribute.Series);
        }

        /// <summary>
        /// Returns the collection of vector paths only from a mixed collection of URI's and model paths.
        /// </summary>
        /// <returns>Returns only vector paths to get vector data.</returns>

        public static IEnumerable<string> GetVectorUris(IEnumerable<string> uris)
        {
            return GetModelUris(uris, BaseTypeAttribute.Vector);
        }

        /// <summary>
        /// Returns the collection of curve paths only a mixed collection of URI's and model paths.
        /// </summary>
        /// <returns>Returns only curve paths to get curve data.</returns>

        public static IEnumerable<string> GetCurveUris(IEnumerable<string> uris)
        {
            return GetModelUris(uris, BaseTypeAttribute.Curve);
        }

        /// <summary>
        /// Returns the collection of matrix paths only from a mixed collection of URI's and model paths.
        /// </summary>
        /// <returns>Returns only matrix paths to get matrix data.</returns>

        public static IEnumerable<string> GetMatrixUris(IEnumerable<string> uris)
        {
            return GetModelUris(uris, BaseTypeAttribute.Matrix);
        }

        /// <summary>
        /// Returns the collection of aggregated curve paths only a mixed collection of URI's and model paths.
        /// </summary>
        /// <returns>Returns only aggregated curve paths to get aggregated curve data.</returns>

        public static IEnumerable<string> GetAggregatedCurveUris(IEnumerable<string> uris)
        {
            return GetModelUris(uris, BaseTypeAttribute.AggregatedCurve);
        }

        /// <summary>
        /// Returns the collection of structure paths only from a mixed collection of URI's and Model Paths.
        /// </summary>
        /// <returns>Returns only structure paths to get structure data.</returns>

        public static IEnumerable<string> GetStructureUris(IEnumerable<string> uris)
        {
            return GetModelUris(uris, BaseTypeAttribute.Structure);
        }

        /// <summary>
        /// Returns the collection of Tenor paths only from a mixed collection of URI's and model paths.
        /// </summary>
        /// <returns>Returns only Tenor path to get tenor version names.</returns>

        public static IEnumerable<string> GetTenorVersionUris(IEnumerable<string> uris)
        {
            // The whole address is kept, options included, and duplicates are dropped without
            // regard to case. An address counts only if its curve-version slot holds non-blank
            // text.
            var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string uri in uris)
            {
                var m = new ModelUri(uri);
                // HasTenorVersion reads the curve-version slot. For a category and code address
                // that is slot 4, and for an id address it is slot 3.
                if (m.HasTenorVersion && hs.Add(uri))
                    yield return uri;
            }
        }

        /// <summary>
        /// Returns the collection of model paths of given model type only a mixed collection of URI's and model paths.
        /// </summary>
        /// <returns>Returns only model paths of given model type with base type parameter.</returns>

        public static IEnumerable<string> GetModelUris(IEnumerable<string> uris, BaseType baseType)
        {
            // This overload and the two after it repeat the same pattern and differ only in how
            // they match the BaseType option. Keep the three in step when the pattern changes.
            var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string uri in uris.Where(IsModelUri))
            {
                // InStr is 1-based and returns 0 when there is no "?". An address without options
                // therefore has no BaseType to test and is always skipped.
                int n = Strings.InStr(uri, "?", false); // remove URI options.
                if (n > 0 && GetParameterAsInteger(uri, "BaseType") == (int)baseType)
                {
                    string s = Strings.Mid(uri, 1, n - 1);
                    if (hs.Add(s))
                        yield return s;
                }
            }
        }

        /// <summary>
        /// Returns the collection of model paths of given model type only a mixed collection of URI's and model paths.
        /// </summary>
        /// <returns>Returns only model paths of given model type with base type parameter.</returns>

        public static IEnumerable<string> GetModelUris(IEnumerable<string> uris, BaseType[] baseTypes)
        {
            var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string uri in uris.Where(IsModelUri))
            {
                int n = Strings.InStr(uri, "?", false); // remove URI options.
                // The BaseType option value is cast to the enum without a range check, so a value
                // outside the enum matches only if baseTypes happens to contain that same number.
                if (n > 0 && System.Linq.Enumerable.Contains(baseTypes, (BaseType)GetParameterAsInteger(uri, "BaseType")))
                {
                    string s = Strings.Mid(uri, 1, n - 1);
                    if (hs.Add(s))
                        yield return s;
                }
            }
        }

        /// <summary>
        /// Returns the collection of model paths of given model type attribute only a mixed collection of URI's and Model Paths.
        /// </summary>
        /// <returns>Returns only model paths of given model type attribute with BaseType parameter.</returns>

        public static IEnumerable<string> GetModelUris(IEnumerable<string> uris, BaseTypeAttribute attribute)
        {
            var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string uri in uris.Where(IsModelUri))
            {
                int n = Strings.InStr(uri, "?", false); // remove URI options.
                // The match needs every flag in attribute to be set, not just one. Passing a
                // combined attribute therefore narrows the result.
                if (n > 0 && (((BaseType)(GetParameterAsInteger(uri, "BaseType"))).GetAttributes() & attribute) == attribute)
                {
                    string s = Strings.Mid(uri, 1, n - 1);
                    if (hs.Add(s))
                        yield return s;
                }
            }
        }

        /// <summary>
        /// Returns the true if given type of model paths found in the given collection of URI's otherwise false.
        /// </summary>
        /// <returns>Returns True if given model path found in the given collection otherwise false.</returns>

        public static bool ContainsModelUris(IEnumerable<string> uris, BaseType baseType)
        {
            // HasParameters keeps addresses that have no options out of the test. This checks
            // whether any model address carries this exact BaseType. For an empty list the result
            // is false.
            return uris.Where(p => IsModelUri(p) && HasParameters(p)).Select(uri => (BaseType)GetParameterAsInteger(uri, "BaseType")).Any(bt => bt == baseType);
        }

        /// <summary>
        /// Returns the true if given type of model paths found in the given collection of URI's otherwise false.
        /// </summary>
        /// <returns>Returns True if given model path found in the given collection otherwise false.</returns>

        public static bool ContainsModelUris(IEnumerable<string> uris, BaseTypeAttribute attribute)
        {
            // This returns true when any model address has all the flags of attribute. Like the
            // BaseType overload, it returns false for an empty list.
            return uris.Where(p => IsModelUri(p) && HasParameters(p)).Select(uri => ((BaseType)(GetParameterAsInteger(uri, "BaseType"))).GetAttributes()).Any(ba => (ba & attribute) == attribute);
        }

        #endregion

        #region "Profile URI's"

        /// <summary>
        /// Returns true if all URI's are profile URI's otherwise false.
        /// </summary>
        /// <returns>Returns True if all model paths are profile paths otherwise false.</returns>

        public static bool AreProfileUris(IEnumerable<string> uris)
        {
            // Only the fragment count is checked: three fragments means category, code and
            // profile. An id address with a profile and a version also has three fragments and is
            // counted too. All() returns true for an empty list.
            return uris.All(uri => GetFragments(uri).Length == 3);
        }

        #endregion

        #region "On Date URI's"

        /// <summary>
        /// Returns true if all URI's are on date URI's otherwise false.
        /// </summary>
        /// <returns>Returns Ture if all model paths are on date URI's otherwise false.</returns>

        public static bool AreOnDateUris(IEnumerable<string> uris)
        {
            // Four fragments alone could be either a version address or a dated curve address. The
            // date check in HasOnDate separates the two. All() returns true for an empty list.
            return uris.All(uri => GetFragments(uri).Length == 4 && new ModelUri(uri).HasOnDate);
        }

        #endregion

        #region "Version URI's"

        /// <summary>
        /// Returns true if all URI's are version URI's otherwise false.
        /// </summary>
        /// <returns>Returns True if all model paths are version URI's otherwise false.</returns>

        public static bool AreVersionUris(IEnumerable<string> uris)
        {
            // Four fragments is category, code, profile and version. Five is category, code,
            // curve, date and curve version. All() returns true for an empty list.
            return uris.All(uri => { int l = GetFragments(uri).Length; return l == 4 || l == 5; });
        }

        #endregion

        #endregion

        #region "Serialization Methods"

        /// <summary>
        /// Serialize the model path data from the URI Object to an XML string.
        /// </summary>
        /// <returns>Returns the model path value as xml string.</returns>

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Deserialize the XML string to model path data to the URI object.
        /// </summary>
        /// <returns>Assign the uri value from given xml string to model path.</returns>

        public override void FromXml(string xml)
        {
            SetUri(BaseGlobals.ConvertFromXml<ModelUri>(xml).GetUri());
        }

        /// <summary>
        /// Serialize the model path data from the URI Object to an Json string.
        /// </summary>
        /// <returns>Returns the model path value as Json string.</returns>

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// Deserialize the Json string to model path data to the URI object.
        /// </summary>
        /// <returns>Assign the uri value from given Json string to model path.</returns>

        public override void FromJson(string json)
        {
            // Only the address text is taken from the object read back from JSON, as in FromXml.
            SetUri(BaseGlobals.ConvertFromJson<ModelUri>(json).GetUri());
        }

        #endregion

        #region "Cloneable Methods"

        /// <summary>
        /// Returns the deep copy of the ModelUri object.
        /// </summary>
        /// <returns>Returns the clone value of ModelUri object.</returns>

        public ModelUri Clone()
        {
            // The copy is rebuilt from the address text, options included. The read-only flag is
            // not carried over.
            return new ModelUri(GetUri());
        }

        /// <summary>
        /// Copy the value of the ModelUri object to another.
        /// </summary>

        public virtual void CopyFrom(ModelUri uri)
        {
            // CopyFrom and CopyTo pass the address text through SetUri, so the target's read-only
            // state and alias rewriting apply.
            SetUri(uri.GetUri());
        }

        /// <summary>
        /// Copy the value of the ModelUri object to another.
        /// </summary>

        public virtual void CopyTo(ModelUri uri)
        {
            uri.SetUri(GetUri());
        }

        #endregion

        /// <summary>
        /// Returns the URI as model alias.
        /// </summary>
        /// <returns>Returns model path as alias path.</returns>

        public string AsAliasUri()
        {
            return IsAlias ? GetUri() : Strings.Replace(SetFragment(GetUri(), UF_CATEGORY, null), "model:///", "alias://", 1, 1, true);
        }

        /// <summary>
        /// remove the unit convert parameters from the model paths.
        /// </summary>

        public void ClearConversionParameters()
        {
            // Without this early return, each RemoveParameter call below would run on an address
            // that has no options.
            if (!HasParameters())
                return;
            RemoveParameter("Currency");
            RemoveParameter("CurrencyProvider");
            RemoveParameter("AlternateProvider");
            RemoveParameter("PeriodCode");
            RemoveParameter("Unit");
            RemoveParameter("TimePeriod");
            RemoveParameter("Density");
            RemoveParameter("EnergyContent");
            RemoveParameter("PowerWeightRatio");
            RemoveParameter("CustomUnit");
            RemoveParameter("CustomFactor");
            RemoveParameter("VendorUnit");
            RemoveParameter("VendorFactor");
            RemoveParameter("TimeZone");
            RemoveParameter("Precision");
            RemoveParameter("RoundMode");
        }

        /// <summary>
        /// Returns the true if the model path contains the unit convert parameters otherwise false.
        /// </summary>

        public bool HasConversionParameters
        {
            get
            {
                // Only six of the options removed by ClearConversionParameters are checked here.
                // An address with, for example, only Density or CustomUnit reports false.
                return HasParameter("Precision") || HasParameter("TimeZone") || HasParameter("Unit") || HasParameter("CurrencyProvider") || HasParameter("Currency") || HasParameter("RoundMode");
            }
        }

        /// <summary>
        /// Returns the true if the HourDependCurve otherwise false.
        /// </summary>

        public bool HasHour
        {
            get
            {
                // The curve version is read as an integer and tested to be between 0 and 24. For
                // example, a curve version of "7" gives true.
                return CoreExtensions.IsBetween(CoreGlobals.ParseInteger(CurveVersion), 0d, 24d);
            }
        }

        /// <summary>
        /// Returns Hour value of HourDetailCurve.
        /// </summary>

        [XmlIgnore()]
        public string Hour
        {
            get
            {
                return CurveVersion;
            }
            set
            {
                CurveVersion = value;
            }
        }

        #region "Structure Method"

        /// <summary>
        /// Gets the unique structure version names from the given uri collection.
        /// </summary>

        public static IEnumerable<string> GetStructureVersionNames(IEnumerable<string> uris)
        {
            return GetCurveVersionNames(uris);
        }

        /// <summary>
        /// Gets the unique structure date colloection from the given uri collection.
        /// </summary>

        public static IEnumerable<string> GetStructureDates(IEnumerable<string> uris)
        {
            return GetCurveDates(uris);
        }

        /// <summary>
        /// Gets the unique structure name colloection from the given uri collection.
        /// </summary>

        public static IEnumerable<string> GetStructureNames(IEnumerable<string> uris)
        {
            return GetProfileNames(uris);
        }

        /// <summary>
        /// Gets the structure name path.
        /// </summary>
        /// <returns>Returns Structure path.</returns>

        public string GetStructureUri()
        {
            return GetProfileUri();
        }

        /// <summary>
        /// Gets the structure name path.
        /// </summary>
        /// <returns>Returns Structure path.</returns>

        public static string GetStructureUri(string uri)
        {
            return GetCurveUri(uri);
        }

        /// <summary>
        /// Gets the structure name path.
        /// </summary>
        /// <returns>Returns Structure path.</returns>

        public static string GetStructureUri(string uri, string structure)
        {
            return GetProfileUri(uri, structure);
        }

        /// <summary>
        /// Gets the structure date uri.
        /// </summary>
        /// <returns>Returns the uri that represents the structure date.</returns>

        public string GetStructureDateUri()
        {
            return GetCurveDateUri();
        }

        /// <summary>
        /// Gets the uri path for structure date.
        /// </summary>
        /// <returns>Returns the uri that represents the structure date.</returns>

        public static string GetStructureDateUri(string uri)
        {
            return GetCurveDateUri(uri);
        }

        /// <summary>
        /// Gets the uri path for structure date.
        /// </summary>
        /// <returns>Returns the uri that represents the structure date.</returns>

        public static string GetStructureDateUri(string uri, DateTime structureDate)
        {
            return GetCurveDateUri(uri, structureDate);
        }

        /// <summary>
        /// Gets the uri for the curve on the given date and version.
        /// </summary>
        /// <returns>Returns the uri that represents the curve on the given commodity, provider, curve, on date and version.</returns>

        public string GetStructureVersionUri(DateTime onDate, string version)
        {
            return GetCurveVersionUri(onDate, version);
        }

        /// <summary>
        /// Gets the uri for the given structure version.
        /// </summary>
        /// <returns>Returns the uri that represents the curve on the given commodity, provider, curve, on date and version.</returns>

        public static string GetStructureVersionUri(string uri)
        {
            return GetCurveVersionUri(uri);
        }

        /// <summary>
        /// Gets the uri for the given structure on the given date and version.
        /// </summary>
        /// <returns>Returns the uri that represents the structure on the given model, provider, structure, on date and version.</returns>

        public static string GetStructureVersionUri(string uri, string version)
        {
            return GetCurveVersionUri(uri, version);
        }

        /// <summary>
        /// Gets the uri path for structure date and version.
        /// </summary>
        /// <returns>Returns the uri that represents the structure on the given model, provider, structure, on date, version.</returns>

        public static string GetStructureVersionUri(string uri, DateTime structureDate, string version)
        {
            return GetCurveVersionUri(uri, structureDate, version);
        }

        /// <summary>
        /// Gets the uri for the given structure on the given date and version.
        /// </summary>
        /// <returns>Returns the uri that represents the structure on the given model, provider, structure, on date, and version.</returns>

        public static string GetStructureVersionUri(string uri, string structure, DateTime structureDate, string version)
        {
            return GetCurveVersionUri(uri, structure, structureDate, version);
        }

        /// <summary>
        /// Returns true if HasStructureVersion otherwise false.
        /// </summary>

        public bool HasStructureVersion
        {
            get
            {
                // This tests the shared curve-version slot through MatrixVersion. The Structure,
                // Option, Matrix and Tenor version properties all read that same slot.
                return !string.IsNullOrEmpty(Strings.Trim(MatrixVersion));
            }
        }

        /// <summary>
        /// Returns Structure version.
        /// </summary>

        [XmlIgnore()]
        public string StructureVersion
        {
            get
            {
                return CurveVersion;
            }

            set
            {
                CurveVersion = value;
            }
        }

        /// <summary>
        /// Returns true if HasStructureDate otherwise false.
        /// </summary>

        public bool HasStructureDate
        {
            get
            {
                return HasVersion;
            }
        }

        /// <summary>
        /// Returns Structure Date.
        /// </summary>

        [XmlIgnore()]
        public string StructureDate
        {
            get
            {
                return Version;
            }

            set
            {
                Version = value;
            }
        }

        /// <summary>
        /// Returns true if HasStructure otherwise false.
        /// </summary>

        public bool HasStructure
        {
            get
            {
                return HasProfile;
            }
        }

        /// <summary>
        /// Returns Structure name.
        /// </summary>

        [XmlIgnore()]
        public string Structure
        {
            get
            {
                return Profile;
            }

            set
            {
                Profile = value;
            }
        }

        #endregion

        #region "Option Method"

        /// <summary>
        /// Gets the unique option tenor version names from the given uri collection.
        /// </summary>
        /// <returns>Returns option tenor version only.</returns>

        public static IEnumerable<string> GetOptionTenorVersionNames(IEnumerable<string> uris)
        {
            return GetTenorVersionNames(uris);
        }

        /// <summary>
        /// Gets the unique option version names from the given uri collection.
        /// </summary>
        /// <returns>Returns option version only.</returns>

        public static IEnumerable<string> GetOptionVersionNames(IEnumerable<string> uris)
        {
            return GetCurveVersionNames(uris);
        }

        /// <summary>
        /// Gets the unique option tenor names from the given uri collection.
        /// </summary>
        /// <returns>Returns option tenor names only.</returns>

        public static IEnumerable<string> GetOptionTenorNames(IEnumerable<string> uris)
        {
            return GetTenorNames(uris);
        }

        /// <summary>
        /// Gets the unique option date from the given uri collection.
        /// </summary>
        /// <returns>Returns option dates only.</returns>

        public static IEnumerable<string> GetOptionDates(IEnumerable<string> uris)
        {
            return GetCurveDates(uris);
        }

        /// <summary>
        /// Gets the unique option names from the given uri collection.
        /// </summary>
        /// <returns>Returns option names only.</returns>

        public static IEnumerable<string> GetOptionNames(IEnumerable<string> uris)
        {
            return GetProfileNames(uris);
        }

        /// <summary>
        /// Gets the option name path.
        /// </summary>
        /// <returns>Returns Option path.</returns>

        public string GetOptionUri()
        {
            return GetProfileUri();
        }

        /// <summary>
        /// Gets the option uri.
        /// </summary>
        /// <returns>Returns Option path.</returns>

        public static string GetOptionUri(string uri)
        {
            return GetCurveUri(uri);
        }

        /// <summary>
        /// Gets the option name path.
        /// </summary>
        /// <returns>Returns Option path.</returns>

        public static string GetOptionUri(string uri, string option)
        {
            return GetProfileUri(uri, option);
        }

        /// <summary>
        /// Gets the option date uri.
        /// </summary>
        /// <returns>Returns the uri that represents the structure date.</returns>

        public string GetOptionDateUri()
        {
            return GetCurveDateUri();
        }

        /// <summary>
        /// Gets the uri path for option date.
        /// </summary>
        /// <returns>Returns the uri that represents the structure date.</returns>

        public static string GetOptionDateUri(string uri)
        {
            return GetCurveDateUri(uri);
        }

        /// <summary>
        /// Gets the uri path for option date.
        /// </summary>
        /// <returns>Returns the uri that represents the structure date.</returns>

        public static string GetOptionDateUri(string uri, DateTime optionDate)
        {
            return GetCurveDateUri(uri, optionDate);
        }

        /// <summary>
        /// Gets the uri for the option on the given date and version.
        /// </summary>
        /// <returns>Returns the uri that represents the option version on the given commodity, provider, option, on date and version.</returns>

        public string GetOptionVersionUri(DateTime onDate, string version)
        {
            return GetCurveVersionUri(onDate, version);
        }

        /// <summary>
        /// Gets the uri for the given option version.
        /// </summary>
        /// <returns>Returns the uri that represents the option version on the given commodity, provider, option, on date and version.</returns>

        public static string GetOptionVersionUri(string uri)
        {
            return GetCurveVersionUri(uri);
        }

        /// <summary>
        /// Gets the uri for the given option on the given date and version.
        /// </summary>
        /// <returns>Returns the uri that represents the option on the given model, provider, option, on date and version.</returns>

        public static string GetOptionVersionUri(string uri, string version)
        {
            return GetCurveVersionUri(uri, version);
        }

        /// <summary>
        /// Gets the uri path for option date and version.
        /// </summary>
        /// <returns>Returns the uri that represents the option on the given model, provider, option, on date, version.</returns>

        public static string GetOptionVersionUri(string uri, DateTime optionDate, string version)
        {
            return GetCurveVersionUri(uri, optionDate, version);
        }

        /// <summary>
        /// Gets the uri for the given option on the given date and version.
        /// </summary>
        /// <returns>Returns the uri that represents the option on the given model, provider, option, on date, and version.</returns>

        public static string GetOptionVersionUri(string uri, string option, DateTime optionDate, string version)
        {
            return GetCurveVersionUri(uri, option, optionDate, version);
        }

        /// <summary>
        /// Gets the uri for the tenor version.
        /// </summary>
        /// <returns>Returns the uri that represents the curve Tenor on the given model, provider, option, tenor, and version.</returns>

        public static string GetOptionTenorVersionUri(string uri)
        {
            return GetCurveTenorVersionUri(uri);
        }

        /// <summary>
        /// Gets the uri for the tenor version.
        /// </summary>
        /// <returns>Returns the uri that represents the curve Tenor on the given model, provider, curve, tenor, and version.</returns>

        public static string GetOptionTenorVersionUri(string uri, string version)
        {
            return GetCurveTenorVersionUri(uri, version);
        }

        /// <summary>
        /// Gets the uri for the tenor version.
        /// </summary>
        /// <returns>Returns the uri that represents the curve Tenor on the given model, provider, option, tenor, version.</returns>

        public static string GetOptionTenorVersionUri(string uri, string tenor, string version)
        {
            return GetCurveTenorVersionUri(uri, tenor, version);
        }

        /// <summary>
        /// Gets the uri for the tenor version.
        /// </summary>
        /// <returns>Returns the uri that represents the curve Tenor on the given model, provider, option, tenor, and version.</returns>

        public static string GetOptionTenorVersionUri(string uri, string option, string tenor, string version)
        {
            return GetCurveTenorVersionUri(uri, option, tenor, version);
        }

        /// <summary>
        /// Returns true if HasOptionVersion otherwise false.
        /// </summary>

        public bool HasOptionVersion
        {
            get
            {
                return !string.IsNullOrEmpty(Strings.Trim(MatrixVersion));
            }
        }

        /// <summary>
        /// Returns Option version.
        /// </summary>

        [XmlIgnore()]
        public string OptionVersion
        {
            get
            {
                return CurveVersion;
            }

            set
            {
                CurveVersion = value;
            }
        }

        /// <summary>
        /// Returns true if HasOptionDate otherwise false.
        /// </summary>

        public bool HasOptionDate
        {
            get
            {
                return HasVersion;
            }
        }

        /// <summary>
        /// Returns Option Date.
        /// </summary>

        [XmlIgnore()]
        public string OptionDate
        {
            get
            {
                return Version;
            }

            set
            {
                Version = value;
            }
        }

        /// <summary>
        /// Returns true if HasOption otherwise false.
        /// </summary>

        public bool HasOption
        {
            get
            {
                return HasProfile;
            }
        }

        /// <summary>
        /// Returns Option name.
        /// </summary>

        [XmlIgnore()]
        public string Option
        {
            get
            {
                return Profile;
            }

            set
            {
                Profile = value;
            }
        }

        #endregion

        #region "Matrix Method"

        /// <summary>
        /// Gets the unique matrix tenor version names from the given uri collection.
        /// </summary>
        /// <returns>Returns matrix tenor version only.</returns>

        public static IEnumerable<string> GetMatrixTenorVersionNames(IEnumerable<string> uris)
        {
            return GetTenorVersionNames(uris);
        }

        /// <summary>
        /// Gets the unique matrix version names from the given uri collection.
        /// </summary>
        /// <returns>Returns matrix version only.</returns>

        public static IEnumerable<string> GetMatrixVersionNames(IEnumerable<string> uris)
        {
            return GetCurveVersionNames(uris);
        }

        /// <summary>
        /// Gets the unique matrix tenor names from the given uri collection.
        /// </summary>
        /// <returns>Returns matrix tenor names only.</returns>

        public static IEnumerable<string> GetMatrixTenorNames(IEnumerable<string> uris)
        {
            return GetTenorNames(uris);
        }

        /// <summary>
        /// Gets the unique matrix date from the given uri collection.
        /// </summary>
        /// <returns>Returns matrix dates only.</returns>

        public static IEnumerable<string> GetMatrixDates(IEnumerable<string> uris)
        {
            return GetCurveDates(uris);
        }

        /// <summary>
        /// Gets the unique matrix names from the given uri collection.
        /// </summary>
        /// <returns>Returns matrix names only.</returns>

        public static IEnumerable<string> GetMatrixNames(IEnumerable<string> uris)
        {
            return GetProfileNames(uris);
        }

        /// <summary>
        /// Gets the matrix name path.
        /// </summary>
        /// <returns>Returns Matrix path.</returns>

        public string GetMatrixUri()
        {
            return GetProfileUri();
        }

        /// <summary>
        /// Gets the matrix uri.
        /// </summary>
        /// <returns>Returns Matrix path.</returns>

        public static string GetMatrixUri(string uri)
        {
            return GetCurveUri(uri);
        }

        /// <summary>
        /// Gets the matrix name path.
        /// </summary>
        /// <returns>Returns Matrix path.</returns>

        public static string GetMatrixUri(string uri, string matrix)
        {
            return GetProfileUri(uri, matrix);
        }

        /// <summary>
        /// Gets the matrix date uri.
        /// </summary>
        /// <returns>Returns the uri that represents the structure date.</returns>

        public string GetMatrixDateUri()
        {
            return GetCurveDateUri();
        }

        /// <summary>
        /// Gets the uri path for matrix date.
        /// </summary>
        /// <returns>Returns the uri that represents the structure date.</returns>

        public static string GetMatrixDateUri(string uri)
        {
            return GetCurveDateUri(uri);
        }

        /// <summary>
        /// Gets the uri path for matrix date.
        /// </summary>
        /// <returns>Returns the uri that represents the structure date.</returns>

        public static string GetMatrixDateUri(string uri, DateTime matrixDate)
        {
            return GetCurveDateUri(uri, matrixDate);
        }

        /// <summary>
        /// Gets the uri for the matrix on the given date and version.
        /// </summary>
        /// <returns>Returns the uri that represents the matrix version on the given commodity, provider, curve, on date and version.</returns>

        public string GetMatrixVersionUri(DateTime onDate, string version)
        {
            return GetCurveVersionUri(onDate, version);
        }

        /// <summary>
        /// Gets the uri for the given matrix version.
        /// </summary>
        /// <returns>Returns the uri that represents the matrix version on the given commodity, provider, matrix, on date and version.</returns>

        public static string GetMatrixVersionUri(string uri)
        {
            return GetCurveVersionUri(uri);
        }

        /// <summary>
        /// Gets the uri for the given matrix on the given date and version.
        /// </summary>
        /// <returns>Returns the uri that represents the matrix on the given model, provider, Matrix, on date and version.</returns>

        public static string GetMatrixVersionUri(string uri, string version)
        {
            return GetCurveVersionUri(uri, version);
        }

        /// <summary>
        /// Gets the uri path for matrix date and version.
        /// </summary>
        /// <returns>Returns the uri that represents the matrix on the given model, provider, matrix, on date, version.</returns>

        public static string GetMatrixVersionUri(string uri, DateTime matrixDate, string version)
        {
            return GetCurveVersionUri(uri, matrixDate, version);
        }

        /// <summary>
        /// Gets the uri for the given structure on the given date and version.
        /// </summary>
        /// <returns>Returns the uri that represents the matrix on the given model, provider, Matrix, on date, and version.</returns>

        public static string GetMatrixVersionUri(string uri, string matrix, DateTime matrixDate, string version)
        {
            return GetCurveVersionUri(uri, matrix, matrixDate, version);
        }

        /// <summary>
        /// Gets the uri for the tenor version.
        /// </summary>
        /// <returns>Returns the uri that represents the curve Tenor on the given model, provider, matrix, tenor, and version.</returns>

        public static string GetMatrixTenorVersionUri(string uri)
        {
            return GetCurveTenorVersionUri(uri);
        }

        /// <summary>
        /// Gets the uri for the tenor version.
        /// </summary>
        /// <returns>Returns the uri that represents the curve Tenor on the given model, provider, curve, tenor, and version.</returns>

        public static string GetMatrixTenorVersionUri(string uri, string version)
        {
            return GetCurveTenorVersionUri(uri, version);
        }

        /// <summary>
        /// Gets the uri for the tenor version.
        /// </summary>
        /// <returns>Returns the uri that represents the curve Tenor on the given model, provider, matrix, tenor, version.</returns>

        public static string GetMatrixTenorVersionUri(string uri, string tenor, string version)
        {
            return GetCurveTenorVersionUri(uri, tenor, version);
        }

        /// <summary>
        /// Gets the uri for the tenor version.
        /// </summary>
        /// <returns>Returns the uri that represents the curve Tenor on the given model, provider, matrix, tenor, and version.</returns>

        public static string GetMatrixTenorVersionUri(string uri, string matrix, string tenor, string version)
        {
            return GetCurveTenorVersionUri(uri, matrix, tenor, version);
        }

        /// <summary>
        /// Returns true if HasMatrixVersion otherwise false.
        /// </summary>

        public bool HasMatrixVersion
        {
            get
            {
                return !string.IsNullOrEmpty(Strings.Trim(MatrixVersion));
            }
        }

        /// <summary>
        /// Returns Matrix version.
        /// </summary>

        [XmlIgnore()]
        public string MatrixVersion
        {
            get
            {
                return CurveVersion;
            }

            set
            {
                CurveVersion = value;
            }
        }

        /// <summary>
        /// Returns true if HasMatrixDate otherwise false.
        /// </summary>

        public bool HasMatrixDate
        {
            get
            {
                return HasVersion;
            }
        }

        /// <summary>
        /// Returns Matrix Date.
        /// </summary>

        [XmlIgnore()]
        public string MatrixDate
        {
            get
            {
                return Version;
            }

            set
            {
                Version = value;
            }
        }

        /// <summary>
        /// Returns true if HasMatrix otherwise false.
        /// </summary>

        public bool HasMatrix
        {
            get
            {
                return HasProfile;
            }
        }

        /// <summary>
        /// Returns Matrix name.
        /// </summary>

        [XmlIgnore()]
        public string Matrix
        {
            get
            {
                return Profile;
            }

            set
            {
                Profile = value;
            }
        }

        #endregion

        #region "Curve Method"

        /// <summary>
        /// Gets the on date of the curve date from the given model path.
        /// </summary>
        /// <param name="uri">It indicates the model path value.</param>
        /// <returns>Returns the on date of the curve date.</returns>

        public static DateTime GetOnDate(string uri)
        {
            return new ModelUri(uri).OnDate;
        }

        /// <summary>
        /// Gets the unique tenor version names from the given uri collection.
        /// </summary>
        /// <returns>Returns tenor version only.</returns>

        public static IEnumerable<string> GetTenorVersionNames(IEnumerable<string> uris)
        {
            var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string uri in uris)
            {
                var m = new ModelUri(uri);
                // Tenor versions are taken only from addresses with no on date. Addresses whose
                // slot 3 holds a dd-MM-yyyy date are treated as curve versions and left to
                // GetCurveVersionNames.
                if (!m.HasOnDate && m.HasTenorVersion && hs.Add(m.TenorVersion))
                    yield return m.TenorVersion;
            }
        }

        /// <summary>
        /// Gets the unique curve version names from the given uri collection.
        /// </summary>
        /// <returns>Returns curve version only.</returns>

        public static IEnumerable<string> GetCurveVersionNames(IEnumerable<string> uris)
        {
            var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string uri in uris)
            {
                var m = new ModelUri(uri);
                // This is the reverse of GetTenorVersionNames. An address counts only when slot 3
                // holds a parseable date and the curve-version slot holds text, so each address
                // feeds exactly one of the two lists.
                if (m.HasOnDate && m.HasCurveVersion && hs.Add(m.CurveVersion))
                    yield return m.CurveVersion;
            }
        }

        /// <summary>
        /// Gets the unique tenor names from the given uri collection.
        /// </summary>
        /// <returns>Returns tenor name only without version.</returns>

        public static IEnumerable<string> GetTenorNames(IEnumerable<string> uris)
        {
            var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string uri in uris)
            {
                var m = new ModelUri(uri);
                // A tenor and a curve date share the version slot. Only a value that does not
                // match the dd-MM-yyyy date pattern counts as a tenor.
                if (!m.HasOnDate && m.HasTenor && hs.Add(m.Tenor))
                    yield return m.Tenor;
            }
        }

        /// <summary>
        /// Gets the unique curve date from the given uri collection.
        /// </summary>
        /// <returns>Returns the curve date only.</returns>

        public static IEnumerable<string> GetCurveDates(IEnumerable<string> uris)
        {
            var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string uri in uris)
            {
                var m = new ModelUri(uri);
                // The date text is returned as written in the address, and duplicates are compared
                // as text without regard to case.
                if (m.HasOnDate && hs.Add(m.CurveDate))
                    yield return m.CurveDate;
            }
        }

        /// <summary>
        /// Gets the unique curve names from the given uri collection.
        /// </summary>
        /// <returns>Returns curve names only.</returns>

        public static IEnumerable<string> GetCurveNames(IEnumerable<string> uris)
        {
            return GetProfileNames(uris);
        }

        /// <summary>
        /// Gets the curve name path.
        /// </summary>
        /// <returns>Returns Curve path.</returns>

        public static string GetCurveUri(string uri)
        {
            var m = new ModelUri(uri);
            // Category and Code are null for an id address, so this rebuilds the address from a
            // null category and a null code.
            return GetUri(m.Category, m.Code, m.Curve);
        }

        /// <summary>
        /// Gets the curve name path.
        /// </summary>
        /// <returns>Returns Curve path.</returns>

        public static string GetCurveUri(string uri, string curve)
        {
            return GetProfileUri(uri, curve);
        }

        /// <summary>
        /// Gets the curve date uri.
        /// </summary>
        /// <returns>Returns the uri that represents the curve date.</returns>

        public static string GetCurveDateUri(string uri)
        {
            var m = new ModelUri(uri);
            return GetUri(m.Category, m.Code, m.Curve, m.CurveDate);
        }

        /// <summary>
        /// Gets the uri path for curve date.
        /// </summary>
        /// <returns>Returns the uri that represents the curve date.</returns>

        public static string GetCurveDateUri(string uri, DateTime curveDate)
        {
            var m = new ModelUri(uri);
            // This returns null unless the address is valid and has a curve. The date is always
            // written as dd-MM-yyyy, the same pattern OnDate accepts.
            return m.IsValid && !string.IsNullOrEmpty(Strings.Trim(m.Curve)) ? GetUri(m.Category, m.Code, m.Curve, curveDate.ToString("dd-MM-yyyy")) : null;
        }

        /// <summary>
        /// Gets the tenor curve date uri.
        /// </summary>
        /// <returns>Returns the uri that represents the curve date.</returns>

        public static string GetTenorUri(string uri)
        {
            var m = new ModelUri(uri);
            return GetUri(m.Category, m.Code, m.Curve, m.Tenor);
        }

        /// <summary>
        /// Gets the uri path for tenor curve date.
        /// </summary>
        /// <returns>Returns the uri that represents the curve tenor.</returns>

        public static string GetTenorUri(string uri, string tenor)
        {
            var m = new ModelUri(uri);
            // This returns null unless the address is valid and has a curve. Here the tenor takes
            // the date's place in the version slot.
            return m.IsValid && !string.IsNullOrEmpty(Strings.Trim(m.Curve)) ? GetUri(m.Category, m.Code, m.Curve, tenor) : null;
        }

        /// <summary>
        /// Gets the curve uri for the curve on the given date and version.
        /// </summary>
        /// <returns>Returns the uri that represents the curve on the given commodity, provider, curve, on date and version.</returns>

        public static string GetCurveVersionUri(string uri)
        {
            var m = new ModelUri(uri);
            return GetUri(m.Category, m.Code, m.Curve, m.CurveDate, m.CurveVersion);
        }

        /// <summary>
        /// Gets the uri for the given curve version.
        /// </summary>
        /// <returns>Returns the uri that represents the curve on the given commodity, provider, curve, on date and version.</returns>

        public static string GetCurveVersionUri(string uri, string version)
        {
            var m = new ModelUri(uri);
            return GetUri(m.Category, m.Code, m.Curve, m.CurveDate, version);
        }

        /// <summary>
        /// Gets the uri for the given curve on the given date and version.
        /// </summary>
        /// <returns>Returns the uri that represents the curve on the given model, provider, curve, on date and version.</returns>

        public static string GetCurveVersionUri(string uri, string curve, DateTime curveDate, string version)
        {
            var m = new ModelUri(uri);
            // This keeps only the category and code from uri. The curve, date and version all come
            // from the arguments.
            return GetUri(m.Category, m.Code, curve, curveDate.ToString("dd-MM-yyyy"), version);
        }

        /// <summary>
        /// Gets the uri path for curve date and version.
        /// </summary>
        /// <returns>Returns the uri that represents the curve on the given model, provider, curve, on date, version.</returns>

        public static string GetCurveVersionUri(string uri, DateTime curveDate, string version)
        {
            var m = new ModelUri(uri);
            return GetUri(m.Category, m.Code, m.Curve, curveDate.ToString("dd-MM-yyyy"), version);
        }

        /// <summary>
        /// Gets the uri for the tenor version.
        /// </summary>
        /// <returns>Returns the uri that represents the curve Tenor on the given model, provider, curve, tenor, and version.</returns>

        public static string GetCurveTenorVersionUri(string uri)
        {
            var m = new ModelUri(uri);
            return GetUri(m.Category, m.Code, m.Curve, m.Tenor, m.TenorVersion);
        }

        /// <summary>
        /// Gets the uri for the tenor version.
        /// </summary>
        /// <returns>Returns the uri that represents the curve Tenor on the given model, provider, curve, tenor, and version.</returns>

        public static string GetCurveTenorVersionUri(string uri, string version)
        {
            var m = new ModelUri(uri);
            return GetUri(m.Category, m.Code, m.Curve, m.Tenor, version);
        }

        /// <summary>
        /// Gets the uri for the tenor version.
        /// </summary>
        /// <returns>Returns the uri that represents the curve Tenor on the given model, provider, curve, tenor, and version.</returns>

        public static string GetCurveTenorVersionUri(string uri, string curve, string tenor, string version)
        {
            var m = new ModelUri(uri);
            return GetUri(m.Category, m.Code, curve, tenor, version);
        }

        /// <summary>
        /// Gets the uri for the tenor version.
        /// </summary>
        /// <returns>Returns the uri that represents the curve Tenor on the given model, provider, curve, tenor, and version.</returns>

        public static string GetCurveTenorVersionUri(string uri, string tenor, string version)
        {
            var m = new ModelUri(uri);
            return GetUri(m.Category, m.Code, m.Curve, tenor, version);
        }

        /// <summary>
        /// Gets the uri for the curve on the given date and version.
        /// </summary>
        /// <returns>Returns the uri that represents the curve on the given commodity, provider, curve, on date and version.</returns>

        public string GetCurveVersionUri(DateTime onDate, string version)
        {
            // The current address is parsed again instead of read from this object's own
            // fragments. The result has no options and ignores whether this object is read-only.
            var m = new ModelUri(Uri);
            return GetUri(m.Category, m.Code, m.Curve, onDate.ToString("dd-MM-yyyy"), version);
        }

        /// <summary>
        /// Gets the curve date uri.
        /// </summary>
        /// <returns>Returns the uri that represents the curve date.</returns>

        public string GetCurveDateUri()
        {
            var m = new ModelUri(Uri);
            return GetUri(m.Category, m.Code, m.Curve, m.CurveDate);
        }

        /// <summary>
        /// Gets the curve date uri.
        /// </summary>
        /// <returns>Returns the uri that represents the curve date.</returns>

        public string GetCurveUri()
        {
            return GetProfileUri();
        }

        /// <summary>
        /// Gets the tenor curve date uri.
        /// </summary>
        /// <returns>Returns the uri that represents the curve date.</returns>

        public string GetTenorUri()
        {
            // The result is null unless the address is valid and has both a curve and a tenor.
            return IsValid && HasCurve && HasTenor ? GetUri(Category, Code, Curve, Tenor) : null;
        }

        /// <summary>
        /// Gets the period code from Code in the model path.
        /// </summary>
        /// <returns>Returns the period code.</returns>

        public string GetPeriodCode()
        {
            if (string.IsNullOrEmpty(Code))
                return null;
            // The code is split on '.', '_' and '-', and only the last piece is tested as a tenor.
            // For example, "DEX.SPD" tests "SPD". A code made only of separators leaves fs empty,
            // and the index below then throws.
            string[] fs = Code.Split(new[] { '.', '_', '-' }, StringSplitOptions.RemoveEmptyEntries);
            string s = fs[fs.Length - 1];
            return BaseGlobals.GetTenorCategory(s) != TenorCategory.None ? s : null;
        }

        /// <summary>
        /// Returns true if HasTenorVersion otherwise false.
        /// </summary>

        public bool HasTenorVersion
        {
            get
            {
                return HasCurveVersion;
            }
        }

        /// <summary>
        /// Returns Tenor version.
        /// </summary>

        [XmlIgnore()]
        public string TenorVersion
        {
            get
            {
                return CurveVersion;
            }

            set
            {
                CurveVersion = value;
            }
        }

        /// <summary>
        /// Returns true if HasTenor otherwise false.
        /// </summary>

        public bool HasTenor
        {
            get
            {
                return HasVersion;
            }
        }

        /// <summary>
        /// Returns Tenor Name.
        /// </summary>

        [XmlIgnore()]
        public string Tenor
        {
            get
            {
                return Version;
            }

            set
            {
                Version = value;
            }
        }

        /// <summary>
        /// Returns true if HasCurveVersion otherwise false.
        /// </summary>

        public bool HasCurveVersion
        {
            get
            {
                return !string.IsNullOrEmpty(Strings.Trim(CurveVersion));
            }
        }

        /// <summary>
        /// Returns Curve version.
        /// </summary>

        [XmlIgnore()]
        public string CurveVersion
        {
            get
            {
                // Without an id the curve version is in slot 4. With an id everything moves down
                // one slot, so it is in slot 3.
                return !HasId ? GetFragment(UF_ONDATEVERSION) : GetFragment(UF_ONDATE);
            }

            set
            {
                // Mirrors the getter. The slot is chosen from the id test made at the moment of
                // the call, so set the id or category before the curve version.
                SetFragment(HasId ? UF_ONDATE : UF_ONDATEVERSION, value);
            }
        }

        /// <summary>
        /// Returns true if HasCurveDate otherwise false.
        /// </summary>

        public bool HasCurveDate
        {
            get
            {
                return HasVersion;
            }
        }

        /// <summary>
        /// Returns true if HasOnDate otherwise false.
        /// </summary>

        public bool HasOnDate
        {
            get
            {
                return !OnDate.IsMissing();
            }
        }

        /// <summary>
        /// Returns the On date.
        /// </summary>

        [XmlIgnore()]
        public DateTime OnDate
        {
            get
            {
                // Only text of the form two digits, dash, two digits, dash, four digits is parsed,
                // for example "02-01-2008". Anything else gives default(DateTime), which HasOnDate
                // treats as having no date.
                return Strings.Like(CurveDate, "##-##-####") ? CoreGlobals.ParseDateTime(CurveDate) : default(DateTime);
            }

            set
            {
                // The date is written as dd-MM-yyyy so that the getter's pattern accepts it on the
                // way back.
                CurveDate = value.ToString("dd-MM-yyyy");
            }
        }

        /// <summary>
        /// Returns Curve Date.
        /// </summary>

        [XmlIgnore()]
        public string CurveDate
        {
            get
            {
                return Version;
            }

            set
            {
                Version = value;
            }
        }

        /// <summary>
        /// Returns true if HasCurve otherwise false.
        /// </summary>

        public bool HasCurve
        {
            get
            {
                return HasProfile;
            }
        }

        /// <summary>
        /// Returns the curve name.
        /// </summary>

        [XmlIgnore()]
        public string Curve
        {
            get
            {
                return Profile;
            }

            set
            {
                Profile = value;
            }
        }

        #endregion

        #region "Profile Method"

        /// <summary>
        /// Gets the unique version names from the given uri collection.
        /// </summary>
        /// <returns>Returns version names only.</returns>

        public static IEnumerable<string> GetVersionNames(IEnumerable<string> uris)
        {
            var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string uri in uris)
            {
                var m = new ModelUri(uri);
                // This collects plain profile versions. An address whose curve-version slot is
                // filled is skipped, because its version slot holds a date or a tenor.
                if (m.HasVersion && !m.HasCurveVersion && hs.Add(m.Version))
                    yield return m.Version;
            }
        }

        /// <summary>
        /// Gets the unique profile names from the given uri collection.
        /// </summary>
        /// <returns>Returns profile names only.</returns>

        public static IEnumerable<string> GetProfileNames(IEnumerable<string> uris)
        {
            var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string uri in uris)
            {
                var m = new ModelUri(uri);
                if (m.HasProfile && hs.Add(m.Profile))
                    yield return m.Profile;
            }
        }

        /// <summary>
        /// Gets the profile uri path.
        /// </summary>
        /// <returns>Returns Profile path.</returns>

        public static string GetProfileUri(string uri)
        {
            var m = new ModelUri(uri);
            return GetUri(m.Category, m.Code, m.Profile);
        }

        /// <summary>
        /// Gets the profile uri path.
        /// </summary>
        /// <returns>Returns Profile path.</returns>

        public static string GetProfileUri(string uri, string profile)
        {
            var m = new ModelUri(uri);
            return GetUri(m.Category, m.Code, profile);
        }

        /// <summary>
        /// Gets the version parent URI path.
        /// </summary>
        /// <returns>Returns Version parent path.</returns>

        public static string GetVersionParentUri(string uri)
        {
            var m = new ModelUri(uri);
            // With a tenor version, the parent is the curve with its tenor. Without one, the
            // parent is the profile. Because the tenor version reads the curve-version slot, this
            // also covers dated curve versions.
            return string.IsNullOrEmpty(Strings.Trim(m.TenorVersion)) ? GetUri(m.Category, m.Code, m.Profile) : GetUri(m.Category, m.Code, m.Curve, m.Tenor);
        }

        /// <summary>
        /// Gets the version uri path.
        /// </summary>
        /// <returns>Returns Version path.</returns>

        public static string GetVersionUri(string uri, string version)
        {
            var m = new ModelUri(uri);
            // With no tenor a profile version address is built. With a tenor the tenor is kept and
            // version is used as its version.
            return string.IsNullOrEmpty(Strings.Trim(m.Tenor)) ? GetUri(m.Category, m.Code, m.Profile, version) : GetUri(m.Category, m.Code, m.Curve, m.Tenor, version);
        }

        /// <summary>
        /// Get the version uri path.
        /// </summary>

        public static string GetVersionUri(string uri, string profile, string version)
        {
            var m = new ModelUri(uri);
            return string.IsNullOrEmpty(Strings.Trim(m.Tenor)) ? GetUri(m.Category, m.Code, profile, version) : GetUri(m.Category, m.Code, profile, m.Tenor, version);
        }

        /// <summary>
        /// Gets the version uri.
        /// </summary>
        /// <returns>Returns the uri that represents the version.</returns>

        public string GetVersionUri()
        {
            if (!IsValid || !HasProfile)
                return null;
            // Five-part curve addresses are tested first. Otherwise their date would be taken for
            // a plain version.
            if (HasCurveVersion)
                return GetUri(Category, Code, Curve, CurveDate, CurveVersion);
            return !HasVersion ? null : GetUri(Category, Code, Profile, Version);
        }

        /// <summary>
        /// Gets the profile uri.
        /// </summary>
        /// <returns>Returns the profile uri.</returns>

        public string GetProfileUri()
        {
            return IsValid && HasProfile ? GetUri(Category, Code, Profile) : null;
        }

        /// <summary>
        /// Returns true if dated copy.
        /// </summary>

        public bool IsDatedCopy
        {
            get
            {
                // A curve version is tested directly. Otherwise the version slot is tested only
                // when it does not hold an on date, so a dated curve is never taken as a dated
                // copy.
                return HasCurveVersion ? BaseGlobals.IsDatedCopyVersionName(CurveVersion) : !HasOnDate && HasVersion && BaseGlobals.IsDatedCopyVersionName(Version);
            }
        }

        /// <summary>
        /// Returns true if HasVersion number otherwise false.
        /// </summary>

        public bool HasVersion
        {
            get
            {
                return !string.IsNullOrEmpty(Strings.Trim(Version));
            }
        }

        /// <summary>
        /// Returns the version number.
        /// </summary>

        [XmlIgnore()]
        public string Version
        {
            get
            {
                // Without an id the version is in slot 3. With an id it moves down to slot 2.
                return !HasId ? GetFragment(UF_VERSION) : GetFragment(UF_PROFILE);
            }

            set
            {
                // The slot is chosen from the id test made at the moment of the call, so set the
                // id or category before the version.
                SetFragment(HasId ? UF_PROFILE : UF_VERSION, value);
            }
        }

        /// <summary>
        /// Returns true if HasProfile otherwise false.
        /// </summary>

        public bool HasProfile
        {
            get
            {
                return !string.IsNullOrEmpty(Strings.Trim(Profile));
            }
        }

        /// <summary>
        /// Returns the profile name.
        /// </summary>

        [XmlIgnore()]
        public string Profile
        {
            get
            {
                // Without an id the profile is in slot 2. With an id it moves down to slot 1,
                // which category and code addresses use for the code.
                return !HasId ? GetFragment(UF_PROFILE) : GetFragment(UF_CODE);
            }

            set
            {
                // The slot is chosen from the id test made at the moment of the call, so the
                // SetUri overloads set the id or category first.
                SetFragment(HasId ? UF_CODE : UF_PROFILE, value);
            }
        }

        #endregion

        #region "Model Method"

        /// <summary>
        /// Gets the model path.
        /// </summary>
        /// <returns>Returns the model path.</returns>

        public string GetModelUri()
        {
            // For an id address this builds a two-part address from the id and a null code. For a
            // category and code address it drops everything after the code.
            return !IsValid ? null : GetUri(HasId ? Id.ToString() : Category, Code);
        }

        /// <summary>
        /// Returns the model code.
        /// </summary>

        [XmlIgnore()]
        public string Code
        {
            get
            {
                // An id address has no code. The setter below also ignores values for that reason.
                return !HasId ? GetFragment(UF_CODE) : null;
            }

            set
            {
                if (!HasId)
                    SetFragment(UF_CODE, value);
            }
        }

        /// <summary>
        /// Returns the model provider.
        /// </summary>

        [XmlIgnore()]
        public string Category
        {
            get
            {
                // When slot 0 is numeric it holds the id, not a category, so null is returned.
                return HasId ? null : GetFragment(UF_CATEGORY);
            }

            set
            {
                SetFragment(UF_CATEGORY, value);
            }
        }

        /// <summary>
        /// Returns the model id.
        /// </summary>

        [XmlIgnore()]
        public override int Id
        {
            get
            {
                // Val reads the leading digits and gives 0 when there are none, so a category
                // address reports Id 0 instead of throwing.
                return Convert.ToInt32(Conversion.Val(GetFragment(UF_CATEGORY)));
            }

            set
            {
                // The id shares slot 0 with the category. Setting it makes HasId true, and every
                // later fragment read then uses the id layout.
                SetFragment(UF_CATEGORY, Convert.ToString(value));
            }
        }

        /// <summary>
        /// Returns true if HasId otherwise false.
        /// </summary>

        public bool HasId
        {
            get
            {
                // A numeric first fragment is what makes an address an id address. It switches
                // every fragment getter and setter to the layout that is one slot lower.
                return Information.IsNumeric(GetFragment(UF_CATEGORY));
            }
        }

        /// <summary>
        /// Returns true IsAlias otherwise false.
        /// </summary>

        public bool IsAlias
        {
            get
            {
                return string.IsNullOrEmpty(Category) && !string.IsNullOrEmpty(Code);
            }
        }

        /// <summary>
        /// Returns true if UriStatus= UriStatus.OK otherwise false.
        /// </summary>

        public override bool IsValid
        {
            get
            {
                // Validate is called for its side effect before the fragments are read. The result
                // then depends only on fragment content: an id, or both a category and a code.
                Validate();
                return HasId || !string.IsNullOrEmpty(Category) && !string.IsNullOrEmpty(Code);
            }
        }

        #endregion

        #region "Static Methods"

        /// <summary>
        /// Gets the model path.
        /// </summary>
        /// <returns>Returns the ModelUri for a model designated by Category and Code.</returns>

        public static string GetUri(string category, string code)
        {
            return GetUri(DEF_PREFIX, true, category, code);
        }

        /// <summary>
        /// Gets the model path.
        /// </summary>
        /// <returns>Returns the ModelUri for a model.</returns>

        public static string GetUri(string category, string code, string profile)
        {
            return GetUri(DEF_PREFIX, true, category, code, profile);
        }

        /// <summary>
        /// Gets the model path.
        /// </summary>
        /// <returns>Returns the ModelUri for a model and version.</returns>

        public static string GetUri(string category, string code, string profile, string version)
        {
            return GetUri(DEF_PREFIX, true, category, code, profile, version);
        }

        /// <summary>
        /// Gets the model path.
        /// </summary>
        /// <returns>Returns the tenor ModelUri for a model.</returns>

        public static string GetUri(string category, string code, string curve, string tenor, string version)
        {
            return GetUri(DEF_PREFIX, true, category, code, curve, tenor, version);
        }

        /// <summary>
        /// Gets the alias path.
        /// </summary>
        /// <returns>Returns the AliasUri for an alias designated by Code.</returns>

        public static string GetAliasUri(string code)
        {
            return UriBase.GetUri(ALIAS_PREFIX, new[] { code });
        }

        /// <summary>
        /// Gets the alias path.
        /// </summary>
        /// <returns>Returns the AliasUri for an alias and profile.</returns>

        public static string GetAliasUri(string code, string profile)
        {
            return UriBase.GetUri(ALIAS_PREFIX, new[] { code, profile });
        }

        /// <summary>
        /// Gets the alias path.
        /// </summary>
        /// <returns>Returns the AliasUri for an alias, profile and version.</returns>

        public static string GetAliasUri(string code, string profile, string version)
        {
            return UriBase.GetUri(ALIAS_PREFIX, new[] { code, profile, version });
        }

        /// <summary>
        /// Gets the alias path.
        /// </summary>
        /// <returns>Returns the tenor AliasUri for an alias and tenor version.</returns>

        public static string GetAliasUri(string code, string curve, string tenor, string version)
        {
            return UriBase.GetUri(ALIAS_PREFIX, new[] { code, curve, tenor, version });
        }

        /// <summary>
        /// Gets the model path.
        /// </summary>
        /// <returns>Returns the ModelUri for a model designated by model Id.</returns>

        public static string GetUri(int id)
        {
            return GetUri(DEF_PREFIX, true, id.ToString());
        }

        /// <summary>
        /// Gets the model path.
        /// </summary>
        /// <returns>Returns the ModelUri for a model designated by model Id and version.</returns>

        public static string GetUri(int id, string profile)
        {
            return GetUri(DEF_PREFIX, true, id.ToString(), profile);
        }

        /// <summary>
        /// Gets the model path.
        /// </summary>
        /// <returns>Returns the ModelUri for a model designated by model Id, profile and version.</returns>

        public static string GetUri(int id, string profile, string version)
        {
            return GetUri(DEF_PREFIX, true, id.ToString(), profile, version);
        }

        public static string GetModelUri(string uri)
        {
            var m = new ModelUri(uri);
            return GetUri(m.Category, m.Code);
        }

        /// <summary>
        /// Returns the AModel Uri a valid uri based on the given format.
        /// </summary>

        public static IEnumerable<string> GetValidUris(IEnumerable<string> uris)
        {
            StringCollection excluded = null;
            // The input is copied into a new StringCollection, so removals never affect the
            // caller's sequence. The excluded list is thrown away.
            return GetValidUris(new StringCollection(uris), ref excluded);
        }

        /// <summary>
        /// Returns the AModel Uri a valid uri based on the given format.
        /// </summary>

        public static IEnumerable<string> GetValidUris(IEnumerable<string> uris, ref StringCollection excluded)
        {
            return GetValidUris(new StringCollection(uris), false, ref excluded);
        }

        public static IEnumerable<string> GetValidUris(StringCollection uris, bool skipAlias, ref StringCollection excluded)
        {
            if (excluded == null)
                excluded = new StringCollection();
            // Invalid entries are removed in place, and i is stepped back so the element that
            // moves into the freed index is still checked.
            for (int i = 0; i < uris.Count; i++)
            {
                if (!IsValidUri(uris[i], skipAlias))
                {
                    excluded.Add(uris[i]);
                    uris.RemoveAt(i);
                    i--;
                }
            }
            return uris;
        }

        /// <summary>
        /// Returns true if all URI's are the valit AModel uri based on the given format otherwise false.
        /// </summary>

        public static bool AreValidUris(IEnumerable<string> uris)
        {
            return AreValidUris(uris, false);
        }

        /// <summary>
        /// Returns true if all URI's are the valit AModel uri based on the given format otherwise false.
        /// </summary>

        public static bool AreValidUris(IEnumerable<string> uris, bool skipAlias)
        {
            return uris.All(uri => IsValidUri(uri, skipAlias));
        }

        /// <summary>
        /// Returns true for valid AModel Uri.
        /// </summary>

        public static bool IsValidUri(string uri)
        {
            return IsValidUri(uri, false);
        }

        /// <summary>
        /// Returns true for valid AModel Uri.
        /// </summary>

        public static bool IsValidUri(string uri, bool skipAlias)
        {
            if (IsModelUri(uri))
            {
                string[] fs = GetFragments(uri);
                // A model address needs a category and a code, or a single numeric id fragment.
                // Any extra fragments are accepted without checking them.
                return fs.Length >= 2 || fs.Length == 1 && Information.IsNumeric(fs[0]);
            }

            // An alias needs at least its code fragment. skipAlias makes every alias count as
            // invalid.
            return !skipAlias && IsAliasUri(uri) && GetFragments(uri).Length >= 1;
        }

        #endregion

        #region "URI Hooks"

        public override string GetUri()
        {
            return GetUri(true);
        }

        /// <summary>
        /// Gets the Uri including parameters.
        /// </summary>
        /// <returns>Builds and Gets the Model Uri/Alias Uri.</returns>

        public override string GetUri(bool includeParameters)
        {
            return IsAlias ? Strings.Replace(base.GetUri(includeParameters), "model:///", "alias://", 1, 1, true) : base.GetUri(includeParameters);
        }

        /// <summary>
        /// Sets the URI that this UriBase object represents.
        /// </summary>

        public override void SetUri(string uri)
        {
            if (IsAliasUri(uri))
                uri = Strings.Replace(uri, "alias://", "model:///", 1, 1, true);
            base.SetUri(uri);
        }

        /// <summary>
        /// Sets the URI that this ModelUri object represents.
        /// </summary>

        public void SetUri(int id)
        {
            if (IsReadOnly)
                return;
            // Reset clears earlier fragments so that fragments left over from the last address
            // cannot survive into the new one.
            Reset();
            // The id is set before any other fragment so that HasId picks the id layout for what
            // follows.
            Id = id;
            Validate();
        }

        /// <summary>
        /// Sets the URI that this ModelUri object represents from the supplied parameters.
        /// </summary>

        public void SetUri(string category, string code)
        {
            SetUri(category, code, null, null);
        }

        /// <summary>
        /// Sets the URI that this ModelUri object represents from the supplied parameters.
        /// </summary>

        public void SetUri(string category, string code, string profile)
        {
            SetUri(category, code, profile, null);
        }

        /// <summary>
        /// Sets the URI that this ModelUri object represents from the supplied parameters.
        /// </summary>

        public void SetUri(string category, string code, string profile, string version)
        {
            if (IsReadOnly)
                return;
            Reset();
            // Category and Code are set first, then Profile and Version. Their setters choose
            // slots from HasId, which reads slot 0.
            Category = category;
            Code = code;
            Profile = profile;
            Version = version;
            Validate();
        }

        /// <summary>
        /// Sets the URI that this ModelUri object represents from the supplied parameters.
        /// </summary>

        public void SetUri(int id, string profile)
        {
            SetUri(id, profile, null);
        }

        /// <summary>
        /// Sets the URI that this ModelUri object represents from the supplied parameters.
        /// </summary>

        public void SetUri(int id, string profile, string version)
        {
            if (IsReadOnly)
                return;
            Reset();
            // The id goes first so that Profile and Version are placed in slots 1 and 2.
            Id = id;
            Profile = profile;
            Version = version;
            Validate();
        }

        /// <summary>
        /// Sets the URI that this ModelUri object represents from the supplied parameters.
        /// </summary>

        public void SetUri(int id, string curve, string curveDate, string curveVersion)
        {
            if (IsReadOnly)
                return;
            Reset();
            // With an id, Curve goes to slot 1 and CurveDate to slot 2. CurveVersion then goes to
            // slot 3, and this setter chooses its slot from HasId as well.
            Id = id;
            Curve = curve;
            CurveDate = curveDate;
            CurveVersion = curveVersion;
            Validate();
        }

        /// <summary>
        /// Sets the URI that this ModelUri object represents from the supplied parameters.
        /// </summary>

        public void SetUri(string category, string code, string curve, string curveDate, string curveVersion)
        {
            if (IsReadOnly)
                return;
            Reset();
            // Setting the category first keeps the setters below on the category and code layout.
            // A numeric category would switch them to the id layout.
            Category = category;
            Code = code;
            Curve = curve;
            CurveDate = curveDate;
            CurveVersion = curveVersion;
            Validate();
        }

        /// <summary>
        /// Sets the URI that this ModelUri object represents from the supplied parameters.
        /// </summary>

        public void SetUri(string category, string code, string curve, DateTime curveDate, string curveVersion)
        {
            // The date is written as dd-MM-yyyy so that OnDate and HasOnDate can read it back.
            SetUri(category, code, curve, curveDate.ToString("dd-MM-yyyy"), curveVersion);
        }

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>

        public ModelUri() : base(DEF_PREFIX, 36, new string[5])
        {
        }

        /// <summary>
        /// Constructor using model category and code.
        /// </summary>

        public ModelUri(string category, string code) : this()
        {
            SetUri(category, code);
        }

        /// <summary>
        /// Constructor using model category, code and profile.
        /// </summary>

        public ModelUri(string category, string code, string profile) : this()
        {
            SetUri(category, code, profile);
        }

        /// <summary>
        /// Constructor using model category, code, profile and version.
        /// </summary>

        public ModelUri(string category, string code, string profile, string version) : this()
        {
            SetUri(category, code, profile, version);
        }

        /// <summary>
        /// Constructor using model category, code, curve, curve date and version.
        /// </summary>

        public ModelUri(string category, string code, string curve, string curveDate, string curveVersion)
            : this()
        {
            SetUri(category, code, curve, curveDate, curveVersion);
        }

        /// <summary>
        /// Constructor using model category, code, curve, curve date and version.
        /// </summary>

        public ModelUri(string category, string code, string curve, DateTime curveDate, string curveVersion)
            : this()
        {
            SetUri(category, code, curve, curveDate, curveVersion);
        }

        /// <summary>
        /// Constructor using model id.
        /// </summary>

        public ModelUri(int id) : this()
        {
            SetUri(id);
        }

        /// <summary>
        /// Constructor using model id and profile.
        /// </summary>

        public ModelUri(int id, string profile) : this()
        {
            SetUri(id, profile);
        }

        /// <summary>
        /// Constructor using model id, profile and version.
        /// </summary>

        public ModelUri(int id, string profile, string version) : this()
        {
            SetUri(id, profile, version);
        }

        /// <summary>
        /// Constructor using model id, curve, curve date and version.
        /// </summary>

        public ModelUri(int id, string curve, string curveDate, string curveVersion) : this()
        {
            SetUri(id, curve, curveDate, curveVersion);
        }

        /// <summary>
        /// Constructor using Uri.
        /// </summary>

        public ModelUri(string uri) : this()
        {
            SetUri(uri);
        }

        /// <summary>
        /// Constructor using Uri and ReadOnly.
        /// </summary>

        public ModelUri(string uri, bool readOnly) : this()
        {
            // The address is set before the object is made read-only. Otherwise SetUri could not
            // be relied on to change the fragments.
            SetUri(uri);
            IsReadOnly = readOnly;
        }

        bool _ModelUri.IsLike(string pattern)
        {
            return base.IsLike(pattern);
        }
    }
}
