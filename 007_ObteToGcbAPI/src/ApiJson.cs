/*
 * Holds curve data and curve addresses and lets both be copied and moved through XML and JSON
 * text. CurveMatrix keeps row and column headers, a flat array of doubles and a Curves collection;
 * its XML and JSON readers deserialize into a temporary instance and then copy that instance's
 * members into this one. CurveUri stores up to five fragments, either category, code, curve, date
 * and version or a numeric id followed by curve, date and version, so every fragment accessor
 * picks its index from HasId. Its static helpers parse a URI string, take some fragments, replace
 * others and rebuild a new string. LogEntries sorts log entries by timestamp or action and finds
 * them by action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Matrix payload whose collection and array members are deep-copied by CopyFrom; Tag is a
    /// runtime-only slot that XML serialization skips and no copy path carries over.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [Guid("B7503444-EE98-458C-9EAA-490149B243A1")]
    [ComDefaultInterface(typeof(_CurveMatrix))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    public class CurveMatrix
        : IEntity<CurveMatrix>
        , IReadOnlyEntity<CurveMatrix>
        , ICloneable<CurveMatrix>
        , ICopyable<CurveMatrix>
        , IReplicable
        , _CurveMatrix
    {
        /// <summary>
        /// Holds caller data only; ToXml skips it through XmlIgnore, it has no DataMember, and
        /// CopyFrom never copies it, so a clone or a deserialized instance starts with it null.
        /// </summary>
        private object _Tag;

        #region IEntity Members

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<CurveMatrix>(this);
        }

        /// <summary>
        /// The XML is parsed into a separate instance and copied in, so this object keeps its
        /// identity and existing references to it see the new values.
        /// </summary>
        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<CurveMatrix>(xml));
            return;
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<CurveMatrix>(this);
        }

        /// <summary>
        /// Works the same way as FromXml: the JSON is read into a temporary instance, whose members
        /// are then cloned into this one.
        /// </summary>
        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<CurveMatrix>(json));
            return;
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Builds an empty instance and fills it through CopyTo, which calls the new instance's
        /// CopyFrom, so the result holds independent copies of the headers, curves and data.
        /// </summary>
        public CurveMatrix Clone()
        {
            CurveMatrix p = new CurveMatrix();
            CopyTo(p);
            return p;
        }

        #endregion

        #region ICopyable Members

        /// <summary>
        /// The argument must not be null, because its properties are read without a check. A null
        /// member on the source stays null here through the ?. operator; otherwise each member is
        /// cloned, so later edits to either object do not reach the other. For example, copying
        /// Data {1.5, 2.0} gives a new array, and changing it leaves the source unchanged.
        /// </summary>
        public virtual void CopyFrom(CurveMatrix matrix)
        {
            _ColumnHeaders = matrix.ColumnHeaders?.Clone();
            _RowHeaders = matrix.RowHeaders?.Clone();
            _Curves = matrix.Curves?.Clone();
            // Array.Clone returns object, so the cast is needed; for double elements the shallow
            // array copy already copies every value.
            _Data = (double[])matrix.Data?.Clone();
        }

        /// <summary>
        /// Delegates to the target's CopyFrom, so a subclass that overrides CopyFrom controls how
        /// it receives the values.
        /// </summary>
        public virtual void CopyTo(CurveMatrix matrix)
        {
            matrix.CopyFrom(this);
        }

        #endregion

        #region CurveMatrix Members

        /// <summary>
        /// Starts as an empty collection rather than null, but the setter and CopyFrom can still
        /// set it to null, so readers should use HasColumnHeaders.
        /// </summary>
        private StringCollection _ColumnHeaders = new StringCollection();
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.CopyByValue)]
        public StringCollection ColumnHeaders
        {
            get
            {
                return _ColumnHeaders;
            }
            set
            {
                _ColumnHeaders = value;
            }
        }

        /// <summary>
        /// False both when the headers are null and when the collection is empty.
        /// </summary>
        public bool HasColumnHeaders
        {
            get
            {
                return _ColumnHeaders != null && _ColumnHeaders.Count > 0;
            }
        }

        private StringCollection _RowHeaders = new StringCollection();
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.CopyByValue)]
        public StringCollection RowHeaders
        {
            get
            {
                return _RowHeaders;
            }
            set
            {
                _RowHeaders = value;
            }
        }

        public bool HasRowHeaders
        {
            get
            {
                return _RowHeaders != null && _RowHeaders.Count > 0;
            }
        }

        /// <summary>
        /// The values are stored flat in a single array; it starts empty, not null, so HasData is
        /// false on a new instance.
        /// </summary>
        private double[] _Data = new double[0];
        [XmlElement()]
        [DataMember()]
        [GdmElement(GdmElementFlags.CopyByValue)]
        public double[] Data
        {
            get
            {
                return _Data;
            }
            set
            {
                _Data = value;
            }
        }

        public bool HasData
        {
            get
            {
                return _Data != null && _Data.Length > 0;
            }
        }

        /// <summary>
        /// Unlike the header and data fields, this field starts null, so a new matrix reports
        /// HasCurves false until curves are assigned.
        /// </summary>
        private Curves _Curves;
        [XmlElement(IsNullable = true)]
        [DataMember()]
        [GdmElement(GdmElementFlags.CopyByValue)]
        public Curves Curves
        {
            get
            {
                return _Curves;
            }
            set
            {
                _Curves = value;
            }
        }

        public bool HasCurves
        {
            get
            {
                return _Curves != null && _Curves.Count > 0;
            }
        }

        [XmlIgnore()]
        public object Tag
        {
            get
            {
                return _Tag;
            }
            set
            {
                _Tag = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Curve address built on UriBase with five fragment slots. Which slot holds curve, date and
    /// version depends on whether slot 0 is numeric (an id) or a category.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [Guid("D7A0A1D3-EFA6-4BDE-8918-574A4AD12CFC")]
    [ComDefaultInterface(typeof(_CurveUri))]
    [ClassInterface(ClassInterfaceType.None)]
    public class CurveUri
        : UriBase
        , IEntity<CurveUri>
        , IReadOnlyEntity<CurveUri>
        , ICloneable<CurveUri>
        , ICopyable<CurveUri>
        , IReplicable
        , _CurveUri
    {
        /// <summary>
        /// Slot indices for the category form; in the id form the id takes slot 0, there is no code
        /// slot, and curve, date and version move down one, to 1, 2 and 3.
        /// </summary>
        private const int UF_CATEGORY = 0;
        private const int UF_CODE = 1;
        private const int UF_CURVE = 2;
        private const int UF_CURVEDATE = 3;
        private const int UF_CURVEVERSION = 4;


        #region IEntity Members

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml<CurveUri>(this);
        }

        /// <summary>
        /// Only the URI string of the deserialized instance is carried over, by being reparsed
        /// through SetUri.
        /// </summary>
        public override void FromXml(string xml)
        {
            SetUri(BaseGlobals.ConvertFromXml<CurveUri>(xml).GetUri());
            return;
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson<CurveUri>(this);
        }

        public override void FromJson(string json)
        {
            SetUri(BaseGlobals.ConvertFromJson<CurveUri>(json).GetUri());
            return;
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// The copy is rebuilt from the URI string alone, so it holds only what GetUri returns.
        /// </summary>
        public CurveUri Clone()
        {
            return new CurveUri(GetUri());
        }

        #endregion

        #region ICopyable Members

        public virtual void CopyFrom(CurveUri uri)
        {
            SetUri(uri.GetUri());
        }

        public virtual void CopyTo(CurveUri uri)
        {
            uri.SetUri(GetUri());
        }

        #endregion

        #region CurveUri Curve Members

        /// <summary>
        /// Passes "curve", 36 and a five-slot fragment array to UriBase; the five slots match the
        /// longest form, category/code/curve/date/version.
        /// </summary>
        public CurveUri()
            : base("curve", 36, new string[5])
        {
            return;
        }
        public CurveUri(string category, string code)
            : this()
        {
            SetUri(category, code);
            return;
        }
        public CurveUri(string category, string code, string curve)
            : this()
        {
            SetUri(category, code, curve);
            return;
        }
        public CurveUri(string category, string code, string curve, string curveDate)
            : this()
        {
            SetUri(category, code, curve, curveDate);
            return;
        }

        public CurveUri(string category, string code, string curve, string curveDate, string curveVersion)
            : this()
        {
            SetUri(category, code, curve, curveDate, curveVersion);
            return;
        }

        /// <summary>
        /// The date is stored as text in dd-MM-yyyy form by the matching SetUri overload.
        /// </summary>
        public CurveUri(string category, string code, string curve, DateTime curveDate, string curveVersion)
            : this()
        {
            SetUri(category, code, curve, curveDate, curveVersion);
            return;
        }

        public CurveUri(int id)
            : this()
        {
            SetUri(id);
            return;
        }
        public CurveUri(int id, string curve)
            : this()
        {
            SetUri(id, curve);
            return;
        }
        public CurveUri(int id, string curve, string curveDate)
            : this()
        {
            SetUri(id, curve, curveDate);
            return;
        }

        public CurveUri(int id, string curve, string curveDate, string curveVersion)
            : this()
        {
            SetUri(id, curve, curveDate, curveVersion);
            return;
        }

        public CurveUri(string uri)
            : this()
        {
            SetUri(uri);
            return;
        }

        /// <summary>
        /// Read-only is set only after SetUri, because every field-based SetUri overload returns
        /// without doing anything on a read-only instance.
        /// </summary>
        public CurveUri(string uri, bool readOnly)
            : this()
        {
            SetUri(uri);
            IsReadOnly = readOnly;
            return;
        }

        [XmlIgnore()]
        public string Code
        {
            get
            {
                // A numeric id in slot 0 leaves no code slot, so the getter returns null and the
                // setter ignores the value.
                return HasId ? null : GetFragment(UF_CODE);
            }
            set
            {
                if (HasId)
                {
                    return;
                }

                SetFragment(UF_CODE, value);
            }
        }

        [XmlIgnore()]
        public string Category
        {
            get
            {
                return HasId ? null : GetFragment(UF_CATEGORY);
            }
            // Unlike Code, the setter always writes slot 0; writing a numeric string here turns
            // the URI into the id form and shifts where Curve, CurveDate and Version are read and
            // written.
            set
            {
                SetFragment(UF_CATEGORY, value);
            }
        }

        [XmlIgnore()]
        public override int Id
        {
            get
            {
                // Conversion.Val reads leading numeric text and gives 0 for non-numeric text, so a
                // category such as "gas" gives Id 0 and "17" gives 17.
                return Convert.ToInt32(Conversion.Val(GetFragment(0)));
            }
            set
            {
                SetFragment(UF_CATEGORY, Convert.ToString(value));
            }
        }

        /// <summary>
        /// True when slot 0 passes Information.IsNumeric; this one test decides the fragment index
        /// used by Code, Curve, CurveDate and Version.
        /// </summary>
        public bool HasId
        {
            get
            {
                return Information.IsNumeric(GetFragment(UF_CATEGORY));
            }
        }

        // validates the current URI.
        public override bool IsValid
        {
            get
            {
                // Validate runs first and its outcome is not checked here; the result depends only
                // on the fragments: an id alone is enough, and otherwise both category and code
                // must be non-empty.
                Validate();

                // id
                if (HasId)
                {
                    return true;
                }

                // category and code
                if (string.IsNullOrEmpty(Category) || string.IsNullOrEmpty(Code))
                {
                    return false;
                }

                return true;
            }
        }

        public static string GetUri(string category, string code)
        {
            return new CurveUri(category, code).GetUri();
        }

        public static string GetUri(string category, string code, string curve)
        {
            return new CurveUri(category, code, curve).GetUri();
        }

        public static string GetUri(string category, string code, string curve, string curveDate)
        {
            return new CurveUri(category, code, curve, curveDate).GetUri();
        }

        /// <summary>
        /// The tenor argument goes into the date slot, because Tenor and CurveDate share one
        /// fragment.
        /// </summary>
        public static string GetUri(string category, string code, string curve, string tenor, string version)
        {
            return new CurveUri(category, code, curve, tenor, version).GetUri();
        }

        public static string GetUri(int id)
        {
            return new CurveUri(id).GetUri();
        }

        public static string GetUri(int id, string curve)
        {
            return new CurveUri(id, curve).GetUri();
        }

        public static string GetUri(int id, string curve, string curveDate)
        {
            return new CurveUri(id, curve, curveDate).GetUri();
        }

        /// <summary>
        /// The excluded URIs gathered by the ref overload are dropped here, and only the valid ones
        /// are returned.
        /// </summary>
        public static IEnumerable<string> GetValidUris(IEnumerable<string> uris)
        {
            StringCollection excluded = null;
            return GetValidUris(new StringCollection(uris), ref excluded);
        }

        /// <summary>
        /// Removes invalid entries from the collection passed in and returns that same collection,
        /// adding the removed entries to excluded, which is created when null.
        /// </summary>
        public static StringCollection GetValidUris(StringCollection uris, ref StringCollection excluded)
        {
            if (excluded == null)
            {
                excluded = new StringCollection();
            }

            for (int i = 0; i < uris.Count; i++)
            {
                if (IsValidUri(uris[i]) == false)
                {
                    excluded.Add(uris[i]);
                    // Stepping i back after RemoveAt rechecks the slot the next element moved
                    // into. For ["a", "bad", "c"], i goes from 1 back to 0 and then to 1 again, so
                    // "c" is still tested.
                    uris.RemoveAt(i--);
                }
            }

            return uris;
        }

        public static bool AreValidUris(IEnumerable<string> uris)
        {
            // All returns true for an empty sequence.
            return uris.All(p => IsValidUri(p));
        }

        public static bool IsValidUri(string uri)
        {
            if (IsCurveUri(uri) == false)
            {
                return false;
            }

            string[] fragments = GetFragments(uri);
            // A URI passes if it has at least two fragments, or a single fragment that is numeric:
            // "42" passes, while a lone category such as "gas" does not.
            if (fragments.Length >= 2 || (fragments.Length == 1 && Information.IsNumeric(fragments[0])))
            {
                return true;
            }

            return false;

        }

        #endregion

        #region SetUri members

        /// <summary>
        /// Read-only instances ignore the call without any signal. Otherwise Reset clears the
        /// fragments first so no earlier value remains.
        /// </summary>
        public void SetUri(int id)
        {
            if (IsReadOnly)
            {
                return;
            }

            Reset();
            Id = id;
            Validate();
            return;
        }

        public void SetUri(string category, string code)
        {
            SetUri(category, code, null, null);
            return;
        }

        public void SetUri(string category, string code, string curve)
        {
            SetUri(category, code, curve, null);
            return;
        }

        /// <summary>
        /// The order matters: Category is set first so that HasId is known before Code, Curve and
        /// CurveDate choose their slots. If category is numeric, Code is ignored and curve goes to
        /// slot 1.
        /// </summary>
        public void SetUri(string category, string code, string curve, string curveDate)
        {
            if (IsReadOnly)
            {
                return;
            }

            Reset();
            Category = category;
            Code = code;
            Curve = curve;
            CurveDate = curveDate;
            Validate();
            return;
        }

        public void SetUri(int id, string curve)
        {
            SetUri(id, curve, null);
            return;
        }

        public void SetUri(int id, string curve, string curveDate)
        {
            if (IsReadOnly)
            {
                return;
            }

            // Id is written before Curve and CurveDate so that those setters see HasId as true and
            // use slots 1 and 2.
            Reset();
            Id = id;
            Curve = curve;
            CurveDate = curveDate;
            Validate();
            return;
        }

        public void SetUri(int id, string curve, string curveDate, string curveVersion)
        {
            if (IsReadOnly)
            {
                return;
            }

            Reset();
            Id = id;
            Curve = curve;
            CurveDate = curveDate;
            Version = curveVersion;
            Validate();
            return;
        }

        public void SetUri(string category, string code, string curve, string curveDate, string curveVersion)
        {
            if (IsReadOnly)
            {
                return;
            }

            Reset();
            Category = category;
            Code = code;
            Curve = curve;
            CurveDate = curveDate;
            Version = curveVersion;
            Validate();
            return;
        }

        public void SetUri(string category, string code, string curve, DateTime curveDate, string curveVersion)
        {
            // The custom format gives, for example, 05-03-2024 for 5 March 2024, the same form
            // that OnDate writes.
            SetUri(category, code, curve, curveDate.ToString("dd-MM-yyyy"), curveVersion);
            return;
        }

        /// <summary>
        /// Explicit implementation that makes the base IsLike matching available through the
        /// _CurveUri interface.
        /// </summary>
        bool _CurveUri.IsLike(string pattern)
        {
            return base.IsLike(pattern);
        }

        #endregion

        #region Helper methods

        public static DateTime GetOnDate(string uri)
        {
            return new CurveUri(uri).OnDate;
        }

        /// <summary>
        /// Lazily returns each distinct version, matched ignoring case, from URIs whose date slot
        /// does not parse as a date; the first spelling seen is the one returned. Every enumeration
        /// parses all the URIs again.
        /// </summary>
        public static IEnumerable<string> GetTenorVersionNames(IEnumerable<string> uris)
        {
            HashSet<string> hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (string i in uris)
            {
                CurveUri p = new CurveUri(i);
                if (!p.HasOnDate && p.HasVersion && hs.Add(p.Version))
                {
                    yield return p.Version;
                }
            }
        }

        public static IEnumerable<string> GetCurveVersionNames(IEnumerable<string> uris)
        {
            HashSet<string> hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (string i in uris)
            {
                CurveUri p = new CurveUri(i);
                // The same filter with the opposite date test: only URIs whose date slot parses as
                // a date add their version.
                if (p.HasOnDate && p.HasVersion && hs.Add(p.Version))
                {
                    yield return p.Version;
                }
            }
        }

        public static IEnumerable<string> GetTenorNames(IEnumerable<string> uris)
        {
            HashSet<string> hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (string i in uris)
            {
                CurveUri p = new CurveUri(i);
                // Tenor is the date slot, so a value counts as a tenor only when it is non-blank
                // and does not parse as a date.
                if (!p.HasOnDate && p.HasTenor && hs.Add(p.Tenor))
                {
                    yield return p.Tenor;
                }
            }
        }

        public static IEnumerable<string> GetCurveDates(IEnumerable<string> uris)
        {
            HashSet<string> hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (string i in uris)
            {
                CurveUri p = new CurveUri(i);
                // Returns the raw date text, and duplicates are found by that text, so two
                // spellings of the same date would both be returned.
                if (p.HasOnDate && hs.Add(p.CurveDate))
                {
                    yield return p.CurveDate;
                }
            }
        }

        public static string GetCurveUri(string uri)
        {
            CurveUri curveUri = new CurveUri(uri);
            // Keeps category, code and curve and drops the date and version. Category and Code
            // read null for an id-based input.
            return GetUri(curveUri.Category, curveUri.Code, curveUri.Curve);
        }

        public static string GetCurveUri(string uri, string curve)
        {
            CurveUri curveUri = new CurveUri(uri);
            return GetUri(curveUri.Category, curveUri.Code, curve);
        }

        public static string GetCurveDateUri(string uri)
        {
            CurveUri curveUri = new CurveUri(uri);
            return GetUri(curveUri.Category, curveUri.Code, curveUri.Curve, curveUri.CurveDate);
        }

        public static string GetCurveDateUri(string uri, DateTime curveDate)
        {
            CurveUri curveUri = new CurveUri(uri);
            // Returns null unless the source is valid and has a non-blank curve, so a date is
            // never added to a URI that has no curve.
            if (curveUri.IsValid && !string.IsNullOrEmpty(Strings.Trim(curveUri.Curve)))
            {
                return GetUri(curveUri.Category, curveUri.Code, curveUri.Curve, curveDate.ToString("dd-MM-yyyy"));
            }
            else
            {
                return null;
            }
        }

        public static string GetTenorUri(string uri)
        {
            CurveUri curveUri = new CurveUri(uri);
            return GetUri(curveUri.Category, curveUri.Code, curveUri.Curve, curveUri.Tenor);
        }

        /// <summary>
        /// Goes through the same validity and curve check as GetCurveDateUri(uri, DateTime), and
        /// then puts the tenor in the date slot.
        /// </summary>
        public static string GetTenorUri(string uri, string tenor)
        {
            CurveUri curveUri = new CurveUri(uri);
            if (curveUri.IsValid && !string.IsNullOrEmpty(Strings.Trim(curveUri.Curve)))
            {
                return GetUri(curveUri.Category, curveUri.Code, curveUri.Curve, tenor);
            }
            else
            {
                return null;
            }
        }

        public static string GetCurveVersionUri(string uri)
        {
            CurveUri curveUri = new CurveUri(uri);
            return GetUri(curveUri.Category, curveUri.Code, curveUri.Curve, curveUri.CurveDate, curveUri.Version);
        }

        public static string GetCurveVersionUri(string uri, string version)
        {
            CurveUri curveUri = new CurveUri(uri);
            return GetUri(curveUri.Category, curveUri.Code, curveUri.Curve, curveUri.CurveDate, version);
        }

        /// <summary>
        /// Only category and code are taken from the source; curve, date and version all come from
        /// the arguments.
        /// </summary>
        public static string GetCurveVersionUri(string uri, string curve, DateTime curveDate, string version)
        {
            CurveUri curveUri = new CurveUri(uri);
            return GetUri(curveUri.Category, curveUri.Code, curve, curveDate.ToString("dd-MM-yyyy"), version);
        }

        public static string GetCurveVersionUri(string uri, DateTime curveDate, string version)
        {
            CurveUri curveUri = new CurveUri(uri);
            return GetUri(curveUri.Category, curveUri.Code, curveUri.Curve, curveDate.ToString("dd-MM-yyyy"), version);
        }

        public static string GetCurveTenorVersionUri(string uri)
        {
            CurveUri curveUri = new CurveUri(uri);
            return GetUri(curveUri.Category, curveUri.Code, curveUri.Curve, curveUri.Tenor, curveUri.Version);
        }

        public static string GetCurveTenorVersionUri(string uri, string version)
        {
            CurveUri curveUri = new CurveUri(uri);
            return GetUri(curveUri.Category, curveUri.Code, curveUri.Curve, curveUri.Tenor, version);
        }

        public static string GetCurveTenorVersionUri(string uri, string curve, string tenor, string version)
        {
            CurveUri curveUri = new CurveUri(uri);
            return GetUri(curveUri.Category, curveUri.Code, curve, tenor, version);
        }

        public static string GetCurveTenorVersionUri(string uri, string tenor, string version)
        {
            CurveUri curveUri = new CurveUri(uri);
            return GetUri(curveUri.Category, curveUri.Code, curveUri.Curve, tenor, version);
        }

        /// <summary>
        /// Reparses this instance's Uri into a new object, so this instance is left unchanged.
        /// </summary>
        public string GetCurveVersionUri(DateTime onDate, string version)
        {
            CurveUri curveUri = new CurveUri(Uri);
            return GetUri(curveUri.Category, curveUri.Code, curveUri.Curve, onDate.ToString("dd-MM-yyyy"), version);
        }

        public string GetCurveDateUri()
        {
            CurveUri curveUri = new CurveUri(Uri);
            return GetUri(curveUri.Category, curveUri.Code, curveUri.Curve, curveUri.CurveDate);
        }

        public string GetTenorUri()
        {
            // Returns null unless the URI is valid and both the curve and the tenor slot are
            // non-blank.
            if (IsValid && HasCurve && HasTenor)
            {
                return GetUri(Category, Code, Curve, Tenor);
            }

            return null;
        }

        /// <summary>
        /// The same fragment holds either a date or a tenor label, so this is the same test as
        /// HasCurveDate; HasOnDate tells the two apart.
        /// </summary>
        public bool HasTenor
        {
            get
            {
                return HasCurveDate;
            }
        }

        [XmlIgnore()]
        public string Tenor
        {
            get
            {
                return CurveDate;
            }
            set
            {
                CurveDate = value;
            }
        }

        public bool HasVersion
        {
            get
            {
                return !string.IsNullOrEmpty(Strings.Trim(Version));
            }
        }

        [XmlIgnore()]
        public string Version
        {
            get
            {
                // Slot 3 in the id form and slot 4 in the category form, following the shift
                // described at the constants.
                return GetFragment(HasId ? 3 : 4);
            }
            set
            {
                SetFragment(HasId ? 3 : 4, value);
            }
        }

        public bool HasOnDate
        {
            get
            {
                // True when CoreGlobals.ParseDateTime turns the date slot into a value that
                // IsMissing does not flag.
                return !OnDate.IsMissing();
            }
        }

        [XmlIgnore()]
        public DateTime OnDate
        {
            get
            {
                return CoreGlobals.ParseDateTime(CurveDate);
            }
            set
            {
                // Written as dd-MM-yyyy, the same format the DateTime-based SetUri overloads use.
                CurveDate = value.ToString("dd-MM-yyyy");
            }
        }

        public static IEnumerable<string> GetCurveNames(IEnumerable<string> uris)
        {
            HashSet<string> hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (string i in uris)
            {
                CurveUri p = new CurveUri(i);
                // HasCurve ignores blank names, and the set skips names already seen regardless of
                // case.
                if (p.HasCurve && hs.Add(p.Curve))
                {
                    yield return p.Curve;
                }
            }
        }

        public bool IsDatedCopy
        {
            get
            {
                return BaseGlobals.IsDatedCopyVersionName(Version);
            }
        }

        public bool HasCurveDate
        {
            get
            {
                return !string.IsNullOrEmpty(Strings.Trim(CurveDate));
            }
        }

        [XmlIgnore()]
        public string CurveDate
        {
            get
            {
                return GetFragment(HasId ? 2 : 3);
            }
            set
            {
                SetFragment(HasId ? 2 : 3, value);
            }
        }

        public bool HasCurve
        {
            get
            {
                return !string.IsNullOrEmpty(Strings.Trim(Curve));
            }
        }

        [XmlIgnore()]
        public string Curve
        {
            get
            {
                return GetFragment(HasId ? 1 : 2);
            }
            set
            {
                SetFragment(HasId ? 1 : 2, value);
            }
        }

        public void ClearConversionParameters()
        {
            // Returns at once when the URI has no parameters; otherwise it removes all sixteen
            // listed names, and any name not present is passed to RemoveParameter all the same.
            if (!HasParameters())
            {
                return;
            }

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

        public bool HasConversionParameters
        {
            get
            {
                // Tests only six of the names that ClearConversionParameters removes, so a URI
                // whose only parameter is, for example, Density reports false here.
                return
                    HasParameter("Precision")
                    || HasParameter("TimeZone")
                    || HasParameter("Unit")
                    || HasParameter("CurrencyProvider")
                    || HasParameter("Currency")
                    || HasParameter("RoundMode")
                    ;
            }
        }

        public string GetCurveInfoUri()
        {
            if (!IsValid)
            {
                return null;
            }

            // For an id URI the id is passed as the category text, which is numeric and so
            // rebuilds the id form; Code is then ignored. The result keeps only id, or category
            // and code.
            return GetUri(HasId ? Id.ToString() : Category, Code);
        }

        public static string GetCurveInfoUri(string uri)
        {
            CurveUri curveUri = new CurveUri(uri);
            return GetUri(curveUri.HasId ? curveUri.Id.ToString() : curveUri.Category, curveUri.Code);
        }

        #endregion
    }

    #region LogEntries
    /// <summary>
    /// Collection of log entries; comparison and lookup both work on the entry's Timestamp or its
    /// Action text.
    /// </summary>
    [Serializable()]
    [ComVisible(false)]
    public class LogEntries
        : Entities<LogEntries, LogEntry>
    {
        protected override int Compare(LogEntry x, LogEntry y)
        {
            int i;

            // Any SortBy value other than Timestamp sorts by Action, ignoring case.
            if (SortBy == SortByMethod.Timestamp)
            {
                i = x.Timestamp.CompareTo(y.Timestamp);
            }
            else
            {
                i = string.Compare(x.Action, y.Action, StringComparison.OrdinalIgnoreCase);
            }

            return i;
        }

        public LogEntry Find(string action)
        {
            return Find(action, FindByMethod.Name);
        }

        /// <summary>
        /// findBy and excludeId are not used; the expression is turned into a string and compared
        /// to each Action, and the first match or null is returned.
        /// </summary>
        public override LogEntry Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.FirstOrDefault<LogEntry>(p => 0 == string.Compare(p.Action, Convert.ToString(expression), ignoreCase));
        }

        /// <summary>
        /// The key is matched against Action through Find, ignoring case.
        /// </summary>
        public LogEntry this[string role]
        {
            get
            {
                return Find(role);
            }
        }

        /// <summary>
        /// Starts with a capacity of 10 entries.
        /// </summary>
        public LogEntries()
            : base(10)
        {
            return;
        }

        public LogEntries(int capacity)
            : base(capacity)
        {
            return;
        }

        public LogEntries(IEnumerable<LogEntry> entries)
            : base(entries)
        {
            return;
        }
    }
    #endregion
}
