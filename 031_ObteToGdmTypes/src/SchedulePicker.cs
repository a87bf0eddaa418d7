/*
 * Edits a job's schedule and run options in one control: schedule kind (none, cron expression or
 * interval), calendar and holiday flag, misfire policy, retries, concurrency, auto-recovery,
 * estimated runtime and priority. SetSchedule copies a StandardJob into the controls while
 * _SuppressChanges is set, and GetSchedule copies the controls back into the job. After a user
 * edit, most control handlers refresh the txtResult preview through ShowResult (the next firing
 * time or a cron parse message) and raise OnChange, which sets Changed. Initialize must run before
 * SetSchedule, because selecting a schedule kind reads _MngRef, and so do the calendar lookups and
 * the dialog buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Ixbetia.WinACL;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using Dialogs = ObteTo.Gdm.Dialogs;

namespace ObteTo.Gdm.Types
{
    public partial class SchedulePicker : UserControl
    {
        /// <summary>
        /// Set only by Initialize and null until then; it supplies the calendar types, the dialogs
        /// and the values picked in them (SelStartDate, SelCronRule, Canceled).
        /// </summary>
        private TypesManager _MngRef;
        private bool _Initialized;
        /// <summary>
        /// Set by RaiseOnChange and cleared at the end of SetSchedule; readable through Changed.
        /// </summary>
        private bool _Changed;
        /// <summary>
        /// While true, the handlers skip ShowResult and RaiseOnChange, so the many events fired by
        /// programmatic loads in SetSchedule and Reset do not count as user edits.
        /// </summary>
        private bool _SuppressChanges;
        private bool _ReadOnly;
        /// <summary>
        /// The job last loaded or returned; GetSchedule() writes into this same object, so any job
        /// fields the picker does not touch, such as Id, are kept.
        /// </summary>
        private API.StandardJob _Job;
        /// <summary>
        /// Item data values of cmbType; GetSchedule, ShowResult, CanSchedule and
        /// cmbType_SelectedIndexChanged all switch on them.
        /// </summary>
        private const int SH_NONE = -1;
        private const int SH_CRONRULE = 0;
        private const int SH_INTERVAL = 1;
        /// <summary>
        /// Created on the first subscription; null means nobody has subscribed yet.
        /// </summary>
        private List<EventHandler> e_OnChange;

        /// <summary>
        /// Updates the stored job from the controls and returns that same instance rather than a
        /// copy.
        /// </summary>
        public API.StandardJob GetSchedule()
        {
            _Job = GetSchedule(_Job);
            return _Job;
        }

        /// <summary>
        /// Writes only the timer, retries, concurrency, auto-recovery, expected runtime and
        /// priority; kind none sets Timer to null, and the calendar, holiday and misfire settings
        /// are applied only when a timer was built.
        /// </summary>
        private API.StandardJob GetSchedule(API.StandardJob job)
        {
            if (cmbType.GetSelData(0) != SH_NONE)
            {
                switch (cmbType.GetSelData(0))
                {
                    // A cron schedule keeps the retry settings, while an interval schedule forces
                    // both retry values to zero, which matches SetSchedule loading retries only
                    // for cron.
                    case SH_CRONRULE:
                        job.Timer = new API.StandardTimer
                            {
                                CronExpression = txtRule.Text.Trim()
                            };

                        job.RetriesInterval = decimal.ToInt32(udRetryInterval.Value);
                        job.Retries = decimal.ToInt32(udRetry.Value);
                        break;
                    case SH_INTERVAL:
                        // An unchecked end picker is stored as DateTime.MinValue; SetSchedule
                        // reads any min or max EndTime back as "no end" and unchecks the picker
                        // again.
                        job.Timer = new API.StandardTimer
                            {
                                RepeatInterval = decimal.ToInt32(udInterval.Value),
                                StartTime = dtpStart.Value,
                                EndTime = dtpEnd.Checked ? dtpEnd.Value : DateTime.MinValue
                            };

                        job.RetriesInterval = 0;
                        job.Retries = 0;
                        break;
                }

                // Index 0 is the blank entry Initialize puts before the calendars, so only a real
                // calendar is stored, turned from its item id into a code through
                // CalendarTypes.GetCode.
                if (cmbCalendar.SelectedIndex > 0)
                {
                    job.Timer.Calendar = _MngRef.CalendarTypes.GetCode(cmbCalendar.GetSelData(0));
                    job.Timer.RunOnlyOnHolidays = chkRunOnlyOnHolidays.Checked;
                }

                // Index 0 is the empty misfire entry, so only a chosen policy is stored; the
                // stored value is the policy key kept as the item data.
                if (cmbMisfirePolicy.SelectedIndex > 0)
                {
                    job.Timer.MisfirePolicy = cmbMisfirePolicy.GetSelData((string) null);
                }
            }
            else
            {
                job.Timer = null;
            }

            job.IsConcurrent = chkConcurrent.Checked;
            job.IsAutoRecoverable = chkAutoRecoverable.Checked;

            // Only the time of day counts: a picker showing 1 Hr, 30 Min, 15 Sec gives 1*3600 +
            // 30*60 + 15 = 5415 seconds.
            if (dtpEstimate.Checked)
            {
                var et = dtpEstimate.Value;
                var ts = new TimeSpan(et.Hour, et.Minute, et.Second);
                job.ExpectedRuntime = Convert.ToInt32(ts.TotalSeconds);
            }
            else
            {
                // With no estimate, a job that already has an Id gets 0 and a job without one (Id
                // 0 or less) gets -1.
                job.ExpectedRuntime = job.Id > 0 ? 0 : -1;
            }

            // The same Id rule applies to priority: with no selection, an existing job gets Normal
            // and any other gets -1.
            if (cmbPriority.SelectedIndex > -1)
            {
                job.PriorityAsInt = cmbPriority.GetSelData(0);
            }
            else
            {
                job.PriorityAsInt = job.Id > 0 ? Convert.ToInt32(API.JobPriority.Normal) : -1;
            }

            return job;
        }

        public void SetSchedule(API.StandardJob job)
        {
            SetSchedule(job, false);
        }

        /// <summary>
        /// The order matters: suppression is switched on before SetDefaults so the control events
        /// it fires stay silent, and only after loading are suppression and _Changed cleared and
        /// the preview drawn once. A null job is replaced by a new StandardJob.
        /// </summary>
        public void SetSchedule(API.StandardJob job, bool readOnly)
        {
            SuspendLayout();
            _ReadOnly = readOnly;
            _SuppressChanges = true;
            _Job = job ?? new API.StandardJob();

            SetDefaults();

            if (_Job.HasTimer)
            {
                // A positive RepeatInterval wins over any cron expression. A value inside 0..1440
                // is shown as is, e.g. 90 stays 90, while 2000 falls back to 10.
                if (_Job.Timer.RepeatInterval > 0)
                {
                    cmbType.SelectByData(SH_INTERVAL);
                    udInterval.Value = CoreExtensions.IsBetween(_Job.Timer.RepeatInterval, 0d, 1440d)
                                           ? _Job.Timer.RepeatInterval
                                           : 10;

                    dtpStart.Checked = true;
                    // A min or max StartTime means no start was set, so today's date is shown
                    // instead.
                    dtpStart.Value = (_Job.Timer.StartTime.IsMinOrMax())
                                         ? DateTime.Today
                                         : _Job.Timer.StartTime;

                    if (_Job.Timer.EndTime.IsMinOrMax())
                    {
                        // The picker is checked for the assignment and then unchecked, so it shows
                        // the last hour of the start day while GetSchedule still reads "no end".
                        dtpEnd.Checked = true;
                        dtpEnd.Value = dtpStart.Value.LastHourOfDay();
                        dtpEnd.Checked = false;
                    }
                    else
                    {
                        dtpEnd.Checked = true;
                        dtpEnd.Value = _Job.Timer.EndTime;
                    }
                }
                else if (!string.IsNullOrEmpty(_Job.Timer.CronExpression))
                {
                    // Retry values are loaded only for cron schedules, and the stored expression
                    // is shown in CronRule's RuleString form.
                    cmbType.SelectByData(SH_CRONRULE);
                    udRetryInterval.SetValue(_Job.RetriesInterval);
                    udRetry.SetValue(_Job.Retries);
                    txtRule.Select();
                    txtRule.Text = new CronRule(_Job.Timer.CronExpression).RuleString;
                }

                if (_Job.Timer.HasCalendar)
                {
                    // The calendar is looked up by code; if no calendar type matches, the blank
                    // entry from SetDefaults stays selected and the holiday flag is not loaded.
                    var ct = _MngRef.CalendarTypes.Find(_Job.Timer.CalendarCode);

                    if (ct != null)
                    {
                        cmbCalendar.SelectByData(ct.Id);
                        chkRunOnlyOnHolidays.Checked = _Job.Timer.RunOnlyOnHolidays;
                    }
                }

                if (!string.IsNullOrEmpty(job.Timer.MisfirePolicy))
                {
                    // A policy missing from the list falls back to entry 0, the empty one, so the
                    // next GetSchedule stores no policy.
                    cmbMisfirePolicy.SelectByData(job.Timer.MisfirePolicy, true);

                    if (cmbMisfirePolicy.SelectedIndex == -1)
                    {
                        cmbMisfirePolicy.SelectedIndex = 0;
                    }
                }
            }

            chkConcurrent.Checked = _Job.IsConcurrent;
            chkAutoRecoverable.Checked = _Job.IsAutoRecoverable;

            if (_Job.ExpectedRuntime > 0)
            {
                // Rebuilt as a time on today's date from only the hours, minutes and seconds,
                // matching the estimate picker's range of today's first to last hour: 5415 seconds
                // shows as 1 Hr, 30 Min, 15 Sec.
                var seconds = TimeSpan.FromSeconds(_Job.ExpectedRuntime);
                dtpEstimate.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, seconds.Hours, seconds.Minutes, seconds.Seconds);
                dtpEstimate.Checked = true;
            }

            // A priority of 0 or less keeps the Normal selection from SetDefaults; a value missing
            // from the list also falls back to Normal.
            if ((int) _Job.Priority > 0)
            {
                cmbPriority.SelectByData(_Job.PriorityAsInt);

                if (cmbPriority.SelectedIndex == -1)
                    cmbPriority.SelectByData(Convert.ToInt32(API.JobPriority.Normal));
            }

            if (_ReadOnly)
            {
                // The text box becomes read-only rather than disabled, while the other listed
                // controls are disabled.
                txtRule.ReadOnly = true;
                (new Control[]
                     {
                         cmbType, cmbCalendar, cmbPriority, dtpEstimate, udRetryInterval, udRetry,
                         chkConcurrent, chkRunOnlyOnHolidays, btnRule, udInterval, dtpStart, dtpEnd,
                         btnStart, btnEnd
                     }).SetEnabledState(false);
            }

            _SuppressChanges = false;
            _Changed = false;
            ResumeLayout();
            ShowResult();
        }

        /// <summary>
        /// Checks the schedule kind before use: an unparseable cron rule or an interval end earlier
        /// than its start shows a warning, focuses the field and returns false. An equal start and
        /// end passes, and so does kind none.
        /// </summary>
        public bool CanSchedule()
        {
            switch (cmbType.GetSelData(0))
            {
                case SH_CRONRULE:
                    if (!CronRule.CanParse(txtRule.Text))
                    {
                        // The warning repeats txtResult, which ShowResult has already filled with
                        // the parse message for this rule.
                        TaskDialog.Show(txtResult.Text, TaskDialogIcon.Warning, TaskDialogButton.OK);
                        txtRule.Select();
                        return false;
                    }
                    break;
                case SH_INTERVAL:
                    if (dtpEnd.Checked && dtpEnd.Value < dtpStart.Value)
                    {
                        TaskDialog.Show(ResModule.LoadResString(321), TaskDialogIcon.Warning, TaskDialogButton.OK);
                        dtpEnd.Select();
                        return false;
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Builds a throwaway job from the controls through the private GetSchedule, so _Job is not
        /// touched. Blue text marks a coming firing time, window text means none, and red marks a
        /// cron parse error.
        /// </summary>
        private void ShowResult()
        {
            if ((cmbType.SelectedItem == null) || (cmbType.GetSelData(0) == SH_NONE))
            {
                txtResult.Text = string.Empty;
                return;
            }

            switch (cmbType.GetSelData(0))
            {
                case SH_CRONRULE:
                    // The status is a set of flag bits, one for each rule part parsed; All means
                    // every part parsed.
                    var status = CronRule.GetParserStatus(txtRule.Text);

                    if (status == CronRulePart.All)
                    {
                        var t = GetSchedule(new API.StandardJob()).Timer;
                        // A min or max next firing time means the timer never fires, so "None" is
                        // shown instead of a date.
                        var x = t.GetNextFiringTime();

                        txtResult.Text = x.IsMinOrMax()
                                             ? ResModule.LoadResString(362, "None", t.ToString("D"))
                                             : ResModule.LoadResString(362, x, t.ToString("D"));

                        txtResult.ForeColor = (x.IsMinOrMax()) ? SystemColors.WindowText : Color.Blue;
                    }
                    else
                    {
                        // Parts are checked in the order second, minute, hour, day, month,
                        // weekday, year, and the first missing bit is named; e.g. a status with
                        // Second and Minute but no Hour reports "Hour". If no part bit is missing,
                        // the generic message is shown.
                        if (status == CronRulePart.None)
                        {
                            txtResult.Text = ResModule.LoadResString(363);
                        }
                        else if (((int) status & (int) CronRulePart.Second) == (int) CronRulePart.None)
                        {
                            txtResult.Text = ResModule.LoadResString(364, "Second");
                        }
                        else if (((int) status & (int) CronRulePart.Minute) == (int) CronRulePart.None)
                        {
                            txtResult.Text = ResModule.LoadResString(364, "Minute");
                        }
                        else if (((int) status & (int) CronRulePart.Hour) == (int) CronRulePart.None)
                        {
                            txtResult.Text = ResModule.LoadResString(364, "Hour");
                        }
                        else if (((int) status & (int) CronRulePart.Day) == (int) CronRulePart.None)
                        {
                            txtResult.Text = ResModule.LoadResString(364, "Day");
                        }
                        else if (((int) status & (int) CronRulePart.Month) == (int) CronRulePart.None)
                        {
                            txtResult.Text = ResModule.LoadResString(364, "Month");
                        }
                        else if (((int) status & (int) CronRulePart.Weekday) == (int) CronRulePart.None)
                        {
                            txtResult.Text = ResModule.LoadResString(364, "Weekday");
                        }
                        else if (((int) status & (int) CronRulePart.Year) == (int) CronRulePart.None)
                        {
                            txtResult.Text = ResModule.LoadResString(364, "Year");
                        }
                        else
                        {
                            txtResult.Text = ResModule.LoadResString(363);
                        }

                        txtResult.ForeColor = Color.Red;
                    }
                    break;
                case SH_INTERVAL:
                {
                    var t = GetSchedule(new API.StandardJob()).Timer;
                    var x = t.GetNextFiringTime();

                    txtResult.Text = x.IsMinOrMax()
                                         ? ResModule.LoadResString(362, "None", t.ToString("D"))
                                         : ResModule.LoadResString(362, x, t.ToString("D"));

                    txtResult.ForeColor = x.IsMinOrMax() ? SystemColors.WindowText : Color.Blue;
                }
                    break;
            }
        }

        /// <summary>
        /// Resets every field but leaves _SuppressChanges to its callers. Selecting kind none runs
        /// cmbType_SelectedIndexChanged, which disables the schedule controls.
        /// </summary>
        private void SetDefaults()
        {
            SuspendLayout();

            cmbType.SelectByData(SH_NONE);

            dtpStart.Checked = true;
            dtpStart.Value = DateTime.Today.FirstHourOfDay();
            dtpEnd.Value = DateTime.Today.LastHourOfDay();
            dtpEnd.Checked = false;
            txtRule.Text = CronRule.DefaultRule;
            udInterval.Value = 10;
            chkConcurrent.Checked = false;
            chkAutoRecoverable.Checked = false;
            udRetryInterval.Value = 1;
            udRetry.Value = 0;
            cmbCalendar.SelectByData(0);
            cmbPriority.SelectByData(Convert.ToInt32(API.JobPriority.Normal));
            cmbMisfirePolicy.SelectedIndex = 0;
            chkRunOnlyOnHolidays.Checked = false;
            // Limits the estimate to today's first to last hour, so its value is only ever read as
            // a time of day.
            dtpEstimate.MinDate = DateTime.Today.FirstHourOfDay();
            dtpEstimate.MaxDate = DateTime.Today.LastHourOfDay();
            dtpEstimate.Value = dtpEstimate.MinDate;
            dtpEstimate.Checked = false;

            ResumeLayout();
        }

        /// <summary>
        /// Restores the defaults silently, then raises OnChange once, which also sets Changed.
        /// </summary>
        public void Reset()
        {
            _SuppressChanges = true;
            SetDefaults();
            _SuppressChanges = false;
            RaiseOnChange();
        }

        /// <summary>
        /// True after any user edit or Reset since the last SetSchedule.
        /// </summary>
        [Browsable(false),]
        public bool Changed {
            get {
                return _Changed;
            }
        }

        /// <summary>
        /// Places an extra group between Details and Options with 6-pixel gaps and grows the
        /// control to fit; null or already added groups are ignored. Example: Details ends at 246,
        /// so the group starts at 252; a group 100 high ends at 352, Options moves to 358 and the
        /// height becomes 358 + 152 = 510.
        /// </summary>
        public void InsertGroupBox(GroupBox groupBox)
        {
            if ((groupBox == null) || Controls.Contains(groupBox)) return;
            SuspendLayout();
            this.Controls.Add(groupBox);
            groupBox.Left = 0;
            groupBox.Top = gbDetails.Bottom + 6;
            groupBox.Width = this.Width;
            groupBox.Anchor = gbDetails.Anchor;
            groupBox.BringToFront();
            gbOptions.Top = groupBox.Bottom + 6;
            this.Height = gbOptions.Bottom;
            gbDetails.TabIndex = 0;
            groupBox.TabIndex = 1;
            gbOptions.TabIndex = 2;
            ResumeLayout();
        }

        /// <summary>
        /// Undoes InsertGroupBox; the Details and Options groups themselves are never removed.
        /// Options goes back to 246 + 6 = 252, and the height becomes 252 + 152 = 404.
        /// </summary>
        public void RemoveGroupBox(GroupBox groupBox)
        {
            if ((groupBox == null) || !Controls.Contains(groupBox) || groupBox.Equals(gbDetails) || groupBox.Equals(gbOptions)) return;
            if (groupBox.Equals(gbDetails) || groupBox.Equals(gbOptions)) return;

            SuspendLayout();
            this.Controls.Remove(groupBox);
            gbOptions.Top = gbDetails.Bottom + 6;
            this.Height = gbOptions.Bottom;
            gbDetails.TabIndex = 0;
            gbOptions.TabIndex = 2;
            ResumeLayout();
        }

        /// <summary>
        /// The chosen rule replaces the text, which runs txtRule_TextChanged, so the preview and
        /// OnChange follow as for typing.
        /// </summary>
        private void btnRule_Click(object sender, EventArgs e)
        {
            if (_MngRef.ShowSelectCronRule(txtRule.Text, CronRuleOption.QuartzSpecific | CronRuleOption.IgnoreTimeZone) == DialogResult.OK)
            {
                txtRule.Text = _MngRef.SelCronRule;
            }
        }

        /// <summary>
        /// btnReport is enabled only for a kind other than none, so the timer here is not null.
        /// GetSchedule() also updates _Job.
        /// </summary>
        private void btnReport_Click(object sender, EventArgs e)
        {
            if (!CanSchedule()) return;
            var timer = GetSchedule().Timer;
            RangeUri range;

            // A cron timer has no positive repeat interval, so the sampling range comes from the
            // expression itself; an interval timer samples from its start to its end, or to 10
            // days after the start when there is no end.
            if (timer.RepeatInterval <= 0)
            {
                range = CronRule.GetSamplingRange(timer.CronExpression);
            }
            else
            {
                range = new RangeUri(FrequencyMethod.Hourly, ScaleMethod.Default,
                    timer.StartTime, (timer.EndTime.IsMinOrMax() ? timer.StartTime.AddDays(10) : timer.EndTime));
            }

            var sel = new Dialogs.DateTimeCriteria {StartValue = range.FromDate, EndValue = range.ToDate};

            // The user may adjust the range; cancelling the date dialog ends the report.
            if (_MngRef.ShowSelectDate(sel) != DialogResult.OK) return;
            range = new RangeUri(FrequencyMethod.Hourly, ScaleMethod.Default,
                _MngRef.SelStartDate, _MngRef.SelEndDate);

            _MngRef.ShowCronFiringReport(timer, range);
        }

        /// <summary>
        /// Shared by both pickers' buttons and told apart by sender. Both read the result from
        /// SelStartDate and check the picker so the picked value counts.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (sender.Equals(btnStart))
            {
                _MngRef.ShowPickDateTime(new Dialogs.DateTimeCriteria(dtpStart.Value), DateTimePart.All);
                if (_MngRef.Canceled) return;
                dtpStart.Checked = true;
                dtpStart.Value = _MngRef.SelStartDate;
                return;
            }

            if (sender.Equals(btnEnd))
            {
                _MngRef.ShowPickDateTime(new Dialogs.DateTimeCriteria(dtpEnd.Value), DateTimePart.All);
                if (_MngRef.Canceled) return;
                dtpEnd.Checked = true;
                dtpEnd.Value = _MngRef.SelStartDate;
            }
        }

        /// <summary>
        /// Turns the schedule controls on or off and shows one of the two panels, which sit at the
        /// same position. It also runs the calendar handler so the holiday checkbox matches the
        /// calendar.
        /// </summary>
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SuspendLayout();

            if (cmbType.GetSelData(0) != SH_NONE)
            {
                btnReport.Enabled = _MngRef.HasTransforms;
                pnlInterval.Enabled = true;
                txtRule.Enabled = true;
                btnRule.Enabled = true;
                cmbMisfirePolicy.Enabled = true;
                cmbCalendar.Enabled = true;

                cmbCalendar_SelectedIndexChanged(cmbCalendar, EventArgs.Empty);

                switch (cmbType.GetSelData(0))
                {
                    case SH_CRONRULE:
                        pnlCronRule.Visible = true;
                        pnlInterval.Visible = false;
                        udRetryInterval.Enabled = true;
                        udRetry.Enabled = true;
                        break;
                    case SH_INTERVAL:
                        pnlInterval.Visible = true;
                        pnlCronRule.Visible = false;
                        udRetryInterval.Enabled = false;
                        udRetry.Enabled = false;
                        break;
                }
            }
            else
            {
                btnReport.Enabled = false;
                pnlInterval.Enabled = false;
                txtRule.Enabled = false;
                btnRule.Enabled = false;
                cmbCalendar.Enabled = false;
                cmbMisfirePolicy.Enabled = false;
                chkRunOnlyOnHolidays.Enabled = false;
                udRetryInterval.Enabled = false;
                udRetry.Enabled = false;
            }

            ResumeLayout();
            // During programmatic loads only the enabled and visible states are updated.
            if (_SuppressChanges) return;
            ShowResult();
            RaiseOnChange();
        }

        /// <summary>
        /// Refreshes the preview on every keystroke, so parse messages follow the typing.
        /// </summary>
        private void txtRule_TextChanged(object sender, EventArgs e)
        {
            if (_SuppressChanges) return;
            ShowResult();
            RaiseOnChange();
        }

        private void txtRule_LostFocus(object sender, EventArgs e)
        {
            // On leaving the box, the text is rewritten in CronRule's RuleString form; the
            // assignment passes through txtRule_TextChanged like an edit.
            txtRule.Text = new CronRule(txtRule.Text, CronRuleOption.QuartzSpecific | CronRuleOption.IgnoreTimeZone).RuleString;
        }

        private void txtRule_GotFocus(object sender, EventArgs e)
        {
            // Attached on each focus; typing is limited to CronRule.AllowedCharacters and forced
            // to upper case.
            GdmGlobals.EditFilter.Attach(txtRule, EditFilterType.Custom, CronRule.AllowedCharacters, CharacterCasing.Upper, null, EditFilterOption.None);
        }

        private void cmbCalendar_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The holiday option needs a real calendar (item data above 0); otherwise it is
            // cleared and disabled.
            if ((cmbCalendar.SelectedItem != null) && (cmbCalendar.GetSelData(0) > 0))
            {
                chkRunOnlyOnHolidays.Enabled = true;
            }
            else
            {
                chkRunOnlyOnHolidays.Checked = false;
                chkRunOnlyOnHolidays.Enabled = false;
            }

            if (_SuppressChanges) return;
            RaiseOnChange();
            ShowResult();
        }

        private void chkRunOnlyOnHolidays_CheckedChanged(object sender, EventArgs e)
        {
            if (_SuppressChanges) return;
            ShowResult();
            RaiseOnChange();
        }

        /// <summary>
        /// Shared by the start and end pickers and udInterval. Only a start-picker change forces
        /// its picker checked, so a start time is always sent.
        /// </summary>
        private void dtpStart_ValueChanged(object sender, EventArgs e)
        {
            if (sender.Equals(dtpStart)) dtpStart.Checked = true;

            if (_SuppressChanges) return;
            ShowResult();
            RaiseOnChange();
        }

        /// <summary>
        /// Retry settings do not affect the next firing time, so only OnChange is raised and the
        /// preview is left as is.
        /// </summary>
        private void udRetryInterval_ValueChanged(object sender, EventArgs e)
        {
            if (!_SuppressChanges)
                RaiseOnChange();
        }

        private void chkConcurrent_CheckedChanged(object sender, EventArgs e)
        {
            if (!_SuppressChanges)
                RaiseOnChange();
        }

        private void cmbPriority_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_SuppressChanges)
                RaiseOnChange();
        }

        /// <summary>
        /// Turns a wheel turn over a picker into an arrow key press sent to the focused control: a
        /// positive Delta sends {UP} and any other value sends {DOWN}.
        /// </summary>
        private void dtpStart_MouseWheel(object sender, MouseEventArgs e)
        {
            SendKeys.Send((e.Delta > 0) ? "{UP}" : "{DOWN}");
        }

        /// <summary>
        /// A handler added twice is stored and called twice; removing one that was never added
        /// changes nothing.
        /// </summary>
        public event EventHandler OnChange
        {
            add
            {
                if (e_OnChange == null) e_OnChange = new List<EventHandler>();
                e_OnChange.Add(value);
            }
            remove
            {
                if (e_OnChange != null) e_OnChange.Remove(value);
            }
        }
        /// <summary>
        /// Calls handlers in the order they subscribed and skips null entries.
        /// </summary>
        protected internal void RaiseOnChange(object sender, System.EventArgs e)
        {
            if (e_OnChange != null)
                e_OnChange.ForEach((h) => {
                    if (h != null)
                        h(sender, e);
                });
        }
        protected internal void RaiseOnChange()
        {
            // Changed is set before notifying, so handlers already see it as true.
            _Changed = true;
            RaiseOnChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called once from the constructor, after InitializeComponent, to load images and fill the
        /// fixed lists.
        /// </summary>
        private void InitializeControls()
        {
            SuspendLayout();

            MinimumSize = new Size(471, 376);

            pbSchedule.Image = GlobalResources.LoadGlbResIconImage("912", ImageSize.Size32);
            pbOptions.Image = GlobalResources.LoadGlbResImage(903, ImageSize.Size32);

            btnStart.Image = GlobalResources.LoadGlbResImage(1401, ImageSize.Size16);
            btnEnd.Image = GlobalResources.LoadGlbResImage(1401, ImageSize.Size16);
            btnRule.Image = GlobalResources.LoadGlbResImage(1136, ImageSize.Size16);

            btnReport.Text = "&Report...".PadLeft(14);
            btnReport.Image = GlobalResources.LoadGlbResImage(512, ImageSize.Size16);
            btnReport.TextAlign = ContentAlignment.MiddleCenter;
            btnReport.ImageAlign = ContentAlignment.MiddleLeft;

            // The schedule kinds, priorities and misfire policies the picker switches on and
            // stores; the misfire list starts with its "none" entry.
            cmbType.Items.AddRange(new object[] { new ItemData("None", SH_NONE), new ItemData("Cron expression", SH_CRONRULE), new ItemData("Interval", SH_INTERVAL) });
            cmbPriority.PopulateEnum(new[] { API.JobPriority.NotSet });
            cmbMisfirePolicy.Items.Add(new ItemData(string.Empty, string.Empty));
            // Each policy shows its Value and stores its Key, which GetSchedule writes to
            // MisfirePolicy and SetSchedule matches.
            cmbMisfirePolicy.Items.AddRange(API.StandardTimer.GetMisfirePolicies().Select(p => (object)new ItemData(p.Value, p.Key)).ToArray());
            ResumeLayout();
        }

        /// <summary>
        /// Binds the picker to the types manager its calendar list, cron-rule, date and
        /// firing-report dialogs use, and lists the calendars after a blank entry (data 0, no
        /// calendar). Call it once before the picker is shown.
        /// </summary>
        public void Initialize(TypesManager types)
        {
            _MngRef = types;
            cmbCalendar.Populate(types.CalendarTypes, ct => new ItemData(ct.Name, ct.Id), PopulateOption.IncludeUnspecified);
            _Initialized = true;
        }

        public SchedulePicker() : base()
        {
            InitializeComponent();
            InitializeControls();
            // Gives GetSchedule() a job to write into before any SetSchedule; the controls keep
            // their designer values until SetSchedule or Reset runs SetDefaults.
            _Job = new API.StandardJob();
        }
    }
}
