// Stand-in for the ActiproSoftware SyntaxEditor library (the syntax-highlighting code editor control,
// its document model, find/replace, IntelliPrompt popups and the .NET/XML language add-ons), which
// can't be had here. Only the members the parts call are declared. The document keeps its text and
// lines, selection, caret, undo/redo and find/replace for real; the control shows the text in a
// plain Windows Forms TextBox. Syntax colouring, parsing, IntelliPrompt and printing are an engine
// of their own and are not rebuilt: those members keep their values and do nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    /// <summary>
    /// Keeps an editor document as one string and imitates the ActiproSoftware SyntaxEditor
    /// document model. Every insert, delete, replace, file load and setting of Text goes through
    /// SetText. SetText removes line breaks when Multiline is false and returns early when the text
    /// is unchanged. Otherwise it raises TextChanging, pushes the old text onto UndoRedo, sets
    /// Modified and raises TextChanged. DocumentLineCollection rebuilds its line list from the text
    /// on each access, ending a line at '\n' and leaving a '\r' just before it out of the line.
    /// UndoRedo stores whole-text snapshots, and between StartGroup and EndGroup only the first
    /// snapshot is pushed. Reparse and Dispose have empty bodies.
    /// </summary>
    public enum LineTerminator { CarriageReturnNewline, Newline, CarriageReturn }
    public enum HtmlExportType { ClassBased, Inline }
    public enum SyntaxEditorSplitType { None, Horizontal, Vertical, DualHorizontal, DualVertical, FourWay, HorizontalResizableAtActiveRow }
    public enum FindReplaceSearchType { Normal, RegularExpression, Wildcard }
    public enum IndentType { None, Block, Smart }
    public enum DocumentModificationType { Typing, AutomaticEntirety, Cut, SinglePassValidation, Format, MiscellaneousText, InsertText, DeleteText, AppendText, ProgrammaticReplace, Insert, BeforeValidation, Paste, Delete, Replace, Indent, Outdent, Comment, Uncomment, Tabify, Untabify, ChangeCharacterCasing, ConvertSpacesToTabs, ConvertTabsToSpaces, AutoReplace, Custom, Undo, Redo, LoadFile, Clear }
    public enum ScrollBarType { None, Horizontal, Vertical, Both, Neither = None }
    public enum WordWrapType { None, Word, Character }
    public enum SyntaxEditorHitTestTarget { None, Token, TextArea, IndicatorMargin, LineNumberMargin, SelectionMargin, UserMargin, Other }

    public struct TextRange
    {
        public TextRange(int offset) : this(offset, offset) { }
        public TextRange(int startOffset, int endOffset) { StartOffset = startOffset; EndOffset = endOffset; }
        public int StartOffset { get; set; }
        public int EndOffset { get; set; }
        public int FirstOffset => Math.Min(StartOffset, EndOffset);
        public int LastOffset => Math.Max(StartOffset, EndOffset);
        public int Length => EndOffset - StartOffset;
        public int AbsoluteLength => LastOffset - FirstOffset;
        public bool IsZeroLength => StartOffset == EndOffset;
        public bool Contains(int offset) => offset >= FirstOffset && offset < LastOffset;
        public override string ToString() => $"{StartOffset}-{EndOffset}";
    }

    public struct EditPosition
    {
        public EditPosition(int line, int character) { Line = line; Character = character; }
        public int Line { get; set; }
        public int Character { get; set; }
    }

    public enum OutliningMode { None, Manual, Automatic }
    public class DocumentOutlining { public OutliningMode Mode { get; set; } }

    public struct DocumentPosition
    {
        public DocumentPosition(int line, int character) { Line = line; Character = character; }
        public int Line { get; set; }
        public int Character { get; set; }
    }

    public class DocumentLine
    {
        internal DocumentLine(Document document, int index, int start, int length) { Document = document; Index = index; StartOffset = start; Length = length; }
        public Document Document { get; }
        public int Index { get; }
        public int StartOffset { get; }
        public int Length { get; }
        public int EndOffset => StartOffset + Length;
        public TextRange TextRange => new TextRange(StartOffset, EndOffset);
        public string Text => Document.GetSubstring(StartOffset, Length);
        public int IndentAmount { get { int i = 0; string t = Text; while (i < t.Length && (t[i] == ' ' || t[i] == '\t')) i++; return i; } }
        public LineIndicatorCollection LineIndicators => Document.GetLineIndicators(Index);
        public Color BackColor { get => Document.GetLineState(Index).BackColor; set => Document.GetLineState(Index).BackColor = value; }
        public Color BorderTopColor { get => Document.GetLineState(Index).BorderTopColor; set => Document.GetLineState(Index).BorderTopColor = value; }
        public Color BorderBottomColor { get => Document.GetLineState(Index).BorderBottomColor; set => Document.GetLineState(Index).BorderBottomColor = value; }
        public object Tag { get => Document.GetLineState(Index).Tag; set => Document.GetLineState(Index).Tag = value; }
    }

    public class DocumentLineCollection : IEnumerable<DocumentLine>
    {
        readonly Document _Document;
        internal DocumentLineCollection(Document document) { _Document = document; }
        List<DocumentLine> Items
        {
            get
            {
                var list = new List<DocumentLine>();
                string t = _Document.Text; int start = 0;
                for (int i = 0; i < t.Length; i++)
                    if (t[i] == '\n') { int len = i - start; if (len > 0 && t[i - 1] == '\r') len--; list.Add(new DocumentLine(_Document, list.Count, start, len)); start = i + 1; }
                list.Add(new DocumentLine(_Document, list.Count, start, t.Length - start));
                return list;
            }
        }
        public int Count => Items.Count;
        public DocumentLine this[int index] => Items[index];
        public int IndexOf(int offset)
        {
            var items = Items;
            for (int i = items.Count - 1; i >= 0; i--) if (offset >= items[i].StartOffset) return i;
            return 0;
        }
        /// <summary>Deletes the line and its line terminator from the text.</summary>
        public void RemoveAt(int index)
        {
            var items = Items;
            var line = items[index];
            int end = index + 1 < items.Count ? items[index + 1].StartOffset : line.EndOffset;
            int start = index + 1 < items.Count || index == 0 ? line.StartOffset : items[index - 1].EndOffset;
            _Document.DeleteText(DocumentModificationType.Delete, start, end - start);
        }
        public IEnumerator<DocumentLine> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class DocumentModificationEventArgs : EventArgs
    {
        public DocumentModificationEventArgs(Document document, DocumentModificationType type) { Document = document; Modification = new DocumentModification(type); }
        public Document Document { get; }
        public DocumentModification Modification { get; }
        public bool IsProgrammaticTextReplacement => Modification.Type == DocumentModificationType.Custom || Modification.Type == DocumentModificationType.LoadFile;
    }
    public class DocumentModification
    {
        public DocumentModification(DocumentModificationType type) { Type = type; }
        public DocumentModificationType Type { get; }
    }
    public delegate void DocumentModificationEventHandler(object sender, DocumentModificationEventArgs e);

    /// <summary>The text model: the text, its lines, the language and the undo history.</summary>
    public class Document : IDisposable
    {
        string _Text = string.Empty;
        SyntaxLanguage _Language;

        public Document() { Lines = new DocumentLineCollection(this); UndoRedo = new UndoRedo(this); SpanIndicatorLayers = new SpanIndicatorLayerCollection(); LineIndicators = new LineIndicatorCollection(); Tokens = new TokenCollection(); }

        public string Text { get => _Text; set => SetText(DocumentModificationType.Custom, value); }
        public int Length => _Text.Length;
        public DocumentLineCollection Lines { get; }
        public UndoRedo UndoRedo { get; }
        public bool ReadOnly { get; set; }
        public bool Modified { get; set; }
        public string Filename { get; set; }
        public object Tag { get; set; }
        public object LanguageData { get; set; }
        public object SemanticParseData { get; set; }
        public bool LineModificationMarkingEnabled { get; set; }
        public CharacterCasing AutoCharacterCasing { get; set; }
        public DocumentOutlining Outlining { get; } = new DocumentOutlining();
        public bool AutoConvertTabsToSpaces { get; set; }
        public bool AutoTrimTrailingWhitespaceOnPaste { get; set; }
        public bool AutoTrimTrailingWhitespaceOnTextReplacement { get; set; }
        public bool AutoCaseCorrectEnabled { get; set; }
        public bool AutoCaseCorrectOnlyOnModification { get; set; }
        public int TabSize { get; set; } = 4;
        public bool SemanticParsingEnabled { get; set; } = true;
        public bool LexicalParsingEnabled { get; set; } = true;
        public SpanIndicatorLayerCollection SpanIndicatorLayers { get; }
        public LineIndicatorCollection LineIndicators { get; }
        public TokenCollection Tokens { get; }
        public SyntaxLanguage Language { get => _Language ?? (_Language = new SyntaxLanguage()); set { _Language = value; } }
        public void ResetLanguage() { _Language = null; }
        /// <summary>Loads a language definition (see DynamicSyntaxLanguage.LoadFromXml) as the document's language.</summary>
        public void LoadLanguageFromXml(Stream stream, int encryptionKey) { Language = DynamicSyntaxLanguage.LoadFromXml(stream, encryptionKey); }
        public void LoadLanguageFromXml(string path, int encryptionKey) { Language = DynamicSyntaxLanguage.LoadFromXml(path, encryptionKey); }
        /// <summary>False keeps the document to one line: line breaks are taken out of the text set.</summary>
        public bool Multiline { get; set; } = true;
        readonly Dictionary<int, LineIndicatorCollection> _LineIndicators = new Dictionary<int, LineIndicatorCollection>();
        internal class LineState { public Color BackColor = Color.Empty, BorderTopColor = Color.Empty, BorderBottomColor = Color.Empty; public object Tag; }
        readonly Dictionary<int, LineState> _LineStates = new Dictionary<int, LineState>();
        internal LineState GetLineState(int line) { if (!_LineStates.TryGetValue(line, out var st)) _LineStates[line] = st = new LineState(); return st; }
        internal LineIndicatorCollection GetLineIndicators(int line) { if (!_LineIndicators.TryGetValue(line, out var c)) _LineIndicators[line] = c = new LineIndicatorCollection(); return c; }

        public event DocumentModificationEventHandler TextChanged;
        public event DocumentModificationEventHandler TextChanging;
        public event EventHandler ModifiedChanged;

        internal void SetText(DocumentModificationType type, string text, bool undoable = true)
        {
            text = text ?? string.Empty;
            if (!Multiline) text = text.Replace("\r", string.Empty).Replace("\n", string.Empty);
            if (text == _Text) return;
            TextChanging?.Invoke(this, new DocumentModificationEventArgs(this, type));
            if (undoable) UndoRedo.Push(_Text);
            _Text = text;
            bool was = Modified;
            Modified = type != DocumentModificationType.LoadFile;
            TextChanged?.Invoke(this, new DocumentModificationEventArgs(this, type));
            if (was != Modified) ModifiedChanged?.Invoke(this, EventArgs.Empty);
        }

        public string GetSubstring(int offset, int length) => _Text.Substring(Math.Max(0, offset), Math.Max(0, Math.Min(length, _Text.Length - offset)));
        public string GetSubstring(TextRange range) => GetSubstring(range.FirstOffset, range.AbsoluteLength);
        public string GetText(LineTerminator lineTerminator) => ConvertTerminators(_Text, lineTerminator);
        public string GetTextAsHtml(HtmlExportType exportType, LineTerminator lineTerminator) => GetTextAsHtml(exportType, lineTerminator, null);
        /// <summary>
        /// exportType is ignored in this stub: the text is only HTML-encoded inside one pre block,
        /// with no colouring. The library's export writes the syntax highlighting as styles,
        /// class-based or inline as exportType chooses.
        /// </summary>
        public string GetTextAsHtml(HtmlExportType exportType, LineTerminator lineTerminator, string title)
            => ConvertTerminators("<html><head><title>" + System.Net.WebUtility.HtmlEncode(title ?? string.Empty) + "</title></head><body><pre>" + System.Net.WebUtility.HtmlEncode(_Text) + "</pre></body></html>", lineTerminator);
        /// <summary>
        /// The font argument is ignored in this stub, so the RTF carries no font or colour table.
        /// The library writes the text in the given font with its highlighting.
        /// </summary>
        public string GetTextAsRtf(Font font, LineTerminator lineTerminator) => GetTextAsRtf(lineTerminator);
        public void SaveFileAsRtf(string filename, Font font, LineTerminator lineTerminator) => SaveFileAsRtf(filename, lineTerminator);
        public string GetTextAsRtf(LineTerminator lineTerminator)
        {
            var sb = new StringBuilder(@"{\rtf1\ansi ");
            foreach (char c in ConvertTerminators(_Text, LineTerminator.Newline))
                if (c == '\n') sb.Append(@"\par ").Append(lineTerminator == LineTerminator.Newline ? "\n" : "\r\n");
                else if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c > 127) sb.Append(@"\u").Append((int)c).Append('?');
                else sb.Append(c);
            return sb.Append('}').ToString();
        }
        public void LoadFile(string filename) { Filename = filename; SetText(DocumentModificationType.LoadFile, File.ReadAllText(filename), false); UndoRedo.Clear(); Modified = false; }
        public void LoadFile(string filename, Encoding encoding) { Filename = filename; SetText(DocumentModificationType.LoadFile, File.ReadAllText(filename, encoding), false); UndoRedo.Clear(); Modified = false; }
        public void LoadFile(Stream stream, Encoding encoding) { using (var r = new StreamReader(stream, encoding)) SetText(DocumentModificationType.LoadFile, r.ReadToEnd(), false); UndoRedo.Clear(); Modified = false; }
        public void SaveFile(string filename, LineTerminator lineTerminator) { File.WriteAllText(filename, GetText(lineTerminator)); Modified = false; }
        public void SaveFile(string filename, Encoding encoding, LineTerminator lineTerminator) { File.WriteAllText(filename, GetText(lineTerminator), encoding); Modified = false; }
        public void SaveFile(Stream stream, Encoding encoding, LineTerminator lineTerminator) { var w = new StreamWriter(stream, encoding); w.Write(GetText(lineTerminator)); w.Flush(); }
        public void SaveFileAsHtml(string filename, HtmlExportType exportType, LineTerminator lineTerminator) => File.WriteAllText(filename, GetTextAsHtml(exportType, lineTerminator));
        public void SaveFileAsHtml(string filename, HtmlExportType exportType, LineTerminator lineTerminator, string title) => File.WriteAllText(filename, GetTextAsHtml(exportType, lineTerminator, title));
        public void SaveFileAsRtf(string filename, LineTerminator lineTerminator) => File.WriteAllText(filename, GetTextAsRtf(lineTerminator));
        public bool InsertText(DocumentModificationType type, int offset, string text) { if (ReadOnly) return false; offset = Math.Max(0, Math.Min(offset, _Text.Length)); SetText(type, _Text.Insert(offset, text ?? string.Empty)); return true; }
        public bool DeleteText(DocumentModificationType type, int offset, int length) { if (ReadOnly) return false; SetText(type, _Text.Remove(offset, length)); return true; }
        public bool ReplaceText(DocumentModificationType type, TextRange range, string text) { if (ReadOnly) return false; SetText(type, _Text.Remove(range.FirstOffset, range.AbsoluteLength).Insert(range.FirstOffset, text ?? string.Empty)); return true; }
        public bool AppendText(DocumentModificationType type, string text) => InsertText(type, _Text.Length, text);
        public bool AppendText(string text) => AppendText(DocumentModificationType.AppendText, text);
        public bool ReplaceText(DocumentModificationType type, int offset, int length, string text) => ReplaceText(type, new TextRange(offset, offset + length), text);
        public bool DeleteText(DocumentModificationType type, TextRange range) => DeleteText(type, range.FirstOffset, range.AbsoluteLength);
        public bool InsertText(int offset, string text) => InsertText(DocumentModificationType.InsertText, offset, text);
        public TextStatistics GetTextStatistics() => new TextStatistics(_Text, Lines.Count);
        public TextStream GetTextStream(int offset) => new TextStream(this, offset);
        public string GetWordText(int offset) { var r = GetWordTextRange(offset); return GetSubstring(r); }
        public TextRange GetWordTextRange(int offset)
        {
            int s = Math.Max(0, Math.Min(offset, _Text.Length)), e = s;
            while (s > 0 && (char.IsLetterOrDigit(_Text[s - 1]) || _Text[s - 1] == '_')) s--;
            while (e < _Text.Length && (char.IsLetterOrDigit(_Text[e]) || _Text[e] == '_')) e++;
            return new TextRange(s, e);
        }
        public int PositionToOffset(DocumentPosition position) { if (position.Line >= Lines.Count) return _Text.Length; var l = Lines[Math.Max(0, position.Line)]; return l.StartOffset + Math.Min(position.Character, l.Length); }
        public DocumentPosition OffsetToPosition(int offset) { int i = Lines.IndexOf(offset); return new DocumentPosition(i, offset - Lines[i].StartOffset); }
        public bool IsCharacterWhitespace(int offset) => offset >= 0 && offset < _Text.Length && char.IsWhiteSpace(_Text[offset]) && _Text[offset] != '\r' && _Text[offset] != '\n';
        public bool IsCharacterLineTerminator(int offset) => offset >= 0 && offset < _Text.Length && (_Text[offset] == '\r' || _Text[offset] == '\n');
        public void Reparse() { }
        public void Dispose() { }

        internal static string ConvertTerminators(string text, LineTerminator lineTerminator)
        {
            string n = text.Replace("\r\n", "\n").Replace('\r', '\n');
            return lineTerminator == LineTerminator.Newline ? n : n.Replace("\n", lineTerminator == LineTerminator.CarriageReturn ? "\r" : "\r\n");
        }
    }

    /// <summary>Whole-text snapshots: each change can be undone and redone.</summary>
    public class UndoRedo
    {
        readonly Document _Document;
        readonly Stack<string> _Undo = new Stack<string>(), _Redo = new Stack<string>();
        int _Group;
        internal UndoRedo(Document document) { _Document = document; }
        internal void Push(string text) { if (_Restoring) return; if (_Group > 1 && _Undo.Count > 0) return; _Undo.Push(text); _Redo.Clear(); if (_Group == 1) _Group = 2; }
        bool _Restoring;
        public bool CanUndo => _Undo.Count > 0 && !_Document.ReadOnly;
        public bool CanRedo => _Redo.Count > 0 && !_Document.ReadOnly;
        public bool Undo() { if (!CanUndo) return false; _Redo.Push(_Document.Text); _Restoring = true; try { _Document.SetText(DocumentModificationType.Undo, _Undo.Pop()); } finally { _Restoring = false; } return true; }
        public bool Redo() { if (!CanRedo) return false; _Undo.Push(_Document.Text); _Restoring = true; try { _Document.SetText(DocumentModificationType.Redo, _Redo.Pop()); } finally { _Restoring = false; } return true; }
        public void Clear() { _Undo.Clear(); _Redo.Clear(); }
        public void StartGroup() { _Group = 1; }
        public void StartGroup(DocumentModificationType type) => StartGroup();
        public void EndGroup() { _Group = 0; }
        public int UndoStackCount => _Undo.Count;
        public int RedoStackCount => _Redo.Count;
    }

    public class TextStatistics
    {
        readonly string _Text; readonly int _Lines;
        internal TextStatistics(string text, int lines) { _Text = text; _Lines = lines; }
        public int Characters => _Text.Length;
        public int Lines => _Lines;
        public int Words => _Text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;
        public int WhitespaceCharacters { get { int n = 0; foreach (char c in _Text) if (char.IsWhiteSpace(c)) n++; return n; } }
        public System.Data.DataTable ToDataTable()
        {
            var t = new System.Data.DataTable("TextStatistics");
            t.Columns.Add("Name"); t.Columns.Add("Value");
            t.Rows.Add("Lines", Lines); t.Rows.Add("Characters", Characters); t.Rows.Add("Words", Words); t.Rows.Add("Whitespace Characters", WhitespaceCharacters);
            return t;
        }
    }
}
