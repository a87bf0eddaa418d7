/*
 * Typed collection of TestCase built on the Entities base. It adds lookup by id, name or Uri and a
 * sort comparison, and exposes base operations through the explicitly implemented _TestCases COM
 * interface. Most interface members forward straight to the base. GetRange, GetIds and GetUris
 * wrap the base results in new TestCases, Int32Collection and StringCollection objects. Lookups
 * are linear scans that return the first match or null. Remove by id, both Contains overloads and
 * the string indexer all rely on Find.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace ObteTo.Gcb.API
{
    #region TestCases 

    [Serializable]
    [Guid("D27A4E47-20F8-4430-A966-F9EB6FFBBF56"), ComDefaultInterface(typeof(_TestCases)), ClassInterface(ClassInterfaceType.None)]
    public class TestCases : Entities<TestCases, TestCase>, _TestCases
    {
    
        #region Explicit Interface Methods 

        IEnumerator _TestCases.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        void _TestCases.FromArray(ref TestCase[] testCases)
        {
            base.FromArray(testCases);
        }

        void _TestCases.AddRange(TestCases testCases)
        {
            base.AddRange(testCases);
        }

        void _TestCases.InsertRange(int index, TestCases testCases)
        {
            base.InsertRange(index, testCases);
        }

        TestCases _TestCases.GetRange(int index, int count)
        {
            // Wraps the base range in a new TestCases built from that sequence, so callers through
            // the interface get this typed collection.
            return new TestCases(base.GetRange(index, count));
        }

        Int32Collection _TestCases.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _TestCases.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        #endregion Explicit Interface Methods 

        #region Protected Methods 

        /// <summary>
        /// With SortBy set to DateTime, items are ordered by the numeric Id derived from each Uri;
        /// otherwise names are compared ordinally, ignoring case, so "abc" and "ABC" compare equal.
        /// </summary>
        protected override int Compare(TestCase x, TestCase y)
        {
            if (SortBy == SortByMethod.DateTime)
                return x.Id.CompareTo(y.Id);

            return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }

        #endregion Protected Methods 

        #region Public Methods 

        public TestCase Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        public TestCase Find(string name)
        {
            return Find(name, FindByMethod.Name);
        }

        /// <summary>
        /// Name and Uri matches skip any item whose Id equals excludeId (default int.MinValue), so
        /// a caller can find another item with the same name; Id matches ignore both excludeId and
        /// ignoreCase.
        /// </summary>
        public override TestCase Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // The expression is converted once per element inside the predicate, so a
                    // value that cannot convert to Int32 throws during the scan.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                default:
                    // Any other FindByMethod is resolved by recursion: a numeric expression such
                    // as "42" is searched as an Id, and anything else, such as "Curve A", as a
                    // Name.
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        public TestCase this[string name]
        {
            // Matches by name ignoring case, returning null rather than throwing when no name
            // matches.
            get { return Find(name); }
        }

        public void Remove(int id)
        {
            // The result of Find is passed on unchanged, so an id with no match hands null to the
            // base Remove.
            Remove(Find(id));
        }

        public bool Contains(int id)
        {
            // True when any item's Id, derived from its Uri, equals id.
            return Find(id) != null;
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        #endregion Public Methods 

        #region TestCases Constructors 

        /// <summary>
        /// The default constructor reserves room for 50 items.
        /// </summary>
        public TestCases()
            : base(50)
        {
        }

        public TestCases(int capacity)
            : base(capacity)
        {
        }

        public TestCases(IEnumerable<TestCase> testCases)
            : base(testCases)
        {
        }

        #endregion TestCases Constructors 

        #region Hidden Explicit Interface Methods / Properties 

        #region TestCases 

        TestCase[] _TestCases.ToArray()
        {
            return base.ToArray();
        }

        bool _TestCases.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _TestCases.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _TestCases.Reverse()
        {
            base.Reverse();
        }

        void _TestCases.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _TestCases.Remove(TestCase testCase)
        {
            base.Remove(testCase);
        }

        #endregion TestCases 

        #endregion Interface Methods / Properties 
    }

    #endregion TestCases 
}
