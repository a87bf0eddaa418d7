/*
 * Describes callable functions by class, category, name, alias, parameter usage, example and
 * description, and keeps one process-wide, read-only catalogue of them. The first read of
 * Functions builds the catalogue from the XML resource FUNCTIONS. Each child of the root node
 * becomes a FunctionInfo taken from its attributes and inner text, then the list is sorted and
 * frozen into ReadOnlyFunctionInfo copies. SyncFunctions can instead install a caller's list after
 * tidying its text, or rebuild from the resource. ResModule supplies the resource text.
 */
namespace ObteTo.DataLibrary
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Xml.Serialization;
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;

    [Guid("D412FE35-313D-4D28-ACF0-F45ED7BCFE8D")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_FunctionInfo))]
    [XmlType(Namespace = "java:com.lorvidex.formulaparser")]
    [Serializable]
    [DataContract]
    public class FunctionInfo : IEntity<FunctionInfo>, _FunctionInfo
    {
        /// <summary>
        /// Cached catalogue. It is null until the first read of Functions or a call to
        /// InitializeFunctions or SyncFunctions, and those calls replace it wholesale rather than
        /// editing it.
        /// </summary>
        private static ReadOnlyFunctionInfos _Functions;

        private string _ClassName;
        private string _AliasName;
        private string _Category;
        private string _Name;
        private string _Parameters;
        private string _Example;
        private string _Description;
        private object _Tag;

        public static ReadOnlyFunctionInfos Functions
        {
            get
            {
                // Lazy build: the first read pays for parsing the resource, and later reads return
                // the same cached instance.
                if (_Functions == null)
                    InitializeFunctions();
                return _Functions;
            }
        }

        /// <summary>
        /// Rebuilds the catalogue from the resource and replaces the cache. It is also the fallback
        /// when SyncFunctions gets a null or empty list.
        /// </summary>
        internal static void InitializeFunctions()
        {
            FunctionInfos list = new FunctionInfos();
            try
            {
                XmlDocument document = new XmlDocument();
                // Each child of the document's first node is taken as one function entry.
                document.LoadXml(ResModule.LoadResData("FUNCTIONS"));
                foreach (XmlNode node in document.ChildNodes[0].ChildNodes)
                    list.Add(new FunctionInfo(node));
            }
            catch { }
            // Any failure while loading or parsing is swallowed, and entries added before it are
            // kept. The catalogue may therefore end up partial or empty, but never null.
            list.Sort();
            // AsReadOnly copies each entry into a ReadOnlyFunctionInfo, so later edits to the
            // FunctionInfo objects do not reach the cache.
            _Functions = list.AsReadOnly();
        }

        /// <summary>
        /// Installs a caller's list as the catalogue after normalizing its text in place, which
        /// changes the caller's own FunctionInfo objects. Unlike InitializeFunctions, it does not
        /// sort the list.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void SyncFunctions(FunctionInfos syncList)
        {
            if (syncList != null && syncList.Count > 0)
            {
                // Entries with a null or empty Name are not normalized, but they still become part
                // of the catalogue.
                foreach (FunctionInfo info in syncList.Where(info => !string.IsNullOrEmpty(info.Name)))
                {
                    info.Name = Strings.Trim(Strings.StrConv(info.Name, StrConvType.Wide));
                    // Each comma gets a following space, then the doubled space this creates after
                    // an existing ", " is cut back; e.g. "a,b, c" becomes "a, b,  c" and then "a,
                    // b, c".
                    info.Parameters = Strings.Trim(Strings.Replace(Strings.Replace(info.Parameters, ",", ", "), ",  ", ", "));
                    info.Example = Strings.Trim(Strings.Replace(Strings.Replace(info.Example, ",", ", "), ",  ", ", "));
                    // Every whitespace character, including tabs and line breaks, becomes a plain
                    // space before the collapsing below.
                    info.Description = Regex.Replace(Strings.Trim(info.Description), "\\s", " ");
                    // Doubled periods are reduced, and runs of spaces shrink by two passes of
                    // replacing a double space with one; e.g. four spaces become two and then one.
                    info.Description = Strings.Trim(Strings.Replace(Strings.Replace(Strings.Replace(info.Description, "..", "."), "  ", " "), "  ", " "));
                    // A non-empty description always ends with a period; e.g. "Adds values"
                    // becomes "Adds values.".
                    if (info.Description.Length > 0 && !info.Description.EndsWith(".", StringComparison.Ordinal))
                        info.Description += ".";
                }
                // The cache is replaced only after every entry has been normalized, and the
                // snapshot holds copies of the entries.
                _Functions = syncList.AsReadOnly();
            }
            else
                InitializeFunctions();
        }

        public string ToXml() => this.ConvertToXml();
        /// <summary>
        /// Deserialized fields are copied onto this instance, and its Tag is kept.
        /// </summary>
        public void FromXml(string xml) => CopyFrom(xml.ConvertFromXml<FunctionInfo>());
        public string ToJson() => this.ConvertToJson();
        public void FromJson(string json) => CopyFrom(json.ConvertFromJson<FunctionInfo>());

        /// <summary>
        /// The clone gets the seven text fields but not Tag.
        /// </summary>
        public FunctionInfo Clone()
        {
            FunctionInfo info = new FunctionInfo();
            CopyTo(info);
            return info;
        }

        /// <summary>
        /// Copies every text field except Tag, which stays caller-owned.
        /// </summary>
        public void CopyFrom(FunctionInfo info)
        {
            _ClassName = info.ClassName;
            _Category = info.Category;
            _Name = info.Name;
            _AliasName = info.AliasName;
            _Parameters = info.Parameters;
            _Example = info.Example;
            _Description = info.Description;
        }

        public void CopyTo(FunctionInfo info)
        {
            info.CopyFrom(this);
        }

        /// <summary>
        /// Returns an immutable snapshot that later edits to this instance do not reach.
        /// </summary>
        public ReadOnlyFunctionInfo AsReadOnly()
        {
            return new ReadOnlyFunctionInfo(this);
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.CopyTo)]
        public string ClassName
        {
            get => _ClassName;
            set => _ClassName = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.CopyTo)]
        public string Category
        {
            get => _Category;
            set => _Category = value;
        }

        /// <summary>
        /// Serialized as "Option" rather than "Name"; AliasName and Parameters likewise use "Alias"
        /// and "Usage". Renaming these breaks reading existing XML or JSON.
        /// </summary>
        [XmlElement("Option", IsNullable = true)]
        [DataMember(Name = "Option")]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.CopyTo)]
        public string Name
        {
            get => _Name;
            set => _Name = value;
        }

        [XmlElement("Alias", IsNullable = true)]
        [DataMember(Name = "Alias")]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.CopyTo)]
        public string AliasName
        {
            get => _AliasName;
            set => _AliasName = value;
        }

        [XmlElement("Usage", IsNullable = true)]
        [DataMember(Name = "Usage")]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.CopyTo)]
        public string Parameters
        {
            get => _Parameters;
            set => _Parameters = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.CopyTo)]
        public string Example
        {
            get => _Example;
            set => _Example = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.CopyTo)]
        public string Description
        {
            get => _Description;
            set => _Description = value;
        }

        [XmlIgnore]
        public object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }

        /// <summary>
        /// Unset fields are null by default as well, so a new instance has every text field null.
        /// </summary>
        public FunctionInfo()
        {
            _ClassName = null;
            _Category = null;
            _Name = null;
        }

        /// <summary>
        /// With four arguments, the parameters text doubles as the example and the description
        /// stays null. AliasName is left null by this and the next two constructors.
        /// </summary>
        public FunctionInfo(string className, string category, string name, string parameters) : this(className, category, name, parameters, parameters, null) { }

        public FunctionInfo(string className, string category, string name, string parameters, string description) : this(className, category, name, parameters, parameters, description) { }

        public FunctionInfo(string className, string category, string name, string parameters, string example, string description)
        {
            ClassName = className;
            Category = category;
            Name = name;
            Parameters = parameters;
            Example = example;
            Description = description;
        }

        /// <summary>
        /// Copies all seven fields of a snapshot into an editable instance.
        /// </summary>
        public FunctionInfo(ReadOnlyFunctionInfo info)
        {
            ClassName = info.ClassName;
            Category = info.Category;
            Name = info.Name;
            AliasName = info.AliasName;
            Parameters = info.Parameters;
            Example = info.Example;
            Description = info.Description;
        }

        /// <summary>
        /// Reads one resource node: a missing attribute gives null, the inner text becomes the
        /// description, and ClassName and AliasName stay null.
        /// </summary>
        internal FunctionInfo(XmlNode node)
        {
            Category = node.Attributes["category"]?.InnerText;
            Name = node.Attributes["name"]?.InnerText;
            Parameters = node.Attributes["parameters"]?.InnerText;
            Example = node.Attributes["example"]?.InnerText;
            Description = node.InnerText;
        }
    }
}
namespace ObteTo.DataLibrary
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using System.Linq;
    using ObteTo.Gdm.Base;

    /// <summary>
    /// Read-only list of catalogue entries. Its internal mutators let this assembly fill or change
    /// it, while outside code can only read.
    /// </summary>
    [ComVisible(false)]
    public class ReadOnlyFunctionInfos : ReadOnlyEntities<ReadOnlyFunctionInfos, ReadOnlyFunctionInfo>
    {
        public ReadOnlyFunctionInfo Find(string name)
        {
            return Find(name, FindByMethod.Name);
        }

        /// <summary>
        /// findBy and excludeId are ignored. Matching is always by Name against the expression as a
        /// string, case-insensitive unless ignoreCase is false, and it returns the first match or
        /// null.
        /// </summary>
        public override ReadOnlyFunctionInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0);
        }

        internal void AddRange(List<ReadOnlyFunctionInfo> infos)
        {
            InnerList.AddRange(infos);
        }

        internal void AddRange(IEnumerable<ReadOnlyFunctionInfo> infos)
        {
            InnerList.AddRange(infos);
        }

        internal void InsertRange(int index, List<ReadOnlyFunctionInfo> infos)
        {
            InnerList.InsertRange(index, infos);
        }

        internal void InsertRange(int index, IEnumerable<ReadOnlyFunctionInfo> infos)
        {
            InnerList.InsertRange(index, infos);
        }

        internal void Clear()
        {
            InnerList.Clear();
        }

        internal void RemoveRange(int index, int count)
        {
            InnerList.RemoveRange(index, count);
        }

        /// <summary>
        /// uri is matched against function names through Find.
        /// </summary>
        public bool Contains(string uri)
        {
            return Find(uri) != null;
        }

        /// <summary>
        /// Each entry is copied into a new ReadOnlyFunctionInfo, so the two lists share no entries.
        /// </summary>
        public ReadOnlyFunctionInfos(ReadOnlyFunctionInfos infos)
        {
            InnerList.AddRange(new List<ReadOnlyFunctionInfo>(infos.Select(info => new ReadOnlyFunctionInfo(info))));
        }

        /// <summary>
        /// The default capacity is 100 entries.
        /// </summary>
        public ReadOnlyFunctionInfos() : base(100) { }

        public ReadOnlyFunctionInfos(int capacity) : base(capacity) { }

        public ReadOnlyFunctionInfos(IEnumerable<ReadOnlyFunctionInfo> infos) : base(infos) { }
    }
}
namespace ObteTo.DataLibrary
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Xml;
    using ObteTo.Gdm.Base;

    /// <summary>
    /// Immutable snapshot of a FunctionInfo: every field is readonly and set only in a constructor,
    /// so one instance can be shared, as in the cached catalogue.
    /// </summary>
    [ComVisible(false)]
    public class ReadOnlyFunctionInfo : IReadOnlyEntity<ReadOnlyFunctionInfo>, ICloneable<ReadOnlyFunctionInfo>
    {
        private readonly string _ClassName;
        private readonly string _Category;
        private readonly string _Name;
        private readonly string _AliasName;
        private readonly string _Parameters;
        private readonly string _Example;
        private readonly string _Description;

        public ReadOnlyFunctionInfo Clone()
        {
            return new ReadOnlyFunctionInfo(this);
        }

        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.CopyTo)]
        public string ClassName => _ClassName;

        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.CopyTo)]
        public string Category => _Category;

        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.CopyTo)]
        public string Name => _Name;

        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.CopyTo)]
        public string AliasName => _AliasName;

        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.CopyTo)]
        public string Parameters => _Parameters;

        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.CopyTo)]
        public string Example => _Example;

        [GdmElement(GdmElementFlags.LoadSave | GdmElementFlags.CopyTo)]
        public string Description => _Description;

        public ReadOnlyFunctionInfo(string className, string category, string name, string aliasName, string parameters, string example, string description)
        {
            _ClassName = className;
            _Category = category;
            _Name = name;
            _AliasName = aliasName;
            _Parameters = parameters;
            _Example = example;
            _Description = description;
        }

        public ReadOnlyFunctionInfo(FunctionInfo info)
        {
            _ClassName = info.ClassName;
            _Category = info.Category;
            _Name = info.Name;
            _AliasName = info.AliasName;
            _Parameters = info.Parameters;
            _Example = info.Example;
            _Description = info.Description;
        }

        public ReadOnlyFunctionInfo(ReadOnlyFunctionInfo info)
        {
            _ClassName = info.ClassName;
            _Category = info.Category;
            _Name = info.Name;
            _AliasName = info.AliasName;
            _Parameters = info.Parameters;
            _Example = info.Example;
            _Description = info.Description;
        }

        /// <summary>
        /// Mirrors FunctionInfo's XML-node constructor and leaves ClassName and AliasName null.
        /// </summary>
        internal ReadOnlyFunctionInfo(XmlNode node)
        {
            _Category = node.Attributes["category"]?.InnerText;
            _Name = node.Attributes["name"]?.InnerText;
            _Parameters = node.Attributes["parameters"]?.InnerText;
            _Example = node.Attributes["example"]?.InnerText;
            _Description = node.InnerText;
        }
    }
}
namespace ObteTo.DataLibrary
{
    using System;
    using System.IO;
    using System.Resources;
    using System.Text;
    using ObteTo.Gdm.Core;

