/*
 * Adds reference management, loading, saving and export of document text, and the command dispatch
 * of the script editor. Reference calls go to the context's project resolver and turn any
 * exception into false. The text edit methods check the document's read-only flag before changing
 * it, while the load, save and export calls pass straight to the document. ExecCommand and
 * UpdateCommand first raise CmdExecute or CmdUpdate so that subscribers can claim a command by
 * setting Handled. Only after that do they fall back to a built-in switch that maps each command
 * id to an edit method or a Can* property.
 */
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
using ObteTo.Gdm.Dialogs;
using XtremeCommandBars;
using XtremeReportControl;
using XtremeDockingPane;

namespace ObteTo.Gdm.Extensibility
{
	public partial class ScriptEditor
	{
		/// <summary>
		/// The file name goes to the resolver unchanged, and a thrown exception is swallowed and
		/// reported as false.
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
		/// The assembly's full name is read with ReflectionOnlyLoadFrom, and the resolver removes
		/// the reference by that name. A missing file or a file that is not an assembly throws, and
		/// this method returns false.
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
			return false;
		}

		/// <summary>
		/// Replaces the range from 0 to Length, which is the whole text, as one document
		/// modification. Null or empty text leaves the document unchanged instead of clearing it.
		/// Unlike the Text setter, this path does not trim whitespace.
		/// </summary>
		public void ReplaceText(string text)
		{
			if (!this.Document.ReadOnly
				&& !string.IsNullOrEmpty(text))
			{
				this.Document.ReplaceText(ActiproSoftware.SyntaxEditor.DocumentModificationType.MiscellaneousText, 0, this.Document.Length, text);
			}
		}

		public void InsertText(string text)
		{
			if (!this.Document.ReadOnly
				&& !string.IsNullOrEmpty(text))
			{
                // The text goes in at the caret offset, and the read-only and empty checks match
                // those in ReplaceText.
                this.Document.InsertText(ActiproSoftware.SyntaxEditor.DocumentModificationType.InsertText, this.Caret.Offset, text);
			}
		}

