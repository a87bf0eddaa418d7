/*
 * Lets the user pick currency conversion, unit conversion and rounding options for one data item,
 * and turns them into a ModelUri that carries conversion parameters. The constructor stores the
 * manager, its callback and the item's properties. Load prepares images, texts and grid columns,
 * then InitConversion shows the current values, preselects combos and replays any parameters
 * already on the item's ModelUri through SetConversionUri. One shared handler cascades combo
 * changes (provider to currency, alternate and period; dimension to unit and factor grid), and
 * another enables or disables each group from its check box. GetConversionUri and SetConversionUri
 * are inverses, used by OK, Copy and Paste.
 */
#region Imported Namespaces
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using Ixbetia.WinACL;

using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;
using XtremeReportControl;
#endregion

namespace ObteTo.Gdm.Extensibility
{
    internal partial class frmConversion
    {
        /// <summary>
        /// Supplies the callback, data, type lists and the SelConversionUri slot that receives the
        /// result when the callback does not handle OK.
        /// </summary>
        readonly ToolsManager _MngRef;
        /// <summary>
        /// Obtained once from the manager; when null, OK skips the commit notification and stores
        /// the URI on the manager directly.
        /// </summary>
        readonly DialogActionEventHandler _Callback;
        /// <summary>
        /// The item's properties, read for current values and factor defaults, and written only for
        /// PeriodCode during InitConversion. Never null after the constructor.
        /// </summary>
        readonly DataProperties _Properties;
        /// <summary>
        /// When true, InitConversion copies PeriodCode from the model's properties if the item
        /// lacks it.
        /// </summary>
        readonly bool _ExtendedProperties;
        /// <summary>
        /// Resolved in InitConversion; only Numeric allows the currency group.
        /// </summary>
        BaseType _BaseType;
        /// <summary>
        /// The item's current unit, or null, which disables the unit group; its Dimension is the
        /// source side of every factor grid.
        /// </summary>
        Unit _Unit;

        /// <summary>
        /// Dimension id whose units are loaded in cmbUnit; -1 means none, so the first real
        /// dimension selection reloads. Stops reselecting the same dimension from rebuilding the
        /// grid and discarding edited factors.
        /// </summary>
        int _ToDimension = -1;
        /// <summary>
        /// While true, the check box handler leaves group controls alone and only updates btnOK; it
        /// is cleared at the start of InitConversion.
        /// </summary>
        bool _ByCode = true;

        public frmConversion(ToolsManager manager, DataProperties properties, bool extendedProperties)
        {
            InitializeComponent();

            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _Properties = properties;

            _ExtendedProperties = extendedProperties;

            // A null properties argument is replaced by an empty set so the rest of the form can
            // read it without null checks.
            if (_Properties == null) _Properties = new DataProperties();
        }

        /// <summary>
        /// Shortcut to the manager's data, used for lists, units and currency providers.
        /// </summary>
        public DataManager Data
        {
            get { return _MngRef.Data; }
        }

