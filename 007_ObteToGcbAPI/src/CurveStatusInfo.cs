/*
 * Turns a CurveBuildStatus into a read-only snapshot of one curve's build state: status flags,
 * quality flags, message, approval and lock state, and the curve inputs and log entries. BuiltIn
 * is taken from the first "<digits>ms" run found in the message. Id is a hash over the data fields
 * plus the timestamps of every curve input and log entry. Both the constructor and CopyFrom
 * recompute Id as their last step, so equal content yields equal Id, and a change in any hashed
 * field or timestamp changes it.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{    
    /// <summary>
    /// Provides information about the status of a single <i>live</i> curve (for current date as OnDate)
    /// </summary>
    [ComVisible(false)]
    public class CurveStatusInfo
    {
        private string _Id;
        private string _Uri;
        private string _ModifiedBy;
        private CurveStatusFlags _CurveStatus;
        private QualityStatusFlags _QualityStatus;
        private CurveInputStatuses _CurveInputs;
        private LogEntries _LogEntries;
        private string _Message;
        private bool _IsLocked;
        private bool _IsApproved;
        private int _BuiltIn;
        private object _Tag;
        /// <summary>
        /// Case-insensitive, so "1210ms" and "1210MS" both match; the named group holds only the
        /// digits.
        /// </summary>
        private static readonly Regex _MSParser = new Regex(@"(?<milliseconds>\d+)ms", RegexOptions.IgnoreCase);

        /// <summary>
        /// Copies <paramref name="info"/> to this object.
        /// </summary>
        /// <param name="info"></param>
        public void CopyFrom(CurveStatusInfo info)
        {
            // Tag and Id are not copied: Tag stays as it was, and Id is rebuilt by ComputeHash
            // below.
            _Uri = info.Uri;
            _Message = info.Message;
            _ModifiedBy = info.ModifiedBy;
            _CurveStatus = info.CurveStatus;
            _QualityStatus = info.QualityStatus;
            _IsApproved = info.IsApproved;
            _IsLocked = info.IsLocked;
            _BuiltIn = info.BuiltIn;
            // The collections are cloned here, unlike in the constructor, which keeps the
            // CurveBuildStatus collections themselves; a null source stays null.
            _CurveInputs = info._CurveInputs?.Clone();
            _LogEntries = info.LogEntries?.Clone();

            ComputeHash();
        }
        
        /// <summary>
        /// Returns 0 for a null message or one with no "&lt;digits&gt;ms" run; e.g. "done in
        /// 1210ms" yields 1210.
        /// </summary>
        private static int GetMilliseconds(string message)
        {
            if (message == null) return 0;

            var match = _MSParser.Match(message);

            return match.Success ? (int) Conversion.Val(match.Groups["milliseconds"].Value) : 0;
        } 
              
        private void ComputeHash()
        {
            // Null collections contribute nothing through the ?. chain, and Tag is never part of
            // the hash, so setting Tag leaves Id unchanged.
            _Id = CoreGlobals.ComputeHashToStr(_Uri + _CurveStatus + _QualityStatus + _Message + _BuiltIn +
                                               _IsLocked + _IsApproved + _ModifiedBy +
                                               _CurveInputs?.Select(p => p.Timestamp.ToString()).Aggregate(string.Empty, string.Concat) +
                                               _LogEntries?.Select(p => p.Timestamp.ToString()).Aggregate(string.Empty, string.Concat));
        }
        public string Id => _Id;
            
        public string Uri => _Uri;

        public CurveStatusFlags CurveStatus => _CurveStatus;
        
        public QualityStatusFlags QualityStatus => _QualityStatus;

        public CurveInputStatuses CurveInputs => _CurveInputs;

        public LogEntries LogEntries => _LogEntries;
            
        public string Message => _Message;

        public string ModifiedBy => _ModifiedBy;

        public int BuiltIn => _BuiltIn;
            
        public bool IsLocked => _IsLocked;
            
        public bool IsApproved => _IsApproved;

        public object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }

        /// <summary>
        /// False both for a null collection and for an empty one; the constructor stores null for
        /// an empty input set.
        /// </summary>
        public bool HasCurveInputs => _CurveInputs != null && _CurveInputs.Count > 0;
            
        public bool HasLogEntries => _LogEntries != null && _LogEntries.Count > 0;
            
        public CurveStatusInfo(CurveBuildStatus status)
        {
            _Uri = status.Uri;
            _CurveStatus = status.Status.AsStatusFlag();
            _QualityStatus = status.QualityStatus.AsStatusFlag();       
            _Message = status.Message;
            _ModifiedBy = status.ModifiedBy;
            _IsApproved = status.IsApproved;
            _IsLocked = status.IsLocked;
            // Must follow the assignment of _Message, since the value is parsed from it.
            _BuiltIn = GetMilliseconds(_Message);
            _CurveInputs = status.HasCurveInputs ? status.CurveInputs : null;
            _LogEntries = status.HasLogEntries ? status.LogEntries : null;
            
            ComputeHash();
        }            
    }
}
