using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.CommonDialogs;
using XtremeCommandBars;
using XtremeReportControl;
using XtremeDockingPane;

namespace ObteTo.Gdm.Extensibility
{
	public partial class ScriptEditor
	{
		/// <summary>
		/// Returns false when the resolver rejects the file and also when it throws, so a caller
		/// cannot tell a refused reference from a failed one.
		/// </summary>
		public bool AddReference(string filename)
		{
			try
			{
				return this._Context.ProjectResolver.AddExternalReference(filename);
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// The reference is removed by the assembly's full name, which is read from the file by a
		/// reflection-only load, so the file must still exist and be a loadable assembly.
		/// </summary>
		public bool RemoveReference(string filename)
		{
			try
			{
				return this._Context.ProjectResolver.RemoveExternalReference(Assembly.ReflectionOnlyLoadFrom(filename).FullName);
			}
			catch
			{
			}
			// Any failure, such as a missing file or a non-assembly file, ends here as false.
			return false;
		}

		/// <summary>
		/// Replaces the whole document in one edit from offset 0 to the current length; a read-only
		/// document or a null or empty text leaves the document unchanged.
		/// </summary>
		public void ReplaceText(string text)
		{
			if (!this.Document.ReadOnly
				&& !string.IsNullOrEmpty(text))
			{
				this.Document.ReplaceText(ActiproSoftware.SyntaxEditor.DocumentModificationType.MiscellaneousText, 0, this.Document.Length, text);
			}
		}

		/// <summary>
		/// Inserts at the caret offset; a null or empty text is ignored rather than treated as a
		/// no-op edit.
		/// </summary>
		public void InsertText(string text)
		{
			if (!this.Document.ReadOnly
				&& !string.IsNullOrEmpty(text))
			{
                this.Document.InsertText(ActiproSoftware.SyntaxEditor.DocumentModificationType.InsertText, this.Caret.Offset, text);
			}
		}

		public void InsertFile(string filename)
		{
			if (!this.Document.ReadOnly)
			{
				this.View.InsertFile(filename);
			}
		}

		public void LoadFile(string filename)
		{
			this.Document.LoadFile(filename);
		}

		public void LoadFile(string filename, Encoding encoding)
		{
			this.Document.LoadFile(filename, encoding);
		}

		public void LoadFile(Stream stream, Encoding encoding)
		{
			this.Document.LoadFile(stream, encoding);
		}

		public void SaveFile(string filename, ActiproSoftware.SyntaxEditor.LineTerminator lineTerminator)
		{
			this.Document.SaveFile(filename, lineTerminator);
		}

		public void SaveFile(string filename, Encoding encoding, ActiproSoftware.SyntaxEditor.LineTerminator lineTerminator)
		{
			this.Document.SaveFile(filename, encoding, lineTerminator);
		}

		public void SaveFileAsHtml(string filename, ActiproSoftware.SyntaxEditor.HtmlExportType exportType, ActiproSoftware.SyntaxEditor.LineTerminator lineTerminator)
		{
			this.Document.SaveFileAsHtml(filename, exportType, lineTerminator);
		}

		public void SaveFileAsHtml(string filename, ActiproSoftware.SyntaxEditor.HtmlExportType exportType, ActiproSoftware.SyntaxEditor.LineTerminator lineTerminator, string title)
		{
			this.Document.SaveFileAsHtml(filename, exportType, lineTerminator, title);
		}

		public void SaveFileAsRtf(string filename, ActiproSoftware.SyntaxEditor.LineTerminator lineTerminator)
		{
			// RTF output takes the editor's current font, so the exported styling follows whatever
			// font the control shows.
			this.Document.SaveFileAsRtf(filename, this.SyntaxEditor.Font, lineTerminator);
		}

		/// <summary>
		/// Unlike InsertText and ReplaceText, this forwards a null or empty text to the document
		/// unchecked.
		/// </summary>
		public void AppendText(string text)
		{
			if (!this.Document.ReadOnly)
			{
				this.Document.AppendText(text);
			}
		}

		public string GetText(ActiproSoftware.SyntaxEditor.LineTerminator lineTerminator)
		{
			return this.Document.GetText(lineTerminator);
		}

		public string GetTextAsHtml(ActiproSoftware.SyntaxEditor.HtmlExportType exportType, ActiproSoftware.SyntaxEditor.LineTerminator lineTerminator)
		{
			return this.Document.GetTextAsHtml(exportType, lineTerminator);
		}

		public string GetTextAsHtml(ActiproSoftware.SyntaxEditor.HtmlExportType exportType, ActiproSoftware.SyntaxEditor.LineTerminator lineTerminator, string title)
		{
			return this.Document.GetTextAsHtml(exportType, lineTerminator, title);
		}

		public string GetTextAsRtf(ActiproSoftware.SyntaxEditor.LineTerminator lineTerminator)
		{
			return this.Document.GetTextAsRtf(this.SyntaxEditor.Font, lineTerminator);
		}

		public ActiproSoftware.SyntaxEditor.TextStatistics GetTextStatistics()
		{
			return this.Document.GetTextStatistics();
		}

		/// <summary>
		/// Subscribers to CmdExecute run first; if any of them sets Handled, the built-in handling
		/// below is skipped entirely.
		/// </summary>
		[CLSCompliant(false)]
		public void ExecCommand(IdeCmdExecuteEventArgs e)
		{
			this.RaiseCmdExecute(this, e);
			if (e.Handled) return;
			switch (e.CmdId)
			{
				case IdeCmds.cmdEditCopy:
					this.Copy();
					e.Handled = true;
					break;
				case IdeCmds.cmdEditPaste:
					this.Paste();
					e.Handled = true;
					break;
				case IdeCmds.cmdEditDelete:
					this.Delete();
					e.Handled = true;
					break;
				case IdeCmds.cmdEditCut:
					this.Cut();
					e.Handled = true;
					break;
				case IdeCmds.cmdEditUndo:
					this.Undo();
					e.Handled = true;
					break;
				case IdeCmds.cmdEditRedo:
					this.Redo();
					e.Handled = true;
					break;
				case IdeCmds.cmdEditComment:
					this.Comment();
					e.Handled = true;
					break;
				case IdeCmds.cmdEditUncomment:
					this.Uncomment();
					e.Handled = true;
					break;
				case IdeCmds.cmdEditFormatDocument:
					this.FormatDocument();
					e.Handled = true;
					break;
				case IdeCmds.cmdEditFormatSelection:
					this.FormatSelection();
					e.Handled = true;
					break;
				case IdeCmds.cmdEditListMembers:
					this.ShowMemberList();
					e.Handled = true;
					break;
				case IdeCmds.cmdEditParameterInfo:
					this.ShowParameterInfo();
					e.Handled = true;
					break;
				case IdeCmds.cmdEditQuickInfo:
					this.ShowQuickInfo();
					e.Handled = true;
					break;
				case IdeCmds.cmdEditInsertSnippet:
					this.ShowInsertSnippet();
					e.Handled = true;
					break;
				case IdeCmds.cmdEditGoTo:
					this.GoToLine();
					e.Handled = true;
					break;
				case IdeCmds.cmdEditSelectAll:
					this.SelectAll();
					e.Handled = true;
					break;
				case IdeCmds.cmdFilePrint:
					this.Print(true, true);
					e.Handled = true;
					break;
				case IdeCmds.cmdFilePrintPreview:
					this.PrintPreview();
					e.Handled = true;
					break;
				case IdeCmds.cmdEditIndent:
					this.Indent();
					e.Handled = true;
					break;
				case IdeCmds.cmdEditOutdent:
					this.Unindent();
					e.Handled = true;
					break;
				case IdeCmds.cmdEditChangeCaseToggle:
					// Minus one is not a real CharacterCasing member; ChangeCase reads this
					// converted value as the sentence-case request.
					this.ChangeCase(Enum<CharacterCasing>.Convert(-1));
					e.Handled = true;
					break;
				case IdeCmds.cmdEditChangeCaseLower:
					this.ChangeCase(CharacterCasing.Lower);
					e.Handled = true;
					break;
				case IdeCmds.cmdEditChangeCaseUpper:
					this.ChangeCase(CharacterCasing.Upper);
					e.Handled = true;
					break;
				case IdeCmds.cmdEditChangeCaseSentence:
					// CharacterCasing.Normal is passed through to the view's own case change, not
					// the sentence-case path above.
					this.ChangeCase(CharacterCasing.Normal);
					e.Handled = true;
					break;
				case IdeCmds.cmdEditChangeCaseInvert:
					// Minus two is likewise a private marker value that ChangeCase maps to
					// toggling the case of each character.
					this.ChangeCase(Enum<CharacterCasing>.Convert(-2));
					e.Handled = true;
					break;
				case IdeCmds.cmdEditTabify:
					this.Tabify();
					e.Handled = true;
					break;
				case IdeCmds.cmdEditUntabify:
					this.Untabify();
					e.Handled = true;
					break;
				// This command only sends Escape to the editor window and leaves Handled false, so
				// callers see it as unhandled.
				case 953:
					GdmGlobals.SendKeys(this.SyntaxEditor1.Handle, Keys.Escape);
					break;
				// These commands are recognised but do nothing here and stay unhandled.
				case IdeCmds.cmdEditInsertSpacesToTabs:
				case IdeCmds.cmdEditInsertTabsToSpaces:
				case IdeCmds.cmdEditAutoCompleteWord:
				case IdeCmds.cmdEditToggleCharacterCase:
				case IdeCmds.cmdEditToggleOutline:
					break;
			}
		}

		[CLSCompliant(false)]
		public void ExecCommand(IdeMenuCmdEventArgs e)
		{
			this.ExecCommand(new IdeCmdExecuteEventArgs(e));
		}

		[CLSCompliant(false)]
		public void ExecCommand(IdeTaskCmdEventArgs e)
		{
			this.ExecCommand(new IdeCmdExecuteEventArgs(e));
		}

		/// <summary>
		/// Subscribers to CmdUpdate get the first say; once one sets Handled, the editor's own
		/// enabled state is not applied.
		/// </summary>
		[CLSCompliant(false)]
		public void UpdateCommand(IdeCmdUpdateEventArgs e)
		{
			this.RaiseCmdUpdate(this, e);
			if (e.Handled) return;
			switch (e.CmdId)
			{
				case IdeCmds.cmdEditCopy:
					e.Enabled = this.CanCopy;
					e.Handled = true;
					break;
				case IdeCmds.cmdEditPaste:
					e.Enabled = this.CanPaste;
					e.Handled = true;
					break;
				case IdeCmds.cmdEditDelete:
					e.Enabled = this.CanDelete;
					e.Handled = true;
					break;
				case IdeCmds.cmdEditCut:
					e.Enabled = this.CanCut;
					e.Handled = true;
					break;
				case IdeCmds.cmdEditUndo:
					e.Enabled = this.CanUndo;
					e.Handled = true;
					break;
				case IdeCmds.cmdEditRedo:
					e.Enabled = this.CanRedo;
					e.Handled = true;
					break;
				case IdeCmds.cmdEditComment:
				case IdeCmds.cmdEditUncomment:
                    e.Enabled = this.CanComment;
					e.Handled = true;
					break;
                case IdeCmds.cmdEditFormatDocument:
                    e.Enabled = this.CanFormatDocument;
					e.Handled = true;
					break;
                case IdeCmds.cmdEditFormatSelection:
                    e.Enabled = this.CanFormatSelection;
					e.Handled = true;
					break;
                case IdeCmds.cmdEditListMembers:
                    e.Enabled = this.CanShowMemberList;
					e.Handled = true;
					break;
                case IdeCmds.cmdEditParameterInfo:
                    e.Enabled = this.CanShowParameterInfo;
					e.Handled = true;
					break;
                case IdeCmds.cmdEditQuickInfo:
                    e.Enabled = this.CanShowQuickInfo;
					e.Handled = true;
					break;
                case IdeCmds.cmdEditInsertSnippet:
                    e.Enabled = this.CanInsertSnippet;
					e.Handled = true;
					break;
                case IdeCmds.cmdEditGoTo:
                    e.Enabled = this.CanGoToLine;
					e.Handled = true;
					break;
				case IdeCmds.cmdEditSelectAll:
				case IdeCmds.cmdFilePrint:
				case IdeCmds.cmdFilePrintPreview:
					e.Enabled = true;
					e.Handled = true;
					break;
				// These are enabled by focus alone, although ExecCommand performs no action for
				// them.
				case IdeCmds.cmdEditInsertSpacesToTabs:
				case IdeCmds.cmdEditInsertTabsToSpaces:
					e.Enabled = this.Focused;
					e.Handled = true;
					break;
				case IdeCmds.cmdEditIndent:
				case IdeCmds.cmdEditOutdent:
					e.Enabled = this.CanIndent;
					e.Handled = true;
					break;
				case IdeCmds.cmdEditTabify:
					e.Enabled = this.CanTabify;
					e.Handled = true;
					break;
				case IdeCmds.cmdEditUntabify:
					e.Enabled = this.CanTabify;
					e.Handled = true;
					break;
				// This numeric command shares the change-case enabled state but has no matching
				// case in ExecCommand.
				case 2124:
				case IdeCmds.cmdEditChangeCaseToggle:
				case IdeCmds.cmdEditChangeCaseLower:
				case IdeCmds.cmdEditChangeCaseUpper:
				case IdeCmds.cmdEditChangeCaseSentence:
				case IdeCmds.cmdEditChangeCaseInvert:
					e.Enabled = this.CanChangeCase;
					e.Handled = true;
					break;
				// Left unhandled so the host keeps its own enabled state for these commands.
				case IdeCmds.cmdEditAutoCompleteWord:
				case IdeCmds.cmdEditToggleCharacterCase:
				case IdeCmds.cmdEditToggleOutline:
					break;
			}
		}
	}
}
