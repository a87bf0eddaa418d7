// Stand-in for the ActiproSoftware SyntaxEditor languages, tokens, indicators, IntelliPrompt popups
// and triggers (see SyntaxEditor.cs). Tokens are words and single symbols read from the text;
// no lexer or parser of a real language is rebuilt, and the popups show nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    [Flags] public enum CodeSnippetTypes { None = 0, Expansion = 1, SurroundsWith = 2 }

    public interface ICompilationUnit
    {
        IList SyntaxErrors { get; }
        bool HasErrors { get; }
    }

    public class SyntaxError
    {
        public SyntaxError(TextRange textRange, string message) { TextRange = textRange; Message = message; }
        public TextRange TextRange { get; }
        public string Message { get; }
        public string Description => Message;
        public DocumentPosition DocumentPosition { get; set; }
    }

    /// <summary>The lexical state a token was read in; with no lexer behind it every token is in DefaultState.</summary>
    public class LexicalState : ActiproSoftware.ComponentModel.IKeyedLogicalTreeNode
    {
        public static readonly LexicalState Default = new LexicalState("DefaultState");
        public LexicalState(string key) { Key = key; }
        public string Key { get; }
    }

    public interface IToken { int StartOffset { get; } int EndOffset { get; } string Key { get; } }

    public class Token : IToken
    {
        public Token(int startOffset, int length, string key) { StartOffset = startOffset; Length = length; Key = key; }
        public int StartOffset { get; }
        public int Length { get; }
        public int EndOffset => StartOffset + Length;
        public TextRange TextRange => new TextRange(StartOffset, EndOffset);
        public string Key { get; }
        public int ID { get; set; }
        public LexicalState LexicalState { get; set; } = LexicalState.Default;
        public bool IsWhitespace => Key == "Whitespace";
        public bool IsComment { get; set; }
        public bool IsDocumentEnd { get; set; }
        /// <summary>
        /// Always false in this stub, because no lexer assigns flags to these tokens, whereas
        /// SyntaxEditor answers from the flags its lexer set on the token.
        /// </summary>
        public bool HasFlag(int flag) => false;
    }

    public class TokenCollection : IEnumerable<Token>
    {
        readonly List<Token> _Items = new List<Token>();
        public int Count => _Items.Count;
        public Token this[int index] => _Items[index];
        public IEnumerator<Token> GetEnumerator() => _Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Walks the text token by token: runs of letters/digits/underscore, runs of white space, or single symbols.</summary>
    public enum TextStreamGoToOption { None, SkipUnparsedTokens }

    public class TextStream
    {
        readonly Document _Document;
        int _Offset;
        internal TextStream(Document document, int offset) { _Document = document; Offset = offset; }
        public Document Document => _Document;
        public int Offset { get => _Offset; set { _Offset = Math.Max(0, Math.Min(value, _Document.Length)); } }
        public Token Token
        {
            get
            {
                string t = _Document.Text; int s = Math.Min(_Offset, Math.Max(0, t.Length - 1)), e = s;
                if (t.Length == 0) return new Token(0, 0, "DocumentEnd") { IsDocumentEnd = true };
                Func<char, int> kind = c => char.IsLetterOrDigit(c) || c == '_' ? 1 : (c == '\r' || c == '\n') ? 3 : char.IsWhiteSpace(c) ? 2 : 0;
                int k = kind(t[s]);
                if (k != 0) { while (s > 0 && kind(t[s - 1]) == k) s--; while (e < t.Length && kind(t[e]) == k) e++; }
                else e = s + 1;
                return new Token(s, e - s, k == 1 ? "Identifier" : k == 2 ? "Whitespace" : k == 3 ? "LineTerminator" : "Operator");
            }
        }
        public string TokenText => _Document.GetSubstring(Token.TextRange);
        public bool IsAtDocumentStart => Token.StartOffset == 0;
        public bool IsAtDocumentEnd => Token.EndOffset >= _Document.Length;
        public bool IsCharacterWhitespace => _Document.IsCharacterWhitespace(_Offset);
        public bool IsCharacterLineTerminator => _Document.IsCharacterLineTerminator(_Offset);
        public char ReadCharacter() => _Offset < _Document.Length ? _Document.Text[_Offset++] : '\0';
        public char PeekCharacter() => _Offset < _Document.Length ? _Document.Text[_Offset] : '\0';
        public bool GoToPreviousToken() { int s = Token.StartOffset; if (s <= 0) return false; _Offset = s - 1; _Offset = Token.StartOffset; return true; }
        public bool GoToNextToken() { int e = Token.EndOffset; if (e >= _Document.Length) return false; _Offset = e; return true; }
        public int DocumentLineIndex => _Document.Lines.IndexOf(_Offset);
        public TextStream Clone() => new TextStream(_Document, _Offset);
        /// <summary>No tokens go unparsed here, so the option changes nothing.</summary>
        public bool GoToNextToken(TextStreamGoToOption option) => GoToNextToken();
        public bool GoToPreviousToken(TextStreamGoToOption option) => GoToPreviousToken();
        public bool GoToPreviousTokenWithKey(string key) { while (GoToPreviousToken()) if (Token.Key == key) return true; return false; }
        public bool GoToNextTokenWithKey(string key) { while (GoToNextToken()) if (Token.Key == key) return true; return false; }
        public bool GoToCurrentTokenStart() { _Offset = Token.StartOffset; return true; }
    }

    public class LineIndicator
    {
        protected LineIndicator(string name, int displayPriority) { Name = name; DisplayPriority = displayPriority; }
        public string Name { get; }
        public int DisplayPriority { get; }
        public object Tag { get; set; }
        public virtual void DrawGlyph(PaintEventArgs e, Rectangle bounds) { }
    }

    public class LineIndicatorCollection : IEnumerable
    {
        readonly List<LineIndicator> _Items = new List<LineIndicator>();
        public int Count => _Items.Count;
        public LineIndicator this[int index] => _Items[index];
        public LineIndicator this[string name] => _Items.Find(i => i.Name == name);
        public void Add(LineIndicator indicator) => _Items.Add(indicator);
        /// <summary>
        /// The line index is ignored here and the indicator is only appended to the list, unlike
        /// SyntaxEditor, which attaches an indicator added this way to the given document line.
        /// </summary>
        public void Add(LineIndicator indicator, int lineIndex) => _Items.Add(indicator);
        public void Remove(LineIndicator indicator) => _Items.Remove(indicator);
        public void Clear() => _Items.Clear();
        public bool Contains(string name) => _Items.Exists(i => i.Name == name);
        public IEnumerator GetEnumerator() => _Items.GetEnumerator();
    }

    public abstract class SpanIndicator
    {
        protected SpanIndicator(string name) { Name = name; }
        public string Name { get; }
        public TextRange TextRange { get; internal set; }
        public object Tag { get; set; }
    }
    public enum HighlightingStyleLineStyle { Default, Solid, Dot, Dash, Underlined, Wave }
    public class HighlightingStyle
    {
        public HighlightingStyle(string key, string name, Color foreColor, Color backColor) { Key = key; Name = name; ForeColor = foreColor; BackColor = backColor; }
        public string Key { get; } public string Name { get; }
        public HighlightingStyleLineStyle BorderStyle { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; } public Color BackColor { get; set; }
        public bool Bold { get; set; } public bool Italic { get; set; }
    }
    public class HighlightingStyleSpanIndicator : SpanIndicator
    {
        public HighlightingStyleSpanIndicator(string name, HighlightingStyle style) : base(name) { HighlightingStyle = style; }
        public HighlightingStyle HighlightingStyle { get; }
    }
    public class ReadOnlySpanIndicator : SpanIndicator
    {
        public ReadOnlySpanIndicator(string name) : base(name) { }
        public ReadOnlySpanIndicator(string name, Color backColor) : base(name) { BackColor = backColor; }
        public Color BackColor { get; set; }
    }

    public class SpanIndicatorLayer : IEnumerable
    {
        readonly List<SpanIndicator> _Items = new List<SpanIndicator>();
        public SpanIndicatorLayer(string key, int displayPriority) { Key = key; DisplayPriority = displayPriority; }
        public string Key { get; }
        public int DisplayPriority { get; }
        public int Count => _Items.Count;
        public SpanIndicator this[int index] => _Items[index];
        public void Add(SpanIndicator indicator, TextRange textRange) { indicator.TextRange = textRange; _Items.Add(indicator); }
        public void Add(SpanIndicator indicator, int offset, int length) => Add(indicator, new TextRange(offset, offset + length));
        public void Remove(SpanIndicator indicator) => _Items.Remove(indicator);
        public void Clear() => _Items.Clear();
        public SpanIndicator[] GetIndicatorsForTextRange(TextRange range) => _Items.FindAll(i => i.TextRange.FirstOffset < range.LastOffset && i.TextRange.LastOffset > range.FirstOffset).ToArray();
        public IEnumerator GetEnumerator() => _Items.GetEnumerator();
    }

    public class SpanIndicatorLayerCollection : IEnumerable
    {
        readonly List<SpanIndicatorLayer> _Items = new List<SpanIndicatorLayer>();
        public int Count => _Items.Count;
        public SpanIndicatorLayer this[int index] => _Items[index];
        public SpanIndicatorLayer this[string key] => _Items.Find(l => l.Key == key);
        public void Add(SpanIndicatorLayer layer) => _Items.Add(layer);
        public void Remove(SpanIndicatorLayer layer) => _Items.Remove(layer);
        public void Clear() => _Items.Clear();
        public IEnumerator GetEnumerator() => _Items.GetEnumerator();
    }

    /// <summary>A syntax language: its name, comment delimiter and formatting hooks; no lexer behind it.</summary>
    public class SyntaxLanguage
    {
        public SyntaxLanguage() : this("PlainText") { }
        public SyntaxLanguage(string key) { Key = key; }
        public string Key { get; set; }
        public string Name { get => _Name ?? Key; set => _Name = value; }
        string _Name;
        public string LineCommentDelimiter { get; set; } = "//";
        public bool FormattingSupported { get; protected set; }
        public bool IsUpdating { get; private set; }
        public object Tag { get; set; }
        public string ExampleText { get; set; }
        public Dictionary<string, HighlightingStyle> HighlightingStyles { get; } = new Dictionary<string, HighlightingStyle>();
        public virtual void FormatDocument(Document document) { }
        public virtual void FormatSelection(SyntaxEditor editor) { }
        public virtual void FormatText(Document document, TextRange range) { }
        public virtual bool ShowIntelliPromptMemberList(SyntaxEditor editor) => false;
        public virtual bool ShowIntelliPromptParameterInfo(SyntaxEditor editor) => false;
        public virtual bool ShowIntelliPromptQuickInfo(SyntaxEditor editor) => false;
        public virtual bool ShowIntelliPromptInsertSnippetPopup(SyntaxEditor editor, string label, CodeSnippetTypes types) => false;
        public virtual bool ShowIntelliPromptCompleteWord(SyntaxEditor editor) => false;
        public virtual bool IntelliPromptCompleteWord(SyntaxEditor editor) => false;
        public virtual bool IntelliPromptMemberListSupported => false;
        public virtual bool IntelliPromptParameterInfoSupported => false;
        public virtual bool IntelliPromptQuickInfoSupported => false;
        public virtual bool IntelliPromptCodeSnippetsSupported => false;
        public virtual void OnSyntaxEditorIntelliPromptMemberListClosed(SyntaxEditor syntaxEditor, EventArgs e) { }
        public virtual void OnSyntaxEditorKeyTyped(SyntaxEditor syntaxEditor, KeyTypedEventArgs e) { }
        public virtual void OnSyntaxEditorTriggerActivated(SyntaxEditor syntaxEditor, TriggerEventArgs e) { }
        public void BeginUpdate() { IsUpdating = true; }
        public void EndUpdate() { IsUpdating = false; }
        public override string ToString() => Name;
    }

    /// <summary>A language read from a language definition file; the definition's key is kept, the rules are not run.</summary>
    public class DynamicSyntaxLanguage : SyntaxLanguage
    {
        public DynamicSyntaxLanguage() { }
        public DynamicSyntaxLanguage(string key) : base(key) { }
        /// <summary>
        /// The encryption key argument is ignored in both overloads, and only the root element's
        /// Key attribute is read, whereas SyntaxEditor builds the language's lexical states and
        /// patterns from the definition file.
        /// </summary>
        public static DynamicSyntaxLanguage LoadFromXml(string path, int encryptionKey) { using (var s = File.OpenRead(path)) return LoadFromXml(s, encryptionKey); }
        public static DynamicSyntaxLanguage LoadFromXml(Stream stream, int encryptionKey)
        {
            var lang = new DynamicSyntaxLanguage();
            try
            {
                var doc = new System.Xml.XmlDocument(); doc.Load(stream);
                lang.Key = doc.DocumentElement?.GetAttribute("Key") ?? "PlainText";
            }
            catch (System.Xml.XmlException) { }
            return lang;
        }
    }

    public class MergableSyntaxLanguage : DynamicSyntaxLanguage
    {
        public MergableSyntaxLanguage() { }
        public MergableSyntaxLanguage(string key) : base(key) { }
    }

    public class CodeSnippetFolder
    {
        public CodeSnippetFolder(string name) { Name = name; }
        public CodeSnippetFolder(string name, string path) { Name = name; Path = path; }
        public string Name { get; set; }
        public string Path { get; set; }
        public List<CodeSnippetFolder> Folders { get; } = new List<CodeSnippetFolder>();
    }
    public class CodeSnippetFolderCollection : List<CodeSnippetFolder> { }

    public class AutoReplaceEntry
    {
        public AutoReplaceEntry(string findText, string replaceText) { FindText = findText; ReplaceText = replaceText; }
        public string FindText { get; set; }
        public string ReplaceText { get; set; }
    }
    public class AutoReplaceEntryCollection : List<AutoReplaceEntry> { }
    public class AutoReplaceEventArgs : EventArgs
    {
        public AutoReplaceEventArgs(AutoReplaceEntry entry, int offset, int length) { AutoReplaceEntry = entry; Offset = offset; Length = length; }
        public AutoReplaceEntry AutoReplaceEntry { get; }
        public int Offset { get; }
        public int Length { get; }
        public bool Cancel { get; set; }
        public bool CancelKeyPress { get; set; }
    }
    public delegate void AutoReplaceEventHandler(object sender, AutoReplaceEventArgs e);

    public class Trigger { public Trigger(string key) { Key = key; } public string Key { get; } }
    public class TriggerEventArgs : EventArgs
    {
        public TriggerEventArgs(Trigger trigger) { Trigger = trigger; }
        public Trigger Trigger { get; }
    }
    public delegate void TriggerEventHandler(object sender, TriggerEventArgs e);

    public class KeyTypedEventArgs : EventArgs
    {
        public KeyTypedEventArgs(char keyChar, Keys keyData) { KeyChar = keyChar; KeyData = keyData; }
        public char KeyChar { get; }
        public Keys KeyData { get; }
        public bool Overwrite { get; set; }
    }
    public delegate void KeyTypedEventHandler(object sender, KeyTypedEventArgs e);

    public class IntelliPromptMemberListItem
    {
        public IntelliPromptMemberListItem(string text, int imageIndex) : this(text, imageIndex, null) { }
        public IntelliPromptMemberListItem(string text, int imageIndex, string description) { Text = text; ImageIndex = imageIndex; Description = description; }
        public IntelliPromptMemberListItem(string text, int imageIndex, string description, string autoCompletePreText, string autoCompletePostText) : this(text, imageIndex, description) { AutoCompletePreText = autoCompletePreText; AutoCompletePostText = autoCompletePostText; }
        public string Text { get; set; }
        public int ImageIndex { get; set; }
        public string Description { get; set; }
        public string AutoCompletePreText { get; set; }
        public string AutoCompletePostText { get; set; }
        public object Tag { get; set; }
        public override string ToString() => Text;
    }

    /// <summary>Base of the IntelliPrompt popups: keeps Visible and the bounds it was shown at.</summary>
    public abstract class IntelliPromptPopup
    {
        public bool Visible { get; protected set; }
        public int Offset { get; protected set; }
        public virtual void Hide() { Visible = false; }
        public void Show() { Visible = true; }
        public void Show(int offset) { Offset = offset; Visible = true; }
        public void Show(int offset, int length) { Offset = offset; Visible = true; }
        public void Show(Point location) { Location = location; Visible = true; }
        public Point Location { get; protected set; }
        public Size Size { get; set; }
    }

    public class IntelliPromptMemberList : IntelliPromptPopup, IEnumerable
    {
        readonly List<IntelliPromptMemberListItem> _Items = new List<IntelliPromptMemberListItem>();
        public ImageList ImageList { get; set; }
        public List<char> AllowedCharacters { get; } = new List<char>("abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789_");
        public int Count => _Items.Count;
        public IntelliPromptMemberListItem this[int index] => _Items[index];
        public IntelliPromptMemberListItem SelectedItem { get; set; }
        public bool Sorted { get; set; } = true;
        public bool AutoCompleteEnabled { get; set; }
        public bool ShowOnlyMatches { get; set; }
        public void Add(IntelliPromptMemberListItem item) => _Items.Add(item);
        public void AddRange(IEnumerable<IntelliPromptMemberListItem> items) => _Items.AddRange(items);
        public void Clear() { _Items.Clear(); SelectedItem = null; }
        public void Sort() => _Items.Sort((a, b) => string.Compare(a.Text, b.Text, StringComparison.OrdinalIgnoreCase));
        /// <summary>
        /// Both CompleteWord overloads have empty bodies in this stub, so no text is inserted,
        /// whereas SyntaxEditor's member list completes the word in the document with the selected
        /// item.
        /// </summary>
        public void CompleteWord() { }
        public void CompleteWord(int offset, int length) { }
        public IEnumerator GetEnumerator() => _Items.GetEnumerator();
    }

    public class IntelliPromptQuickInfo : IntelliPromptPopup
    {
        public string Text { get; set; }
        public string Info { get => Text; set => Text = value; }
        public List<string> Context { get; } = new List<string>();
    }

    public class IntelliPromptParameterInfo : IntelliPromptPopup
    {
        public List<string> Info { get; } = new List<string>();
        public int SelectedIndex { get; set; }
        public int ParameterIndex { get; set; }
        public int Count => Info.Count;
        public void Clear() { Info.Clear(); SelectedIndex = 0; ParameterIndex = 0; }
    }

    public class IntelliPrompt
    {
        internal IntelliPrompt(SyntaxEditor editor) { SyntaxEditor = editor; }
        public SyntaxEditor SyntaxEditor { get; }
        public IntelliPromptMemberList MemberList { get; } = new IntelliPromptMemberList();
        public IntelliPromptQuickInfo QuickInfo { get; } = new IntelliPromptQuickInfo();
        public IntelliPromptParameterInfo ParameterInfo { get; } = new IntelliPromptParameterInfo();
        public bool DropShadowEnabled { get; set; }
        public Dictionary<string, object> CodeSnippets { get; } = new Dictionary<string, object>();
    }
}

namespace ActiproSoftware.SyntaxEditor
{
    /// <summary>The background semantic parser of the languages; nothing is parsed here, it only keeps its state.</summary>
    public static class SemanticParserService
    {
        public static bool IsRunning { get; private set; }
        public static void Start() { IsRunning = true; }
        public static void Stop() { IsRunning = false; }
    }
}
