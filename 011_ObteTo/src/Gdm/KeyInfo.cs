using System;
using System.Collections.Generic;
using System.Globalization;

namespace ObteTo.Gdm
{
    /// <summary>
    /// The kind of item an explorer tree node stands for (the first part of its <see cref="KeyInfo"/>).
    /// </summary>
    public enum KeyRefType
    {
        None = 0,
        // The security manager's tree (039): each kind its own number, as KeyInfo keeps it.
        AccessControl = 1,
        Companies = 2,
        Company = 3,
        CriteriaFolder = 4,
        CurrentUser = 5,
        MasterPolicyGroup = 6,
        MstrPolicyGrpFolder = 7,
        MyProfile = 8,
        PolicyGroup = 9,
        PolicyGroupCategory = 10,
        PolicyGroups = 11,
        SecMan = 12,
        SecManCompanies = 13,
        SecManCompany = 14,
        SecManSetting = 15,
        SecManSettings = 16,
        SecurityCriteria = 17,
        Server = 18,
        ServerSetting = 19,
        ServerSettingCategory = 20,
        Session = 21,
        Setting = 22,
        SupportLog = 23,
        User = 24,
        UserAccountCategory = 25,
        UserProdGrpFolder = 26,
        UserProductGroup = 27,
        Users = 28,
        Workgroup = 29,
        Workgroups = 30,
        WorkGroup = Workgroup,
        // The types manager's tree (031).
        Resource = 31,
        Type = 32,
        Template = 33,
        Templates = 34,
        TemplateView = 35,
        TemplateViews = 36,
        Source = 37,
        DataSubscription = 38,
        DataOutputFile = 39,
        DataOutputFileRoot = 40,
        // The models tree of structures and their dated versions, the filter tree (021).
        Model = 41,
        ModelStructure = 42,
        Structure = 43,
        StructureDate = 44,
        StructureDateVersion = 45,
        StructureVersion = 46,
        View = 47,
        Collection = 48,
        // The models tree of IdeModels (021).
        Models = 49,
        ModelFolder = 50,
        ModelGroup = 51,
        ModelOptions = 52,
        ModelMatrices = 53,
        ModelReferences = 54,
        ModelPropertyOrCode = 55,
        Profile = 56,
        Profiles = 57,
        Version = 58,
        OnDate = 59,
        OnDateGroup = 60,
        Year = 61,
        Curve = 62,
        Curves = 63,
        CurveDate = 64,
        CurveDates = 65,
        CurveOnDate = 66,
        CurveOnDates = 67,
        CurveMonthSet = 68,
        CurveVersion = 69,
        CurveTenor = 70,
        CurveTenors = 71,
        CurveTenorSet = 72,
        CurveTenorVersion = 73,
        Tenor = 74,
        TenorVersion = 75,
        StaticTenors = 76,
        Matrix = 77,
        MatrixDate = 78,
        MatrixDates = 79,
        MatrixYear = 80,
        MatrixStd = 81,
        MatrixTenor = 82,
        MatrixTenors = 83,
        MatrixTenorCategory = 84,
        MatrixTenorVersion = 85,
        MatrixVersion = 86,
        Option = 87,
        OptionDate = 88,
        OptionDates = 89,
        OptionDateMonth = 90,
        OptionOnDate = 91,
        OptionOnDates = 92,
        OptionStd = 93,
        OptionStrikes = 94,
        OptionTenor = 95,
        OptionTenors = 96,
        OptionTenorVersion = 97,
        OptionVersion = 98,
        StructureStd = 99,
        Formula = 100,
        Formulas = 101,
        FormulaView = 102,
        Surface = 103,
        // frmSearch's folder tree (021).
        Group = 104,
        LocalGroup = 105,
        LocalGroups = 106,
        SharedGroup = 107,
        SharedGroups = 108,
        ChildSharedGroup = 109,
        GlobalGroup = 110,
        GlobalGroups = 111,
        DynamicGroups = 112,
        Category = 113,
        Categories = 114,
        DataPackage = 115,
        DataPackages = 116,
        DataPackageNode = 117,
        DataPackageCommodityNode = 118,
        DatasetPackage = 119,
        LocalPackage = 120,
        PackageRef = 121,
        DataSupplier = 122,
        DataSuppliers = 123,
        DataSupplierNode = 124,
        Supplier = 125,
        SupplierContent = 126,
        SupplierProfile = 127,
        DataCommoditySchema = 128,
        DataFrequencyNode = 129,
        Commodity = 130,
        MarketBasis = 131,
        TemplateProperty = 132,
        TemplateProperties = 133,
        TFolder = 134,
        TRoot = 135,
        TView = 136,
        Views = 137,
        SetView = 138,
        SetNode = 139,
        SearchResults = 140,
        SearchRef = 141,
        EventRef = 142,
        PropertyRef = 143,
        AttributeRef = 144,
        Report = 145,
        Repository = 146,
        NodeItem = 147,
        P_Formulas = 148,
        P_Templates = 149,
        // The quality manager's and data content trees (026, 018).
        QualityChecks = 150,
        DataSuspects = 151,
        DataModel = 152,
        DataContentSet = 153,
    }

