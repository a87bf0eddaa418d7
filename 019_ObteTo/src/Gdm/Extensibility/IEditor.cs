/*
 * Declares the contract that extensibility code uses to drive a text editor built on the
 * ActiproSoftware SyntaxEditor control. It exposes the underlying control and its document, view,
 * selection, caret and undo history, along with higher-level editing operations. Many commands,
 * such as the edit, formatting and IntelliSense-style ones, have a Can property that callers can
 * check before invoking them. Text moves in and out as strings, files or streams, and can be
 * exported as HTML or RTF.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// Callers can work through the raw SyntaxEditor, Document and View objects as well as through
	/// the wrapper members below.
	/// </summary>
	public interface IEditor
	{
		SyntaxEditor SyntaxEditor { get; }
		Document Document { get; }
		EditorView View { get; }
		Selection Selection { get; }
		bool Initialized { get; }
		bool ReadOnly { get; set; }
		string Text { get; set; }
		bool Changed { get; set; }
		SyntaxEditorSplitType SplitType { get; set; }
		bool SplitView { get; set; }
		bool ChangeTracking { get; set; }
		bool HasText { get; }
		bool HasSelection { get; }
		bool CanGoToLine { get; }
		bool ContainsFocus { get; }
		bool Focused { get; }
		void AppendText(string text);
		void InsertText(string text);
		void InsertFile(string filename);
		void ReplaceText(string text);
		void LoadFile(string filename);
		/// <summary>
		/// The encoding overloads take the encoding from the caller, unlike the filename-only
		/// LoadFile.
		/// </summary>
		void LoadFile(string filename, Encoding encoding);
		void LoadFile(Stream stream, Encoding encoding);
		/// <summary>
		/// Every save, export and GetText member takes an explicit LineTerminator, so the caller
		/// chooses the output line endings.
		/// </summary>
		void SaveFile(string filename, LineTerminator lineTerminator);
		void SaveFile(string filename, Encoding encoding, LineTerminator lineTerminator);
		void SaveFileAsHtml(string filename, HtmlExportType exportType, LineTerminator lineTerminator);
		void SaveFileAsHtml(string filename, HtmlExportType exportType, LineTerminator lineTerminator, string title);
		void SaveFileAsRtf(string filename, LineTerminator lineTerminator);
		string GetText(LineTerminator lineTerminator);
		string GetTextAsHtml(HtmlExportType exportType, LineTerminator lineTerminator);
		string GetTextAsHtml(HtmlExportType exportType, LineTerminator lineTerminator, string title);
		string GetTextAsRtf(LineTerminator lineTerminator);
		TextStatistics GetTextStatistics();
		void Select();
		void Clear();
		/// <summary>
		/// BeginUpdate and EndUpdate are declared as a pair to bracket a batch of changes, so each
		/// BeginUpdate call should be matched by EndUpdate.
		/// </summary>
		void BeginUpdate();
		void EndUpdate();
		void GoToLine();
		void GoToLine(int line);
		void EnsureVisible(int offset);
		void SelectAll();
		void Print(bool showDialog);
		void Print(bool showDialog, bool useExtendedDialog);
		void PrintPreview();
		void Comment();
		void Uncomment();
		void Indent();
		void Unindent();
		void Tabify();
		void Untabify();
		void FormatDocument();
		void FormatSelection();
		void ChangeCase(CharacterCasing casing);
		void ToggleCase();
		void ConvertSpacesToTabs();
		void ConvertTabsToSpaces();
		void CopyToClipboard();
		void PasteFromClipboard();
		bool CanComment { get; }
		bool CanIndent { get; }
		bool CanTabify { get; }
		bool CanFormatDocument { get; }
		bool CanFormatSelection { get; }
		bool CanChangeCase { get; }
		void Undo();
		void Redo();
		void Cut();
		void Copy();
		void Paste();
		void Delete();
		bool CanUndo { get; }
		bool CanRedo { get; }
		bool CanCut { get; }
		bool CanCopy { get; }
		bool CanPaste { get; }
		bool CanDelete { get; }
		UndoRedo UndoRedo { get; }
		/// <summary>
		/// The caret position comes back as a Point, while SetCaretOffset takes the line and column
		/// as two separate integers.
		/// </summary>
		System.Drawing.Point GetCaretPosition();
		void SetCaretOffset(int line, int column);
		Caret Caret { get; }
		int CurrentColumn { get; }
		int CurrentLine { get; }
		bool OverwriteMode { get; set; }
		bool ShowIndicatorMargin { get; set; }
		void ShowInsertSnippet();
		void ShowCompleteWord();
		void ShowQuickInfo();
		void ShowParameterInfo();
		void ShowMemberList();
		bool CanInsertSnippet { get; }
		bool CanCompleteWord { get; }
		bool CanShowQuickInfo { get; }
		bool CanShowParameterInfo { get; }
		bool CanShowMemberList { get; }

		event EventHandler OverwriteModeChanged;
		event EventHandler SelectionChanged;
		event EventHandler TextChanged;
		event EventHandler TextUpdate;
	}
}