    /// <summary>
    /// Wraps one ResourceManager over this assembly's resources. Each method passes its key or id
    /// to the matching LoadData, LoadBytes, LoadStream or LoadString helper.
    /// </summary>
    internal static class ResModule
    {
        private static readonly ResourceManager _Resources;

        public static string LoadResData(string key)
        {
            return _Resources.LoadData(key);
        }

        public static string LoadResData(string key, Encoding encoding)
        {
            return _Resources.LoadData(key, encoding);
        }

        public static byte[] LoadResBytes(string key)
        {
            return _Resources.LoadBytes(key);
        }

        public static UnmanagedMemoryStream LoadResStream(string key)
        {
            return _Resources.LoadStream(key);
        }

        public static string LoadResString(int id)
        {
            return _Resources.LoadString(id);
        }

        public static string LoadResString(int id, params object[] args)
        {
            return _Resources.LoadString(id, args);
        }

        public static string LoadResString(string key)
        {
            return _Resources.LoadString(key);
        }

        public static string LoadResString(string key, params object[] args)
        {
            return _Resources.LoadString(key, args);
        }

        /// <summary>
        /// The static constructor runs before the first member is used, so _Resources is set for
        /// every method.
        /// </summary>
        static ResModule()
        {
            _Resources = new ResourceManager("ObteTo.DataLibrary.Properties.Resources", typeof(ResModule).Assembly);
        }
    }
}