		public void InsertFile(string filename)
		{
			if (!this.Document.ReadOnly)
			{
				// Only the read-only flag is checked here, and the view inserts the file's
				// contents.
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
			// The RTF export takes the inner editor's font, so the exported text uses the same
			// font as the display.
			this.Document.SaveFileAsRtf(filename, this.SyntaxEditor.Font, lineTerminator);
		}

		/// <summary>
		/// Unlike InsertText, this method has no null or empty check and only tests the read-only
		/// flag.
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

		[CLSCompliant(false)]
		public void ExecCommand(IdeCmdExecuteEventArgs e)
		{
			// Subscribers run before the built-in handling, and any one of them that sets Handled
			// stops the switch below.
			this.RaiseCmdExecute(this, e);
			if (e.Handled) return;
			switch (e.CmdId)
			{
				case IdeCmd.Copy:
					this.Copy();
					e.Handled = true;
					break;
				case IdeCmd.Paste:
					this.Paste();
					e.Handled = true;
					break;
				case IdeCmd.Delete:
					this.Delete();
					e.Handled = true;
					break;
				case IdeCmd.Cut:
					this.Cut();
					e.Handled = true;
					break;
				case IdeCmd.Undo:
					this.Undo();
					e.Handled = true;
					break;
				case IdeCmd.Redo:
					this.Redo();
					e.Handled = true;
					break;
				case IdeCmd.Comment:
					this.Comment();
					e.Handled = true;
					break;
				case IdeCmd.Uncomment:
					this.Uncomment();
					e.Handled = true;
					break;
				case IdeCmd.FormatDocument:
					this.FormatDocument();
					e.Handled = true;
					break;
				case IdeCmd.FormatSelection:
					this.FormatSelection();
					e.Handled = true;
					break;
				case IdeCmd.ListMembers:
					this.ShowMemberList();
					e.Handled = true;
					break;
				case IdeCmd.ParameterInfo:
					this.ShowParameterInfo();
					e.Handled = true;
					break;
				case IdeCmd.QuickInfo:
					this.ShowQuickInfo();
					e.Handled = true;
					break;
				case IdeCmd.InsertSnippet:
					this.ShowInsertSnippet();
					e.Handled = true;
					break;
				case IdeCmd.GoToLine:
					this.GoToLine();
					e.Handled = true;
					break;
				case IdeCmd.SelectAll:
					this.SelectAll();
					e.Handled = true;
					break;
				case IdeCmd.Print:
					// Both flags are true, so the print dialog is shown in its extended form.
					this.Print(true, true);
					e.Handled = true;
					break;
				case IdeCmd.PrintPreview:
					this.PrintPreview();
					e.Handled = true;
					break;
				case IdeCmd.Indent:
					this.Indent();
					e.Handled = true;
					break;
				case IdeCmd.Unindent:
					this.Unindent();
					e.Handled = true;
					break;
				case IdeCmd.ToggleCase:
					// Minus two is not a real CharacterCasing member; ChangeCase reads this
					// converted value as the request to toggle the case of each character.
					this.ChangeCase(Enum<CharacterCasing>.Convert(-2));
					e.Handled = true;
					break;
				case IdeCmd.Lowercase:
					this.ChangeCase(CharacterCasing.Lower);
					e.Handled = true;
					break;
				case IdeCmd.Uppercase:
					this.ChangeCase(CharacterCasing.Upper);
					e.Handled = true;
					break;
				case IdeCmd.SentenceCase:
					// Minus one is likewise a marker value that ChangeCase reads as the
					// sentence-case request.
					this.ChangeCase(Enum<CharacterCasing>.Convert(-1));
					e.Handled = true;
					break;
				case IdeCmd.InvertCase:
					// InvertCase passes the same marker as ToggleCase, so both commands take the
					// ToggleCharacterCasing path in ChangeCase.
					this.ChangeCase(Enum<CharacterCasing>.Convert(-2));
					e.Handled = true;
					break;
				case IdeCmd.Tabify:
					this.Tabify();
					e.Handled = true;
					break;
				case IdeCmd.Untabify:
					this.Untabify();
					e.Handled = true;
					break;
				// This case sends an Escape keystroke to the inner editor's window handle and
				// leaves Handled false.
				case 953:
					GdmGlobals.SendKeys(this.SyntaxEditor1.Handle, Keys.Escape);
					break;
				// These ids and any id not listed end the switch with Handled still false, so the
				// caller sees the command as not handled here.
				case IdeCmd.SpacesToTabs:
				case IdeCmd.TabsToSpaces:
				case IdeCmd.CompleteWord:
				case IdeCmd.ToggleCharacterCase:
				case IdeCmd.ToggleOutline:
					break;
			}
		}

		/// <summary>
		/// The menu arguments are wrapped in IdeCmdExecuteEventArgs so that menu commands follow
		/// the same subscriber-first dispatch path.
		/// </summary>
		[CLSCompliant(false)]
		public void ExecCommand(IdeMenuCmdEventArgs e)
		{
			this.ExecCommand(new IdeCmdExecuteEventArgs(e));
		}

		/// <summary>
		/// The task arguments are wrapped the same way as the menu arguments so that they reach the
		/// same switch.
		/// </summary>
		[CLSCompliant(false)]
		public void ExecCommand(IdeTaskCmdEventArgs e)
		{
			this.ExecCommand(new IdeCmdExecuteEventArgs(e));
		}

		/// <summary>
		/// The right-click popup and external menus call this to set Enabled. Subscribers to
		/// CmdUpdate can decide first, and most of the built-in answers depend on the selection and
		/// the read-only flag.
		/// </summary>
		[CLSCompliant(false)]
		public void UpdateCommand(IdeCmdUpdateEventArgs e)
		{
			this.RaiseCmdUpdate(this, e);
			if (e.Handled) return;
			switch (e.CmdId)
			{
				case IdeCmd.Copy:
					e.Enabled = this.CanCopy;
					e.Handled = true;
					break;
				case IdeCmd.Paste:
					e.Enabled = this.CanPaste;
					e.Handled = true;
					break;
				case IdeCmd.Delete:
					e.Enabled = this.CanDelete;
					e.Handled = true;
					break;
				case IdeCmd.Cut:
					e.Enabled = this.CanCut;
					e.Handled = true;
					break;
				case IdeCmd.Undo:
					e.Enabled = this.CanUndo;
					e.Handled = true;
					break;
				case IdeCmd.Redo:
					e.Enabled = this.CanRedo;
					e.Handled = true;
					break;
				case IdeCmd.Comment:
				case IdeCmd.Uncomment:
                    e.Enabled = this.CanComment;
					e.Handled = true;
					break;
                case IdeCmd.FormatDocument:
                    e.Enabled = this.CanFormatDocument;
					e.Handled = true;
					break;
                case IdeCmd.FormatSelection:
                    e.Enabled = this.CanFormatSelection;
					e.Handled = true;
					break;
                case IdeCmd.ListMembers:
                    e.Enabled = this.CanShowMemberList;
					e.Handled = true;
					break;
                case IdeCmd.ParameterInfo:
                    e.Enabled = this.CanShowParameterInfo;
					e.Handled = true;
					break;
                case IdeCmd.QuickInfo:
                    e.Enabled = this.CanShowQuickInfo;
					e.Handled = true;
					break;
                case IdeCmd.InsertSnippet:
                    e.Enabled = this.CanInsertSnippet;
					e.Handled = true;
					break;
                case IdeCmd.GoToLine:
                    e.Enabled = this.CanGoToLine;
					e.Handled = true;
					break;
				case IdeCmd.SelectAll:
				case IdeCmd.Print:
				case IdeCmd.PrintPreview:
					e.Enabled = true;
					e.Handled = true;
					break;
				case IdeCmd.SpacesToTabs:
				case IdeCmd.TabsToSpaces:
					// Both conversions follow only whether the inner editor has focus, not the
					// selection or the read-only flag.
					e.Enabled = this.Focused;
					e.Handled = true;
					break;
				case IdeCmd.Indent:
				case IdeCmd.Unindent:
					e.Enabled = this.CanIndent;
					e.Handled = true;
					break;
				case IdeCmd.Tabify:
					e.Enabled = this.CanTabify;
					e.Handled = true;
					break;
				case IdeCmd.Untabify:
					// Untabify uses the same condition as Tabify, which needs a non-empty
					// selection and a writable document.
					e.Enabled = this.CanTabify;
					e.Handled = true;
					break;
				// This id shares CanChangeCase with the individual case commands, so all of them
				// are enabled or disabled together.
				case CmdIds.CharacterCasing:
				case IdeCmd.ToggleCase:
				case IdeCmd.Lowercase:
				case IdeCmd.Uppercase:
				case IdeCmd.SentenceCase:
				case IdeCmd.InvertCase:
					e.Enabled = this.CanChangeCase;
					e.Handled = true;
					break;
				// These ids leave Enabled as the caller set it and Handled false.
				case IdeCmd.CompleteWord:
				case IdeCmd.ToggleCharacterCase:
				case IdeCmd.ToggleOutline:
					break;
			}
		}
	}
}