        /// <summary>
        /// Initializes conversion dialog.
        /// </summary>
        void InitConversion()
        {
            // Parsed before any control changes so the original conversion parameters are still
            // available for SetConversionUri at the end.
            ModelUri tmp = new ModelUri(_Properties.GetValue("ModelUri", true));

            // Cleared first so the check box unchecks below reach chkCurrency_CheckedChanged and
            // disable the matching group's controls.
            _ByCode = false;
            _BaseType = _MngRef.Types.DataTypes.GetBaseType(_Properties.GetValueAsInteger("DataType"));
            // A DataType that maps to None falls back to the stored BaseType value.
            if (_BaseType == BaseType.None) _BaseType = (BaseType)_Properties.GetValueAsInteger("BaseType");

            _Unit = Data.Units.Find(_Properties.GetValue("Unit", true));
            // Currency conversion is offered only for numeric items that already have a non-blank
            // currency; otherwise the group is unchecked and its check box disabled, which also
            // removes it from SetConversionUri.
            if (!string.IsNullOrEmpty(Strings.Trim(_Properties.GetValue("Currency", true))) &&
                _BaseType == BaseType.Numeric)
            {
                if (_ExtendedProperties && !_Properties.Contains("PeriodCode"))
                {
                    // Fills the missing period from the model's own properties so txtPeriod below
                    // has a value to show.
                    _Properties.SetValue("PeriodCode", _MngRef.API.GetModelProperties(tmp.GetModelUri()).GetValue("PeriodCode", true));
                }

                txtProvider.Text = _Properties.GetValue("CurrencyProvider", true);
                txtAlternate.Text = _Properties.GetValue("AlternateProvider", true);
                txtPeriod.Text = _Properties.GetValue("PeriodCode", true);

                Data.PopulateQuickList(cmbProvider, QuickType.CurrencyProviders | QuickType.Currencies);

                // current valuation currency
                string currency = Strings.Trim(_Properties.GetValue("Currency", true));
                if (!string.IsNullOrEmpty(currency))
                {
                    txtCurrency.Text = currency;

                    // find currency in currency providers
                    foreach (NodeItem item in Data.CurrencyProviders)
                    {
                        // The first provider whose children contain the currency wins; the break
                        // stops the search there.
                        NodeItem provider = item.ChildItems.Find<NodeItem>(currency);
                        if (provider != null)
                        {
                            // set provider and currency
                            cmbProvider.SelectByData(item.Id);
                            // Must follow the provider selection: when that selection changes, the
                            // change handler reloads cmbCurrency with the provider's currencies
                            // and picks the first, and this line replaces that default with the
                            // stored currency.
                            cmbCurrency.SelectByData(provider.Id);

                            break;
                        }
                    }
                }
            }
            else
            {
                // Raises chkCurrency_CheckedChanged, which, now that _ByCode is false, disables
                // the currency controls and saves each combo's state in Tag.
                chkCurrency.Checked = false;
                chkCurrency.Enabled = false;
            }

            // initialise unit tools
            if (_Unit != null)
            {
                txtDimension.Text = _Unit.Dimension.ToString();
                txtUnit.Text = _Unit.DisplayName;
                Data.PopulateQuickList(cmbDimension, QuickType.UnitDimensions);

                // Selecting the dimension loads cmbUnit through the change handler, so the unit is
                // selected afterwards.
                cmbDimension.SelectByData(_Unit.DimensionId);
                cmbUnit.SelectByData(_Unit.Id);

                // Resets the grid to factors within the unit's own dimension, replacing any grid
                // the dimension selection built.
                SetUnitFactors(_Unit.Dimension);
            }
            else
            {
                chkUnits.Checked = false;
                chkUnits.Enabled = false;
            }

            // rounding options
            udPrecision.Value = 2;
            // Defaults are precision 2 and HalfUp; SetConversionUri below overrides them when the
            // ModelUri already carries those parameters.
            cmbRounding.PopulateEnum<RoundingMethod>(RoundingMethod.None);
            cmbRounding.SelectByData(RoundingMethod.HalfUp);

            // populate input model uri
            if (tmp.HasConversionParameters)
                SetConversionUri(tmp);
        }

        /// <summary>
        /// Initialises conversion factors grid for base dimension.
        /// </summary>
        void SetUnitFactors(UnitDimension dimension)
        {
            // Uses the same dimension on both sides, e.g. the grid for the item's current
            // dimension before the user picks another.
            SetUnitFactors(dimension, dimension);
        }

        /// <summary>
        /// Initialises conversion from base dimension to dimension.
        /// </summary>
        void SetUnitFactors(UnitDimension from, UnitDimension to)
        {
            // Old rows are removed first so each call leaves exactly the factors
            // Globals.GetUnitFactors returns for this pair; Populate then redraws.
            rptProps.Records.DeleteAll();
            foreach (PropertyItem factor in Globals.GetUnitFactors(from, to))
            {
                SetUnitFactor(rptProps.Records.Add(), factor);
            }
            rptProps.Populate();
        }

