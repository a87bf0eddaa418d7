namespace ObteTo.Gdm.Extensibility
{
	using System;
	using System.Linq;
	using System.Text;
	using System.ComponentModel;
	using System.Windows.Forms;
	using ObteTo.Gdm;
	using ObteTo.Gdm.Core;
	using ObteTo.Gdm.Settings;
	using ObteTo.Gdm.Dialogs;
	using ObteTo.Gdm.Controls;
	using XtremeCommandBars;
	using XtremeReportControl;

	using ActiproSoftware.Shared;
	using ActiproSoftware.WinUICore;
	using ActiproSoftware.Products;
	using ActiproSoftware.Products.Shared;
	using ActiproSoftware.SyntaxEditor;
	using ActiproSoftware.SyntaxEditor.Addons.DotNet;
	using ActiproSoftware.SyntaxEditor.Addons.Html;
	using ActiproSoftware.SyntaxEditor.Addons.Web;
	using ActiproSoftware.SyntaxEditor.Addons.Xml;

	public partial class ScriptEditor
	{
        Caret IEditor.Caret
		{
			get { return this.Caret; }
		}

		/// <summary> Gets a reference to the caret; can be <see langword="null" />
		/// (<see langword="Nothing" /> in Visual Basic).
		/// </summary>
		[Browsable(false)]
		protected Caret Caret
		{
			get { return this._Caret; }
		}

		/// <summary> Gets the column position where the insertion point exists within
		/// a <see cref="ScriptEditor">script editor</see>.
		/// </summary>
		[Browsable(false)]
		public int CurrentColumn
		{
			// The caret column is zero-based, so one is added to report a one-based column.
			get { return this.Caret.CharacterColumn + 1; }
		}

		/// <summary> Gets the line position where the insertion point exists within
		/// a <see cref="ScriptEditor">script editor</see>.
		/// </summary>
		[Browsable(false)]
		public int CurrentLine
		{
			// The edit position line is zero-based; the reported line is one-based.
			get { return this.Caret.EditPosition.Line + 1; }
		}

		/// <summary> Gets or sets the overwrite mode.
		/// </summary>
		/// <example>OverwriteMode = !OverwriteMode
		/// </example>
		[Browsable(false)]
		public bool OverwriteMode
		{
			get
			{
				return this.SyntaxEditor1.OverwriteMode;
			}
			set
			{
                this.SyntaxEditor1.OverwriteMode = value;
			}
		}

		/// <summary> Gets whether the current entity can goto a specified line/offset.
		/// </summary>
		[Browsable(false)]
		public bool CanGoToLine
		{
			// A document with a single line gives nowhere else to go, so the command is disabled.
			get { return this._Document.Lines.Count > 1;	}
		}

		/// <summary> Gets whether there is a selection.
		/// </summary>
		[Browsable(false)]
		public bool HasSelection
		{
			get { return this.View.Selection.Length > 0;	}
		}

		/// <summary>
		/// Gets whether comment line operation can be performed in the editor.
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public bool CanComment
		{
			// Both Comment and Uncomment are enabled only with a non-empty selection in an
			// editable document.
			get { return this.View.Selection.Length > 0 && !this._Document.ReadOnly;	}
		}

		/// <summary>
		/// Comments out all the lines containing any selected text.
		/// </summary>
		public void Comment()
		{
			this.View.CommentLines();
		}

		/// <summary>
		/// Uncomments all the lines containing any selected text.
		/// </summary>
		public void Uncomment()
		{
			this.View.UncommentLines();
		}

		/// <summary>
		/// Gets whether an indent can be performed in the editor.
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public bool CanIndent
		{
			// Indenting is disabled when the selection starts at the very end of the document,
			// such as an empty document.
			get { return this.View.Selection.StartOffset < this.Document.Length && !this._Document.ReadOnly; }
		}

		/// <summary>
		/// Indents all the lines containing any selected member or the current line when no text is selected.
		/// </summary>
		public void Indent()
		{
			this.View.Indent();
		}

		/// <summary>
		/// Unindents all the lines containing any selected member or the current line when no text is selected.
		/// </summary>
		public void Unindent()
		{
			this.View.Outdent();
		}

		/// <summary>
		/// Gets whether <see cref="Tabify" /> can be performed in the editor.
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public bool CanTabify
		{
			get { return this.View.Selection.Length > 0 && !this._Document.ReadOnly; }
		}

		/// <summary>
		/// Converts leading spaces to tabs for all the lines containing at least one selected member.
		/// </summary>
		public void Tabify()
		{
			this.View.TabifySelectedLines();
		}

		/// <summary>
		/// Converts leading tabs to spaces for all the lines containing at least one selected member.
		/// </summary>
		public void Untabify()
		{
			this.View.UntabifySelectedLines();
		}

		/// <summary>
		/// Gets whether <see cref="ChangeCase(CharacterCasing)" /> can be performed in the editor.
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public bool CanChangeCase
		{
			get { return this.View.Selection.Length > 0 && !this._Document.ReadOnly;	}
		}

		/// <summary>
		/// Changes the case of all the characters included in the selection.
		/// </summary>
		/// <example>ChangeCase(CharacterCasing.Upper);
		/// </example>
		public void ChangeCase(CharacterCasing casing)
		{
			// The sentinel values compared here must match those ExecCommand passes for the toggle
			// and invert commands.
			if (casing==Enum<CharacterCasing>.Convert(-1))
			{
				// The range is saved first because assigning SelectedText replaces the selection,
				// and it is restored afterwards so the same text stays selected.
				var r = this.View.Selection.TextRange;

				// Assumes a non-empty selection; callers should check CanChangeCase first.
				this.View.SelectedText = this.View.SelectedText.ToSentenceCase();
				this.View.Selection.SelectRange(r);
			}
			else if (casing==Enum<CharacterCasing>.Convert(-2))
			{
				this.View.ToggleCharacterCasing();
			}
			else this.View.ChangeCharacterCasing(casing);
		}

		/// <summary>
		/// Toggles the case of all the characters included in the selection.
		/// </summary>
		public void ToggleCase()
		{
			this.View.ToggleCharacterCasing();
		}

		private void SetText(string text)
		{
			// The previous read-only state is saved so text can be set even on a read-only
			// document and the state put back afterwards.
			bool oro = this.Document.ReadOnly;

			this.Document.ReadOnly = false;
			// The document is emptied first, so inserting the trimmed text as the selection fills
			// it from offset 0.
			this.Document.Text = null;
			this.View.SelectedText = Strings.TrimWhitespaces(text);
			// The undo history is cleared so the loaded text cannot be undone back to the previous
			// content.
			this.Document.UndoRedo.Clear();
			// The caret is put back on the first line after loading.
			this.View.GoToLine(0);
			this.Document.ReadOnly = oro;
		}

		/// <summary>
		/// Gets whether a document can be formatted.
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public bool CanFormatDocument
		{
			// Formatting requires an editable document and a language that supports it; a null
			// language disables it.
			get { return !this._Document.ReadOnly && this._Document.Language != null && this._Document.Language.FormattingSupported; }
		}

		/// <summary>
		/// Gets whether an selection can be formatted.
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public bool CanFormatSelection
		{
			// Selection formatting adds the requirement of a non-empty selection to the document
			// rules.
			get { return !this._Document.ReadOnly && this._Document.Language != null && this._Document.Language.FormattingSupported && this.HasSelection; }
		}

		/// <summary>
		/// When supported by a language, applies language-defined source code formatting rules
		/// to the entire document, producing a well-formatted document that uses line indents,
		/// balanced blocks of code, inside spaces and so on to create an organized and readable
		/// document.
		/// </summary>
		public void FormatDocument()
		{
			if (this.CanFormatDocument)
			{
				this._Document.Language.FormatDocument(this._Document);
			}
		}

		/// <summary>
		/// When supported by a language, applies language-defined source code formatting rules
		/// to the selection, producing a well-formatted document that uses line indents,
		/// balanced blocks of code, inside spaces and so on to create an organized and readable
		/// selection.
		/// </summary>
		public void FormatSelection()
		{
			if (this.CanFormatSelection)
			{
				this._Document.Language.FormatSelection(this.SyntaxEditor1);
			}
		}

		/// <summary>
		/// Converts all consecutive spaces in the output text to tab characters, equal to
		/// the tab size of the <see cref="Document">document</see>.
		/// </summary>
		public void ConvertSpacesToTabs()
		{
			this.View.ConvertSpacesToTabs();
		}

		/// <summary>
		/// Converts all tab characters in the output text to the number of spaces equal to
		/// the tab size of the <see cref="Document">document</see>.
		/// </summary>
		public void ConvertTabsToSpaces()
		{
			this.View.ConvertTabsToSpaces();
		}

		/// <summary> Copies the selection to the clipboard.
		/// </summary>
		public void CopyToClipboard()
		{
            this.View.CopyToClipboard();
		}

		/// <summary> Pastes the contents of the clipboard.
		/// </summary>
		public void PasteFromClipboard()
		{
            this.View.PasteFromClipboard();
		}

		/// <summary>
		/// Deletes the selection if one exists, and otherwise deletes the character immediately
		/// after the insertion point or caret.
		/// </summary>
		public void Delete()
		{
            this.View.Delete();
		}

		/// <summary> Copies the selection to the clipboard, and then deletes the text from view.
		/// </summary>
		public void Cut()
		{
            this.View.CutToClipboard();
		}

		/// <summary> Copies the selection to the clipboard.
		/// </summary>
		public void Copy()
		{
            this.View.CopyToClipboard();
		}

		/// <summary> Pastes the contents of the clipboard.
		/// </summary>
		public void Paste()
		{
            this.View.PasteFromClipboard();
		}

		/// <summary> Redos the rollback action performed before undo.
		/// </summary>
		public void Redo()
		{
			this._UndoRedo.Redo();
		}

		/// <summary> Undos the last action of insertion, deletion or clear.
		/// </summary>
		public void Undo()
		{
			this._UndoRedo.Undo();
		}

		/// <summary> Gets whether it is possible to redo.
		/// </summary>
		[Browsable(false)]
		public bool CanRedo
		{
			// Redo and undo are reported unavailable while read-only even if history exists,
			// although Redo and Undo themselves do not check this.
			get { return this._UndoRedo.CanRedo && !this._Document.ReadOnly; }
		}

		/// <summary> Gets whether it is possible to undo.
		/// </summary>
		[Browsable(false)]
		public bool CanUndo
		{
			get { return this._UndoRedo.CanUndo && !this._Document.ReadOnly; }
		}

		/// <summary> Gets whether there is a selection to cut and
		/// whether the read-only status of the editor is not read-only.
		/// </summary>
		[Browsable(false)]
		public bool CanCut
		{
			// Cut needs a selection, through CanCopy, as well as an editable document.
			get { return this.CanCopy && !this._Document.ReadOnly; }
		}

		/// <summary> Gets whether there is a selection to copy.
		/// </summary>
		[Browsable(false)]
		public bool CanCopy
		{
			get { return this.View.Selection.Length > 0;  }
		}

		/// <summary> Gets whether there is something to paste and
		/// whether the read-only status of the editor is not read-only.
		/// </summary>
		[Browsable(false)]
		public bool CanPaste
		{
			get { return this.View.CanPaste && !this._Document.ReadOnly; }
		}

		/// <summary> Gets whether there is something to delete (a selection or
		/// a caret offset) and if the read-only status of the editor allows
		/// it to be deleted.
		/// </summary>
		[Browsable(false)]
		public bool CanDelete
		{
			get { return this.View.CanDelete && !this._Document.ReadOnly; }
		}

		UndoRedo IEditor.UndoRedo
		{
			get { return this.UndoRedo; }
		}

		/// <summary> Gets a reference to the undo and redo tools; can be
		/// <see langword="null" /> (<see langword="Nothing" /> in Visual Basic).
		/// </summary>
		[Browsable(false)]
		protected UndoRedo UndoRedo
		{
			get { return this._UndoRedo; }
		}

		/// <summary>
		/// Removes all characters and commands in the edit control's buffer.
		/// </summary>
		public void Clear()
		{
			// Goes through the Text setter, so clearing also empties the undo history and briefly
			// lifts read-only.
			this.Text = null;
		}

		/// <summary>
		/// Prints the contents of the <see cref="Document">document</see> using the default print settings.
		/// </summary>
		/// <param name="showDialog">Specifies whether or not to show the Print dialog box (and if so, which type).</param>
		public void Print(bool showDialog)
		{
			this.SyntaxEditor1.Print(showDialog);
		}

		/// <summary>
		/// Prints the contents of the <see cref="Document">document</see> using the default print settings.
		/// </summary>
		/// <param name="showDialog">Specifies whether or not to show the Print dialog box (and if so, which type).</param>
		/// <param name="useExtendedDialog">Specifies whether or not to use the System.Drawing.Printing.PrintDocument dialog box or the System.Windows.Forms.PrintPreviewDialog dialog box.</param>
		public void Print(bool showDialog, bool useExtendedDialog)
		{
			this.SyntaxEditor1.Print(showDialog, useExtendedDialog);
		}

		/// <summary>
		/// Shows a print preview using the default print settings.
		/// </summary>
		public void PrintPreview()
		{
			this.SyntaxEditor1.PrintPreview();
		}

		/// <summary>
		/// Gets or sets how the editor display is split.
		/// </summary>
		/// <value></value>
		[DefaultValue(SyntaxEditorSplitType.Vertical)]
		public SyntaxEditorSplitType SplitType
		{
			get
			{
				return this.SyntaxEditor1.SplitType;
			}
			set
			{
				this.SyntaxEditor1.SplitType = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the editor display is split.
		/// </summary>
		/// <value></value>
		[DefaultValue(false)]
		public bool SplitView
		{
			get
			{
				return EditorContext.GetSplitView(this.SyntaxEditor);
			}
			set
			{
				EditorContext.SetSplitView(this.SyntaxEditor, value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the indicator margin pane is visible.
		/// </summary>
		/// <value></value>
		[DefaultValue(true)]
		public bool ShowIndicatorMargin
		{
			get { return this.SyntaxEditor1.IndicatorMarginVisible;	}
			set { this.SyntaxEditor1.IndicatorMarginVisible = value;  }
		}

		/// <summary>
		/// Gets or sets whether modified lines are marked in the editor.
		/// </summary>
		[DefaultValue(true)]
		public bool ChangeTracking
		{
			get { return this._Document.LineModificationMarkingEnabled; }
			set { this._Document.LineModificationMarkingEnabled = value; }
		}
       
		/// <summary>
		/// Gets whether the current document has text.
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public bool HasText
		{
			// Whitespace-only content counts as no text.
			get { return Strings.Trim(this._Document.Text).Length > 0; }
		}

		/// <summary> Gets or sets a value indicating whether a document has changed.
		/// </summary>
		/// <value></value>
		/// <example>Changed = false
		/// </example>
		[Browsable(false)]
		public bool Changed
		{
			get { return this._Document.Modified; }
			set { this._Document.Modified = value; }
		}

		/// <summary> Gets a value indicating whether the user interface is in the
		/// context of the ScriptEditor.
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public bool ContainsFocus
		{
			get { return this.SyntaxEditor1.ContainsFocus; }
		}

		/// <summary> Gets a value indicating whether the control has input focus.
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public bool Focused
		{
			get { return this.SyntaxEditor1.Focused; }
		}

		/// <summary>
		/// Suspends painting of the editor.
		/// </summary>
		public void BeginUpdate()
		{
            this.SyntaxEditor1.SuspendPainting();
		}

		/// <summary>
		/// Resumes painting of the editor.
		/// </summary>
		public void EndUpdate()
		{
            this.SyntaxEditor1.ResumePainting();
		}

		/// <summary>
		/// Gets or sets whether the user can modify the contents of a script editor.
		/// </summary>
		/// <value></value>
		[DefaultValue(false)]
		public bool ReadOnly
		{
			get { return this._Document.ReadOnly; }
			set { this._Document.ReadOnly = value; }
		}

		Selection IEditor.Selection
		{
			get { return this.Selection; }
		}

		/// <summary> Gets a reference to the active text area selection; can be
		/// <see langword="null" /> (<see langword="Nothing" /> in Visual Basic).
		/// </summary>
		[Browsable(false)]
		protected Selection Selection
		{
			get { return this.View.Selection; }
		}

		EditorView IEditor.View
		{
			get { return this.View; }
		}

		/// <summary> Gets a reference to the editor view; can be
		/// <see langword="null" /> (<see langword="Nothing" /> in Visual Basic).
		/// </summary>
		[Browsable(false)]
		protected EditorView View
		{
			// The view is the currently selected pane, so with a split display the members using
			// View act on whichever pane has the selection.
			get { return this.SyntaxEditor1.SelectedView; }
		}

		Document IEditor.Document
		{
			get { return this.Document; }
		}

		/// <summary> Gets a reference to the script editor document; can be
		/// <see langword="null" /> (<see langword="Nothing" /> in Visual Basic).
		/// </summary>
		[Browsable(false)]
		protected Document Document
		{
			get { return this._Document; }
		}

		SyntaxEditor IEditor.SyntaxEditor
		{
			get { return this.SyntaxEditor; }
		}

		/// <summary> Gets a reference to the document view; can be
		/// <see langword="null" /> (<see langword="Nothing" /> in Visual Basic).
		/// </summary>
		[Browsable(false)]
		protected SyntaxEditor SyntaxEditor
		{
			get { return this.SyntaxEditor1; }
		}

        /// <summary>
        /// Gets the current programming language.
        /// </summary>
        [Browsable(false)]
        public ScriptLanguage Language
        {
            get { return this._Language; }
        }
    }
}
