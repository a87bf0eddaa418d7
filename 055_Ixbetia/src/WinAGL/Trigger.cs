/*
 * Holds a managed copy of a scheduler trigger record and, once an ITaskTrigger COM object is
 * attached, pushes every change to that object with SetTrigger. The typed properties read and
 * write the per-type Data fields, and their setters ignore values that do not fit the current
 * trigger type. The Schedule methods and constructors first set the type and start time, then fill
 * that type's data, then synchronize once. Until Bind attaches a COM object, changes stay local.
 * Bind then pushes the accumulated record, and Unbind releases the object so the instance works
 * locally again.
 */
using Ixbetia.WinAPI;
using System;
using System.Runtime.InteropServices;
namespace Ixbetia.WinAGL
{
    // Represents a Win32 task trigger
    public class Trigger : ICloneable
    {
        /// <summary>
        /// Null while unbound. Synchronize checks this field, so local edits are never lost; they
        /// just wait for Bind.
        /// </summary>
        private ITaskTrigger _TaskTrigger;
        /// <summary>
        /// Every getter reads this copy, not the COM object, so changes made directly on the COM
        /// object after construction or Bind are not seen here.
        /// </summary>
        private TASKTRIGGER _Trigger;
        /// <summary>
        /// Opaque caller data. It takes no part in Equals, GetHashCode or synchronization.
        /// </summary>
        private object _Tag;

        // LOOK, more props! (For... various things)
        public short DaysInterval
        {
            get
            {
                // The daily interval only means something for daily triggers, so every other type
                // reports 0.
                if (Type != TriggerType.RunDaily)
                {
                    return 0;
                }

                return _Trigger.Data.Daily.DaysInterval;
            }

            set
            {
                // Values set before the type is daily are dropped without error, so pick the type
                // first (ScheduleDaily or a daily constructor) and then set the interval.
                if (Type != TriggerType.RunDaily)
                {
                    return;
                }

                _Trigger.Data.Daily.DaysInterval = value;
                Synchronize();
            }
        }

        public short WeeksInterval
        {
            get
            {
                if (Type != TriggerType.RunWeekly)
                {
                    return 0;
                }

                return _Trigger.Data.Weekly.WeeksInterval;
            }

            set
            {
                if (Type != TriggerType.RunWeekly)
                {
                    return;
                }

                _Trigger.Data.Weekly.WeeksInterval = value;
                Synchronize();
            }
        }

        public WeekOfMonth Weeks
        {
            get
            {
                // The week of the month applies only to day-of-week monthly triggers; every other
                // type gets the enum default.
                if ((Type == TriggerType.RunMonthlyDOW))
                {
                    return (WeekOfMonth)_Trigger.Data.MonthlyDOW.WhichWeek;
                }

                return default(WeekOfMonth);
            }

            set
            {
                if ((Type != TriggerType.RunMonthlyDOW))
                {
                    return;
                }

                _Trigger.Data.MonthlyDOW.WhichWeek = Convert.ToInt16(value);
                Synchronize();
            }
        }

        public DaysOfWeek WeekDays
        {
            get
            {
                // Weekly and day-of-week monthly triggers keep their own day masks in different
                // Data members, so the getter reads whichever one matches the type.
                if ((Type == TriggerType.RunMonthlyDOW))
                {
                    return (DaysOfWeek)_Trigger.Data.MonthlyDOW.DaysOfTheWeek;
                }
                else if ((Type == TriggerType.RunWeekly))
                {
                    return (DaysOfWeek)_Trigger.Data.Weekly.DaysOfTheWeek;
                }
                else
                {
                    return DaysOfWeek.None;
                }
            }

            set
            {
                // For any other type nothing is written and Synchronize is not called.
                if ((Type == TriggerType.RunMonthlyDOW))
                {
                    _Trigger.Data.MonthlyDOW.DaysOfTheWeek = Convert.ToInt16(value);
                    Synchronize();
                }
                else if ((Type == TriggerType.RunWeekly))
                {
                    _Trigger.Data.Weekly.DaysOfTheWeek = Convert.ToInt16(value);
                    Synchronize();
                }
            }
        }

