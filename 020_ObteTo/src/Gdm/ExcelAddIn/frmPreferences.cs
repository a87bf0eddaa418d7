/*
 * Shows a preferences dialog that lays out data-retrieval options in a property grid and, on OK,
 * turns the grid back into a preference string through the OfficeManager. A caller passes an
 * OfficeManager and, optionally, a saved preference string, which the manager turns into
 * SelectDataOptions. The Load handler builds the General and Curves categories from those options.
 * While the user edits, the ValueChanged handler keeps dependent items in step. The result sits in
 * a static field read through Preferences, and window state is restored on load and saved on
 * closing through SettingsManager.
 */
using System;
using System.Windows.Forms;
using ObroVik.MSO;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Office;
using MSOXL = Microsoft.Office.Interop.Excel;

namespace ObteTo.Gdm.ExcelAddIn
{
    internal partial class frmPreferences : Form
    {
        #region Private members
        /// <summary>
        /// Static, so the value is shared by all instances and outlives the dialog; each
        /// constructor resets it and only OK overwrites it from the grid, so after Cancel it still
        /// holds what the constructor set.
        /// </summary>
        private static string _Preferences = string.Empty;
        private readonly OfficeManager _Manager;
        /// <summary>
        /// Seeds the grid in the Load handler; edits in the grid are not written back here.
        /// </summary>
        private readonly SelectDataOptions _SelOptions;
        #endregion

        #region Internal Properties
        internal string Preferences
        {
            get { return _Preferences; }
        }
        #endregion

        #region Event handlers
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The grid is turned into a string before closing, so Preferences reflects the user's
            // edits only when the dialog ends through OK.
            _Preferences = _Manager.GetPreferenceString(pgCtl);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void pgCtl_ValueChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
        {
            XtremePropertyGrid.PropertyGridItem item;
            // Items are matched by caption, so these strings and the FindItem captions must equal
            // those given in the Load handler.
            switch (e.item.Caption)
            {
                case "Indexes for curve data":
                    // Tenor order is hidden when curve indexes are set to delivery dates
                    item = pgCtl.FindItem("Tenor sort order");
                    if (item != null)
                        item.Hidden = ((int)e.item.Value == (int)CurveIndexesOption.DeliveryDates);
                    break;
                // A header format with data -2 sets Show header to No (0); any other format sets
                // it to Yes (1), e.g. picking a format with data 5 gives Show header 1.
                case "Header format":
                    item = pgCtl.FindItem("Show header");
                    if (item != null)
                        item.Value = ((int)e.item.Value == -2 ? 0 : 1);
                    break;
            }
            // Any edit, whether or not it hits a case above, enables OK.
            btnOK.Enabled = true;
        }
        #endregion

        #region Class Constructor(s)
        internal frmPreferences(OfficeManager manager)
        {
            InitializeComponent();
            _Manager = manager;
            _Preferences = string.Empty;
            // Defaults used when no saved string is given; only the header format is taken from
            // the manager, via GetHeaderFormat(-1).
            _SelOptions = new SelectDataOptions { SelHeader = _Manager.GetHeaderFormat(-1) };
        }

        /// <summary>
        /// The chained constructor runs first and sets the defaults, then this body replaces both
        /// the stored string and the options with those parsed from preferences.
        /// </summary>
        internal frmPreferences(OfficeManager manager, string preferences)
            : this(manager)
        {
            _Preferences = preferences;
            _SelOptions = _Manager.GetPreferences(_Preferences);
        }
        #endregion

