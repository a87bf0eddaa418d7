/*
 * Edits server settings in one of two modes, chosen by whether a navigator is passed. With no
 * navigator the Details group is shown, where a setting's section, key, type, value and
 * description are entered or edited. With a navigator the Setting group is shown, where the user
 * steps previous and next through a list and changes only the value. Every edit sets _Changed and
 * enables OK. btnOK_Click checks the details fields, then SaveSetting converts the value through
 * SetValue, checks create or update permission, lets the manager's callback cancel, and persists
 * through the manager. Navigating saves first, so a failed save keeps the current item on screen.
 */
using System;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using Strings = ObteTo.Gdm.Core.Strings;

// ReSharper disable once CheckNamespace

namespace ObteTo.Gdm.Security;

internal partial class frmServerSetting
{
    /// <summary>
    /// Supplies the settings list used for duplicate checks, the policy control, the shared dialogs
    /// and the create and update calls. It also receives SelServerSetting after every successful
    /// save.
    /// </summary>
    private readonly SecurityManager _MngRef;
    /// <summary>
    /// Acquired from the manager in the constructor. When it is null, saving goes ahead without any
    /// notification.
    /// </summary>
    private readonly DialogActionEventHandler _Callback;

    /// <summary>
    /// Non-null puts the form in setting mode with previous and next buttons. Null puts it in
    /// details mode.
    /// </summary>
    private readonly IListNavigator<API.ServerSetting> _Navigator;
    /// <summary>
    /// Set once in the constructor, and true only for an existing setting (Id &gt; 0) whose Uri the
    /// policy does not allow to be updated. A new setting is never read-only.
    /// </summary>
    private readonly bool _ReadOnly;

    /// <summary>
    /// A clone of the item passed to the constructor, so edits stay off the caller's object until
    /// saved. In setting mode it is replaced on each navigation step.
    /// </summary>
    private API.ServerSetting _SelItem;
    /// <summary>
    /// Set by every edit handler and cleared by ShowSetting. SaveSetting does nothing while it is
    /// false.
    /// </summary>
    private bool _Changed;

    /// <summary>
    /// In details mode the trimmed fields are copied into _SelItem before validation. A blank or
    /// numeric section or key, or a section and key already owned by another setting, shows an
    /// error, moves focus and keeps the dialog open. The dialog closes with OK only when
    /// SaveSetting succeeds.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
        if (_Navigator == null)
        {
            _SelItem.Section = Strings.Trim(txtSection.Text);
            _SelItem.Key = Strings.Trim(txtKey.Text);
            _SelItem.TypeId = cmbType.GetSelData<int>(0);
            _SelItem.Description = Strings.Trim(txtDescription.Text);

            if (string.IsNullOrWhiteSpace(_SelItem.Section) || string.IsNullOrWhiteSpace(_SelItem.Key))
            {
                TaskDialog.Show(ResModule.LoadResString(100), TaskDialogIcon.Stop, TaskDialogButton.Ok);
                return;
            }

            if (Information.IsNumeric(_SelItem.Section) || Information.IsNumeric(_SelItem.Key))
            {
                TaskDialog.Show(ResModule.LoadResString(164), TaskDialogIcon.Stop, TaskDialogButton.Ok);
                // Section is checked first, so when both are numeric, focus goes to the section
                // box.
                if (Information.IsNumeric(_SelItem.Section))
                {
                    txtSection.SelectAll();
                    txtSection.Select();
                }
                else
                {
                    txtKey.SelectAll();
                    txtKey.Select();
                }

                return;
            }

            var exist = _MngRef.ServerSettings.Find(_SelItem.Section, _SelItem.Key, true);
            // The Id comparison lets an existing setting keep its own section and key. Editing Id
            // 5 passes when Find returns Id 5, but is blocked when it returns Id 7.
            if (exist != null && exist.Id != _SelItem.Id)
            {
                TaskDialog.Show(ResModule.LoadResString(160), TaskDialogIcon.Stop, TaskDialogButton.Ok);
                txtKey.Select();
                return;
            }
        }