        public MonthsOfYear Months
        {
            get
            {
                // Date-based and day-of-week monthly triggers each keep their own month mask; this
                // picks the one for the current type.
                if ((Type == TriggerType.RunMonthly))
                {
                    return (MonthsOfYear)_Trigger.Data.MonthlyDate.Months;
                }
                else if ((Type == TriggerType.RunMonthlyDOW))
                {
                    return (MonthsOfYear)_Trigger.Data.MonthlyDOW.Months;
                }
                else
                {
                    return default(MonthsOfYear);
                }
            }

            set
            {
                if ((Type == TriggerType.RunMonthly))
                {
                    _Trigger.Data.MonthlyDate.Months = Convert.ToInt16(value);
                    Synchronize();
                }
                else if ((Type == TriggerType.RunMonthlyDOW))
                {
                    _Trigger.Data.MonthlyDOW.Months = Convert.ToInt16(value);
                    Synchronize();
                }
            }
        }

        public int[] Days
        {
            get
            {
                // Non-monthly triggers return a new empty array rather than null, so callers can
                // loop over the result without a check.
                if (Type != TriggerType.RunMonthly)
                {
                    return new int[] { };
                }

                // The days of the month are stored as one integer mask; WinGlobals.MaskToIndices
                // turns it into the int array that the setter and constructors accept through
                // IndicesToMask.
                return WinGlobals.MaskToIndices(Convert.ToInt32(_Trigger.Data.MonthlyDate.Days));
            }

            set
            {
                if (Type != TriggerType.RunMonthly)
                {
                    return;
                }

                _Trigger.Data.MonthlyDate.Days = Convert.ToInt32(WinGlobals.IndicesToMask(value));
                Synchronize();
            }
        }

        // And some more friendly private->public props:
        public short StartMinute
        {
            get
            {
                return _Trigger.StartMinute;
            }

            set
            {
                // An out-of-range minute is ignored without error and the stored minute is kept.
                // The non-short-circuit | still evaluates both comparisons.
                if (value < 0 | value > 59)
                {
                    return;
                }

                _Trigger.StartMinute = value;
                Synchronize();
            }
        }

        public short StartHour
        {
            get
            {
                return _Trigger.StartHour;
            }

            set
            {
                // Hours outside 0–23 are ignored the same way, and the old hour is kept.
                if (value < 0 | value > 23)
                {
                    return;
                }

                _Trigger.StartHour = value;
                Synchronize();
            }
        }

        public int IntervalMinutes
        {
            get
            {
                return _Trigger.MinutesInterval;
            }

            set
            {
                // The interval may never exceed the duration. With duration 0, setting the
                // interval to 10 is ignored, so to raise both, set DurationMinutes to 60 first and
                // then IntervalMinutes to 10.
                if (value > _Trigger.MinutesDuration)
                {
                    return;
                }

                _Trigger.MinutesInterval = value;
                Synchronize();
            }
        }

        public int DurationMinutes
        {
            get
            {
                return _Trigger.MinutesDuration;
            }

            set
            {
                // The mirror rule: with interval 10, a duration of 5 is ignored. To shrink both,
                // lower the interval first.
                if (value < _Trigger.MinutesInterval)
                {
                    return;
                }

                _Trigger.MinutesDuration = value;
                Synchronize();
            }
        }

        public DateTime EndDate
        {
            get
            {
                // A zero end year counts as "no end date" and maps to DateTime.MinValue. The
                // HasEndDate flag is not checked here.
                return _Trigger.EndYear == 0 ? DateTime.MinValue : new DateTime(_Trigger.EndYear, _Trigger.EndMonth, _Trigger.EndDay);
            }

            set
            {
                // Only the date part is stored, and setting any end date also turns on the
                // HasEndDate flag.
                _Trigger.EndDay = Convert.ToInt16(value.Day);
                _Trigger.EndMonth = Convert.ToInt16(value.Month);
                _Trigger.EndYear = Convert.ToInt16(value.Year);
                _Trigger.Flags = _Trigger.Flags | (int)TASK_TRIGGER_FLAGS.HasEndDate;
                Synchronize();
            }
        }

