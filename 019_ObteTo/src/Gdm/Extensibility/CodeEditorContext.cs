/*
 * Supplies IntelliPrompt data and lookup helpers for a syntax editor. Each instance keeps keyed
 * collections of functions, auto-replace entries, variables, types and assemblies, plus quick-set
 * and quick-URI lists. Static helpers walk a TextStream backwards from the caret to cut out a
 * dotted member path, reduce bracket contents with StripBrackets, and then resolve that path by
 * reflection against a variable's Type to get a member, its type or an HTML-style description.
 * Adding, removing or clearing types and assemblies resets the cached list that GetTypes builds,
 * and FindType searches the same two collections. A static constructor builds a shared Default
 * instance and runs its Initialize methods.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;


using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using ActiproSoftware.SyntaxEditor;
using ObteTo.Gdm.UI;
using ObteTo.Gdm;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Controls;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// The virtual Initialize methods are empty here except InitializeAutoReplace, so a plain
    /// instance only holds the two SET entries, and only once that method has been called.
    /// </summary>
    public class CodeEditorContext : EditorContext
    {
        #region Constants

        #endregion
        #region Fields

        #region Functions
        /// <summary>
        /// Function list items keyed by text; the capacity of 100 only sizes the dictionary and
        /// does not limit it.
        /// </summary>
        private readonly Dictionary<string, IntelliPromptMemberListItem> _Functions = new Dictionary<string, IntelliPromptMemberListItem>(100);
        #endregion

        #region Replaces
        /// <summary>
        /// Auto-replace entries keyed by a name, each pairing the text to find with its
        /// replacement.
        /// </summary>
        private readonly Dictionary<string, AutoReplaceEntry> _QuickReplaces = new Dictionary<string, AutoReplaceEntry>();
        #endregion

        #region Uris
        /// <summary>
        /// A plain list with no key check, so nothing stops duplicate items; no method in this
        /// class adds to it.
        /// </summary>
        private readonly List<IntelliPromptMemberListItem> _QuickUris = new List<IntelliPromptMemberListItem>(10);
        #endregion

        #region Sets
        /// <summary>
        /// Like _QuickUris, an unkeyed list that no method in this class fills.
        /// </summary>
        private readonly List<IntelliPromptMemberListItem> _QuickSets = new List<IntelliPromptMemberListItem>(10);
        #endregion

        /// <summary>
        /// Variables keyed by name; GetVariables() turns their values into member list items.
        /// </summary>
        private readonly Dictionary<string, VariableInfo> _Variables = new Dictionary<string, VariableInfo>(100);
        /// <summary>
        /// Types registered by name; FindType searches these before any assembly, and GetTypes
        /// lists them after the assembly types.
        /// </summary>
        private readonly Dictionary<string, Type> _Types = new Dictionary<string, Type>(100);
        /// <summary>
        /// Assemblies keyed by name; their exported types are searched by FindType, AddVariable and
        /// GetTypes.
        /// </summary>
        private readonly Dictionary<string, Assembly> _Assemblies = new Dictionary<string, Assembly>();

        #endregion
        #region Public Methods
        #region Functions
        /// <summary>
        /// The guard tests name, but the item is stored under item.Text, so later lookups and
        /// RemoveFunction must use that text.
        /// </summary>
        public virtual void AddFunction(string name, IntelliPromptMemberListItem item)
        {
            if (!Functions.ContainsKey(name))
                Functions.Add(item.Text, item);
        }

        /// <summary>
        /// A name that is not a key is ignored, so this never throws for an unknown name.
        /// </summary>
        public void RemoveFunction(string name)
        {
            if (Functions.ContainsKey(name))
                Functions.Remove(name);
        }

        public void ClearFunctions()
        {
            Functions.Clear();
        }

        /// <summary>
        /// Empty hook; the static constructor calls it on Default.
        /// </summary>
        public virtual void InitializeFunctions()
        {

        }

        public bool HasFunctions => Functions != null && Functions.Count > 0;

        public Dictionary<string, IntelliPromptMemberListItem> Functions => _Functions;
        #endregion
        #region Replaces

        /// <summary>
        /// Registers two entries that pair lowercase find text with a full SET statement; calling
        /// it again adds nothing, because existing names are skipped.
        /// </summary>
        public virtual void InitializeAutoReplace()
        {
            AddAutoReplace("SET RANGE", "set range", "SET RANGE \"range://\";");
            AddAutoReplace("SET MISSING", "set missing", "SET MISSING \"NaN\";");
        }

        /// <summary>
        /// The first registration of a name wins; a later call with the same name is ignored even
        /// if its texts differ.
        /// </summary>
        public void AddAutoReplace(string name, string findText, string replaceText)
        {
            if (!QuickReplaces.ContainsKey(name))
                QuickReplaces.Add(name, new AutoReplaceEntry(findText, replaceText));
        }

        public void RemoveAutoReplace(string name)
        {
            if (QuickReplaces.ContainsKey(name))
                QuickReplaces.Remove(name);
        }

        public void ClearAutoReplaces()
        {
            QuickReplaces.Clear();
        }

        public bool HasQuickReplaces => QuickReplaces != null && QuickReplaces.Count > 0;

        public Dictionary<string, AutoReplaceEntry> QuickReplaces => _QuickReplaces;

        #endregion
        #region Variables

        /// <summary>
        /// The first call builds one item per variable, with image index 11 and the variable's
        /// TypeName as description, and stores the list in _VariablesList; every later call returns
        /// that same list.
        /// </summary>
        public List<IntelliPromptMemberListItem> GetVariables()
        {
            return _VariablesList ?? (_VariablesList = new List<IntelliPromptMemberListItem>(from info in Variables.Values select new IntelliPromptMemberListItem(info.Name, 11, info.TypeName)));
        }
       
        /// <summary>
        /// Scans every document line in two passes: first with the typed pattern, then with the
        /// typeless one, both loaded from resource strings. Because a name already in the result is
        /// skipped, the first declaration found wins and a typed entry is never replaced by a
        /// typeless one. An exception ends only the pass it occurs in and keeps what that pass had
        /// gathered. An empty document yields an empty dictionary, never null.
        /// </summary>
        public static Dictionary<string, VariableInfo> GetVariables(Document document, CodeEditorContext context)
        {
            Dictionary<string, VariableInfo> _variables = new Dictionary<string, VariableInfo>(30);

            // Read standard variable format
            try
            {
                foreach (DocumentLine line in document.Lines)
                {
                    // Search standard variables
                    for (Match match = StandardVariablesParser.Match("\r\n" + line.Text); match.Success; match = match.NextMatch())
                    {
                        // Names that are empty after trimming are skipped, so a match whose
                        // variable group is empty adds nothing.
                        string variableName = Strings.Trim(match.Groups["variable"].Value);

                        if (!string.IsNullOrEmpty(variableName) && !_variables.ContainsKey(variableName))
                        {
                            string variableType = Strings.Trim(match.Groups["type"].Value);

                            // A trailing "[]" on the type text makes FindType return the array
                            // type; when nothing is found, the entry keeps only the type name
                            // text.
                            Type type = context.FindType(variableType);

                            _variables.Add(variableName, type != null ? new VariableInfo(variableName, type) : new VariableInfo(variableName, variableType));
                        }
                    }
                }
            }
            catch
            {
            }

            // Read typeless variable format
            try
            {
                foreach (DocumentLine line in document.Lines)
                {
                    // Search typeless variables
                    for (Match match = TypelessVariablesParser.Match("\r\n" + line.Text); match.Success; match = match.NextMatch())
                    {
                        string variableName = Strings.Trim(match.Groups["variable"].Value);

                        if (!string.IsNullOrEmpty(variableName) && !_variables.ContainsKey(variableName))
                        {
                            // Typeless entries carry no type, only the text of the match's value
                            // group.
                            _variables.Add(variableName, new VariableInfo(variableName) { Value = match.Groups["value"].Value });
                        }
                    }
                }
            }
            catch
            {
            }

            return _variables;
        }

        /// <summary>
        /// Nothing is added when the name already exists, the assembly name is not registered, or
        /// typeName is empty. The type is matched by case-sensitive Name or FullName among that
        /// assembly's exported types, and the first match wins; when nothing matches, no variable
        /// is added.
        /// </summary>
        public void AddVariable(string name, string typeName, string assemblyName)
        {
            if (Variables.ContainsKey(name) || !Assemblies.ContainsKey(assemblyName) || string.IsNullOrEmpty(typeName)) return;

            Type classType = (from p in Assemblies[assemblyName].GetExportedTypes() where p.Name.Equals(typeName) || p.FullName.Equals(typeName) select p).FirstOrDefault();

            if (classType != null)
                Variables.Add(name, new VariableInfo(name, classType));
        }

        /// <summary>
        /// No lookup is done; the given Type is stored as is, and an existing name is left
        /// untouched.
        /// </summary>
        public void AddVariable(string name, Type type)
        {
            if (!Variables.ContainsKey(name))
                Variables.Add(name, new VariableInfo(name, type));
        }

        public void RemoveVariable(string name)
        {
            if (Variables.ContainsKey(name))
                Variables.Remove(name);
        }

        public void ClearVariables()
        {
            Variables.Clear();
        }

        public virtual void InitializeVariables()
        {

        }

        public bool HasVariables => Variables != null && Variables.Count > 0;

        public Dictionary<string, VariableInfo> Variables => _Variables;
        #endregion
        #region Types
        /// <summary>
        /// Returns the cached list when there is one. Otherwise it lists exported types of all
        /// assemblies first, then the registered Types. Classes get image 26 and interfaces image
        /// 34; other kinds such as structs and enums get no item but are still recorded in
        /// hashTypes.
        /// </summary>
        public List<IntelliPromptMemberListItem> GetTypes()
        {
            if (_TypesList != null)
                return _TypesList;

            HashSet<string> hashTypes = new HashSet<string>();

            _TypesList = new List<IntelliPromptMemberListItem>();

            // The where clause is evaluated lazily while the foreach runs, so the hashTypes.Add
            // below filters later elements of the same query. A FullName exported by two
            // assemblies is listed only for the first one.
            foreach (Type m in
                from asm in Assemblies.Values
                from p in asm.GetExportedTypes()
                where !hashTypes.Contains(p.FullName)
                select p)
            {
                if (m.IsClass)
                {
                    _TypesList.Add(new IntelliPromptMemberListItem(m.Name, 26, "Class " + m.FullName));
                }
                else if (m.IsInterface)
                {
                    _TypesList.Add(new IntelliPromptMemberListItem(m.Name, 34, "Interface " + m.FullName));
                }

                hashTypes.Add(m.FullName);
            }

            // A registered type whose FullName already came from an assembly is skipped, so each
            // FullName appears at most once in the list.
            foreach (Type m in from type in Types.Values
                               where !hashTypes.Contains(type.FullName)
                               select type)
            {
                if (m.IsClass)
                {
                    _TypesList.Add(new IntelliPromptMemberListItem(m.Name, 26, "Class " + m.FullName));
                }
                else if (m.IsInterface)
                {
                    _TypesList.Add(new IntelliPromptMemberListItem(m.Name, 34, "Interface " + m.FullName));
                }

                hashTypes.Add(m.FullName);
            }

            return _TypesList;
        }

        /// <summary>
        /// name must not be null, since EndsWith is called on it. One trailing "[]" is removed and
        /// remembered. Registered Types are searched before assembly exports, comparing Name or
        /// FullName without regard to case, and the first hit wins. For example, "string[]" with
        /// the core library registered finds String and returns String[]. Returns null when neither
        /// source matches.
        /// </summary>
        public Type FindType(string name)
        {
            bool isArray = false;

            if (name.EndsWith("[]", StringComparison.Ordinal))
            {
                name = name.Substring(0, name.Length - 2);
                isArray = true;
            }

            // Only the types' own names are compared here; the keys of the Types dictionary are
            // not used.
            Type classType = (from tp in Types.Values
                              where tp.Name.Equals(name, StringComparison.OrdinalIgnoreCase) || tp.FullName.Equals(name, StringComparison.OrdinalIgnoreCase)
                              select tp).FirstOrDefault();

            // A hit among registered types returns at once, so assemblies are never searched for
            // it.
            if (classType != null)
            {
                if (!isArray) return classType;
                return classType.MakeArrayType();
            }

            classType = (from tp in Assemblies.Values.SelectMany(asm => asm.GetExportedTypes())
                         where tp.Name.Equals(name, StringComparison.OrdinalIgnoreCase) || tp.FullName.Equals(name, StringComparison.OrdinalIgnoreCase)
                         select tp).FirstOrDefault();

            if (classType != null)
            {
                if (!isArray) return classType;
                return classType.MakeArrayType();
            }

            return null;
        }

        public void AddType(string name, Type type)
        {
            // The first type added under a name wins, and a duplicate leaves the cache alone.
            if (Types.ContainsKey(name)) return;

            Types.Add(name, type);
            // Clearing the cache makes the next GetTypes call rebuild it with this type included.
            _TypesList = null;
        }

        public void RemoveType(string name)
        {
            if (!Types.ContainsKey(name)) return;

            Types.Remove(name);
            // Removal also drops the cache so the type no longer appears in GetTypes.
            _TypesList = null;
        }

        public void ClearTypes()
        {
            Types.Clear();
            _TypesList = null;
        }

        public bool HasTypes => Types != null && Types.Count > 0;

        public Dictionary<string, Type> Types => _Types;

        #endregion
        #region Assemblies

        public void AddAssembly(string name, Assembly assembly)
        {
            if (Assemblies.ContainsKey(name)) return;

            Assemblies.Add(name, assembly);
            // A new assembly adds exported types, so the cached type list is dropped and rebuilt
            // on demand.
            _TypesList = null;
        }

        public void RemoveAssembly(string name)
        {
            if (!Assemblies.ContainsKey(name)) return;

            Assemblies.Remove(name);
            _TypesList = null;
        }

        public void ClearAssemblies()
        {
            Assemblies.Clear();
            _TypesList = null;
        }

        public bool HasAssemblies => Assemblies != null && Assemblies.Count > 0;

        public Dictionary<string, Assembly> Assemblies => _Assemblies;

        #endregion

        /// <summary>
        /// Moves the stream backwards token by token to find where the expression before the caret
        /// begins. Closing ")" and "]" raise a depth so that balanced groups are passed over. The
        /// walk stops at an unmatched "(" or "[", at a space, "=", ",", whitespace or line
        /// terminator, or when no earlier token exists. The map is the document text from the end
        /// of that stopping token up to the caret, reduced by StripBrackets.
        /// </summary>
        public static StreamInfo GetMemberStreamInfo(TextStream stream, Document document, Caret caret)
        {
            try
            {
                int level = 0;
                int level2 = 0;
                while (stream.GoToPreviousToken())
                {
                    // These two checks are separate from the chain below, so a closing token only
                    // raises a depth and then falls through without stopping the walk.
                    if (stream.TokenText.Equals(")")) ++level;
                    if (stream.TokenText.Equals("]")) ++level2;
                    if (stream.TokenText.Equals("("))
                    {
                        // With depth 0 this "(" is unmatched, meaning the caret is inside an
                        // argument list, so the expression starts after it.
                        if (level == 0) break;
                        --level;
                    }
                    else if (stream.TokenText.Equals("["))
                    {
                        if (level2 == 0) break;
                        --level2;
                    }
                    else if (stream.TokenText.Equals(" ") || stream.TokenText.Equals("=") || stream.TokenText.Equals(",") ||
                        stream.IsCharacterLineTerminator || stream.IsCharacterWhitespace)
                    {
                        break;
                    }
                }

                StreamInfo info = new StreamInfo(stream, stream.Token.TextRange);
                // The start offset is the stream offset plus the stopping token's length, so the
                // stopping token itself is left out of the map.
                string map = document.GetSubstring(info.Stream.Offset + info.Range.Length, caret.Offset - (info.Stream.Offset + info.Range.Length));

                // When only a dot lies between the stopping token and the caret, that token's text
                // is put in front, so a token x gives the map "x.".
                if (map == ".") map = stream.TokenText + ".";
                info.Map = StripBrackets(map);

                return info;
            }
            catch
            {
                // Any failure yields an empty StreamInfo instead of an exception.
                return new StreamInfo();
            }
        }

        /// <summary>
        /// Walks back like GetMemberStreamInfo but balances only parentheses. It then steps forward
        /// one token so that the start offset is the first token of the expression. The map runs
        /// from there to the end of the token that GetStreamInfo reports at offset.
        /// </summary>
        public static StreamInfo GetCursorStreamInfo(TextStream stream, Document document, int offset)
        {
            try
            {
                int level = 0;
                // stream1 is the same object as stream, so the caller's stream is left wherever
                // this walk ends.
                TextStream stream1 = stream;
                while (stream1.GoToPreviousToken())
                {
                    if (stream1.TokenText.Equals(")")) ++level;
                    if (stream1.TokenText.Equals("("))
                    {
                        if (level == 0) break;
                        --level;
                    }
                    else if (stream1.TokenText.Equals(" ") || stream1.TokenText.Equals("=") || stream1.TokenText.Equals(",") ||
                        stream1.IsCharacterLineTerminator || stream1.IsCharacterWhitespace)
                    {
                        break;
                    }
                }

                // The loop stops on the delimiter itself, so this step moves onto the token after
                // it.
                stream1.GoToNextToken();
                int startOffset = stream1.Token.StartOffset;

                StreamInfo info = GetStreamInfo(document, offset);
                string map = StripBrackets(document.GetSubstring(startOffset, info.Stream.Token.EndOffset - startOffset));
                info.Map = StripBrackets(map);

                return info;
            }
            catch
            {
                return new StreamInfo();
            }
        }

        /// <summary>
        /// Replaces ParenthesesParser matches with nothing, repeating until none is left, then
        /// repeats the same for SquareBracketsParser matches, replacing each with "[]". GetMember,
        /// GetMemberType and GetMemberDescription look for that "[]" suffix on path parts.
        /// </summary>
        public static string StripBrackets(string map)
        {
            while (ParenthesesParser.Match(map).Success) map = ParenthesesParser.Replace(map, string.Empty);
            while (SquareBracketsParser.Match(map).Success) map = SquareBracketsParser.Replace(map, "[]");

            return map;
        }

        /// <summary>
        /// parts[0] is the variable name and is skipped. Each later part is looked up by exact,
        /// case-sensitive name on the current type, and the caller's array is changed in place
        /// because "[]" is removed from its elements. Returns null without a type or with fewer
        /// than two parts, and an empty string when the last part cannot be resolved.
        /// </summary>
        public static string GetMemberDescription(string[] parts, VariableInfo info)
        {
            if (!info.HasType || parts.Length <= 1) return null;
            StringBuilder builder = new StringBuilder(512);

            MemberInfo memberInfo = null;
            Type type = null;
            Type parentType = info.Type;

            for (int n = 1; n < parts.Length && parentType != null; n++)
            {
                bool isArray = false;

                // A "[]" suffix means the part was indexed, for example Items[] on a property
                // whose type has a default indexer.
                if (parts[n].EndsWith("[]", StringComparison.Ordinal))
                { isArray = true; parts[n] = parts[n].Replace("[]", string.Empty); }

                // Array types are replaced by their element type before lookup, so members are
                // looked up on the element type rather than on Array.
                if (parentType.IsArray) parentType = parentType.GetElementType();
                // type records the type the member is looked up on; it is used below to collect
                // overloads of the final member.
                type = parentType;

                // Only the first member with this name is used to walk further, so for overloads
                // the first one in GetMembers order decides the next type.
                memberInfo = parentType.GetMembers().FirstOrDefault(mx => mx.Name.Equals(parts[n]));

                if (memberInfo != null)
                {
                    if (memberInfo.MemberType == MemberTypes.Property)
                    {
                        PropertyInfo prop = (PropertyInfo)memberInfo;

                        // For Items[] whose type's first default member is an indexer returning
                        // Foo, the walk continues on Foo and the indexer becomes the current
                        // member.
                        if (isArray && prop.PropertyType.GetDefaultMembers().Length > 0)
                        {
                            memberInfo = prop.PropertyType.GetDefaultMembers()[0];
                            parentType = ((PropertyInfo)memberInfo).PropertyType;
                        }
                        else parentType = prop.PropertyType;
                    }
                    else if (memberInfo.MemberType == MemberTypes.Field)
                        parentType = ((FieldInfo)memberInfo).FieldType;
                    else if (memberInfo.MemberType == MemberTypes.Method)
                        parentType = ((MethodInfo)memberInfo).ReturnType;
                    else parentType = null;
                }

                else parentType = null;
            }

            // Reached with no resolved member when any part failed, which yields an empty
            // description rather than null.
            if (type == null || memberInfo == null) return builder.ToString();

            if (memberInfo.MemberType != MemberTypes.Field)
            {
                // Each property or method of that type with the same name adds a line, joined by
                // "<br/>", so all overloads are shown; other member kinds add nothing.
                foreach (MemberInfo m in type.GetMembers().Where(mx => mx.Name.Equals(memberInfo.Name)))
                {
                    if (builder.Length == 0)
                    {
                        if (m.MemberType == MemberTypes.Property) builder.Append(GetMemberInfo((PropertyInfo)m));
                        else if (m.MemberType == MemberTypes.Method) builder.Append(GetMemberInfo((MethodInfo)m));
                    }
                    else
                    {
                        if (m.MemberType == MemberTypes.Property) builder.Append("<br/>" + GetMemberInfo((PropertyInfo)m));
                        else if (m.MemberType == MemberTypes.Method) builder.Append("<br/>" + GetMemberInfo((MethodInfo)m));
                    }
                }
            }
            else builder.Append(GetMemberInfo((FieldInfo)memberInfo));

            return builder.ToString();
        }

        /// <summary>
        /// Walks parts exactly as GetMemberDescription does and returns the member reached by the
        /// last part. It returns null when any part fails to resolve, and it also removes "[]" from
        /// the caller's array.
        /// </summary>
        public static MemberInfo GetMember(string[] parts, VariableInfo info)
        {
            if (!info.HasType || parts.Length <= 1) return null;
            MemberInfo memberInfo = null;
            Type type = info.Type;

            for (int n = 1; n < parts.Length && type != null; n++)
            {
                bool isArray = false;

                if (parts[n].EndsWith("[]", StringComparison.Ordinal))
                { isArray = true; parts[n] = parts[n].Replace("[]", string.Empty); }

                // Element types are used for arrays so that member names resolve on the item type.
                if (type.IsArray) type = type.GetElementType();
                memberInfo = type.GetMembers().FirstOrDefault(mx => mx.Name.Equals(parts[n]));

                if (memberInfo != null)
                {
                    if (memberInfo.MemberType == MemberTypes.Property)
                    {
                        PropertyInfo prop = (PropertyInfo)memberInfo;

                        if (isArray && prop.PropertyType.GetDefaultMembers().Length > 0)
                        {
                            memberInfo = prop.PropertyType.GetDefaultMembers()[0];
                            type = ((PropertyInfo)memberInfo).PropertyType;
                        }
                        else type = prop.PropertyType;
                    }
                    else if (memberInfo.MemberType == MemberTypes.Field)
                        type = ((FieldInfo)memberInfo).FieldType;
                    else if (memberInfo.MemberType == MemberTypes.Method)
                        type = ((MethodInfo)memberInfo).ReturnType;
                    else type = null;
                }
                else type = null;
            }

            return memberInfo;
        }

        /// <summary>
        /// With only the variable name, the variable's own Type is returned. Otherwise the type
        /// reached after the last part is returned, or null when a part fails or the last method
        /// returns void. For example, obj.Name with Name a String property gives String.
        /// </summary>
        public static Type GetMemberType(string[] parts, VariableInfo info)
        {
            if (!info.HasType) return null;
            Type type = null;

            if (parts.Length > 1)
            {
                MemberInfo memberInfo = null;
                Type objType = info.Type;

                for (int n = 1; n < parts.Length && objType != null; n++)
                {
                    bool isArray = false;

                    if (parts[n].EndsWith("[]", StringComparison.Ordinal))
                    { isArray = true; parts[n] = parts[n].Replace("[]", string.Empty); }

                    if (objType.IsArray) objType = objType.GetElementType();
                    memberInfo = objType.GetMembers().FirstOrDefault(mx => mx.Name.Equals(parts[n]));

                    if (memberInfo != null)
                    {
                        if (memberInfo.MemberType == MemberTypes.Property)
                        {
                            PropertyInfo prop = (PropertyInfo)memberInfo;

                            // Unlike GetMember, the indexer only changes the type; no member is
                            // kept.
                            if (isArray && prop.PropertyType.GetDefaultMembers().Length > 0)
                                objType = ((PropertyInfo)prop.PropertyType.GetDefaultMembers()[0]).PropertyType;
                            else objType = prop.PropertyType;
                        }
                        else if (memberInfo.MemberType == MemberTypes.Field)
                            objType = ((FieldInfo)memberInfo).FieldType;
                        else if (memberInfo.MemberType == MemberTypes.Method)
                            objType = ((MethodInfo)memberInfo).ReturnType;
                        else objType = null;
                    }
                    else objType = null;
                }
                // A void-returning method gives null, because no members can follow it.
                if (objType != null && objType != typeof(void)) type = objType;
            }
            else type = info.Type;

            return type;
        }

        /// <summary>
        /// Lists the public instance and static members of type, skipping those declared by object.
        /// When the type's FullName starts with "com.", "java." or "DummyClasses", only members
        /// declared in types with those prefixes are kept. Constants and enum-typed fields get
        /// image 3, other fields 11, methods 15 and properties 19. Overloads merge into one item
        /// whose description adds each signature after "&lt;br/&gt;".
        /// </summary>
        public static List<IntelliPromptMemberListItem> GetTypeMembers(Type type)
        {
            Dictionary<string, IntelliPromptMemberListItem> infos = new Dictionary<string, IntelliPromptMemberListItem>();
            bool hasEnhancements = type.FullName.StartsWith("com.", StringComparison.Ordinal) || type.FullName.StartsWith("java.", StringComparison.Ordinal) || type.FullName.StartsWith("DummyClasses", StringComparison.Ordinal);

            foreach (MemberInfo member in type.GetMembers(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public))
            {
                // Members inherited from object such as ToString and GetHashCode are left out of
                // every list.
                if (member.DeclaringType == typeof(object)) continue;

                bool useMember = true;

                if (hasEnhancements)
                {
                    string declare = member.DeclaringType.FullName;
                    useMember = declare.StartsWith("com.", StringComparison.Ordinal) || declare.StartsWith("java.", StringComparison.Ordinal) || declare.StartsWith("DummyClasses", StringComparison.Ordinal);
                }

                if (useMember)
                {
                    if (member.MemberType == MemberTypes.Field)
                    {
                        FieldInfo info = (FieldInfo)member;

                        // Special-name fields such as an enum's value__ field are left out.
                        if (!info.IsSpecialName)
                        {
                            if (info.IsLiteral || info.FieldType.IsEnum)
                                infos.Add(member.Name, new IntelliPromptMemberListItem(member.Name, 3, GetMemberInfo(info)));
                            else infos.Add(member.Name, new IntelliPromptMemberListItem(member.Name, 11, GetMemberInfo(info)));
                        }
                    }
                    else if (member.MemberType == MemberTypes.Method)
                    {
                        MethodInfo info = (MethodInfo)member;

                        // Special-name methods such as property accessors and operators are
                        // skipped, so get_X and set_X do not appear beside X.
                        if (!info.IsSpecialName)
                        {
                            // A later overload only extends the description; the item created for
                            // the first overload stays.
                            if (infos.ContainsKey(member.Name))
                            {
                                infos[member.Name].Description += ("<br/>" + GetMemberInfo(info));
                            }
                            else
                            {
                                // The first overload decides the extra text: when it has no
                                // parameters, the item also carries the name followed by "()".
                                infos.Add(member.Name, info.GetParameters().Length == 0 ?
                                    new IntelliPromptMemberListItem(member.Name, 15, GetMemberInfo(info), string.Empty, member.Name + "()") :
                                    new IntelliPromptMemberListItem(member.Name, 15, GetMemberInfo(info)));
                            }
                        }
                    }
                    else if (member.MemberType == MemberTypes.Property)
                    {
                        PropertyInfo info = (PropertyInfo)member;

                        if (!info.IsSpecialName)
                        {
                            if (infos.ContainsKey(member.Name))
                            {
                                infos[member.Name].Description += ("<br/>" + GetMemberInfo(info));
                            }
                            else
                            {
                                // A property whose type has default members also carries the name
                                // followed by "()" as extra text.
                                infos.Add(member.Name, info.PropertyType.GetDefaultMembers().Length > 0 ?
                                    new IntelliPromptMemberListItem(member.Name, 19, GetMemberInfo(info), string.Empty, member.Name + "()") :
                                    new IntelliPromptMemberListItem(member.Name, 19, GetMemberInfo(info)));
                            }
                        }
                    }
                }
            }

            return new List<IntelliPromptMemberListItem>(infos.Values);
        }

        /// <summary>
        /// Dispatches on member kind; events, constructors and nested types fall back to the bare
        /// name.
        /// </summary>
        public static string GetMemberInfo(MemberInfo info)
        {
            switch (info.MemberType)
            {
                case MemberTypes.Field:
                    return GetMemberInfo((FieldInfo)info);
                case MemberTypes.Property:
                    return GetMemberInfo((PropertyInfo)info);
                case MemberTypes.Method:
                    return GetMemberInfo((MethodInfo)info);
                default:
                    return info.Name;
            }
        }

        /// <summary>
        /// Builds a bold signature. Static methods start with "static ", all others with "public ".
        /// void is written in lowercase and other types by their short Name. A static method
        /// Max(int a, int b) returning int gives "&lt;b&gt;static Int32 Max(Int32 a, Int32
        /// b)&lt;/b&gt;".
        /// </summary>
        public static string GetMemberInfo(MethodInfo info)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<b>" + (info.IsStatic ? "static " : "public "));
            builder.Append((info.ReturnType == typeof(void) ? typeof(void).Name.ToLower() : info.ReturnType.Name) + " ");
            builder.Append(info.Name + "(");

            foreach (ParameterInfo p in info.GetParameters())
                builder.Append(p.ParameterType.Name + " " + p.Name + ", ");

            // Only trims when a parameter was written; with none the text ends in "(" and is left
            // alone.
            if (builder.ToString().EndsWith(", ", StringComparison.Ordinal))
                builder.Remove(builder.Length - 2, 2);

            builder.Append(")</b>");

            return builder.ToString();
        }

        /// <summary>
        /// A readable property is described from its getter, including any index parameters in
        /// square brackets. For example, an indexer Item(int index) returning String gives
        /// "&lt;b&gt;public String Item[Int32 index]&lt;/b&gt;". A write-only property shows only
        /// the modifier taken from its setter and its name.
        /// </summary>
        public static string GetMemberInfo(PropertyInfo info)
        {
            StringBuilder builder = new StringBuilder();

            if (info.CanRead)
            {
                builder.Append("<b>" + (info.GetGetMethod().IsStatic ? "static " : "public "));
                builder.Append(info.GetGetMethod().ReturnType.Name + " " + info.Name);

                if (info.GetIndexParameters().Length > 0)
                {
                    builder.Append("[");

                    foreach (ParameterInfo p in info.GetIndexParameters())
                        builder.Append(p.ParameterType.Name + " " + p.Name + ", ");

                    if (builder.ToString().EndsWith(", ", StringComparison.Ordinal))
                        builder.Remove(builder.Length - 2, 2);

                    builder.Append("]");
                }

                builder.Append("</b>");
            }
            else
            {
                builder.Append("<b>" + (info.GetSetMethod().IsStatic ? "static " : "public "));
                builder.Append(info.Name + "</b>");
            }

            return builder.ToString();
        }

        /// <summary>
        /// An enum constant gives "Name = value", with GetRawConstantValue supplying the underlying
        /// number. Other constants show modifier, type, name and value; since C# constants are
        /// static, "static " is written. An instance field shows "public", its type Name and its
        /// name.
        /// </summary>
        public static string GetMemberInfo(FieldInfo info)
        {
            StringBuilder builder = new StringBuilder();

            if (info.FieldType.IsEnum && info.IsLiteral)
                builder.Append(string.Format("{0} = {1}", info.Name, info.GetRawConstantValue()));
            else if (info.IsLiteral)
                builder.Append(string.Format("{0}{1} {2} = {3}", info.IsStatic ? "static " : "public ",
                    info.FieldType.Name, info.Name, info.GetRawConstantValue()));
            else
                builder.Append((info.IsStatic ? "static " : "public ") + info.FieldType.Name + " " + info.Name);

            return builder.ToString();
        }
        #region Sets

        /// <summary>
        /// Empty hook that the static constructor calls on Default.
        /// </summary>
        public virtual void InitializeQuickSets()
        {

        }

        public bool HasQuickSets => QuickSets != null && QuickSets.Count > 0;

        public List<IntelliPromptMemberListItem> QuickSets => _QuickSets;
        #endregion
        #region Uris

        /// <summary>
        /// Empty hook that the static constructor calls on Default.
        /// </summary>
        public virtual void InitializeQuickUris()
        {

        }

        public bool HasQuickUris => QuickUris != null && QuickUris.Count > 0;

        public List<IntelliPromptMemberListItem> QuickUris => _QuickUris;
        #endregion
        #region Static Methods

        /// <summary>
        /// Removes every CommentParser match. When Replace throws, for example on null text, the
        /// input is returned unchanged.
        /// </summary>
        public static string StripComments(string text)
        {
            try
            {
                return CommentParser.Replace(text, string.Empty);
            }
            catch
            {
            }
            return text;
        }

        /// <summary>
        /// Replaces each comment with as many spaces as it has characters, so a 7-character comment
        /// becomes 7 spaces. Every other character therefore keeps its offset, unlike with
        /// StripComments.
        /// </summary>
        public static string HideComments(string text)
        {
            try
            {
                return CommentParser.Replace(text, new MatchEvaluator((m) => { return new string(' ', m.Value.Length); }));
            }
            catch
            {
            }
            return text;
        }
        #endregion
        #endregion
        #region Protected Internal Methods

        /// <summary>
        /// Built from a resource string on first access and reused afterwards; Multiline lets ^ and
        /// $ match at each line break.
        /// </summary>
        protected internal static Regex TypelessVariablesParser => _TypelessVariablesParser ?? (_TypelessVariablesParser = new Regex(ResModule.LoadResString("TYPELESS_VARIABLES"), RegexOptions.Multiline));

        protected internal static Regex StandardVariablesParser => _StandardVariablesParser ?? (_StandardVariablesParser = new Regex(ResModule.LoadResString("STANDARD_VARIABLES"), RegexOptions.Multiline));

        #endregion
        #region Temp

        #region Parsers
        /// <summary>
        /// Backing fields for the parser properties below; each stays null until its property is
        /// first read.
        /// </summary>
        private static Regex _CommentParser;

        private static Regex _ParenthesesParser;

        private static Regex _SquareBracketsParser;

        private static Regex _InvalidOperatorParser;

        private static Regex _MultilineCommentParser;

        private static Regex _SingleLineCommentParser;

        private static Regex _StandardVariablesParser;

        private static Regex _TypelessVariablesParser;

        /// <summary>
        /// Built without options, unlike the other parsers.
        /// </summary>
        public static Regex InvalidOperatorParser => _InvalidOperatorParser ?? (_InvalidOperatorParser = new Regex(ResModule.LoadResString("INVALID_OPERATOR")));

        /// <summary>
        /// Singleline lets "." match line breaks as well, so a match can span lines.
        /// </summary>
        public static Regex SquareBracketsParser => _SquareBracketsParser ?? (_SquareBracketsParser = new Regex(ResModule.LoadResString("SQUARE_BRACKETS"), RegexOptions.Singleline));

        public static Regex ParenthesesParser => _ParenthesesParser ?? (_ParenthesesParser = new Regex(ResModule.LoadResString("PARENTHESES"), RegexOptions.Singleline));

        public static Regex CommentParser => _CommentParser ?? (_CommentParser = new Regex(ResModule.LoadResString("COMMENTS"), RegexOptions.Multiline));

        public static Regex SingleLineCommentParser => _SingleLineCommentParser ?? (_SingleLineCommentParser = new Regex(ResModule.LoadResString("SINGLELINE_COMMENT"), RegexOptions.Multiline));

        public static Regex MultilineCommentParser => _MultilineCommentParser ?? (_MultilineCommentParser = new Regex(ResModule.LoadResString("MULTILINE_COMMENT"), RegexOptions.Multiline));
        #endregion

        #region Declarations

        /// <summary>
        /// Set once by the static constructor and returned by every instance's Language unless
        /// overridden.
        /// </summary>
        private static readonly SyntaxLanguage _Language;

        /// <summary>
        /// One shared instance whose auto-replace entries are filled when the class is first used.
        /// </summary>
        public static CodeEditorContext Default => _Default;

        private static readonly CodeEditorContext _Default;


        /// <summary>
        /// null means the type list must be rebuilt; every type or assembly change sets it back to
        /// null.
        /// </summary>
        private List<IntelliPromptMemberListItem> _TypesList;
        /// <summary>
        /// Filled on the first GetVariables() call and kept afterwards.
        /// </summary>
        private List<IntelliPromptMemberListItem> _VariablesList;

        public virtual SyntaxLanguage Language => _Language;

        /// <summary>
        /// Runs once, before the class is first used. The language is loaded before Default is
        /// built, and then four Initialize methods run on Default; InitializeVariables is not
        /// called here. If anything here throws, every later use of the class fails with a
        /// TypeInitializationException.
        /// </summary>
        static CodeEditorContext()
        {
            // The syntax language used by the syntax editor
            _Language = LoadSyntaxLanguage(SyntaxLanguageLexier.WiseScript);

            // The shared default code context
            _Default = new CodeEditorContext();

            // Default is a plain CodeEditorContext, so the base methods run and only this call
            // adds entries.
            _Default.InitializeAutoReplace();
            _Default.InitializeQuickSets();
            _Default.InitializeQuickUris();
            _Default.InitializeFunctions();
        }

        #endregion
        #endregion
    }
}
