/*
 * Dialog for creating a new data type or editing an existing one through a TypesManager. A null
 * selItem puts it in create mode; the overloads taking attributes or a base type also create, but
 * with narrower lists. Load fills the combo boxes from the manager and, when editing, copies in
 * the item and locks its code, base type and access type. Choosing a base type in create mode
 * refills the access types. OK validates the input, offers the action to the manager's callback,
 * which may cancel or handle it, and otherwise creates or updates through the manager and sets its
 * SelDataType.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Types
{
    internal partial class frmDataType
    {
        /// <summary>
        /// Supplies the lists, lookups and policy checks, does the create and update, and receives
        /// SelDataType on success.
        /// </summary>
        private readonly TypesManager _MngRef;

        /// <summary>
        /// Acquired once in the constructor; when null, OK goes straight to the manager's create or
        /// update.
        /// </summary>
        private readonly DialogActionEventHandler _Callback;

        // Input parameters
        private readonly DataType _SelItem;
        /// <summary>
        /// Zero means no restriction; cmbBaseType_SelectedIndexChanged uses zero to decide whether
        /// to refill the access type list itself.
        /// </summary>
        private readonly BaseTypeAttribute _Attributes;
        private readonly BaseType _Type;
        /// <summary>
        /// Always false in create mode; in edit mode true for system items or when policy denies
        /// update of the item's Uri.
        /// </summary>
        private readonly bool _ReadOnly;


        internal Label Label1;
        internal Label Label2;
        internal Label Label3;
        internal Label Label4;
        internal TabControl tbPages;
        internal TabPage tpDetails;
        internal Button btnOK;
        internal Button btnCancel;
        internal ComboBox cmbAccessType;
        internal ComboBox cmbBaseType;
        internal TextBox txtName;
        internal TextBox txtCode;
        internal TabPage tpProperties;
        internal PropertiesView pCtl;
        internal ComboBox cmbDimension;
        internal Label Label5;

        private void btnOK_Click(object sender, EventArgs e)
        {
            string strCode = Strings.Trim(this.txtCode.Text);
            string strName = Strings.Trim(this.txtName.Text);

            // Unselected combos leave the sentinels 0 and -1; base and access type are required
            // below, but a dimension of -1 is accepted.
            BaseType baseType = 0;
            int accessTypeId = -1;
            int dimensionId = -1;
            if (this.cmbBaseType.SelectedItem != null)
                baseType = (BaseType)this.cmbBaseType.GetSelData(0);
            if (this.cmbAccessType.SelectedItem != null)
                accessTypeId = this.cmbAccessType.GetSelData(0);
            if (this.cmbDimension.SelectedItem != null)
                dimensionId = this.cmbDimension.GetSelData(0);

            if (string.IsNullOrEmpty(strName) || string.IsNullOrEmpty(strCode) || baseType == 0 || accessTypeId == -1)
            {
                TaskDialog.Show(ResModule.LoadResString(100), TaskDialogIcon.Stop, TaskDialogButton.OK);
                return;
            }

            if (Equals(_SelItem, null))
            {
                // Numeric codes are refused for new types.
                if (Information.IsNumeric(strCode))
                {
                    TaskDialog.Show(ResModule.LoadResString(101), TaskDialogIcon.Stop, TaskDialogButton.OK);
                    this.txtCode.SelectAll();
                    this.txtCode.Select();
                    return;
                }

                // A duplicate code blocks creation, while a duplicate name below only warns: Yes
                // carries on, No returns to the name box.
                if (!ReferenceEquals(_MngRef.DataTypes.Find(strCode), null))
                {
                    TaskDialog.Show(ResModule.LoadResString(103, strCode), TaskDialogIcon.Stop, TaskDialogButton.OK);
                    this.txtCode.SelectAll();
                    this.txtCode.Select();
                    return;
                }

                if (!ReferenceEquals(_MngRef.DataTypes.Find(strName, FindByMethod.Name), null))
                {
                    var answer = TaskDialog.Show(ResModule.LoadResString(104, strName), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No);
                    switch (answer)
                    {
                        case TaskDialogButton.No:
                            {
                                this.txtName.SelectAll();
                                this.txtName.Select();
                                return;
                            }
                    }
                }

                var dataType = new DataType();
                dataType.Code = strCode;
                dataType.Name = strName;
                dataType.BaseType = baseType;
                dataType.AccessTypeId = accessTypeId;
                dataType.DimensionId = dimensionId;
                dataType.Properties = pCtl.Properties;

                DataType newItem = dataType;

                // Policy is checked against the Uri of the not yet stored item.
                if (_MngRef.PolicyControl.CanCreate(newItem.Uri))
                {
                    if (_Callback != null)
                    {
                        // Cancel keeps the dialog open; Handled closes it with DialogResult.None,
                        // so the caller sees no OK; otherwise the manager does the create.
                        var actionArgs = new DialogActionEventArgs(DialogAction.Create, newItem);
                        _Callback(this, actionArgs);
                        if (actionArgs.Cancel)
                            return;
                        if (actionArgs.Handled)
                        {
                            DialogResult = DialogResult.None;
                            Close();
                            return;
                        }
                    }

                    // The manager may replace newItem through the ref argument; on false the
                    // dialog stays open for correction.
                    if (!_MngRef.CreateDataType(ref newItem))
                        return;
                    _MngRef.SelDataType = newItem;
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    ErrorDialog.Show(GenericError.AccessDenied, ResModule.LoadResString(180, newItem.Code), TaskDialogIcon.Error, TaskDialogButton.OK);
                    this.txtCode.SelectAll();
                    this.txtCode.Select();
                }
            }
            else
            {
                // The lookup excludes the item's own Id, and the prompt only appears when the name
                // really changed, ignoring case; renaming "Length" to "length" compares as 0 and
                // asks nothing.
                if (!ReferenceEquals(_MngRef.DataTypes.Find(strName, FindByMethod.Name, _SelItem.Id), null)
                    && string.Compare(_SelItem.Name, strName, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    var answer = TaskDialog.Show(ResModule.LoadResString(104, strName), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No);
                    switch (answer)
                    {
                        case TaskDialogButton.No:
                            {
                                this.txtName.SelectAll();
                                this.txtName.Select();
                                return;
                            }
                    }
                }

                // Checked after the name prompt, so a read-only item can still show the
                // duplicate-name warning first.
                if (_ReadOnly)
                {
                    ErrorDialog.Show(GenericError.FeatureDenied, _SelItem.Uri, TaskDialogIcon.Error, TaskDialogButton.OK);
                    return;
                }

                // Edits go to a clone, so _SelItem stays unchanged if the callback cancels or the
                // update fails; code, base type and access type are locked in edit mode and not
                // copied.
                var localUpdItem = _SelItem.Clone();
                localUpdItem.Name = strName;
                localUpdItem.DimensionId = dimensionId;
                localUpdItem.Properties = pCtl.Properties;

                if (_Callback != null)
                {
                    var actionArgs = new DialogActionEventArgs(DialogAction.Update, localUpdItem);
                    _Callback(this, actionArgs);
                    if (actionArgs.Cancel)
                        return;
                    if (actionArgs.Handled)
                    {
                        DialogResult = DialogResult.None;
                        Close();
                        return;
                    }
                }

                if (!_MngRef.UpdateDataType(ref localUpdItem))
                    return;
                // The selection is fetched again by Id from the manager's list instead of using
                // the local clone.
                _MngRef.SelDataType = _MngRef.DataTypes.Find(localUpdItem.Id);
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Acts only in create mode with a selection. With no _Attributes, accessor base types get
        /// the sorted accessor list enabled and others get the full list with None selected and
        /// locked; with _Attributes, Load already filtered the list, and a single entry is
        /// auto-selected and locked.
        /// </summary>
        private void cmbBaseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ReferenceEquals(_SelItem, null) || Equals(this.cmbBaseType.SelectedItem, null))
                return;

            BaseTypeAttribute baseTypeAttributes = ((BaseType)this.cmbBaseType.GetSelData(0)).GetAttributes();
            
            if (_Attributes == (BaseTypeAttribute)0)
            {
                if (baseTypeAttributes.HasFlag(BaseTypeAttribute.Accessor))
                {
                    _MngRef.PopulateTypeList(this.cmbAccessType, MetaType.AccessTypes, BaseTypeAttribute.Accessor, PopulateOption.Sorted);
                    this.cmbAccessType.Enabled = true;
                }
                else
                {
                    _MngRef.PopulateTypeList(this.cmbAccessType, MetaType.AccessTypes);
                    this.cmbAccessType.SelectByData(Convert.ToInt32(AccessorType.None));
                    this.cmbAccessType.Enabled = false;
                }
            }
            else if (this.cmbAccessType.Items.Count == 1)
            {
                this.cmbAccessType.SelectedIndex = 0;
                this.cmbAccessType.Enabled = false;
            }
            else
                this.cmbAccessType.Enabled = true;

            // Focus goes back to the base type box after the access type changes.
            this.cmbBaseType.Select();
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Shared by the code, name, combo and properties-view change events; it only enables OK,
        /// and all validation waits for the click.
        /// </summary>
        private void txtCode_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = true;
        }

        private void txtCode_GotFocus(object sender, EventArgs e)
        {
            // Attached on every focus, with the allowed character set and the casing taken from
            // GlobalSettings.CodeCharacterCasing.
            GdmGlobals.EditFilter.Attach(this.txtCode, EditFilterType.Search, "[A-Z][a-z][0-9]_-.", GlobalSettings.CodeCharacterCasing);
        }
        #region  Form  Events 

        /// <summary>
        /// Base constructor; a null selItem selects create mode, and _Attributes and _Type start at
        /// zero.
        /// </summary>
        public frmDataType(TypesManager manager, DataType selItem)
        {
            InitializeComponent();

            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _SelItem = selItem;
            _ReadOnly = ReferenceEquals(_SelItem, null) ? false : (_SelItem.IsSystem || !_MngRef.PolicyControl.CanUpdate(_SelItem.Uri));
            _Attributes = 0;
            _Type = 0;
        }

        /// <summary>
        /// The chained constructor first zeroes _Attributes, so it is set here afterwards.
        /// </summary>
        public frmDataType(TypesManager manager, BaseTypeAttribute attributes):this(manager, null)
        {
            _Attributes = attributes;
        }

        /// <summary>
        /// _Type restricts the base type list in Load, and its accessor attributes become
        /// _Attributes.
        /// </summary>
        public frmDataType(TypesManager manager, BaseType type):this(manager, null)
        {
            _Type = type;
            _Attributes = _Type.GetAccessorAttributes();
        }

        /// <summary>
        /// The properties view is initialised before the lists are filled; the base type list is
        /// filtered by _Type when set, else by _Attributes.
        /// </summary>
        private void frmDataType_Load(object sender, EventArgs e)
        {
            this.SuspendLayout();
            SettingsManager.ApplyTheme(this);
            GlobalResources.AddFieldReqIcon(new Control[] { this.txtCode, this.txtName, this.cmbBaseType, this.cmbAccessType });

            // Properties view
            pCtl.Initialize(_MngRef, TypesManager.DefaultPropertyTypes, Globals.GetStockProperties(OriginKind.None));


            this.ResumeLayout();

            // Base types
            if (_Type == 0)
                _MngRef.PopulateTypeList(this.cmbBaseType, MetaType.BaseTypes, _Attributes);
            else
                _MngRef.PopulateTypeList(this.cmbBaseType, MetaType.BaseTypes, _Type);

            // Access Types
            _MngRef.PopulateTypeList(this.cmbAccessType, MetaType.AccessTypes, _Attributes);

            // Dimensions
            _MngRef.PopulateQuickList(this.cmbDimension, QuickType.UnitDimensions, PopulateOption.None);

            // Setting the text and selections here raises change events that enable OK, which is
            // why OK is disabled again at the end.
            if (!Equals(_SelItem, null))
            {
                // Get values from defined data type
                this.txtCode.Text = _SelItem.Code;
                this.txtName.Text = _SelItem.Name;
                this.cmbBaseType.SelectByData(_SelItem.BaseTypeId);
                this.cmbAccessType.SelectByData(_SelItem.AccessTypeId);
                this.cmbDimension.SelectByData(_SelItem.DimensionId);
                // The view works on a cloned property set, so edits reach the item only through
                // the clone made on OK.
                this.pCtl.InitializeProperties(_SelItem.Properties.Clone());

                this.txtCode.ReadOnly = true;
                this.cmbBaseType.Enabled = false;
                this.cmbAccessType.Enabled = false;

                // Only non-system items may change dimension; read-only mode below locks it
                // anyway.
                this.cmbDimension.Enabled = !_SelItem.IsSystem;

                if (_ReadOnly)
                {
                    // The title is rebuilt from resource 145 with the current title as argument.
                    this.Text = ResModule.LoadResString(145, this.Text);
                    this.pCtl.ReadOnly = true;
                    this.txtName.ReadOnly = true;
                    this.cmbDimension.Enabled = false;
                }
            }

            txtCode.Select();
            // Resets the enable caused by the population events, so OK starts disabled until the
            // user changes something.
            btnOK.Enabled = false;
        }

        private void frmDataType_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpManager.ShowHelp("idh_datatypes");
        }

        private void frmDataType_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Brings the owner forward again after closing, if there is one.
            Owner?.Activate();
        }
        #endregion
    }
}
