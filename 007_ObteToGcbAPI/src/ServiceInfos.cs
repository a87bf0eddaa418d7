using ObteTo.Gdm.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Represents a collection of <see cref="ServiceInfo" /> objects.
    /// </summary>
    [Serializable, Guid("B83D6F24-0E91-47A5-8C3E-5F2A9D1C7E46"), ComDefaultInterface(typeof(_ServiceInfos)), ClassInterface(ClassInterfaceType.None)]
    public class ServiceInfos : Entities<ServiceInfos, ServiceInfo>, _ServiceInfos
    {
        #region -- Interfaces --

        #region _ServiceInfos

        /// <summary>
        /// COM clients see only the _ServiceInfos default interface; these members forward to the
        /// base implementation.
        /// </summary>
        IEnumerator _ServiceInfos.GetEnumerator() => base.GetEnumerator();

        /// <summary>
        /// The ref is only part of the interface signature; the array is passed on and never
        /// reassigned here.
        /// </summary>
        void _ServiceInfos.FromArray(ref ServiceInfo[] infos) => FromArray(infos);

        void _ServiceInfos.AddRange(ServiceInfos infos) => AddRange(infos);

        void _ServiceInfos.InsertRange(int index, ServiceInfos infos) => InsertRange(index, infos);

        /// <summary>
        /// Wrapped in a new ServiceInfos so the COM caller receives a collection exposing this
        /// interface.
        /// </summary>
        ServiceInfos _ServiceInfos.GetRange(int index, int count) => new ServiceInfos(GetRange(index, count));

        ServiceInfo[] _ServiceInfos.ToArray() => ToArray();

        bool _ServiceInfos.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);

        void _ServiceInfos.RemoveRange(int index, int count) => RemoveRange(index, count);

        void _ServiceInfos.Reverse() => Reverse();

        void _ServiceInfos.ReverseRange(int index, int count) => ReverseRange(index, count);

        /// <summary>
        /// Removes by reference; to remove by URI, pass the result of Find, which is null when
        /// nothing matches.
        /// </summary>
        void _ServiceInfos.Remove(ServiceInfo item) => Remove(item);

        #endregion

        #endregion

        #region -- Comparison --

        /// <summary>
        /// Compares two objects and returns a value indicating whether one is less, or greater than the other.
        /// </summary>
        /// <param name="x">
        /// The first object to compare.
        /// </param>
        /// <param name="y">
        /// The second object to compare.
        /// </param>
        /// <returns>
        /// A value that indicates the relative order of the objects being compared. The return value has these meanings:
        /// Value - Meaning Less than zero - x is less than y. Zero - x is equal to y. Greater than zero - x is greater than y.
        /// </returns>
        protected override int Compare(ServiceInfo x, ServiceInfo y) => string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);

        #endregion

        /// <summary>
        /// Searches for a <see cref="ServiceInfo" /> that matches the specified name.
        /// </summary>
        /// <param name="name">
        /// The name of the <see cref="ServiceInfo" /> to search for.
        /// </param>
        /// <returns>
        /// The <see cref="ServiceInfo" /> that matches the specified name, if found; otherwise, <see langword="null" />.
        /// </returns>
        public ServiceInfo Find(string name) => Find(name, FindByMethod.Name);

        /// <summary>
        /// Searches for a <see cref="ServiceInfo" /> that matches the specified expression.
        /// </summary>
        /// <param name="expression">
        /// A search expression.
        /// </param>
        /// <param name="findBy">
        /// Specifies how the <paramref name="expression" /> is interpreted.
        /// </param>
        /// <param name="excludeId">
        /// If specified, excludes the <see cref="ServiceInfo" /> having this id from the search.
        /// </param>
        /// <param name="ignoreCase">
        /// <see langword="true" /> perform a case-insensitive search; <see langword="false" /> to perform a case-sensitive search.
        /// </param>
        /// <returns>
        /// The <see langword="ServiceInfo" /> that matches the specified expression, if found; otherwise <see langword="null" />
        /// </returns>
        public override ServiceInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) => findBy == FindByMethod.Id
            ? this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression))
            : this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

        /// <summary>
        /// The finaliser of the given name and type; the name is compared without case.
        /// </summary>
        public ServiceInfo Find(string name, FinaliserType type) => this.FirstOrDefault(p => p.Type == type && string.Compare(p.Name, name, StringComparison.OrdinalIgnoreCase) == 0);

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceInfos"/> class.
        /// </summary>
        public ServiceInfos() : this(10)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceInfos"/> class that has the specified initial capacity.
        /// </summary>
        /// <param name="capacity">
        /// The initial number of <see cref="ServiceInfo"/> objects that the new collection can contain.
        /// </param>
        public ServiceInfos(int capacity) : base(capacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceInfos"/> class that contains elements copied from the specified collection and has
        /// sufficient capacity to accommodate the number of elements copied.
        /// </summary>
        /// <param name="infos">
        /// The collection whose elements are copied to the new collection.
        /// </param>
        public ServiceInfos(IEnumerable<ServiceInfo> infos) : base(infos)
        {
        }
    }
}
