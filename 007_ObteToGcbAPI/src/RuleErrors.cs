/*
 * Keeps an ordered collection of RuleError on the Entities base and exposes it to COM through
 * _RuleErrors. Most interface members are explicit and hand straight to the base list; GetRange
 * wraps the base result in a new RuleErrors. Errors carry no id, so both ordering and lookup work
 * on the message text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{
    [Serializable]
    [Guid("D2420412-5F2A-4694-8E49-EE01E8452B29")]
    [ComDefaultInterface(typeof(_RuleErrors))]
    [ClassInterface(ClassInterfaceType.None)]
    public class RuleErrors : Entities<RuleErrors, RuleError>, _RuleErrors
    {
        #region Methods

        IEnumerator _RuleErrors.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _RuleErrors.FromArray(ref RuleError[] errors)
        {
            base.FromArray(errors);
        }

        void _RuleErrors.AddRange(RuleErrors errors)
        {
            base.AddRange(errors);
        }

        void _RuleErrors.InsertRange(int index, RuleErrors errors)
        {
            base.InsertRange(index, errors);
        }

        RuleErrors _RuleErrors.GetRange(int index, int count)
        {
            return new RuleErrors(base.GetRange(index, count));
        }

        /// <summary>
        /// Orders by Message using an ordinal, case-insensitive comparison; string.Compare places a
        /// null message before any text.
        /// </summary>
        protected override int Compare(RuleError x, RuleError y)
        {
            return string.Compare(x.Message, y.Message, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Passes the id on as an object. The Find override below compares only against Message, so
        /// Find(5) returns the first error whose Message is "5".
        /// </summary>
        public RuleError Find(int id)
        {
            return this.Find((object)id, FindByMethod.Reference, int.MinValue, true);
        }

        /// <summary>
        /// Ignores findBy and excludeId. Returns the first error whose Message equals the string
        /// form of the expression, comparing case-sensitively only when ignoreCase is false, or
        /// null when none match.
        /// </summary>
        public override RuleError Find(object expression, FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true)
        {
            return this.FirstOrDefault(p => 
                           string.Compare(p.Message, Convert.ToString(expression), ignoreCase) == 0);
        }
        #endregion

        #region Constructors

        public RuleErrors() : base(50) { }
        public RuleErrors(int capacity) : base(capacity) { }
        public RuleErrors(IEnumerable<RuleError> errors) : base(errors) { }
        #endregion

        #region _RuleErrors Members

        RuleError[] _RuleErrors.ToArray()
        {
            return base.ToArray();
        }

        bool _RuleErrors.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _RuleErrors.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _RuleErrors.Reverse()
        {
            base.Reverse();
        }

        void _RuleErrors.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _RuleErrors.Remove(RuleError error)
        {
            base.Remove(error);
        }
        #endregion
    }
}