        /// <summary>
        /// Initialises factor property.
        /// </summary>
        void SetUnitFactor(ReportRecord record, PropertyItem factor)
        {
            // name in toolkit properties
            record.AddItem(string.Empty).Icon = 1226;
            // Three cells per row match the columns built in Load: icon, factor name, and the
            // editable value at index 2, which SetConversionUri writes through rc[2]. The
            // PropertyItem kept in Tag is the same object that rptProps_ValueChanged edits and
            // GetConversionUri reads.
            record.AddItem(factor.Name);

            // get current value
            factor.Value = _Properties.GetValue(factor.Name, true);

            // The value cell's editor depends on the factor type; the initial value comes from the
            // item's property of the same name.
            switch (factor.Type)
            {
                case BaseType.Numeric:
                    // Numeric factors show their parsed double value as text.
                    ReportRecordItem recordItem = record.AddItem(factor.ToDouble().ToString());
                    recordItem.CreateEditOptions();
                    recordItem.EditOptions.SelectTextOnEdit = true;
                    break;
                case BaseType.Unit:
                    // Unit factors use a constrained combo of units. The cell value is a unit id,
                    // found by mapping the stored value to a name and then to an id;
                    // rptProps_ValueChanged converts the id back to a code.
                    var unitRecordItem = record.AddItem(0);
                    unitRecordItem.CreateEditOptions();
                    unitRecordItem.EditOptions.AddComboButton(false);
                    unitRecordItem.EditOptions.ConstraintEdit = true;
                    Data.PopulateTypeList(unitRecordItem.EditOptions, MetaType.Units);
                    unitRecordItem.Value = Data.Units.GetId(Data.Units.GetName(factor.Value));
                    break;
                default:
                    factor.Value = _Properties.GetValue(factor.Name, true);
                    ReportRecordItem item = record.AddItem(Strings.Trim(factor.Value));
                    item.CreateEditOptions();
                    item.EditOptions.SelectTextOnEdit = true;
                    break;
            }

            // save a copy on tag
            record.Tag = factor;
        }

        /// <summary>
        /// Event handlers.
        /// </summary>
        private void frmConversion_Load(object sender, EventArgs e)
        {
            // Layout is suspended while theme, images, texts and grid columns are applied, and
            // resumed before InitConversion fills the controls.
            SuspendLayout();

            SettingsManager.ApplyTheme(this);

            // images
            imgCurrency.Image = GlobalResources.LoadGlbResBitmap(1440, ImageSize.Small);
            imgUnit.Image = GlobalResources.LoadGlbResBitmap(1441, ImageSize.Small);
            imgCurrTo.Image = GlobalResources.LoadGlbResBitmap(1443, ImageSize.Small);
            imgUnitTo.Image = GlobalResources.LoadGlbResBitmap(1443, ImageSize.Small);
            tsbCopy.Image = GlobalResources.LoadGlbResImage(754, ImageSize.Ico16x16);
            tsbPaste.Image = GlobalResources.LoadGlbResImage(755, ImageSize.Ico16x16);

            // texts 
            lblCurrency.Text = ResModule.LoadResString(203);
            lblUnit.Text = ResModule.LoadResString(204);
            lblPrecision.Text = ResModule.LoadResString(206);

            //Report Control
            rptProps.AllowColumnRemove = false;
            rptProps.AllowColumnReorder = false;
            rptProps.MultipleSelection = false;
            rptProps.AllowEdit = true;
            // Icon 1226 is the one SetUnitFactor assigns to each row's first cell.
            rptProps.Icons.AddGlbResImages(new[] { 1700, 1226 }, ImageSize.OriginalSize);
            rptProps.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Reorderable);
            rptProps.Columns.Add(1, "Name", 75, ReportColumnOption.None);
            // Column 2 holds the value users edit; all columns must exist before InitConversion
            // adds factor rows.
            rptProps.Columns.Add(2, "Value", 100, ReportColumnOption.None);

