using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using XtremeCommandBars;
using XtremeReportControl;

namespace ObteTo.Gdm.Extensibility
{
	using ActiproSoftware.SyntaxEditor;

    /// <summary>
	/// Script editor control suitable for embedding into a consuming
	/// application. The application must call one of the Initialize methods
	/// to create and initialize the source project content.
	/// </summary>
	public partial class ScriptEditor : UserControl, IEditor, ICmdHandler, ICompiler, ISyntaxValidator
	{
        private ScriptLanguage _Language = ScriptLanguage.CSharp;

		public ScriptEditor()
		{
			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();

			// Editor settings are applied after the designer has created the child controls, since
			// they configure those instances.
			this.InitializeControls();

			// A default context is created here so members that use the context work before
			// Initialize; Initialize may replace it.
			this._Context = new ScriptEditorContext();
			// Document, caret and undo history are captured once; the document is the one the
			// designer assigned and they stay fixed for the control's life.
			this._Document = this.SyntaxEditor1.Document;
			this._Caret = this.SyntaxEditor1.Caret;
			this._UndoRedo = this._Document.UndoRedo;
		}

		/// <summary>
		/// Shows the dialog for going to a line.
		/// </summary>
		public void GoToLine()
		{
			EditorContext.ShowGoToLine(this.SyntaxEditor1, null);
		}

		/// <summary>
		/// Moves the caret to the specified line.
		/// </summary>
		public void GoToLine(int line)
		{
			// The line is passed straight to the view, which uses zero-based lines, unlike the
			// one-based SetCaretOffset.
			this.View.GoToLine(line, 2);
		}

		/// <summary>
		/// Selects the entire document.
		/// </summary>
		public void SelectAll()
		{
			this.View.Selection.SelectAll();
		}

		/// <summary> Invokes the <see cref="Select" /> method.	
		/// </summary>
		public void Select()
		{
			base.Select();
			this.SyntaxEditor1.Select();
		}

		/// <summary>
		/// Ensures that the specified offset is initially visible in the <see cref="View">document view</see>.
		/// </summary>
		/// <param name="offset"></param>
		/// <remarks>
		/// <format type="text/html">
		/// <p>
		/// To guarantee that an offset is visible in a view, you should call this method after any structural changes are made to the document. When content
		/// in a collapsed region is programmatically edited in any way, the region will expand, to allow the developer to see the affected area of
		/// the document. It is necessary to recalculate when structural edits take place because the display column of the specified offset
		/// may have changed.
		/// </p>
		/// <p>
		/// This method provides the same results as the <see cref="Selection">View.Selection.EnsureVisible</see> method, but it does not change the selection.
		/// </p>
		/// </format>
		/// </remarks>
		public void EnsureVisible(int offset)
		{
			try
			{
				this.View.EnsureVisible(offset, true);
			}
			catch { }
		}

		/// <summary> Gets the current display position of the caret.
		/// </summary>
		/// <returns> A point corresponding to the display position.
		/// </returns>
		public Point GetCaretPosition()
		{
			var p = this.PointToScreen(this.View.GetCharacterBounds(this.Caret.Offset).Location);
			// Moves the point 20 pixels down so a popup placed there sits below the caret's
			// character rather than over it.
			p.Offset(0, 20);

			return p;
		}

		/// <summary> Move the caret to the specified line and column.
		/// </summary>
		/// <param name="line">An integer value specifying the line.</param>
		/// <param name="column">An integer value specifying the column.</param>
		public void SetCaretOffset(int line, int column)
		{
			try
			{
				var sel = this.View.Selection;

				// Line and column are one-based here and converted to the view's zero-based edit
				// position; out-of-range values are swallowed by the catch.
				sel.StartEditPosition = new EditPosition(line - 1, column - 1);
			}
			catch { }
		}

		private ScriptEditorContext _Context;
		/// <summary>
		/// Gets the editor context associated with the control.
		/// </summary>
		[Browsable(false)]
		public ScriptEditorContext Context
		{
			get { return this._Context; }
		}

		/// <summary>
		/// Gets whether the control has been initialized.
		/// </summary>
		[Browsable(false)]
		public bool Initialized
		{
			get { return this._Initialized; }
		}

		private XtremeCommandBars.CommandBar _CmdPopup;
		private bool _Initialized;
		private readonly Document _Document;
		private readonly UndoRedo _UndoRedo;
		private readonly Caret _Caret;

		/// <summary>
		/// Initializes the control creating a source project.
		/// </summary>
		public void Initialize()
		{
			this.Initialize(ScriptEditorContext.Default, null);
		}

