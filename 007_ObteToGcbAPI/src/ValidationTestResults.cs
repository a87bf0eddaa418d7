using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Runtime.InteropServices;

#pragma warning disable 0108, 0465, 1591

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// A collection of <see cref="ValidationTestResult"/>s.
    /// </summary>
    [Serializable]
    [Guid("D3C554FE-0652-4302-8970-2B83FCBAE5DE")]
    [ComDefaultInterface(typeof(_ValidationTestResults))]
    [ClassInterface(ClassInterfaceType.None)]
    public class ValidationTestResults : ObteTo.Gdm.Base.Entities<ValidationTestResults, ValidationTestResult>, _ValidationTestResults
    {
		#region _ValidationTestResults Members

		/// <summary>
		/// These explicit members expose the base list operations through the COM interface.
		/// Callers using the class directly go through the base members instead.
		/// </summary>
		IEnumerator _ValidationTestResults.GetEnumerator()
		{
			return base.GetEnumerator();
		}

		void _ValidationTestResults.FromArray(ref ValidationTestResult[] results)
		{
			// The array is passed by ref only to satisfy the COM signature. The base call receives
			// it by value, so the caller's reference is never reassigned.
			base.FromArray(results);
		}

		void _ValidationTestResults.AddRange(ValidationTestResults results)
		{
			base.AddRange(results);
		}

		void _ValidationTestResults.InsertRange(int index, ValidationTestResults results)
		{
			base.InsertRange(index, results);
		}

		ValidationTestResults _ValidationTestResults.GetRange(int index, int count)
		{
			// Wraps the range in a new collection, so later adds and removes on the result do not
			// change this one.
			return new ValidationTestResults(base.GetRange(index, count));
		}

		/// <override/>
		protected override int Compare(ValidationTestResult x, ValidationTestResult y)
		{
			// Every sort key falls through to the URI. The comparison is ordinal and
			// case-insensitive, so "abc" and "ABC" sort as equal.
			switch (SortBy)
			{
				default:
					return System.String.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
			}
		}

        /// <summary>
        /// Finds the instance whose <see cref="Uri"/> matches a specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        public ValidationTestResult Find(string key)
        {
            // Int32.MinValue is the same value as excludeId's default, which means no id is
            // excluded.
            return Find(key, ObteTo.Gdm.Base.FindByMethod.Key, Int32.MinValue);
        }

		#endregion // _ValidationTestResults Members

		#region Indexers, Find, Contains & Remove

		/// <override/>
		public override ValidationTestResult Find(object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
            // Matching is on URI only, and findBy and excludeId do not affect the result. The
            // expression must be a string or null, otherwise the cast throws InvalidCastException.
            // With duplicate URIs the first in list order wins. String.Compare treats two nulls as
            // equal, so a null key matches the first item whose URI is null. An empty collection
            // or no match returns null.
            return this.FirstOrDefault(p => String.Compare(p.Uri, (string)expression, ignoreCase) == 0);
		}

        /// <summary>
        /// Gets the instance whose <see cref="ValidationTestResult.Uri"/> matches a specified key.
        /// </summary>
        /// <param name="uri">The key.</param>
        public ValidationTestResult this[string uri]
        {
            // Returns null when no item matches; no exception is thrown.
            get { return Find(uri); }
        }

        /// <summary>
        /// Removes an item whose <see cref="ValidationTestResult.Uri"/> matches a specified key.
        /// </summary>
        /// <param name="uri">The key.</param>
        public void Remove(string uri)
        {
            Remove(Find(uri));
        }

        /// <summary>
        /// Determines whether or not an instance whose <see cref="ValidationTestResult.Uri"/> matches a specified key is in this collection.
        /// </summary>
        /// <param name="uri">The key.</param>
        public bool Contains(string uri)
        {
            // Uses the same case-insensitive URI match as the indexer.
            return Find(uri) != null;
        }
		#endregion // Indexers, Find, Contains & Remove

		#region Constructors

        /// <override/>
        public ValidationTestResults()
            : base(10)
        {
        }

        /// <override/>
        public ValidationTestResults(int capacity)
            : base(capacity)
        {
        }

        /// <override/>
        public ValidationTestResults(IEnumerable<ValidationTestResult> results)
            : base(results)
        {
        }
		#endregion // Constructors

		ValidationTestResult[] _ValidationTestResults.ToArray()
		{
			return base.ToArray();
		}

		bool _ValidationTestResults.Swap(int fromIndex, int toIndex)
		{
			return base.Swap(fromIndex, toIndex);
		}

		void _ValidationTestResults.RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
		}

		void _ValidationTestResults.Reverse()
		{
			base.Reverse();
		}

		void _ValidationTestResults.ReverseRange(int index, int count)
		{
			base.ReverseRange(index, count);
		}

		void _ValidationTestResults.Remove(ValidationTestResult result)
		{
			base.Remove(result);
		}
    }
}
