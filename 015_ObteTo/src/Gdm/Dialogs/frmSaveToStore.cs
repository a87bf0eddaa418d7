/*
 * Shows a dialog that asks for a name and an optional description, then saves them in one of two
 * ways. If the persistence object can be persisted and has a store, the dialog saves straight
 * through the manager's SaveToStore, asking first before it overwrites an existing file. Otherwise
 * it hands the values to the manager's callback or places them in the manager's SelStoreData. When
 * the form loads, it applies the theme, icon, title and prompt, and fills the fields from the name
 * or StoreData given to the constructor.
 */
using System;
using Ixbetia;
using Ixbetia.WinACL;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;
using System.Windows.Forms;

namespace ObteTo.Gdm.Dialogs
{
    internal partial class frmSaveToStore : Form
    {

#region " Private Member(s) "

        private readonly CommonDialogs _MngRef;
        private readonly DialogActionEventHandler _Callback;
        private readonly IPersistenceStore _Persistable;
        /// <summary>
        /// Set only by the StoreData constructor; its values replace _Name in the fields on load.
        /// </summary>
        private readonly StoreData _StoreData;
        private readonly int _IconId;
        private readonly string _Name;

#endregion " Private Member(s) "

#region " Event Handler(s) "

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = Strings.Trim(txtName.Text);
            string description = Strings.Trim(txtDescription.Text);
            // All three checks must pass for a direct save; a null persistable, as the StoreData
            // constructor passes, always takes the else branch.
            if (_Persistable != null && _Persistable.Persistable && _Persistable.HasStore)
            {
                if (_Persistable.Store.FileExists(name))
                {
                    // Answering No keeps the dialog open with the name selected for editing.
                    if (TaskDialog.Show(ResModule.LoadResString(343), TaskDialogIcon.Confirmation, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
                    {
                        txtName.SelectAll();
                        txtName.Select();
                        return;
                    }
                }
                // A failed save leaves the dialog open. On success, the result is OK only if the
                // manager then holds SelStoreData, otherwise Abort.
                if (!_MngRef.SaveToStore(_Persistable, name, description, true))
                {
                    return;
                }
                this.DialogResult = _MngRef.SelStoreData != null ? DialogResult.OK : DialogResult.Abort;
                this.Close();
            }
            else
            {
                if (_Callback != null)
                {
                    DialogActionEventArgs args = new DialogActionEventArgs(DialogAction.Save, new StoreData(name, description));
                    _Callback(this, args);
                    // Cancel keeps the dialog open. Handled closes it with DialogResult.None and
                    // leaves SelStoreData unchanged.
                    if (args.Cancel)
                    {
                        return;
                    }
                    else if (args.Handled)
                    {
                        this.DialogResult = DialogResult.None;
                        this.Close();
                        return;
                    }
                }
                // Reached with no callback, or when the callback neither cancels nor handles the
                // save.
                _MngRef.SelStoreData = new StoreData(name, description);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Trimming means a name of spaces alone still leaves OK disabled.
            btnOK.Enabled = !string.IsNullOrEmpty(Strings.Trim(txtName.Text));
        }

        private void frmSaveToStore_Load(object sender, EventArgs e)
        {
            this.SuspendLayout();
            SettingsManager.ApplyTheme(this);
            // Icon 529 is shown alone. Any other icon is drawn large with icon 503 laid over it,
            // padded 18 pixels from the top and left, and falls back to 529 if it loads as null.
            if (_IconId == 529)
            {
                imgSave.BackgroundImage = GlobalResources.LoadGlbResImage(529, ImageSize.Large);
            }
            else
            {
                imgSave.BackgroundImage = GlobalResources.LoadGlbResImage(_IconId, ImageSize.Large);
                if (imgSave.BackgroundImage != null)
                {
                    imgSave.Image = GlobalResources.LoadGlbResImage(503, ImageSize.Small);
                    imgSave.Padding = new Padding(18, 18, 0, 0);
                }
                else
                {
                    imgSave.BackgroundImage = GlobalResources.LoadGlbResImage(529, ImageSize.Large);
                }
            }
            GlobalResources.AddFieldReqIcon(txtName, false);
            this.ResumeLayout();
            this.Text = !string.IsNullOrEmpty(Strings.Trim(_MngRef.Title)) ? _MngRef.Title : "Save";
            lblInfo.Text = !string.IsNullOrEmpty(Strings.Trim(_MngRef.Description)) ? _MngRef.Description : "Type in a name to save";
            // Set before the StoreData check so a supplied StoreData overrides it.
            txtName.Text = _Name;
            if (_StoreData == null)
            {
                return;
            }
            txtName.Text = _StoreData.Name;
            txtDescription.Text = _StoreData.Description;
        }

        private void frmSaveToStore_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Gives focus back to the owning window, if any, after closing.
            this.Owner?.Activate();
        }

#endregion " Event Handler(s) "

#region " Constructor(s) "

        public frmSaveToStore(CommonDialogs manager, IPersistenceStore persistable, string name, int iconId)
        {
            InitializeComponent();
            _MngRef = manager;
            // The callback is fetched once here and is used only when no direct store save is
            // possible.
            _Callback = manager.AcquireCallback();
            _Persistable = persistable;
            _Name = name;
            _IconId = iconId;
        }

        public frmSaveToStore(CommonDialogs manager, StoreData storeData, int iconId) : this(manager, null, null, iconId)
        {
            _StoreData = storeData;
        }

#endregion " Constructor(s) "

    }
}
