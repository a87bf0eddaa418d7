/*
 * Holds a list of TestExpectationFailure items on top of the shared Entities base. The explicit
 * _TestExpectationFailures members forward to the matching base operations. GetRange wraps the
 * slice in a new collection through the IEnumerable constructor. Sorting and lookup both work on
 * Tenor, and lookup ignores case unless the caller passes ignoreCase as false.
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
    /// <summary>
    /// Models a collection of <see cref="TestExpectationFailure"/> instance(s).
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_TestExpectationFailures))]
    [Guid("DC4109A9-5975-4E22-B530-11EEBD14DA63")]
    public class TestExpectationFailures : Entities<TestExpectationFailures, TestExpectationFailure>, _TestExpectationFailures
    {
        IEnumerator _TestExpectationFailures.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// The ref parameter only carries the array in; it is passed on to FromArray without being
        /// reassigned.
        /// </summary>
        void _TestExpectationFailures.FromArray(ref TestExpectationFailure[] expectations) => FromArray(expectations);

        void _TestExpectationFailures.AddRange(TestExpectationFailures expectations) => AddRange(expectations);

        void _TestExpectationFailures.InsertRange(int index, TestExpectationFailures expectations) => InsertRange(index, expectations);

        TestExpectationFailures _TestExpectationFailures.GetRange(int index, int count) => new TestExpectationFailures(GetRange(index, count));

        /// <summary>
        /// Orders items by Tenor with ordinal, case-insensitive comparison, so "1m" and "1M"
        /// compare equal and a null Tenor sorts before any non-null one.
        /// </summary>
        protected override int Compare(TestExpectationFailure x, TestExpectationFailure y)
        {
            var _ = SortBy;
            return string.Compare(x.Tenor, y.Tenor, StringComparison.OrdinalIgnoreCase);
        }
              
        /// <summary>
        /// Searches for the specified Tenor and returns the first matching element
        /// within the entire collection.
        /// </summary>
        /// <param name="tenor">Tenor value of the element to locate.</param>
        /// <returns>The <see cref="TestExpectationFailure"/> found, or null</returns>
        public TestExpectationFailure Find(string tenor)
        {
            return Find(tenor, FindByMethod.Code);
        }        
        
        /// <summary>
        /// Matching uses Tenor alone, whatever findBy or excludeId say. The expression is turned
        /// into text with Convert.ToString, and the first item in enumeration order whose Tenor
        /// matches is returned, or null if none does.
        /// </summary>
        public override TestExpectationFailure Find(object expression, FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true)
        {
            return this.FirstOrDefault(p => string.Compare(p.Tenor, Convert.ToString(expression), ignoreCase) == 0);
        }
              
        /// <summary>
        /// Starts with a capacity of 50 items.
        /// </summary>
        public TestExpectationFailures()
            : base(50)
        {
        }

        public TestExpectationFailures(int capacity)
            : base(capacity)
        {
        }

        public TestExpectationFailures(IEnumerable<TestExpectationFailure> expectations)
            : base(expectations)
        {
        }

        TestExpectationFailure[] _TestExpectationFailures.ToArray() => base.ToArray();

        bool _TestExpectationFailures.Swap(int fromIndex, int toIndex) => base.Swap(fromIndex, toIndex);

        void _TestExpectationFailures.RemoveRange(int index, int count) => base.RemoveRange(index, count);

        void _TestExpectationFailures.Reverse() => base.Reverse();

        void _TestExpectationFailures.ReverseRange(int index, int count) => base.ReverseRange(index, count);

        void _TestExpectationFailures.Remove(TestExpectationFailure expectation) => base.Remove(expectation);      

    }
}