        public bool HasEndDate
        {
            get
            {
                return _Trigger.Flags.HasFlag((int)TASK_TRIGGER_FLAGS.HasEndDate);
            }

            set
            {
                // Clearing the flag leaves the end-date fields alone, so EndDate still returns the
                // old date after HasEndDate is set to false.
                _Trigger.Flags = Convert.ToInt32(value ? _Trigger.Flags | (int)TASK_TRIGGER_FLAGS.HasEndDate : _Trigger.Flags & ~(int)TASK_TRIGGER_FLAGS.HasEndDate);
                Synchronize();
            }
        }

        // Shuffled from TASKTRIGGER structure to friendly property:
        public DateTime BeginDate
        {
            get
            {
                // The getter returns midnight of the begin day. The start time lives apart in
                // StartHour and StartMinute, even though the setter writes those too.
                return new DateTime(_Trigger.BeginYear, _Trigger.BeginMonth, _Trigger.BeginDay);
            }

            set
            {
                // The incoming DateTime is already valid, so the hour and minute skip the range
                // checks that StartHour and StartMinute apply.
                _Trigger.BeginDay = Convert.ToInt16(value.Day);
                _Trigger.BeginMonth = Convert.ToInt16(value.Month);
                _Trigger.BeginYear = Convert.ToInt16(value.Year);
                _Trigger.StartHour = Convert.ToInt16(value.Hour);
                _Trigger.StartMinute = Convert.ToInt16(value.Minute);
                Synchronize();
            }
        }

        // And some more friendly schedule methods for good measure.
        public void ScheduleMonthly(short hour, short minutes, int[] daysOfMonth)
        {
            // When no months are given, the trigger runs in all months.
            ScheduleMonthly(hour, minutes, daysOfMonth, MonthsOfYear.AllMonths);
        }

        public void ScheduleMonthly(short hour, short minutes, int[] daysOfMonth, MonthsOfYear months)
        {
            // Schedule does not synchronize. The single Synchronize at the end sends the COM
            // object the finished record, with type, time and data filled in together.
            Schedule(TriggerType.RunMonthly, hour, minutes);
            _Trigger.Data.MonthlyDate.Months = Convert.ToInt16(months);
            // Day numbers become the mask that the Days getter reads back through MaskToIndices.
            _Trigger.Data.MonthlyDate.Days = WinGlobals.IndicesToMask(daysOfMonth);
            Synchronize();
        }

        public void ScheduleMonthlyDOW(short hour, short minutes, DaysOfWeek daysOfWeek, WeekOfMonth weeks)
        {
            ScheduleMonthlyDOW(hour, minutes, daysOfWeek, weeks, MonthsOfYear.AllMonths);
        }

        public void ScheduleMonthlyDOW(short hour, short minutes, DaysOfWeek daysOfWeek, WeekOfMonth weeks, MonthsOfYear months)
        {
            Schedule(TriggerType.RunMonthlyDOW, hour, minutes);
            _Trigger.Data.MonthlyDOW.Months = Convert.ToInt16(months);
            _Trigger.Data.MonthlyDOW.WhichWeek = Convert.ToInt16(weeks);
            _Trigger.Data.MonthlyDOW.DaysOfTheWeek = Convert.ToInt16(daysOfWeek);
            Synchronize();
        }

        public void ScheduleWeekly(short hour, short minutes, DaysOfWeek daysOfWeek)
        {
            // The short overload runs every week.
            ScheduleWeekly(hour, minutes, daysOfWeek, 1);
        }

        public void ScheduleWeekly(short hour, short minutes, DaysOfWeek daysOfWeek, short weeksInterval)
        {
            Schedule(TriggerType.RunWeekly, hour, minutes);
            _Trigger.Data.Weekly.WeeksInterval = weeksInterval;
            _Trigger.Data.Weekly.DaysOfTheWeek = Convert.ToInt16(daysOfWeek);
            Synchronize();
        }

