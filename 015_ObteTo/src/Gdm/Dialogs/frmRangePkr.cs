/*
 * Lets the user pick a series range or a vector range, showing only the rows that fit the range's
 * kind and the picker options. The constructor keeps the given range and options and fills the
 * rows from them. On OK, BuildRange rebuilds a range from the rows and passes it to the callback
 * taken at construction; only then is it stored in the manager's SelRangeUri and the form closed.
 * Choosing a preset fills only From and To.
 */
#region Namespaces

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DialogResult = System.Windows.Forms.DialogResult;

#endregion

namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Range picker behind CommonDialogs.ShowSelectRange: a date range (frequency, scale, from, to,
    /// time zone, or a range preset) or a vector range (start, end, step). With DefineRange it also
    /// asks the range's name, carried as the "PresetName" parameter. OK hands the range to the
    /// callback (which may cancel) and then sets SelRangeUri.
    /// </summary>
    internal class frmRangePkr : Form
    {
        #region Events

        private void btnOK_Click(object sender, EventArgs e)
        {
            RangeUri range;
            try
            {
                // Any exception while building the range is shown as a warning, and the picker
                // stays open.
                range = BuildRange();
            }
            catch (Exception ex)
            {
                TaskDialog.Show("The range is not valid: " + ex.Message, TaskDialogIcon.Warning);
                return;
            }
            // Null means BuildRange has already told the user what is missing.
            if (range == null) return;

            if (_Callback != null)
            {
                var args = new DialogActionEventArgs(DialogAction.Ok, range);
                _Callback.Invoke(this, args);
                // A cancelling callback keeps the picker open, e.g. on a name already taken.
                if (args.Cancel) return;
            }

            // The manager's selection changes only after the callback has accepted the range.
            _MngRef.SelRangeUri = range;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cmbPreset_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(cmbPreset.SelectedItem is ItemData item) || !(item.Data is RangePreset preset)) return;
            // Stock presets hold "from/to"; a preset defined here holds the whole range.
            var parts = preset.Range.Split('/');
            // For example, "a/b" fills From with a and To with b; any value holding "://", or not
            // splitting into exactly two parts, is read as a series RangeUri instead.
            if (!preset.Range.Contains("://") && parts.Length == 2)
            {
                txtFrom.Text = parts[0];
                txtTo.Text = parts[1];
                return;
            }
            var presetRange = new RangeUri(preset.Range, RangeKind.Series);
            txtFrom.Text = presetRange.From;
            txtTo.Text = presetRange.To;
        }

        private void frmRangePkr_Load(object sender, EventArgs e)
        {
            SettingsManager.ApplyTheme(this);
            // A title set on the manager replaces the default caption.
            if (!string.IsNullOrEmpty(_MngRef.Title)) Text = _MngRef.Title;
        }

        #endregion

        #region Methods

        /// <summary>The range as picked; null (after telling the user) when a needed part is missing.</summary>
        internal RangeUri BuildRange()
        {
            // Each OK starts from a clone of the range given at construction.
            var range = _Range.Clone();
            // With DefineRange, an empty name stops the build and returns the focus to the name
            // box.
            if (_Options.HasFlag(RangePickerOption.DefineRange))
            {
                var name = txtName.Text.Trim();
                if (name.Length == 0)
                {
                    TaskDialog.Show("Enter a name for the range.", TaskDialogIcon.Information);
                    txtName.Select();
                    return null;
                }
                range.SetParameter("PresetName", name);
            }
            // A vector range takes only start, end and step; the series fields are left as cloned.
            if (range.Kind == RangeKind.Vector)
            {
                range.Start = txtStart.Text.Trim();
                range.End = txtEnd.Text.Trim();
                range.Step = txtStep.Text.Trim();
                return range;
            }
            range.Frequency = GetCode(cmbFrequency);
            range.Scale = GetCode(cmbScale);
            range.From = txtFrom.Text.Trim();
            range.To = txtTo.Text.Trim();
            // With time zones disabled, the time zone is left as cloned.
            if (!_Options.HasFlag(RangePickerOption.DisableTimeZone))
                range.TimeZone = txtTimeZone.Text.Trim();
            return range;
        }

        /// <summary>The code of the listed entry picked, or the text typed.</summary>
        private static string GetCode(ComboBox control)
            => control.SelectedItem is ItemData item ? Convert.ToString(item.Data) : control.Text.Trim();

        /// <summary>Fills the list from a resource list of "text:code" entries and selects the current code.</summary>
        private static void FillCodes(ComboBox control, int resId, string current)
        {
            // Entries are split on ';' and empty ones dropped; each entry splits at its first ':'
            // into text and code, and an entry without ':' uses itself for both. For example,
            // "Yearly:Y" with current "y" selects that item; a later match replaces an earlier
            // one.
            foreach (var entry in (ResModule.LoadResString(resId) ?? string.Empty).Split(';').Where(s => s.Length > 0))
            {
                var j = entry.IndexOf(':');
                var item = new ItemData(j < 0 ? entry : entry.Substring(0, j), j < 0 ? entry : entry.Substring(j + 1));
                control.Items.Add(item);
                if (string.Equals(Convert.ToString(item.Data), current, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(item.ToString(), current, StringComparison.OrdinalIgnoreCase))
                    control.SelectedItem = item;
            }
            // A current code that matches no entry is kept as typed text, which GetCode returns as
            // it is.
            if (control.SelectedItem == null) control.Text = current;
        }

        private void InitializeValues()
        {
            // Anything that isn't a vector range counts as a series.
            var series = _Range.Kind != RangeKind.Vector;
            txtName.Text = _Range.GetParameter("PresetName");
            if (series)
            {
                FillCodes(cmbFrequency, 300, _Range.Frequency);
                FillCodes(cmbScale, 301, _Range.Scale);
                txtFrom.Text = _Range.From;
                txtTo.Text = _Range.To;
                txtTimeZone.Text = _Range.TimeZone;
                // Only valid presets are offered, and only for series ranges.
                foreach (var preset in RangePreset.RangePresets.Where(p => p.IsValid))
                    cmbPreset.Items.Add(new ItemData(preset.Name, preset));
            }
            else
            {
                txtStart.Text = _Range.Start;
                txtEnd.Text = _Range.End;
                txtStep.Text = _Range.Step;
            }

            // Rows are shown by the range's kind and enabled by the Disable options; DisableRange
            // locks the preset, From, To, Start, End and Step rows.
            var disableRange = _Options.HasFlag(RangePickerOption.DisableRange);
            // The name row shows only with DefineRange; the preset row also shows with it.
            SetRow(lblName, txtName, _Options.HasFlag(RangePickerOption.DefineRange), !_Options.HasFlag(RangePickerOption.DisableRangeName));
            SetRow(lblPreset, cmbPreset, series && (_Options.HasFlag(RangePickerOption.RangePreset) || _Options.HasFlag(RangePickerOption.DefineRange)), !disableRange);
            SetRow(lblFrequency, cmbFrequency, series, !_Options.HasFlag(RangePickerOption.DisableFrequency));
            SetRow(lblScale, cmbScale, series, !_Options.HasFlag(RangePickerOption.DisableScale));
            SetRow(lblFrom, txtFrom, series, !disableRange);
            SetRow(lblTo, txtTo, series, !disableRange);
            SetRow(lblTimeZone, txtTimeZone, series, !_Options.HasFlag(RangePickerOption.DisableTimeZone));
            SetRow(lblStart, txtStart, !series, !disableRange);
            SetRow(lblEnd, txtEnd, !series, !disableRange);
            SetRow(lblStep, txtStep, !series, !disableRange);
        }

        private static void SetRow(Label label, Control control, bool visible, bool enabled)
        {
            // The label follows the control's visibility but stays enabled.
            label.Visible = control.Visible = visible;
            control.Enabled = enabled;
        }

        #endregion

        #region Construction/Destruction

        public frmRangePkr(CommonDialogs manager, RangeUri range, RangePickerOption options)
        {
            InitializeComponent();
            _MngRef = manager;
            // The callback is taken once, at construction, as the other pickers do.
            _Callback = manager.AcquireCallback();
            // A null range is replaced by a new series range.
            _Range = range ?? new RangeUri(RangeKind.Series);
            _Options = options;
            InitializeValues();
        }

        /// <summary>
        /// The two-column table fills left to right, so each Row call adds one label-and-control
        /// row; the buttons sit at fixed positions anchored to the bottom right.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            var table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            void Row(Label label, Control control, string text)
            {
                label.Text = text;
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
                control.Dock = DockStyle.Fill;
                table.Controls.Add(label);
                table.Controls.Add(control);
            }
            Row(lblName = new Label(), txtName = new TextBox(), "&Name:");
            Row(lblPreset = new Label(), cmbPreset = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "&Preset:");
            Row(lblFrequency = new Label(), cmbFrequency = new ComboBox(), "&Frequency:");
            Row(lblScale = new Label(), cmbScale = new ComboBox(), "&Scale:");
            Row(lblFrom = new Label(), txtFrom = new TextBox(), "F&rom:");
            Row(lblTo = new Label(), txtTo = new TextBox(), "&To:");
            Row(lblTimeZone = new Label(), txtTimeZone = new TextBox(), "Time &zone:");
            Row(lblStart = new Label(), txtStart = new TextBox(), "S&tart:");
            Row(lblEnd = new Label(), txtEnd = new TextBox(), "&End:");
            Row(lblStep = new Label(), txtStep = new TextBox(), "St&ep:");
            cmbPreset.SelectedIndexChanged += cmbPreset_SelectedIndexChanged;

            btnOK = new Button { Text = "OK", Size = new Size(80, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(196, 302) };
            btnCancel = new Button { Text = "Cancel", Size = new Size(80, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(282, 302), DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(370, 334);
            Controls.Add(table);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmRangePkr";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select Range";
            Load += frmRangePkr_Load;
            ResumeLayout(false);
        }

        #endregion

        #region Fields

        private readonly CommonDialogs _MngRef;
        private readonly DialogActionEventHandler _Callback;
        /// <summary>
        /// The range as given, read by InitializeValues and cloned by BuildRange; being readonly,
        /// it is never replaced.
        /// </summary>
        private readonly RangeUri _Range;
        private readonly RangePickerOption _Options;

        private Label lblName, lblPreset, lblFrequency, lblScale, lblFrom, lblTo, lblTimeZone, lblStart, lblEnd, lblStep;
        internal TextBox txtName, txtFrom, txtTo, txtTimeZone, txtStart, txtEnd, txtStep;
        internal ComboBox cmbPreset, cmbFrequency, cmbScale;
        private Button btnOK, btnCancel;

        #endregion
    }
}