        // Runs in both modes. Setting mode skips all the checks above.
        if (!SaveSetting())
        {
            return;
        }

        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
    /// Acts only for cron rule items. The picker starts from the current text, and the value is
    /// written back only when the picker returns OK.
    /// </summary>
    private void btnPicker_Click(object sender, EventArgs e)
    {
        if (_SelItem.Type == BaseType.CronRule)
        {
            if (((CommonDialogs)_MngRef.Dialogs).ShowSelectCronRule(cmbNewValue.Text, CronRuleOption.None) == DialogResult.OK)
            {
                cmbNewValue.Text = ((CommonDialogs)_MngRef.Dialogs).SelCronRule;
            }
        }
    }

    /// <summary>
    /// Returns true at once when nothing changed, so OK on an untouched form just closes and
    /// navigation moves freely. The value comes from cmbNewValue in setting mode and from cmbValue
    /// in details mode. Id 0 means a new setting and needs CanCreate; any other Id needs CanUpdate.
    /// A denied permission, a callback cancel or a failed manager call returns false, which keeps
    /// the dialog or the current item in place.
    /// </summary>
    private bool SaveSetting()
    {
        if (!_Changed)
        {
            return true;
        }

        _SelItem.Value = Strings.Trim(_Navigator != null ? cmbNewValue.Text : cmbValue.Text);
        if (!SetValue(_SelItem.Value))
        {
            return false;
        }

        if (_SelItem.Id == 0)
        {
            if (_MngRef.PolicyControl.CanCreate(_SelItem.Uri))
            {
                if (_Callback != null)
                {
                    // The callback gets the working item and can set Cancel to stop the save
                    // before the manager is called.
                    var evArg = new DialogActionEventArgs(DialogAction.Update, _SelItem);
                    _Callback(this, evArg);
                    if (evArg.Cancel)
                    {
                        return false;
                    }
                }

                // Passed by ref, so the manager may replace the working item. SelServerSetting is
                // then set to whatever comes back.
                if (!_MngRef.CreateServerSetting(ref _SelItem))
                {
                    return false;
                }

                _MngRef.SelServerSetting = _SelItem;
                return true;
            }

            // Reached only when create permission is denied. Focus goes to the key box, and the
            // method falls through to return false.
            ErrorDialog.Show(GenericError.AccessDenied, ResModule.LoadResString(163, _SelItem.Section, _SelItem.Key));
            txtKey.SelectAll();
            txtKey.Select();
        }
        else
        {
            if (_MngRef.PolicyControl.CanUpdate(_SelItem.Uri))
            {
                if (_Callback != null)
                {
                    var evArg = new DialogActionEventArgs(DialogAction.Update, _SelItem);
                    _Callback(this, evArg);
                    if (evArg.Cancel)
                    {
                        return false;
                    }
                }

                if (!_MngRef.UpdateServerSetting(ref _SelItem))
                {
                    return false;
                }

                _MngRef.SelServerSetting = _SelItem;
                return true;
            }

            ErrorDialog.Show(GenericError.AccessDenied, ResModule.LoadResString(163, _SelItem.Section, _SelItem.Key));
            txtKey.SelectAll();
            txtKey.Select();
        }

        return false;
    }

