using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.Xml;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Base of the editor contexts (code, script, XML) and the helpers every editor shares:
    /// go-to-line, the split view, the keyboard context menu, language loading and the token
    /// under an offset.
    /// </summary>
    public class EditorContext
    {
        #region VariableInfo

        /// <summary>A variable found in a script: its name and its type, as a Type or only as text.</summary>
        public class VariableInfo
        {
            public VariableInfo(string name)
            {
                Name = name;
            }

            public VariableInfo(string name, Type type) : this(name)
            {
                Type = type;
            }

            public VariableInfo(string name, string typeName) : this(name)
            {
                _TypeName = typeName;
            }

            private readonly string _TypeName;

            public string Name { get; }

            public Type Type { get; }

            public bool HasType => Type != null;

            public string TypeName => Type != null ? Type.Name : _TypeName;

            public string Value { get; set; }
        }

        #endregion

        #region StreamInfo

        /// <summary>A token stream positioned on a token, the token's range and the member chain read there.</summary>
        public class StreamInfo
        {
            public StreamInfo()
            {
            }

            public StreamInfo(TextStream stream, TextRange range)
            {
                Stream = stream;
                Range = range;
            }

            public TextStream Stream { get; }

            public TextRange Range { get; }

            public string Map { get; set; }
        }

        #endregion

        #region Parsers

        private static Regex _QuotedStringParser;

        /// <summary>Matches a double-quoted string with backslash escapes.</summary>
        public static Regex QuotedStringParser => _QuotedStringParser ?? (_QuotedStringParser = new Regex("\"(?:[^\"\\\\]|\\\\.)*\"", RegexOptions.Compiled));

        #endregion

        #region Methods

        /// <summary>The token at the offset, or the one just before it when the offset is past an identifier's end.</summary>
        public static StreamInfo GetStreamInfo(Document document, int offset)
        {
            if (offset > 0 && (offset >= document.Length || !(char.IsLetterOrDigit(document.Text[offset]) || document.Text[offset] == '_'))) offset--;
            TextStream stream = document.GetTextStream(offset);
            return new StreamInfo(stream, stream.Token.TextRange) { Map = stream.TokenText };
        }

        /// <summary>The language for a lexer kind; None, Default and Custom are plain text.</summary>
        public static SyntaxLanguage LoadSyntaxLanguage(SyntaxLanguageLexier language)
        {
            switch (language)
            {
                case SyntaxLanguageLexier.Xml:
                    return new XmlSyntaxLanguage();
                case SyntaxLanguageLexier.None:
                case SyntaxLanguageLexier.Custom:
                    return new SyntaxLanguage();
                default:
                    return new SyntaxLanguage(language.ToString());
            }
        }

        public static void ShowGoToLine(SyntaxEditor editor)
        {
            ShowGoToLine(editor, null);
        }

        /// <summary>Asks for a line number (1 to the line count) and moves the caret there.</summary>
        public static void ShowGoToLine(SyntaxEditor editor, IWin32Window owner)
        {
            if (editor == null) return;
            int count = editor.Document.Lines.Count;
            string answer = Microsoft.VisualBasic.Interaction.InputBox($"Line number (1 - {count}):", "Go To Line", (editor.Caret.DocumentPosition.Line + 1).ToString());
            if (int.TryParse(answer, out int line) && line >= 1 && line <= count)
            {
                editor.SelectedView.GoToLine(line - 1);
                editor.Focus();
            }
        }

        /// <summary>Whether the editor shows its split, in the direction its SplitType gives.</summary>
        public static bool GetSplitView(SyntaxEditor editor)
        {
            return editor != null && (editor.HasHorizontalSplit || editor.HasVerticalSplit);
        }

        public static void SetSplitView(SyntaxEditor editor, bool value)
        {
            if (editor == null) return;
            if (editor.SplitType == SyntaxEditorSplitType.Vertical || editor.SplitType == SyntaxEditorSplitType.DualVertical)
                editor.HasVerticalSplit = value;
            else
                editor.HasHorizontalSplit = value;
        }

        /// <summary>Opens the context menu from the keyboard: calls the mouse-up handler with a right click at the caret.</summary>
        public static void SimulateMenuEvent(SyntaxEditor editor, KeyEventArgs e, MouseEventHandler handler)
        {
            if (editor == null || handler == null) return;
            Rectangle bounds = editor.SelectedView.GetCharacterBounds(editor.Caret.Offset);
            handler(editor, new MouseEventArgs(MouseButtons.Right, 1, bounds.Left, bounds.Bottom, 0));
            e.Handled = true;
        }

        /// <summary>As SimulateMenuEvent(editor, e, handler), for a handler that takes only the mouse arguments (an OnMouseUp override).</summary>
        public static void SimulateMenuEvent(SyntaxEditor editor, KeyEventArgs e, Action<MouseEventArgs> handler)
        {
            if (handler == null) return;
            SimulateMenuEvent(editor, e, (sender, args) => handler(args));
        }

        /// <summary>The member list images (one per reflection member kind); blank placeholders here.</summary>
        public static ImageList NewReflectionImageList()
        {
            var list = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
            for (int i = 0; i < 40; i++) list.Images.Add(new Bitmap(16, 16));
            return list;
        }

        /// <summary>Gives the editor the window colours of the current theme.</summary>
        public static void ApplyTheme(SyntaxEditor editor)
        {
            if (editor == null) return;
            editor.BackColor = SystemColors.Window;
            editor.ForeColor = SystemColors.WindowText;
        }

        #endregion
    }
}
