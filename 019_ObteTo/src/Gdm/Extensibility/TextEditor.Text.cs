/*
 * Text access and display settings for the editor. The Text property trims whitespace on both read
 * and write, and writing goes through SetText, which bypasses ReadOnly and resets undo history.
 * The remaining properties map directly onto SyntaxEditor1 or its document.
 */
using System;

using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using ObteTo.Gdm;
using ObteTo.Gdm.Core;


namespace ObteTo.Gdm.Extensibility {

    public partial class TextEditor  {
        private void SetText(string text)
        {
            var readOnly = Document.ReadOnly;

            // ReadOnly is lifted for the duration, so text can be set on a read-only editor; the
            // saved value is restored at the end.
            Document.ReadOnly = false;

            Document.Text = null;
            
            // After clearing, the selection is empty, so assigning SelectedText inserts the
            // trimmed text as the whole content.
            View.SelectedText = Strings.TrimWhitespaces(text);
            
            // Clearing undo after the insert keeps the newly set text from being undone back to an
            // empty document.
            Document.UndoRedo.Clear();

            View.GoToLine(0);

            Document.ReadOnly = readOnly; 
        }

        public void Clear()
        {
            Text = null;
        }

        [System.ComponentModel.Browsable(false)]
        public bool HasText {
            get {
                // Whitespace-only content counts as no text.
                return Strings.Trim(_Document.Text).Length > 0;
            }
        }

        [System.ComponentModel.DefaultValue(SyntaxEditorSplitType.DualHorizontal)]
        public SyntaxEditorSplitType SplitType {
            get { return SyntaxEditor1.SplitType; }
            set { SyntaxEditor1.SplitType = value; }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool SplitView {
            get { return EditorContext.GetSplitView(SyntaxEditor); }
            set { EditorContext.SetSplitView(SyntaxEditor, value); }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool ShowIndicatorMargin {
            get { return SyntaxEditor1.IndicatorMarginVisible; }
            set { SyntaxEditor1.IndicatorMarginVisible = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool ChangeTracking {
            get { return _Document.LineModificationMarkingEnabled; }
            set { _Document.LineModificationMarkingEnabled = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool Changed {
            get { return _Document.Modified; }
            set { _Document.Modified = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool ContainsFocus {
            get { return SyntaxEditor1.ContainsFocus; }
        }

        [System.ComponentModel.Browsable(false)]
        public new bool Focused {
            get { return SyntaxEditor1.Focused; }
        }

        /// <summary>
        /// BeginUpdate and EndUpdate suspend and resume painting and should be called in pairs.
        /// </summary>
        public void BeginUpdate()
        {
            SyntaxEditor1.SuspendPainting();
        }

        public void EndUpdate()
        {
            SyntaxEditor1.ResumePainting();
        }

        public override string Text {
            // Reading also goes through Strings.TrimWhitespaces, so the returned text may differ
            // from _Document.Text.
            get { return Strings.TrimWhitespaces(_Document.Text); }
            set { SetText(value); }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool ReadOnly {
            get { return _Document.ReadOnly; }
            set { _Document.ReadOnly = value; }
        }
    }
}
