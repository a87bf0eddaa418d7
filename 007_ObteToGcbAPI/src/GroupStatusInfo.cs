using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{  
    /// <summary>
    /// Provides information about the status of a group of live curves (curve group)
    /// </summary>
    [ComVisible(false)]
    public class GroupStatusInfo 
    {
        private string _Uri;
        private bool _FinaliserTriggered;
        /// <summary>
        /// The set is case-insensitive when created by the constructor. Membership decides which
        /// curves CalcStatistics counts.
        /// </summary>
        private readonly HashSet<string> _Curves;
        private CurveStatusFlags _CurveStatus;
        private QualityStatusFlags _QualityStatus;
        private int _Total;
        private ScoreInfo _CurveScore;
        private ScoreInfo _QualityScore;
        private object _Tag;
        private string _Name;

        /// <summary>
        /// Collects Statistics of the  set of <see cref="CurveStatusInfo"/> collection that belongs to this GroupStatusInfo. The <paramref name="infos"/>
        /// might contain more <see cref="CurveStatusInfo"/> instances then expected by this class. Only CurveStatusInfo which uri is contained
        /// in the <see cref="Curves"/> property will be considered by this method.
        /// This method must be called ealier than the Curves property is expected to be filled using the <see cref="CopyFrom"/> method. 
        /// </summary>
        /// <param name="infos">An IEnumerable of CurveStatusInfo</param> 
        public void CalcStatistics(IEnumerable<CurveStatusInfo> infos)
        {
            // Statistics are rebuilt from scratch on every call; calling twice with the same input
            // does not double the counts.
            Reset();
                
            // Infos whose Uri is not in Curves are ignored, so passing a wider collection is
            // allowed.
            var result = infos.Where(info => _Curves.Contains(info.Uri));
            foreach (var p in result)
            {
                // Each curve adds one to at most one bucket. Failed and NoData share the Failed
                // count, and statuses without a case, such as None, are counted only in Total.
                switch (p.CurveStatus)
                {
                    case CurveStatusFlags.Success:
                        _CurveScore.Success++;
                        break;
                    case CurveStatusFlags.Stale:
                        _CurveScore.Stale++;
                        break;
                    case CurveStatusFlags.Warnings:
                        _CurveScore.Warning++;
                        break;
                    case CurveStatusFlags.Waiting:
                        _CurveScore.Waiting++;
                        break;
                    case CurveStatusFlags.Failed:
                    case CurveStatusFlags.NoData:
                        _CurveScore.Failed++;
                        break;
                    case CurveStatusFlags.Holiday:
                        _CurveScore.Holiday++;
                        break;                    
                }

                switch (p.QualityStatus)
                {
                    case QualityStatusFlags.Valid:
                        _QualityScore.Valid++;
                        break;
                    case QualityStatusFlags.Plausible:
                        _QualityScore.Plausible++;
                        break;
                    case QualityStatusFlags.Unchecked:
                        _QualityScore.Unchecked++;
                        break;
                    case QualityStatusFlags.Failed:
                        _QualityScore.Failed++;
                        break;
                }

                // The group flags are the bitwise OR of all member flags, so one failed curve sets
                // Failed on the group even when the others succeeded.
                _CurveStatus |= p.CurveStatus;
                _QualityStatus |= p.QualityStatus;
                // Total counts every matching curve, so it can exceed the sum of the score
                // buckets.
                ++_Total;
            }
        }            
            
        /// <summary>
        /// Resets this instance; however, after calling this method the Curves property is still holding
        /// its accumulated value. 
        /// </summary>
        public void Reset()
        {
            _Total = 0;
            // ScoreInfo is a struct, so default sets all counters to zero without allocating.
            _CurveScore = default;
            _QualityScore = default;    
            _CurveStatus = CurveStatusFlags.None;
            _QualityStatus = QualityStatusFlags.None;
        }
        
        /// <summary>
        /// Copies <paramref name="info"/> to this object.
        /// </summary>
        /// <param name="info"></param>
        public void CopyFrom(GroupStatusInfo info)
        {
            _Uri = info.Uri;
            _Name = info.Name;
            _FinaliserTriggered = info.FinaliserTriggered;
            // Clear and AddRange keep the same set instance, so the set keeps its case-insensitive
            // comparer. Statistics are not recomputed; call CalcStatistics after this.
            _Curves.Clear();
            _Curves.AddRange(info.Curves);
        }

        public string Uri => _Uri;

        public string Name
        {
            get => _Name;
            set => _Name = value;
        }

        public bool FinaliserTriggered => _FinaliserTriggered;
            
        public HashSet<string> Curves => _Curves;

        public CurveStatusFlags CurveStatus => _CurveStatus;
        
        public QualityStatusFlags QualityStatus => _QualityStatus;

        /// <summary>
        /// Only meaningful once CalcStatistics has been already called
        /// </summary>
        public int Total => _Total;
        
        /// <summary>
        /// Only meaningful once CalcStatistics has been already called
        /// </summary>
        public ScoreInfo CurveScore => _CurveScore;
        
        /// <summary>
        /// Only meaningful once CalcStatistics has been already called
        /// </summary>
        public ScoreInfo QualityScore => _QualityScore;
        
        public object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }
        
        [ComVisible(false)]
        public struct ScoreInfo
        {
            /// <summary>
            /// The setters are internal, so only this assembly can change the counts.
            /// </summary>
            public int Success { get; internal set; }
            public int Valid { get; internal set; }
            public int Plausible { get; internal set; }
            public int Unchecked { get; internal set; }
            public int Waiting { get; internal set; }
            public int Warning { get; internal set; }
            public int Failed { get; internal set; }
            public int Holiday { get; internal set; }
            public int Stale { get; internal set; }
        }
        
        public GroupStatusInfo(CurveGroupStatus info)
        {
            // Only the first fragment of the group URI is kept and rebuilt under the "curvegroup"
            // type.
            _Uri = UriBase.GetUri("curvegroup",
                UriBase.GetFragment(info.GroupUri, 0));

            _FinaliserTriggered = info.FinaliserTriggered;
            
            // The array is walked twice, once to fill Curves and once by CalcStatistics, so
            // materializing it avoids enumerating the source twice.
            var curves = info.GetStatusInfos().ToArray(); // materialize this collection
            _Curves = new HashSet<string>(curves.Select(p => p.Uri), StringComparer.OrdinalIgnoreCase);
                        
            // Curves must be filled before this call, or every info is filtered out.
            CalcStatistics(curves);
        }        
    }
}
