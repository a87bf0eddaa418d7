/*
 * Implements a modal Windows Forms dialog that edits one TemplateProperty across up to three tabs
 * (details, structure definition, version control), chosen by the TemplatePropertyPage flags
 * passed in. Load removes the tabs that are not requested, fills the fixed lists and then calls
 * ShowProperty, which copies the item into the controls. The change handlers keep the dependent
 * controls enabled or disabled as the data type, default value, update strategy and purging
 * choices change. CanCommit checks each present tab in order and writes the values back into the
 * same TemplateProperty object. The OK button and the previous/next buttons both run CanCommit
 * before they act.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.DataLibrary;
using Ixbetia.WinAGL;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Types
{
    /// <summary>
    /// The edited TemplateProperty is changed in place. CanCommit writes each tab's values before
    /// it checks the next tab, so a false result can leave earlier tabs already written to the
    /// item.
    /// </summary>
    internal class frmTemplateProperty : Form
    {
        /// <summary>
        /// Holds the last data type id that cmbDataType_SelectedIndexChanged accepted, and is -1
        /// until then. It is used to restore the combo when the add-new entry is cancelled or a
        /// view rejects the chosen type.
        /// </summary>
        private int _SelDataTypeId = -1;
        private readonly TypesManager _MngRef; // Reference to manager
        /// <summary>
        /// Taken once from the manager in the constructor. It can be null, and btnOK_Click then
        /// skips straight to the OK result.
        /// </summary>
        private readonly DialogActionEventHandler _Callback; // Holds callback subroutines
        /// <summary>
        /// Can be null. Load then hides the navigation panel, so the previous/next handler is never
        /// reached.
        /// </summary>
        private readonly IListNavigator<TemplateProperty> _Navigator; // Holds reference to DisplayManagerNavigator
        private readonly TemplateProperties _Props; // Holds collection of template properties
        /// <summary>
        /// When true, the data type handler refuses collection and structure types and reverts the
        /// combo to the previous selection.
        /// </summary>
        private readonly bool _IsView; // Calling from View form
        /// <summary>
        /// Derived from the ReadOnly flag in the page set. ShowProperty locks the inputs with it,
        /// and the enumeration and formula editors are also opened read-only.
        /// </summary>
        private readonly bool _ReadOnly; // Puts dialog in read-only mode

        private TemplateProperty _SelItem; // Provides access to property
        /// <summary>
        /// A value of 0 means no data type is selected. The data type handler sets this when the
        /// combo has no selection.
        /// </summary>
        private BaseType _SelType; // Provides access to currently selected type
        /// <summary>
        /// A value of 0 means the property has no parent. ShowProperty sets this when ParentId is
        /// 0, and property versioning is only offered in that case.
        /// </summary>
        private BaseType _SelParentType; // Provides access to selected parent type
        /// <summary>
        /// Not readonly because Load clears the Structure flag when the server version is below
        /// 4.2.0. Every later check of that flag then skips the structure tab.
        /// </summary>
        private TemplatePropertyPage _Pages; // Holds which pages are supported
        /// <summary>
        /// A null value means the list has not been loaded yet. ShowProperty resets it for each
        /// property, and InitializeEnum builds it on demand.
        /// </summary>
        private StringCollection _Enumerations; // Holds collection of enumeration values
        /// <summary>
        /// Holds free-text formula source only. A default value that is a formula URI is shown as a
        /// selection in cmbDefValue instead.
        /// </summary>
        private string _Formula; // Holds selected formula

        private IContainer components;
        internal TabControl tpTabs;
        internal Panel pnlNavBase;
        internal ToolStrip tsNav;
        internal TabPage tpDetails;
        internal TabPage tpStructures;
        internal TabPage tpVerCtl;
        internal Label Label1;
        internal Label Label2;
        internal Label Label3;
        internal Label Label4;
        internal Label Label5;
        internal Label Label6;
        internal Label Label7;
        internal Label Label8;
        internal Label Label9;
        internal Label Label10;
        internal Label Label11;
        internal Label lblStatus;
        internal Label Label13;
        internal Label Label14;
        internal Label Label15;
        internal Label Label16;
        internal Label Label17;
        internal Label Label18;
        internal Panel pnlPurging;
        internal PictureBox pbVersionInfo;
        internal Label lblVersionInfo;
        internal PictureBox pbStructureInfo;
        internal Label lblStructureInfo;
        internal TextBox txtName;
        internal TextBox txtDescription;
        internal ComboBox cmbDataType;
        internal NumericUpDown udSize;
        internal CheckBox chkIncFiltering;
        internal CheckBox chkIncBrowsing;
        internal TextBox txtDefVerName;
        internal ComboBox cmbVerMethod;
        internal CheckBox chkPurge;
        internal RadioButton rdoPurgeAfter;
        internal NumericUpDown udPurgeVersions;
        internal RadioButton rdoRotateAfter;
        internal NumericUpDown udPurgeDays;
        internal Button btnOK;
        internal Button btnCancel;
        internal ComboBox cmbDefValue;
        internal ToolStripButton tsbPrevious;
        internal ToolStripButton tsbNext;
        internal Button btnEdit;
        internal ComboBox cmbStatus;
        internal CheckBox chkPropVersioning;
        internal ComboBox cmbUpdateStrategy;
        internal ComboBox cmbPartitionType;
        internal NumericUpDown udPartitionSize;
        internal ComboBox cmbColumnType;

        /// <summary>
        /// The constructor only stores references and repairs null inputs. The controls are filled
        /// later, in Load and ShowProperty, so nothing here depends on the data type list.
        /// </summary>
        public frmTemplateProperty(TypesManager manager, IListNavigator<TemplateProperty> navigator,
          TemplateProperties properties, TemplateProperty selItem, bool isView, TemplatePropertyPage pages = TemplatePropertyPage.All)
        {
            InitializeComponent();
            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _Navigator = navigator;
            _Props = properties;
            _SelItem = selItem;
            _IsView = isView;
            _Pages = pages;
            // For example, passing All together with ReadOnly keeps every tab but locks every
            // input.
            _ReadOnly = _Pages.HasFlag(TemplatePropertyPage.ReadOnly); // 4.2 SE-011382 (Dialog in read-only mode)

            // Verify property collection
            if (_Props == null)
            {
                // A null collection is replaced with an empty one, so the later Find calls and the
                // Add below have something to work on.
                _Props = new TemplateProperties();
            }

            // Verify property
            if (_SelItem == null)
            {
                // A missing item is created and appended to the collection. CanCommit treats an Id
                // below zero as a new property, which makes the data type required and the size
                // checked.
                _SelItem = new TemplateProperty();
                _Props.Add(_SelItem);
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Runs the validation first. CanCommit copies the controls into _SelItem, so the callback
        /// sees the edited values.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!CanCommit())
            {
                return;
            }

            // Raise callback delegate (if present)
            if (_Callback != null)
            {
                DialogActionEventArgs actionArgs = new DialogActionEventArgs(DialogAction.Commit, _SelItem);
                // The callback receives the edited item with the Commit action. It can veto the
                // close or take over the close.
                _Callback(this, actionArgs);
                // Cancel keeps the dialog open so the user can correct the input.
                if (actionArgs.Cancel)
                {
                    return;
                }
                else if (actionArgs.Handled)
                {
                    // On this path the manager's SelTemplateProperty is not assigned and the
                    // dialog result is not OK.
                    DialogResult = DialogResult.None; // Required since HandleCallback doesn't work correctly
                    Close();
                    return;
                }
            }

            // Publishes the edited item to the manager, where the caller reads it after the OK
            // result.
            _MngRef.SelTemplateProperty = _SelItem;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Acts only for Enumeration and Formula types. The button is enabled only when the manual
        /// entry (data -2) of cmbDefValue is selected.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            switch (_SelType)
            {
                case BaseType.Enumeration:
                    {
                        // Loads the list only if it is still null, so values edited earlier in the
                        // same session are kept.
                        InitializeEnum();
                        if (_MngRef.ShowEnumerations(_Enumerations, _ReadOnly, this) == DialogResult.OK)
                        {
                            // The list is replaced only on OK. The enumeration size is recomputed
                            // later, in CanCommit through SetEnumSize.
                            _Enumerations = _MngRef.SelEnumerations;
                            btnOK.Enabled = true;
                        }

                        break;
                    }
                case BaseType.Formula:
                    {
                        // The formula editor opens read-only in read-only mode. A changed formula
                        // is stored only when the editor returns OK.
                        if (_MngRef.Tools.ShowFormulaEditor(_Formula, _ReadOnly ? EditorOption.ReadOnly : EditorOption.None) == DialogResult.OK)
                        {
                            _Formula = _MngRef.Tools.SelFormula;
                            btnOK.Enabled = true;
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Both navigation buttons share this handler, and the sender picks the direction. If
        /// validation fails, the dialog stays on the current property.
        /// </summary>
        private void tsbNext_Click(object sender, EventArgs e)
        {
            if (!CanCommit())
            {
                return;
            }

            // The edited item is handed back to the navigator before moving, so the changes travel
            // with the list.
            _Navigator.Update(_SelItem);
            if (sender.Equals(tsbNext))
            {
                _SelItem = _Navigator.GetNext();
            }
            else if (sender.Equals(tsbPrevious))
            {
                _SelItem = _Navigator.GetPrevious();
            }

            // Reloads every control for the new item and disables OK. Then the buttons are
            // refreshed from the navigator's bounds.
            ShowProperty();
            tsbNext.Enabled = _Navigator.HasNext;
            tsbPrevious.Enabled = _Navigator.HasPrevious;
        }

        /// <summary>
        /// Each tab section runs only when its page flag is present, and the sections run in the
        /// order details, structure, version control. The first failure shows a message, switches
        /// to the tab, focuses the offending control and returns false.
        /// </summary>
        private bool CanCommit()
        {
            // Validate settings general tab
            if (_Pages.HasFlag(TemplatePropertyPage.Details))
            {
                String name = Strings.Trim(txtName.Text);
                String desc = Strings.Trim(txtDescription.Text);
                // Stays -1 when no data type is selected. That fails the check for new items
                // below.
                int dtype = -1;
                if (cmbDataType.SelectedItem != null)
                {
                    dtype = cmbDataType.GetSelData(0);
                }

                // Name
                if (String.IsNullOrEmpty(name))
                {
                    TaskDialog.Show(ResModule.LoadResString(135), TaskDialogIcon.Stop);
                    tpTabs.SelectedTab = tpDetails;
                    txtName.Select();
                    return false;
                }

                // Property name cannot start with number or underscore
                if (Strings.InStr("0123456789_", Strings.Mid(txtName.Text, 1, 1)) > 0)
                {
                    TaskDialog.Show(ResModule.LoadResString(154), TaskDialogIcon.Stop);
                    tpTabs.SelectedTab = tpDetails;
                    txtName.SelectAll();
                    txtName.Select();
                    return false;
                }

                // Falls back to a blank DataType when the id is not found, so selBaseType always
                // has a value to test.
                var selType = _MngRef.DataTypes.Find(dtype) ?? new DataType();
                var selBaseType = selType.BaseType;

                // Data type (required for new and must match SE category)
                if (_SelItem.Id < 0)
                {
                    // The check "dtype < 1" covers no selection (-1), the add-new entry (-2) and
                    // 0.
                    if (dtype < 1)
                    {
                        TaskDialog.Show(ResModule.LoadResString(138), TaskDialogIcon.Stop);
                        tpTabs.SelectedTab = tpDetails;
                        cmbDataType.Select(); // Select control
                        return false;
                    }

                    // A collection parent cannot contain collection, accessor or static children.
                    if (_SelParentType == BaseType.Collection && (selBaseType.IsCollection() || selBaseType.IsAccessor() || selBaseType.IsStatic()))
                    {
                        TaskDialog.Show(ResModule.LoadResString(129, selBaseType), TaskDialogIcon.Stop);
                        tpTabs.SelectedTab = tpDetails;
                        cmbDataType.Select(); // Select control
                        return false;
                    }
                    else if (_SelParentType.IsStructure() && (selBaseType == BaseType.Enumeration || selBaseType.IsStatic() || !selBaseType.IsPrimitive()))
                    {
                        TaskDialog.Show(ResModule.LoadResString(305, _SelParentType.ToString().ToLower(), selBaseType, _SelParentType.ToString().ToLower()), TaskDialogIcon.Stop);
                        tpTabs.SelectedTab = tpDetails;
                        cmbDataType.Select(); // Select control
                        return false;
                    }

                    // Size (required for String, Uuid and Enumerated)
                    if ((selBaseType == BaseType.String || selBaseType == BaseType.String || selBaseType == BaseType.Enumeration) && udSize.Value < 1)
                    {
                        TaskDialog.Show(ResModule.LoadResString(139, selType.Name), TaskDialogIcon.Stop);
                        tpTabs.SelectedTab = tpDetails;
                        udSize.Select();
                        return false;
                    }
                }

                // Validate formulas
                if (selBaseType == BaseType.Formula && cmbDefValue.GetSelData(0) == -2 && !VersionBase.IsSourceFormula(_Formula))
                {
                    TaskDialog.Show(ResModule.LoadResString(317, selType.Name), TaskDialogIcon.Stop);
                    tpTabs.SelectedTab = tpDetails;
                    btnEdit.Select(); // Select edit button
                    return false;
                }

                // The details checks that can fail are all above this point. From here on the item
                // is written.
                _SelItem.Name = name;
                _SelItem.Description = desc;

                // Data type and base type are written only for new items, and an existing item
                // keeps its original type.
                if (_SelItem.Id < 0)
                {
                    _SelItem.DataTypeId = dtype;
                    _SelItem.BaseType = selBaseType;
                }

                // Default value
                switch (selBaseType)
                {
                    case BaseType.Numeric:
                        {
                            // Numeric text is parsed and reformatted with
                            // CoreGlobals.DefaultCulture. Text that is not numeric stores an empty
                            // default.
                            _SelItem.DefaultValue = Information.IsNumeric(cmbDefValue.Text) ? CoreGlobals.ParseDouble(cmbDefValue.Text).ToString(CoreGlobals.DefaultCulture) : String.Empty;
                            break;
                        }
                    case BaseType.Boolean:
                        {
                            // The second entry stores "0" and the third stores "1". The first
                            // entry, or no selection, stores an empty default, which ShowProperty
                            // reads back through Val.
                            _SelItem.DefaultValue = cmbDefValue.SelectedIndex == 1 ? "0" : cmbDefValue.SelectedIndex == 2 ? "1" : String.Empty;
                            break;
                        }
                    case BaseType.String:
                        {
                            _SelItem.Size = Convert.ToInt32(udSize.Value);
                            // The text is trimmed and then cut to Size characters. For example
                            // Size 5 with "  Hello World " stores "Hello".
                            _SelItem.DefaultValue = Strings.Mid(Strings.Trim(cmbDefValue.Text), 1, _SelItem.Size);
                            break;
                        }
                    case BaseType.DateTime:
                        {
                            // Text that is not a date stores an empty default. A valid date is
                            // normalised through DefaultCulture.
                            _SelItem.DefaultValue = Information.IsDate(cmbDefValue.Text) ? CoreGlobals.ParseDateTime(cmbDefValue.Text).ToString(CoreGlobals.DefaultCulture) : String.Empty;
                            break;
                        }
                    case BaseType.Enumeration:
                        {
                            if (cmbDefValue.SelectedItem != null)
                            {
                                int selData = cmbDefValue.GetSelData(0);
                                if (selData == -2) // Manual
                                {
                                    // The manual list is joined with the same separator that
                                    // InitializeEnum splits on. An empty or never-loaded list
                                    // stores null.
                                    _SelItem.DefaultValue = _Enumerations != null && _Enumerations.Count > 0 ? _Enumerations.ToString("·") : null;
                                }
                                else if (selData > 0) // Data type
                                {
                                    _SelItem.DefaultValue = Strings.Trim(cmbDefValue.Text);
                                }
                                else
                                {
                                    _SelItem.DefaultValue = null;
                                }
                                // The size is recomputed from the selected entry first and then
                                // copied from udSize, so the saved size follows the auto-sizing.
                                SetEnumSize(); // Save auto-sized enumeration
                                _SelItem.Size = Convert.ToInt32(udSize.Value);
                            }
                            else
                            {
                                _SelItem.DefaultValue = null;
                            }

                            break;
                        }
                    case BaseType.Formula:
                        {
                            if (_MngRef.API.SupportsFormulas)
                            {
                                // Entry -2 stores the free-text formula. Any other entry stores
                                // the URI of that standard formula, or null if the id is not
                                // found.
                                _SelItem.DefaultValue = cmbDefValue.GetSelData(0) == -2 ? _Formula : _MngRef.Formulas.Find(cmbDefValue.GetSelData(0))?.Uri;
                            }
                            else
                            {
                                // Without formula support, only the free-text formula exists.
                                _SelItem.DefaultValue = _Formula;
                            }
                            break;
                        }
                    // This covers any base type not listed above, including reference and static
                    // types. They store the trimmed text.
                    default: // String
                        {
                            _SelItem.DefaultValue = Strings.Trim(cmbDefValue.Text);
                            break;
                        }
                }

                // Options
                _SelItem.IncludeInFilter = chkIncFiltering.Checked;
                _SelItem.ShowInList = chkIncBrowsing.Checked;

                // The checkbox is enabled only for top-level primitive-like types. When it is
                // disabled, the item's version settings are left as they are.
                if (chkPropVersioning.Enabled)
                {
                    // 4.2 version control changed to be OFF by default and only enabled if allowed based on parent type
                    _SelItem.ResetVersionControl();
                    // The item's version settings are reset first, and then only the flag is taken
                    // from the checkbox.
                    _SelItem.EnableVersioning = chkPropVersioning.Checked;
                }
            }

            // Validate settings structure tab
            if (_Pages.HasFlag(TemplatePropertyPage.Structure))
            {
                // Reset structure settings
                if (_SelItem.BaseType.IsStructure() || _SelParentType.IsStructure())
                {
                    _SelItem.ResetStructureOptions();

                    // Copy options
                    if (_SelItem.BaseType.IsStructure())
                    {
                        _SelItem.StructureUpdateStrategy = (StructureUpdateStrategy)cmbUpdateStrategy.GetSelData(0);
                        _SelItem.StructurePartitionType = (StructurePartitionType)cmbPartitionType.GetSelData(0);
                        // The partition size is kept only when a partition type other than None is
                        // chosen; otherwise 0 is stored.
                        _SelItem.MaxPartitionSize = _SelItem.StructurePartitionType != StructurePartitionType.None ? Convert.ToInt32(udPartitionSize.Value) : 0;
                    }
                    else
                    {
                        _SelItem.StructureColumnType = (StructureColumnType)cmbColumnType.GetSelData(0);
                        // An Index column must be a String and must be the only Index among its
                        // siblings. The sibling check skips this item by Id.
                        if (_SelItem.StructureColumnType == StructureColumnType.Index) // Note: this is not the primary key
                        {
                            if (_SelItem.BaseType != BaseType.String) // Individual setting
                            {
                                TaskDialog.Show(ResModule.LoadResString(319, _SelParentType), TaskDialogIcon.Stop);
                                tpTabs.SelectedTab = tpStructures;
                                cmbColumnType.Select(); // Select control
                                return false;
                            }
                            else if (_Props.Find(_SelItem.ParentId).ChildProperties.Any(tp => tp.Id != _SelItem.Id && tp.StructureColumnType == StructureColumnType.Index))
                            {
                                TaskDialog.Show(ResModule.LoadResString(315), TaskDialogIcon.Stop);
                                tpTabs.SelectedTab = tpStructures;
                                cmbColumnType.Select(); // Select control
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    // A property that is neither a structure nor a column of one has all of its
                    // structure options cleared.
                    _SelItem.ResetStructureOptions();
                }
            }

            // Validate settings version tab
            if (_Pages.HasFlag(TemplatePropertyPage.VersionControl))
            {
                // Validate accessors
                if (_SelItem.BaseType.IsAccessor())
                {
                    // Validate name
                    String versionName = Strings.Trim(txtDefVerName.Text);
                    int versionMethod = 0;
                    int status = 0;
                    if (cmbVerMethod.SelectedItem != null)
                    {
                        versionMethod = cmbVerMethod.GetSelData(0);
                    }

                    if (cmbStatus.SelectedItem != null)
                    {
                        status = cmbStatus.GetSelData(0);
                    }

                    // Specific
                    if (String.IsNullOrEmpty(versionName) && versionMethod != (int)VersionType.Freeform && versionMethod != (int)VersionType.None)
                    {
                        TaskDialog.Show(ResModule.LoadResString(153), TaskDialogIcon.Stop);
                        tpTabs.SelectedTab = tpVerCtl;
                        txtDefVerName.Select(); // Select control
                        return false;
                    }

                    // Structures don't construct properties (exception made for None and Source)
                    if (_SelItem.BaseType.IsStructure() && versionMethod != (int)VersionType.None && String.IsNullOrEmpty(versionName))
                    {
                        TaskDialog.Show(ResModule.LoadResString(320, _SelItem.BaseType, _MngRef.DataTypes.GetDisplayName(_SelItem.DataTypeId, "")), TaskDialogIcon.Stop);
                        tpTabs.SelectedTab = tpVerCtl;
                        txtDefVerName.Select(); // Select control
                        return false;
                    }

                    _SelItem.VersionTypeId = versionMethod;
                    _SelItem.VersionName = versionName;
                    _SelItem.Workflow = status;

                    // Purging
                    if (chkPurge.Checked)
                    {
                        if (rdoPurgeAfter.Checked)
                        {
                            _SelItem.VersionPurgingType = PurgingType.Days;
                            _SelItem.VersionPurgingValue = Convert.ToInt32(udPurgeDays.Value);
                        }
                        else if (rdoRotateAfter.Checked)
                        {
                            _SelItem.VersionPurgingType = PurgingType.Versions;
                            _SelItem.VersionPurgingValue = Convert.ToInt32(udPurgeVersions.Value);
                        }
                    }
                    else
                    {
                        // Clear settings
                        _SelItem.ResetVersionPurging();
                    }
                }
                else if (!_SelItem.EnableVersioning)
                {
                    // Clear settings
                    _SelItem.ResetVersionControl();
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the editable enumeration list. Only a String enum type keeps its values in
        /// DefaultValue as a separated list; any other enum type starts empty.
        /// </summary>
        private void InitializeEnum()
        {
            if (_Enumerations != null) // So user does not lose his work
            {
                return;
            }

            _Enumerations = _SelItem.EnumType == BaseType.String ? new StringCollection(_SelItem.DefaultValue, "·") : new StringCollection();
        }

        /// <summary>
        /// Passes the selected entry's data, read as a string, and the current size to
        /// Globals.GetAutoListEnumSize. The result is written back into udSize.
        /// </summary>
        private void SetEnumSize()
        {
            if (cmbDefValue.SelectedItem != null)
            {
                udSize.Value = Globals.GetAutoListEnumSize(cmbDefValue.GetSelData((string)null), Convert.ToInt32(udSize.Value));
            }
        }

        /// <summary>
        /// Wired to both checkboxes, but only a filtering click changes enablement. Filtering
        /// forces browsing on and locks it; any click marks the dialog dirty.
        /// </summary>
        private void chkIncFiltering_Click(object sender, EventArgs e)
        {
            if (sender.Equals(chkIncFiltering))
            {
                if (chkIncFiltering.Checked) // If including in filter, must include in browse
                {
                    chkIncBrowsing.Checked = true;
                    chkIncBrowsing.Enabled = false;
                }
                else
                {
                    chkIncBrowsing.Enabled = true;
                }
            }

            btnOK.Enabled = true;
        }

        /// <summary>
        /// Wired to the purge checkbox and both radio buttons. ShowProperty and the data type
        /// handler also call it directly to align the up-downs with the current check states.
        /// </summary>
        private void chkPurge_Click(object sender, EventArgs e)
        {
            if (sender.Equals(chkPurge))
            {
                if (chkPurge.Checked)
                {
                    rdoPurgeAfter.Enabled = true;
                    rdoRotateAfter.Enabled = true;
                    // Each up-down is enabled only alongside its checked radio. For example, with
                    // "Purge after" checked only the days box is enabled.
                    udPurgeDays.Enabled = rdoPurgeAfter.Checked;
                    udPurgeVersions.Enabled = rdoRotateAfter.Checked;
                }
                else
                {
                    rdoPurgeAfter.Enabled = false;
                    udPurgeDays.Enabled = false;
                    rdoRotateAfter.Enabled = false;
                    udPurgeVersions.Enabled = false;
                }
            }
            else if (sender.Equals(rdoPurgeAfter))
            {
                if (rdoPurgeAfter.Checked)
                {
                    udPurgeDays.Enabled = true;
                    udPurgeVersions.Enabled = false;
                }
            }
            else if (sender.Equals(rdoRotateAfter))
            {
                if (rdoRotateAfter.Checked)
                {
                    udPurgeVersions.Enabled = true;
                    udPurgeDays.Enabled = false;
                }
            }

            btnOK.Enabled = true;
        }

        /// <summary>
        /// The sender is not used, so the data type handler calls this with null. The info text
        /// comes from resource 323 plus the type value minus 1, so a type value of 2 loads resource
        /// 324.
        /// </summary>
        private void cmbVerMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            VersionType verType = cmbVerMethod.GetSelData(VersionType.None);
            txtDefVerName.Enabled = cmbVerMethod.SelectedItem != null;
            lblVersionInfo.Text = verType != VersionType.None ? ResModule.LoadResString(323 + ((int)verType - 1)) : String.Empty;
            pbVersionInfo.Visible = !String.IsNullOrEmpty(lblVersionInfo.Text);
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Also fires when ShowProperty selects the item's data type. That is why ShowProperty
        /// fills the default value only after that selection.
        /// </summary>
        private void cmbDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDataType.SelectedItem != null)
            {
                if (cmbDataType.GetSelData(0) == -2) // Add new data type
                {
                    // Choosing the add entry opens the add dialog. Selecting the new or the
                    // previous id raises this handler again, and that second call does the actual
                    // work.
                    if (_MngRef.ShowAddDataType() == DialogResult.OK)
                    {
                        _MngRef.PopulateTypeList(cmbDataType, MetaType.DataTypes, PopulateOption.None);
                        cmbDataType.SelectByData(_MngRef.SelDataType.Id);
                    }
                    else
                    {
                        cmbDataType.SelectByData(_SelDataTypeId);
                    }
                    // Returns here so this call changes no other state; the nested selection above
                    // has already updated the controls.
                    cmbDataType.Select();
                    return;
                }
                _SelType = _MngRef.DataTypes.GetBaseType(cmbDataType.GetSelData(0));

                // In a view, the selection is reverted to _SelDataTypeId, which triggers this
                // handler again with the old type.
                if (_IsView) // Make sure data type is primitive type (1.1.2011)
                {
                    if (_SelType == BaseType.Collection || _SelType.IsStructure())
                    {
                        TaskDialog.Show(ResModule.LoadResString(170, _SelType), TaskDialogIcon.Stop);
                        cmbDataType.SelectByData(_SelDataTypeId); // Reset back to prior value
                        return;
                    }
                }

                // Recorded only after the type has passed the checks above, so it is always a type
                // that was accepted.
                _SelDataTypeId = cmbDataType.GetSelData(0);

                if (_SelType == BaseType.String || _SelType == BaseType.String || _SelType == BaseType.Enumeration)
                {
                    // A sized type whose item has no size starts at 10. For example, switching a
                    // new property to String shows 10.
                    if (_SelItem.Size == 0)
                    {
                        udSize.Value = 10;
                        _SelItem.Size = 10;
                    }

                    udSize.Enabled = true;
                }
                else
                {
                    // Unsized types get 0, which stays within udSize's range of 0 to 4000.
                    udSize.Value = 0;
                    udSize.Enabled = false;
                }

                // The default text is cleared on every type change, because the old default may
                // not fit the new type.
                cmbDefValue.Text = String.Empty;
                // The && binds before the ||, so the combo is enabled either for a formula type
                // when formulas are supported or for any non-accessor type.
                cmbDefValue.Enabled = _MngRef.API.SupportsFormulas && _SelType == BaseType.Formula || !_SelType.IsAccessor();

                // These kinds cannot be browsed, filtered or versioned, so all three options are
                // cleared and locked.
                if (_SelType.IsAccessor() || _SelType.IsCollection() || _SelType.IsStructure() || _SelType.IsReference() || _SelType.IsStatic())
                {
                    chkIncBrowsing.Checked = false;
                    chkIncFiltering.Checked = false;
                    chkPropVersioning.Checked = false;
                    chkIncBrowsing.Enabled = false;
                    chkIncFiltering.Enabled = false;
                    chkPropVersioning.Enabled = false;
                }
                else
                {
                    chkIncBrowsing.Enabled = true;
                    chkIncFiltering.Enabled = true;
                    // Only allow property versioning for properties without a parent
                    if (_SelParentType == 0)
                    {
                        chkPropVersioning.Enabled = true;
                    }
                    else
                    {
                        chkPropVersioning.Enabled = false;
                        chkPropVersioning.Checked = false;
                    }
                }

                // Populate combo box Default Value based on type
                cmbDefValue.Items.Clear();
                // Every branch starts from an editable drop-down with no edit button. The branches
                // below then narrow it per type.
                cmbDefValue.DropDownStyle = ComboBoxStyle.DropDown;
                cmbDefValue.DropDownHeight = 106;
                btnEdit.Enabled = false;

                // A key filter hooked to the default value combo is detached before the combo's
                // contents change.
                if (GdmGlobals.EditFilter.IsHooked(cmbDefValue.Handle))
                {
                    GdmGlobals.EditFilter.Detach();
                }

                if (_SelType == BaseType.Boolean)
                {
                    cmbDefValue.DropDownStyle = ComboBoxStyle.DropDownList;
                    cmbDefValue.Populate(ResModule.LoadResString(156));
                }
                else if (_SelType == BaseType.DateTime)
                {
                    cmbDefValue.DropDownHeight = 1; // Hide if dropped down
                    // A single blank entry is added. The date picker is opened from
                    // cmbDefValue_MouseUp instead of from the list.
                    cmbDefValue.Items.Add(new ItemData(String.Empty, 0));
                }
                else if (_SelType == BaseType.Enumeration)
                {
                    cmbDefValue.DropDownStyle = ComboBoxStyle.DropDownList;
                    cmbDefValue.Populate(ResModule.LoadResString(189));
                }
                else if (_SelType == BaseType.Formula)
                {
                    cmbDefValue.DropDownStyle = ComboBoxStyle.DropDownList;
                    if (_MngRef.API.SupportsFormulas) // Populate with standard formulas greater than 3.8
                    {
                        cmbDefValue.Populate(_MngRef.Formulas, f => new ItemData(f.Name, f.Id));
                        // Entry -2 at the top stands for a free-text formula. A stored formula URI
                        // selects the standard formula whose name is the URI's first fragment.
                        cmbDefValue.Items.Insert(0, new ItemData("{FORMULA}", -2));
                        if (UriBase.IsFormulaUri(_SelItem.DefaultValue))
                        {
                            cmbDefValue.SelectByData(_MngRef.Formulas.GetId(UriBase.GetFragment(_SelItem.DefaultValue, 0), FindByMethod.Name));
                        }
                    }
                    else
                    {
                        cmbDefValue.Items.Add(new ItemData("{FORMULA}", -2));
                    }
                    // When nothing matched, the free-text entry is selected.
                    if (cmbDefValue.SelectedIndex == -1)
                    {
                        cmbDefValue.SelectByData(-2);
                    }
                }
                else if (_SelType.IsCollection() || _SelType.IsReference())
                {
                    cmbDefValue.Enabled = false;
                }

                // Only enable if in base type
                if (_Pages.HasFlag(TemplatePropertyPage.Structure))
                {
                    if (_SelType.IsStructure() || _SelParentType.IsStructure())
                    {
                        WinGlobals.SetCtlsEnabledState(tpStructures, true, ~ControlKind.Label);
                        // A Matrix type or a Matrix parent loads a different list of update
                        // strategies.
                        cmbUpdateStrategy.Populate(ResModule.LoadResString(_SelType == BaseType.Matrix || _SelParentType == BaseType.Matrix ? 302 : 299)); // Custom
                        if (_SelType.IsStructure()) // Property is a structure
                        {
                            if (_SelType == BaseType.Matrix)
                            {
                                cmbUpdateStrategy.SelectByData((int)StructureUpdateStrategy.Transactional); // Dropped Manual in 4.2
                                cmbUpdateStrategy.Enabled = false;
                            }
                            else
                            {
                                cmbUpdateStrategy.SelectByData((int)_SelItem.StructureUpdateStrategy);
                                cmbUpdateStrategy.Enabled = true;
                            }
                            cmbPartitionType.SelectByData((int)_SelItem.StructurePartitionType);
                            udPartitionSize.SetValue(_SelItem.StructurePartitionType != StructurePartitionType.None ? _SelItem.MaxPartitionSize : 0);
                        }
                        else // Property is a structural component
                        {
                            TemplateProperty parentProp = _Props.Find(_SelItem.ParentId);
                            cmbUpdateStrategy.SelectByData(_SelParentType == BaseType.Matrix ? (int)StructureUpdateStrategy.Transactional : (int)parentProp.StructureUpdateStrategy);
                            cmbPartitionType.SelectByData((int)parentProp.StructurePartitionType);
                            udPartitionSize.SetValue(parentProp.MaxPartitionSize);
                        }

                        // Called directly so the partition controls and the info label follow the
                        // selection even when the selected index did not change.
                        cmbUpdateStrategy_SelectedIndexChanged(cmbUpdateStrategy, EventArgs.Empty); // Update info label - 1.0.3322
                        // Columns inherit the parent's strategy and partitioning as fixed values.
                        // Structures have no column type.
                        if (!_SelType.IsStructure())
                        {
                            cmbColumnType.SelectByData((int)_SelItem.StructureColumnType);
                            cmbUpdateStrategy.Enabled = false;
                            cmbPartitionType.Enabled = false;
                            udPartitionSize.Enabled = false;
                        }
                        else
                        {
                            cmbColumnType.Enabled = false;
                        }
                    }
                    else
                    {
                        WinGlobals.SetCtlsEnabledState(tpStructures, false, ~ControlKind.Label);
                    }
                }

                // Only enable if in base type
                if (_Pages.HasFlag(TemplatePropertyPage.VersionControl))
                {
                    if (_SelType.IsAccessor())
                    {
                        WinGlobals.SetCtlsEnabledState(tpVerCtl, true, ~ControlKind.Label);
                        // Freeform is used as the method only when the repopulated list leaves
                        // nothing selected.
                        PopulateVersionMethod(_SelType, VersionType.Freeform);
                        cmbVerMethod_SelectedIndexChanged(null, null); // Update version info
                        // Passing chkPurge as the sender reapplies the up-down enablement to the
                        // current check state.
                        chkPurge_Click(chkPurge, EventArgs.Empty); // Update purging
                    }
                    else
                    {
                        PopulateVersionMethod(0, 0);
                        WinGlobals.SetCtlsEnabledState(tpVerCtl, false, ~ControlKind.Label);
                        chkPurge.Checked = false;
                    }
                }
            }
            else
            {
                // With nothing selected, _SelType becomes 0, and the type-dependent controls keep
                // their previous state.
                _SelType = 0;
            }

            btnOK.Enabled = true;
        }

        /// <summary>
        /// The edit button opens the enumeration or formula editor only for the manual entry (-2).
        /// For formulas, the manager must also report HasTools.
        /// </summary>
        private void cmbDefValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDataType.SelectedItem != null && cmbDefValue.SelectedItem != null)
            {
                switch (_SelType)
                {
                    case BaseType.Enumeration:
                        {
                            SetEnumSize();
                            btnEdit.Enabled = cmbDefValue.GetSelData(0) == -2;
                            break;
                        }
                    case BaseType.Formula:
                        {
                            btnEdit.Enabled = cmbDefValue.GetSelData(0) == -2 && _MngRef.HasTools;
                            break;
                        }
                }
            }
            else
            {
                btnEdit.Enabled = false;
            }
        }

        /// <summary>
        /// Only clicks in the rightmost 20 pixels count. For a combo 306 pixels wide, that is X
        /// from 286 to 306.
        /// </summary>
        private void cmbDefValue_MouseUp(object sender, MouseEventArgs e)
        {
            if (cmbDataType.SelectedItem == null || e.X < cmbDefValue.Width - 20 || e.X > cmbDefValue.Width)
            {
                return;
            }

            // Show calendar if data type is DateTime
            Point location = tpDetails.PointToScreen(new Point(cmbDefValue.Left, cmbDefValue.Bottom + 1));
            if (_SelType == BaseType.DateTime && _MngRef.ShowPickDateTime(location, DateTimePart.Date) == DialogResult.OK)
            {
                // Writes the date as plain ToString text. CanCommit later checks it with IsDate
                // and normalises it.
                cmbDefValue.Text = _MngRef.SelStartDate.ToString();
            }
        }

        /// <summary>
        /// Serves as the shared "dirty" handler. InitializeComponent wires it to the change events
        /// of most inputs so that any edit enables OK.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Wired to the update strategy, partition type and column type combos. Only the strategy
        /// combo changes the partition enablement; the other senders just refresh the size box and
        /// the label.
        /// </summary>
        private void cmbUpdateStrategy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender.Equals(cmbUpdateStrategy) && cmbUpdateStrategy.SelectedItem != null)
            {
                if (cmbUpdateStrategy.GetSelData(0) == (int)StructureUpdateStrategy.Transactional)
                {
                    // Transactional forces the partition type to the second entry and locks it.
                    cmbPartitionType.SelectedIndex = 1; // Containers
                    cmbPartitionType.Enabled = false;
                }
                else
                {
                    cmbPartitionType.Enabled = true; // Enabled for all structures
                }
            }

            // The size box is enabled only when partitioning is editable and the first entry is
            // not selected; otherwise the size is reset to 0.
            udPartitionSize.Enabled = cmbPartitionType.Enabled && cmbPartitionType.SelectedIndex > 0;
            if (!udPartitionSize.Enabled)
            {
                udPartitionSize.Value = 0;
            }

            // The label joins two resource strings: 306 plus the strategy data, then 310 plus the
            // partition index. For example, data 1 with index 2 loads 307 and 312.
            lblStructureInfo.Text = ResModule.LoadResString(306 + cmbUpdateStrategy.GetSelData(0)) + "\r\n" + ResModule.LoadResString(310 + cmbPartitionType.SelectedIndex);
            btnOK.Enabled = true;
        }

        /// <summary>
        /// The name filter is attached again each time the name box gains focus.
        /// </summary>
        private void txtName_GotFocus(object sender, EventArgs e)
        {
            // 1.6.115: only letters, digits and the underscore character are allowed in names
            GdmGlobals.EditFilter.Attach(txtName, EditFilterType.Names, "[A-Z][a-z][0-9]_");
        }

        /// <summary>
        /// The fixed lists are filled before ShowProperty runs, because ShowProperty selects
        /// entries by their data.
        /// </summary>
        private void frmTemplateProperty_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            SettingsManager.ApplyTheme(this);

            // Screen properties
            if (_Navigator != null)
            {
                // Items[0] and Items[1] are the previous and next buttons, in the order
                // InitializeComponent adds them.
                var prev = tsNav.Items[0];
                prev.Image = GlobalResources.LoadGlbResImage(1710, ImageSize.Small);
                prev.ToolTipText = "Previous Property";
                prev.Enabled = _Navigator.HasPrevious;

                var next = tsNav.Items[1];
                next.Image = GlobalResources.LoadGlbResImage(1712, ImageSize.Small);
                next.ToolTipText = "Next Property";
                next.Enabled = _Navigator.HasNext;
            }
            else
            {
                pnlNavBase.Visible = false;
            }

            // Details
            if (_Pages.HasFlag(TemplatePropertyPage.Details))
            {
                GlobalResources.AddFieldReqIcon(new Control[] { txtName, cmbDataType }, false);
                _MngRef.PopulateTypeList(cmbDataType, MetaType.DataTypes, PopulateOption.None);
                // Keeps the type list in step while the dialog is open. FormClosing removes the
                // subscription.
                _MngRef.OnDataType += Sync_OnDataType; // Refresh data type list
            }
            else
            {
                tpTabs.TabPages.Remove(tpDetails);
            }

            // Structure
            if (_Pages.HasFlag(TemplatePropertyPage.Structure) && _MngRef.VersionInfo.IsGreaterThanEqualTo("4.2.0"))
            {
                pbStructureInfo.Image = GlobalResources.LoadGlbResImage(1759, ImageSize.Small);
                GlobalResources.AddFieldReqIcon(new Control[] { cmbUpdateStrategy }, false);
                cmbUpdateStrategy.Populate(ResModule.LoadResString(299));
                cmbPartitionType.Populate(ResModule.LoadResString(300));
                cmbColumnType.Populate(ResModule.LoadResString(301));
            }
            else
            {
                _Pages &= ~TemplatePropertyPage.Structure;
                tpTabs.TabPages.Remove(tpStructures);
            }

            // Version control
            if (_Pages.HasFlag(TemplatePropertyPage.VersionControl))
            {
                pbVersionInfo.Image = GlobalResources.LoadGlbResImage(1759, ImageSize.Small);
                GlobalResources.AddFieldReqIcon(new Control[] { txtDefVerName, cmbVerMethod }, false);
                // Fills the method list for "no type". The data type handler refills it when an
                // accessor type is selected.
                PopulateVersionMethod(0, 0);
                cmbStatus.Populate(ResModule.LoadResString(230));

                // 4.2 SE-011845 Status removed in 4.3 for audits
                if (_MngRef.VersionInfo.IsGreaterThanEqualTo("4.3.0"))
                {
                    lblStatus.Visible = false;
                    cmbStatus.Visible = false;
                }
            }
            else
            {
                tpTabs.TabPages.Remove(tpVerCtl);
            }

            // Read-only
            if (_ReadOnly)
            {
                // The read-only resource string is formatted with the current title.
                Text = ResModule.LoadResString(145, Text); // Assign read-only value
            }

            ResumeLayout();
            ShowProperty();
        }

        private void frmTemplateProperty_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removes the handler that Load added, so the manager keeps no reference to this
            // closed form.
            _MngRef.OnDataType -= Sync_OnDataType; // Reset 
        }

        private void frmTemplateProperty_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpManager.ShowHelp("idh_templateviewproperties");
        }

        private void frmTemplateProperty_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate(); // Resets focus back to owner form - in rare cases drops behind owner
        }

        /// <summary>
        /// Only a Complete notification refreshes the list. The Synchronize option is used here,
        /// unlike the initial fill in Load.
        /// </summary>
        private void Sync_OnDataType(object sender, ExecutionEventArgs e)
        {
            if (e.Method == ExecutionMethod.Complete)
            {
                _MngRef.PopulateTypeList(cmbDataType, MetaType.DataTypes, PopulateOption.Synchronize);
            }
        }

        /// <summary>
        /// Loads _SelItem into every present tab. OK is disabled at the end, because the handlers
        /// fired while loading mark the dialog dirty.
        /// </summary>
        private void ShowProperty()
        {
            _SelType = _SelItem.BaseType;
            // Clearing the list makes InitializeEnum rebuild it from the newly shown item rather
            // than from the previous one.
            _Enumerations = null;
            // The parent's base type is looked up in _Props, which assumes the parent is present
            // in that collection.
            _SelParentType = _SelItem.ParentId != 0 ? _Props.Find(_SelItem.ParentId).BaseType : 0;

            // General
            if (_Pages.HasFlag(TemplatePropertyPage.Details))
            {
                txtName.Text = _SelItem.Name;
                txtDescription.Text = _SelItem.Description;
                // Selecting the type runs the data type handler, which rebuilds the default list
                // and clears the default text. The defaults below must come after this line.
                cmbDataType.SelectByData(_SelItem.DataTypeId);
                // A size is copied only when it lies within the up-down's range of 0 to 4000;
                // otherwise the previous value stays.
                if ((_SelItem.Size).IsBetween(0d, 4000d))
                {
                    udSize.Value = _SelItem.Size;
                }

                chkIncFiltering.Checked = _SelItem.IncludeInFilter;
                chkIncBrowsing.Checked = _SelItem.ShowInList;
                // Reapplies the rule that filtering implies browsing, because setting Checked does
                // not raise Click.
                chkIncFiltering_Click(chkIncFiltering, EventArgs.Empty); // Check 1.6.117

                // Dev 3.1.2008 -- can't change a properties datatype if it has children
                cmbDataType.Enabled = (_SelItem.Id < 0 && !_SelItem.HasChildren);

                // Default value
                switch (_SelType)
                {
                    case BaseType.Numeric:
                        {
                            // The stored number is parsed with DefaultCulture and shown in display
                            // format.
                            cmbDefValue.Text = CoreGlobals.FormatDouble(CoreGlobals.ParseDouble(_SelItem.DefaultValue, CoreGlobals.DefaultCulture), "");
                            break;
                        }
                    case BaseType.Boolean:
                        {
                            if (!String.IsNullOrEmpty(Strings.Trim(_SelItem.DefaultValue)))
                            {
                                // Val turns a stored "0" or "1" into the item data to select.
                                cmbDefValue.SelectByData(Convert.ToInt32(Conversion.Val(_SelItem.DefaultValue)));
                            }

                            break;
                        }
                    case BaseType.DateTime:
                        {
                            cmbDefValue.Text = CoreGlobals.FormatDateTime(_SelItem.DefaultValue, "");
                            break;
                        }
                    case BaseType.Enumeration:
                        {
                            switch (_SelItem.EnumType)
                            {
                                case BaseType.Currency:
                                case BaseType.TimeZone:
                                case BaseType.Unit:
                                    {
                                        // These enum types are matched by their upper-case text in
                                        // the list.
                                        cmbDefValue.SelectByItem(Strings.UCase(_SelItem.DefaultValue), true);
                                        break;
                                    }
                                default: // Otherwise manual
                                    {
                                        InitializeEnum();
                                        cmbDefValue.SelectByData(-2);
                                        break;
                                    }
                            }
                            break;
                        }
                    case BaseType.Formula:
                        {
                            // A formula URI default is already selected by the data type handler.
                            // Only free text is kept here.
                            _Formula = !UriBase.IsFormulaUri(_SelItem.DefaultValue) ? Strings.Trim(_SelItem.DefaultValue) : String.Empty;
                            break;
                        }
                    default: // String
                        {
                            cmbDefValue.Text = Strings.Trim(_SelItem.DefaultValue);
                            break;
                        }
                }

                // Runs after the type handler's own enablement and overrides it for these kinds.
                if (_SelType.IsAccessor() || _SelType.IsCollection() || _SelType.IsReference() || _SelType.IsStatic())
                {
                    cmbDefValue.Enabled = _SelType.IsStatic() || (_MngRef.API.SupportsFormulas && _SelType == BaseType.Formula);
                    chkIncBrowsing.Checked = false;
                    chkIncFiltering.Checked = false;
                    chkIncBrowsing.Enabled = false;
                    chkIncFiltering.Enabled = false;
                    chkPropVersioning.Enabled = false;
                    chkPropVersioning.Checked = false;
                }
                else
                {
                    cmbDefValue.Enabled = true;
                    chkIncBrowsing.Enabled = true;
                    chkIncFiltering.Enabled = true;
                    if (_SelParentType == 0)
                    {
                        chkPropVersioning.Enabled = true;
                        chkPropVersioning.Checked = _SelItem.EnableVersioning;
                    }
                    else
                    {
                        chkPropVersioning.Enabled = false;
                        chkPropVersioning.Checked = false;
                    }
                }
            }

            // Structure
            if (_Pages.HasFlag(TemplatePropertyPage.Structure))
            {
                // Each combo is reset to its first entry and the size to 0 before the item's
                // values are applied, so the previous item's values do not carry over.
                cmbUpdateStrategy.SelectedIndex = 0;
                cmbPartitionType.SelectedIndex = 0;
                cmbColumnType.SelectedIndex = 0;
                udPartitionSize.Value = 0;

                if (_SelType.IsStructure() || _SelParentType.IsStructure())
                {
                    WinGlobals.SetCtlsEnabledState(tpStructures, true, ~ControlKind.Label);
                    cmbUpdateStrategy.Populate(ResModule.LoadResString(_SelType == BaseType.Matrix || _SelParentType == BaseType.Matrix ? 302 : 299)); // Custom
                    if (_SelType.IsStructure()) // Property is a structure
                    {
                        if (_SelType == BaseType.Matrix)
                        {
                            cmbUpdateStrategy.SelectByData((int)StructureUpdateStrategy.Transactional); // Dropped Manual in 4.2
                            cmbUpdateStrategy.Enabled = false;
                        }
                        else
                        {
                            cmbUpdateStrategy.SelectByData((int)_SelItem.StructureUpdateStrategy);
                            cmbUpdateStrategy.Enabled = true;
                        }
                        cmbPartitionType.SelectByData((int)_SelItem.StructurePartitionType);
                        udPartitionSize.SetValue(_SelItem.StructurePartitionType != StructurePartitionType.None ? _SelItem.MaxPartitionSize : 0);
                    }
                    else // Property is a structural component
                    {
                        var parentProp = _Props.Find(_SelItem.ParentId);
                        cmbUpdateStrategy.SelectByData(_SelParentType == BaseType.Matrix ? (int)StructureUpdateStrategy.Transactional : (int)parentProp.StructureUpdateStrategy);
                        cmbPartitionType.SelectByData((int)parentProp.StructurePartitionType);
                        udPartitionSize.SetValue(parentProp.MaxPartitionSize);
                    }

                    cmbUpdateStrategy_SelectedIndexChanged(cmbUpdateStrategy, EventArgs.Empty); // Update info label - 1.0.3322
                    if (!_SelType.IsStructure())
                    {
                        cmbColumnType.SelectByData((int)_SelItem.StructureColumnType);
                        cmbUpdateStrategy.Enabled = false;
                        cmbPartitionType.Enabled = false;
                        udPartitionSize.Enabled = false;
                    }
                    else
                    {
                        cmbColumnType.Enabled = false;
                    }
                }
                else
                {
                    // Still refreshes the info label even though the whole tab is then disabled.
                    cmbUpdateStrategy_SelectedIndexChanged(cmbUpdateStrategy, EventArgs.Empty); // Update info label - 1.0.3322
                    WinGlobals.SetCtlsEnabledState(tpStructures, false, ~ControlKind.Label);
                }
            }

            // Version control
            if (_Pages.HasFlag(TemplatePropertyPage.VersionControl))
            {
                // Defaults
                cmbVerMethod.SelectedIndex = 0;
                cmbStatus.SelectedIndex = 0;
                txtDefVerName.Text = null;
                chkPurge.Checked = false;

                // Delegate updates to control when fired
                if (_SelType.IsAccessor())
                {
                    txtDefVerName.Text = _SelItem.VersionName;
                    cmbVerMethod.SelectByData(Convert.ToInt32(_SelItem.VersionTypeId));
                    cmbStatus.SelectByData(Convert.ToInt32(_SelItem.Workflow));
                    // Setting Checked does not raise Click, so chkPurge_Click is called after each
                    // change to update the enablement.
                    if (_SelItem.VersionPurgingType == PurgingType.Days)
                    {
                        chkPurge.Checked = true;
                        chkPurge_Click(chkPurge, EventArgs.Empty);
                        rdoPurgeAfter.Checked = true;
                        chkPurge_Click(rdoPurgeAfter, EventArgs.Empty);
                        udPurgeDays.SetValue(_SelItem.VersionPurgingValue);
                    }
                    else if (_SelItem.VersionPurgingType == PurgingType.Versions)
                    {
                        chkPurge.Checked = true;
                        chkPurge_Click(chkPurge, EventArgs.Empty);
                        rdoRotateAfter.Checked = true;
                        chkPurge_Click(rdoRotateAfter, EventArgs.Empty);
                        udPurgeVersions.SetValue(_SelItem.VersionPurgingValue);
                    }
                }
                else
                {
                    WinGlobals.SetCtlsEnabledState(tpVerCtl, false, ~ControlKind.Label);
                }

                // Aligns the purge controls with whatever check state the code above left.
                chkPurge_Click(chkPurge, EventArgs.Empty); // Update purging options
            }

            // Set focus
            if (_Pages.HasFlag(TemplatePropertyPage.Details))
            {
                txtName.Select();
            }
            else if (_Pages.HasFlag(TemplatePropertyPage.Structure))
            {
                if (cmbUpdateStrategy.Enabled)
                {
                    cmbUpdateStrategy.Select();
                }
                else if (cmbColumnType.Enabled)
                {
                    cmbColumnType.Select();
                }
            }
            else if (_Pages.HasFlag(TemplatePropertyPage.VersionControl))
            {
                cmbVerMethod.Select();
            }

            // Set to read-only
            if (_ReadOnly)
            {
                // Text boxes become read-only while the other inputs are disabled. OK stays
                // disabled because edits cannot occur.
                new[] { txtName, txtDescription, txtDefVerName }.SetReadOnlyState(true);
                new Control[] { cmbDataType, cmbColumnType, cmbDefValue, cmbPartitionType, cmbStatus, cmbUpdateStrategy, cmbVerMethod,
                    udPartitionSize, udPurgeDays, udPurgeVersions, udSize, chkIncBrowsing, chkIncFiltering, chkPropVersioning, chkPurge}.SetEnabledState(false);
            }

            txtName.Select();
            // Disabled last, after all the handlers fired during loading have enabled it.
            btnOK.Enabled = false;
        }

        // Populates the version methods supported by the given base type
        private void PopulateVersionMethod(BaseType baseType, VersionType defaultVersionType = VersionType.Freeform)
        {
            cmbVerMethod.BeginUpdate();
            cmbVerMethod.Populate(Globals.GetVersionTypes(baseType), type => new ItemData(type.GetDescription(), (int)type), PopulateOption.Synchronize);
            if (cmbVerMethod.SelectedIndex == -1)
            {
                cmbVerMethod.SelectByData((int)defaultVersionType);
            }
            cmbVerMethod.EndUpdate();
        }

        /// <summary>
        /// Builds the layout and sets the input ranges: size 0 to 4000, partition size 0 to 99999,
        /// purge days 1 to 365 and versions 1 to 99 (both starting at 3), name 35 characters,
        /// description 250 and version name 50. It also wires the shared handlers, so a handler
        /// change affects every control listed here, and it sets OK and Cancel as the accept and
        /// cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmTemplateProperty));
            tpTabs = new TabControl();
            tpDetails = new TabPage();
            chkPropVersioning = new CheckBox();
            btnEdit = new Button();
            cmbDefValue = new ComboBox();
            Label11 = new Label();
            udSize = new NumericUpDown();
            chkIncBrowsing = new CheckBox();
            chkIncFiltering = new CheckBox();
            Label5 = new Label();
            cmbDataType = new ComboBox();
            txtDescription = new TextBox();
            txtName = new TextBox();
            Label4 = new Label();
            Label3 = new Label();
            Label2 = new Label();
            Label1 = new Label();
            tpStructures = new TabPage();
            pbStructureInfo = new PictureBox();
            lblStructureInfo = new Label();
            Label18 = new Label();
            Label17 = new Label();
            cmbColumnType = new ComboBox();
            Label15 = new Label();
            Label16 = new Label();
            Label13 = new Label();
            udPartitionSize = new NumericUpDown();
            Label14 = new Label();
            cmbUpdateStrategy = new ComboBox();
            cmbPartitionType = new ComboBox();
            tpVerCtl = new TabPage();
            cmbStatus = new ComboBox();
            lblStatus = new Label();
            pbVersionInfo = new PictureBox();
            lblVersionInfo = new Label();
            txtDefVerName = new TextBox();
            Label10 = new Label();
            pnlPurging = new Panel();
            udPurgeDays = new NumericUpDown();
            chkPurge = new CheckBox();
            rdoPurgeAfter = new RadioButton();
            rdoRotateAfter = new RadioButton();
            Label8 = new Label();
            Label9 = new Label();
            udPurgeVersions = new NumericUpDown();
            cmbVerMethod = new ComboBox();
            Label7 = new Label();
            Label6 = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            pnlNavBase = new Panel();
            tsNav = new ToolStrip();
            tsbPrevious = new ToolStripButton();
            tsbNext = new ToolStripButton();
            tpTabs.SuspendLayout();
            tpDetails.SuspendLayout();
            ((ISupportInitialize)udSize).BeginInit();
            tpStructures.SuspendLayout();
            ((ISupportInitialize)pbStructureInfo).BeginInit();
            ((ISupportInitialize)udPartitionSize).BeginInit();
            tpVerCtl.SuspendLayout();
            ((ISupportInitialize)pbVersionInfo).BeginInit();
            pnlPurging.SuspendLayout();
            ((ISupportInitialize)udPurgeDays).BeginInit();
            ((ISupportInitialize)udPurgeVersions).BeginInit();
            pnlNavBase.SuspendLayout();
            tsNav.SuspendLayout();
            SuspendLayout();
            //
            // tpTabs
            //
            tpTabs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tpTabs.Controls.Add(tpDetails);
            tpTabs.Controls.Add(tpStructures);
            tpTabs.Controls.Add(tpVerCtl);
            tpTabs.Location = new Point(8, 8);
            tpTabs.Name = "tpTabs";
            tpTabs.SelectedIndex = 0;
            tpTabs.Size = new Size(430, 280);
            tpTabs.TabIndex = 0;
            //
            // tpDetails
            //
            tpDetails.Controls.Add(chkPropVersioning);
            tpDetails.Controls.Add(btnEdit);
            tpDetails.Controls.Add(cmbDefValue);
            tpDetails.Controls.Add(Label11);
            tpDetails.Controls.Add(udSize);
            tpDetails.Controls.Add(chkIncBrowsing);
            tpDetails.Controls.Add(chkIncFiltering);
            tpDetails.Controls.Add(Label5);
            tpDetails.Controls.Add(cmbDataType);
            tpDetails.Controls.Add(txtDescription);
            tpDetails.Controls.Add(txtName);
            tpDetails.Controls.Add(Label4);
            tpDetails.Controls.Add(Label3);
            tpDetails.Controls.Add(Label2);
            tpDetails.Controls.Add(Label1);
            tpDetails.Location = new Point(4, 22);
            tpDetails.Name = "tpDetails";
            tpDetails.Padding = new Padding(3);
            tpDetails.Size = new Size(422, 254);
            tpDetails.TabIndex = 0;
            tpDetails.Text = "Details";
            tpDetails.UseVisualStyleBackColor = true;
            //
            // chkPropVersioning
            //
            chkPropVersioning.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chkPropVersioning.AutoSize = true;
            chkPropVersioning.Location = new Point(101, 229);
            chkPropVersioning.Name = "chkPropVersioning";
            chkPropVersioning.Size = new Size(151, 17);
            chkPropVersioning.TabIndex = 14;
            chkPropVersioning.Text = "Enable property versioning";
            chkPropVersioning.UseVisualStyleBackColor = true;
            chkPropVersioning.CheckedChanged += txtName_TextChanged;
            //
            // btnEdit
            //
            btnEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnEdit.Enabled = false;
            btnEdit.Location = new Point(327, 153);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(80, 24);
            btnEdit.TabIndex = 11;
            btnEdit.Text = "Edit...";
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += btnEdit_Click;
            //
            // cmbDefValue
            //
            cmbDefValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbDefValue.FormattingEnabled = true;
            cmbDefValue.IntegralHeight = false;
            cmbDefValue.Location = new Point(101, 126);
            cmbDefValue.MaxLength = 4000;
            cmbDefValue.Name = "cmbDefValue";
            cmbDefValue.Size = new Size(306, 21);
            cmbDefValue.TabIndex = 10;
            cmbDefValue.SelectedIndexChanged += cmbDefValue_SelectedIndexChanged;
            cmbDefValue.TextChanged += txtName_TextChanged;
            cmbDefValue.MouseUp += cmbDefValue_MouseUp;
            //
            // Label11
            //
            Label11.AutoSize = true;
            Label11.Location = new Point(6, 129);
            Label11.Name = "Label11";
            Label11.Size = new Size(73, 13);
            Label11.TabIndex = 9;
            Label11.Text = "Default &value:";
            //
            // udSize
            //
            udSize.Enabled = false;
            udSize.Location = new Point(101, 100);
            udSize.Maximum = new decimal(new int[] { 4000, 0, 0, 0 });
            udSize.Name = "udSize";
            udSize.Size = new Size(50, 20);
            udSize.TabIndex = 7;
            udSize.TextAlign = HorizontalAlignment.Right;
            udSize.ValueChanged += txtName_TextChanged;
            //
            // chkIncBrowsing
            //
            chkIncBrowsing.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chkIncBrowsing.AutoSize = true;
            chkIncBrowsing.Location = new Point(101, 206);
            chkIncBrowsing.Name = "chkIncBrowsing";
            chkIncBrowsing.Size = new Size(181, 17);
            chkIncBrowsing.TabIndex = 13;
            chkIncBrowsing.Text = "Include this property for &browsing";
            chkIncBrowsing.UseVisualStyleBackColor = true;
            chkIncBrowsing.Click += chkIncFiltering_Click;
            //
            // chkIncFiltering
            //
            chkIncFiltering.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chkIncFiltering.AutoSize = true;
            chkIncFiltering.Location = new Point(101, 183);
            chkIncFiltering.Name = "chkIncFiltering";
            chkIncFiltering.Size = new Size(172, 17);
            chkIncFiltering.TabIndex = 12;
            chkIncFiltering.Text = "Include this property for &filtering";
            chkIncFiltering.UseVisualStyleBackColor = true;
            chkIncFiltering.Click += chkIncFiltering_Click;
            //
            // Label5
            //
            Label5.AutoSize = true;
            Label5.Location = new Point(157, 104);
            Label5.Name = "Label5";
            Label5.Size = new Size(196, 13);
            Label5.TabIndex = 8;
            Label5.Text = "Enter the maximum length for String type";
            //
            // cmbDataType
            //
            cmbDataType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbDataType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDataType.FormattingEnabled = true;
            cmbDataType.IntegralHeight = false;
            cmbDataType.Location = new Point(101, 72);
            cmbDataType.Name = "cmbDataType";
            cmbDataType.Size = new Size(306, 21);
            cmbDataType.TabIndex = 5;
            cmbDataType.SelectedIndexChanged += cmbDataType_SelectedIndexChanged;
            //
            // txtDescription
            //
            txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtDescription.Location = new Point(101, 38);
            txtDescription.MaxLength = 250;
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new Size(306, 20);
            txtDescription.TabIndex = 3;
            txtDescription.TextChanged += txtName_TextChanged;
            //
            // txtName
            //
            txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtName.Location = new Point(102, 12);
            txtName.MaxLength = 35;
            txtName.Name = "txtName";
            txtName.Size = new Size(305, 20);
            txtName.TabIndex = 1;
            txtName.TextChanged += txtName_TextChanged;
            txtName.GotFocus += txtName_GotFocus;
            //
            // Label4
            //
            Label4.AutoSize = true;
            Label4.Location = new Point(6, 102);
            Label4.Name = "Label4";
            Label4.Size = new Size(30, 13);
            Label4.TabIndex = 6;
            Label4.Text = "&Size:";
            //
            // Label3
            //
            Label3.AutoSize = true;
            Label3.Location = new Point(6, 75);
            Label3.Name = "Label3";
            Label3.Size = new Size(34, 13);
            Label3.TabIndex = 4;
            Label3.Text = "&Type:";
            //
            // Label2
            //
            Label2.AutoSize = true;
            Label2.Location = new Point(6, 41);
            Label2.Name = "Label2";
            Label2.Size = new Size(63, 13);
            Label2.TabIndex = 2;
            Label2.Text = "&Description:";
            //
            // Label1
            //
            Label1.AutoSize = true;
            Label1.Location = new Point(6, 15);
            Label1.Name = "Label1";
            Label1.Size = new Size(38, 13);
            Label1.TabIndex = 0;
            Label1.Text = "&Name:";
            //
            // tpStructures
            //
            tpStructures.Controls.Add(pbStructureInfo);
            tpStructures.Controls.Add(lblStructureInfo);
            tpStructures.Controls.Add(Label18);
            tpStructures.Controls.Add(Label17);
            tpStructures.Controls.Add(cmbColumnType);
            tpStructures.Controls.Add(Label15);
            tpStructures.Controls.Add(Label16);
            tpStructures.Controls.Add(Label13);
            tpStructures.Controls.Add(udPartitionSize);
            tpStructures.Controls.Add(Label14);
            tpStructures.Controls.Add(cmbUpdateStrategy);
            tpStructures.Controls.Add(cmbPartitionType);
            tpStructures.Location = new Point(4, 22);
            tpStructures.Name = "tpStructures";
            tpStructures.Size = new Size(422, 254);
            tpStructures.TabIndex = 2;
            tpStructures.Text = "Structure Definition";
            tpStructures.UseVisualStyleBackColor = true;
            //
            // pbStructureInfo
            //
            pbStructureInfo.Location = new Point(6, 220);
            pbStructureInfo.Name = "pbStructureInfo";
            pbStructureInfo.Size = new Size(16, 16);
            pbStructureInfo.TabIndex = 24;
            pbStructureInfo.TabStop = false;
            //
            // lblStructureInfo
            //
            lblStructureInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblStructureInfo.Location = new Point(26, 220);
            lblStructureInfo.Name = "lblStructureInfo";
            lblStructureInfo.Size = new Size(383, 28);
            lblStructureInfo.TabIndex = 23;
            lblStructureInfo.Text = "info...";
            //
            // Label18
            //
            Label18.AutoSize = true;
            Label18.Location = new Point(187, 70);
            Label18.Name = "Label18";
            Label18.Size = new Size(157, 13);
            Label18.TabIndex = 9;
            Label18.Text = "Enter the maximum partition size";
            //
            // Label17
            //
            Label17.AutoSize = true;
            Label17.Location = new Point(104, 108);
            Label17.Name = "Label17";
            Label17.Size = new Size(211, 13);
            Label17.TabIndex = 3;
            Label17.Text = "Select the behavior of this structure column";
            //
            // cmbColumnType
            //
            cmbColumnType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbColumnType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbColumnType.FormattingEnabled = true;
            cmbColumnType.IntegralHeight = false;
            cmbColumnType.Location = new Point(107, 124);
            cmbColumnType.Name = "cmbColumnType";
            cmbColumnType.Size = new Size(300, 21);
            cmbColumnType.TabIndex = 7;
            cmbColumnType.SelectedIndexChanged += cmbUpdateStrategy_SelectedIndexChanged;
            //
            // Label15
            //
            Label15.AutoSize = true;
            Label15.Location = new Point(6, 68);
            Label15.Name = "Label15";
            Label15.Size = new Size(69, 13);
            Label15.TabIndex = 4;
            Label15.Text = "Partition &size:";
            //
            // Label16
            //
            Label16.AutoSize = true;
            Label16.Location = new Point(6, 127);
            Label16.Name = "Label16";
            Label16.Size = new Size(68, 13);
            Label16.TabIndex = 6;
            Label16.Text = "&Column type:";
            //
            // Label13
            //
            Label13.AutoSize = true;
            Label13.Location = new Point(6, 15);
            Label13.Name = "Label13";
            Label13.Size = new Size(85, 13);
            Label13.TabIndex = 0;
            Label13.Text = "&Update strategy:";
            //
            // udPartitionSize
            //
            udPartitionSize.Location = new Point(107, 66);
            udPartitionSize.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            udPartitionSize.Name = "udPartitionSize";
            udPartitionSize.Size = new Size(75, 20);
            udPartitionSize.TabIndex = 5;
            udPartitionSize.TextAlign = HorizontalAlignment.Right;
            udPartitionSize.ValueChanged += txtName_TextChanged;
            //
            // Label14
            //
            Label14.AutoSize = true;
            Label14.Location = new Point(6, 42);
            Label14.Name = "Label14";
            Label14.Size = new Size(71, 13);
            Label14.TabIndex = 2;
            Label14.Text = "&Partition type:";
            //
            // cmbUpdateStrategy
            //
            cmbUpdateStrategy.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbUpdateStrategy.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbUpdateStrategy.FormattingEnabled = true;
            cmbUpdateStrategy.IntegralHeight = false;
            cmbUpdateStrategy.Location = new Point(107, 12);
            cmbUpdateStrategy.Name = "cmbUpdateStrategy";
            cmbUpdateStrategy.Size = new Size(300, 21);
            cmbUpdateStrategy.TabIndex = 1;
            cmbUpdateStrategy.SelectedIndexChanged += cmbUpdateStrategy_SelectedIndexChanged;
            //
            // cmbPartitionType
            //
            cmbPartitionType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbPartitionType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPartitionType.FormattingEnabled = true;
            cmbPartitionType.IntegralHeight = false;
            cmbPartitionType.Location = new Point(107, 39);
            cmbPartitionType.Name = "cmbPartitionType";
            cmbPartitionType.Size = new Size(300, 21);
            cmbPartitionType.TabIndex = 3;
            cmbPartitionType.SelectedIndexChanged += cmbUpdateStrategy_SelectedIndexChanged;
            //
            // tpVerCtl
            //
            tpVerCtl.Controls.Add(cmbStatus);
            tpVerCtl.Controls.Add(lblStatus);
            tpVerCtl.Controls.Add(pbVersionInfo);
            tpVerCtl.Controls.Add(lblVersionInfo);
            tpVerCtl.Controls.Add(txtDefVerName);
            tpVerCtl.Controls.Add(Label10);
            tpVerCtl.Controls.Add(pnlPurging);
            tpVerCtl.Controls.Add(cmbVerMethod);
            tpVerCtl.Controls.Add(Label7);
            tpVerCtl.Controls.Add(Label6);
            tpVerCtl.Location = new Point(4, 22);
            tpVerCtl.Name = "tpVerCtl";
            tpVerCtl.Padding = new Padding(3);
            tpVerCtl.Size = new Size(422, 254);
            tpVerCtl.TabIndex = 1;
            tpVerCtl.Text = "Version Control";
            tpVerCtl.UseVisualStyleBackColor = true;
            //
            // cmbStatus
            //
            cmbStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbStatus.FormattingEnabled = true;
            cmbStatus.IntegralHeight = false;
            cmbStatus.Location = new Point(103, 94);
            cmbStatus.Name = "cmbStatus";
            cmbStatus.Size = new Size(302, 21);
            cmbStatus.TabIndex = 6;
            cmbStatus.SelectedIndexChanged += txtName_TextChanged;
            //
            // lblStatus
            //
            lblStatus.AutoSize = true;
            lblStatus.Location = new Point(6, 97);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(81, 13);
            lblStatus.TabIndex = 5;
            lblStatus.Text = "&Status tracking:";
            //
            // pbVersionInfo
            //
            pbVersionInfo.Location = new Point(6, 220);
            pbVersionInfo.Name = "pbVersionInfo";
            pbVersionInfo.Size = new Size(16, 16);
            pbVersionInfo.TabIndex = 22;
            pbVersionInfo.TabStop = false;
            //
            // lblVersionInfo
            //
            lblVersionInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblVersionInfo.Location = new Point(26, 220);
            lblVersionInfo.Name = "lblVersionInfo";
            lblVersionInfo.Size = new Size(383, 28);
            lblVersionInfo.TabIndex = 8;
            lblVersionInfo.Text = "info...";
            //
            // txtDefVerName
            //
            txtDefVerName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtDefVerName.Location = new Point(103, 68);
            txtDefVerName.MaxLength = 50;
            txtDefVerName.Name = "txtDefVerName";
            txtDefVerName.Size = new Size(302, 20);
            txtDefVerName.TabIndex = 4;
            txtDefVerName.TextChanged += txtName_TextChanged;
            //
            // Label10
            //
            Label10.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Label10.Location = new Point(103, 38);
            Label10.Name = "Label10";
            Label10.Size = new Size(303, 27);
            Label10.TabIndex = 2;
            Label10.Text = "Specify the default version name below to which the version control applies to";
            //
            // pnlPurging
            //
            pnlPurging.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlPurging.Controls.Add(udPurgeDays);
            pnlPurging.Controls.Add(chkPurge);
            pnlPurging.Controls.Add(rdoPurgeAfter);
            pnlPurging.Controls.Add(rdoRotateAfter);
            pnlPurging.Controls.Add(Label8);
            pnlPurging.Controls.Add(Label9);
            pnlPurging.Controls.Add(udPurgeVersions);
            pnlPurging.Location = new Point(6, 130);
            pnlPurging.Name = "pnlPurging";
            pnlPurging.Size = new Size(403, 75);
            pnlPurging.TabIndex = 7;
            //
            // udPurgeDays
            //
            udPurgeDays.Enabled = false;
            udPurgeDays.Location = new Point(196, 26);
            udPurgeDays.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
            udPurgeDays.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            udPurgeDays.Name = "udPurgeDays";
            udPurgeDays.Size = new Size(42, 20);
            udPurgeDays.TabIndex = 2;
            udPurgeDays.TextAlign = HorizontalAlignment.Right;
            udPurgeDays.Value = new decimal(new int[] { 3, 0, 0, 0 });
            udPurgeDays.ValueChanged += txtName_TextChanged;
            //
            // chkPurge
            //
            chkPurge.AutoSize = true;
            chkPurge.BackColor = Color.Transparent;
            chkPurge.Location = new Point(97, 3);
            chkPurge.Name = "chkPurge";
            chkPurge.Size = new Size(97, 17);
            chkPurge.TabIndex = 0;
            chkPurge.Text = "&Enable purging";
            chkPurge.UseVisualStyleBackColor = false;
            chkPurge.Click += chkPurge_Click;
            //
            // rdoPurgeAfter
            //
            rdoPurgeAfter.AutoSize = true;
            rdoPurgeAfter.Checked = true;
            rdoPurgeAfter.Enabled = false;
            rdoPurgeAfter.Location = new Point(108, 26);
            rdoPurgeAfter.Name = "rdoPurgeAfter";
            rdoPurgeAfter.Size = new Size(77, 17);
            rdoPurgeAfter.TabIndex = 1;
            rdoPurgeAfter.TabStop = true;
            rdoPurgeAfter.Text = "&Purge after";
            rdoPurgeAfter.UseVisualStyleBackColor = true;
            rdoPurgeAfter.Click += chkPurge_Click;
            //
            // rdoRotateAfter
            //
            rdoRotateAfter.AutoSize = true;
            rdoRotateAfter.Enabled = false;
            rdoRotateAfter.Location = new Point(108, 49);
            rdoRotateAfter.Name = "rdoRotateAfter";
            rdoRotateAfter.Size = new Size(81, 17);
            rdoRotateAfter.TabIndex = 4;
            rdoRotateAfter.Text = "&Rotate after";
            rdoRotateAfter.UseVisualStyleBackColor = true;
            rdoRotateAfter.Click += chkPurge_Click;
            //
            // Label8
            //
            Label8.AutoSize = true;
            Label8.Location = new Point(245, 28);
            Label8.Name = "Label8";
            Label8.Size = new Size(40, 13);
            Label8.TabIndex = 3;
            Label8.Text = "days(s)";
            //
            // Label9
            //
            Label9.AutoSize = true;
            Label9.Location = new Point(245, 51);
            Label9.Name = "Label9";
            Label9.Size = new Size(57, 13);
            Label9.TabIndex = 6;
            Label9.Text = "versions(s)";
            //
            // udPurgeVersions
            //
            udPurgeVersions.Enabled = false;
            udPurgeVersions.Location = new Point(196, 49);
            udPurgeVersions.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            udPurgeVersions.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            udPurgeVersions.Name = "udPurgeVersions";
            udPurgeVersions.Size = new Size(42, 20);
            udPurgeVersions.TabIndex = 5;
            udPurgeVersions.TextAlign = HorizontalAlignment.Right;
            udPurgeVersions.Value = new decimal(new int[] { 3, 0, 0, 0 });
            udPurgeVersions.ValueChanged += txtName_TextChanged;
            //
            // cmbVerMethod
            //
            cmbVerMethod.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbVerMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbVerMethod.FormattingEnabled = true;
            cmbVerMethod.IntegralHeight = false;
            cmbVerMethod.Location = new Point(103, 12);
            cmbVerMethod.Name = "cmbVerMethod";
            cmbVerMethod.Size = new Size(304, 21);
            cmbVerMethod.TabIndex = 1;
            cmbVerMethod.SelectedIndexChanged += cmbVerMethod_SelectedIndexChanged;
            //
            // Label7
            //
            Label7.AutoSize = true;
            Label7.Location = new Point(6, 15);
            Label7.Name = "Label7";
            Label7.Size = new Size(46, 13);
            Label7.TabIndex = 0;
            Label7.Text = "&Method:";
            //
            // Label6
            //
            Label6.AutoSize = true;
            Label6.Location = new Point(6, 71);
            Label6.Name = "Label6";
            Label6.Size = new Size(74, 13);
            Label6.TabIndex = 3;
            Label6.Text = "&Version name:";
            //
            // btnOK
            //
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Enabled = false;
            btnOK.Location = new Point(272, 294);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(80, 24);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            //
            // btnCancel
            //
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(358, 294);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 24);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            //
            // pnlNavBase
            //
            pnlNavBase.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pnlNavBase.Controls.Add(tsNav);
            pnlNavBase.Location = new Point(389, 2);
            pnlNavBase.Name = "pnlNavBase";
            pnlNavBase.Size = new Size(48, 25);
            pnlNavBase.TabIndex = 3;
            //
            // tsNav
            //
            tsNav.BackColor = Color.Transparent;
            tsNav.Dock = DockStyle.None;
            tsNav.GripStyle = ToolStripGripStyle.Hidden;
            tsNav.Items.AddRange(new ToolStripItem[] { tsbPrevious, tsbNext });
            tsNav.Location = new Point(1, 1);
            tsNav.Name = "tsNav";
            tsNav.RenderMode = ToolStripRenderMode.Professional;
            tsNav.Size = new Size(49, 25);
            tsNav.TabIndex = 0;
            tsNav.Text = "ToolStrip1";
            //
            // tsbPrevious
            //
            tsbPrevious.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbPrevious.Image = (Image)resources.GetObject("tsbPrevious.Image");
            tsbPrevious.ImageTransparentColor = Color.Magenta;
            tsbPrevious.Name = "tsbPrevious";
            tsbPrevious.Size = new Size(23, 22);
            tsbPrevious.Text = "ToolStripButton1";
            tsbPrevious.Click += tsbNext_Click;
            //
            // tsbNext
            //
            tsbNext.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbNext.Image = (Image)resources.GetObject("tsbNext.Image");
            tsbNext.ImageTransparentColor = Color.Magenta;
            tsbNext.Name = "tsbNext";
            tsbNext.Size = new Size(23, 22);
            tsbNext.Text = "ToolStripButton2";
            tsbNext.Click += tsbNext_Click;
            //
            // frmTemplateProperty
            //
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(444, 325);
            Controls.Add(pnlNavBase);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(tpTabs);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmTemplateProperty";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Template Property";
            FormClosing += frmTemplateProperty_FormClosing;
            FormClosed += frmTemplateProperty_FormClosed;
            Load += frmTemplateProperty_Load;
            HelpRequested += frmTemplateProperty_HelpRequested;
            tpTabs.ResumeLayout(false);
            tpDetails.ResumeLayout(false);
            tpDetails.PerformLayout();
            ((ISupportInitialize)udSize).EndInit();
            tpStructures.ResumeLayout(false);
            tpStructures.PerformLayout();
            ((ISupportInitialize)pbStructureInfo).EndInit();
            ((ISupportInitialize)udPartitionSize).EndInit();
            tpVerCtl.ResumeLayout(false);
            tpVerCtl.PerformLayout();
            ((ISupportInitialize)pbVersionInfo).EndInit();
            pnlPurging.ResumeLayout(false);
            pnlPurging.PerformLayout();
            ((ISupportInitialize)udPurgeDays).EndInit();
            ((ISupportInitialize)udPurgeVersions).EndInit();
            pnlNavBase.ResumeLayout(false);
            pnlNavBase.PerformLayout();
            tsNav.ResumeLayout(false);
            tsNav.PerformLayout();
            ResumeLayout(false);
        }
    }

}
