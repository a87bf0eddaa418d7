/*
 * Creates a named resource under an access type. The constructor stores the TypesManager, a
 * callback taken from it and an optional preset access type. On load, the list is filled with the
 * access types that have a resource list, and a preset type that is found gets selected and
 * locked. OK stays disabled until the name or selection changes. On OK, the code checks the input,
 * rejects duplicates and names without create permission, and lets the callback take over.
 * Otherwise it creates the resource through the manager, records it as the selection and closes
 * with OK.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.Data;
using global::System.Diagnostics;
using global::System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using Ixbetia.WinACL;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Resources;
using global::System.Text;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Types;

internal partial class frmResource
{
    private readonly TypesManager _MngRef;
    private readonly Ixbetia.WinACL.DialogActionEventHandler _Callback;

    private readonly AccessType _AccessType;

    /// <summary>
    /// -1 marks "no access type chosen" until a selected item supplies its data value.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
        var name = Strings.Trim(txtName.Text);
        var type = -1;
        if (cmbAccessType.SelectedItem != null)
            type = cmbAccessType.GetSelData(0);
        if (type == -1 || string.IsNullOrEmpty(name))
        {
            TaskDialog.Show(ResModule.LoadResString(100), TaskDialogIcon.Information);
            return;
        }

        if (_MngRef.GetResources(type).Contains(name))
        {
            TaskDialog.Show(
                    ResModule.LoadResString(164, name), TaskDialogIcon.Information);

            // Selecting the rejected name lets the user retype it directly while the dialog stays
            // open.
            txtName.SelectAll();
            txtName.Select();
            return;
        }

        var item = new NodeItem(name);
        var uri = UriBase.GetUri(MetaType.AccessTypes, _MngRef.AccessTypes.GetName(type, ""), name);
        if (!_MngRef.PolicyControl.CanCreate(uri))
        {
            ErrorDialog.Show(GenericError.CreateDenied, ResModule.LoadResString(187, name));

            txtName.SelectAll();
            txtName.Select();
            return;
        }

        // With Cancel set, the dialog stays open. With Handled set, the callback took over, so the
        // dialog closes without creating the resource here or reporting OK.
        if (_Callback is not null)
        {
            var args = new DialogActionEventArgs(DialogAction.Create, type, item);
            _Callback(this, args);
            if (args.Cancel)
                return;
            if (args.Handled)
            {
                DialogResult = DialogResult.None;
                Close();
                return;
            }
        }

        // If creation fails, the dialog stays open with the input intact.
        if (!_MngRef.CreateResource(type, item))
            return;

        _MngRef.SelResource = item;
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
    /// Any edit or list change enables OK, even an empty name; empty names and missing types are
    /// rejected in btnOK_Click.
    /// </summary>
    private void txtName_TextChanged(object sender, EventArgs e)
    {
        btnOK.Enabled = true;
    }

    private void frmResource_Load(object sender, EventArgs e)
    {
        SuspendLayout();

        SettingsManager.ApplyTheme(this);

        imgResource.Image = GlobalResources.LoadGlbResImage(1123, ImageSize.Size32);
        lblInfo.Text = ResModule.LoadResString(162);
        GlobalResources.AddFieldReqIcon(new Control[] { cmbAccessType, txtName });

        ResumeLayout();

        var items = cmbAccessType.Items;
        // Only access types that have a resource list are offered.
        var itemData = _MngRef.AccessTypes.Where(type => _MngRef.GetResources(type.Id) is not null).Select(type => new ItemData(type.Name, type.Id)).ToArray();
        items.AddRange(itemData);

        // The list is locked only if the preset type ended up selected. A preset with no resource
        // list isn't in the list, so the user still picks one.
        if (_AccessType is not null)
        {
            cmbAccessType.SelectByData(_AccessType.Id);
            cmbAccessType.Enabled = cmbAccessType.SelectedItem is null;
        }

        // Reset after filling and preselecting, since the selection change may already have
        // enabled OK through txtName_TextChanged.
        btnOK.Enabled = false;
        if (cmbAccessType.Enabled)
            cmbAccessType.Select();
        else
            txtName.Select();
    }

    private void frmResource_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Returns focus to the window that owned the dialog.
        Owner?.Activate();
    }

    public frmResource(TypesManager manager, AccessType accessType)
    {
        InitializeComponent();

        _MngRef = manager;
        // The manager must also be an Ixbetia.WinACL.Dialogs, or this cast throws
        // InvalidCastException.
        _Callback = ((Ixbetia.WinACL.Dialogs)manager).AcquireCallback();

        _AccessType = accessType;
    }
}
