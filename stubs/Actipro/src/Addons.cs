// Stand-in for the ActiproSoftware SyntaxEditor add-ons: the C#, VB and XML languages, the .NET
// project resolver and the type/member drop-down list (see SyntaxEditor.cs). The resolver keeps
// the references and code it is given; no .NET code model is built from them.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

// Namespaces the parts import with nothing they call in them; each holds a note so the name exists.
namespace ActiproSoftware.SyntaxEditor.Addons.Html { internal static class NamespaceDoc { } }
namespace ActiproSoftware.SyntaxEditor.Addons.Web { internal static class NamespaceDoc { } }
namespace ActiproSoftware.Shared { internal static class NamespaceDoc { } }
namespace ActiproSoftware.Shared.UI.Docking { internal static class NamespaceDoc { } }
namespace ActiproSoftware.WinUICore { internal static class NamespaceDoc { } }
namespace ActiproSoftware.Products { internal static class NamespaceDoc { } }
namespace ActiproSoftware.Products.Shared { internal static class NamespaceDoc { } }
namespace ActiproSoftware.Text { internal static class NamespaceDoc { } }
namespace ActiproSoftware.Text.Implementation { internal static class NamespaceDoc { } }
namespace ActiproSoftware.Windows.Extensions { internal static class NamespaceDoc { } }
namespace ActiproSoftware.SyntaxEditor.WinForms { internal static class NamespaceDoc { } }

namespace ActiproSoftware.SyntaxEditor.Addons.DotNet.Dom
{
    /// <summary>Keeps the external references, snippet folders and the code loaded per key.</summary>
    public class DotNetProjectResolver : IDisposable
    {
        public string CachePath { get; set; }
        public List<string> ExternalReferences { get; } = new List<string>();
        public CodeSnippetFolderCollection CodeSnippetFolders { get; } = new CodeSnippetFolderCollection();
        public SourceProjectContent SourceProjectContent { get; } = new SourceProjectContent();
        public bool AddExternalReference(string filename) { if (ExternalReferences.Contains(filename)) return false; ExternalReferences.Add(filename); return true; }
        public bool RemoveExternalReference(string filename) => ExternalReferences.Remove(filename);
        public void AddExternalReferenceForMSCorLib() => AddExternalReference(typeof(object).Assembly.Location);
        public void AddExternalReferenceForSystemAssembly(string assemblyName) => AddExternalReference(assemblyName);
        public void AddAllAssembliesInAppDomainAsExternalReferences() { foreach (var a in AppDomain.CurrentDomain.GetAssemblies()) if (!a.IsDynamic) AddExternalReference(a.Location); }
        public void PruneCache() { }
        public void Dispose() { }
    }

    public class SourceProjectContent
    {
        readonly Dictionary<string, string> _Code = new Dictionary<string, string>();
        public string LoadForCode(SyntaxLanguage language, string key, string code) { _Code[key] = code; return key; }
        public void Clear(string key) => _Code.Remove(key);
        public void Clear() => _Code.Clear();
        public int Count => _Code.Count;
    }

    /// <summary>The type and member combo boxes shown above a .NET code editor; lists nothing here.</summary>
    public class TypeMemberDropDownList : Control
    {
        public SyntaxEditor SyntaxEditor { get; set; }
    }
}

namespace ActiproSoftware.SyntaxEditor.Addons.DotNet
{
    public abstract class DotNetSyntaxLanguage : SyntaxLanguage
    {
        protected DotNetSyntaxLanguage(string key) : base(key) { FormattingSupported = true; }
    }
}

namespace ActiproSoftware.SyntaxEditor.Addons.CSharp
{
    public class CSharpSyntaxLanguage : ActiproSoftware.SyntaxEditor.Addons.DotNet.DotNetSyntaxLanguage
    {
        public CSharpSyntaxLanguage() : base("C#") { LineCommentDelimiter = "//"; }
    }
}

namespace ActiproSoftware.SyntaxEditor.Addons.VB
{
    public class VBSyntaxLanguage : ActiproSoftware.SyntaxEditor.Addons.DotNet.DotNetSyntaxLanguage
    {
        public VBSyntaxLanguage() : base("VB.NET") { LineCommentDelimiter = "'"; }
    }
}

namespace ActiproSoftware.SyntaxEditor.Addons.Xml
{
    public class XmlSyntaxLanguage : SyntaxLanguage
    {
        public XmlSyntaxLanguage() : base("XML") { LineCommentDelimiter = "<!--"; FormattingSupported = true; }
    }

    /// <summary>Holds the XML schemas the XML language would validate against.</summary>
    public class XmlSchemaResolver
    {
        public System.Xml.Schema.XmlSchemaSet SchemaSet { get; } = new System.Xml.Schema.XmlSchemaSet();
        public void AddSchema(System.Xml.Schema.XmlSchema schema) => SchemaSet.Add(schema);
        public void AddSchema(string schemaData) { using (var r = new System.IO.StringReader(schemaData)) SchemaSet.Add(System.Xml.Schema.XmlSchema.Read(r, null)); }
        public void AddSchemaFile(string path) => SchemaSet.Add(null, path);
        public void LoadSchema(string schemaData) { ClearSchemas(); AddSchema(schemaData); }
        public void LoadSchema(System.Xml.Schema.XmlSchema schema) { ClearSchemas(); AddSchema(schema); }
        public void LoadSchemaFile(string path) { ClearSchemas(); AddSchemaFile(path); }
        public void LoadSchemaSet(System.Xml.Schema.XmlSchemaSet schemaSet) { ClearSchemas(); SchemaSet.Add(schemaSet); }
        public void ClearSchemas() { foreach (System.Xml.Schema.XmlSchema s in new System.Collections.ArrayList(SchemaSet.Schemas())) SchemaSet.Remove(s); }
    }
}

namespace ActiproSoftware.ComponentModel
{
    /// <summary>A node of a logical tree that has a key (lexical states, languages).</summary>
    public interface IKeyedLogicalTreeNode { string Key { get; } }
}
