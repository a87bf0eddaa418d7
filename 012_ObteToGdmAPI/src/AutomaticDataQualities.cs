using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>Represents an ordered collection of <b>AutomaticDataQuality</b> objects.</summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_AutomaticDataQualities))]
    [Guid("893CC449-0439-4A11-B015-BD066912E86D")]
    public class AutomaticDataQualities : Entities<AutomaticDataQualities, AutomaticDataQuality>, _AutomaticDataQualities
    {
        #region "_AutomaticDataQualities Implementation"

        /// <summary>
        /// The explicit members below implement the COM default interface. Each one forwards to the
        /// base collection member with the same name, so COM callers and .NET callers get the same
        /// behaviour.
        /// </summary>
        System.Collections.IEnumerator _AutomaticDataQualities.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The parameter is passed by ref only to match the interface signature. The array itself
        /// is never replaced here.
        /// </summary>
        void _AutomaticDataQualities.FromArray(ref AutomaticDataQuality[] dataQualities)
        {
            FromArray(dataQualities);
        }

        void _AutomaticDataQualities.AddRange(AutomaticDataQualities dataQualities)
        {
            AddRange(dataQualities);
        }

        void _AutomaticDataQualities.InsertRange(int index, AutomaticDataQualities dataQualities)
        {
            InsertRange(index, dataQualities);
        }

        AutomaticDataQualities _AutomaticDataQualities.GetRange(int index, int count)
        {
            // The base range is wrapped in a new collection so that COM callers receive this
            // collection type rather than the base result.
            return new AutomaticDataQualities(GetRange(index, count));
        }

        AutomaticDataQuality[] _AutomaticDataQualities.ToArray()
        {
            return ToArray();
        }

        bool _AutomaticDataQualities.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        Int32Collection _AutomaticDataQualities.GetIds()
        {
            // The ids are wrapped in an Int32Collection so the interface can expose them through
            // COM.
            return new Int32Collection(this.GetIds());
        }

        StringCollection _AutomaticDataQualities.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        void _AutomaticDataQualities.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _AutomaticDataQualities.Reverse()
        {
            base.Reverse();
        }

        void _AutomaticDataQualities.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _AutomaticDataQualities.Remove(AutomaticDataQuality dataQuality)
        {
            Remove(dataQuality);
        }

        #endregion "_AutomaticDataQualities Implementation"

        /// <summary>Overrides <b>Compare(x, y)</b> method to sort collection of <see cref="AutomaticDataQuality"/> objects.</summary>	
        protected override int Compare(AutomaticDataQuality x, AutomaticDataQuality y)
        {
            // The sort key comes from SortBy. Any value not listed here, including Name, falls
            // through to the case-insensitive name comparison.
            int result;
            switch (this.SortBy)
            {
                case SortByMethod.Id:
                    result = x.Id.CompareTo(y.Id);
                    break;

                case SortByMethod.Type:
                    result = x.Type.CompareTo(y.Type);
                    break;

                case SortByMethod.Version:
                    result = x.Version.CompareTo(y.Version);
                    break;

                case SortByMethod.ModifiedDate:
                    result = x.ModifiedDate.CompareTo(y.ModifiedDate);
                    break;

                case SortByMethod.ModifiedBy:
                    // Ordinal ignore-case comparison gives the same order under every culture. A
                    // null string sorts before any non-null string.
                    result = string.Compare(x.ModifiedBy, y.ModifiedBy, StringComparison.OrdinalIgnoreCase);
                    break;

                case SortByMethod.Uri:
                    result = string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                    break;

                default:
                    result = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
                    break;
            }

            return result;
        }

        /// <summary>Returns reference to the first <see cref="AutomaticDataQuality"/> object with <b>Id = <paramref name="id"/></b></summary>
        /// <param name="id">Unique identifier of 'AutomaticDataQuality' object.</param>
        public AutomaticDataQuality Find(int id)
        {
            // Int32.MinValue is the no-exclusion default. The Id branch of Find does not look at
            // excludeId.
            return Find(id, FindByMethod.Id, Int32.MinValue, true);
        }

        /// <summary>Returns reference to the first <see cref="AutomaticDataQuality"/> object with <b>Name = <paramref name="name"/></b></summary>
        /// <param name="name">Name of 'AutomaticDataQuality' object.</param>
        public AutomaticDataQuality Find(string name)
        {
            return Find(name, FindByMethod.Name, Int32.MinValue, true);
        }

        /// <summary>Returns reference to the first <see cref="AutomaticDataQuality"/> object matching <paramref name="expression"/> and <paramref name="findBy"/> conditions.</summary>
        /// <param name="expression"><see cref="AutomaticDataQuality.Id"/> or <see cref="AutomaticDataQuality.Name"/> for <paramref name="findBy"/> equal to <see cref="FindByMethod.Id"/> or <see cref="FindByMethod.Name"/> respectively.</param>
        /// <param name="findBy">Method to use for finding an <see cref="AutomaticDataQuality"/> object.</param>
        /// <param name="excludeId"><see cref="AutomaticDataQuality.Id"/> of an item to exclude from the search.</param>
        /// <param name="ignoreCase">When <paramref name="findBy"/> equal to <see cref="FindByMethod.Name"/> this parameter specifies whether performing case-insensitive comparison on <see cref="AutomaticDataQuality.Name"/>.</param>
        public override AutomaticDataQuality Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Convert.ToInt32 runs once per item. A null expression converts to 0. A
                    // non-numeric string throws instead of returning null.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Name:
                    // This overload of string.Compare is culture-sensitive, unlike the sort.
                    // Passing excludeId skips the item with that Id, so a name can be checked
                    // against every other item.
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Uri:
                    // Uri lookup follows the same rules as Name: ignoreCase applies and excludeId
                    // is honoured.
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                default:
                    // For any other findBy, a numeric expression is looked up as an Id and
                    // anything else as a Name. Uri is never chosen here, and the recursion always
                    // ends because the next findBy is Id or Name.
                    return Find(expression, Core.Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        /// <summary>Gets or sets reference to the first <see cref="AutomaticDataQuality"/> object with <b>Name = <paramref name="name"/></b></summary>
        /// <param name="name">Name of 'AutomaticDataQuality' object.</param>
        public AutomaticDataQuality this[string name]
        {
            // The indexer is read-only. It returns null when no name matches, ignoring case.
            get { return Find(name); }
        }

        /// <summary>Removes the <see cref="AutomaticDataQuality"/> object with <b>Id = <paramref name="id"/></b>.</summary>
        /// <param name="id">Unique identifier of 'AutomaticDataQuality' object.</param>
        public void Remove(int id)
        {
            // Only the first item with this Id is removed, even if the collection holds
            // duplicates.
            Remove(this.Find(id));
        }

        /// <summary>Removes the <see cref="AutomaticDataQuality"/> object with <b>Name = <paramref name="name"/></b>.</summary>
        /// <param name="name">Name of 'AutomaticDataQuality' object.</param>
        public void Remove(string name)
        {
            // The name is matched ignoring case, and only the first match is removed.
            Remove(this.Find(name));
        }

        /// <summary>Determines whether this collection contains <see cref="AutomaticDataQuality"/> object with <b>Id = <paramref name="id"/></b>.</summary>
        /// <param name="id">Unique identifier of 'AutomaticDataQuality' object.</param>
        public bool Contains(int id)
        {
            // This is true when at least one item has the Id.
            return Find(id) != null;
        }

        /// <summary>Determines whether this collection contains <see cref="AutomaticDataQuality"/> object with <b>Name = <paramref name="name"/></b>.</summary>
        /// <param name="name">Name of 'AutomaticDataQuality' object.</param>
        public bool Contains(string name)
        {
            // The name is matched ignoring case, so "Check" and "CHECK" count as the same item.
            return Find(name) != null;
        }

        /// <summary>Initializes a new instance of <see cref="AutomaticDataQualities"/> collection whose elements copied from another collection.</summary>
        /// <param name="dataQualities">The collection whose elements are copied to the new collection.</param>
        public AutomaticDataQualities(IEnumerable<DataQuality> dataQualities)
            : base(from dataQuality in dataQualities select new AutomaticDataQuality(dataQuality))
        {
        }

        /// <summary>Instantiates a new instance of <see cref="AutomaticDataQualities"/> class.</summary>
        public AutomaticDataQualities()
            : base(30)
        {
        }

        /// <summary>Initializes a new instance of <see cref="AutomaticDataQualities"/> collection with specified capacity.</summary>
        public AutomaticDataQualities(int capacity)
            : base(capacity)
        {
        }

        /// <summary>Initializes a new instance of <see cref="AutomaticDataQualities"/> collection whose elements copied from another collection.</summary>
        /// <param name="dataQualities">The collection whose elements are copied to the new collection.</param>
        public AutomaticDataQualities(IEnumerable<AutomaticDataQuality> dataQualities)
            : base(dataQualities)
        { }
    }
}
