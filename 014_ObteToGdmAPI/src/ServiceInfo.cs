/*
 * Describes a SOAP web service by reading its WSDL and lists the service's methods and data
 * classes. The WSDL comes from a local store when it is cached there, and otherwise it is
 * downloaded over HTTP and saved to the store. Initialize runs the WSDL through
 * ServiceDescriptionImporter into a CodeDom tree. It then flattens that tree into two
 * dictionaries: one maps method signatures and the other maps class members. The private Methods
 * and Types properties run Initialize on first use, so every query, report and table is built from
 * those dictionaries. The Has* lookups remember each answer in per-key caches. Any error is stored
 * in Exception, which either throws or raises OnException.
 */
namespace ObteTo.Gdm.API
{
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Web.Services.Description;
    using System.Xml.Serialization;
    using System.CodeDom;
    using System.Net;

    /// <summary>
    /// Errors are not thrown straight from the methods. Each catch block assigns the Exception
    /// property. That setter either rethrows, when ServerUri.RaiseExceptions is set, or notifies
    /// the OnException handlers, so a method can return partial results after a failure.
    /// </summary>
    [ComVisible(false)]
    public class ServiceInfo : IException
    {
        #region Fields

        // ======================================================

        // READONLY FIELDS

        // ======================================================

        private readonly ServerUri _ServerUri;

        /// <summary>
        /// Caches of earlier answers from HasType, HasClass, HasMethod and HasProperty. Each maps a
        /// lookup key to its result. The keys use default case-sensitive string comparison, while
        /// the matching itself ignores case, so "user" and "User" are cached as separate entries.
        /// </summary>
        private readonly Dictionary<string, bool> _SupportedTypes;
        private readonly Dictionary<string, bool> _SupportedClasses;
        private readonly Dictionary<string, bool> _SupportedMethods;
        private readonly Dictionary<string, bool> _SupportedProperties;

        // ======================================================

        // PRIVATE FIELDS

        // ======================================================

        private Dictionary<string, KeyValuePair<string, string>[]> _Types;
        /// <summary>
        /// _Types maps each WSDL data class name to its (memberName, typeName) pairs. _Methods maps
        /// each service method name to a pair: its (parameterName, typeName) array and its return
        /// type name. Both stay null until Initialize runs.
        /// </summary>
        private Dictionary<string, KeyValuePair<KeyValuePair<string, string>[], string>> _Methods;
        /// <summary>
        /// The most recent error. It is set only through the Exception property, so that assigning
        /// it also raises or rethrows.
        /// </summary>
        private ExceptionEventArgs _Exception;

        #endregion Fields

        // ======================================================

        // PUBLIC FUNCTIONS

        // ======================================================