    /// <summary>The parts of a <see cref="KeyInfo"/> a comparison looks at.</summary>
    [Flags]
    public enum KeyRefPart
    {
        None = 0,
        RefType = 0x1,
        Id = 0x2,
        Code = 0x4,
        Parameters = 0x8,
        All = RefType | Id | Code | Parameters,
    }

    /// <summary>
    /// The key of an explorer tree node (its Name): the kind of item, its id, its code and any
    /// parameters, written "type:id:code?name=value&amp;...". The type is a <see cref="KeyRefType"/>
    /// number or a text of the caller's own. Keys compare without regard to case. Flags other than
    /// 0 (a node's own marks, e.g. "already loaded") follow the id: "type:id!flags:code".
    /// </summary>
    [Serializable]
    public struct KeyInfo
    {
        private const char Separator = ':';
        private const char ParameterStart = '?';
        private const char FlagsStart = '!';

        public static readonly KeyInfo Empty = new KeyInfo(string.Empty);

        private readonly string _RefType;
        private readonly int _Id;
        private readonly string _Code;
        private readonly string _Parameters;
        private int _Flags;

        /// <summary>The kind of item; None when the type is a text of the caller's own.</summary>
        public KeyRefType RefType => int.TryParse(_RefType, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? (KeyRefType)value : KeyRefType.None;

        /// <summary>The type part as written.</summary>
        public string RefTypeText => _RefType ?? string.Empty;

        public int Id => _Id;
        public string Code => _Code ?? string.Empty;
        public string Parameters => _Parameters ?? string.Empty;

        /// <summary>The node's own marks kept in the key (0 when none).</summary>
        public int Flags { get => _Flags; set => _Flags = value; }
        public string Key => GetKey();
        public bool IsEmpty => string.IsNullOrEmpty(_RefType) && _Id == 0 && string.IsNullOrEmpty(_Code) && string.IsNullOrEmpty(_Parameters);

        #region Constructors

        /// <summary>Reads a key; text that is no key gives the parts it has (missing ones empty, id 0).</summary>
        public KeyInfo(string key)
        {
            _RefType = null;
            _Id = 0;
            _Code = null;
            _Parameters = null;
            _Flags = 0;
            if (string.IsNullOrEmpty(key)) return;

            var index = key.IndexOf(ParameterStart);
            if (index > -1)
            {
                _Parameters = key.Substring(index + 1);
                key = key.Substring(0, index);
            }
            var parts = key.Split(new[] { Separator }, 3);
            _RefType = parts[0];
            if (parts.Length > 1)
            {
                var id = parts[1];
                var flagsIndex = id.IndexOf(FlagsStart);
                if (flagsIndex > -1)
                {
                    int.TryParse(id.Substring(flagsIndex + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out _Flags);
                    id = id.Substring(0, flagsIndex);
                }
                int.TryParse(id, NumberStyles.Integer, CultureInfo.InvariantCulture, out _Id);
            }
            if (parts.Length > 2) _Code = parts[2];
        }

        public KeyInfo(KeyRefType refType) : this(refType, 0, null, null) { }
        public KeyInfo(KeyRefType refType, int id) : this(refType, id, null, null) { }
        public KeyInfo(KeyRefType refType, string code) : this(refType, 0, code, null) { }
        public KeyInfo(KeyRefType refType, int id, string code) : this(refType, id, code, null) { }

        public KeyInfo(KeyRefType refType, int id, string code, string parameters)
            : this(((int)refType).ToString(CultureInfo.InvariantCulture), id, code, parameters)
        {
        }

        public KeyInfo(string refType, int id, string code, string parameters)
        {
            _RefType = refType;
            _Id = id;
            _Code = code;
            _Parameters = parameters;
            _Flags = 0;
        }

        #endregion

        /// <summary>The key text of this key.</summary>
        public string GetKey()
        {
            if (IsEmpty) return string.Empty;
            var id = _Flags == 0 ? _Id.ToString(CultureInfo.InvariantCulture) : string.Concat(_Id.ToString(CultureInfo.InvariantCulture), FlagsStart.ToString(), _Flags.ToString(CultureInfo.InvariantCulture));
            var key = string.Concat(RefTypeText, Separator.ToString(), id, Separator.ToString(), Code);
            return string.IsNullOrEmpty(_Parameters) ? key : key + ParameterStart + _Parameters;
        }

        /// <summary>A parameter's value ("name=value" after the "?"); null when it is not there.</summary>
        public string GetParameter(string name)
        {
            foreach (var pair in Parameters.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var index = pair.IndexOf('=');
                var key = index > -1 ? pair.Substring(0, index) : pair;
                if (string.Equals(key, name, StringComparison.OrdinalIgnoreCase))
                    return index > -1 ? Uri.UnescapeDataString(pair.Substring(index + 1)) : string.Empty;
            }
            return null;
        }

        /// <summary>A parameter's value as a whole number; the default when missing or not a number.</summary>
        public int GetParameterAsInteger(string name, int defaultValue = 0)
        {
            return int.TryParse(GetParameter(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;
        }

        public override string ToString() => GetKey();

        #region Static helpers

        public static string GetKey(KeyRefType refType) => new KeyInfo(refType).GetKey();
        public static string GetKey(KeyRefType refType, int id) => new KeyInfo(refType, id).GetKey();
        public static string GetKey(KeyRefType refType, string code) => new KeyInfo(refType, code).GetKey();
        public static string GetKey(KeyRefType refType, int id, string code) => new KeyInfo(refType, id, code).GetKey();
        public static string GetKey(KeyRefType refType, int id, string code, string parameters) => new KeyInfo(refType, id, code, parameters).GetKey();
        public static string GetKey(string refType, int id) => new KeyInfo(refType, id, null, null).GetKey();
        public static string GetKey(string refType, int id, string code) => new KeyInfo(refType, id, code, null).GetKey();

        public static KeyRefType GetRefType(string key) => new KeyInfo(key).RefType;
        public static int GetId(string key) => new KeyInfo(key).Id;
        public static string GetCode(string key) => new KeyInfo(key).Code;

        /// <summary>True when both keys are the same, without regard to case.</summary>
        public static bool Compare(string key1, string key2)
        {
            return string.Equals(new KeyInfo(key1).GetKey(), new KeyInfo(key2).GetKey(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>True when the key is of the given kind.</summary>
        public static bool Compare(string key, KeyRefType refType)
        {
            return new KeyInfo(key).RefType == refType;
        }

        public static bool Compare(string key1, string key2, KeyRefPart parts)
        {
            return Compare(new KeyInfo(key1), new KeyInfo(key2), parts);
        }

        /// <summary>True when the chosen parts agree; None and All compare whole keys.</summary>
        public static bool Compare(KeyInfo key1, KeyInfo key2, KeyRefPart parts)
        {
            if (parts == KeyRefPart.None || parts == KeyRefPart.All)
                return string.Equals(key1.GetKey(), key2.GetKey(), StringComparison.OrdinalIgnoreCase);
            if (parts.HasFlag(KeyRefPart.RefType) && !string.Equals(key1.RefTypeText, key2.RefTypeText, StringComparison.OrdinalIgnoreCase)) return false;
            if (parts.HasFlag(KeyRefPart.Id) && key1.Id != key2.Id) return false;
            if (parts.HasFlag(KeyRefPart.Code) && !string.Equals(key1.Code, key2.Code, StringComparison.OrdinalIgnoreCase)) return false;
            if (parts.HasFlag(KeyRefPart.Parameters) && !string.Equals(key1.Parameters, key2.Parameters, StringComparison.OrdinalIgnoreCase)) return false;
            return true;
        }

        #endregion
    }
}
