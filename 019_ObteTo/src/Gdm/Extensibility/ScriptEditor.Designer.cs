using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
    using ActiproSoftware.SyntaxEditor;

	partial class ScriptEditor
	{
		private System.ComponentModel.IContainer components;
		internal ActiproSoftware.SyntaxEditor.Addons.DotNet.Dom.TypeMemberDropDownList lstTypeMember;
		internal ActiproSoftware.SyntaxEditor.SyntaxEditor SyntaxEditor1;


        private System.Collections.Generic.List<System.EventHandler> e_OverwriteModeChanged;
        private System.Collections.Generic.List<System.EventHandler> e_SelectionChanged;
        private System.Collections.Generic.List<System.EventHandler> e_TextChanged;
        private System.Collections.Generic.List<System.EventHandler> e_TextUpdate;
        private System.Collections.Generic.List<IdeCmdExecuteEventHandler> e_CmdExecute;
        private System.Collections.Generic.List<IdeCmdUpdateEventHandler> e_CmdUpdate;

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private void InitializeControls()
		{
			this.SuspendLayout();
			this.SyntaxEditor1.AcceptsTab = true;
			this.SyntaxEditor1.AllowDrag = true;
			this.SyntaxEditor1.AllowDrop = true;
			this.SyntaxEditor1.AutoReplaceTriggersEnabled = true;
			this.SyntaxEditor1.KeyPressTriggersEnabled = true;
			this.SyntaxEditor1.BracketHighlightingInclusive = false;
			this.SyntaxEditor1.BracketHighlightingVisible = true;
			this.SyntaxEditor1.DragDropTextReselectEnabled = true;
			this.SyntaxEditor1.IndentationGuidesVisible = false;
			this.SyntaxEditor1.IndicatorMarginVisible = true;
			this.SyntaxEditor1.IndentType = IndentType.Smart;
			this.SyntaxEditor1.SplitType = SyntaxEditorSplitType.Vertical;
			this.SyntaxEditor1.DefaultContextMenuEnabled = true;
			this.SyntaxEditor1.PrintSettings.DocumentTitle = null;
			this.SyntaxEditor1.Document.AutoCaseCorrectEnabled = true;
			this.SyntaxEditor1.Document.AutoCaseCorrectOnlyOnModification = true;
			this.SyntaxEditor1.Document.AutoCharacterCasing = CharacterCasing.Normal;
			this.SyntaxEditor1.Document.AutoConvertTabsToSpaces = true;
			this.SyntaxEditor1.Document.AutoTrimTrailingWhitespaceOnPaste = true;
			this.SyntaxEditor1.Document.AutoTrimTrailingWhitespaceOnTextReplacement = true;
			this.SyntaxEditor1.Document.LineModificationMarkingEnabled = true;
			this.SyntaxEditor1.Document.Outlining.Mode = OutliningMode.Automatic;
			this.SyntaxEditor1.Document.TabSize = 3;
			this.SyntaxEditor1.IntelliPrompt.DropShadowEnabled = true;

			//.lstTypeMember
			this.lstTypeMember.SyntaxEditor = this.SyntaxEditor1;

			this.ResumeLayout();
		}

		private void InitializeComponent()
		{
			ActiproSoftware.SyntaxEditor.Document document1 = new ActiproSoftware.SyntaxEditor.Document();
			this.lstTypeMember = new ActiproSoftware.SyntaxEditor.Addons.DotNet.Dom.TypeMemberDropDownList();
			this.SyntaxEditor1 = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
			this.SuspendLayout();
			// 
			// lstTypeMember
			// 
			this.lstTypeMember.Dock = System.Windows.Forms.DockStyle.Top;
			this.lstTypeMember.Location = new System.Drawing.Point(0, 0);
			this.lstTypeMember.Name = "lstTypeMember";
			this.lstTypeMember.Size = new System.Drawing.Size(600, 25);
			this.lstTypeMember.TabIndex = 0;
			this.lstTypeMember.Text = "TypeMemberDropDownList1";
			// 
			// SyntaxEditor1
			// 
			this.SyntaxEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SyntaxEditor1.Document = document1;
			this.SyntaxEditor1.Location = new System.Drawing.Point(0, 25);
			this.SyntaxEditor1.Name = "SyntaxEditor1";
			this.SyntaxEditor1.Size = new System.Drawing.Size(600, 425);
			this.SyntaxEditor1.TabIndex = 1;
			this.SyntaxEditor1.DocumentTextChanged += new ActiproSoftware.SyntaxEditor.DocumentModificationEventHandler(this.SyntaxEditor1_DocumentTextChanged);
			this.SyntaxEditor1.OverwriteModeChanged += new System.EventHandler(this.SyntaxEditor1_OverwriteModeChanged);
			this.SyntaxEditor1.SelectionChanged += new ActiproSoftware.SyntaxEditor.SelectionEventHandler(this.SyntaxEditor1_SelectionChanged);
			this.SyntaxEditor1.UserInterfaceUpdate += new System.EventHandler(this.SyntaxEditor1_UserInterfaceUpdate);
			this.SyntaxEditor1.Click += new System.EventHandler(this.SyntaxEditor1_Click);
			this.SyntaxEditor1.DoubleClick += new System.EventHandler(this.SyntaxEditor1_DoubleClick);
			this.SyntaxEditor1.Enter += new System.EventHandler(this.SyntaxEditor1_Enter);
			this.SyntaxEditor1.GotFocus += new System.EventHandler(this.SyntaxEditor1_GotFocus);
			this.SyntaxEditor1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SyntaxEditor1_KeyUp);
			this.SyntaxEditor1.Leave += new System.EventHandler(this.SyntaxEditor1_Leave);
			this.SyntaxEditor1.LostFocus += new System.EventHandler(this.SyntaxEditor1_LostFocus);
			this.SyntaxEditor1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SyntaxEditor1_MouseUp);
			// 
			// ScriptEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.SyntaxEditor1);
			this.Controls.Add(this.lstTypeMember);
			this.Name = "ScriptEditor";
			this.Size = new System.Drawing.Size(600, 450);
			this.ResumeLayout(false);
		}
	}
}
