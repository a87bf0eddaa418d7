using ActiproSoftware.SyntaxEditor;
using ObteTo.Gdm;
using System.Drawing;
using System.Windows.Forms;


namespace ObteTo.Gdm.Extensibility {

    public partial class TextEditor  {

        private void InitializeControls()
        {
            this.SuspendLayout();

            SyntaxEditor1.AcceptsTab = true;
            SyntaxEditor1.AllowDrag = true;
            SyntaxEditor1.AllowDrop = true;
            SyntaxEditor1.AutoReplaceTriggersEnabled = true;
            SyntaxEditor1.KeyPressTriggersEnabled = true;
            SyntaxEditor1.BracketHighlightingInclusive = false;
            SyntaxEditor1.BracketHighlightingVisible = true;
            SyntaxEditor1.DragDropTextReselectEnabled = true;
            SyntaxEditor1.IndentationGuidesVisible = false;
            SyntaxEditor1.IndicatorMarginVisible = false;
            SyntaxEditor1.IndentType = IndentType.Smart;
            SyntaxEditor1.SplitType = SyntaxEditorSplitType.DualHorizontal;
            SyntaxEditor1.DefaultContextMenuEnabled = true;
            SyntaxEditor1.PrintSettings.DocumentTitle = null;

            SyntaxEditor1.Document.AutoCaseCorrectEnabled = true;
            SyntaxEditor1.Document.AutoCaseCorrectOnlyOnModification = true;
            SyntaxEditor1.Document.AutoCharacterCasing = CharacterCasing.Normal;
            SyntaxEditor1.Document.AutoConvertTabsToSpaces = true;
            SyntaxEditor1.Document.AutoTrimTrailingWhitespaceOnPaste = true;
            SyntaxEditor1.Document.AutoTrimTrailingWhitespaceOnTextReplacement = true;
            SyntaxEditor1.Document.LineModificationMarkingEnabled = true;
            SyntaxEditor1.Document.Outlining.Mode = OutliningMode.Automatic;
            SyntaxEditor1.Document.TabSize = 3;
            SyntaxEditor1.IntelliPrompt.DropShadowEnabled = true;

            this.ResumeLayout();
        }

        public TextEditor()
        {
            InitializeComponent();
            InitializeControls();

            _Document = SyntaxEditor1.Document;
            _Caret = SyntaxEditor1.Caret;
            _UndoRedo = _Document.UndoRedo;
        }

        protected override void Dispose(bool disposing)
        {
            try {

                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally {

                base.Dispose(disposing);
            }
        }

        //---------------------------------------------------------------------

        private System.ComponentModel.IContainer components;
        internal ActiproSoftware.SyntaxEditor.SyntaxEditor SyntaxEditor1;

        private void InitializeComponent()
        {
            this.SyntaxEditor1 = new  ActiproSoftware.SyntaxEditor.SyntaxEditor();
            this.SuspendLayout();
            // 
            // SyntaxEditor1
            // 
            this.SyntaxEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SyntaxEditor1.Document = new ActiproSoftware.SyntaxEditor.Document();
            this.SyntaxEditor1.Location = new System.Drawing.Point(0, 0);
            this.SyntaxEditor1.Name = "SyntaxEditor1";
            this.SyntaxEditor1.Size = new System.Drawing.Size(600, 450);
            this.SyntaxEditor1.TabIndex = 3;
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
            // TextEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SyntaxEditor1);
            this.Name = "TextEditor";
            this.Size = new System.Drawing.Size(600, 450);
            this.ResumeLayout(false);
        }
    }
}
