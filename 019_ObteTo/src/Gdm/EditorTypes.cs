using System.Collections.Generic;

namespace ObteTo.Gdm
{
    /// <summary>
    /// The schema an XML editor validates against. Callers name the same kinds in several
    /// spellings (Xsd/XmlSchema, Xsl/XslT/Xslt/XSLT, Html/XHTML, XmlFile/Default/Any/Xml); the
    /// spellings share one value each.
    /// </summary>
    public enum SchemaResolverKind
    {
        None = 0,
        Xml = 1,
        XmlSchema = 2,
        XSLT = 3,
        XHTML = 4,
        Template = 5,
        Default = Xml,
        Any = Xml,
        XmlFile = Xml,
        Xsd = XmlSchema,
        Xsl = XSLT,
        XslT = XSLT,
        Xslt = XSLT,
        Html = XHTML,
    }

    /// <summary>
    /// The lexer (syntax language) a text, diff or quick-view editor loads. Custom means the
    /// caller hands over its own SyntaxLanguage; None and Default are plain text.
    /// </summary>
    public enum SyntaxLanguageLexier
    {
        None = 0,
        Custom = 1,
        Xml = 2,
        Json = 3,
        NgQuery = 4,
        WiseScript = 5,
        Default = None,
        XML = Xml,
        JSON = Json,
    }

    /// <summary>
    /// What a diff editor compares: the source and target sets (each a named text, picked in the
    /// editor's combo boxes) and the language both are shown in.
    /// </summary>
    public class DiffCriteria
    {
        public DiffCriteria() { }

        public DiffCriteria(string sourceText, string targetText, SyntaxLanguageLexier language)
        {
            Sources.Add(new DiffSet(null, sourceText));
            Targets.Add(new DiffSet(null, targetText));
            Language = language;
        }

        public DiffSets Sources { get; set; } = new DiffSets();

        public DiffSets Targets { get; set; } = new DiffSets();

        public bool HasSources => Sources != null && Sources.Count > 0;

        public bool HasTargets => Targets != null && Targets.Count > 0;

        public SyntaxLanguageLexier Language { get; set; }

        /// <summary>Wins over Language when set.</summary>
        public ActiproSoftware.SyntaxEditor.SyntaxLanguage CustomLanguage { get; set; }

        public class DiffSets : List<DiffSet>
        {
        }

        /// <summary>
        /// One version of the text. A null Text means not loaded yet: the diff form asks its
        /// action to load it when the set is picked.
        /// </summary>
        public class DiffSet
        {
            public DiffSet() { }

            public DiffSet(string name, string text)
            {
                Name = name;
                Text = text;
            }

            public DiffSet(string name, string title, string text) : this(name, text)
            {
                Title = title;
            }

            public int Id { get; set; }

            public string Name { get; set; }

            public string Title { get; set; }

            public string Text { get; set; }

            public bool ReadOnly { get; set; }

            public bool Changed { get; set; }

            public object Tag { get; set; }

            /// <summary>The title shown over the editor pane: the Title, else the Name.</summary>
            public string DisplayTitle => string.IsNullOrEmpty(Title) ? Name : Title;

            public override string ToString() => Name ?? DisplayTitle ?? string.Empty;
        }
    }
}