        public DataTable ToDataTable()
        {
            // Reading Methods and Types here already triggers Initialize when it has not run yet,
            // which may download the WSDL.
            var tb = new DataTable(nameof(ServiceInfo))
            {
                MinimumCapacity = Methods.Count + Types.Count
            };

            // The table has a single object column, and each row holds one indented text line.
            tb.Columns.Add(new DataColumn("ServiceInfo - " + this._ServerUri.GetServiceUri(), typeof(object)));
            // Methods and types have separate try blocks, so a failure while listing methods still
            // lets the types section be written.
            try
            {
                if (Methods.Count > 0)
                {
                    var dr = tb.NewRow();
                    dr[0] = "Methods";
                    tb.Rows.Add(dr);
                    foreach (var m in Methods)
                    {
                        var sb = new StringBuilder(512);
                        // The return type comes first, then the name and an opening parenthesis.
                        // If the return type is null, the result starts with a space, which Trim
                        // removes later.
                        sb.Append(m.Value.Value + " " + m.Key + "(");
                        foreach (var mx in m.Value.Key)
                        {
                            sb.Append(mx.Value + " " + mx.Key + ", ");
                        }

                        // This drops the trailing separator after the last parameter. For example,
                        // "User GetUser(String id, Int32 count, " becomes "User GetUser(String id,
                        // Int32 count" and then gets ")". A method with no parameters has nothing
                        // to remove and yields "User GetUser()".
                        if (sb.ToString().EndsWith(", ", StringComparison.Ordinal))
                        {
                            sb.Remove(sb.Length - 2, 2);
                        }

                        sb.Append(")");
                        dr = tb.NewRow();
                        dr[0] = Strings.Space(3) + sb.ToString().Trim();
                        tb.Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
            }

            try
            {
                if (Types.Count > 0)
                {
                    var dr = tb.NewRow();
                    dr[0] = "Types";
                    tb.Rows.Add(dr);
                    foreach (var tp in Types)
                    {
                        dr = tb.NewRow();
                        // The class name gets a three-space indent, and each member below it gets
                        // six spaces, as "type name".
                        dr[0] = Strings.Space(3) + tp.Key;
                        tb.Rows.Add(dr);
                        foreach (var tpm in tp.Value)
                        {
                            dr = tb.NewRow();
                            dr[0] = Strings.Space(6) + tpm.Value + " " + tpm.Key;
                            tb.Rows.Add(dr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
            }
            return tb;
        }

        public DataSet ToDataSet()
        {
            return ToDataTable().AsDataSet();
        }

        public static string GetPropertiesUsageReport()
        {
            return GetPropertiesUsageReport(Assembly.GetExecutingAssembly());
        }

        public static string GetPropertiesUsageReport(Type type)
        {
            return GetPropertiesUsageReport(type.Assembly);
        }

        public static string GetPropertiesUsageReport(Assembly assembly)
        {
            var stats = new Dictionary<string, int>();
            var sb = new StringBuilder(4096);
            var clsCnt = 0;
            // Only exported serializable classes are counted. Collections and types whose name
            // ends in "EventHandler" are left out. The same filter is used in
            // GetMissingContractsReport.
            foreach (var type in assembly.GetExportedTypes().Where(p => p.IsClass && Attribute.IsDefined(p, typeof(SerializableAttribute)) && !typeof(System.Collections.ICollection).IsAssignableFrom(p) && !p.Name.EndsWith("EventHandler", StringComparison.Ordinal)))
            {
                // Only public instance properties that are both readable and writable, and not
                // marked XmlIgnore, are counted. These are the ones XML serialization would
                // handle.
                foreach (var prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite && !Attribute.IsDefined(p, typeof(XmlIgnoreAttribute))))
                {
                    // Properties are grouped by type and name together. Two classes that each have
                    // a String Name property add 2 to "String::Name".
                    var key = prop.PropertyType.Name + "::" + prop.Name;
                    if (stats.ContainsKey(key))
                    {
                        stats[key]++;
                    }
                    else
                    {
                        stats.Add(key, 1);
                    }
                }
                // This counts every class that passed the filter, including classes with no
                // matching properties.
                clsCnt++;
            }

            var props = stats.Keys.ToArray();
            var cnts = stats.Values.ToArray();
            // Array.Sort with the counts as keys reorders the names along with them in ascending
            // order, and the two reverses make the order descending. For example,
            // {"String::Name":3, "Int32::Id":5} prints "5---Int32::Id" and then
            // "3---String::Name".
            Array.Sort(cnts, props);
            Array.Reverse(props);
            Array.Reverse(cnts);

            for (var x = 0; x < props.Length; x++)
            {
                sb.AppendLine(string.Format("{0}---{1}", cnts[x], props[x]));
            }

            sb.AppendLine();
            sb.AppendLine("Total classes: " + clsCnt);
            return sb.ToString();
        }

        public static string GetMissingContractsReport()
        {
            return GetMissingContractsReport(Assembly.GetExecutingAssembly());
        }

        public static string GetMissingContractsReport(Type type)
        {
            return GetMissingContractsReport(type.Assembly);
        }

        public static string GetMissingContractsReport(Assembly assembly)
        {
            var sb = new StringBuilder(4096);
            foreach (var type in assembly.GetExportedTypes().Where(p => p.IsClass && Attribute.IsDefined(p, typeof(SerializableAttribute)) && !typeof(System.Collections.ICollection).IsAssignableFrom(p) && !p.Name.EndsWith("EventHandler", StringComparison.Ordinal)))
            {
                // A class with DataContract is checked property by property. A class without it
                // gets a single line from resource 152 instead.
                if (Attribute.IsDefined(type, typeof(DataContractAttribute)))
                {
                    var sb2 = new StringBuilder(1024);
                    var found = false;
                    sb2.AppendLine("Class " + type.Name);
                    // These are the serializable properties that have no DataMember attribute.
                    foreach (var prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite && !Attribute.IsDefined(p, typeof(XmlIgnoreAttribute)) && !Attribute.IsDefined(p, typeof(DataMemberAttribute))))
                    {
                        sb2.AppendLine(ResModule.LoadResString(151, prop.Name));
                        found = true;
                    }
                    // A DataContract class appears in the report only when at least one property
                    // was listed for it.
                    if (found)
                    {
                        sb.AppendLine(sb2.ToString());
                        sb.AppendLine();
                    }
                }
                else
                {
                    sb.AppendLine(ResModule.LoadResString(152, type.Name));
                }
            }
            // The report is empty only when no filtered class produced a line. In that case
            // resource 153 is used instead.
            if (sb.Length == 0)
            {
                sb.AppendLine(ResModule.LoadResString(153));
            }
            return sb.ToString();
        }

        public string GetMissingPropertiesReport()
        {
            return GetMissingPropertiesReport(Assembly.GetExecutingAssembly());
        }

        public string GetMissingPropertiesReport(Type type)
        {
            return GetMissingPropertiesReport(type.Assembly);
        }

        public string GetMissingPropertiesReport(Assembly assembly)
        {
            var assemblyName = assembly.GetName().Name;
            var sb = new StringBuilder(1024);
            var found = false;
            // The header comes from resource 154. It is filled with the assembly name and the
            // service path passed through Strings.Replace with "gdm/".
            sb.AppendLine(ResModule.LoadResString(154, assemblyName, Strings.Replace(ServerUri.Service, "gdm/", "", 1, 1, true)));
            sb.AppendLine();
            // The names cover the WSDL class names and every member type name, so classes reached
            // only through a member are checked as well.
            foreach (var name in GetTypeNames())
            {
                // Only classes whose full name is the assembly name plus the WSDL name are
                // compared. Names that do not resolve there are skipped silently.
                var type = assembly.GetType(assemblyName + "." + name, false);
                if (type == null)
                {
                    continue;
                }
                var wLst = GetWsdlTypePropertyNames(name);
                var tLst = GetTypePropertyNames(type);
                var sb1 = new StringBuilder(512);
                var found2 = false;
                sb1.AppendLine(Strings.Space(3) + "Class " + type.Name);
                // "M:" lines are members in the WSDL that the local class lacks. "X:" lines below
                // are members the local class has that the WSDL does not. Matching is by the
                // serialized member name and is case-sensitive.
                foreach (var p in wLst.Where(p => !tLst.ContainsKey(p.Key)))
                {
                    sb1.AppendLine(Strings.Space(6) + "M:" + p.Value + " " + p.Key);
                    found2 = true;
                }
                foreach (var p in tLst.Where(p => !wLst.ContainsKey(p.Key)))
                {
                    sb1.AppendLine(Strings.Space(6) + "X:" + p.Value + " " + p.Key);
                    found2 = true;
                }
                if (found2)
                {
                    sb.Append(sb1);
                    sb.AppendLine();
                    found = true;
                }
            }
            // Any error stored while Types was being built, or earlier, is appended to the report
            // text.
            if (HasException)
            {
                sb.AppendLine(Exception.GetAllMessages());
            }
            // Resource 155 is written when no compared class showed a difference.
            if (!found)
            {
                sb.AppendLine(ResModule.LoadResString(155));
            }
            sb.AppendLine();
            return sb.ToString();
        }

        private static SortedList<string, string> GetTypePropertyNames(Type type)
        {
            var set = new HashSet<string>();
            var list = new SortedList<string, string>();
            // These are the same readable, writable, non-XmlIgnore properties that the other
            // reports use.
            foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite && !Attribute.IsDefined(p, typeof(XmlIgnoreAttribute))))
            {
                var name = p.Name;
                // When XmlElement gives a non-empty ElementName, that XML name is used instead of
                // the property name, so the key matches the WSDL member name.
                if (Attribute.IsDefined(p, typeof(XmlElementAttribute)))
                {
                    var xml = ((XmlElementAttribute[])Attribute.GetCustomAttributes(p, typeof(XmlElementAttribute))).FirstOrDefault(p2 => !string.IsNullOrEmpty(p2.ElementName));
                    if (xml != null)
                    {
                        name = xml.ElementName;
                    }
                }
                // The set keeps only the first property for each name. This prevents
                // SortedList.Add from throwing on a duplicate key.
                if (set.Add(name))
                {
                    list.Add(name, p.PropertyType.Name);
                }
            }
            return list;
        }

        private SortedList<string, string> GetWsdlTypePropertyNames(string type)
        {
            var set = new HashSet<string>();
            var list = new SortedList<string, string>();
            // If the type is not found, FindType returns a default pair whose Value is null, and
            // the empty array turns that into an empty list.
            foreach (var p in FindType(type).Value ?? new KeyValuePair<string, string>[0])
            {
                // Members gathered from base classes can repeat a name, and only the first
                // occurrence is kept.
                if (set.Add(p.Key))
                {
                    list.Add(p.Key, p.Value);
                }
            }
            return list;
        }

        public bool HasProperty(object type, string propertyName, object propertyType = null)
        {
            // The type and property type can be passed as strings, Type objects or instances.
            // GetTypeName reduces each of them to a short type name.
            type = GetTypeName(type);
            propertyType = GetTypeName(propertyType);
            if (type == null || propertyName == null)
            {
                return false;
            }
            // The cache key joins the parts with dots. For example, ("User", "Name",
            // typeof(string)) gives "User.Name.String", and the same call with no property type
            // gives "User.Name".
            var v = string.Format("{0}.{1}{2}", type, propertyName, propertyType != null ? "." + propertyType : string.Empty);

            if (!_SupportedProperties.ContainsKey(v))
            {
                // Make a query
                foreach (var tp in Types.Where(p => string.Compare(p.Key, type.ToString(), StringComparison.OrdinalIgnoreCase) == 0))
                {
                    // Class and property names are compared ignoring case. For the property's
                    // type, the plain name or the name prefixed with "Veldelia" are both accepted.
                    foreach (var prop in tp.Value.Where(p => string.Compare(p.Key, propertyName, StringComparison.OrdinalIgnoreCase) == 0))
                    {
                        // When no property type is given, any member with a matching name is
                        // enough.
                        if (propertyType != null)
                        {
                            if (string.Compare(prop.Value, propertyType.ToString(), StringComparison.OrdinalIgnoreCase) != 0 && string.Compare(prop.Value, "Veldelia" + propertyType, StringComparison.OrdinalIgnoreCase) != 0)
                            {
                                continue;
                            }
                            _SupportedProperties.Add(v, true);
                            return true;
                        }
                        _SupportedProperties.Add(v, true);
                        return true;
                    }
                }
                // A negative answer is cached too, so later calls with the same key skip the
                // search.
                _SupportedProperties.Add(v, false);
            }
            else
            {
                // Use the cached response
                return _SupportedProperties[v];
            }
            return false;
        }

        public bool HasMethod(string methodName, params object[] parameters)
        {
            if (methodName == null)
            {
                return false;
            }
            var v = methodName;
            // Each argument is turned into a type name and added to the key. For example,
            // HasMethod("Find", "String", 5) gives the key "Find.String.Int32". A null argument
            // adds an empty segment.
            if (parameters != null && parameters.Length > 0)
            {
                var list = new List<string>(parameters.Length);
                foreach (var param in parameters)
                {
                    var tp = GetTypeName(param);
                    v = v + "." + (tp ?? string.Empty);
                    list.Add(tp);
                }
                parameters = list.ToArray();
            }
            if (!_SupportedMethods.ContainsKey(v))
            {
                // Make a query
                foreach (var m in Methods.Where(p => string.Compare(p.Key, methodName, StringComparison.OrdinalIgnoreCase) == 0))
                {
                    // With no arguments, a matching name is enough, whatever the method's
                    // parameter count.
                    if (parameters != null && parameters.Length > 0)
                    {
                        if (m.Value.Key.Length != parameters.Length)
                        {
                            continue;
                        }
                        for (var x = 0; x < m.Value.Key.Length; x++)
                        {
                            // A null argument acts as a wildcard for its position. Any other
                            // argument must equal the parameter type, either plainly or with the
                            // "Veldelia" prefix, ignoring case.
                            if (parameters[x] != null && string.Compare(m.Value.Key[x].Value, parameters[x].ToString(), StringComparison.OrdinalIgnoreCase) != 0 && string.Compare(m.Value.Key[x].Value, "Veldelia" + parameters[x], StringComparison.OrdinalIgnoreCase) != 0)
                            {
                                _SupportedMethods.Add(v, false);
                                return false;
                            }
                        }
                        _SupportedMethods.Add(v, true);
                        return true;
                    }
                    else
                    {
                        _SupportedMethods.Add(v, true);
                        return true;
                    }
                }
                _SupportedMethods.Add(v, false);
            }
            else
            {
                // Use the cached response
                return _SupportedMethods[v];
            }
            return false;
        }

        public StringCollection GetMethodNames()
        {
            // The names come from the Methods keys, which triggers Initialize on first use.
            return new StringCollection(Methods.Select(kv => kv.Key).Distinct());
        }

        private Dictionary<string, KeyValuePair<KeyValuePair<string, string>[], string>> Methods
        {
            get
            {
                if (_Methods == null)
                {
                    Initialize();
                }
                return _Methods;
            }
        }

        public bool HasClass(object type)
        {
            type = GetTypeName(type);
            if (type == null)
            {
                return false;
            }
            if (!_SupportedClasses.ContainsKey(type.ToString()))
            {
                // A class matches by its exact name or by the name with the "Veldelia" prefix,
                // ignoring case.
                if (Types.Contains(p => string.Compare(p.Key, type.ToString(), StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(p.Key, "Veldelia" + type, StringComparison.OrdinalIgnoreCase) == 0))
                {
                    _SupportedClasses.Add(type.ToString(), true);
                    return true;
                }
                _SupportedClasses.Add(type.ToString(), false);
            }
            else
            {
                return _SupportedClasses[type.ToString()];
            }
            return false;
        }

        public StringCollection GetClassNames()
        {
            return new StringCollection(Types.Select(kv => kv.Key).Distinct());
        }

        public bool HasType(object type)
        {
            type = GetTypeName(type);
            if (type == null)
            {
                return false;
            }
            if (!_SupportedTypes.ContainsKey(type.ToString()))
            {
                // A name matches when it is a class name, or when any class member's type equals
                // it. Member types keep their "[]" suffix, so "String" does not match a "String[]"
                // member.
                foreach (var p in Types)
                {
                    // A match on a class name returns without adding anything to _SupportedTypes.
                    if (string.Compare(p.Key, type.ToString(), StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // It is a package
                        return true;
                    }
                    if (p.Value.Contains(p2 => string.Compare(p2.Value, type.ToString(), StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(p2.Value, "Veldelia" + type, StringComparison.OrdinalIgnoreCase) == 0))
                    {
                        _SupportedTypes.Add(type.ToString(), true);
                        return true;
                    }
                }
                _SupportedTypes.Add(type.ToString(), false);
            }
            else
            {
                return _SupportedTypes[type.ToString()];
            }
            return false;
        }

        public StringCollection GetTypeNames()
        {
            var set = new HashSet<string>();
            foreach (var p in Types)
            {
                set.Add(p.Key);
                foreach (var p2 in p.Value)
                {
                    // Member type names lose "[]", so array members contribute their element type.
                    // Duplicates are removed with case-sensitive comparison.
                    set.Add(p2.Value.Replace("[]", string.Empty));
                }
            }
            return new StringCollection(set);
        }

        public KeyValuePair<string, KeyValuePair<string, string>[]> FindType(string typeName)
        {
            // This returns the first class whose name matches while ignoring case. When nothing
            // matches, it returns a default pair with null Key and Value, which callers must allow
            // for.
            foreach (var kv in Types.Where(kv => string.Compare(kv.Key, typeName, StringComparison.OrdinalIgnoreCase) == 0))
            {
                return kv;
            }
            return new KeyValuePair<string, KeyValuePair<string, string>[]>();
        }

        private Dictionary<string, KeyValuePair<string, string>[]> Types
        {
            get
            {
                if (_Types == null)
                {
                    Initialize();
                }
                return _Types;
            }
        }

        // =========================================================================
        // Private Methods

        private static string GetTypeName(object obj)
        {
            // A string is taken as a type name as it is. A Type gives its short Name without the
            // namespace. Any other object gives the short name of its runtime type, so passing 5
            // yields "Int32". Null gives null.
            string ret = null;
            if (obj != null)
            {
                if (obj is string)
                {
                    ret = obj.ToString();
                }
                else
                {
                    if (obj is Type)
                    {
                        ret = ((Type)obj).Name;
                    }
                    else
                    {
                        ret = obj.GetType().Name;
                    }
                }
            }
            return ret;
        }

        private static CodeTypeDeclaration FindType(CodeNamespace list, string name)
        {
            // This compares names exactly, ordinal and case-sensitive, and returns null when the
            // namespace has no such type.
            return list.Types.Cast<CodeTypeDeclaration>().FirstOrDefault(tp => string.CompareOrdinal(tp.Name, name) == 0);
        }

        public void Initialize()
        {
            // Both dictionaries are replaced before the download. If the WSDL cannot be read, they
            // stay empty but not null, so the lazy properties do not try again. The Has* caches
            // are not reset here.
            _Methods = new Dictionary<string, KeyValuePair<KeyValuePair<string, string>[], string>>(50);
            _Types = new Dictionary<string, KeyValuePair<string, string>[]>(50);

            // Get WSDL service description
            var service = GetServiceWsdl();
            if (service == null)
            {
                return;
            }

            // Generate CodeDom tree
            var sdi = new ServiceDescriptionImporter();
            var root = new CodeNamespace();
            var program = new CodeCompileUnit();
            try
            {
                sdi.AddServiceDescription(service, string.Empty, string.Empty);
                // The SOAP protocol is imported. CodeGenerationOptions.None makes data classes
                // come out with public fields rather than properties, so EnumMembers reads fields
                // as well.
                sdi.ProtocolName = "Soap";
                sdi.CodeGenerationOptions = System.Xml.Serialization.CodeGenerationOptions.None;
                program.Namespaces.Add(root);
                // If the import fails, the error is recorded and root may hold fewer types or
                // none, which the count checks below allow for.
                sdi.Import(root, program);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
            }

            // Parse CodeDom for methods
            if (root.Types.Count > 0)
            {
                // The first generated type is taken to be the service proxy class, and its methods
                // become the service methods. The remaining types are the data classes.
                foreach (CodeTypeMember tpm in root.Types[0].Members)
                {
                    try
                    {
                        // Only methods are kept. Constructors and a method named "init", compared
                        // ignoring case, are skipped.
                        if (!(tpm is CodeMemberMethod) || (tpm is CodeConstructor) || string.Compare(tpm.Name, "init", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            continue;
                        }
                        var m = (CodeMemberMethod)tpm;
                        var p = new List<KeyValuePair<string, string>>(5);
                        string rt = null;
                        // A type with exactly one type argument, such as a Nullable, is reduced to
                        // that argument. A one-dimensional array gets "[]", and every "System." is
                        // stripped. For example, System.String[] becomes "String[]" and
                        // Nullable<System.Int32> becomes "Int32".
                        p.AddRange(m.Parameters.Cast<CodeParameterDeclarationExpression>().Select(pm => new { pm, tp = pm.Type.TypeArguments.Count == 1 ? pm.Type.TypeArguments[0] : pm.Type }).Select(b => new KeyValuePair<string, string>(b.pm.Name, (b.tp.BaseType + ((b.pm.Type.ArrayRank == 1) ? "[]" : string.Empty)).Replace("System.", string.Empty))));
                        if (m.ReturnType != null)
                        {
                            rt = ((m.ReturnType.TypeArguments.Count == 1) ? m.ReturnType.TypeArguments[0] : m.ReturnType).BaseType + ((m.ReturnType.ArrayRank == 1) ? "[]" : string.Empty);
                            rt = rt.Replace("System.", string.Empty);
                        }
                        // Dictionary.Add throws on a repeated method name. The catch below records
                        // that error, and the first entry is kept.
                        _Methods.Add(m.Name, new KeyValuePair<KeyValuePair<string, string>[], string>(p.ToArray(), rt));
                    }
                    catch (Exception ex)
                    {
                        Exception = new ExceptionEventArgs(ex);
                    }
                }
            }

            // This starts at 1 because index 0 is the proxy class handled above. Non-class
            // declarations, such as enums, are skipped.
            for (var x = 1; x < root.Types.Count; x++)
            {
                try
                {
                    var tp = root.Types[x];
                    if (tp.IsClass)
                    {
                        var list = new List<KeyValuePair<string, string>>(15);
                        // The class's own members are listed first, followed by members inherited
                        // through its base classes.
                        EnumMembers(tp, list);
                        EnumBaseMembers(root, tp, list);
                        _Types.Add(tp.Name, list.ToArray());
                    }
                }
                catch (Exception ex)
                {
                    Exception = new ExceptionEventArgs(ex);
                }
            }
        }

        private void EnumMembers(CodeTypeDeclaration type, List<KeyValuePair<string, string>> list)
        {
            foreach (CodeTypeMember tpm in type.Members)
            {
                try
                {
                    // Check whether the XmlIgnore applies to this element
                    if (tpm.CustomAttributes != null)
                    {
                        // Generated attribute names are fully qualified, so the check matches on
                        // the ".XmlIgnoreAttribute" suffix. Members with that attribute are left
                        // out.
                        if (tpm.CustomAttributes.Cast<CodeAttributeDeclaration>().Contains(ca => !string.IsNullOrEmpty(ca.Name) && ca.Name.EndsWith(".XmlIgnoreAttribute", StringComparison.Ordinal)))
                        {
                            continue;
                        }
                    }

                    // Enum for type members
                    if (tpm is CodeMemberProperty)
                    {
                        var m = (CodeMemberProperty)tpm;
                        var tp = m.Type.TypeArguments.Count == 1 ? m.Type.TypeArguments[0] : m.Type;
                        // Properties and fields get the same type-name reduction as method
                        // parameters in Initialize.
                        list.Add(new KeyValuePair<string, string>(m.Name, (tp.BaseType + ((m.Type.ArrayRank == 1) ? "[]" : string.Empty)).Replace("System.", string.Empty)));
                    }
                    else if (tpm is CodeMemberField)
                    {
                        var m = (CodeMemberField)tpm;
                        var tp = m.Type.TypeArguments.Count == 1 ? m.Type.TypeArguments[0] : m.Type;
                        list.Add(new KeyValuePair<string, string>(m.Name, (tp.BaseType + ((m.Type.ArrayRank == 1) ? "[]" : string.Empty)).Replace("System.", string.Empty)));
                    }
                }
                catch (Exception ex)
                {
                    Exception = new ExceptionEventArgs(ex);
                }
            }
        }

        private void EnumBaseMembers(CodeNamespace root, CodeTypeDeclaration type, List<KeyValuePair<string, string>> list)
        {
            // Each base type is looked up by name within the same generated namespace. Its members
            // are appended after the derived ones, and the search continues up the inheritance
            // chain.
            foreach (CodeTypeReference tp in type.BaseTypes)
            {
                var b = FindType(root, tp.BaseType);
                EnumMembers(b, list);
                if (b.BaseTypes != null && b.BaseTypes.Count > 0)
                {
                    EnumBaseMembers(root, b, list);
                }
            }
        }

        private ServiceDescription GetServiceWsdl()
        {
            // Check store
            var tag = Strings.Replace(_ServerUri.Service, '/', '.', 1, -1) + ".wsdl";
            ServiceDescription ret = null;
            StoreBase store = new ServiceStore(_ServerUri);
            // The cache is used only when caching is enabled, the store is accessible and the file
            // exists. A read failure leaves ret null, so the download below runs.
            if (!ServerUri.DisableServiceCache && store.HasAccess && store.FileExists(tag))
            {
                try
                {
                    using (var ms = new System.IO.MemoryStream(store.ReadBytes(tag)))
                    {
                        ret = ServiceDescription.Read(ms);
                    }
                }
                catch (Exception ex)
                {
                    Exception = new ExceptionEventArgs(ex);
                }
            }

            // GET WSDL
            if (ret == null)
            {
                HttpWebResponse response = null;
                try
                {
                    var req = (HttpWebRequest)WebRequest.Create(_ServerUri.GetServiceUri(_ServerUri.Service) + "?wsdl");
                    // A new WebProxy with no address makes the request go directly to the server,
                    // without the system's default proxy.
                    req.Proxy = new WebProxy();

                    // When SSL is enabled for the server, ServiceAPI.OverrideSslValidation is
                    // called before the request is sent.
                    if (ServerUri.SslEnabled)
                    {
                        ServiceAPI.OverrideSslValidation();
                    }
                    response = (HttpWebResponse)req.GetResponse();
                    ret = ServiceDescription.Read(response.GetResponseStream());

                    // Save to store
                    if (!ServerUri.DisableServiceCache && store.HasAccess)
                    {
                        try
                        {
                            using (var ms = new System.IO.MemoryStream())
                            {
                                ret.Write(ms);
                                store.WriteBytes(tag, ms.ToArray());
                            }
                        }
                        catch (Exception ex)
                        {
                            Exception = new ExceptionEventArgs(ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Exception = new ExceptionEventArgs(ex);
                }
                finally
                {
                    // The response is closed whether or not parsing succeeded.
                    response?.Close();
                }
            }
            store.Dispose();
            return ret;
        }

        /// <summary>
        /// True while an error is stored. It stays true until ClearException runs or the Exception
        /// property is set to null.
        /// </summary>
        public virtual bool HasException => _Exception != null;

        public virtual void ClearException()
        {
            _Exception = null;
        }

        Exception IException.Exception
        {
            get => Exception;
            // Plain exceptions are wrapped in ExceptionEventArgs, so the stored error is always of
            // that type.
            set => Exception = value is ExceptionEventArgs ? (ExceptionEventArgs)value : new ExceptionEventArgs(value);
        }

        public virtual ExceptionEventArgs Exception
        {
            get => _Exception;

            // A null value only clears the error, with no event. Otherwise the error is thrown
            // when ServerUri.RaiseExceptions is set, and it is sent to the OnException handlers
            // only when it is not thrown.
            protected internal set
            {
                _Exception = value;
                if (_Exception == null)
                {
                    return;
                }
                if (ServerUri.RaiseExceptions)
                {
                    throw _Exception;
                }
                RaiseOnException(this, _Exception);
            }
        }

        private List<ExceptionEventHandler> e_OnException;

        public event ExceptionEventHandler OnException
        {
            // Handlers are kept in a list created on first subscription. Adding the same handler
            // twice makes it run twice, and remove takes out one occurrence.
            add => (e_OnException = e_OnException ?? new List<ExceptionEventHandler>()).Add(value);
            remove => e_OnException?.Remove(value);
        }

        protected internal void RaiseOnException(object sender, ExceptionEventArgs e)
        {
            // Handlers run in subscription order, and null entries are skipped.
            e_OnException?.ForEach(h => h?.Invoke(sender, e));
        }

        public bool IsActive()
        {
            // These status checks pass the server URL to the static helpers on ServerUri. Only the
            // GetServerState overload with no arguments passes the ServerUri object itself.
            return ServerUri.IsServerActive(_ServerUri.GetServerUrl());
        }

        public bool IsActive(int timeout)
        {
            return ServerUri.IsServerActive(_ServerUri.GetServerUrl(), timeout);
        }

        public bool IsActive(int timeout, ref Exception exception)
        {
            return ServerUri.IsServerActive(_ServerUri.GetServerUrl(), timeout, ref exception);
        }

        public HttpStatusCode GetServerState()
        {
            return ServerUri.GetServerState(_ServerUri);
        }

        public HttpStatusCode GetServerState(int timeout)
        {
            return ServerUri.GetServerState(_ServerUri.GetServerUrl(), timeout);
        }

        public HttpStatusCode GetServerState(int timeout, ref Exception exception)
        {
            return ServerUri.GetServerState(_ServerUri.GetServerUrl(), timeout, ref exception);
        }

        // ======================================================

        // PUBLIC PROPERTIES

        // ======================================================

        public ServerUri ServerUri => _ServerUri;

        #region Constructors

        public ServiceInfo(string serverUri) : this(new ServerUri(serverUri))
        {
        }

        public ServiceInfo(ServerUri serverUri)
        {
            // The instance works on the result of Clone and marks that copy read-only, so the
            // service address it describes stays fixed. The four caches start empty with room for
            // 30 entries each.
            _ServerUri = serverUri.Clone();
            _ServerUri.IsReadOnly = true;
            _SupportedTypes = new Dictionary<string, bool>(30);
            _SupportedClasses = new Dictionary<string, bool>(30);
            _SupportedMethods = new Dictionary<string, bool>(30);
            _SupportedProperties = new Dictionary<string, bool>(30);
        }

        /// <summary>
        /// The ServerUri here is built from the service URI that serverUri gives for the named
        /// service.
        /// </summary>
        public ServiceInfo(ServerUri serverUri, string service) : this(new ServerUri(serverUri.GetServiceUri(service)))
        {
        }

        #endregion Constructors
    }
}