            ResumeLayout();

            // initialize
            InitConversion();

            // Focus goes to the first enabled combo in this order, falling back to the precision
            // box, so disabled groups are skipped.
            if (cmbProvider.Enabled) cmbProvider.Select();
            else if (cmbCurrency.Enabled) cmbCurrency.Select();
            else if (cmbPeriod.Enabled) cmbPeriod.Select();
            else if (cmbDimension.Enabled) cmbDimension.Select();
            else if (cmbUnit.Enabled) cmbUnit.Select();
            else if (udPrecision.Enabled) udPrecision.Select();
        }

        private void frmConversion_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Returns activation to the owner window after the dialog closes.
            if (Owner != null) Owner.Activate();
        }

        private void frmConversion_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Pressing F1 on the dialog opens the conversion help topic.
            HelpManager.ShowHelp("idh_conversion");
        }

        /// <summary>
        /// Shared by every combo and the precision box. Provider and dimension changes cascade into
        /// dependent lists; any change, including currency, unit, alternate, period, rounding or
        /// precision, enables OK.
        /// </summary>
        private void cmbProvider_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender.Equals(cmbProvider) && cmbProvider.SelectedItem != null)
            {
                var item = (ItemData)cmbProvider.SelectedItem;
                int id = item.GetData<int>(0);
                // An id of 0 or less marks an entry without a provider, so the currency list is
                // emptied instead of reloaded.
                if (id > 0)
                {
                    Data.PopulateQuickList(cmbCurrency, QuickType.Currencies, item.ToString());
                    // Picks the first currency so a provider change does not keep a selection from
                    // the previous provider.
                    if (cmbCurrency.Items.Count > 0) cmbCurrency.SelectedIndex = 0;
                }
                else
                {
                    cmbCurrency.Items.Clear();
                    cmbCurrency.DropDownWidth = cmbCurrency.Width;
                }

                if (!string.IsNullOrEmpty(Strings.Trim(cmbProvider.Text)))
                {
                    // InStr is 1-based, so 1 means the trimmed name starts with FWD_. For example,
                    // a provider named FWD_X enables alternate and period choices, while any other
                    // name fixes the period.
                    if (Strings.InStr(Strings.Trim(cmbProvider.Text), "FWD_") == 1)
                    {
                        Data.PopulateQuickList(cmbAlternate, QuickType.Currencies);
                        if (cmbAlternate.Items.Count > 0) cmbAlternate.SelectedIndex = 0;
                        Data.PopulateQuickList(cmbPeriod, QuickType.PeriodCodes, QuickType.CurrencyProviders);
                        if (cmbPeriod.Items.Count > 0) cmbPeriod.SelectedIndex = 0;

                        cmbAlternate.Enabled = true;
                        cmbPeriod.Enabled = true;
                    }
                    else
                    {
                        Data.PopulateQuickList(cmbPeriod, QuickType.PeriodCodes, QuickType.Currencies);
                        // Non-forward providers get SPOT, if it is listed, selected in a disabled
                        // period combo; GetConversionUri checks the selection, not Enabled, so
                        // that period is still written.
                        cmbPeriod.SelectByItem("SPOT");

                        cmbAlternate.Items.Clear();
                        cmbAlternate.Enabled = false;
                        cmbPeriod.Enabled = false;
                    }
                }
                else
                {
                    // Blank provider text clears and disables both dependent combos.
                    cmbAlternate.Items.Clear();
                    cmbAlternate.Enabled = false;

                    cmbPeriod.Items.Clear();
                    cmbPeriod.Enabled = false;
                }
            }
            else if (sender.Equals(cmbDimension) && cmbDimension.SelectedItem != null)
            {
                int id = ((ItemData)cmbDimension.SelectedItem).GetData<int>(0);
                if (id > 0)
                {
                    // Only a different dimension reloads units and rebuilds the factor grid, so
                    // factor edits survive when the same dimension is reselected.
                    if (id != _ToDimension)
                    {
                        _ToDimension = id;
                        Data.PopulateTypeList(cmbUnit, MetaType.Units, id);
                        if (cmbUnit.Items.Count > 0) cmbUnit.SelectedIndex = 0;
                        // The id is cast to UnitDimension as the target side; the source side is
                        // the item's current unit dimension.
                        SetUnitFactors(_Unit.Dimension, (UnitDimension)_ToDimension);
                    }
                }
                else
                {
                    // With no dimension, the loaded one is forgotten so the next real pick
                    // reloads, and the unit list and grid are emptied.
                    _ToDimension = -1;
                    cmbUnit.Items.Clear();
                    cmbUnit.DropDownWidth = cmbUnit.Width;
                    rptProps.Records.DeleteAll();
                    rptProps.Populate();
                }
            }

            // Any selection change allows OK, even if the user only touched precision.
            btnOK.Enabled = true;
        }

        private void chkCurrency_CheckedChanged(object sender, EventArgs e)
        {
            // Group toggling is skipped while _ByCode is set, but the OK state at the end is
            // recomputed on every call: OK stays enabled while at least one group is checked.
            if (!_ByCode && sender != null)
            {
                bool val = ((CheckBox)sender).Checked;
                if (sender.Equals(chkCurrency))
                {
                    txtProvider.Enabled = val;
                    txtAlternate.Enabled = val;
                    txtCurrency.Enabled = val;
                    txtPeriod.Enabled = val;

                    if (val)
                    {
                        // Restores the enabled state saved in Tag when the group was last
                        // unchecked; a Tag that was never set converts to false and leaves that
                        // combo disabled.
                        cmbProvider.Enabled = Convert.ToBoolean(cmbProvider.Tag);
                        cmbAlternate.Enabled = Convert.ToBoolean(cmbAlternate.Tag);
                        cmbCurrency.Enabled = Convert.ToBoolean(cmbCurrency.Tag);
                        cmbPeriod.Enabled = Convert.ToBoolean(cmbPeriod.Tag);
                    }
                    else
                    {
                        // Each combo's enabled state is saved before it is disabled, so combos
                        // that the provider rules had disabled come back disabled when the group
                        // is rechecked.
                        cmbProvider.Tag = cmbProvider.Enabled;
                        cmbProvider.Enabled = false;

                        cmbAlternate.Tag = cmbAlternate.Enabled;
                        cmbAlternate.Enabled = false;

                        cmbCurrency.Tag = cmbCurrency.Enabled;
                        cmbCurrency.Enabled = false;

                        cmbPeriod.Tag = cmbPeriod.Enabled;
                        cmbPeriod.Enabled = false;
                    }
                }
                else if (sender.Equals(chkUnits))
                {
                    // The unit group has no saved state; all its controls simply follow the check
                    // box.
                    txtDimension.Enabled = val;
                    txtUnit.Enabled = val;

                    cmbDimension.Enabled = val;
                    cmbUnit.Enabled = val;

                    rptProps.Enabled = val;
                }
                else if (sender.Equals(chkOptions))
                {
                    udPrecision.Enabled = val;
                    cmbRounding.Enabled = val;
                }
            }

            // enable/disable control button
            btnOK.Enabled = chkCurrency.Checked | chkUnits.Checked | chkOptions.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // At least a currency or a unit must be selected, whatever the check boxes say;
            // otherwise a message is shown and the dialog stays open.
            if (cmbCurrency.SelectedItem == null && cmbUnit.SelectedItem == null)
            {
                TaskDialog.Show(ResModule.LoadResString(207), TaskDialogIcon.Information, TaskDialogButton.OK);
                return;
            }

            ModelUri uri = GetConversionUri();

            if (_Callback != null)
            {
                // The callback can veto by setting Cancel, which keeps the dialog open, or take
                // over by setting Handled, which closes it with DialogResult.None and leaves
                // SelConversionUri untouched.
                var commitArgs = new DialogActionEventArgs(DialogAction.Commit, uri);
                _Callback(this, commitArgs);

                if (commitArgs.Cancel) return;

                if (commitArgs.Handled)
                {
                    DialogResult = DialogResult.None;
                    Close();
                    return;
                }
            }

            // Without a callback, or when it neither cancels nor handles the commit, the URI is
            // handed back through the manager and the dialog closes with OK.
            _MngRef.SelConversionUri = uri;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void tsbCopy_Click(object sender, EventArgs e)
        {
            // Shared by both toolbar buttons: Copy puts the text of the URI built from the current
            // selections on the clipboard, and Paste reads clipboard text back into the controls.
            if (sender.Equals(tsbCopy))
            {
                Clipboard.SetText(GetConversionUri().GetUri());
            }
            else if (sender.Equals(tsbPaste))
            {
                // Clipboard content that is not text is ignored.
                if (Clipboard.ContainsText()) SetConversionUri(Clipboard.GetText());
            }
        }

        /// <summary>
        /// Constructs conversion ModelUri from user selection.
        /// </summary>
        ModelUri GetConversionUri()
        {
            // Starts from the item's own ModelUri and drops existing conversion parameters, so the
            // result carries only what the checked groups contribute.
            ModelUri uri = new ModelUri(_Properties.GetValue("ModelUri", true));
            uri.ClearConversionParameters();

            // currency
            if (chkCurrency.Checked)
            {
                // Provider and currency are written only as a pair, each needing a selection and
                // non-blank text.
                if (cmbProvider.SelectedItem != null && cmbCurrency.SelectedItem != null &&
                    !string.IsNullOrEmpty(Strings.Trim(cmbProvider.Text)) &&
                    !string.IsNullOrEmpty(Strings.Trim(cmbCurrency.Text)))
                {
                    uri.SetParameter("CurrencyProvider", cmbProvider.Text);
                    uri.SetParameter("Currency", cmbCurrency.Text);
                }
                // Alternate and period are written whenever they have a selection, independent of
                // the pair above and of whether the combo is enabled.
                if (cmbAlternate.SelectedItem != null && !string.IsNullOrEmpty(Strings.Trim(cmbAlternate.Text)))
                {
                    uri.SetParameter("AlternateProvider", cmbAlternate.Text);
                }
                if (cmbPeriod.SelectedItem != null && !string.IsNullOrEmpty(Strings.Trim(cmbPeriod.Text)))
                {
                    uri.SetParameter("PeriodCode", cmbPeriod.Text);
                }
            }
            // units
            if (chkUnits.Checked && cmbUnit.SelectedItem != null && !string.IsNullOrEmpty(Strings.Trim(cmbUnit.Text)))
            {
                // The unit is resolved from the selected item's id so its code can be written, the
                // form SetConversionUri looks up on paste.
                Unit unit = Data.Units.Find(cmbUnit.GetSelData<int>(0));

                uri.SetParameter("Unit", unit.Code);
                // Factor values come from the PropertyItem stored on each grid row; blank ones are
                // omitted.
                foreach (PropertyItem factor in from ReportRecord rc in rptProps.Records
                                                select (PropertyItem)rc.Tag
                                                into pi
                                                where !string.IsNullOrEmpty(Strings.Trim(pi.Value))
                                                select pi)
                {
                    switch (factor.Type)
                    {
                        case BaseType.Numeric:
                            // Numbers use CoreGlobals.DefaultCulture, the same culture
                            // SetConversionUri passes to double.Parse, so copied text reads back
                            // regardless of the user's locale.
                            uri.SetParameter(factor.Name, factor.ToDouble().ToString(CoreGlobals.DefaultCulture));
                            break;
                        default:
                            uri.SetParameter(factor.Name, factor.Value);
                            break;
                    }
                }
            }
            // options
            if (chkOptions.Checked)
            {
                // Precision is written as a whole number and rounding as the combo text, which
                // SetConversionUri matches by enum name, ignoring case.
                uri.SetParameter("Precision", Convert.ToInt32(udPrecision.Value).ToString());
                uri.SetParameter("RoundMode", cmbRounding.Text);
            }

            return uri;
        }

        /// <summary>
        /// Sets conversion controls from specified conversion URI.
        /// </summary>
        void SetConversionUri(string uri)
        {
            // Used by Paste; the text is parsed into a ModelUri first.
            SetConversionUri(new ModelUri(uri));
        }

        /// <summary>
        /// Sets conversion controls from specified conversion ModelUri.
        /// </summary>
        void SetConversionUri(ModelUri uri)
        {
            // uncheck all
            chkCurrency.Checked = false;
            // All groups start unchecked, each one raising the check box handler, so a group ends
            // checked only if the URI supplies a usable value for it.
            chkUnits.Checked = false;
            chkOptions.Checked = false;

            // currency
            if (chkCurrency.Enabled)
            {
                // Only groups left enabled by InitConversion are considered. Provider, currency,
                // period and unit values are checked against the manager's type lists before they
                // are selected.
                NodeItems providers = _MngRef.Types.CurrencyProviders;

                // currency provider
                string selItem = Strings.Trim(uri.GetParameter("CurrencyProvider"));
                if (!string.IsNullOrEmpty(selItem) && providers.Contains(selItem))
                {
                    NodeItem provider = providers.Find(selItem);
                    // Selecting the provider runs the cascade that reloads currencies, alternates
                    // and periods, so the URI's currency and period are applied after it.
                    cmbProvider.SelectByData(provider.Id);

                    // currency
                    selItem = Strings.Trim(uri.GetParameter("Currency"));
                    // A currency is applied only if it belongs to the chosen provider; otherwise
                    // the cascade's first currency remains.
                    if (!string.IsNullOrEmpty(selItem) && provider.ChildItems.Contains(selItem))
                    {
                        provider = provider.ChildItems.Find<NodeItem>(selItem);
                        cmbCurrency.SelectByData(provider.Id);
                    }

                    // period code
                    selItem = Strings.Trim(uri.GetParameter("PeriodCode"));
                    // A period is applied only for providers starting with FWD_, the ones whose
                    // period combo is enabled by the provider selection.
                    if (!string.IsNullOrEmpty(selItem) && Strings.InStr(Strings.Trim(cmbProvider.Text), "FWD_") == 1 && _MngRef.Types.PeriodCodes.Contains(selItem))
                    {
                        cmbPeriod.SelectByItem(selItem);
                    }

                    // The group is checked once the provider matches, even if the currency or
                    // period was not found.
                    chkCurrency.Checked = true;
                }

            }

            // units
            if (chkUnits.Enabled)
            {
                Units units = _MngRef.Types.Units;

                // unit
                string selItem = Strings.Trim(uri.GetParameter("Unit"));
                // A blank or unknown unit code leaves the unit group unchecked.
                if (!string.IsNullOrEmpty(selItem) && units.Contains(selItem))
                {
                    Unit unit = units.Find(selItem);
                    // The dimension is selected first so its handler loads the units and factor
                    // grid that the unit selection and the loop below rely on.
                    cmbDimension.SelectByData(unit.DimensionId);
                    cmbUnit.SelectByData(unit.Id);

                    // factors
                    foreach (ReportRecord rc in rptProps.Records)
                    {
                        // Each row's PropertyItem is matched to a URI parameter by name; rows with
                        // no such parameter keep their value.
                        var pi = (PropertyItem)rc.Tag;
                        selItem = Strings.Trim(uri.GetParameter(pi.Name));
                        if (!string.IsNullOrEmpty(selItem))
                        {
                            switch (pi.Type)
                            {
                                case BaseType.Numeric:
                                {
                                    // A non-numeric value skips this row; continue moves on to the
                                    // next record, not just out of the switch.
                                    if (!Information.IsNumeric(selItem)) continue;

                                    // Parsed with the same culture GetConversionUri writes with.
                                    pi.ValueAsDouble = double.Parse(selItem, CoreGlobals.DefaultCulture);
                                    rc[2].Value = pi.ValueAsDouble;
                                }
                                    break;
                                case BaseType.Unit:
                                {
                                    // Unit-typed factors accept only known unit codes; the
                                    // PropertyItem keeps the code while the cell gets the unit id
                                    // that the combo editor uses.
                                    if (string.IsNullOrEmpty(selItem) || !units.Contains(selItem)) continue;

                                    pi.Value = selItem;
                                    rc[2].Value = units.Find(selItem).Id;
                                }
                                    break;
                                default:
                                    if (!string.IsNullOrEmpty(selItem))
                                    {
                                        pi.Value = selItem;
                                        rc[2].Value = selItem;
                                    }
                                    break;
                            }
                        }
                    }
                    rptProps.Populate();

                    rptProps.Populate();

                    // Checked after the factors are applied, so the handler re-enables the unit
                    // controls and grid.
                    chkUnits.Checked = true;
                }
            }

            // options
            if (chkOptions.Enabled)
            {
                string selItem = Strings.Trim(uri.GetParameter("Precision"));
                // Precision is applied only when it is numeric and CanSetValue accepts it for the
                // control's range, 0 to the designer's maximum of 16.
                if (Information.IsNumeric(selItem) && udPrecision.CanSetValue(int.Parse(selItem)))
                {
                    udPrecision.Value = int.Parse(selItem);
                    chkOptions.Checked = true;
                }

                selItem = Strings.Trim(uri.GetParameter("RoundMode"));
                // A missing rounding mode ends the method here, since options is the last group.
                if (string.IsNullOrEmpty(selItem)) return;

                // Looks up the enum member by name, ignoring case, with None, HalfEven and Down
                // excluded; e.g. "halfup" gives HalfUp.
                RoundingMethod rm = ((RoundingMethod[])Enum.GetValues(typeof(RoundingMethod))).Where(v => 
                    v.EqualsNone(RoundingMethod.None, RoundingMethod.HalfEven, RoundingMethod.Down) &&   // bankers === none
                    v.ToString().Equals(selItem, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                // No match returns FirstOrDefault's default; a result of None leaves the rounding
                // combo as it is.
                if (rm == RoundingMethod.None) return;

                cmbRounding.SelectByData(rm);

                chkOptions.Checked = true;
            }
        }

        /// <summary>
        /// Synchronises unit factor changes.
        /// </summary>
        void rptProps_ValueChanged(object sender, AxXtremeReportControl._DReportControlEvents_ValueChangedEvent e)
        {
            // Every row's Tag holds its PropertyItem, so grid edits are copied back onto the
            // object that GetConversionUri reads.
            var pi = (PropertyItem)((IReportRecord)e.row.Record).Tag;

            switch (pi.Type)
            {
                case BaseType.Unit:
                    // The combo editor's value is a unit id; Conversion.Val takes its numeric
                    // value, and the PropertyItem stores the matching unit code.
                    pi.Value = Data.Units.GetCode(Convert.ToInt32(Conversion.Val(e.item.Value)));
                    break;
                case BaseType.Numeric:
                    if (!string.IsNullOrEmpty(Strings.Trim(Convert.ToString(e.item.Value))) &&
                        Information.IsNumeric(e.item.Value))
                    {
                        // A valid number is stored and the cell rewritten in the PropertyItem's
                        // own format.
                        pi.ValueAsDouble = Convert.ToDouble(e.item.Value);
                        e.item.Value = pi.FormatDouble();
                    }
                    else
                    {
                        // Blank or non-numeric input resets the factor, and the cell shows the
                        // reset value instead.
                        pi.Reset();
                        e.item.Value = Strings.Trim(pi.Value);
                    }
                    break;
                default:
                    pi.Value = Convert.ToString(e.item.Value);
                    break;
            }

            // Any factor edit allows OK.
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Report control key events
        /// </summary>
        void rptProps_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            // Passes the key data to SelectRow to move the row selection.
            rptProps.SelectRow(e.GetKeyData());
        }
    }
}
