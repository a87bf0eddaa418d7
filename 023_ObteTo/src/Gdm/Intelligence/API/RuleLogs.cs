/*
 * Keeps an ordered collection of RuleLog items on the shared Entities base, keyed by name only.
 * Compare orders entries by Name, case-insensitively, and both Find overloads reduce to a name
 * match against the string form of the expression. The explicit _RuleLogs members forward to the
 * base list, and GetRange wraps its result in a new RuleLogs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Intelligence.API
{
    [Serializable]
    [Guid("3321655C-E75E-44D7-9EA4-DF2860E4B110")]
    [ComDefaultInterface(typeof(_RuleLogs))]
    [ClassInterface(ClassInterfaceType.None)]
    public class RuleLogs : Entities<RuleLogs, RuleLog>, _RuleLogs
    {
        #region Methods

        IEnumerator _RuleLogs.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _RuleLogs.FromArray(ref RuleLog[] logs)
        {
            base.FromArray(logs);
        }

        void _RuleLogs.AddRange(RuleLogs logs)
        {
            base.AddRange(logs);
        }

        void _RuleLogs.InsertRange(int index, RuleLogs logs)
        {
            base.InsertRange(index, logs);
        }

        RuleLogs _RuleLogs.GetRange(int index, int count)
        {
            return new RuleLogs(base.GetRange(index, count));
        }

        protected override int Compare(RuleLog x, RuleLog y)
        {
            // Ordinal and case-insensitive, so "Alpha" and "alpha" sort as equal.
            return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }

        public RuleLog Find(string name)
        {
            // int.MinValue is passed for excludeId, but the override does not use it.
            return this.Find((object)name, FindByMethod.Name, int.MinValue, true);
        }

        public override RuleLog Find(object expression, FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true)
        {
            // Returns the first log whose Name matches, or null. findBy and excludeId are not
            // consulted, and ignoreCase decides whether "Run" finds "run".
            return this.FirstOrDefault(p => 
                          string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0);
        }
        #endregion

        #region Constructors

        /// <summary>
        /// A default capacity of 50 is passed to the base.
        /// </summary>
        public RuleLogs() : base(50) { }
        public RuleLogs(int capacity) : base(capacity) { }
        public RuleLogs(IEnumerable<RuleLog> logs) : base(logs) { }
        #endregion

        #region _RuleLogs Members

        RuleLog[] _RuleLogs.ToArray()
        {
            return base.ToArray();
        }

        bool _RuleLogs.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _RuleLogs.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _RuleLogs.Reverse()
        {
            base.Reverse();
        }

        void _RuleLogs.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _RuleLogs.Remove(RuleLog log)
        {
            base.Remove(log);
        }
        #endregion
    }
}