        public void ScheduleDaily(short hour, short minutes)
        {
            // The short overload runs every day.
            ScheduleDaily(hour, minutes, 1);
        }

        public void ScheduleDaily(short hour, short minutes, short daysInterval)
        {
            Schedule(TriggerType.RunDaily, hour, minutes);
            _Trigger.Data.Daily.DaysInterval = daysInterval;
            Synchronize();
        }

        public void ScheduleRunOnce(DateTime runAt)
        {
            // A one-time trigger uses the begin date as its run date, so the whole date part of
            // runAt goes into the begin fields.
            Schedule(TriggerType.RunOnce, runAt.Hour, runAt.Minute);
            _Trigger.BeginYear = Convert.ToInt16(runAt.Year);
            _Trigger.BeginMonth = Convert.ToInt16(runAt.Month);
            _Trigger.BeginDay = Convert.ToInt16(runAt.Day);
            Synchronize();
        }

        public void ScheduleOnIdle()
        {
            // Event-driven types change only the type code; the start time, dates and Data fields
            // stay as they were.
            _Trigger.Type = (int)TaskTriggerType.TRIGGER_TYPE_ON_IDLE;
            Synchronize();
        }

        public void ScheduleOnLogon()
        {
            _Trigger.Type = (int)TaskTriggerType.TRIGGER_TYPE_ON_LOGON;
            Synchronize();
        }

        public void ScheduleOnSystemStart()
        {
            _Trigger.Type = (int)TaskTriggerType.TRIGGER_TYPE_ON_SYSTEM_START;
            Synchronize();
        }

        protected internal void Schedule(TriggerType type, int hour, int minutes)
        {
            // This sets the type and start time without synchronizing, so every caller must call
            // Synchronize afterwards. An out-of-range value keeps the old field: hour 24 leaves
            // the previous StartHour in place.
            _Trigger.Type = (int)type;
            if (hour >= 0 & hour <= 23)
                _Trigger.StartHour = Convert.ToInt16(hour);
            if (minutes >= 0 & minutes <= 59)
                _Trigger.StartMinute = Convert.ToInt16(minutes);
        }

        // Friendly properties now:
        public object Tag { get => _Tag; set => _Tag = value; }

        public TriggerFlags Flags
        {
            get
            {
                // Unlike HasEndDate, Disabled and KillAtDurationEnd, this setter replaces the
                // whole flag word, so it can turn all of those bits on or off in one call.
                return (TriggerFlags)_Trigger.Flags;
            }

            set
            {
                _Trigger.Flags = (int)value;
                Synchronize();
            }
        }

        public bool Disabled
        {
            get
            {
                return _Trigger.Flags.HasFlag((int)TASK_TRIGGER_FLAGS.Disabled);
            }

            set
            {
                // Only the Disabled bit is toggled; the other flag bits are kept.
                _Trigger.Flags = Convert.ToInt32(value == true ? _Trigger.Flags | (int)TASK_TRIGGER_FLAGS.Disabled : _Trigger.Flags & ~(int)TASK_TRIGGER_FLAGS.Disabled);
                Synchronize();
            }
        }

        public bool KillAtDurationEnd
        {
            get
            {
                return _Trigger.Flags.HasFlag((int)TASK_TRIGGER_FLAGS.KillAtDurationEnd);
            }

            set
            {
                // Only this bit changes; HasEndDate and Disabled stay as they were.
                _Trigger.Flags = Convert.ToInt32(value == true ? _Trigger.Flags | (int)TASK_TRIGGER_FLAGS.KillAtDurationEnd : _Trigger.Flags & ~(int)TASK_TRIGGER_FLAGS.KillAtDurationEnd);
                Synchronize();
            }
        }

        public string Description
        {
            get
            {
                try
                {
                    // When unbound, descPtr stays zero and is passed to LPWStrToString as is. Any
                    // exception from the COM call or the conversion makes the property return
                    // null.
                    IntPtr descPtr = default;
                    _TaskTrigger?.GetTriggerString(ref descPtr);
                    return WinDeclarations.LPWStrToString(descPtr);
                }
                catch (Exception)
                {
                    return default;
                }
            }
        }

