namespace ObteTo.Gcb.Extensibility
{
    partial class CalendarViewExt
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
            // CalendarViewExt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CalendarViewExt";
            this.ResumeLayout( false );
        }

        #endregion
    }
}
