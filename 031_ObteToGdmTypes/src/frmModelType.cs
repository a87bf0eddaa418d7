/*
 * A dialog for adding a model type, or editing one when the constructor gets a selected item; a
 * null item means add mode. Load fills the fields and the profile auto-complete list from the
 * manager's types, and locks fields when the item is read-only. On OK, trimmed input is checked
 * against the manager's collection and permissions. An optional manager callback may cancel the
 * action or take it over before the manager creates or updates the item. On success the manager's
 * selected type is set and the dialog closes with OK.
 */
using System;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Types;

internal partial class frmModelType : Form
{
    private readonly TypesManager _MngRef;
    private readonly DialogActionEventHandler _Callback;
    private readonly ModelType _SelItem;
    private readonly bool _ReadOnly;

    public frmModelType(TypesManager manager, ModelType selItem)
    {
        InitializeComponent();
        _MngRef = manager;
        // Acquired once here and may be null, which is why btnOK_Click checks it before each call.
        _Callback = manager.AcquireCallback();
        _SelItem = selItem;
        // Add mode is never read-only; an edited item is read-only if it is a system item or
        // policy denies update on its Uri.
        _ReadOnly = _SelItem is not null && (_SelItem.IsSystem || !_MngRef.PolicyControl.CanUpdate(_SelItem.Uri));
    }

    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && components is not null)
                components.Dispose();
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        // Values are trimmed before validation and storage, so " AB1 " is saved as "AB1".
        var code = Strings.Trim(txtCode.Text);
        var name = Strings.Trim(txtName.Text);
        var defProfile = Strings.Trim(txtDefProfile.Text);
        if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(code))
        {
            TaskDialog.Show(ResModule.LoadResString(100), TaskDialogIcon.Error);
            return;
        }

        if (_SelItem is null) // ** Add mode **
        {
            // Numeric codes are rejected only in add mode, because the code box is read-only when
            // editing.
            if (Information.IsNumeric(code))
            {
                TaskDialog.Show(ResModule.LoadResString(101), TaskDialogIcon.Error);
                txtCode.SelectAll();
                txtCode.Select();
                return;
            }

            // ** Check for existing item with the same code **
            if (_MngRef.ModelTypes.Find(code) is not null)
            {
                TaskDialog.Show(ResModule.LoadResString(109, code), TaskDialogIcon.Error);
                txtCode.SelectAll();
                txtCode.Select();
                return;
            }

            // ** Check for an existing item with the same name **
            if (_MngRef.ModelTypes.Find(name, FindByMethod.Name) is not null &&
                TaskDialog.Show(ResModule.LoadResString(110, name), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
            {
                // Reached only if the name exists and the user answers No; Yes falls through to
                // the else branch, so duplicate names are allowed.
                txtName.SelectAll();
                txtName.Select();
                return;
            }
            else
            {
                // The item is built before the permission check because CanCreate needs its Uri.
                var newItem = new ModelType
                {
                    Code = code,
                    Name = name,
                    DefaultProfile = defProfile
                };

                // ** Check permission **
                if (_MngRef.PolicyControl.CanCreate(newItem.Uri))
                {
                    if (_Callback is not null)
                    {
                        // Cancel keeps the dialog open with nothing saved; Handled closes it
                        // without OK and skips the manager, since the callback did the work.
                        var e2 = new DialogActionEventArgs(DialogAction.Create, newItem);
                        _Callback(this, e2);
                        if (e2.Cancel)
                            return; // ** Abort further processing **
                        else if (e2.Handled)
                        {
                            DialogResult = DialogResult.None;
                            Close();
                            return;
                        }
                    }

                    // CreateModelType takes ref, so newItem may be replaced and the selection uses
                    // what it returns; on false the dialog stays open.
                    if (!_MngRef.CreateModelType(ref newItem))
                        return; // ** Something bad happened. **
                    _MngRef.SelModelType = newItem;
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
                else
                {
                    ErrorDialog.Show(GenericError.AccessDenied, ResModule.LoadResString(181, newItem.Code));
                    txtCode.SelectAll();
                    txtCode.Select();
                    return;
                }
            }
        }
        else // ** Edit mode **
        {
            // ** Check for an existing item with the same name **
            if (_MngRef.ModelTypes.Find(name, FindByMethod.Name, _SelItem.Id) is not null && string.Compare(_SelItem.Name, name, StringComparison.OrdinalIgnoreCase) != 0 &&
                TaskDialog.Show(ResModule.LoadResString(110, name), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
            {
                // Find excludes the item's own Id, and no warning appears if the new name equals
                // the current one ignoring case. For example, renaming "Pump" to "pump" gives a
                // Compare of 0, so no prompt appears.
                txtName.SelectAll();
                txtName.Select();
                return;
            }
            else
            {
                // ** Check permission **
                if (_ReadOnly)
                {
                    // This check follows the name check, so a read-only item can show the
                    // duplicate warning before access is denied.
                    ErrorDialog.Show(GenericError.AccessDenied, _SelItem.Uri);
                    return;
                }

                // Edits go to a clone so _SelItem is unchanged if the callback cancels or the
                // update fails.
                var clone = _SelItem.Clone();
                clone.Name = name;
                clone.DefaultProfile = defProfile;

                if (_Callback is not null)
                {
                    var e2 = new DialogActionEventArgs(DialogAction.Update, clone);
                    _Callback(this, e2);
                    if (e2.Cancel)
                        return; // ** Abort further processing
                    else if (e2.Handled)
                    {
                        DialogResult = DialogResult.None;
                        Close();
                        return;
                    }
                }

                if (!_MngRef.UpdateModelType(ref clone))
                    return; // ** Something bad happened. **
                // The selection is fetched again by Id from the collection instead of using the
                // clone.
                _MngRef.SelModelType = _MngRef.ModelTypes.Find(clone.Id);
                DialogResult = DialogResult.OK; // ** Indicates the calling method that changes have been saved **
                Close();
            }
        }
    }

    private void txtCode_TextChanged(object sender, EventArgs e)
    {
        // The code, name and profile boxes all use this handler, so any edit enables OK.
        btnOK.Enabled = true;
    }

    private void txtCode_GotFocus(object sender, EventArgs e)
    {
        GdmGlobals.EditFilter.Attach(txtCode, EditFilterType.Search, "[A-Z][a-z][0-9]_-.",
            GlobalSettings.CodeCharacterCasing);
    }

    private void frmModelType_Load(object sender, EventArgs e)
    {
        SuspendLayout();
        SettingsManager.ApplyTheme(this);
        GlobalResources.AddFieldReqIcon(new Control[] { txtCode, txtName });
        ResumeLayout();

        // ** Fill auto-complete list **
        foreach (var item in _MngRef.ModelTypes)
        {
            // Blank profiles are skipped, but the same profile can be added more than once.
            if (!string.IsNullOrEmpty(Strings.Trim(item.DefaultProfile)))
                txtDefProfile.AutoCompleteCustomSource.Add(Strings.Trim(item.DefaultProfile));
        }

        if (_SelItem is not null)
        {
            // ** Fill text fields with property values **
            txtCode.Text = _SelItem.Code;
            txtName.Text = _SelItem.Name;
            txtDefProfile.Text = _SelItem.DefaultProfile;
            txtCode.ReadOnly = true;

            // ** If item is read-only, disable editing of text fields **
            if (_ReadOnly)
            {
                // The caption is passed to resource 145 to build the read-only title.
                Text = ResModule.LoadResString(145, Text);
                txtName.ReadOnly = true;
                txtDefProfile.ReadOnly = true;
            }
        }

        txtCode.Select();
        // OK is disabled last because filling the text boxes above fires TextChanged, which
        // enables it.
        btnOK.Enabled = false;
    }

    private void frmModelTypes_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
        HelpManager.ShowHelp("idh_modeltypes");
    }

    private void frmModelType_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Focus returns to the owning window once this dialog closes.
        Owner?.Activate();
    }
}