        public override bool Equals(object obj)
        {
            // Only the trigger records are compared. Tag and binding are ignored, so two triggers
            // bound to different COM objects but with the same settings are equal.
            return obj is Trigger other && _Trigger.Equals(other._Trigger);
        }

        public override int GetHashCode()
        {
            // This hashes the same record Equals compares, so equal triggers hash alike.
            return _Trigger.GetHashCode();
        }

        public object Clone()
        {
            // The clone keeps the same Tag reference but drops the COM link, so its Synchronize
            // calls never write to the original's COM trigger.
            var clone = (Trigger)MemberwiseClone();
            clone.TaskTrigger = default;
            return clone;
        }

        // Our old "TriggerType" type property:
        public TriggerType Type
        {
            get
            {
                // The raw type code is cast directly, so the event-driven codes set by
                // ScheduleOnIdle and the others come back through this same property.
                return (TriggerType)_Trigger.Type;
            }

            protected internal set
            {
                // Only the type code changes; the Data fields of the previous type are left in
                // place.
                _Trigger.Type = (int)value;
                Synchronize();
            }
        }

        // Managed-world counterpart of a ITaskTrigger object; if taskTrigger is null, ignore.
        protected internal bool Bound
        {
            get
            {
                // This is true once a COM object is attached, either by Bind or by the constructor
                // that takes an ITaskTrigger.
                return _TaskTrigger is object;
            }
        }

        protected internal void Synchronize()
        {
            // When unbound this does nothing, which lets the constructors and setters call it
            // without checking.
            _TaskTrigger?.SetTrigger(ref _Trigger);
        }

        protected internal void Bind(ITaskTrigger iTrigger)
        {
            // A bound trigger ignores a new Bind, so call Unbind first to switch objects.
            if (_TaskTrigger is object)
                return;
            try
            {
                // The field is assigned before SetTrigger runs, so if SetTrigger throws, the
                // trigger still counts as bound. A null iTrigger throws inside the try, the
                // exception is swallowed, and the trigger stays unbound.
                _TaskTrigger = iTrigger;
                _TaskTrigger.SetTrigger(ref _Trigger);
            }
            catch (Exception)
            {
            }
        }

        protected internal void Bind(Trigger trigger)
        {
            // The other trigger is dereferenced outside any try, so it must not be null. Both
            // triggers then hold the same ITaskTrigger reference, and Unbind on either calls
            // ReleaseComObject on it.
            Bind(trigger.TaskTrigger);
        }

        protected internal void Unbind()
        {
            if (_TaskTrigger is null)
                return;
            try
            {
                // Release errors are swallowed and the field is cleared either way, so after
                // Unbind the trigger is always unbound.
                Marshal.ReleaseComObject(_TaskTrigger);
            }
            catch (Exception)
            {
            }

            _TaskTrigger = default;
        }

        protected internal ITaskTrigger TaskTrigger { get => _TaskTrigger; set => _TaskTrigger = value; }

        public Trigger()
        {
            _TaskTrigger = null;
            // The record starts with its marshalled size, type 0 and today's date as the begin
            // date.
            _Trigger = new TASKTRIGGER() { Size = (short)Marshal.SizeOf(typeof(TASKTRIGGER)), Type = 0, BeginYear = Convert.ToInt16(DateTime.Today.Year), BeginMonth = Convert.ToInt16(DateTime.Today.Month), BeginDay = Convert.ToInt16(DateTime.Today.Day) };
            // _TaskTrigger was just set to null, so this call has no effect.
            Synchronize();
        }

        public Trigger(DateTime runAt) : this(TriggerType.RunOnce, runAt.Hour, runAt.Minute)
        {
            // The chained constructor sets the type and time; this adds the run date, which
            // RunOnce reads from the begin fields.
            _Trigger.BeginYear = Convert.ToInt16(runAt.Year);
            _Trigger.BeginMonth = Convert.ToInt16(runAt.Month);
            _Trigger.BeginDay = Convert.ToInt16(runAt.Day);
            Synchronize();
        }

