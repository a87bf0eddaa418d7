/*
 * A typed collection of audit records built on Entities. It exposes the base list operations to
 * COM through explicit _AuditLogs members that forward to the base class, and adds a sort order
 * and a lookup by Uri.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Serializable]
    [Guid("B5688333-6A74-4FB5-BFEE-D2A2D93DA9CF")]
    [ComDefaultInterface(typeof(_AuditLogs))]
    [ClassInterface(ClassInterfaceType.None)]
    public class AuditLogs : Entities<AuditLogs, AuditLog>, _AuditLogs
    {
        IEnumerator _AuditLogs.GetEnumerator() => base.GetEnumerator();
        void _AuditLogs.FromArray(ref AuditLog[] logs) => base.FromArray(logs);
        void _AuditLogs.AddRange(AuditLogs logs) => base.AddRange(logs);
        void _AuditLogs.InsertRange(int index, AuditLogs logs) => base.InsertRange(index, logs);
        /// <summary>
        /// Wraps the base range in a new AuditLogs so COM callers receive the collection type.
        /// </summary>
        AuditLogs _AuditLogs.GetRange(int index, int count) => new AuditLogs(base.GetRange(index, count));
        /// <summary>
        /// Sorts by OnDate when SortBy is Ondate. Every other SortBy value falls back to Uri,
        /// compared ordinally ignoring case, so "abc" and "ABC" compare equal.
        /// </summary>
        protected override int Compare(AuditLog x, AuditLog y)
        {
            if (base.SortBy == SortByMethod.Ondate)
                return x.OnDate.CompareTo(y.OnDate);
            return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
        }
        public AuditLog Find(string name) => Find(name, FindByMethod.Name);
        /// <summary>
        /// Matches on Uri alone, whatever findBy or excludeId say, so Find(name) also searches Uri.
        /// Returns the first match, or null when none matches.
        /// </summary>
        public override AuditLog Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) => this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0);
        #region Constructors

        /// <summary>
        /// Starts with capacity 10.
        /// </summary>
        public AuditLogs() : this(10) { }
        public AuditLogs(int capacity) : base(capacity) { }
        public AuditLogs(IEnumerable<AuditLog> logs) : base(logs) { }
        #endregion

        AuditLog[] _AuditLogs.ToArray() => base.ToArray();
        bool _AuditLogs.Swap(int fromIndex, int toIndex) => base.Swap(fromIndex, toIndex);
        void _AuditLogs.RemoveRange(int index, int count) => base.RemoveRange(index, count);
        void _AuditLogs.Reverse() => base.Reverse();
        void _AuditLogs.ReverseRange(int index, int count) => base.ReverseRange(index, count);
        void _AuditLogs.Remove(AuditLog log) => base.Remove(log);
    }
}
