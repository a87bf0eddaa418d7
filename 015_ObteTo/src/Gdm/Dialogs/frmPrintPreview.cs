#region Namespaces

using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AxXtremeCommandBars;
using XtremeCommandBars;

#endregion

namespace ObteTo.Gdm.Dialogs
{
    #region Class - frmPrintPreview
    
    /// <summary>
    /// Print preview of the supplied IPrintView. It follows the "MenuTheme" setting while open and
    /// keeps its size and position between uses through SettingsManager.
    /// </summary>
    internal class frmPrintPreview : Form
    {
        #region Events

        /// <summary>
        /// event handler to print the current view
        /// </summary>
        /// <param name="sender">The Print Preview</param>
        /// <param name="e">A blank parameter</param>
        private void PrintCtl_PrintClick(object sender, EventArgs e)
        {
#pragma warning disable CS0618
            // ShowPrintDialog is marked obsolete, so the CS0618 warning is switched off only
            // around this call.
            PrintCtl.ShowPrintDialog();
#pragma warning restore CS0618
        }

        /// <summary>
        /// event handler to close the preview
        /// </summary>
        /// <param name="sender">The Print Preview</param>
        /// <param name="e">A blank parameter</param>
        private void PrintCtl_CloseClick(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Event Handler, main initialization of the preview
        /// </summary>
        /// <param name="sender">The main dialog object</param>
        /// <param name="e">Blank events parameter</param>
        private void frmPrintPreview_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            Icon = GlobalResources.LoadGlbResIcon(GlobalResources.GdmImages.PrintPreview);

            // Restores the saved bounds. SaveState in FormClosing writes them back.
            SettingsManager.RestoreState(this, 55, 65);

            // The theme is stored as an integer and cast to XTPVisualTheme. It is 0 when the
            // setting is absent.
            PrintCtl.VisualTheme = (XTPVisualTheme)SettingsManager.GetValueAsInteger("MenuTheme", 0);

            PrintCtl.ToolBar.ShowGripper = false;

            PrintCtl.PrintView = _PrintView;

            // OnChange is a static event, so this handler keeps the form reachable until it is
            // removed again in FormClosing.
            SettingsManager.OnChange += SettingsManager_OnChange;

            ResumeLayout();
        }
        
        /// <summary>
        /// Event handler fired when the settings manager's theme is changed
        /// </summary>
        /// <param name="sender">The global settings</param>
        /// <param name="e">The setting event object arguments</param>
        private void SettingsManager_OnChange(object sender, SettingEventArgs e)
        {
            SuspendLayout();
            // Only a "Settings.VisualThemes" change rereads the theme. Any other key assigns the
            // current theme back unchanged.
            PrintCtl.VisualTheme = e.Key == "Settings.VisualThemes"
                                       ? (XTPVisualTheme)SettingsManager.GetValueAsInteger("MenuTheme", 0)
                                       : PrintCtl.VisualTheme;
            ResumeLayout();
        }

        /// <summary>
        /// Event Handler fired when the form is closed
        /// </summary>
        /// <param name="sender">The main dialog object</param>
        /// <param name="e">Blank events parameter</param>
        private void frmPrintPreview_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Gives focus back to the window that owned the preview. A preview shown without an
            // owner skips this.
            if (Owner != null) Owner.Activate();
        }

        /// <summary>
        /// Event Handler fired when the form is closing
        /// </summary>
        /// <param name="sender">The main dialog object</param>
        /// <param name="e">User cancellable form closing event object</param>
        private void frmPrintPreview_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();

            // Unsubscribing here stops theme changes from reaching a form that is closing.
            SettingsManager.OnChange -= SettingsManager_OnChange;

            SettingsManager.SaveState(this);
        }

        #endregion

        #region Construction/Destruction

        /// <summary>
        /// Main constructor to create the form object
        /// </summary>
        public frmPrintPreview(CommonDialogs manager, IPrintView printView)
        {
            InitializeComponent();
            _MngRef = manager;
            _PrintView = printView;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPrintPreview));
            PrintCtl = new AxPrintPreview();
            ((ISupportInitialize)PrintCtl).BeginInit();
            SuspendLayout();
            // 
            // PrintCtl
            // 
            PrintCtl.Dock = DockStyle.Fill;
            PrintCtl.Enabled = true;
            PrintCtl.Location = new Point(0, 0);
            PrintCtl.Name = "PrintCtl";
            PrintCtl.OcxState = (AxHost.State)resources.GetObject("PrintCtl.OcxState");
            PrintCtl.Size = new Size(1018, 666);
            PrintCtl.TabIndex = 8;
            PrintCtl.CloseClick += PrintCtl_CloseClick;
            PrintCtl.PrintClick += PrintCtl_PrintClick;
            // 
            // frmPrintPreview
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1018, 666);
            Controls.Add(PrintCtl);
            Name = "frmPrintPreview";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Print Preview";
            FormClosing += frmPrintPreview_FormClosing;
            FormClosed += frmPrintPreview_FormClosed;
            Load += frmPrintPreview_Load;
            ((ISupportInitialize)PrintCtl).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Fields

        private readonly CommonDialogs _MngRef;

        private readonly IPrintView _PrintView;

        private IContainer components;

        private AxPrintPreview PrintCtl;
                
        #endregion
    }

    #endregion
}
