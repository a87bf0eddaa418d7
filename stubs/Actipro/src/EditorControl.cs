// Stand-in for the ActiproSoftware SyntaxEditor control, its views, selection, caret and
// find/replace (see SyntaxEditor.cs). The control shows the document text in a plain TextBox.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    public class SelectionEventArgs : EventArgs
    {
        public SelectionEventArgs(Selection selection) { Selection = selection; }
        public Selection Selection { get; }
        public Caret Caret => Selection.View.SyntaxEditor.Caret;
        public DocumentPosition DisplayCaretDocumentPosition => Caret.DocumentPosition;
    }
    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

    public class Selection
    {
        readonly EditorView _View;
        int _Start, _End;
        internal Selection(EditorView view) { _View = view; }
        public EditorView View => _View;
        public int StartOffset { get => _Start; set { _Start = _End = Clamp(value); Changed(); } }
        public int EndOffset { get => _End; set { _End = Clamp(value); Changed(); } }
        public int FirstOffset => Math.Min(_Start, _End);
        public int LastOffset => Math.Max(_Start, _End);
        public int Length => LastOffset - FirstOffset;
        public TextRange TextRange { get => new TextRange(_Start, _End); set => SelectRange(value); }
        public EditPosition StartEditPosition { get { var p = StartPosition; return new EditPosition(p.Line, p.Character); } set => StartOffset = _View.Document.PositionToOffset(new DocumentPosition(value.Line, value.Character)); }
        public EditPosition EndEditPosition { get { var p = EndPosition; return new EditPosition(p.Line, p.Character); } set => EndOffset = _View.Document.PositionToOffset(new DocumentPosition(value.Line, value.Character)); }
        public DocumentPosition StartPosition => _View.Document.OffsetToPosition(_Start);
        public DocumentPosition EndPosition => _View.Document.OffsetToPosition(_End);
        int Clamp(int o) => Math.Max(0, Math.Min(o, _View.Document.Length));
        public void SelectRange(int offset, int length) { _Start = Clamp(offset); _End = Clamp(offset + length); Changed(); }
        public void SelectRange(TextRange range) { _Start = Clamp(range.StartOffset); _End = Clamp(range.EndOffset); Changed(); }
        public void SelectAll() => SelectRange(0, _View.Document.Length);
        public void SelectNone() => StartOffset = _End;
        public void SelectToDocumentEnd() => EndOffset = _View.Document.Length;
        public bool Contains(int offset) => offset >= FirstOffset && offset < LastOffset;
        internal void Set(int start, int end) { _Start = Clamp(start); _End = Clamp(end); }
        void Changed() => _View.SyntaxEditor.OnSelectionChanged(this);
    }

    public class Caret
    {
        readonly SyntaxEditor _Editor;
        internal Caret(SyntaxEditor editor) { _Editor = editor; }
        public int Offset { get => _Editor.SelectedView.Selection.EndOffset; set => _Editor.SelectedView.Selection.StartOffset = value; }
        public DocumentPosition DocumentPosition { get => _Editor.Document.OffsetToPosition(Offset); set => Offset = _Editor.Document.PositionToOffset(value); }
        public DocumentPosition EditPosition { get => DocumentPosition; set => DocumentPosition = value; }
        public int CharacterColumn => DocumentPosition.Character;
        public DocumentLine DocumentLine => _Editor.Document.Lines[DocumentPosition.Line];
        /// <summary>
        /// This does nothing in this stub, so the view's first visible line stays where it is; the
        /// SyntaxEditor control scrolls the view until the caret can be seen.
        /// </summary>
        public void BringIntoView() { }
    }

    public class FindReplaceOptions
    {
        public string FindText { get; set; } = string.Empty;
        public string ReplaceText { get; set; } = string.Empty;
        public bool MatchCase { get; set; }
        public bool MatchWholeWord { get; set; }
        public bool SearchHiddenText { get; set; }
        public bool SearchInSelection { get; set; }
        public bool SearchUp { get; set; }
        public bool ChangeSelection { get; set; } = true;
        public FindReplaceSearchType SearchType { get; set; }
        internal Regex ToRegex()
        {
            string p = SearchType == FindReplaceSearchType.RegularExpression ? FindText
                : SearchType == FindReplaceSearchType.Wildcard ? Regex.Escape(FindText).Replace(@"\*", ".*").Replace(@"\?", ".").Replace(@"\#", @"\d")
                : Regex.Escape(FindText);
            if (MatchWholeWord) p = @"\b" + p + @"\b";
            return new Regex(p, MatchCase ? RegexOptions.Multiline : RegexOptions.Multiline | RegexOptions.IgnoreCase);
        }
    }

    public class FindReplaceResult
    {
        internal FindReplaceResult(TextRange range) { TextRange = range; }
        public TextRange TextRange { get; }
    }

    public class FindReplaceResultSet : IEnumerable
    {
        internal readonly List<FindReplaceResult> Items = new List<FindReplaceResult>();
        public int Count => Items.Count;
        public FindReplaceResult this[int index] => Items[index];
        public bool PastDocumentEnd { get; internal set; }
        public bool PastSearchStartOffset { get; internal set; }
        public bool ReplaceOccurred { get; internal set; }
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    /// <summary>Finds and replaces in the view's document, from the selection on.</summary>
    public class EditorViewFindReplace
    {
        readonly EditorView _View;
        internal EditorViewFindReplace(EditorView view) { _View = view; }
        TextRange Scope(FindReplaceOptions o) => o.SearchInSelection && _View.Selection.Length > 0 ? new TextRange(_View.Selection.FirstOffset, _View.Selection.LastOffset) : new TextRange(0, _View.Document.Length);
        Match Next(FindReplaceOptions o, int from, TextRange scope)
        {
            string text = _View.Document.Text;
            var rx = o.ToRegex();
            Match found = null;
            foreach (Match m in rx.Matches(text.Substring(0, scope.LastOffset)))
            {
                if (m.Index < scope.FirstOffset || m.Length == 0) continue;
                if (!o.SearchUp && m.Index >= from) return m;
                if (o.SearchUp && m.Index + m.Length <= from) found = m;
            }
            return found;
        }
        public FindReplaceResultSet Find(FindReplaceOptions options)
        {
            var rs = new FindReplaceResultSet();
            var scope = Scope(options);
            int from = options.SearchUp ? _View.Selection.FirstOffset : _View.Selection.LastOffset;
            Match m = Next(options, from, scope);
            if (m == null) { m = Next(options, options.SearchUp ? scope.LastOffset : scope.FirstOffset, scope); rs.PastSearchStartOffset = m != null; rs.PastDocumentEnd = m != null; }
            if (m != null)
            {
                rs.Items.Add(new FindReplaceResult(new TextRange(m.Index, m.Index + m.Length)));
                if (options.ChangeSelection) _View.Selection.SelectRange(m.Index, m.Length);
            }
            return rs;
        }
        public FindReplaceResultSet Replace(FindReplaceOptions options)
        {
            var sel = _View.Selection;
            var rx = options.ToRegex();
            if (sel.Length > 0)
            {
                Match m = rx.Match(_View.Document.Text, sel.FirstOffset, sel.Length);
                if (m.Success && m.Index == sel.FirstOffset && m.Length == sel.Length)
                {
                    string with = options.SearchType == FindReplaceSearchType.RegularExpression ? m.Result(options.ReplaceText) : options.ReplaceText;
                    _View.Document.ReplaceText(DocumentModificationType.Replace, new TextRange(sel.FirstOffset, sel.LastOffset), with);
                    sel.StartOffset = sel.FirstOffset + with.Length;
                    var rs = Find(options);
                    rs.ReplaceOccurred = true;
                    return rs;
                }
            }
            return Find(options);
        }
        public FindReplaceResultSet ReplaceAll(FindReplaceOptions options)
        {
            var rs = new FindReplaceResultSet();
            var scope = Scope(options);
            string text = _View.Document.Text;
            var rx = options.ToRegex();
            string part = text.Substring(scope.FirstOffset, scope.AbsoluteLength);
            string replaced = rx.Replace(part, m =>
            {
                rs.Items.Add(new FindReplaceResult(new TextRange(scope.FirstOffset + m.Index, scope.FirstOffset + m.Index + m.Length)));
                return options.SearchType == FindReplaceSearchType.RegularExpression ? m.Result(options.ReplaceText) : options.ReplaceText;
            });
            if (rs.Count > 0 && _View.Document.ReplaceText(DocumentModificationType.Replace, scope, replaced)) rs.ReplaceOccurred = true;
            return rs;
        }
        public FindReplaceResultSet MarkAll(FindReplaceOptions options)
        {
            var rs = new FindReplaceResultSet();
            foreach (Match m in options.ToRegex().Matches(_View.Document.Text)) rs.Items.Add(new FindReplaceResult(new TextRange(m.Index, m.Index + m.Length)));
            return rs;
        }
    }

    /// <summary>A view of the editor's document: selection, find/replace and the line editing commands.</summary>
    public class EditorView
    {
        internal EditorView(SyntaxEditor editor) { SyntaxEditor = editor; Selection = new Selection(this); FindReplace = new EditorViewFindReplace(this); }
        public SyntaxEditor SyntaxEditor { get; }
        public Document Document => SyntaxEditor.Document;
        public Selection Selection { get; }
        public EditorViewFindReplace FindReplace { get; }
        public int FirstVisibleDisplayLineIndex { get; set; }
        public int VisibleDisplayLineCount => Math.Max(1, SyntaxEditor.Height / Math.Max(1, SyntaxEditor.Font.Height));
        public string SelectedText
        {
            get => Document.GetSubstring(Selection.FirstOffset, Selection.Length);
            set => ReplaceSelectedText(DocumentModificationType.Replace, value);
        }
        public DocumentLine CurrentDocumentLine => Document.Lines[Document.Lines.IndexOf(Selection.EndOffset)];
        public int CurrentLine => Document.Lines.IndexOf(Selection.EndOffset);
        public Rectangle GetCharacterBounds(int offset) { var p = Document.OffsetToPosition(offset); int h = SyntaxEditor.Font.Height; return new Rectangle(p.Character * (h / 2), (p.Line - FirstVisibleDisplayLineIndex) * h, h / 2, h); }
        public Rectangle GetCharacterBounds(DocumentPosition position) => GetCharacterBounds(Document.PositionToOffset(position));
        public DocumentPosition OffsetToPosition(int offset) => Document.OffsetToPosition(offset);
        public int PositionToOffset(DocumentPosition position) => Document.PositionToOffset(position);
        public bool InsertText(string text) => ReplaceSelectedText(DocumentModificationType.Typing, text);
        public bool InsertText(DocumentModificationType type, string text) => ReplaceSelectedText(type, text);
        public bool ReplaceSelectedText(DocumentModificationType type, string text)
        {
            int first = Selection.FirstOffset;
            if (!Document.ReplaceText(type, new TextRange(first, Selection.LastOffset), text ?? string.Empty)) return false;
            Selection.StartOffset = first + (text ?? string.Empty).Length;
            return true;
        }
        public void SelectAll() => Selection.SelectAll();
        public bool GoToLine(int lineIndex)
        {
            if (lineIndex < 0 || lineIndex >= Document.Lines.Count) return false;
            Selection.StartOffset = Document.Lines[lineIndex].StartOffset;
            FirstVisibleDisplayLineIndex = Math.Max(0, lineIndex - VisibleDisplayLineCount / 2);
            return true;
        }
        public bool GoToLine(int lineIndex, int visibleLinesAbove) { if (!GoToLine(lineIndex)) return false; FirstVisibleDisplayLineIndex = Math.Max(0, lineIndex - visibleLinesAbove); return true; }
        public void EnsureVisible(int offset, bool center) => EnsureVisible(offset);
        public bool CanPaste => !Document.ReadOnly && Clipboard.ContainsText();
        public bool CanDelete => !Document.ReadOnly && (Selection.Length > 0 || Selection.EndOffset < Document.Length);
        public bool CanCut => !Document.ReadOnly && Selection.Length > 0;
        public bool CanCopy => Selection.Length > 0;
        public bool InsertFile(string filename) => ReplaceSelectedText(DocumentModificationType.Paste, System.IO.File.ReadAllText(filename));
        /// <summary>
        /// This is empty in this stub and does not scroll; the SyntaxEditor control scrolls the
        /// selected view to the caret.
        /// </summary>
        public void ScrollToCaret() { }
        public void EnsureVisible(int offset) { int line = Document.Lines.IndexOf(offset); if (line < FirstVisibleDisplayLineIndex || line >= FirstVisibleDisplayLineIndex + VisibleDisplayLineCount) FirstVisibleDisplayLineIndex = line; }
        public void EnsureVisible(DocumentPosition position) => EnsureVisible(Document.PositionToOffset(position));
        public bool GotoNextLineIndicator(string key) => GotoLineIndicator(key, 1);
        public bool GotoPreviousLineIndicator(string key) => GotoLineIndicator(key, -1);
        bool GotoLineIndicator(string key, int step)
        {
            int cur = CurrentLine, count = Document.Lines.Count;
            for (int i = cur + step; i >= 0 && i < count; i += step)
                foreach (LineIndicator li in Document.Lines[i].LineIndicators) if (li.Name == key) { GoToLine(i); return true; }
            return false;
        }

        TextRange SelectedLines() { int a = Document.Lines.IndexOf(Selection.FirstOffset), b = Document.Lines.IndexOf(Math.Max(Selection.FirstOffset, Selection.LastOffset - (Selection.Length > 0 ? 1 : 0))); return new TextRange(Document.Lines[a].StartOffset, Document.Lines[b].EndOffset); }
        bool MapLines(DocumentModificationType type, Func<string, string> map)
        {
            var r = SelectedLines();
            string[] lines = Document.GetSubstring(r).Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i < lines.Length; i++) lines[i] = map(lines[i]);
            string text = string.Join(Environment.NewLine, lines);
            if (!Document.ReplaceText(type, r, text)) return false;
            Selection.SelectRange(r.StartOffset, text.Length);
            return true;
        }
        string CommentPrefix => Document.Language?.LineCommentDelimiter ?? "//";
        public bool CommentLines(string delimiter) => MapLines(DocumentModificationType.Comment, l => delimiter + l);
        public bool UncommentLines(string delimiter) => MapLines(DocumentModificationType.Uncomment, l => { string t = l.TrimStart(); return t.StartsWith(delimiter) ? l.Substring(0, l.Length - t.Length) + t.Substring(delimiter.Length) : l; });
        public bool CommentLines() => MapLines(DocumentModificationType.Comment, l => CommentPrefix + l);
        public bool UncommentLines() => MapLines(DocumentModificationType.Uncomment, l => { string t = l.TrimStart(); return t.StartsWith(CommentPrefix) ? l.Substring(0, l.Length - t.Length) + t.Substring(CommentPrefix.Length) : l; });
        public bool Indent() => MapLines(DocumentModificationType.Indent, l => "\t" + l);
        public bool Outdent() => MapLines(DocumentModificationType.Outdent, l => l.StartsWith("\t") ? l.Substring(1) : l.StartsWith(new string(' ', Document.TabSize)) ? l.Substring(Document.TabSize) : l.TrimStart(' '));
        public bool TabifySelectedLines() => MapLines(DocumentModificationType.Tabify, l => { int n = 0; while (n < l.Length && l[n] == ' ') n++; return new string('\t', n / Document.TabSize) + new string(' ', n % Document.TabSize) + l.Substring(n); });
        public bool UntabifySelectedLines() => MapLines(DocumentModificationType.Untabify, l => { int n = 0; while (n < l.Length && l[n] == '\t') n++; return new string(' ', n * Document.TabSize) + l.Substring(n); });
        public bool ConvertTabsToSpaces() => MapLines(DocumentModificationType.ConvertTabsToSpaces, l => l.Replace("\t", new string(' ', Document.TabSize)));
        public bool ConvertSpacesToTabs() => MapLines(DocumentModificationType.ConvertSpacesToTabs, l => l.Replace(new string(' ', Document.TabSize), "\t"));
        /// <summary>Upper, Lower, or Normal for title case (each word capitalised).</summary>
        public bool ChangeCharacterCasing(CharacterCasing casing)
        {
            if (Selection.Length == 0) return false;
            string t = SelectedText;
            int s = Selection.StartOffset, e = Selection.EndOffset;
            bool ok = ReplaceSelectedText(DocumentModificationType.ChangeCharacterCasing, casing == CharacterCasing.Upper ? t.ToUpperInvariant() : casing == CharacterCasing.Lower ? t.ToLowerInvariant() : System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(t.ToLowerInvariant()));
            Selection.Set(s, e);
            return ok;
        }
        public bool ToggleCharacterCasing()
        {
            if (Selection.Length == 0) return false;
            var chars = SelectedText.ToCharArray();
            for (int i = 0; i < chars.Length; i++) chars[i] = char.IsUpper(chars[i]) ? char.ToLowerInvariant(chars[i]) : char.ToUpperInvariant(chars[i]);
            int s = Selection.StartOffset, e = Selection.EndOffset;
            bool ok = ReplaceSelectedText(DocumentModificationType.ChangeCharacterCasing, new string(chars));
            Selection.Set(s, e);
            return ok;
        }
        public bool CopyToClipboard() { if (Selection.Length == 0) return false; Clipboard.SetText(SelectedText); return true; }
        public bool CutToClipboard() { if (Selection.Length == 0 || Document.ReadOnly) return false; Clipboard.SetText(SelectedText); return ReplaceSelectedText(DocumentModificationType.Delete, string.Empty); }
        public bool PasteFromClipboard() { if (!Clipboard.ContainsText()) return false; return ReplaceSelectedText(DocumentModificationType.Paste, Clipboard.GetText()); }
        public bool Delete() { if (Document.ReadOnly) return false; if (Selection.Length == 0) { if (Selection.EndOffset >= Document.Length) return false; Selection.EndOffset = Selection.StartOffset + 1; } return ReplaceSelectedText(DocumentModificationType.Delete, string.Empty); }
        public void InsertSurroundingText(string before, string after) => ReplaceSelectedText(DocumentModificationType.Typing, before + SelectedText + after);
        public object Tag { get; set; }
    }

    public class EditorViewEventArgs : EventArgs
    {
        public EditorViewEventArgs(EditorView view) { View = view; }
        public EditorView View { get; }
    }

    public class HitTestResult
    {
        public Point Point { get; set; }
        public SyntaxEditorHitTestTarget Target { get; set; }
        public DocumentLine DocumentLine { get; set; }
        public int Offset { get; set; }
        public EditorView View { get; set; }
        public Token Token { get; set; }
    }

    public class EditorViewMouseEventArgs : MouseEventArgs
    {
        public EditorViewMouseEventArgs(EditorView view, MouseEventArgs e, HitTestResult hit) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { View = view; HitTestResult = hit; }
        public EditorView View { get; }
        public HitTestResult HitTestResult { get; }
        public bool Cancel { get; set; }
    }
    public delegate void EditorViewMouseEventHandler(object sender, EditorViewMouseEventArgs e);

    /// <summary>The editor control: a document, one selected view and a caret, shown in a TextBox.</summary>
    [ToolboxItem(true)]
    public class SyntaxEditor : Control
    {
        Document _Document;
        readonly TextBox _Box;
        bool _Syncing;

        public SyntaxEditor()
        {
            _Box = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both, WordWrap = false, AcceptsTab = true, BorderStyle = BorderStyle.None, Font = new Font(FontFamily.GenericMonospace, 9f) };
            Controls.Add(_Box);
            SelectedView = new EditorView(this);
            Caret = new Caret(this);
            IntelliPrompt = new IntelliPrompt(this);
            PrintSettings = new PrintSettings();
            Document = new Document();
            _Box.TextChanged += (s, e) => { if (!_Syncing && _Box.Text != Document.Text) Document.SetText(DocumentModificationType.Typing, _Box.Text); };
            _Box.KeyUp += (s, e) => OnKeyUp(e);
            _Box.KeyDown += (s, e) => OnKeyDown(e);
            _Box.MouseUp += (s, e) => { SyncSelectionFromBox(); OnMouseUp(e); };
            _Box.MouseDown += (s, e) => OnMouseDown(e);
            _Box.GotFocus += (s, e) => OnGotFocus(e);
            _Box.LostFocus += (s, e) => OnLostFocus(e);
        }

        void SyncSelectionFromBox() { SelectedView.Selection.Set(_Box.SelectionStart, _Box.SelectionStart + _Box.SelectionLength); }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Document Document
        {
            get => _Document;
            set
            {
                if (_Document != null) _Document.TextChanged -= Document_TextChanged;
                _Document = value ?? new Document();
                _Document.TextChanged += Document_TextChanged;
                SyncBox();
            }
        }
        void Document_TextChanged(object sender, DocumentModificationEventArgs e)
        {
            SyncBox();
            DocumentTextChanged?.Invoke(this, e);
            UserInterfaceUpdate?.Invoke(this, EventArgs.Empty);
        }
        void SyncBox() { _Syncing = true; try { if (_Box.Text != _Document.Text) _Box.Text = _Document.Text; _Box.ReadOnly = _Document.ReadOnly; } finally { _Syncing = false; } }

        [Browsable(false)] public EditorView SelectedView { get; }
        [Browsable(false)] public Caret Caret { get; }
        [Browsable(false)] public IntelliPrompt IntelliPrompt { get; }
        [Browsable(false)] public PrintSettings PrintSettings { get; }
        public override string Text { get => _Document.Text; set => _Document.Text = value; }
        public SyntaxEditorSplitType SplitType { get; set; }
        public bool HasHorizontalSplit { get; set; }
        public bool HasVerticalSplit { get; set; }
        public bool HasMultipleViews => HasHorizontalSplit || HasVerticalSplit;
        public bool OverwriteMode { get => _Overwrite; set { if (_Overwrite == value) return; _Overwrite = value; OverwriteModeChanged?.Invoke(this, EventArgs.Empty); } }
        bool _Overwrite;
        public bool IndicatorMarginVisible { get; set; } = true;
        public int IndicatorMarginWidth { get; set; } = 16;
        public List<EditorViewButtonCommand> ScrollBarBottomButtons { get; } = new List<EditorViewButtonCommand>();
        public AutoReplaceEntryCollection AutoReplace { get; } = new AutoReplaceEntryCollection();
        public bool LineNumberMarginVisible { get; set; }
        public int SelectionMarginWidth { get; set; }
        public bool UserMarginVisible { get; set; }
        public int UserMarginWidth { get; set; }
        public bool BracketHighlightingVisible { get; set; }
        public bool BracketHighlightingInclusive { get; set; }
        public bool CurrentLineHighlightingVisible { get; set; }
        public bool IndentationGuidesVisible { get; set; }
        public IndentType IndentType { get; set; }
        public bool DefaultContextMenuEnabled { get; set; } = true;
        public bool AcceptsTab { get => _Box.AcceptsTab; set => _Box.AcceptsTab = value; }
        public bool AllowDrag { get; set; }
        public bool DragDropTextReselectEnabled { get; set; }
        public bool KeyPressTriggersEnabled { get; set; } = true;
        public bool AutoReplaceTriggersEnabled { get; set; }
        public bool LineModificationMarkingEnabled { get; set; }
        public WordWrapType WordWrap { get => _Box.WordWrap ? WordWrapType.Word : WordWrapType.None; set => _Box.WordWrap = value != WordWrapType.None; }
        public ScrollBarType ScrollBarType { get => _ScrollBarType; set { _ScrollBarType = value; _Box.ScrollBars = value == ScrollBarType.Both ? ScrollBars.Both : value == ScrollBarType.Horizontal ? ScrollBars.Horizontal : value == ScrollBarType.Vertical ? ScrollBars.Vertical : ScrollBars.None; } }
        ScrollBarType _ScrollBarType = ScrollBarType.Both;
        public bool Modified { get => _Document.Modified; set => _Document.Modified = value; }
        public new bool Focused => base.Focused || _Box.Focused;

        /// <summary>
        /// In this stub only the line is found from the point: Offset is always the start of that
        /// line, whatever the X position. Target is the indicator margin for X below 16 when that
        /// margin is visible, and the text area otherwise. The SyntaxEditor control resolves the
        /// character under the point and its other margins.
        /// </summary>
        public HitTestResult HitTest(Point point)
        {
            var hit = new HitTestResult { Point = point, View = SelectedView, Target = point.X < 16 && IndicatorMarginVisible ? SyntaxEditorHitTestTarget.IndicatorMargin : SyntaxEditorHitTestTarget.TextArea };
            int line = SelectedView.FirstVisibleDisplayLineIndex + point.Y / Math.Max(1, Font.Height);
            if (line < _Document.Lines.Count) { hit.DocumentLine = _Document.Lines[line]; hit.Offset = hit.DocumentLine.StartOffset; hit.Token = _Document.GetTextStream(hit.Offset).Token; }
            return hit;
        }
        /// <summary>
        /// The print and print preview methods do nothing in this stub, so no dialog appears and
        /// nothing is printed; the SyntaxEditor control prints the document and can show the print
        /// or preview dialog.
        /// </summary>
        public void Print(bool showDialog) { }
        public void Print(bool showDialog, bool useExtendedDialog) { }
        public void PrintPreview() { }
        /// <summary>
        /// Painting is not held back here, because the TextBox keeps drawing. ResumePainting only
        /// invalidates the control, while the SyntaxEditor control defers its drawing until
        /// painting is resumed.
        /// </summary>
        public void SuspendPainting() { }
        public void ResumePainting() { Invalidate(); }
        public new void Refresh() => base.Refresh();
        public new void Select() { base.Select(); _Box.Focus(); }

        internal void OnSelectionChanged(Selection selection)
        {
            _Box.Select(Math.Min(selection.FirstOffset, _Box.TextLength), Math.Min(selection.Length, Math.Max(0, _Box.TextLength - selection.FirstOffset)));
            SelectionChanged?.Invoke(this, new SelectionEventArgs(selection));
        }

        /// <summary>
        /// Only SelectionChanged, DocumentTextChanged, UserInterfaceUpdate and OverwriteModeChanged
        /// are raised in this stub. Handlers attached to the other events, such as
        /// DocumentTextChanging, ViewMouseDown or TriggerActivated, never run here, whereas the
        /// SyntaxEditor control raises them as the user types, clicks and scrolls.
        /// </summary>
        public event SelectionEventHandler SelectionChanged;
        public event DocumentModificationEventHandler DocumentTextChanged;
        public event DocumentModificationEventHandler DocumentTextChanging;
        public event EventHandler OverwriteModeChanged;
        public event EventHandler UserInterfaceUpdate;
        public event EventHandler DocumentModifiedChanged;
        public event EventHandler DocumentSyntaxLanguageLoaded;
        public event TriggerEventHandler TriggerActivated;
        public event KeyTypedEventHandler KeyTyped;
        public event AutoReplaceEventHandler AutoReplacePerformed;
        public event CancelEventHandler IntelliPromptMemberListClosed;
        public event EventHandler IntelliPromptMemberListSelectedItemChanged;
        public event EditorViewMouseEventHandler TokenMouseEnter;
        public event EditorViewMouseEventHandler TokenMouseLeave;
        public event EditorViewMouseEventHandler ViewMouseDown;
        public event EditorViewMouseEventHandler ViewMouseUp;
        public event EditorViewMouseEventHandler ViewMouseMove;
        public event EditorViewMouseEventHandler ViewMouseHover;
        public event EditorViewEventHandler ViewSplitAdded;
        public event EditorViewEventHandler SelectedViewChanged;
        public event EditorViewEventHandler ViewVerticalScroll;
        public event EditorViewEventHandler ViewHorizontalScroll;
        public event UserMarginPaintEventHandler UserMarginPaint;
        public event EditorViewButtonLinkEventHandler ViewButtonLinkClicked;
    }

    public class EditorViewButtonLinkEventArgs : EventArgs
    {
        public EditorViewButtonLinkEventArgs(EditorViewButtonLink link) { Link = link; }
        public EditorViewButtonLink Link { get; }
    }
    public class UserMarginPaintEventArgs : EventArgs
    {
        public UserMarginPaintEventArgs(Graphics graphics, Rectangle bounds, DocumentLine line) { Graphics = graphics; Bounds = bounds; DocumentLine = line; }
        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public DocumentLine DocumentLine { get; }
    }
    public delegate void UserMarginPaintEventHandler(object sender, UserMarginPaintEventArgs e);

    public delegate void EditorViewButtonLinkEventHandler(object sender, EditorViewButtonLinkEventArgs e);
    public delegate void EditorViewEventHandler(object sender, EditorViewEventArgs e);

    /// <summary>A button shown at the end of a view's scroll bar.</summary>
    public class EditorViewButtonCommand
    {
        public EditorViewButtonCommand(string name, Image image) { Name = name; Image = image; }
        public string Name { get; }
        public Image Image { get; set; }
        public string ToolTipText { get; set; }
    }

    public class EditorViewButtonLink
    {
        public EditorViewButtonLink(EditorView view, EditorViewButtonCommand command) { View = view; Command = command; }
        public EditorView View { get; }
        public EditorViewButtonCommand Command { get; }
    }

    public class PrintSettings
    {
        public string DocumentTitle { get; set; }
        public bool LineNumberMarginVisible { get; set; }
        public bool WordWrapGlyphVisible { get; set; }
        public System.Drawing.Printing.PrintDocument PrintDocument { get; } = new System.Drawing.Printing.PrintDocument();
    }
}
