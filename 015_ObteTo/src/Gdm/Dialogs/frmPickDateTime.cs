/*
 * Picks a single date-time value through a modal form. The constructor takes the manager's
 * callback once and clamps the start value (Now when missing) into the criteria limits. Load shows
 * only the boxes for the requested parts, preselects the start value and sizes the form. OK builds
 * the value with GetValue, offers it to the callback, and then stores it on the manager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Core;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Picks one date and time: a calendar when the parts hold date parts, a time box when they
    /// hold time parts. The value is kept within the criteria's limits and cut to the parts shown
    /// (no seconds unless Seconds or ExactDateTime is asked). The choice is the manager's
    /// SelStartDate (and SelEndDate).
    /// </summary>
    internal class frmPickDateTime : Form
    {
        private readonly CommonDialogs _MngRef;
        private readonly DialogActionEventHandler _Callback;
        private readonly DateTimePart _Parts;
        private DateTimeCriteria _Criteria;
        private DateTime _Start;

        private MonthCalendar Calendar1;
        private DateTimePicker dtpTime;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// A part set of None still counts as a date, so the calendar is shown when no parts are
        /// given.
        /// </summary>
        private bool HasDate => (_Parts & DateTimePart.Date) != 0 || _Parts == DateTimePart.None;

        private bool HasTime => (_Parts & DateTimePart.Time) != 0;

        /// <summary>
        /// The date and time shown, cut to the parts asked for.
        /// </summary>
        internal DateTime GetValue()
        {
            // Parts not shown keep the start value's, except a time not shown, which is midnight
            // unless the time is to be taken exactly as given.
            var date = HasDate ? Calendar1.SelectionStart.Date : _Start.Date;
            var time = HasTime ? dtpTime.Value.TimeOfDay : _Parts.HasFlag(DateTimePart.ExactDateTime) ? _Start.TimeOfDay : TimeSpan.Zero;
            var value = date + time;
            if (!_Parts.HasFlag(DateTimePart.ExactDateTime))
            {
                // With a value of 14:35:27.450 and no Seconds, the result is 14:35:00.000; with
                // Seconds it is 14:35:27.000.
                if (!_Parts.HasFlag(DateTimePart.Seconds))
                    value = value.AddSeconds(-value.Second);
                value = value.AddMilliseconds(-value.Millisecond);
            }
            // Clamping runs after the cut, so a minimum of 14:35:27 against a cut value of
            // 14:35:00 returns the minimum with its seconds kept.
            return Clamp(value);
        }

        private DateTime Clamp(DateTime value)
        {
            // A missing limit leaves that side unbounded. The minimum is tested first, so it wins
            // when the minimum is later than the maximum.
            if (!_Criteria.MinValue.IsMissing() && value < _Criteria.MinValue)
                return _Criteria.MinValue;
            if (!_Criteria.MaxValue.IsMissing() && value > _Criteria.MaxValue)
                return _Criteria.MaxValue;
            return value;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var value = GetValue();
            if (_Callback is not null)
            {
                var args = new DialogActionEventArgs(DialogAction.Submit, value);
                _Callback(this, args);
                // A cancelled callback keeps the picker open; a handled one closes it without
                // storing the value.
                if (args.Cancel)
                    return;
                if (args.Handled)
                {
                    DialogResult = DialogResult.None;
                    Close();
                    return;
                }
            }
            // Start and end receive the same value, so a caller reading a range gets a single
            // instant.
            _MngRef.SelStartDate = value;
            _MngRef.SelEndDate = value;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void frmPickDateTime_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_MngRef.Title))
                Text = _MngRef.Title;
            // The calendar's limits keep only the date part, so a limit day can be picked with a
            // time outside the limits; GetValue's clamp pulls it back.
            if (!_Criteria.MinValue.IsMissing())
                Calendar1.MinDate = _Criteria.MinValue.Date;
            if (!_Criteria.MaxValue.IsMissing())
                Calendar1.MaxDate = _Criteria.MaxValue.Date;
            var start = _Start;
            if (HasDate)
                Calendar1.SetDate(start);
            // The time box is filled even when hidden. Only its time of day is read, and today's
            // date keeps it a valid picker value.
            dtpTime.Value = DateTime.Today + start.TimeOfDay;
            // Only the boxes for the parts asked for are shown; the form is sized to them.
            Calendar1.Visible = HasDate;
            dtpTime.Visible = HasTime;
            dtpTime.CustomFormat = _Parts.HasFlag(DateTimePart.Seconds) || _Parts.HasFlag(DateTimePart.ExactDateTime) ? "HH:mm:ss" : "HH:mm";
            var top = 8;
            if (HasDate)
            {
                Calendar1.Location = new Point(8, top);
                top = Calendar1.Bottom + 8;
            }
            if (HasTime)
            {
                dtpTime.Location = new Point(8, top);
                dtpTime.Width = HasDate ? Calendar1.Width : 120;
                top = dtpTime.Bottom + 8;
            }
            // With a time box alone at x=8 that is 120 wide, its right edge is 128, so the width
            // becomes max(128, 170) + 8 = 178. Cancel is placed at 95 and OK at 14.
            var width = Math.Max(HasDate ? Calendar1.Right : dtpTime.Right, 170) + 8;
            btnCancel.Location = new Point(width - btnCancel.Width - 8, top);
            btnOK.Location = new Point(btnCancel.Left - btnOK.Width - 6, top);
            ClientSize = new Size(width, btnOK.Bottom + 8);
        }

        private void frmPickDateTime_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate();
        }

        private void InitializeComponent()
        {
            Calendar1 = new MonthCalendar();
            dtpTime = new DateTimePicker();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            Calendar1.MaxSelectionCount = 1;
            Calendar1.Name = "Calendar1";
            Calendar1.TabIndex = 0;
            dtpTime.Format = DateTimePickerFormat.Custom;
            dtpTime.CustomFormat = "HH:mm";
            dtpTime.Name = "dtpTime";
            dtpTime.ShowUpDown = true;
            dtpTime.TabIndex = 1;
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { Calendar1, dtpTime, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmPickDateTime";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select Date";
            Load += frmPickDateTime_Load;
            FormClosed += frmPickDateTime_FormClosed;
            ResumeLayout(false);
        }

        public frmPickDateTime(CommonDialogs manager, DateTimeCriteria criteria, DateTimePart parts)
        {
            InitializeComponent();
            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _Criteria = criteria;
            _Parts = parts;
            // Clamping here keeps the first selection and the hidden parts within the limits
            // before Load runs.
            _Start = Clamp(criteria.StartValue.IsMissing() ? DateTime.Now : criteria.StartValue);
        }
    }
}
