/*
 * Mirrors the formatting settings in a check box and seven combo boxes, laid out two to a row in a
 * table. Initialize reads each setting into its control under the _Loading guard. After that, a
 * change in any control writes all of them back through OnChanged and marks the page changed. The
 * format lists come from the current culture when the page is built, and the separator lists are
 * fixed.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CheckBox = System.Windows.Forms.CheckBox;
using ComboBox = System.Windows.Forms.ComboBox;
using Label = System.Windows.Forms.Label;

namespace ObteTo.Gdm.Settings
{
    /// <summary>
    /// The built-in page of the "*.Formatting" node. It edits the keys GlobalSettings reads for it:
    /// OverrideFormatting, the short and long date and the time formats (each with its *Index
    /// partner, the position of the format in its list), the date and time separators, and the
    /// positive and negative currency formats. The format lists are the current culture's
    /// patterns; a format typed in gets index -1.
    /// </summary>
    internal class OPFormatting : OptionPage
    {
        private CheckBox chkOverride;
        private ComboBox cmbShortDate;
        private ComboBox cmbLongDate;
        private ComboBox cmbTime;
        private ComboBox cmbDateSeparator;
        private ComboBox cmbTimeSeparator;
        private ComboBox cmbPosCurrency;
        private ComboBox cmbNegCurrency;
        private TableLayoutPanel tblFormats;
        /// <summary>
        /// True while Initialize fills the controls, so the change events this raises are not
        /// stored as user edits.
        /// </summary>
        private bool _Loading;

        public OPFormatting()
        {
            InitializeComponent();
        }

        private ComboBox AddRow(string text, string[] formats, bool editable)
        {
            var comboBox = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = editable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList };
            // Distinct keeps one entry per pattern, so IndexOf at load time finds a single
            // position for a stored format.
            comboBox.Items.AddRange(formats.Distinct().Cast<object>().ToArray());
            tblFormats.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left });
            tblFormats.Controls.Add(comboBox);
            return comboBox;
        }

        private void LoadFormat(ComboBox comboBox, string key)
        {
            string format = SettingsManager.GetValueAsString(key, string.Empty);
            int index = comboBox.Items.IndexOf(format);
            // A stored format missing from the list is shown as typed text in an editable box,
            // while a fixed list is given index -1 and shows no selection. For example, a stored
            // short date that is not among the culture's patterns appears as text with
            // SelectedIndex -1.
            if (index >= 0 || comboBox.DropDownStyle == ComboBoxStyle.DropDownList)
                comboBox.SelectedIndex = index;
            else
                comboBox.Text = format;
        }

        private void StoreFormat(ComboBox comboBox, string key)
        {
            SettingsManager.SetValue(key, comboBox.Text);
            SettingsManager.SetValue(key + "Index", comboBox.SelectedIndex);
        }

        private void OnChanged(object sender, EventArgs e)
        {
            if (_Loading)
                return;
            // Every change rewrites all the keys, not only the one that changed, and greys out the
            // format rows while the override is off.
            tblFormats.Enabled = chkOverride.Checked;
            SettingsManager.SetValue("OverrideFormatting", chkOverride.Checked);
            StoreFormat(cmbShortDate, "ShortDateFormat");
            StoreFormat(cmbLongDate, "LongDateFormat");
            StoreFormat(cmbTime, "TimeFormat");
            StoreFormat(cmbPosCurrency, "PositiveCurrencyFormat");
            StoreFormat(cmbNegCurrency, "NegativeCurrencyFormat");
            // A separator list with nothing selected stores 0 rather than -1.
            SettingsManager.SetValue("DateSeparator", Math.Max(0, cmbDateSeparator.SelectedIndex));
            SettingsManager.SetValue("TimeSeparator", Math.Max(0, cmbTimeSeparator.SelectedIndex));
            SetChanged();
        }

        protected internal override void Initialize()
        {
            _Loading = true;
            chkOverride.Checked = SettingsManager.GetValueAsBoolean("OverrideFormatting", false);
            LoadFormat(cmbShortDate, "ShortDateFormat");
            LoadFormat(cmbLongDate, "LongDateFormat");
            LoadFormat(cmbTime, "TimeFormat");
            LoadFormat(cmbPosCurrency, "PositiveCurrencyFormat");
            LoadFormat(cmbNegCurrency, "NegativeCurrencyFormat");
            // The stored index is clamped into the list: for the three-entry date list, a stored 5
            // selects index 2 and a stored -1 selects index 0.
            cmbDateSeparator.SelectedIndex = Math.Min(Math.Max(0, SettingsManager.GetValueAsInteger("DateSeparator", 0)), cmbDateSeparator.Items.Count - 1);
            cmbTimeSeparator.SelectedIndex = Math.Min(Math.Max(0, SettingsManager.GetValueAsInteger("TimeSeparator", 0)), cmbTimeSeparator.Items.Count - 1);
            tblFormats.Enabled = chkOverride.Checked;
            _Loading = false;
        }

        protected internal override void Reset()
        {
            Initialize();
            // The controls are refilled from the settings before the base reset runs.
            base.Reset();
        }

        private void OPFormatting_Load(object sender, EventArgs e)
        {
            SettingsManager.ApplyTheme(this);
        }

        /// <summary>
        /// The culture's formats are read only here, so the lists follow the culture the page was
        /// built under. Each combo listens to both SelectedIndexChanged and TextUpdate, so both
        /// picking an entry and typing a format store at once.
        /// </summary>
        private void InitializeComponent()
        {
            DateTimeFormatInfo dates = CultureInfo.CurrentCulture.DateTimeFormat;
            NumberFormatInfo numbers = CultureInfo.CurrentCulture.NumberFormat;
            SuspendLayout();

            chkOverride = new CheckBox { Name = "chkOverride", Text = "Override the regional formats", AutoSize = true, Location = new System.Drawing.Point(0, 6), TabIndex = 0 };
            tblFormats = new TableLayoutPanel
            {
                Name = "tblFormats",
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Location = new System.Drawing.Point(0, 32),
                Size = new System.Drawing.Size(533, 213),
                ColumnCount = 2,
                TabIndex = 1,
            };
            tblFormats.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40f));
            tblFormats.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60f));

            cmbShortDate = AddRow("Short date:", dates.GetAllDateTimePatterns('d'), true);
            cmbLongDate = AddRow("Long date:", dates.GetAllDateTimePatterns('D'), true);
            cmbTime = AddRow("Time:", dates.GetAllDateTimePatterns('T'), true);
            // The separator lists follow GlobalSettings: 0 keeps the separator of the format.
            cmbDateSeparator = AddRow("Date separator:", new[] { "As in the format", "-", "." }, false);
            cmbTimeSeparator = AddRow("Time separator:", new[] { "As in the format", "." }, false);
            cmbPosCurrency = AddRow("Positive currency:", new[] { numbers.CurrencySymbol + "#,##0.00", "#,##0.00" + numbers.CurrencySymbol }, true);
            cmbNegCurrency = AddRow("Negative currency:", new[] { "-" + numbers.CurrencySymbol + "#,##0.00", "(" + numbers.CurrencySymbol + "#,##0.00)", "-#,##0.00" + numbers.CurrencySymbol }, true);

            chkOverride.CheckedChanged += OnChanged;
            foreach (ComboBox comboBox in new[] { cmbShortDate, cmbLongDate, cmbTime, cmbDateSeparator, cmbTimeSeparator, cmbPosCurrency, cmbNegCurrency })
            {
                comboBox.SelectedIndexChanged += OnChanged;
                comboBox.TextUpdate += OnChanged;
            }

            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tblFormats);
            Controls.Add(chkOverride);
            Name = "OPFormatting";
            Load += OPFormatting_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
