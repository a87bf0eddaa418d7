using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm
{
    /// <summary>The language a script is written in.</summary>
    public enum ScriptLanguage
    {
        CSharp = 0,
        VisualBasic = 1,
        VB = VisualBasic,
        JScript = 2,
        VBScript = 3,
    }

    /// <summary>What a kind of script offers in the tools that list and edit it.</summary>
    [Flags]
    public enum ScriptOption
    {
        None = 0,
        EnableScript = 0x1,
        HasBrowse = 0x2,
        HasEditor = 0x4,
    }

    public delegate void OnActionScriptEventHandler<T>(object sender, ActionScriptEventArgs<T> e) where T : ScriptBase;

    /// <summary>
    /// A script: its name, description, language, code and assembly references, kept as XML, and
    /// its build. Scripts are compiled with the framework's code providers (C# and Visual Basic)
    /// against the system assemblies and the product's API assemblies in the bin folder.
    /// </summary>
    [Serializable]
    public class ScriptBase : IException
    {
        private static readonly string[] _SystemAssemblies =
        {
            "mscorlib.dll", "System.dll", "System.Core.dll", "System.Data.dll", "System.Drawing.dll",
            "System.Windows.Forms.dll", "System.Xml.dll", "System.Xml.Linq.dll", "Microsoft.CSharp.dll", "Microsoft.VisualBasic.dll",
        };

        private static readonly string[] _ReferencedAssemblies =
        {
            "ObteTo.Gdm.Core.dll", "ObteTo.Gdm.Base.dll", "ObteTo.Gdm.dll", "ObteTo.Gdm.Base.API.dll", "ObteTo.Gdm.API.dll",
            "ObteTo.Gdm.UI.dll", "ObteTo.Gdm.DataCharts.dll", "ObteTo.Gdm.Extensibility.dll",
        };

        [NonSerialized] private Exception _Exception;
        private List<string> _References = new List<string>();

        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public ScriptLanguage Language { get; set; } = ScriptLanguage.CSharp;
        public string Code { get; set; } = string.Empty;

        /// <summary>Assemblies (paths) the script is built against besides the default ones.</summary>
        public List<string> References
        {
            get { return _References; }
            set { _References = value ?? new List<string>(); }
        }

        [XmlIgnore] public bool HasReferences => _References.Count > 0;

        /// <summary>Set by the editor when the name or description changed.</summary>
        [XmlIgnore] public bool Changed { get; set; }

        /// <summary>Set by the editor when the code changed.</summary>
        [XmlIgnore] public bool CodeChanged { get; set; }

        /// <summary>The script's address; kinds of script stored on the server give theirs.</summary>
        [XmlIgnore] public virtual string Uri => Name;

        [XmlIgnore] public virtual ScriptOption Options => ScriptOption.None;

        /// <summary>The editor asks for the name and description of this script.</summary>
        [XmlIgnore] public virtual bool ManageInfo => true;
        [XmlIgnore] public virtual bool CanRun => true;
        [XmlIgnore] public virtual bool CanTestRun => true;
        [XmlIgnore] public virtual bool CanCompile => true;

        #region IException

        [XmlIgnore]
        public Exception Exception
        {
            get { return _Exception; }
            set { _Exception = value; }
        }

        [XmlIgnore] public bool HasException => _Exception != null;

        public void ClearException()
        {
            _Exception = null;
        }

        #endregion

        #region Build

        /// <summary>Compiles the code (into memory) with the default references.</summary>
        public virtual CompilerResults Compile(ScriptLanguage language, string code)
        {
            return BuildFromCode(language, code);
        }

        /// <summary>Checks the code by compiling it; kinds of script add their own checks.</summary>
        public virtual CompilerResults TestRun(ScriptLanguage language, string code)
        {
            return Compile(language, code);
        }

        /// <summary>Builds the code as a program in a temporary file (PathToAssembly) to be started.</summary>
        public virtual CompilerResults Run(ScriptLanguage language, string code)
        {
            var parameters = GetRunParameters(language);
            parameters.GenerateInMemory = false;
            parameters.OutputAssembly = Path.Combine(Path.GetTempPath(), "script_" + Guid.NewGuid().ToString("N") + ".exe");
            foreach (var reference in References.Where(IsAssembly))
                parameters.ReferencedAssemblies.Add(reference);
            return BuildFromCode(parameters, language, new[] { code });
        }

        /// <summary>The code a new script of this kind starts with.</summary>
        public virtual string GetTemplate(ScriptLanguage language)
        {
            return string.Empty;
        }

        /// <summary>Whether the script may be saved as it is.</summary>
        public virtual bool IsValid(ScriptBase script)
        {
            return script != null && !string.IsNullOrWhiteSpace(script.Name);
        }

        public static CompilerResults BuildFromCode(ScriptLanguage language, params string[] code)
        {
            return BuildFromCode(GetCompilerParameters(language), language, code);
        }

        public static CompilerResults BuildFromCode(CompilerParameters parameters, ScriptLanguage language, string[] code)
        {
            using (var provider = CreateProvider(language))
                return provider.CompileAssemblyFromSource(parameters, code);
        }

        /// <summary>Parameters for a library built in memory against the default references.</summary>
        public static CompilerParameters GetCompilerParameters(ScriptLanguage language)
        {
            var parameters = new CompilerParameters { GenerateExecutable = false, GenerateInMemory = true, IncludeDebugInformation = false };
            parameters.ReferencedAssemblies.AddRange(GetSystemAssemblies().Where(name => name != "mscorlib.dll").ToArray());
            var folder = GdmGlobals.BinFolder;
            foreach (var name in GetReferencedAssemblies())
            {
                var path = Path.Combine(folder, name);
                if (File.Exists(path)) parameters.ReferencedAssemblies.Add(path);
            }
            return parameters;
        }

        /// <summary>Parameters for a program (with an entry point) built against the default references.</summary>
        public static CompilerParameters GetRunParameters(ScriptLanguage language)
        {
            var parameters = GetCompilerParameters(language);
            parameters.GenerateExecutable = true;
            return parameters;
        }

        /// <summary>The framework assemblies every script is built against.</summary>
        public static IEnumerable<string> GetSystemAssemblies() => _SystemAssemblies;

        /// <summary>The product's assemblies (file names in the bin folder) every script is built against.</summary>
        public static IEnumerable<string> GetReferencedAssemblies() => _ReferencedAssemblies;

        /// <summary>True when the path names a .NET assembly file.</summary>
        public static bool IsAssembly(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path)) return false;
            try
            {
                AssemblyName.GetAssemblyName(path);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static CodeDomProvider CreateProvider(ScriptLanguage language)
        {
            switch (language)
            {
                case ScriptLanguage.CSharp:
                    return new Microsoft.CSharp.CSharpCodeProvider();
                case ScriptLanguage.VisualBasic:
                    return new Microsoft.VisualBasic.VBCodeProvider();
                default:
                    throw new NotSupportedException(language + " scripts can't be built.");
            }
        }

        #endregion

        #region Copy and XML

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this, GetType());
        }

        public virtual void FromXml(string xml)
        {
            CopyFrom((ScriptBase)BaseGlobals.ConvertFromXml(xml, GetType()));
        }

        public void CopyFrom(ScriptBase script)
        {
            Name = script.Name;
            Description = script.Description;
            Language = script.Language;
            Code = script.Code;
            References = new List<string>(script.References);
            Changed = script.Changed;
            CodeChanged = script.CodeChanged;
        }

        #endregion

        public ScriptBase()
        {
        }

        public ScriptBase(ScriptLanguage language)
        {
            Language = language;
        }
    }
}