		/// <summary>
		/// Initializes the control creating a source project.
		/// </summary>
		[CLSCompliant(false)]
		public void Initialize(ScriptEditorContext context, XtremeCommandBars.CommandBar cmdPopup)
		{
			// Only the first call takes effect; later calls cannot change the context, popup menu
			// or language.
			if (this._Initialized) return;

			this._CmdPopup  = cmdPopup;
			this._Context   = context ?? new ScriptEditorContext();
			// Always starts in C#, and clears the current text as part of setting up the language.
			this.InitializeLanguage(ScriptLanguage.CSharp);

			// The editor's built-in context menu is used only when no command popup was supplied.
			this.SyntaxEditor1.DefaultContextMenuEnabled = this._CmdPopup == null;
			this._Initialized = true;
		}

		public override string Text
		{
			get
			{
				// The getter trims leading and trailing whitespace, so reading Text back may
				// differ from the document's raw text.
				return Strings.TrimWhitespaces(Document.Text);
			}
			set
			{
				this.SetText(value);
			}
		}

		private void SyntaxEditor1_MouseUp(object sender, MouseEventArgs e)
		{
			if (this._CmdPopup == null ||
				e.Button != System.Windows.Forms.MouseButtons.Right)
			{
				return;
			}

			// The popup is rebuilt on every right click and emptied again afterwards, so it never
			// keeps items from another caller.
			this._CmdPopup.Clear();
			this._CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Undo, "Undo").Enabled = this.CanUndo;
			this._CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Redo, "Redo").Enabled = this.CanRedo;
			this._CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Cut, "Cut", CommandBarControlOption.BeginGroup).Enabled = this.CanCut;
			this._CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Copy, "Copy").Enabled = this.CanCopy;
			this._CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Paste, "Paste").Enabled = this.CanPaste;
			this._CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.Delete, "Delete").Enabled = this.CanDelete;
			this._CmdPopup.AddEx(XTPControlType.xtpControlButton, IdeCmd.SelectAll, "Select All", CommandBarControlOption.BeginGroup);

			// Enabled states are recomputed through UpdateCommand so CmdUpdate subscribers can
			// override them.
			IdeMenus.UpdateActions(this._CmdPopup.Controls, (IdeCmdUpdateEventArgs e2) => this.UpdateCommand(e2));

			int nIndex = this._CmdPopup.ShowPopup(XTPTrackPopupFlags.xtpTrackPopupReturnSelected, Type.Missing, Type.Missing);

			// A zero index means the popup was dismissed without a choice.
			if (nIndex != 0)
			{
				this.ExecCommand(new IdeCmdExecuteEventArgs(this._CmdPopup.Controls.Find(Missing.Value, nIndex, Missing.Value, true)));
			}

			this._CmdPopup.Clear();
		}

		private void SyntaxEditor1_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Apps)
			{
				// The Apps key is mapped to the same handler as a right mouse release, so the
				// keyboard opens the same popup.
				EditorContext.SimulateMenuEvent(this.SyntaxEditor1, e, (object s, MouseEventArgs e2) => this.SyntaxEditor1_MouseUp(s, e2));
			}
		}

		private void SyntaxEditor1_DocumentTextChanged(object sender, EventArgs e)
		{
			// Change notifications are held back until Initialize has finished, so the text reset
			// during setup raises nothing.
			if (this._Initialized)
			{
				this.RaiseTextChanged(this, EventArgs.Empty);
			}
		}

		private void SyntaxEditor1_SelectionChanged(object sender, SelectionEventArgs e)
		{
			if (this._Initialized)
			{
				this.RaiseSelectionChanged(this, EventArgs.Empty);
			}
		}

		private void SyntaxEditor1_OverwriteModeChanged(object sender, EventArgs e)
		{
			if (this._Initialized)
			{
				this.RaiseOverwriteModeChanged(this, EventArgs.Empty);
			}
		}

		private void SyntaxEditor1_UserInterfaceUpdate(object sender, EventArgs e)
		{
			if (!this._Initialized)
			{
				return;
			}

			// Every interface update reloads the whole current text into the source project under
			// the key "Current", which keeps completion in step with the edit.
			ScriptEditorContext.LoadSourceProjectContent(this._Context.ProjectResolver, this._Language, "Current", this._Document.Text);
			this.RaiseTextUpdate(this, EventArgs.Empty);
		}

		private void SyntaxEditor1_Click(object sender, EventArgs e)
		{
			this.OnClick(e);
		}

		private void SyntaxEditor1_DoubleClick(object sender, EventArgs e)
		{
			this.OnDoubleClick(e);
		}

		private void SyntaxEditor1_Enter(object sender, EventArgs e)
		{
			this.OnEnter(e);
		}

		private void SyntaxEditor1_GotFocus(object sender, EventArgs e)
		{
			this.OnGotFocus(e);
		}

		private void SyntaxEditor1_Leave(object sender, EventArgs e)
		{
			this.OnLeave(e);
		}

		private void SyntaxEditor1_LostFocus(object sender, EventArgs e)
		{
			this.OnLostFocus(e);
		}

    }
}