        public Trigger(short hour, short minutes) : this(hour, minutes, 1)
        {
        }

        public Trigger(short hour, short minutes, short daysInterval) : this(TriggerType.RunDaily, hour, minutes)
        {
            // The chained constructor has already set the type to daily, so the interval goes
            // straight into the daily data.
            _Trigger.Data.Daily.DaysInterval = daysInterval;
            Synchronize();
        }

        public Trigger(short hour, short minutes, DaysOfWeek daysOfWeek) : this(hour, minutes, daysOfWeek, 1)
        {
        }

        public Trigger(short hour, short minutes, DaysOfWeek daysOfWeek, short weeksInterval) : this(TriggerType.RunWeekly, hour, minutes)
        {
            // A weekly trigger takes its week interval and day mask here.
            _Trigger.Data.Weekly.WeeksInterval = weeksInterval;
            _Trigger.Data.Weekly.DaysOfTheWeek = Convert.ToInt16(daysOfWeek);
            Synchronize();
        }

        public Trigger(short hour, short minutes, DaysOfWeek daysOfWeek, WeekOfMonth weeks) : this(hour, minutes, daysOfWeek, weeks, MonthsOfYear.AllMonths)
        {
        }

        public Trigger(short hour, short minutes, DaysOfWeek daysOfWeek, WeekOfMonth weeks, MonthsOfYear months) : this(TriggerType.RunMonthlyDOW, hour, minutes)
        {
            // A day-of-week monthly trigger takes its months, week of the month and day mask here.
            _Trigger.Data.MonthlyDOW.Months = Convert.ToInt16(months);
            _Trigger.Data.MonthlyDOW.WhichWeek = Convert.ToInt16(weeks);
            _Trigger.Data.MonthlyDOW.DaysOfTheWeek = Convert.ToInt16(daysOfWeek);
            Synchronize();
        }

        public Trigger(short hour, short minutes, int[] daysOfMonth) : this(hour, minutes, daysOfMonth, MonthsOfYear.AllMonths)
        {
        }

        public Trigger(short hour, short minutes, int[] daysOfMonth, MonthsOfYear months) : this(TriggerType.RunMonthly, hour, minutes)
        {
            // The month mask and the day-of-month mask are both set before the single Synchronize.
            _Trigger.Data.MonthlyDate.Months = Convert.ToInt16(months);
            _Trigger.Data.MonthlyDate.Days = WinGlobals.IndicesToMask(daysOfMonth);
            Synchronize();
        }

        protected internal Trigger(ITaskTrigger taskTrigger)
        {
            // This constructor starts bound. There is no try here, so a null taskTrigger or a
            // failing GetTrigger throws to the caller.
            _TaskTrigger = taskTrigger;
            // Size is filled in before GetTrigger fills in the rest of the record from the COM
            // object.
            _Trigger = new TASKTRIGGER() { Size = Convert.ToInt16(Marshal.SizeOf(_Trigger)) };
            _TaskTrigger.GetTrigger(ref _Trigger);
        }

        // Real constructors:
        protected internal Trigger(TriggerType type, int hour, int minutes)
        {
            // The begin date is set to today so that BeginDate is a valid date even before one is
            // assigned.
            _TaskTrigger = null;
            _Trigger = new TASKTRIGGER() { Size = Convert.ToInt16(Marshal.SizeOf(typeof(TASKTRIGGER))), Type = (int)type, BeginYear = Convert.ToInt16(DateTime.Today.Year), BeginMonth = Convert.ToInt16(DateTime.Today.Month), BeginDay = Convert.ToInt16(DateTime.Today.Day) };
            // Out-of-range hours and minutes are skipped, which leaves them at the record's
            // default values.
            if (hour >= 0 & hour <= 23)
                _Trigger.StartHour = Convert.ToInt16(hour);
            if (minutes >= 0 & minutes <= 59)
                _Trigger.StartMinute = Convert.ToInt16(minutes);
        }
    }
}