        #region Private methods
        private void frmPreferences_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            // Window state is restored before the grid is built; SaveState in FormClosing stores
            // it again.
            SettingsManager.RestoreState(this);
            SettingsManager.ApplyTheme(this);
            // Clearing first makes each load rebuild the categories from _SelOptions instead of
            // adding a second copy.
            pgCtl.Categories.Clear();
            XtremePropertyGrid.PropertyGridItem general = pgCtl.AddCategory("General");
            general.Expanded = true;
            XtremePropertyGrid.PropertyGridItem item = general.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum, "Clear unrelated data");
            item.Constraints.Add("No", 0);
            item.Constraints.Add("Yes", 1);
            // Yes/No items carry data 1 and 0, so each boolean option maps to one of those values
            // and back.
            item.SelectItemByData(_SelOptions.ClearContents ? 1 : 0);
            item.Tag = "clearcontents";
            item = general.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum, "Display in reverse order");
            item.Constraints.Add("No", 0);
            item.Constraints.Add("Yes", 1);
            item.SelectItemByData(_SelOptions.ReverseOrder ? 1 : 0);
            item.Tag = "reverse";
            item = general.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum, "Show header");
            item.Constraints.Add("No", 0);
            item.Constraints.Add("Yes", 1);
            item.SelectItemByData(_SelOptions.ShowHeader ? 1 : 0);
            item.Tag = "showheader";
            item = general.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum, "Header format");
            // Choices for this item come from the manager rather than being listed here, so Show
            // header and Header format can only be kept in step by the ValueChanged rule.
            _Manager.PopulateHeaderFormats(item);
            item.Tag = "headerformat";
            item = general.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum, "Skip", _SelOptions.Skip);
            item.Constraints.Add("None", (int)SkipOption.NoSkip);
            item.Constraints.Add("All", (int)SkipOption.SkipAll);
            item.Constraints.Add("First Series", (int)SkipOption.SkipFirst);
            item.Constraints.Add("Empty Row", (int)SkipOption.SkipEmptyRow);
            item.SelectItemByData((int)_SelOptions.Skip);
            item.Tag = "skip";
            item = general.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Replace missing value", _SelOptions.ReplaceValue);
            item.Tag = "replace";
            item = general.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum, "Precision", _SelOptions.Precision);
            // Default carries -1, followed by 31 entries with data 0 through 30.
            item.Constraints.Add("Default", -1);
            for (int index = 0; index < 31; index++)
                item.Constraints.Add(index.ToString(), index);
            item.Tag = "precision";

            /// Curves...
            XtremePropertyGrid.PropertyGridItem curves = pgCtl.AddCategory("Curves");
            curves.Expanded = true;
            // The hide check compares this value with (int)CurveIndexesOption.DeliveryDates, so the data
            // values 0 to 3 must stay in step with that enum.
            item = curves.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum, "Indexes for curve data", (int)CurveIndexesOption.Tenors);
            item.Constraints.Add("Tenors", 0);
            item.Constraints.Add("AbsoluteTenors", 1);
            item.Constraints.Add("RelativeTenors", 2);
            item.Constraints.Add("DeliveryDates", 3);
            // The item is created with Tenors and then set to the saved option.
            item.Value = _SelOptions.CurveIndexes;
            item.Tag = "curveindexeskind";
            XtremePropertyGrid.PropertyGridItem child = curves.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum, "Tenor sort order", (int)_SelOptions.TenorOrder);
            child.Constraints.Add(TenorSortOrder.Ascending.ToString(), (int)TenorSortOrder.Ascending);
            child.Constraints.Add(TenorSortOrder.Descending.ToString(), (int)TenorSortOrder.Descending);
            child.Constraints.Add(TenorSortOrder.Ascending_from_past.ToString(), (int)TenorSortOrder.Ascending_from_past);
            child.Constraints.Add(TenorSortOrder.Ascending_to_future.ToString(), (int)TenorSortOrder.Ascending_to_future);
            child.Constraints.Add(TenorSortOrder.Descending_to_future.ToString(), (int)TenorSortOrder.Descending_to_future);
            // Applies the ValueChanged hiding rule once to the loaded value, so the grid opens
            // with Tenor sort order hidden when delivery dates are chosen.
            child.Hidden = ((int)item.Value == (int)CurveIndexesOption.DeliveryDates);
            child.Tag = "tenororder";
            child = curves.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemEnum, "Include unseen tenors");
            child.Constraints.Add("No", 0);
            child.Constraints.Add("Yes", 1);
            child.SelectItemByData(_SelOptions.UnseenTenors ? 1 : 0);
            child.Tag = "includeunseen";
            ResumeLayout();
        }

        private void frmPreferences_FormClosing(object sender, FormClosingEventArgs e)
        {
            SettingsManager.SaveState(this);
        }
        #endregion
    }
}
