/*
 * Tracks one step of a process run for display: its id, uri, type, current status, start and end
 * times, a clamped percent, notifications and a caller-owned tag. Setting Status is the central
 * path. It calls UpdateStatuses, which picks the matching ProcessPaint palette entry, ORs the
 * status into a cumulative flag set and stamps LastUpdated. HasWarnings and HasFailed read those
 * cumulative flags, while HasSucceeded, HasSkipped and the Is checks compare only the current
 * status. The text properties format times, percent and status for the UI.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Workflow
{
    /// <summary>
    ///     Class that holds the information of a step in a process.  The
    ///     information is shown to the user on the debugger and on the
    ///     run form
    /// </summary>
    internal class ProcessStep
    {
        #region Local Attributes

        private int _Id;

        private string _Uri;

        /// <summary>
        /// Stays DateTime.MinValue until a start time is assigned.
        /// </summary>
        private DateTime _Started = DateTime.MinValue;

        /// <summary>
        /// Holds the end timestamp rather than a duration; the Elapsed getter derives the duration
        /// from this value and _Started.
        /// </summary>
        private DateTime _Elapsed = DateTime.MinValue;

        private int _Percent;

        private ProcessStatus _Status;

        private ProcessStatusFlags _StatusFlags;

        /// <summary>
        /// Starts as the Waiting paint; every constructor replaces it through the Status setter.
        /// </summary>
        private ProcessPaint.PaintInfo _StatusPaint = ProcessPaint.Waiting;

        private readonly List<ReadOnlyNotification> _Notifications = new List<ReadOnlyNotification>();

        private readonly ProcessStepType _Type;

        private DateTime _LastUpdated = DateTime.MinValue;

        private object _Tag;

        #endregion

        #region Implement

        public string StatusText
        {
            // The enum member name of the current status.
            get { return _Status.ToString(); }
        }

        public ProcessStatus Status
        {
            get { return _Status; }
            set
            {
                _Status = value;

                // Every assignment re-runs UpdateStatuses, even when the value is unchanged, so
                // LastUpdated moves forward each time.
                UpdateStatuses();
            }
        }

        /// <summary>
        /// Flags are only ever OR-ed in and never cleared, so they record every status the step has
        /// had. For example, Running then Success leaves Running | Success.
        /// </summary>
        private void UpdateStatuses()
        {
            switch (_Status)
            {
                case ProcessStatus.Failed:
                    _StatusPaint = ProcessPaint.Failed;
                    _StatusFlags |= ProcessStatusFlags.Failed;
                    break;
                case ProcessStatus.Success:
                    _StatusPaint = ProcessPaint.Success;
                    _StatusFlags |= ProcessStatusFlags.Success;
                    break;
                case ProcessStatus.Warning:
                    _StatusPaint = ProcessPaint.Warning;
                    _StatusFlags |= ProcessStatusFlags.Warning;
                    break;
                case ProcessStatus.Ready:
                    _StatusPaint = ProcessPaint.Ready;
                    _StatusFlags |= ProcessStatusFlags.Ready;
                    break;
                case ProcessStatus.Running:
                    _StatusPaint = ProcessPaint.Running;
                    _StatusFlags |= ProcessStatusFlags.Running;
                    break;
                case ProcessStatus.Skipped:
                    _StatusPaint = ProcessPaint.Skipped;
                    _StatusFlags |= ProcessStatusFlags.Skipped;
                    break;
                // Any status not listed above, including Waiting, maps to the Waiting paint and
                // flag.
                default:
                    _StatusPaint = ProcessPaint.Waiting;
                    _StatusFlags |= ProcessStatusFlags.Waiting;
                    break;
            }

            _LastUpdated = DateTime.Now;
        }

        public ProcessPaint.PaintInfo StatusPaint
        {
            get { return _StatusPaint; }
        }

        public ProcessStatusFlags StatusFlags
        {
            get { return _StatusFlags; }
        }

        public bool HasWarnings
        {
            // Because flags accumulate, this stays true after the status moves on. For example,
            // Warning then Success still reports HasWarnings.
            get { return (_StatusFlags & ProcessStatusFlags.Warning) == ProcessStatusFlags.Warning; }
        }

        public bool HasFailed
        {
            get { return (_StatusFlags & ProcessStatusFlags.Failed) == ProcessStatusFlags.Failed; }
        }

        public bool HasSucceeded
        {
            // Unlike HasFailed and HasWarnings, this looks only at the current status, so it turns
            // false again if the status later changes.
            get { return _Status == ProcessStatus.Success; }
        }

        public bool HasSkipped
        {
            get { return _Status == ProcessStatus.Skipped; }
        }

        public bool IsRunning
        {
            get { return _Status == ProcessStatus.Running; }
        }

        public bool IsWaiting
        {
            get { return _Status == ProcessStatus.Waiting; }
        }

        public bool IsReady
        {
            get { return _Status == ProcessStatus.Ready; }
        }

        public bool IsPartial()
        {
            // True when no notification has the action "Started", compared without regard to case.
            // All returns true on an empty list, so a step with no notifications counts as
            // partial.
            return _Notifications.All(
                item => !item.Action.Equals("Started", StringComparison.OrdinalIgnoreCase));
        }

        public bool HasStarted
        {
            get { return !_Started.IsMissing(); }
        }

        public string StartedText
        {
            // An unassigned start of DateTime.MinValue formats as "00:00:00".
            get { return _Started.ToString("HH:mm:ss"); }
        }

        public string ElapsedText
        {
            get { return Elapsed.ToString("HH:mm:ss"); }
        }

        public DateTime Started
        {
            get { return _Started; }
            // Unlike the Elapsed setter, this does not touch LastUpdated.
            set { _Started = value; }
        }

        public DateTime Elapsed
        {
            get
            {
                // Returns MinValue when IsMissing reports either timestamp, or when the end is
                // before the start, so ElapsedText then shows "00:00:00".
                if (_Started.IsMissing() ||
                    _Elapsed.IsMissing() ||
                    _Elapsed < _Started)
                {
                    return DateTime.MinValue;
                }

                // The duration is packed into a DateTime whose ticks equal the difference, so
                // "HH:mm:ss" formats it like a clock. For example, a start of 10:00:00 and an end
                // of 10:01:30 give 00:01:30.
                return new DateTime(_Elapsed.Subtract(_Started).Ticks);
            }
            set
            {
                _Elapsed = value;

                _LastUpdated = DateTime.Now;
            }
        }

        public string PercentText
        {
            get { return _Percent + "%"; }
        }

        public int Percent
        {
            get { return _Percent; }
            // Clamps the value into 0..100; for example, 150 is stored as 100 and -5 as 0.
            set { _Percent = value < 0 ? 0 : value > 100 ? 100 : value; }
        }

        public bool ShowProgress
        {
            get
            {
                // Don't show any paint until we started...
                //
                switch (_Status)
                {
                    case ProcessStatus.Running:
                    case ProcessStatus.Success:
                    case ProcessStatus.Failed:
                    case ProcessStatus.Warning:
                        // Even a finished step hides its progress while Percent is 0.
                        return (_Percent > 0);
                    default:
                        return false;
                }
            }
        }

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string Uri
        {
            get { return _Uri; }
            set { _Uri = value; }
        }

        public bool HasNotifications
        {
            get { return ((_Notifications != null) && (_Notifications.Count > 0)); }
        }

        /// <summary>
        ///     List that holds any notifications of the step
        /// </summary>
        public List<ReadOnlyNotification> Notifications
        {
            // Returns the live list, so callers that add items directly change what
            // HasNotifications and IsPartial report.
            get { return _Notifications; }
        }

        public ProcessStepType Type
        {
            get { return _Type; }
        }

        /// <summary>
        ///     Date of the last update...
        /// </summary>
        public DateTime LastUpdated
        {
            get { return _LastUpdated; }
        }

        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        public override string ToString()
        {
            // A step's text is its start time.
            return StartedText;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Every constructor chains down to the four-argument one, filling in id 0, Waiting and
        /// ProcessStepType.None where they are omitted.
        /// </summary>
        public ProcessStep()
            : this(0, ProcessStatus.Waiting, ProcessStepType.None)
        {
        }

        public ProcessStep(ProcessStepType type)
            : this(0, ProcessStatus.Waiting, type)
        {
        }

        public ProcessStep(ProcessStatus status, ProcessStepType type)
            : this(0, status, type)
        {
        }

        public ProcessStep(int id, ProcessStepType type)
            : this(id, ProcessStatus.Waiting, type)
        {
        }

        public ProcessStep(int id, ProcessStatus status, ProcessStepType type)
            : this(id, null, status, type)
        {
        }

        public ProcessStep(int id, string uri, ProcessStatus status, ProcessStepType type)
        {
            Id = id;
            Uri = uri;
            // Assigned through the property so the initial status is recorded in the flags, the
            // paint and LastUpdated. _Type is readonly, so this is the only place it can be set.
            Status = status;
            _Type = type;
        }

        #endregion
    }
}
