using ActiproSoftware.SyntaxEditor;

namespace ObteTo.Gcb.Extensibility
{
    partial class CodeEditorExt
    {
        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> Clean up any resources being used. </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
                components.Dispose();

            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> Required method for Designer support. </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CodeEditorExt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ChangeTracking = true;
            this.Name = "CodeEditorExt";
            this.SplitType = SyntaxEditorSplitType.DualHorizontal;
            this.Load += new System.EventHandler( this.CodeEditorExt_Load );
            this.ResumeLayout( false );
        }

        #endregion
    }
}