    /// <summary>
    /// Existing settings (Id not 0) return true at once and keep the Value string SaveSetting just
    /// assigned, so type checks apply only to new settings. When the text does not fit the chosen
    /// type, the user is asked to switch to the type it does fit, and answering No aborts the save.
    /// For example, a DateTime setting given "42" is offered a switch to Numeric and stored with
    /// ValueAsDouble 42.
    /// </summary>
    private bool SetValue(string value)
    {
        if (_SelItem.Id != 0)
        {
            return true; // set automatically
        }

        switch (_SelItem.Type)
        {
            case BaseType.DateTime:
                // A failed date parse is tried as numeric first, then as a boolean word, and
                // anything else is offered as a string.
                if (!Information.IsDate(value))
                {
                    if (Information.IsNumeric(value))
                    {
                        if (TaskDialog.Show(ResModule.LoadResString(161, "Numeric"), TaskDialogIcon.Warning, TaskDialogButton.YesNo) == TaskDialogButton.No)
                        {
                            return false;
                        }

                        _SelItem.Type = BaseType.Numeric;
                        _SelItem.ValueAsDouble = double.Parse(value);
                    }
                    else if (string.Compare(bool.TrueString, value, StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(bool.FalseString, value, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        if (TaskDialog.Show(ResModule.LoadResString(161, "Boolean"), TaskDialogIcon.Warning, TaskDialogButton.YesNo) == TaskDialogButton.No)
                        {
                            return false;
                        }

                        _SelItem.Type = BaseType.Boolean;
                        // Stored as "1" for any casing of "True" and "0" for "False", so "TRUE"
                        // becomes "1".
                        _SelItem.Value = Convert.ToString(string.Compare(bool.TrueString, value, StringComparison.OrdinalIgnoreCase) != 0 ? 0 : 1);
                    }
                    else
                    {
                        if (TaskDialog.Show(ResModule.LoadResString(161, "String"), TaskDialogIcon.Warning, TaskDialogButton.YesNo) == TaskDialogButton.No)
                        {
                            return false;
                        }

                        _SelItem.Type = BaseType.String;
                        _SelItem.Value = value;
                    }
                }
                else
                {
                    _SelItem.ValueAsDateTime = DateTime.Parse(value);
                }

                break;
            case BaseType.Numeric:
                // Mirrors the DateTime case, but a value that is not numeric is tried as a date
                // first.
                if (!Information.IsNumeric(value))
                {
                    if (Information.IsDate(value))
                    {
                        if (TaskDialog.Show(ResModule.LoadResString(161, "DateTime"), TaskDialogIcon.Warning, TaskDialogButton.YesNo) == TaskDialogButton.No)
                        {
                            return false;
                        }

                        _SelItem.Type = BaseType.DateTime;
                        _SelItem.ValueAsDateTime = DateTime.Parse(value);
                    }
                    else if (string.Compare(bool.TrueString, value, StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(bool.FalseString, value, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        if (TaskDialog.Show(ResModule.LoadResString(161, "Boolean"), TaskDialogIcon.Warning, TaskDialogButton.YesNo) == TaskDialogButton.No)
                        {
                            return false;
                        }

                        _SelItem.Type = BaseType.Boolean;
                        _SelItem.Value = Convert.ToString(string.Compare(bool.TrueString, value, StringComparison.OrdinalIgnoreCase) != 0 ? 0 : 1);
                    }
                    else
                    {
                        if (TaskDialog.Show(ResModule.LoadResString(161, "String"), TaskDialogIcon.Warning, TaskDialogButton.YesNo) == TaskDialogButton.No)
                        {
                            return false;
                        }

                        _SelItem.Type = BaseType.String;
                        _SelItem.Value = value;
                    }
                }
                else
                {
                    _SelItem.ValueAsDouble = double.Parse(value);
                }

                break;
            case BaseType.Boolean:
                // Boolean values are stored exactly as the combo text, with no prompt and no
                // conversion.
                _SelItem.Value = value;
                break;
            // Covers String and every other type. Text that looks numeric, like a date or like a
            // boolean word is offered three choices: Yes converts the type, No keeps it as plain
            // text, and Cancel aborts. For example, String "42" becomes Numeric 42 on Yes and
            // stays "42" on No.
            default: // check pasted value type
                if (Information.IsNumeric(value))
                {
                    switch (TaskDialog.Show(ResModule.LoadResString(162, "Numeric"), TaskDialogIcon.Warning, TaskDialogButton.Cancel | TaskDialogButton.Yes | TaskDialogButton.No))
                    {
                        case TaskDialogButton.Yes:
                            _SelItem.Type = BaseType.Numeric;
                            _SelItem.ValueAsDouble = double.Parse(value);
                            break;
                        case TaskDialogButton.No:
                            _SelItem.Value = value;
                            break;
                        case TaskDialogButton.Cancel:
                            return false;
                    }
                }
                else if (Information.IsDate(value))
                {
                    switch (TaskDialog.Show(ResModule.LoadResString(162, "DateTime"), TaskDialogIcon.Warning, TaskDialogButton.Cancel | TaskDialogButton.Yes | TaskDialogButton.No))
                    {
                        case TaskDialogButton.Yes:
                            _SelItem.Type = BaseType.DateTime;
                            _SelItem.ValueAsDateTime = DateTime.Parse(value);
                            break;
                        case TaskDialogButton.No:
                            _SelItem.Value = value;
                            break;
                        case TaskDialogButton.Cancel:
                            return false;
                    }
                }
                else if (string.Compare(bool.TrueString, value, StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(bool.FalseString, value, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    switch (TaskDialog.Show(ResModule.LoadResString(162, "Boolean"), TaskDialogIcon.Warning, TaskDialogButton.Cancel | TaskDialogButton.Yes | TaskDialogButton.No))
                    {
                        case TaskDialogButton.Yes:
                            _SelItem.Type = BaseType.Boolean;
                            _SelItem.Value = Convert.ToString(string.Compare(bool.TrueString, value, StringComparison.OrdinalIgnoreCase) != 0 ? 0 : 1);
                            break;
                        case TaskDialogButton.No:
                            _SelItem.Value = value;
                            break;
                        case TaskDialogButton.Cancel:
                            return false;
                    }
                }
                else
                {
                    // Text with none of those shapes is stored unchanged, with no prompt.
                    _SelItem.Value = value;
                }

                break;
        }

        return true;
    }

    /// <summary>
    /// Loads the current navigator item into the Setting group. It first resets cmbNewValue to an
    /// empty editable combo, then fills it according to the item's type.
    /// </summary>
    private void ShowSetting()
    {
        lblSetting.Text = _SelItem.DisplayName;
        cmbNewValue.Items.Clear();
        cmbNewValue.DropDownStyle = ComboBoxStyle.DropDown;
        cmbNewValue.Text = null;

        // A display name that mentions a cron expression or cron rule turns the working copy into
        // a CronRule. That is what shows the picker and makes cmbNewValue_GotFocus attach the cron
        // character filter.
        if (Strings.InStr(_SelItem.DisplayName, "cron expression", true) > 0 ||
            Strings.InStr(_SelItem.DisplayName, "cronexpression", true) > 0 ||
            Strings.InStr(_SelItem.DisplayName, "cronrule", true) > 0 ||
            Strings.InStr(_SelItem.DisplayName, "cron rule", true) > 0)
        {
            _SelItem.Type = BaseType.CronRule;
        }

        switch (_SelItem.Type)
        {
            case BaseType.DateTime:
                cmbNewValue.Items.Add(new ItemData(string.Empty, 0));
                cmbNewValue.Text = _SelItem.ValueAsDateTime.ToString(GlobalSettings.ShortDateTimeFormat);
                break;
            case BaseType.Boolean:
                cmbNewValue.DropDownStyle = ComboBoxStyle.DropDownList;
                // The indexes are 0 for blank, 1 for False and 2 for True, which is why a true
                // value selects index 2.
                cmbNewValue.Items.Add(new ItemData(string.Empty, -1));
                cmbNewValue.Items.Add(new ItemData(bool.FalseString, 0));
                cmbNewValue.Items.Add(new ItemData(bool.TrueString, 1));
                if (!_SelItem.IsEmpty())
                {
                    cmbNewValue.SelectedIndex = _SelItem.ValueAsBoolean ? 2 : 1;
                }

                break;
            case BaseType.Numeric:
                if (!_SelItem.IsEmpty())
                {
                    cmbNewValue.Text = _SelItem.ValueAsDouble.ToString();
                }

                break;
            case BaseType.CronRule:
                // The picker icon is loaded only for cron rules. The picker is shown or hidden
                // below for every type.
                btnPicker.Image = GlobalResources.LoadGlbResBitmap(1136, ImageSize.Small);
                if (!_SelItem.IsEmpty())
                {
                    cmbNewValue.Text = _SelItem.Value;
                }

                break;
            default:
                if (!_SelItem.IsEmpty())
                {
                    cmbNewValue.Text = _SelItem.Value;
                }

                break;
        }

        btnPicker.Visible = _SelItem.Type == BaseType.CronRule;

        // Disabled is checked for an empty item, or for a numeric item below 1: 0 and 0.5 both
        // give Disabled, and 1 gives Enabled. Changing the radio can run rdEnabled_CheckedChanged,
        // which resets the item and marks the form changed.
        rdDisabled.Checked = _SelItem.IsEmpty() || _SelItem.Type == BaseType.Numeric && _SelItem.ValueAsDouble < 1;

        cmbNewValue.Select();
        // Called directly so the input filter matches the new item's type. The handler reads
        // _SelItem.Type and never reads the sender.
        cmbNewValue_GotFocus(cmbValue, EventArgs.Empty);
        // Cleared last because filling the controls above fires change handlers that set the flag
        // and enable OK.
        _Changed = false;
        btnOK.Enabled = false;
    }

    /// <summary>
    /// Both toolstrip buttons are wired to this handler, and the sender decides the direction.
    /// Saving first means a rejected or cancelled save leaves the user on the same item. Update
    /// writes the working copy back into the navigator before moving, and the button states then
    /// follow HasNext and HasPrevious.
    /// </summary>
    private void tsbNext_Click(object sender, EventArgs e)
    {
        if (!SaveSetting())
        {
            return;
        }

        _Navigator.Update(_SelItem);
        if (sender.Equals(tsbNext))
        {
            _SelItem = _Navigator.GetNext();
        }
        else if (sender.Equals(tsbPrevious))
        {
            _SelItem = _Navigator.GetPrevious();
        }

        ShowSetting();
        tsbNext.Enabled = _Navigator.HasNext;
        tsbPrevious.Enabled = _Navigator.HasPrevious;
    }

    private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (cmbType.SelectedItem != null)
        {
            var type = (BaseType)cmbType.GetSelData<int>(0);
            // Tag holds the type last applied, so selecting the same type again does not wipe the
            // typed value. Load sets Tag to -1 so the first selection always counts as a change.
            if (Convert.ToInt32(cmbType.Tag) != (int)type)
            {
                cmbType.Tag = Convert.ToInt32(type);
                // A type change clears the value. Boolean then gets a fixed False/True list, and
                // DateTime gets a single empty item.
                cmbValue.DropDownStyle = ComboBoxStyle.DropDown;
                cmbValue.Text = string.Empty;
                cmbValue.Items.Clear();
                switch (type)
                {
                    case BaseType.Boolean:
                        cmbValue.DropDownStyle = ComboBoxStyle.DropDownList;
                        cmbValue.Items.Add(new ItemData(bool.FalseString, 0));
                        cmbValue.Items.Add(new ItemData(bool.TrueString, 1));
                        break;
                    case BaseType.DateTime:
                        cmbValue.Items.Add(new ItemData(string.Empty, 0));
                        break;
                }
            }
        }
        else
        {
            // With nothing selected, Tag becomes -1 so the next selection always rebuilds the
            // value list.
            cmbType.Tag = -1;
            cmbValue.Items.Clear();
        }

        _Changed = true;
        btnOK.Enabled = true;
    }

    /// <summary>
    /// Opens the date picker only for DateTime and only when the click lands in the rightmost 20
    /// pixels of the combo. At width 270 that means X from 250 to 270. The picker is placed in
    /// screen coordinates just below the combo.
    /// </summary>
    private void cmbValue_MouseUp(object sender, MouseEventArgs e)
    {
        if ((BaseType)cmbType.Tag != BaseType.DateTime || e.X < cmbValue.Width - 20 || e.X > cmbValue.Width)
        {
            return;
        }

        var p = gbDetails.PointToScreen(new System.Drawing.Point(cmbValue.Left, cmbValue.Bottom + 1));
        if (((CommonDialogs)_MngRef.Dialogs).ShowPickDateTime(p, DateTimePart.Date | DateTimePart.ExactDateTime) != DialogResult.OK)
        {
            return;
        }

        cmbValue.Text = ((CommonDialogs)_MngRef.Dialogs).SelStartDate.ToString();
        _Changed = true;
        btnOK.Enabled = true;
    }

    /// <summary>
    /// The setting-mode twin of cmbValue_MouseUp. It tests the working item's type instead of the
    /// type combo's Tag.
    /// </summary>
    private void cmbNewValue_MouseUp(object sender, MouseEventArgs e)
    {
        if (_SelItem.Type != BaseType.DateTime || e.X < cmbNewValue.Width - 20 || e.X > cmbNewValue.Width)
        {
            return;
        }

        var p = gbSetting.PointToScreen(new System.Drawing.Point(cmbNewValue.Left, cmbNewValue.Bottom + 1));
        if (((CommonDialogs)_MngRef.Dialogs).ShowPickDateTime(p, DateTimePart.Date | DateTimePart.ExactDateTime) != DialogResult.OK)
        {
            return;
        }

        cmbNewValue.Text = ((CommonDialogs)_MngRef.Dialogs).SelStartDate.ToString();
        _Changed = true;
        btnOK.Enabled = true;
    }

    /// <summary>
    /// Shared by the section and key boxes. It restricts typing to the listed letters, digits and
    /// marks, then selects the whole text.
    /// </summary>
    private void txtSection_GotFocus(object sender, EventArgs e)
    {
        GdmGlobals.EditFilter.Attach((TextBox)sender, EditFilterType.AlphaNumeric, "[A-Z][a-z][0-9]_-.");
        ((TextBox)sender).SelectAll();
    }

    private void cmbValue_GotFocus(object sender, EventArgs e)
    {
        // A numeric filter is attached only when Numeric is the selected type. No filter is
        // attached here for other types.
        if (cmbType.GetSelData<int>(0) == (int)BaseType.Numeric)
        {
            GdmGlobals.EditFilter.Attach(cmbValue, EditFilterType.Value);
        }

        cmbValue.SelectAll();
    }

    /// <summary>
    /// Attaches a numeric or cron filter (the cron filter upper-cases input). Any other type
    /// detaches the global filter, so one left over from an earlier item or control does not carry
    /// over. Text is selected only when the combo is editable.
    /// </summary>
    private void cmbNewValue_GotFocus(object sender, EventArgs e)
    {
        switch (_SelItem.Type)
        {
            case BaseType.Numeric:
                GdmGlobals.EditFilter.Attach(cmbNewValue, EditFilterType.Value);
                break;
            case BaseType.CronRule:
                GdmGlobals.EditFilter.Attach(cmbNewValue, EditFilterType.AlphaNumeric, CronRule.AllowedCharacters, CharacterCasing.Upper);
                break;
            default:
                GdmGlobals.EditFilter.Detach();
                break;
        }

        if (!_ReadOnly && cmbNewValue.Enabled)
        {
            cmbNewValue.SelectAll();
        }
    }

    /// <summary>
    /// Both radio buttons are wired here, so a single switch runs the handler once for the button
    /// that unchecks and once for the one that checks. Disabled resets the item, forces numeric
    /// items to 0, shows the reset value and locks input. Enabled unlocks input unless the form is
    /// read-only.
    /// </summary>
    private void rdEnabled_CheckedChanged(object sender, EventArgs e)
    {
        if (rdDisabled.Checked)
        {
            _SelItem.Reset();
            _SelItem.ValueAsInteger = _SelItem.Type == BaseType.Numeric ? 0 : _SelItem.ValueAsInteger;
            cmbNewValue.Text = _SelItem.Value;
            cmbNewValue.Enabled = false;
            btnPicker.Enabled = false;
        }
        else
        {
            cmbNewValue.Enabled = !_ReadOnly;
            btnPicker.Enabled = !_ReadOnly;
        }

        _Changed = true;
        btnOK.Enabled = true;
    }

    /// <summary>
    /// The shared change handler for the text boxes and value combos. Any edit makes the form dirty
    /// and enables OK.
    /// </summary>
    private void txtSection_TextChanged(object sender, EventArgs e)
    {
        _Changed = true;
        btnOK.Enabled = true;
    }

    #region Form Events

    /// <summary>
    /// Setting mode loads the icons and tooltips, enables the navigation buttons, swaps the group
    /// shown (gbSetting starts hidden) and calls ShowSetting. Details mode marks the required
    /// fields, fills the type list and defaults it to String. For an existing setting it then loads
    /// the fields and makes section and key read-only.
    /// </summary>
    private void frmServerSetting_Load(object sender, EventArgs e)
    {
        SuspendLayout();
        SettingsManager.ApplyTheme(this);
        if (_Navigator != null)
        {
            pbSetting.Image = GlobalResources.LoadGlbResImage(1814, ImageSize.Large);
            var tsItem = tsNav.Items[0];
            tsItem.Image = GlobalResources.LoadGlbResImage(1710, ImageSize.Small);
            tsItem.ToolTipText = "Previous Setting";
            tsItem.Enabled = _Navigator.HasPrevious;
            tsItem = tsNav.Items[1];
            tsItem.Image = GlobalResources.LoadGlbResImage(1712, ImageSize.Small);
            tsItem.ToolTipText = "Next Setting";
            tsItem.Enabled = _Navigator.HasNext;
            gbSetting.Visible = true;
            gbDetails.Visible = false;

            ShowSetting();
        }
        else
        {
            GlobalResources.AddFieldReqIcon(new Control[] { txtSection, txtKey, cmbType, cmbValue });
            pbDetails.Image = GlobalResources.LoadGlbResImage(1814, ImageSize.Large);
            lblInfo.Text = ResModule.LoadResString(165);
            pnlNavBase.Visible = false;
            cmbType.Items.Clear();
            cmbType.Items.Add(new ItemData(BaseType.String.ToString(), Convert.ToInt32(BaseType.String)));
            cmbType.Items.Add(new ItemData(BaseType.Numeric.ToString(), (int)BaseType.Numeric));
            cmbType.Items.Add(new ItemData(BaseType.DateTime.ToString(), (int)BaseType.DateTime));
            cmbType.Items.Add(new ItemData(BaseType.Boolean.ToString(), (int)BaseType.Boolean));
            cmbType.Tag = -1;
            cmbType.SelectByData(Convert.ToInt32(BaseType.String));

            if (_SelItem.Id > 0)
            {
                txtSection.Text = _SelItem.Section;
                txtKey.Text = _SelItem.Key;
                cmbType.SelectByData(_SelItem.TypeId);
                // A TypeId that is not in the list falls back to String.
                if (cmbType.SelectedIndex == -1)
                {
                    cmbType.SelectByData(Convert.ToInt32(BaseType.String));
                }

                // Set after the type is selected, because a type change clears cmbValue.
                cmbValue.Text = _SelItem.Value;
                txtDescription.Text = _SelItem.Description;
                new TextBox[] { txtSection, txtKey }.SetReadOnlyState(true);
                if (_ReadOnly)
                {
                    new[] { txtDescription }.SetReadOnlyState(true);
                }
            }

            txtSection.Select();
        }

        // The read-only title is built from a resource string that takes the current title. The
        // value controls of both groups are disabled.
        if (_ReadOnly)
        {
            Text = ResModule.LoadResString(167, Text);
            new Control[] { cmbValue, cmbNewValue, btnPicker, rdDisabled, rdEnabled }.SetEnabledState(false);
        }

        ResumeLayout();
        // Loading the fields fired change handlers that enabled OK, so it is disabled again here.
        btnOK.Enabled = false;
    }

    private void frmServerSetting_FormClosed(object sender, FormClosedEventArgs e)
    {
        Owner?.Activate();
    }

    #endregion Form Events

    #region Constructors

    /// <summary>
    /// InitializeComponent runs first so every control exists before any field is set. The
    /// read-only state is computed once from policy: a new item or a missing selItem never gets it,
    /// and an existing item gets it only when the policy does not allow updating its Uri.
    /// </summary>
    public frmServerSetting(SecurityManager manager, API.ServerSetting selItem, IListNavigator<API.ServerSetting> navigator)
    {
        InitializeComponent();
        _MngRef = manager;
        _Callback = manager.AcquireCallback();
        _SelItem = selItem != null ? selItem.Clone() : new API.ServerSetting();
        _ReadOnly = _SelItem.Id > 0 && !_MngRef.PolicyControl.CanUpdate(_SelItem.Uri);
        _Navigator = navigator;
    }

    #endregion Constructors
}
