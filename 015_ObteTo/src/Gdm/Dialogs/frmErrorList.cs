/*
 * Shows a given array of error items in a resizable ErrorListView. The window's saved state and
 * theme are restored on load. The rows are added only after the window is shown. Theme changes are
 * followed through a subscription to SettingsManager.OnChange, which FormClosing removes.
 */
using System;
using System.Windows.Forms;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinAPI;

namespace ObteTo.Gdm.Dialogs
{
    internal partial class frmErrorList : Form
    {
        private const int IMG_MESSAGESAVE = 60;
        private const int IMG_ERROR = 1910;

        private readonly CommonDialogs _MngRef;
        private readonly ErrorListView.ErrorItem[] _Items;

        public frmErrorList(CommonDialogs manager, ErrorListView.ErrorItem[] items)
        {
            InitializeComponent();
            _MngRef = manager;
            _Items = items;
        }

        private void frmErrorList_Shown(object sender, EventArgs e)
        {
            // Lets the window paint before a possibly large set of rows is added.
            Application.DoEvents();
            ErrorListView1.AddRange(_Items);
        }

        private void frmErrorList_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            SettingsManager.RestoreState(this, IMG_MESSAGESAVE);
            SettingsManager.ApplyTheme(ErrorListView1);
            Icon = GlobalResources.LoadGlbResIcon(IMG_ERROR);
            // The manager's title replaces the designer caption only when it is not empty.
            if (!string.IsNullOrEmpty(_MngRef.Title))
            {
                Text = _MngRef.Title;
            }

            // Subscribes to an event on SettingsManager, not on this form, so FormClosing must
            // unsubscribe.
            SettingsManager.OnChange += SettingsManager_OnChange;
            ResumeLayout();
        }

        private void SettingsManager_OnChange(object sender, SettingEventArgs e)
        {
            SuspendLayout();
            switch (e.Key)
            {
                case "Settings.VisualThemes":
                    {
                        SettingsManager.ApplyTheme(ErrorListView1);
                        break;
                    }
            }

            ResumeLayout();
        }

        private void frmErrorList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate();
        }

        private void frmErrorList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Hides the window before unsubscribing and saving its state.
            Hide();
            SettingsManager.OnChange -= SettingsManager_OnChange;
            SettingsManager.SaveState(this);
        }
    }
}
